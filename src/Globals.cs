using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using System;
using System.Runtime.CompilerServices;

namespace Diagnostics
{
	/// <summary>
	/// Shared state for the whole run. Each field is null until DoDiagnostics or the Results form
	/// fills it.
	/// </summary>
	[StandardModule]
	internal sealed class Globals
	{
		public static string ApplicationDir;

		public static string ShopName;

		public static string CustEmail;

		public static string UserID;

		public static string Today;

		public static string TodayUniversal;

		public static string DriveDate;

		public static string DriveDateUniversal;

		public static string Memory;

		public static string ComputerName;

		public static string stMo1;

		public static string stMoID;

		public static string stID;

		public static bool HaveCdrive;

		public static string DotNetVersion;

		public static string cpuOS;

		public static string osPlatform;

		public static string osVer;

		public static string drives;

		public static string culture;

		public static string Pmem;

		public static string Vmem;

		public static string DriveSpace;

		public static string DriveType;

		public static string DriveSize;

		public static string UserResults;

		public static string LarrysResults;

		/// <summary>
		/// Lists the installed .NET Framework versions from the NDP registry key, one line per
		/// entry, separated by CRLF. It returns "" when there are no "v" subkeys. A missing NDP key
		/// makes OpenSubKey return null, and the call on the next line then throws.
		/// </summary>
		public static string GetVersionFromRegistry()
		{
			string result = "";
			// An empty machine name opens the local registry.
			using (RegistryKey baseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, ""))
			using (RegistryKey registryKey = baseKey.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\"))
			{
				string[] subKeyNames = registryKey.GetSubKeyNames();
				checked
				{
					for (int i = 0; i < subKeyNames.Length; i++)
					{
						string text = subKeyNames[i];
						// Only subkeys whose names start with "v" are versions; other subkeys are
						// skipped.
						if (text.StartsWith("v"))
						{
							RegistryKey registryKey2 = registryKey.OpenSubKey(text);
							string text2 = (string)registryKey2.GetValue("Version", "");
							string text3 = registryKey2.GetValue("SP", "").ToString();
							string text4 = registryKey2.GetValue("Install", "").ToString();
							// If there is no Install value, the version is listed without a
							// service pack. If Install is "1", it is listed only when SP is set.
							if (Operators.CompareString(text4, "", false) == 0)
							{
								result = result + text + "  " + text2 + "\r\n";
							}
							else if (Operators.CompareString(text3, "", false) != 0 && Operators.CompareString(text4, "1", false) == 0)
							{
								result = string.Concat(new string[]
								{
									result,
									text,
									"  ",
									text2,
									"  SP",
									text3,
									"\r\n"
								});
							}
							// Newer frameworks keep Version in child keys such as profiles instead
							// of on the "v" key itself, so the child keys are scanned.
							if (Operators.CompareString(text2, "", false) == 0)
							{
								string[] subKeyNames2 = registryKey2.GetSubKeyNames();
								for (int j = 0; j < subKeyNames2.Length; j++)
								{
									string text5 = subKeyNames2[j];
									RegistryKey registryKey3 = registryKey2.OpenSubKey(text5);
									text2 = (string)registryKey3.GetValue("Version", "");
									if (Operators.CompareString(text2, "", false) != 0)
									{
										// When the child has no Version, text3 keeps the parent's
										// SP value, so the SP test below can use the parent's
										// value.
										text3 = registryKey3.GetValue("SP", "").ToString();
									}
									text4 = registryKey3.GetValue("Install", "").ToString();
									if (Operators.CompareString(text4, "", false) == 0)
									{
										result = result + text + "  " + text2 + "\r\n";
									}
									else if (Operators.CompareString(text3, "", false) != 0 && Operators.CompareString(text4, "1", false) == 0)
									{
										result = string.Concat(new string[]
										{
											result,
											"  ",
											text5,
											"  ",
											text2,
											"  SP",
											text3,
											"\r\n"
										});
									}
									else if (Operators.CompareString(text4, "1", false) == 0)
									{
										result = string.Concat(new string[]
										{
											result,
											"  ",
											text5,
											"  ",
											text2,
											"\r\n"
										});
									}
									registryKey3.Close();
								}
							}
							registryKey2.Close();
						}
					}
				}
			}
			return result;
		}
	}
}
