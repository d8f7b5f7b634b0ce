namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Constantes de l'édition : langue, culture, chemin des dictionnaires et licence.
	/// </summary>
	public static class InitConstants
	{
		/// <summary>
		/// Début du chemin des dictionnaires : Dictionary\&lt;langue&gt;\&lt;nom&gt;.xml
		/// </summary>
		public const string DebutDicPath = ".\\Dictionary\\";

		/// <summary>
		/// Code de la langue de l'édition
		/// </summary>
		public const string Language = "FR";

		/// <summary>
		/// Culture des dates et des nombres (français canadien)
		/// </summary>
		public const string Culture = "fr-CA";

		/// <summary>
		/// Version d'évaluation
		/// </summary>
		public const bool Demo = true;

		/// <summary>
		/// Nombre d'usagers permis par la licence
		/// </summary>
		public const int UserLicence = 1;
	}
}
