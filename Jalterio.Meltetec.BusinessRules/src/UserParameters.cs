/*
 * Holds one user's preferences: default regional, country and province codes, result limits for
 * client and appointment searches, and two flags for next-day search and alerts on opening. The
 * full constructor is filled by UserParametersManager from a stored row; the empty constructor
 * supplies defaults for a user with nothing stored.
 */
namespace Jalterio.Meltetec.BusinessRules
{
	public class UserParameters
	{
		private string codeUser;
		private string defaultRegionalCode;
		private string defaultCountryCode;
		private string defaultProvinceCode;
		private int maxClientResults;
		private int maxAppResults;
		private bool nextByDay;
		private bool alertOnLoad;

		/// <summary>
		/// Parameter order puts client results before appointment results; the assignments below
		/// set them in the other order, but each value still lands in its own field.
		/// </summary>
		public UserParameters(string codeUser, string defaultRegionalCode,
			string defaultCountryCode, string defaultProvinceCode, 
			int maxClientResults, int maxAppResults, bool nextByDay, bool alertOnLoad)
		{
			this.codeUser = codeUser;
			this.defaultRegionalCode = defaultRegionalCode;
			this.defaultCountryCode = defaultCountryCode;
			this.defaultProvinceCode = defaultProvinceCode;
			this.maxAppResults = maxAppResults;
			this.maxClientResults = maxClientResults;
			this.nextByDay = nextByDay;
			this.alertOnLoad = alertOnLoad;
		}

		public UserParameters()
		{
			// Defaults: regional code "418", country "CA", province "QC", 500 results for both
			// searches, both flags on. CodeUser stays null, so the caller must set it before
			// saving.
			this.defaultRegionalCode = "418";
			this.defaultCountryCode = "CA";
			this.defaultProvinceCode = "QC";
			this.maxAppResults = 500;
			this.maxClientResults = 500;
			this.nextByDay = true;
			this.alertOnLoad = true;
		}

		public string CodeUser
		{
			get{return codeUser;}
			set{codeUser = value;}
		}

		public string DefaultRegionalCode
		{
			get{return defaultRegionalCode;}
			set{defaultRegionalCode = value;}
		}

		public string DefaultCountryCode
		{
			get{return defaultCountryCode;}
			set{defaultCountryCode = value;}
		}

		public string DefaultProvinceCode
		{
			get{return defaultProvinceCode;}
			set{defaultProvinceCode = value;}
		}

		/// <summary>
		/// Caps how many clients a search returns; the default is 500.
		/// </summary>
		public int MaxClientResults
		{
			get{return maxClientResults;}
			set{maxClientResults = value;}
		}

		public int MaxAppResults
		{
			get{return maxAppResults;}
			set{maxAppResults = value;}
		}

		/// <summary>
		/// True by default; stored in the RechercheProchainJour column.
		/// </summary>
		public bool NextByDay
		{
			get{return nextByDay;}
			set{nextByDay = value;}
		}

		/// <summary>
		/// True by default; stored in the AlerteSurOuverture column.
		/// </summary>
		public bool AlertOnLoad
		{
			get{return alertOnLoad;}
			set{alertOnLoad = value;}
		}
	}
}
