/*
 * Reads the Pays table through a DBTool that each Country object creates for itself. It returns
 * either every country ordered by name or only the country whose code matches.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Jalterio.Meltetec.DataAccess.DataManager;

namespace Jalterio.Meltetec.DataAccess
{
	
	public class Country
	{
			
		#region Attributes
		private DBTool dbTool = new DBTool();
		#endregion

		#region Constructor
		public Country()
		{

		}
		#endregion

		#region Methods

		public System.Data.DataSet SelectCountries ()
		{
			string sqlQuery = "Select CodePays, NomPays, NomRegion, FormatTelephone, FormatCodePostal " +
				" From Pays Order By NomPays";

			return (DataSet)dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public System.Data.DataSet SelectCountry(string codeCountry)
		{
			// A null code becomes an empty string, and each quote is doubled (O'X becomes O''X) so
			// the value stays inside the SQL literal.
			string sqlQuery = "Select CodePays, NomPays, NomRegion, FormatTelephone, FormatCodePostal" + 
				" From Pays Where CodePays = '" + (codeCountry ?? "").Replace("'", "''") + "'";

			return (DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		#endregion
	}
}
