/*
 * Derives a month-view schedule control from the library's single-month view, adding only the
 * designer component container its constructor creates.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule;

namespace Jalterio.Meltetec.Win.Utils
{
	public class UltraCalendarWithTab : UltraMonthViewSingle
	{
		private System.ComponentModel.Container components = null;
	
		public UltraCalendarWithTab()
		{
			InitializeComponent();
		}
	
		#region Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		
	}
}
