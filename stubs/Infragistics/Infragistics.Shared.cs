// Stand-in de l'espace de noms Infragistics.Shared (suite commerciale Infragistics) : ResourceCustomizer.
using System;
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>Textes personnalisés des ressources d'un contrôle (messages d'erreur).</summary>
	public class ResourceCustomizer
	{
		private readonly Hashtable strings = new Hashtable(StringComparer.OrdinalIgnoreCase);

		/// <summary>Remplace le texte de la ressource <paramref name="resourceName"/>.</summary>
		public void SetCustomizedString(string resourceName, string customizedText)
		{
			strings[resourceName] = customizedText;
		}

		/// <summary>Texte personnalisé de la ressource, sinon <paramref name="defaultText"/>.</summary>
		internal string GetString(string resourceName, string defaultText)
		{
			string text = strings[resourceName] as string;
			return text != null ? text : defaultText;
		}
	}
}
