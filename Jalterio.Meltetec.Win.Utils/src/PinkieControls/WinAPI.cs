using System.Text;
using System.Runtime.InteropServices;

namespace Jalterio.Meltetec.Win.Utils.PinkieControls
{
	/// <summary>
	/// Declaration of WinAPI functions.
	/// </summary>
	public class WinAPI
	{
        /// <summary>
        /// With Unicode marshalling, each int argument is a count of characters for the
        /// StringBuilder that comes before it. The return value is an HRESULT, and 0 means success.
        /// </summary>
        [DllImport("UxTheme.dll", CharSet = CharSet.Unicode)]
		public static extern int GetCurrentThemeName (StringBuilder pszThemeFileName, int dwMaxNameChars, 
	StringBuilder pszColorBuff, int cchMaxColorChars, StringBuilder pszSizeBuff, int cchMaxSizeChars);

		///<summary>
		///Determines if the application is currently using visualstyles.
		///</summary>
		///<returns>True if app is themed, false otherwise</returns>
        [DllImport("UxTheme.dll")]
        public static extern bool IsAppThemed();
	}
}
