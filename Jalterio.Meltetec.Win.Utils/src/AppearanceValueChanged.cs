/*
 * Declares a delegate type for event handlers that take the usual sender and EventArgs pair plus
 * an extra AppearanceValueChanged argument.
 */
namespace Jalterio.Meltetec.Win.Utils
{
    using System;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinSchedule;
    using Infragistics.Win.UltraWinExplorerBar;
    using Infragistics.Win.UltraWinGrid;

    public delegate void ValueChangeAppearanceHandler(object sender, EventArgs e, AppearanceValueChanged valueChanged);
}
