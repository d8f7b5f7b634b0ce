// Stand-in de l'espace de noms Infragistics.Win (suite commerciale Infragistics) :
// énumérations, apparences et listes de valeurs, avec les seuls membres qu'appelle Meltetec.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region Enumérations

	/// <summary>Booléen avec valeur par défaut.</summary>
	public enum DefaultableBoolean { Default, True, False }

	/// <summary>Style de dégradé (apparence seulement).</summary>
	public enum GradientStyle { Default, None, Vertical, Horizontal }

	/// <summary>Référence du dégradé (apparence seulement).</summary>
	public enum GradientAlignment { Default, Element, Client, Form }

	/// <summary>Style de bordure (apparence seulement).</summary>
	public enum UIElementBorderStyle { Default, None, Solid, Dashed }

	/// <summary>Style de bouton (apparence seulement).</summary>
	public enum UIElementButtonStyle { Default, Button, ButtonSoft, Flat }

	/// <summary>Alignement horizontal.</summary>
	public enum HAlign { Default, Left, Center, Right }

	/// <summary>Alignement vertical.</summary>
	public enum VAlign { Default, Top, Middle, Bottom }

	/// <summary>Transparence (apparence seulement).</summary>
	public enum Alpha { Default, Opaque, Transparent }

	/// <summary>Coupure du texte (apparence seulement).</summary>
	public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter }

	#endregion

	#region Apparences

	/// <summary>Réglages d'apparence : couleurs, image, police. Conservés ; seules les couleurs servent à l'affichage.</summary>
	public class AppearanceBase
	{
		private Color backColor = Color.Empty, backColor2 = Color.Empty, foreColor = Color.Empty, borderColor = Color.Empty;
		private object image;
		private FontData fontData;

		/// <summary>Levé à chaque changement (les contrôles se redessinent).</summary>
		internal event EventHandler Changed;

		internal void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		/// <summary>Couleur de fond.</summary>
		public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }

		/// <summary>Seconde couleur du dégradé.</summary>
		public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }

		/// <summary>Couleur du texte.</summary>
		public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }

		/// <summary>Couleur de bordure.</summary>
		public Color BorderColor { get { return borderColor; } set { borderColor = value; OnChanged(); } }

		/// <summary>Style de dégradé.</summary>
		public GradientStyle BackGradientStyle { get; set; }

		/// <summary>Référence du dégradé.</summary>
		public GradientAlignment BackGradientAlignment { get; set; }

		/// <summary>Image : un index dans l'ImageList du propriétaire ou une <see cref="System.Drawing.Image"/>.</summary>
		public object Image { get { return image; } set { image = value; OnChanged(); } }

		/// <summary>Image de fond.</summary>
		public Image ImageBackground { get; set; }

		/// <summary>Alignement horizontal de l'image.</summary>
		public HAlign ImageHAlign { get; set; }

		/// <summary>Alignement vertical de l'image.</summary>
		public VAlign ImageVAlign { get; set; }

		/// <summary>Transparence du premier plan.</summary>
		public Alpha ForegroundAlpha { get; set; }

		/// <summary>Coupure du texte.</summary>
		public TextTrimming TextTrimming { get; set; }

		/// <summary>Police (jamais nulle).</summary>
		public FontData FontData
		{
			get
			{
				if (fontData == null)
					fontData = new FontData();
				return fontData;
			}
		}

		/// <summary>Image réelle : <see cref="Image"/> si c'en est une, sinon l'entrée d'index <see cref="Image"/> de la liste donnée.</summary>
		internal Image GetImage(ImageList imageList)
		{
			if (image is Image)
				return (Image)image;
			if (image is int && imageList != null && (int)image >= 0 && (int)image < imageList.Images.Count)
				return imageList.Images[(int)image];
			return null;
		}
	}

	/// <summary>Jeu d'apparence créé par le concepteur ou par le code.</summary>
	public class Appearance : AppearanceBase
	{
		/// <summary>Crée une apparence vide.</summary>
		public Appearance()
		{
		}

		/// <summary>Crée une apparence vide (l'identifiant du concepteur est ignoré).</summary>
		public Appearance(int id)
		{
		}

		/// <summary>Clé sous laquelle l'apparence est rangée dans un <see cref="AppearancesCollection"/>.</summary>
		internal string Key { get; set; }
	}

	/// <summary>Réglages de police d'une apparence (conservés).</summary>
	public class FontData
	{
		/// <summary>Gras.</summary>
		public DefaultableBoolean Bold { get; set; }

		/// <summary>Taille en points (0 = par défaut).</summary>
		public float SizeInPoints { get; set; }
	}

	/// <summary>Apparences nommées ; les clés ignorent la casse.</summary>
	public class AppearancesCollection : IEnumerable
	{
		private readonly ArrayList list = new ArrayList();

		/// <summary>Apparence de clé <paramref name="key"/>, ou null.</summary>
		public Appearance this[string key]
		{
			get
			{
				foreach (Appearance appearance in list)
					if (string.Equals(appearance.Key, key, StringComparison.OrdinalIgnoreCase))
						return appearance;
				return null;
			}
		}

		/// <summary>Crée et range une nouvelle apparence sous <paramref name="key"/>.</summary>
		public Appearance Add(string key)
		{
			Appearance appearance = new Appearance();
			appearance.Key = key;
			list.Add(appearance);
			return appearance;
		}

		/// <summary>Range une apparence existante ; rend son index.</summary>
		public int Add(Appearance appearance)
		{
			return list.Add(appearance);
		}

		/// <summary>Nombre d'apparences.</summary>
		public int Count { get { return list.Count; } }

		/// <summary>Parcourt les apparences.</summary>
		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	#endregion

	#region Listes de valeurs

	/// <summary>Liste de couples (valeur, texte affiché) : liste déroulante d'une colonne de grille.</summary>
	public class ValueList
	{
		private ValueListItemsCollection items;

		/// <summary>Les éléments (jamais nul).</summary>
		public ValueListItemsCollection ValueListItems
		{
			get
			{
				if (items == null)
					items = new ValueListItemsCollection();
				return items;
			}
		}

		/// <summary>Valeur de l'élément dont le texte affiché (à défaut, le texte de la valeur) est <paramref name="text"/>,
		/// casse ignorée, et son index dans <paramref name="index"/> ; DBNull.Value et -1 s'il n'y en a pas.</summary>
		public object GetValue(string text, ref int index)
		{
			for (int pass = 0; pass < 2; pass++)
				for (int i = 0; i < ValueListItems.Count; i++)
				{
					ValueListItem item = ValueListItems[i];
					string itemText = pass == 0 ? item.DisplayText : (item.DataValue == null ? null : item.DataValue.ToString());
					if (string.Equals(itemText, text, StringComparison.OrdinalIgnoreCase))
					{
						index = i;
						return item.DataValue;
					}
				}
			index = -1;
			return DBNull.Value;
		}

		/// <summary>Élément dont la valeur ou le texte affiché égale <paramref name="value"/>, ou null.</summary>
		internal ValueListItem Find(object value)
		{
			if (value == null || value == DBNull.Value)
				return null;
			foreach (ValueListItem item in ValueListItems)
				if (object.Equals(item.DataValue, value) || (item.DataValue != null && item.DataValue.ToString() == value.ToString()))
					return item;
			foreach (ValueListItem item in ValueListItems)
				if (string.Equals(item.DisplayText, value.ToString(), StringComparison.OrdinalIgnoreCase))
					return item;
			return null;
		}
	}

	/// <summary>Éléments d'une <see cref="ValueList"/>, dans l'ordre d'ajout.</summary>
	public class ValueListItemsCollection : IEnumerable
	{
		private readonly ArrayList list = new ArrayList();

		/// <summary>Ajoute un élément affiché sous <paramref name="displayText"/>.</summary>
		public ValueListItem Add(object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem(dataValue, displayText);
			list.Add(item);
			return item;
		}

		/// <summary>Ajoute un élément affiché sous dataValue.ToString().</summary>
		public ValueListItem Add(object dataValue)
		{
			return Add(dataValue, dataValue == null ? "" : dataValue.ToString());
		}

		/// <summary>Élément d'index donné.</summary>
		public ValueListItem this[int index] { get { return (ValueListItem)list[index]; } }

		/// <summary>Nombre d'éléments.</summary>
		public int Count { get { return list.Count; } }

		/// <summary>Parcourt les éléments.</summary>
		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>Un élément d'une <see cref="ValueList"/>.</summary>
	public class ValueListItem
	{
		/// <summary>Crée un élément.</summary>
		public ValueListItem(object dataValue, string displayText)
		{
			DataValue = dataValue;
			DisplayText = displayText;
		}

		/// <summary>Valeur.</summary>
		public object DataValue { get; set; }

		/// <summary>Texte affiché.</summary>
		public string DisplayText { get; set; }

		/// <summary>Le texte affiché (sert aux listes déroulantes).</summary>
		public override string ToString()
		{
			return DisplayText;
		}
	}

	#endregion
}
