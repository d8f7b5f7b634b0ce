using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalterio.Meltetec.Win.Utils
{
	public class GradientPanel : System.Windows.Forms.Panel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		  private System.ComponentModel.Container components = null;

		private Color backColor2 = Color.Empty;
		public Color BackColor2
		{
			get
			{
				return this.backColor2;
			}
			set
			{
				this.backColor2 = value;
			}
		}

		public GradientPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// The base call paints BackColor first, then the gradient covers it from BackColor at the
		/// top to BackColor2 at the bottom. The brush starts at the client area's corner and
		/// spans the whole client size. The size check skips LinearGradientBrush, which rejects an
		/// empty rectangle.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground(pevent);

			Rectangle r = this.ClientRectangle;
			if(r.Width> 0 && r.Height > 0)
			{
				System.Drawing.Drawing2D.LinearGradientBrush gradient = new System.Drawing.Drawing2D.LinearGradientBrush(r, this.BackColor, this.backColor2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
				pevent.Graphics.FillRectangle(gradient, r);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}
	}
}
