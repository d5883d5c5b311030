// Stand-in for the Windows host, for running the program under Mono. Mono has no C: drive and no
// remote-registry call, so this launcher patches those two calls in-process with Harmony and then
// runs Diagnostics.exe's own entry point, unchanged. On Windows, Diagnostics.exe runs by itself.
using HarmonyLib;
using Microsoft.VisualBasic.MyServices;
using Microsoft.Win32;
using System;
using System.IO;

namespace WindowsHost
{
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			Program.Patch();
			typeof(Diagnostics.Form1).Assembly.EntryPoint.Invoke(null, new object[] { args });
		}

		/// <summary>
		/// Makes the C: drive answer the root file system "/", and an empty machine name open the
		/// local registry hive. Every other call goes to the real method.
		/// </summary>
		public static void Patch()
		{
			Harmony harmony = new Harmony("WindowsHost");
			harmony.Patch(AccessTools.Method(typeof(FileSystemProxy), "GetDriveInfo"), new HarmonyMethod(typeof(Program), "GetDriveInfo"));
			harmony.Patch(AccessTools.Method(typeof(RegistryKey), "OpenRemoteBaseKey", new Type[] { typeof(RegistryHive), typeof(string) }), new HarmonyMethod(typeof(Program), "OpenRemoteBaseKey"));
		}

		private static bool GetDriveInfo(string drive, ref DriveInfo __result)
		{
			if (!string.Equals(drive.TrimEnd('\\'), "c:", StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			__result = new DriveInfo("/");
			return false;
		}

		private static bool OpenRemoteBaseKey(RegistryHive hKey, string machineName, ref RegistryKey __result)
		{
			if (machineName != "")
			{
				return true;
			}
			__result = RegistryKey.OpenBaseKey(hKey, RegistryView.Default);
			return false;
		}
	}
}
