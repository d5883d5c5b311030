using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;

namespace Diagnostics.My.Resources
{
	/// <summary>
	/// The program's images, embedded from the Resources folder. The original art is missing, so
	/// each is a blank placeholder of the size its control expects.
	/// </summary>
	[StandardModule]
	internal sealed class Resources
	{
		internal static Bitmap Start2
		{
			get
			{
				return Resources.GetBitmap("Start2");
			}
		}

		internal static Bitmap DiagLogo
		{
			get
			{
				return Resources.GetBitmap("DiagLogo");
			}
		}

		private static Bitmap GetBitmap(string name)
		{
			return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Diagnostics.Resources." + name + ".png"));
		}
	}
}
