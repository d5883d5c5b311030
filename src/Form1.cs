/*
 * Shows a start window whose button gathers facts about the machine into the shared Globals fields
 * and then opens the Results dialog. On load it records the application folder, which Results
 * later joins with a file name. DoDiagnostics fills the user ID, dates, drive list, C: drive
 * figures, OS, culture, memory and .NET versions. AddLarryResults starts from Globals.UserResults,
 * which Results_Load sets, so it gives a full report only after the Results dialog has loaded.
 */
using Diagnostics.My;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Diagnostics
{
	[DesignerGenerated]
	public class Form1 : Form
	{
		private IContainer components;

		[AccessedThroughProperty("StartButton")]
		private Button _StartButton;

		internal virtual Button StartButton
		{
			[DebuggerNonUserCode]
			get
			{
				return this._StartButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				// The setter unhooks StartButton_Click from the old button and hooks it to the new
				// one, so the assignment in InitializeComponent is what wires the click.
				EventHandler value2 = new EventHandler(this.StartButton_Click);
				if (this._StartButton != null)
				{
					this._StartButton.Click -= value2;
				}
				this._StartButton = value;
				if (this._StartButton != null)
				{
					this._StartButton.Click += value2;
				}
			}
		}

		[DebuggerNonUserCode]
		public Form1()
		{
			base.Load += new EventHandler(this.Form1_Load);
			this.InitializeComponent();
		}

		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && this.components != null)
				{
					this.components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.StartButton = new Button();
			base.SuspendLayout();
			this.StartButton.ForeColor = SystemColors.ButtonShadow;
			this.StartButton.Image = My.Resources.Resources.Start2;
			this.StartButton.Location = new Point(233, 233);
			this.StartButton.Name = "StartButton";
			this.StartButton.Size = new Size(171, 161);
			this.StartButton.TabIndex = 2;
			this.StartButton.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new SizeF(8f, 16f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImage = My.Resources.Resources.DiagLogo;
			base.ClientSize = new Size(671, 502);
			base.Controls.Add(this.StartButton);
			this.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Margin = new Padding(4);
			base.Name = "Form1";
			this.Text = "Elnono Diagnostics";
			base.ResumeLayout(false);
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			// The trailing backslash lets callers append a bare file name, as
			// Results.FileButton_Click does.
			Globals.ApplicationDir = MyProject.Application.Info.DirectoryPath + "\\";
		}

		private void StartButton_Click(object sender, EventArgs e)
		{
			// DoDiagnostics must finish before ShowDialog, because Results_Load reads the Globals
			// fields it fills.
			this.DoDiagnostics();
			MyProject.Forms.Results.ShowDialog();
		}

		public void DoDiagnostics()
		{
			// GetUserID also fills DriveDate, Memory, ComputerName and the stMo1, stMoID and stID
			// fields that AddLarryResults reports.
			Globals.UserID = Util.GetUserID();
			Globals.Today = DateTime.Now.ToString();
			// Today is parsed back with the culture that wrote it, so a day-first format reads back
			// as the same date.
			Globals.TodayUniversal = Conversions.ToString(DateTime.Parse(Globals.Today, CultureInfo.CurrentCulture));
			Globals.drives = "";
			// The drive count is narrowed to short inside a checked block, so a count above 32767
			// would throw OverflowException rather than wrap.
			checked
			{
				short num = (short)MyProject.Computer.FileSystem.Drives.Count;
				for (short i = 1; i <= num; i += 1)
				{
					// Drive names are joined with no separator, so drives C:\ and D:\ give
					// "C:\D:\".
					Globals.drives += MyProject.Computer.FileSystem.Drives[i - 1].ToString();
				}
				DriveInfo driveInfo = MyProject.Computer.FileSystem.GetDriveInfo("c:\\");
				// When C: is not ready the three drive fields are left as they were, which is null
				// on a first run, and Results adds a "NO C: Drive" line.
				if (driveInfo.IsReady)
				{
					Globals.HaveCdrive = true;
					Globals.DriveSpace = driveInfo.AvailableFreeSpace.ToString();
					Globals.DriveType = driveInfo.DriveType.ToString();
					Globals.DriveSize = driveInfo.TotalSize.ToString();
				}
				else
				{
					Globals.HaveCdrive = false;
				}
				Globals.cpuOS = MyProject.Computer.Info.OSFullName;
				Globals.culture = MyProject.Computer.Info.InstalledUICulture.ToString();
				Globals.osPlatform = MyProject.Computer.Info.OSPlatform.ToString();
				Globals.osVer = MyProject.Computer.Info.OSVersion.ToString();
				Globals.Pmem = MyProject.Computer.Info.TotalPhysicalMemory.ToString();
				Globals.Vmem = MyProject.Computer.Info.TotalVirtualMemory.ToString();
				Globals.DotNetVersion = Globals.GetVersionFromRegistry();
			}
		}

		/// <summary>
		/// Builds the longer report used for the file and the email: the UserResults text followed
		/// by Key=value lines, each ending in CRLF. It restarts from UserResults each time, so
		/// calling it twice does not repeat the lines.
		/// </summary>
		public void AddLarryResults()
		{
			string larrysResults = Globals.UserResults;
			larrysResults = larrysResults + "Today=" + Globals.Today;
			larrysResults += "\r\n";
			larrysResults = larrysResults + "TodayUniversal=" + Globals.TodayUniversal;
			larrysResults += "\r\n";
			larrysResults = larrysResults + "DriveDate=" + Globals.DriveDate;
			larrysResults += "\r\n";
			larrysResults = larrysResults + "DriveDateUniversal=" + Globals.DriveDateUniversal;
			larrysResults += "\r\n";
			larrysResults = larrysResults + "Memory=" + Globals.Memory;
			larrysResults += "\r\n";
			larrysResults = larrysResults + "ComputerName=" + Globals.ComputerName;
			larrysResults += "\r\n";
			larrysResults = larrysResults + "stMo1=" + Globals.stMo1;
			larrysResults += "\r\n";
			larrysResults = larrysResults + "stMoID=" + Globals.stMoID;
			larrysResults += "\r\n";
			larrysResults = larrysResults + "stID=" + Globals.stID;
			larrysResults += "\r\n";
			Globals.LarrysResults = larrysResults;
		}
	}
}
