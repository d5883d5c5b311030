/*
 * A dialog that shows the collected diagnostics and lets the user save or email them. On load it
 * turns the Globals fields into "Label=value" lines, shows them in the text box and stores the
 * same text in Globals.UserResults. The email and file buttons both first call
 * Form1.AddLarryResults, which extends that text into Globals.LarrysResults. The order is
 * therefore Form1.DoDiagnostics, then this form's Load, then a button.
 */
using Diagnostics.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Diagnostics
{
	[DesignerGenerated]
	public class Results : Form
	{
		private IContainer components;

		[AccessedThroughProperty("OK_Button")]
		private Button _OK_Button;

		internal virtual Button OK_Button
		{
			[DebuggerNonUserCode]
			get
			{
				return this._OK_Button;
			}
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				// As with the other buttons, the setter moves the Click handler from the old
				// control to the new one, so the InitializeComponent assignment is what wires it.
				EventHandler value2 = new EventHandler(this.OK_Button_Click);
				if (this._OK_Button != null)
				{
					this._OK_Button.Click -= value2;
				}
				this._OK_Button = value;
				if (this._OK_Button != null)
				{
					this._OK_Button.Click += value2;
				}
			}
		}

		[AccessedThroughProperty("Label1")]
		private Label _Label1;

		internal virtual Label Label1
		{
			[DebuggerNonUserCode]
			get
			{
				return this._Label1;
			}
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				// Label1 and ResTextBox have no event handlers, so their setters only store the
				// control.
				this._Label1 = value;
			}
		}

		[AccessedThroughProperty("ResTextBox")]
		private TextBox _ResTextBox;

		internal virtual TextBox ResTextBox
		{
			[DebuggerNonUserCode]
			get
			{
				return this._ResTextBox;
			}
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				this._ResTextBox = value;
			}
		}

		[AccessedThroughProperty("EmailButton")]
		private Button _EmailButton;

		internal virtual Button EmailButton
		{
			[DebuggerNonUserCode]
			get
			{
				return this._EmailButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				EventHandler value2 = new EventHandler(this.EmailButton_Click);
				if (this._EmailButton != null)
				{
					this._EmailButton.Click -= value2;
				}
				this._EmailButton = value;
				if (this._EmailButton != null)
				{
					this._EmailButton.Click += value2;
				}
			}
		}

		[AccessedThroughProperty("FileButton")]
		private Button _FileButton;

		internal virtual Button FileButton
		{
			[DebuggerNonUserCode]
			get
			{
				return this._FileButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				EventHandler value2 = new EventHandler(this.FileButton_Click);
				if (this._FileButton != null)
				{
					this._FileButton.Click -= value2;
				}
				this._FileButton = value;
				if (this._FileButton != null)
				{
					this._FileButton.Click += value2;
				}
			}
		}

		[DebuggerNonUserCode]
		public Results()
		{
			base.Load += new EventHandler(this.Results_Load);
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
			this.OK_Button = new Button();
			this.Label1 = new Label();
			this.ResTextBox = new TextBox();
			this.EmailButton = new Button();
			this.FileButton = new Button();
			base.SuspendLayout();
			this.OK_Button.Location = new Point(543, 20);
			this.OK_Button.Margin = new Padding(4);
			this.OK_Button.Name = "OK_Button";
			this.OK_Button.Size = new Size(143, 28);
			this.OK_Button.TabIndex = 0;
			this.OK_Button.Text = "Done";
			this.Label1.AutoSize = true;
			this.Label1.Location = new Point(224, 26);
			this.Label1.Name = "Label1";
			this.Label1.Size = new Size(125, 17);
			this.Label1.TabIndex = 2;
			this.Label1.Text = "Diagnostic Results";
			this.ResTextBox.Location = new Point(32, 57);
			this.ResTextBox.Multiline = true;
			this.ResTextBox.Name = "ResTextBox";
			this.ResTextBox.ScrollBars = ScrollBars.Vertical;
			this.ResTextBox.Size = new Size(482, 201);
			this.ResTextBox.TabIndex = 3;
			this.EmailButton.Location = new Point(543, 57);
			this.EmailButton.Name = "EmailButton";
			this.EmailButton.Size = new Size(148, 54);
			this.EmailButton.TabIndex = 4;
			this.EmailButton.Text = "Email to Elnono";
			this.EmailButton.UseVisualStyleBackColor = true;
			this.FileButton.Location = new Point(543, 117);
			this.FileButton.Name = "FileButton";
			this.FileButton.Size = new Size(148, 54);
			this.FileButton.TabIndex = 5;
			this.FileButton.Text = "Create File";
			this.FileButton.UseVisualStyleBackColor = true;
			base.AcceptButton = this.OK_Button;
			base.AutoScaleDimensions = new SizeF(8f, 16f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(723, 323);
			base.Controls.Add(this.FileButton);
			base.Controls.Add(this.EmailButton);
			base.Controls.Add(this.ResTextBox);
			base.Controls.Add(this.Label1);
			base.Controls.Add(this.OK_Button);
			this.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Margin = new Padding(4);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Results";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Results";
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Each line is a label, "=", the value and CRLF. The labels are written exactly as spelled
		/// here, so changing one changes the report text that is saved or sent.
		/// </summary>
		private void Results_Load(object sender, EventArgs e)
		{
			string userResults = "";
			userResults = userResults + "UserID=" + Globals.UserID;
			userResults += "\r\n";
			userResults = userResults + "Operating System=" + Globals.cpuOS;
			userResults += "\r\n";
			userResults = userResults + "OS Platform=" + Globals.osPlatform;
			userResults += "\r\n";
			userResults = userResults + "OS Version=" + Globals.osVer;
			userResults += "\r\n";
			userResults = userResults + "Drives=" + Globals.drives;
			userResults += "\r\n";
			userResults = userResults + "CDrive Space=" + Globals.DriveSpace;
			userResults += "\r\n";
			userResults = userResults + "CDrive Size=" + Globals.DriveSize;
			userResults += "\r\n";
			userResults = userResults + "CDrive Type=" + Globals.DriveType;
			userResults += "\r\n";
			// The C: drive lines above are written even without a C: drive, showing whatever those
			// fields hold, and this extra line marks the drive as missing.
			if (!Globals.HaveCdrive)
			{
				userResults += "NO C: Drive";
				userResults += "\r\n";
			}
			userResults = userResults + "International=" + Globals.culture;
			userResults += "\r\n";
			userResults = userResults + "Date=" + Globals.Today;
			userResults += "\r\n";
			userResults = userResults + "Universay Date=" + Globals.TodayUniversal;
			userResults += "\r\n";
			userResults = userResults + "Physical Memory=" + Globals.Pmem;
			userResults += "\r\n";
			userResults = userResults + "Virtual Memory=" + Globals.Vmem;
			userResults += "\r\n";
			userResults = userResults + "DotNet Version=" + Globals.DotNetVersion;
			userResults += "\r\n";
			this.ResTextBox.Text = userResults;
			// Replaces any earlier text rather than appending, so AddLarryResults always builds on
			// the latest report.
			Globals.UserResults = userResults;
		}

		private void OK_Button_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		private void Cancel_Button_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		private void EmailButton_Click(object sender, EventArgs e)
		{
			// LarrysResults has to be built before the email dialog opens; this dialog closes once
			// that one returns.
			MyProject.Forms.Form1.AddLarryResults();
			MyProject.Forms.Email.ShowDialog();
			base.Close();
		}

		private void FileButton_Click(object sender, EventArgs e)
		{
			// The file goes in the application folder; where that folder may not be written, as in
			// a protected program folder, it goes in the user's documents folder instead.
			string text = Globals.ApplicationDir + "ElnonoDiagnostics.dat";
			// Refreshes LarrysResults before writing, so the file holds the full report and not
			// just the text shown in the box.
			MyProject.Forms.Form1.AddLarryResults();
			StreamWriter streamWriter;
			try
			{
				// This StreamWriter constructor creates the file or overwrites an existing one of
				// the same name.
				streamWriter = new StreamWriter(text);
			}
			catch (UnauthorizedAccessException)
			{
				text = Path.Combine(MyProject.Computer.FileSystem.SpecialDirectories.MyDocuments, "ElnonoDiagnostics.dat");
				streamWriter = new StreamWriter(text);
			}
			using (streamWriter)
			{
				streamWriter.WriteLine("Elnono Diagnostics");
				// LarrysResults already ends in CRLF, so WriteLine leaves a blank line at the end
				// of the file.
				streamWriter.WriteLine(Globals.LarrysResults);
			}
			// Shows the path actually written, which tells the user whether the documents-folder
			// fallback was used.
			Interaction.MsgBox("Output file is: " + text, MsgBoxStyle.OkOnly, null);
		}
	}
}
