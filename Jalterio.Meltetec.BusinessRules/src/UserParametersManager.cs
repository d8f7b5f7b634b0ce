/*
 * Reads, adds, edits and deletes one user's stored preferences through a shared static data-access
 * object. Reading builds a UserParameters from the first row found for the user code; writes take
 * the same eight values as the UserParameters constructor, in the same order, and pass them
 * straight through.
 */
using System;
using System.Data;

namespace Jalterio.Meltetec.BusinessRules
{
	public class UserParametersManager
	{
		static DataAccess.UserParameters dataUserParameters = new DataAccess.UserParameters();

		public UserParametersManager()
		{
		}

		//à appeler à tout changement du schéma de la table ParamètresUsager
		public static UserParameters GetUserParameters(string codeUser)
		{
			// An empty code returns null without a query; callers fall back to the default
			// UserParameters constructor when they get null.
			if (codeUser == "")
				return null;

			DataSet dsUserParameters = dataUserParameters.SelectUserParameters(codeUser);

			// No stored row also gives null rather than a defaults object.
			if (dsUserParameters.Tables[0].Rows.Count == 0)
				return null;

			DataRow drUsrParam = dsUserParameters.Tables[0].Rows[0];

			// The code columns are read with ToString, so database nulls become empty strings; the
			// result limits go through Convert.ToInt32 and the two flags through
			// Convert.ToBoolean.
			return new UserParameters(drUsrParam["CodeUsager"].ToString(), drUsrParam["CodeRegionalDefaut"].ToString(), 
				drUsrParam["CodePaysDefaut"].ToString(), drUsrParam["CodeProvinceDefaut"].ToString(), 
				Convert.ToInt32(drUsrParam["MaxResultatClient"]), Convert.ToInt32(drUsrParam["MaxResultatRendezvous"]),
				Convert.ToBoolean(drUsrParam["RechercheProchainJour"]), Convert.ToBoolean(drUsrParam["AlerteSurOuverture"]));
		}

		//à appeler à tout changement du schéma de la table ParamètresUsager
		public static void AddUserParameters(string codeUser, string defaultRegionalCode,
			string defaultCountryCode, string defaultProvinceCode, 
			int maxClientResults, int maxAppResults, bool nextByDay, bool alertOnLoad)
		{
			// No check for an existing row is made here; the caller decides between add and edit.
			dataUserParameters.InsertUserParameters(codeUser, defaultRegionalCode, defaultCountryCode,
				defaultProvinceCode, maxClientResults, maxAppResults, nextByDay, alertOnLoad);
		}

		//à appeler à tout changement du schéma de la table ParamètresUsager
		public static void EditUserParameters(string codeUser, string defaultRegionalCode,
			string defaultCountryCode, string defaultProvinceCode, 
			int maxClientResults, int maxAppResults, bool nextByDay, bool alertOnLoad)
		{
			dataUserParameters.UpdateUserParameters(codeUser, defaultRegionalCode, defaultCountryCode,
				defaultProvinceCode, maxClientResults, maxAppResults, nextByDay, alertOnLoad);
		}

		//à appeler à tout changement du schéma de la table ParamètresUsager
		public static void DeleteUserParameters(string codeUser)
		{
			// Removes the user's stored preferences; a later GetUserParameters for that code
			// returns null.
			dataUserParameters.DeleteUserParameters(codeUser);
		}
	}
}
