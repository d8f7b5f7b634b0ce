/*
 * Reads and writes the single system-parameters record through a shared static data-access object,
 * building a SystemParameters from the first row returned and passing edits straight through as
 * three separate values rather than as an object.
 */
using System;
using System.Data;

namespace Jalterio.Meltetec.BusinessRules
{
	public class SystemParametersManager
	{
		static DataAccess.SystemParameters dataSystemParameters = new DataAccess.SystemParameters();

		public SystemParametersManager()
		{
		}

		//à appeler à tout changement du schéma de la table SystemParameters
		public static SystemParameters GetSystemParameters()
		{
			DataSet dsSystemParameters = dataSystemParameters.SelectSystemParameters();
			// No stored row gives null, not a default object; the caller must handle that case.
			if (dsSystemParameters.Tables[0].Rows.Count == 0)
				return null;

			DataRow drSysParam = dsSystemParameters.Tables[0].Rows[0];

			// Only the first row counts; the name is read with ToString, so a database null
			// becomes an empty string, and the two flags go through Convert.ToBoolean.
			return new SystemParameters(drSysParam["NomEntreprise"].ToString(), Convert.ToBoolean(drSysParam["AutoCodeClient"]),
				Convert.ToBoolean(drSysParam["AppliquerSecurite"]));
		}

		//à appeler à tout changement du schéma de la table SystemParameters
		public static void AddSystemParameters(string enterpriseName, bool autoGetClientCode, bool applySecurity)
		{
			// No existence check is made here; insert or update is the caller's choice.
			dataSystemParameters.InsertSystemParameters(enterpriseName, autoGetClientCode, applySecurity);
		}

		//Modify the specified system parameters
		//à appeler à tout changement du schéma de la table SystemParameters
		public static void EditSystemParameters(string enterpriseName, bool autoGetClientCode, bool applySecurity)
		{
			dataSystemParameters.UpdateSystemParameters(enterpriseName, autoGetClientCode, applySecurity);
		}
	}
}
