/*
 * Builds a short user ID from machine facts: the month the C: root folder was created, two digits
 * of the physical memory size, and three digits from the computer name's character codes, then
 * swaps two pairs of characters. GetUserID also copies the intermediate pieces and raw inputs into
 * Globals for the longer report. The other methods are string helpers that GetUserID calls.
 */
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
		public static string GetUserID()
		{
			string userID = "";
			DriveInfo driveInfo = MyProject.Computer.FileSystem.GetDriveInfo("c:\\");
			string memory = MyProject.Computer.Info.TotalPhysicalMemory.ToString();
			string name = MyProject.Computer.Name;
			// "%M" gives the month with no leading zero, so it is one or two characters, from "1"
			// to "12".
			string month = driveInfo.RootDirectory.CreationTime.ToString("%M");
			Globals.stMo1 = month;
			checked
			{
				// A one-digit month gets a leading 5, so March's "3" becomes "53".
				if (month.Length < 2)
				{
					month = "5" + month;
				}
				if (month.Length < 2)
				{
					month = "5" + month;
				}
				if (month.Length > 2)
				{
					month = "69" + month;
				}
				userID = month;
				Globals.stMoID = month;
				// Takes the digits at indexes 3 and 4 of the byte count, so 8589934592 gives "99";
				// the count needs at least five digits.
				string expression2 = memory.Substring(3, 2);
				userID += expression2;
				// The name becomes comma-joined character codes with the first two commas removed,
				// so "PC" gives "80,67", then "8067".
				expression2 = Util.StToAscii(name);
				expression2 = Util.RemoveCommas(expression2);
				// Padding keeps Substring(0, 3) in range; an empty name gives "" + "1234", then
				// "123".
				if (expression2.Length < 4)
				{
					expression2 += "1234";
				}
				expression2 = expression2.Substring(0, 3);
				userID += expression2;
				Globals.stID = userID;
				// The ID has 2+2+3 characters. "53"+"99"+"806" is "5399806", which becomes
				// "5099836" after swapping 2 and 6 and "5089936" after swapping 3 and 5; stID
				// keeps the unswapped form.
				userID = Util.SwapChars(userID, 2, 6);
				userID = Util.SwapChars(userID, 3, 5);
				Globals.UserID = userID;
				Globals.DriveDate = driveInfo.RootDirectory.CreationTime.ToString();
				Globals.Memory = memory;
				Globals.ComputerName = name;
				// DriveDateUniversal gets the same local-format string as DriveDate.
				Globals.DriveDateUniversal = Globals.DriveDate;
				return userID;
			}
		}

		/// <summary>
		/// Swaps the characters at 1-based positions i and j, so SwapChars("abcdef", 2, 5) gives
		/// "aecdbf". It returns "" when the text is shorter than j.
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
		/// Joins the Strings.Asc code of each character with commas, so "Ab" gives "65,98". An
		/// empty string gives "".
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
		/// Removes at most the first two commas, so "1,2,3,4" gives "123,4".
		/// </summary>
		public static string RemoveCommas(string text)
		{
			int position = text.IndexOf(",");
			string result;
			if (position == -1)
			{
				result = text;
			}
			else
			{
				text = text.Remove(position, 1);
				position = text.IndexOf(",");
				if (position == -1)
				{
					result = text;
				}
				else
				{
					text = text.Remove(position, 1);
					result = text;
				}
			}
			return result;
		}
	}
}
