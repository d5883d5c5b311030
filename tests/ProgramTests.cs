/*
 * Drives the program's forms as a user would and checks their effects on Globals, the file system
 * and a mail server. The tests open forms with Show and click buttons with PerformClick. They take
 * each form afresh from MyProject.Forms, which hands out a new instance once the previous one has
 * been disposed.
 */
using Diagnostics.My;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Diagnostics.Tests
{
	/// <summary>The program's windows, as Main starts them and as a user clicks them.</summary>
	public class ProgramTests : Host
	{
		[Fact]
		public void StartSetsApplicationDirOnLoad()
		{
			// Clearing the value first proves that loading the form sets it, with a trailing
			// backslash.
			Globals.ApplicationDir = null;
			Form1 form1 = MyProject.Forms.Form1;
			form1.Show();
			form1.Close();
			Assert.Equal(Path.GetDirectoryName(typeof(Form1).Assembly.Location) + "\\", Globals.ApplicationDir);
		}

		[Fact]
		public void DoneClosesResultsWithOK()
		{
			Results results = MyProject.Forms.Results;
			results.Show();
			results.OK_Button.PerformClick();
			Assert.Equal(DialogResult.OK, results.DialogResult);
			Assert.True(results.IsDisposed);
		}

		[Fact]
		public void CreateFileWritesTheWholeReport()
		{
			// Every value the file writes is seeded, so the whole file can be compared exactly.
			string folder = Host.NewFolder();
			Globals.ApplicationDir = folder + "\\";
			Globals.UserID = "5083936";
			Globals.Today = "t1";
			Globals.TodayUniversal = "t2";
			Globals.DriveDate = "d1";
			Globals.DriveDateUniversal = "d2";
			Globals.Memory = "8589934592";
			Globals.ComputerName = "PC1";
			Globals.stMo1 = "3";
			Globals.stMoID = "53";
			Globals.stID = "5393806";
			Results results = MyProject.Forms.Results;
			results.Show();
			// One message box is expected per save.
			Assert.Equal(1, Host.ClosingMsgBoxes(() => results.FileButton.PerformClick()));
			results.Close();
			Assert.StartsWith("UserID=5083936\r\n", Globals.UserResults);
			// The layout is a title line, the user's results, one name=value line for each stored
			// value, and then a blank line.
			Assert.Equal("Elnono Diagnostics" + Environment.NewLine + Globals.UserResults
				+ "Today=t1\r\nTodayUniversal=t2\r\nDriveDate=d1\r\nDriveDateUniversal=d2\r\nMemory=8589934592\r\n"
				+ "ComputerName=PC1\r\nstMo1=3\r\nstMoID=53\r\nstID=5393806\r\n" + Environment.NewLine,
				File.ReadAllText(Path.Combine(folder, "ElnonoDiagnostics.dat")));
			// A folder that may not be written, like a protected program folder: the report goes
			// in the user's documents folder.
			Globals.ApplicationDir = "/sys\\";
			results = MyProject.Forms.Results;
			results.Show();
			Assert.Equal(1, Host.ClosingMsgBoxes(() => results.FileButton.PerformClick()));
			results.Close();
			string documentsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ElnonoDiagnostics.dat");
			// The copy in the documents folder must match the first file byte for byte.
			Assert.Equal(File.ReadAllText(Path.Combine(folder, "ElnonoDiagnostics.dat")), File.ReadAllText(documentsFile));
			File.Delete(documentsFile);
		}

		[Fact]
		public void EmailSendsTheReportOnlyWithAnAddress()
		{
			string mailbox = Path.Combine(Host.NewFolder(), "mail");
			// The port comes from the same config that the dialog's SmtpClient reads, so the local
			// server listens where the mail will be sent.
			int port = new SmtpClient().Port;
			using (Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + port + " -c aiosmtpd.handlers.Mailbox " + mailbox) { UseShellExecute = false }))
			{
				try
				{
					// Polls every 100 ms. The filter lets the failure after the hundredth retry
					// escape, so the test fails after roughly ten seconds instead of hanging.
					for (int i = 0; ; i++)
					{
						try
						{
							new TcpClient("127.0.0.1", port).Close();
							break;
						}
						catch (SocketException) when (i < 100)
						{
							Thread.Sleep(100);
						}
					}
					Globals.LarrysResults = "UserID=5083936\r\nstID=5393806\r\n";
					Email email = MyProject.Forms.Email;
					email.Show();
					email.ShopTextBox.Text = "Corner Shop";
					email.EmailTextBox.Text = "";
					// An empty address gives one message box, leaves the dialog open and sends
					// nothing.
					Assert.Equal(1, Host.ClosingMsgBoxes(() => email.SendButton.PerformClick()));
					Assert.False(email.IsDisposed);
					Assert.Empty(Directory.GetFiles(Path.Combine(mailbox, "new")));
					email.EmailTextBox.Text = "owner@shop.example";
					email.SendButton.PerformClick();
					Assert.Equal(DialogResult.OK, email.DialogResult);
					string message = File.ReadAllText(Directory.GetFiles(Path.Combine(mailbox, "new")).Single());
					// The mailbox stores lines ending in \n, so the report's \r\n pairs appear as
					// \n here.
					Assert.Contains("From: owner@shop.example\n", message);
					Assert.Contains("To: support@elnono.example\n", message);
					Assert.Contains("Subject: Elnono Diagnostics from Corner Shop\n", message);
					Assert.EndsWith("\n\nUserID=5083936\nstID=5393806\n", message);
				}
				finally
				{
					// The kill sits in finally so that a failed assertion does not leave the
					// server running.
					server.Kill();
				}
			}
		}
	}
}
