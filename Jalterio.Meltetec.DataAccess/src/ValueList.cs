/*
 * Reads and changes rows of the listeValeur table through one shared DBTool, building each SQL
 * statement by concatenating the list code and, for text values, doubling single quotes. Queries
 * cast the result of executeQuery with KOfQ.kDataSet to a DataSet, while inserts and deletes
 * discard it. The SelectValueList overload compares a stored list with a caller's values.
 */
using System;
using System.Data;
using System.Collections;
using Jalterio.Meltetec.DataAccess.DataManager;

namespace Jalterio.Meltetec.DataAccess
{
	public class ValueList
	{
		private Jalterio.Meltetec.DataAccess.DataManager.DBTool dbTool = new Jalterio.Meltetec.DataAccess.DataManager.DBTool();

		#region Construction and Destruction

		public ValueList()
		{}	

		#endregion
		
		public DataSet SelectValueList(int codeValueList)
		{
			string sql = "Select * From listeValeur Where codeListeValeur = " + codeValueList.ToString();					
			// Execute the query				
			return ( DataSet) dbTool.executeQuery(sql, KOfQ.kDataSet);
		}

		public DataSet SelectValue(int codeValueList, string valueOfList)
		{
			// The inner join on Valeur returns a row only when the value also appears in Reponse.
			string sql =  "Select * From listeValeur Inner Join Reponse On listeValeur.Valeur = Reponse.Valeur  Where codeListeValeur = " + codeValueList.ToString() + " And listeValeur.Valeur = '" + valueOfList.Replace("'", "''") + "'";					
			// Execute the query				
			return ( DataSet) dbTool.executeQuery(sql, KOfQ.kDataSet);
		}

        /// <summary>
        /// Returns the stored rows only when they hold exactly the caller's values, otherwise null;
        /// Contains uses Equals, so caller items must match the column's type.
        /// </summary>
        public DataSet SelectValueList(int codeValueList, ArrayList valuesInterface)
        {
            ArrayList values = new ArrayList();

            DataSet valuesDbDatas = this.SelectValueList(codeValueList);

            // Equal counts alone are not enough: stored {A,B} against caller {A,A} passes this
            // check.
            if (valuesDbDatas.Tables[0].Rows.Count != valuesInterface.Count)
            {
                return null;

            }

            foreach (DataRow valuesDbDatasRow in valuesDbDatas.Tables[0].Rows)
            {
                values.Add(valuesDbDatasRow["Valeur"]);
            }

            foreach (object itemValues in valuesInterface)
            {
                if (!values.Contains(itemValues)) { return null; }

            }
            // The reverse check rejects that case, since B is missing from the caller's list.
            foreach (object itemValues in values)
            {
                if (!valuesInterface.Contains(itemValues)) { return null; }
            }

            return valuesDbDatas;
        }

		public DataSet SelectMaxValueList()
		{
			// Yields at most one row holding the highest code, or no rows on an empty table.
			string sql = "Select TOP 1 CodeListeValeur From ListeValeur Order By CodeListeValeur DESC";					
			// Execute the query				
			return ( DataSet) dbTool.executeQuery(sql, KOfQ.kDataSet);
		}

		public void InsertValueToList(int codeValueList, string valueOfList)
		{
			string sql = "Insert Into listeValeur Values (" + codeValueList.ToString() + ", '" + valueOfList.Replace("'", "''") + "')" ;
			dbTool.executeQuery(sql, KOfQ.kDataSet);			
		}
		
		public void DeleteValueList(int codeValueList)
		{
			string sql = "Delete From ListeValeur Where codeListeValeur = " + codeValueList.ToString();
			dbTool.executeQuery(sql, KOfQ.kDataSet);			
		}

		public void DeleteValueInList(int codeValueList, string valueOfList)
		{
			string sql = "Delete From listeValeur Where CodeListeValeur = " + codeValueList.ToString() + " And Valeur = '" + valueOfList.Replace("'", "''")	+ "'" ;
			dbTool.executeQuery(sql, KOfQ.kDataSet);			
		}
	}

}
