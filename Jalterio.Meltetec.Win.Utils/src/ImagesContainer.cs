using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Images partagées : logo de l'en-tête et des impressions, écran de démarrage et bandeaux
	/// de la fiche client en anglais.
	/// </summary>
	public class ImagesContainer : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Logo de gauche de l'en-tête, repris en haut des impressions
		/// </summary>
		public System.Windows.Forms.PictureBox ImageHeaderLeft;
		/// <summary>
		/// Écran de démarrage anglais
		/// </summary>
		public System.Windows.Forms.PictureBox ImageSplashAnglais;
		/// <summary>
		/// Bandeau vertical « Particularities » de la fiche client
		/// </summary>
		public System.Windows.Forms.PictureBox ImageParticulariteEn;
		/// <summary>
		/// Bandeau vertical « Contact » de la fiche client
		/// </summary>
		public System.Windows.Forms.PictureBox ImageContactEn;

		public ImagesContainer()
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
			Color beige = Color.FromArgb(209, 197, 173);
			this.ImageHeaderLeft = newImage("ImageHeaderLeft", 180, 60, Color.Transparent);
			this.ImageSplashAnglais = newImage("ImageSplashAnglais", 473, 286, Color.FromArgb(176, 157, 119));
			this.ImageParticulariteEn = newImage("ImageParticulariteEn", 29, 128, beige);
			this.ImageContactEn = newImage("ImageContactEn", 29, 144, beige);
			// 
			// ImagesContainer
			// 
			this.Controls.AddRange(new Control[] {this.ImageHeaderLeft, this.ImageSplashAnglais, this.ImageParticulariteEn, this.ImageContactEn});
			this.Name = "ImagesContainer";
		}
		#endregion

		/// <summary>
		/// Image unie de la taille donnée dans une PictureBox
		/// </summary>
		private static PictureBox newImage(string name, int width, int height, Color color)
		{
			Bitmap image = new Bitmap(width, height);
			using(Graphics g = Graphics.FromImage(image))
				g.Clear(color);
			PictureBox pictureBox = new PictureBox();
			pictureBox.Name = name;
			pictureBox.Size = image.Size;
			pictureBox.Image = image;
			return pictureBox;
		}
	} //end of class
} //end of namespace
