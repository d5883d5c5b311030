/*
 * Holds the program's shared state as static fields: Form1.DoDiagnostics and Util.GetUserID write
 * them, and Results_Load and Form1.AddLarryResults turn them into report text. A field not yet set
 * is null and concatenates as empty text. GetVersionFromRegistry reads the .NET Framework setup
 * keys under the local machine hive and lists them as text lines.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using System;
using System.Runtime.CompilerServices;

namespace Diagnostics
{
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

		/// <summary>
		/// Set by Results_Load; AddLarryResults copies it as the start of LarrysResults.
		/// </summary>
		public static string UserResults;

		public static string LarrysResults;

		/// <summary>
		/// Walks each NDP subkey whose name starts with "v" and writes one CRLF-ended line per
		/// listed version; a key with no Version of its own has its subkeys listed instead. Returns
		/// "" when nothing matches.
		/// </summary>
		public static string GetVersionFromRegistry()
		{
			string result = "";
			// An empty machine name makes OpenRemoteBaseKey open the local machine's hive.
			using (RegistryKey baseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, ""))
			using (RegistryKey ndpKey = baseKey.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\"))
			{
				string[] versionKeyNames = ndpKey.GetSubKeyNames();
				checked
				{
					for (int i = 0; i < versionKeyNames.Length; i++)
					{
						string keyName = versionKeyNames[i];
						if (keyName.StartsWith("v"))
						{
							RegistryKey versionKey = ndpKey.OpenSubKey(keyName);
							string version = (string)versionKey.GetValue("Version", "");
							// SP and Install are read through ToString, so a numeric value such as
							// 1 becomes "1" for the string comparisons below.
							string servicePack = versionKey.GetValue("SP", "").ToString();
							string install = versionKey.GetValue("Install", "").ToString();
							// A key with no Install value is listed with its version alone. One
							// with Install "1" and a non-empty SP also gets the pack, so name
							// v3.5, SP 1 gives "v3.5  <version>  SP1". Install "1" with an empty
							// SP adds nothing at this level.
							if (Operators.CompareString(install, "", false) == 0)
							{
								result = result + keyName + "  " + version + "\r\n";
							}
							else if (Operators.CompareString(servicePack, "", false) != 0 && Operators.CompareString(install, "1", false) == 0)
							{
								result = string.Concat(new string[]
								{
									result,
									keyName,
									"  ",
									version,
									"  SP",
									servicePack,
									"\r\n"
								});
							}
							// An empty Version means the versions sit in this key's subkeys, so
							// each child is read in turn.
							if (Operators.CompareString(version, "", false) == 0)
							{
								string[] childKeyNames = versionKey.GetSubKeyNames();
								for (int j = 0; j < childKeyNames.Length; j++)
								{
									string childKeyName = childKeyNames[j];
									RegistryKey childKey = versionKey.OpenSubKey(childKeyName);
									// version is overwritten for each child, so every child line
									// shows that child's own Version, or "" when it has none.
									version = (string)childKey.GetValue("Version", "");
									if (Operators.CompareString(version, "", false) != 0)
									{
										// When the child has no Version, servicePack keeps the
										// parent's SP value, so the SP test below can use the
										// parent's value.
										servicePack = childKey.GetValue("SP", "").ToString();
									}
									install = childKey.GetValue("Install", "").ToString();
									// A child with no Install is written under the parent's name
									// with no indent. Children with Install "1" get an indented
									// line with the child's name, plus the SP part when
									// servicePack is non-empty.
									if (Operators.CompareString(install, "", false) == 0)
									{
										result = result + keyName + "  " + version + "\r\n";
									}
									else if (Operators.CompareString(servicePack, "", false) != 0 && Operators.CompareString(install, "1", false) == 0)
									{
										result = string.Concat(new string[]
										{
											result,
											"  ",
											childKeyName,
											"  ",
											version,
											"  SP",
											servicePack,
											"\r\n"
										});
									}
									else if (Operators.CompareString(install, "1", false) == 0)
									{
										result = string.Concat(new string[]
										{
											result,
											"  ",
											childKeyName,
											"  ",
											version,
											"\r\n"
										});
									}
									// Keys opened inside the loops are closed here, since only
									// baseKey and ndpKey sit in using blocks.
									childKey.Close();
								}
							}
							versionKey.Close();
						}
					}
				}
			}
			return result;
		}
	}
}
