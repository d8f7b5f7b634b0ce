// Stand-in de l'espace de noms Infragistics.Win.UltraWinEditors (suite commerciale Infragistics) : UltraTextEditor.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>Zone de texte (Text, MaxLength, Multiline hérités de <see cref="TextBox"/>).</summary>
	public class UltraTextEditor : TextBox
	{
		/// <summary>Levé quand le texte change.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Lève <see cref="ValueChanged"/> avec TextChanged.</summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (ValueChanged != null)
				ValueChanged(this, e);
		}
	}
}
