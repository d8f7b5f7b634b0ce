/*
 * Turns values into text for building SQL. FormatDate gives a fixed-width date-time literal that
 * Schedule places between quotes, and ReplaceSpecialChar folds text to lower-case letters without
 * accents; both are static.
 */
using System;

namespace Jalterio.Meltetec.DataAccess
{
	
	public class Format
	{
		
		#region Constructor
		public Format()
		{

		}
		#endregion


		#region Methods

		//This methods formate date and time in a compliant manner for SQL.
		public static string FormatDate (DateTime date)
		{
			// Each part below 10 gets a leading zero, so month 3, hour 9 and minute 5 give 03, 09
			// and 05; the result reads yyyy-MM-dd HH:mm:ss, its first 10 characters are the date
			// alone, and milliseconds are dropped.
			return date.Year.ToString() + "-" +
				((date.Month<10) ? "0" + date.Month.ToString() : date.Month.ToString()) + "-" +
				((date.Day<10) ? "0" + date.Day.ToString() : date.Day.ToString()) + " " + 
				((date.Hour<10) ? "0" + date.Hour.ToString() : date.Hour.ToString()) + ":" +
				((date.Minute<10) ? "0" + date.Minute.ToString() : date.Minute.ToString()) + ":" +
				((date.Second<10) ? "0" + date.Second.ToString() : date.Second.ToString());
		}

		//This methods replace accents with the corresponding none accent letter and setting letters to lower case.
		public static string ReplaceSpecialChar (string toReplace)
		{
			// Lowering first lets capitals such as É reach the lower-case replacements below;
			// accented letters not listed pass through unchanged, and null input throws
			// NullReferenceException.
			toReplace = toReplace.ToLower();
			toReplace = toReplace.Replace('è', 'e');
			toReplace = toReplace.Replace('é', 'e');
			toReplace = toReplace.Replace('ê', 'e');
			toReplace = toReplace.Replace('ë', 'e');
			toReplace = toReplace.Replace('à', 'a');
			toReplace = toReplace.Replace('â', 'a');
			toReplace = toReplace.Replace('ç', 'c');
			toReplace = toReplace.Replace('ô', 'o');
			toReplace = toReplace.Replace('î', 'i');
			toReplace = toReplace.Replace('ï', 'i');
			toReplace = toReplace.Replace('ù', 'u');
			toReplace = toReplace.Replace('û', 'u');
			toReplace = toReplace.Replace('ä', 'a');
			toReplace = toReplace.Replace('ö', 'o');
			toReplace = toReplace.Replace('ò', 'o');
			toReplace = toReplace.Replace('ì', 'i');
			toReplace = toReplace.Replace('ü', 'u');
			return toReplace;
		}
		#endregion 
	}
}
