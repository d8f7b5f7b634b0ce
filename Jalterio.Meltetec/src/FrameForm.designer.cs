namespace Jalterio.Meltetec
{
	public partial class FrameForm
	{
		#region Code généré par le concepteur de composants

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrameForm));
      this.userBottom = new Jalterio.Meltetec.Win.Utils.Bottom();
      this.userHeader = new Jalterio.Meltetec.Win.Utils.Header();
      this.panButtons = new System.Windows.Forms.Panel();
      this.panelComments = new System.Windows.Forms.Panel();
      this.labelComment = new System.Windows.Forms.Label();
      this.textBoxComment = new System.Windows.Forms.TextBox();
      this.panelComments.SuspendLayout();
      this.SuspendLayout();
      // 
      // userBottom
      // 
      this.userBottom.Location = new System.Drawing.Point(2, 597);
      this.userBottom.Name = "userBottom";
      this.userBottom.Size = new System.Drawing.Size(951, 0);
      this.userBottom.TabIndex = 21;
      this.userBottom.Visible = false;
      // 
      // userHeader
      // 
      this.userHeader.Location = new System.Drawing.Point(2, 2);
      this.userHeader.Name = "userHeader";
      this.userHeader.Size = new System.Drawing.Size(951, 109);
      this.userHeader.TabIndex = 0;
      this.userHeader.TitleWindows = "Titre de l\'en-tête";
      // 
      // panButtons
      // 
      this.panButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(197)))), ((int)(((byte)(173)))));
      this.panButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panButtons.Location = new System.Drawing.Point(2, 563);
      this.panButtons.Name = "panButtons";
      this.panButtons.Size = new System.Drawing.Size(951, 32);
      this.panButtons.TabIndex = 22;
      // 
      // panelComments
      // 
      this.panelComments.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
      this.panelComments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelComments.Controls.Add(this.labelComment);
      this.panelComments.Controls.Add(this.textBoxComment);
      this.panelComments.Location = new System.Drawing.Point(2, 457);
      this.panelComments.Name = "panelComments";
      this.panelComments.Size = new System.Drawing.Size(796, 104);
      this.panelComments.TabIndex = 2;
      this.panelComments.TabStop = true;
      this.panelComments.Visible = false;
      this.panelComments.Resize += new System.EventHandler(this.panelComments_Resize);
      // 
      // labelComment
      // 
      this.labelComment.BackColor = System.Drawing.Color.Transparent;
      this.labelComment.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelComment.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.labelComment.Image = ((System.Drawing.Image)(resources.GetObject("labelComment.Image")));
      this.labelComment.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelComment.Location = new System.Drawing.Point(6, 7);
      this.labelComment.Name = "labelComment";
      this.labelComment.Size = new System.Drawing.Size(318, 24);
      this.labelComment.TabIndex = 3;
      this.labelComment.Text = "   Commentaires";
      this.labelComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // textBoxComment
      // 
      this.textBoxComment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.textBoxComment.Location = new System.Drawing.Point(8, 29);
      this.textBoxComment.Multiline = true;
      this.textBoxComment.Name = "textBoxComment";
      this.textBoxComment.Size = new System.Drawing.Size(778, 64);
      this.textBoxComment.TabIndex = 2;
      this.textBoxComment.Text = "";
      // 
      // FrameForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
      this.ClientSize = new System.Drawing.Size(952, 614);
      this.Controls.Add(this.panelComments);
      this.Controls.Add(this.panButtons);
      this.Controls.Add(this.userHeader);
      this.Controls.Add(this.userBottom);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FrameForm";
      this.Text = "FrameForm";
      this.Resize += new System.EventHandler(this.FrameForm_Resize);
      this.panelComments.ResumeLayout(false);
      this.ResumeLayout(false);
    }
		#endregion
	}
}
