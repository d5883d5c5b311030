using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Devices;
using System;
using System.Windows.Forms;

namespace Diagnostics.My
{
	/// <summary>
	/// The application object that the VB compiler would generate: Main runs it with Form1, the
	/// default instance in MyProject.Forms, as its main form.
	/// </summary>
	internal class MyApplication : WindowsFormsApplicationBase
	{
		[STAThread]
		internal static void Main(string[] Args)
		{
			Application.SetCompatibleTextRenderingDefault(false);
			MyProject.Application.Run(Args);
		}

		protected override void OnCreateMainForm()
		{
			base.MainForm = MyProject.Forms.Form1;
		}
	}

	/// <summary>
	/// The My namespace objects: the application, the computer and the forms' default instances.
	/// </summary>
	[StandardModule]
	internal sealed class MyProject
	{
		internal static readonly MyApplication Application = new MyApplication();

		internal static readonly Computer Computer = new Computer();

		internal static readonly MyForms Forms = new MyForms();

		/// <summary>
		/// One default instance of each form, made anew when it is null or has been disposed.
		/// </summary>
		internal sealed class MyForms
		{
			private Form1 m_Form1;

			private Results m_Results;

			private Email m_Email;

			public Form1 Form1
			{
				get
				{
					this.m_Form1 = MyForms.Create__Instance__(this.m_Form1);
					return this.m_Form1;
				}
			}

			public Results Results
			{
				get
				{
					this.m_Results = MyForms.Create__Instance__(this.m_Results);
					return this.m_Results;
				}
			}

			public Email Email
			{
				get
				{
					this.m_Email = MyForms.Create__Instance__(this.m_Email);
					return this.m_Email;
				}
			}

			private static T Create__Instance__<T>(T Instance) where T : Form, new()
			{
				if (Instance == null || Instance.IsDisposed)
				{
					return new T();
				}
				return Instance;
			}
		}
	}
}
