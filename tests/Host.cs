using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Diagnostics.Tests
{
	/// <summary>
	/// Runs every test behind the Windows stand-in, applied once per run, over a registry of its
	/// own in a new temporary folder.
	/// </summary>
	public abstract class Host
	{
		internal const string NdpPath = "SOFTWARE\\Microsoft\\NET Framework Setup\\NDP";

		static Host()
		{
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
			WindowsHost.Program.Patch();
		}

		internal static string NewFolder()
		{
			return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		}

		/// <summary>Writes an NDP subkey with the given name and value pairs.</summary>
		internal static void WriteKey(string name, params object[] values)
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Host.NdpPath + "\\" + name))
			{
				for (int i = 0; i < values.Length; i += 2)
				{
					key.SetValue((string)values[i], values[i + 1]);
				}
			}
		}

		/// <summary>Runs the action while a timer closes each message box it shows; returns how many.</summary>
		internal static int ClosingMsgBoxes(Action action)
		{
			int count = 0;
			using (Timer timer = new Timer())
			{
				timer.Interval = 50;
				timer.Tick += (sender, e) =>
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
					{
						form.Close();
						count++;
					}
				};
				timer.Start();
				action();
			}
			return count;
		}
	}
}
