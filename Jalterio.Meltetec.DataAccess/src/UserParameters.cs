/*
 * Reads and writes the per-user settings in ParametresUsager: default regional, country and
 * province codes, two result limits and two boolean options. Rows are keyed by CodeUsager, and
 * insert, update and delete all write or filter by that code. Boolean values are written as 1 or
 * 0, and text is quote-escaped.
 */
using System;
using System.Data;
using Jalterio.Meltetec.DataAccess.DataManager;

namespace Jalterio.Meltetec.DataAccess
{
	public class UserParameters
	{
		DBTool dbTool = new DBTool();
		public UserParameters()
		{
			
		}

		/// <summary>
		/// Doubles single quotes for quoted SQL literals, and a null input concatenates as an empty
		/// literal.
		/// </summary>
		private static string EscapeQuotes(string value)
		{
			return (value == null) ? null : value.Replace("'", "''");
		}

		// Select parameter for the specified user
		public DataSet SelectUserParameters(string codeUser)
		{
			string sqlExpression = "Select * From ParametresUsager Where CodeUsager = '" + EscapeQuotes(codeUser) + "'";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}

		// Insert parameters for the specified user with those values
		public void InsertUserParameters(string codeUser, string defaultRegionalCode, string defaultCountryCode, 
			string defaultProvinceCode, int maxClientResults, int maxAppResults, 
			bool nextByDay, bool alertOnLoad)
		{			
			// The values are positional and follow the table's column order, with alertOnLoad
			// placed before nextByDay. The update below sets the same columns by name.
			string sqlExpression = "Insert Into ParametresUsager Values ('" + EscapeQuotes(codeUser) + "', '" + EscapeQuotes(defaultRegionalCode) + "', '" + EscapeQuotes(defaultCountryCode) +
				  "', '" + EscapeQuotes(defaultProvinceCode) + "', " + maxClientResults + ", " + maxAppResults +
					", " + ((alertOnLoad)? '1' : '0')  + ", " + ((nextByDay) ? '1' : '0')  +")";
			dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
		}

		// Update parameters for the specified user with those values
		public void UpdateUserParameters(string codeUser, string defaultRegionalCode, string defaultCountryCode, 
			string defaultProvinceCode, int maxClientResults, int maxAppResults, 
			bool nextByDay, bool alertOnLoad)
		{
			// Overwrites every setting: nextByDay goes to RechercheProchainJour and alertOnLoad
			// goes to AlerteSurOuverture. A code with no row updates nothing.
			string sqlExpression = "Update ParametresUsager "+
                                " Set CodeRegionalDefaut = '" + EscapeQuotes(defaultRegionalCode) + "', "+ 
                                " CodePaysDefaut = '" + EscapeQuotes(defaultCountryCode) + "', "+ 
                                " CodeProvinceDefaut = '" + EscapeQuotes(defaultProvinceCode) + "', "+ 
                                " MaxResultatClient = " + maxClientResults.ToString() + ", " +
                                " MaxResultatRendezvous = " + maxAppResults.ToString() + ", " +
                                " RechercheProchainJour = " + ((nextByDay)? '1' : '0')  + ", "+ 
                                "AlerteSurOuverture = " + ((alertOnLoad)? '1' : '0')  + 
                                " Where CodeUsager = '" + EscapeQuotes(codeUser)+ "'";
			dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
		}

		// Delete user parameters
		public void DeleteUserParameters(string codeUser)
		{
			// Removes the whole settings row for this user code.
			string sqlExpression="Delete From ParametresUsager Where CodeUsager = '" + EscapeQuotes(codeUser) + "'";
			dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
		}
	}
}
