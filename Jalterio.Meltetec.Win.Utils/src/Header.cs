using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Bandeau de titre en haut des fenêtres : logo, titre de la fenêtre et commentaire à droite.
	/// </summary>
	public class Header : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox pictureBoxLogo;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelComment;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Bandeau de 109 pixels de haut, sans logo ni commentaire.
		/// </summary>
		public Header()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.pictureBoxLogo.Image = new ImagesContainer().ImageHeaderLeft.Image;
		}

		#region Propriétés

		/// <summary>
		/// Titre de la fenêtre affiché dans le bandeau
		/// </summary>
		public string TitleWindows
		{
			get{return this.labelTitle.Text;}
			set{this.labelTitle.Text = value;}
		}

		/// <summary>
		/// Commentaire affiché à droite du bandeau (version d'évaluation)
		/// </summary>
		public string Comment
		{
			get{return this.labelComment.Text;}
			set{this.labelComment.Text = value;}
		}

		/// <summary>
		/// Largeur de la zone du commentaire, collée au bord droit
		/// </summary>
		public int CommentWidth
		{
			get{return this.labelComment.Width;}
			set
			{
				this.labelComment.Width = value;
				this.labelComment.Left = this.Width - value - 8;
			}
		}

		/// <summary>
		/// Affiche le logo Meltetec à gauche du titre
		/// </summary>
		public bool ImageMeltetec
		{
			get{return this.pictureBoxLogo.Visible;}
			set
			{
				this.pictureBoxLogo.Visible = value;
				this.labelTitle.Left = value ? this.pictureBoxLogo.Right + 8 : 8;
			}
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelComment = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBoxLogo
			// 
			this.pictureBoxLogo.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxLogo.Location = new System.Drawing.Point(8, 0);
			this.pictureBoxLogo.Name = "pictureBoxLogo";
			this.pictureBoxLogo.Size = new System.Drawing.Size(180, 60);
			this.pictureBoxLogo.TabIndex = 0;
			this.pictureBoxLogo.Visible = false;
			// 
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold);
			this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(96)), ((System.Byte)(80)), ((System.Byte)(48)));
			this.labelTitle.Location = new System.Drawing.Point(8, 40);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(560, 36);
			this.labelTitle.TabIndex = 1;
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelComment
			// 
			this.labelComment.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.labelComment.BackColor = System.Drawing.Color.Transparent;
			this.labelComment.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			this.labelComment.ForeColor = System.Drawing.Color.DarkRed;
			this.labelComment.Location = new System.Drawing.Point(643, 40);
			this.labelComment.Name = "labelComment";
			this.labelComment.Size = new System.Drawing.Size(300, 36);
			this.labelComment.TabIndex = 2;
			this.labelComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Header
			// 
			this.Controls.Add(this.labelComment);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.pictureBoxLogo);
			this.Name = "Header";
			this.Size = new System.Drawing.Size(951, 109);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fond en dégradé vertical, du blanc au beige du bas des fenêtres.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if(this.Width > 0 && this.Height > 0)
				using(LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, Color.White, Color.FromArgb(209, 197, 173), LinearGradientMode.Vertical))
					e.Graphics.FillRectangle(brush, this.ClientRectangle);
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
	} //end of class
} //end of namespace
