using Diagnostics.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Diagnostics
{
	[StandardModule]
	internal sealed class Util
	{
		/// <summary>
		/// Derives the user ID from the C: root creation month, the physical memory size and the
		/// character codes of the computer name. It also stores the parts in Globals.
		/// </summary>
		public static string GetUserID()
		{
			string text = "";
			DriveInfo driveInfo = MyProject.Computer.FileSystem.GetDriveInfo("c:\\");
			string text2 = MyProject.Computer.Info.TotalPhysicalMemory.ToString();
			string name = MyProject.Computer.Name;
			// "%M" gives the month without a leading zero, for example "3" or "11".
			string expression = driveInfo.RootDirectory.CreationTime.ToString("%M");
			Globals.stMo1 = expression;
			checked
			{
				// One-digit months get a "5" prefix, so March becomes "53". The second check never
				// fires, because one prefix already gives length 2.
				if (expression.Length < 2)
				{
					expression = "5" + expression;
				}
				if (expression.Length < 2)
				{
					expression = "5" + expression;
				}
				if (expression.Length > 2)
				{
					expression = "69" + expression;
				}
				text = expression;
				Globals.stMoID = expression;
				// Takes memory digits 4 and 5. For 8589934592 this gives "93". A value shorter
				// than 5 digits throws.
				string expression2 = text2.Substring(3, 2);
				text += expression2;
				expression2 = Util.StToAscii(name);
				expression2 = Util.RemoveCommas(expression2);
				// Pads short code strings so Substring(0, 3) cannot go out of range.
				if (expression2.Length < 4)
				{
					expression2 += "1234";
				}
				// With the commas removed, for "PC1" the codes 80,67,49 become "806749", and this
				// takes "806".
				expression2 = expression2.Substring(0, 3);
				text += expression2;
				Globals.stID = text;
				// Example: "53" + "93" + "806" = "5393806". Swapping positions 2↔6 and then 3↔5
				// gives "5098336".
				text = Util.SwapChars(text, 2, 6);
				text = Util.SwapChars(text, 3, 5);
				Globals.UserID = text;
				Globals.DriveDate = driveInfo.RootDirectory.CreationTime.ToString();
				Globals.Memory = text2.ToString();
				Globals.ComputerName = name;
				Globals.DriveDateUniversal = Globals.DriveDate;
				return text;
			}
		}

		/// <summary>
		/// Swaps the characters at 1-based positions i and j, where i must be less than j. It
		/// returns "" when the text is shorter than j.
		/// </summary>
		public static string SwapChars(string text, short i, short j)
		{
			checked
			{
				string result;
				if (text.Length < (int)j)
				{
					result = "";
					return result;
				}
				string left = text.Substring((int)(i - 1), 1);
				string right = text.Substring((int)(j - 1), 1);
				text = text.Remove((int)(i - 1), 1);
				text = text.Insert((int)(i - 1), right);
				text = text.Remove((int)(j - 1), 1);
				text = text.Insert((int)(j - 1), left);
				result = text;
				return result;
			}
		}

		/// <summary>
		/// Joins the character code of each character with commas, for example "AB" gives "65,66".
		/// An empty input returns "".
		/// </summary>
		public static string StToAscii(string st)
		{
			string text = "";
			if (Operators.CompareString(st, "", false) == 0)
			{
				string result = "";
				return result;
			}
			checked
			{
				string expression;
				for (short num = 0; num <= (short)(st.Length - 1); num = (short)unchecked((int)num + 1))
				{
					expression = st.Substring((int)num, 1);
					if (num > 0)
					{
						text += ",";
					}
					text += Strings.Asc(expression).ToString();
				}
				string result2 = text;
				return result2;
			}
		}

		/// <summary>
		/// Removes only the first two commas. A longer list keeps the rest, for example "1,2,3,4"
		/// becomes "123,4".
		/// </summary>
		public static string RemoveCommas(string text)
		{
			string text2 = Conversions.ToString(text.IndexOf(","));
			string result;
			if (Conversions.ToDouble(text2) == -1.0)
			{
				result = text;
			}
			else
			{
				text = text.Remove(Conversions.ToInteger(text2), 1);
				text2 = Conversions.ToString(text.IndexOf(","));
				if (Conversions.ToDouble(text2) == -1.0)
				{
					result = text;
				}
				else
				{
					text = text.Remove(Conversions.ToInteger(text2), 1);
					result = text;
				}
			}
			return result;
		}
	}
}
