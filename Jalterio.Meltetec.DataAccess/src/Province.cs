/*
 * Lists the provinces of one country from the Province table, ordered by NomProvince, through a
 * DBTool each Province object owns; a null country code is treated as empty, and quotes are
 * doubled so the code stays inside the literal.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Jalterio.Meltetec.DataAccess.DataManager;

namespace Jalterio.Meltetec.DataAccess
{
	
	public class Province
	{
			
		#region Attributes
		private DBTool dbTool = new DBTool();
		#endregion
		
		#region Constructor

		public Province()
		{

		}
		#endregion

		#region Methods

		public System.Data.DataSet selectProvinces(string codeCountry) 
		{
			string sqlQuery = "Select CodePays, CodeProvince, NomProvince " + 
							  "From Province " + 
				              " Where CodePays = '" + (codeCountry ?? "").Replace("'", "''") + "'" + 
				              " Order By NomProvince";

			return (DataSet)dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		#endregion

	}
}
