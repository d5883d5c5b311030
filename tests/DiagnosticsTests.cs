/*
 * Checks what DoDiagnostics puts in the Results window, and the rules behind the user ID helpers
 * and the registry listing of .NET versions. The constructor resets the registry so that each test
 * starts from one known .NET install.
 */
using Diagnostics.My;
using Microsoft.Win32;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Diagnostics.Tests
{
	/// <summary>What Start gathers, and the rules that the user ID and the .NET list rest on.</summary>
	public class DiagnosticsTests : Host
	{
		public DiagnosticsTests()
		{
			// The machine's .NET, as the registry holds it.
			Registry.LocalMachine.DeleteSubKeyTree(Host.NdpPath, false);
			Host.WriteKey("v4\\full", "Version", "4.8.04084", "Install", 1);
		}

		[Fact]
		public void StartReportsTheMachine()
		{
			MyProject.Forms.Form1.DoDiagnostics();
			Results results = MyProject.Forms.Results;
			results.Show();
			string report = results.ResTextBox.Text;
			results.Close();
			// Seven digits: two for the month, two for memory and three for the name.
			Assert.Matches("^UserID=[0-9]{7}\r\n", report);
			Assert.Contains("\r\nDrives=" + string.Concat(MyProject.Computer.FileSystem.Drives) + "\r\n", report);
			DriveInfo root = new DriveInfo("/");
			Assert.Contains("\r\nCDrive Size=" + root.TotalSize + "\r\nCDrive Type=" + root.DriveType + "\r\nInternational=", report);
			Assert.Contains("\r\nDotNet Version=v4  \r\n  full  4.8.04084\r\n\r\n", report);
		}

		[Fact]
		public void StartReadsTodayBackOnADayFirstLocale()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// A day-first culture checks that the local date string, once parsed back, still
			// matches the universal one.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
			try
			{
				MyProject.Forms.Form1.DoDiagnostics();
				Assert.Equal(Globals.Today, Globals.TodayUniversal);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void UserIdIsBuiltFromMonthMemoryAndName()
		{
			string userID = Util.GetUserID();
			string month = new DriveInfo("/").RootDirectory.CreationTime.Month.ToString();
			Assert.Equal(month, Globals.stMo1);
			// Month 3 becomes "53", while month 11 stays "11", so this part is always two digits.
			Assert.Equal(month.Length == 1 ? "5" + month : month, Globals.stMoID);
			// Then memory digits 4 and 5, then the first three digits of the name's character codes.
			string codes = string.Concat(Environment.MachineName.Select(c => (int)c)) + "1234";
			Assert.Equal(Globals.stMoID + MyProject.Computer.Info.TotalPhysicalMemory.ToString().Substring(3, 2) + codes.Substring(0, 3), Globals.stID);
			// Swapping 2 with 6, then 3 with 5, reverses characters 2 to 6.
			Assert.Equal(Globals.stID.Substring(0, 1) + new string(Globals.stID.Substring(1, 5).Reverse().ToArray()) + Globals.stID.Substring(6), userID);
		}

		[Fact]
		public void UserIdHelpersFollowTheirRules()
		{
			// Positions count from 1. Swapping 2 with 6 turns "5393806" into "5093836", and
			// swapping 3 with 5 then gives "5083936".
			Assert.Equal("5083936", Util.SwapChars(Util.SwapChars("5393806", 2, 6), 3, 5));
			// A position past the end yields an empty string rather than an exception.
			Assert.Equal("", Util.SwapChars("12345", 2, 6));
			Assert.Equal("80,67,49", Util.StToAscii("PC1"));
			Assert.Equal("", Util.StToAscii(""));
			Assert.Equal("806", Util.RemoveCommas("806"));
			Assert.Equal("8067", Util.RemoveCommas("80,67"));
			// At most two commas are removed, so the third one stays.
			Assert.Equal("123,4", Util.RemoveCommas("1,2,3,4"));
		}

		[Fact]
		public void VersionsAreListedByInstallAndSP()
		{
			Registry.LocalMachine.DeleteSubKeyTree(Host.NdpPath, false);
			Host.WriteKey("client", "Version", "9.9", "Install", 1);
			Host.WriteKey("v1", "Version", "1.0");
			Host.WriteKey("v2", "Version", "2.0", "Install", 1, "SP", 2);
			Host.WriteKey("v3", "Version", "3.0", "Install", 1);
			Host.WriteKey("v4", "Install", 1, "SP", 1);
			Host.WriteKey("v4\\full", "Install", 1);
			string[] lines = Globals.GetVersionFromRegistry().Split(new string[] { "\r\n" }, StringSplitOptions.None);
			// Sorting makes the check independent of listing order. The client key never appears,
			// v3 with Install 1 and no SP is left out, and full is shown with its parent's SP1.
			Assert.Equal(new string[] { "", "  full    SP1", "v1  1.0", "v2  2.0  SP2", "v4    SP1" }, lines.OrderBy(l => l, StringComparer.Ordinal));
		}
	}
}
