using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Summary description for SizableLabel.
	/// </summary>
	public class SizableLabel : System.Windows.Forms.Label
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SizableLabel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		public SizableLabel(int width, Font font)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			this.Width = width;
			this.Font = font;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			components = new System.ComponentModel.Container();

		}
		#endregion


		protected override void OnTextChanged(EventArgs e)
		{
			// The height is measured with text wrapping at the current Width, so only the height
			// follows the text.
			Graphics g = this.CreateGraphics();
			SizeF textSize = g.MeasureString(this.Text, this.Font, this.Width);
			// The resize happens before base.OnTextChanged, so TextChanged handlers already see
			// the new height.
			this.Size = new Size(this.Width, (int)textSize.Height);
			base.OnTextChanged (e);
			g.Dispose();
		}

	}
}
