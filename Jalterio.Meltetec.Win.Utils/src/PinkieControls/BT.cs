/*
 * Groups two public integer margin constants, each set to 7.
 */
namespace Jalterio.Meltetec.Win.Utils.PinkieControls {
   
	public struct BT {
		public const int LeftMargin=7;
        public const int TextMargin = 7;
	}
}
