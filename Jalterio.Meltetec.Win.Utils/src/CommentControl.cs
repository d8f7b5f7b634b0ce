/*
 * Shows the text of a Comment in a white, bordered label that fills the control and stretches with
 * its width. Setting Comment copies its CommentString into the label, and a null comment leaves
 * the label empty.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Jalterio.Meltetec.BusinessRules;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Summary description for CommentControl.
	/// </summary>
	public class CommentControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Label LabelComment;
		private System.ComponentModel.IContainer components;
		private Comment comment;

		public CommentControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public Comment Comment
		{
			get
			{
				return this.comment;
			}
			set
			{
				// The text is copied when the comment is assigned, so later changes to the same
				// Comment object show only once it is assigned again.
				this.comment = value;
				if(this.comment != null)
				{
					this.LabelComment.Text = this.comment.CommentString;
				}
				else
				{
					this.LabelComment.Text = "";
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the base class disposes the label as a
			// child control.
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CommentControl));
			this.LabelComment = new System.Windows.Forms.Label();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// LabelComment
			// 
			this.LabelComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.LabelComment.BackColor = System.Drawing.Color.White;
			this.LabelComment.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LabelComment.Location = new System.Drawing.Point(0, 0);
			this.LabelComment.Name = "LabelComment";
			this.LabelComment.Size = new System.Drawing.Size(560, 280);
			this.LabelComment.TabIndex = 0;
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imageList.ImageSize = new System.Drawing.Size(256, 23);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// CommentControl
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.LabelComment);
			this.Name = "CommentControl";
			this.Size = new System.Drawing.Size(560, 280);
			this.ResumeLayout(false);

		}



		#endregion
	}
}
