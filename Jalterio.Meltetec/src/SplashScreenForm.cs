/*
 * Shows a borderless, topmost splash image centered on screen, and switches to the English image
 * when the session language is EN. The picture box's Paint handler writes a version caption
 * followed by the application's product version. The session's Demo flag chooses between the
 * evaluation and the regular caption. Clicking the image closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;

namespace Jalterio.Meltetec
{
	/// <summary>
	/// Description résumée de SplashScreenForm.
	/// </summary> 
	public class SplashScreenForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBoxSplash;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Jalterio.Meltetec.Win.Utils.TextDictionary dic;
		private ImagesContainer imgContainer = new ImagesContainer();

		public SplashScreenForm()
		{
			//
			// Requis pour la prise en charge du concepteur Windows Forms
			//
			InitializeComponent();

			//
			// On change le splashscreen pour Anglais
			//
			if( (string)(Session.getItem("CodeLangue"))=="EN")
			{
				pictureBoxSplash.Image = imgContainer.ImageSplashAnglais.Image;
			}

			// Loaded here because DrawVersion reads it on every paint.
			this.dic=new Jalterio.Meltetec.Win.Utils.TextDictionary(this.GetType().FullName );
			dic.LoadFromFile();

			this.pictureBoxSplash.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawVersion);
		}		

		private void DrawVersion(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			string versionLabel = "";

			// Demo must be stored in the session as a bool, because the unboxing cast throws for
			// null or any other type.
			if((bool)(Session.getItem("Demo")))
			{
				versionLabel = (string) this.dic.Definitions["VersionEval"];
			}
			else
			{
				versionLabel = (string) this.dic.Definitions["Version"];
			}

			// Drawn at 6, 232 in picture-box coordinates, near the bottom of the 286-pixel-high
			// image. The Paint event fires after the picture box draws its image, so the text
			// appears over it.
			e.Graphics.DrawString(
				versionLabel + Application.ProductVersion,
				new Font("Verdana", 8, FontStyle.Bold),
				new SolidBrush(Color.Black),
				6.0f,
				232.0f);
		}
		private void pictureBoxSplash_Click(object sender, System.EventArgs e)
		{
			// The form has no border or title bar, so clicking the image is how this form lets the
			// user dismiss it.
			this.Close();
		}


		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		/// 
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SplashScreenForm));
			this.pictureBoxSplash = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBoxSplash
			// 
			this.pictureBoxSplash.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxSplash.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSplash.Image")));
			this.pictureBoxSplash.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxSplash.Name = "pictureBoxSplash";
			this.pictureBoxSplash.Size = new System.Drawing.Size(473, 286);
			this.pictureBoxSplash.TabIndex = 0;
			this.pictureBoxSplash.TabStop = false;
			this.pictureBoxSplash.Click += new System.EventHandler(this.pictureBoxSplash_Click);
			// 
			// SplashScreenForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(473, 286);
			this.Controls.Add(this.pictureBoxSplash);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashScreenForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashScreen";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
