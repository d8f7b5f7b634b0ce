/*
 * Reads and writes the ParametresSysteme settings: enterprise name, automatic client code and
 * security switch. Boolean values are written as the characters 1 or 0, and text is quote-escaped.
 */
using System;
using System.Data;
using Jalterio.Meltetec.DataAccess.DataManager;

namespace Jalterio.Meltetec.DataAccess
{
	public class SystemParameters
	{
		DBTool dbTool = new DBTool();
		public SystemParameters()
		{
			
		}

		private static string EscapeQuotes(string value)
		{
			return (value == null) ? null : value.Replace("'", "''");
		}

		// Slect system's parameters
		public DataSet SelectSystemParameters()
		{
			string sqlExpression = "Select * From ParametresSysteme";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}

		// Insert system's parameers
		public void InsertSystemParameters(string enterpriseName, bool autoGetClientCode, bool applySecurity)
		{
			// The values are positional and follow the table's column order: name, automatic
			// client code, then security flag.
			string sqlExpression = "Insert Into ParametresSysteme Values ('" + EscapeQuotes(enterpriseName) + "', " + ((autoGetClientCode) ? '1': '0')  + ", " + ((applySecurity)? '1': '0') + ")";
			dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return;
		}

		// Update system's parameters
		public void UpdateSystemParameters(string enterpriseName, bool autoGetClientCode, bool applySecurity)
		{
			// There is no Where clause, so every row in ParametresSysteme receives these values.
			string sqlExpression = "Update ParametresSysteme Set NomEntreprise = '" + EscapeQuotes(enterpriseName) + "', "; 
			sqlExpression  += " AutoCodeClient = " + ((autoGetClientCode == true)? '1' : '0') +", ";
			sqlExpression += " AppliquerSecurite = " + ((applySecurity ==true)? '1' : '0');
			dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
		}
	}
}
