using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Summary description for Bottom.
	/// </summary>
	public class Bottom : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panelFill;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Fixed 15 pixel high strip filled by a docked panel.
		/// </summary>
		public Bottom()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelFill = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panelFill
			// 
			this.panelFill.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(209)), ((System.Byte)(197)), ((System.Byte)(173)));
			this.panelFill.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelFill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelFill.Location = new System.Drawing.Point(0, 0);
			this.panelFill.Name = "panelFill";
			this.panelFill.Size = new System.Drawing.Size(951, 15);
			this.panelFill.TabIndex = 14;
			// 
			// Bottom
			// 
			this.Controls.Add(this.panelFill);
			this.Name = "Bottom";
			this.Size = new System.Drawing.Size(951, 15);
			this.Resize += new System.EventHandler(this.Bottom_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing; the base call must still run on
			// both paths.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The handler is attached in InitializeComponent, so removing it also means removing that
		/// wiring.
		/// </summary>
		private void Bottom_Resize(object sender, System.EventArgs e)
		{
		}

		private void panBottomFill_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			
		}
	} //end of class
} //end of namespace
