// Stand-in de l'espace de noms Infragistics.Win.Misc (suite commerciale Infragistics) : UltraButton.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>Bouton à image : l'image vient de <see cref="ImageList"/> par l'index de <see cref="Appearance"/>.Image.</summary>
	public class UltraButton : Button
	{
		private Infragistics.Win.Appearance appearance, hotTrackAppearance;
		private bool hot;

		/// <summary>Liste d'images où <see cref="Appearance"/>.Image prend son index.</summary>
		public new ImageList ImageList
		{
			get { return base.ImageList; }
			set { base.ImageList = value; UpdateImage(); }
		}

		/// <summary>Apparence (image du bouton).</summary>
		public Infragistics.Win.Appearance Appearance
		{
			get
			{
				if (appearance == null)
					appearance = new Infragistics.Win.Appearance();
				return appearance;
			}
			set { appearance = value; UpdateImage(); }
		}

		/// <summary>Apparence sous la souris.</summary>
		public Infragistics.Win.Appearance HotTrackAppearance
		{
			get
			{
				if (hotTrackAppearance == null)
					hotTrackAppearance = new Infragistics.Win.Appearance();
				return hotTrackAppearance;
			}
			set { hotTrackAppearance = value; }
		}

		/// <summary>Style du bouton (ignoré).</summary>
		public UIElementButtonStyle ButtonStyle { get; set; }

		/// <summary>Prend <see cref="HotTrackAppearance"/> sous la souris.</summary>
		public bool HotTracking { get; set; }

		/// <summary>Taille des images (ignorée).</summary>
		public Size ImageSize { get; set; }

		/// <summary>Thèmes du système (ignoré).</summary>
		public bool SupportThemes { get; set; }

		private void UpdateImage()
		{
			Image image = null;
			if (hot && HotTracking && hotTrackAppearance != null)
				image = hotTrackAppearance.GetImage(base.ImageList);
			if (image == null && appearance != null)
				image = appearance.GetImage(base.ImageList);
			base.Image = image;
		}

		/// <summary>Suivi de la souris.</summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			hot = true;
			UpdateImage();
			base.OnMouseEnter(e);
		}

		/// <summary>Suivi de la souris.</summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			hot = false;
			UpdateImage();
			base.OnMouseLeave(e);
		}
	}
}
