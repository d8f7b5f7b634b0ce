/*
 * Maintains the GroupeSpecialiste table: it lists, adds, renames and removes groups, and checks
 * for name clashes and for specialists still assigned to a group. A new group gets the highest
 * existing code plus one, which GetNextFreeGroupCode reads just before the insert. Reads pass
 * KOfQ.OneScalar to dbTool and writes pass KOfQ.One.
 */
using System;
using System.Data;
using Jalterio.Meltetec.DataAccess.DataManager;

namespace Jalterio.Meltetec.DataAccess
{
	public class SpecialistGroup
	{
		DataAccess.DataManager.DBTool dbTool = new DBTool();
		public SpecialistGroup()
		{
			
		}

		/// <summary>
		/// Leaves group code 0 out of the list.
		/// </summary>
		public DataSet selectSpecialistGroups()
		{
			string sqlExpression = "Select CodeGroupeSpecialiste, Description From GroupeSpecialiste Where CodeGroupeSpecialiste != 0 "+
                                   "Order By Description";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}

		public int InsertGroup(string groupName)
		{
			// The code is computed first and then used in the insert, so the returned code is the
			// one written. groupName must not be null, because Replace is called on it directly.
			int nextFreeCode = GetNextFreeGroupCode();
			string sqlExpression = "Insert Into GroupeSpecialiste Values (" + nextFreeCode + ",'" + groupName.Replace("'","''") + "')";
			dbTool.executeQuery(sqlExpression, KOfQ.One);
			return nextFreeCode;
		}

		public void UpdateGroup(int groupCode, string groupName)
		{
			string sqlExpression = "Update GroupeSpecialiste Set description = '" + groupName.Replace("'","''") + "' Where codeGroupeSpecialiste = " + groupCode;
			dbTool.executeQuery(sqlExpression, KOfQ.One);			
		}

		public void DeleteGroup(int groupCode)
		{
			string sqlExpression="Delete From GroupeSpecialiste Where codeGroupeSpecialiste = " + groupCode;
			dbTool.executeQuery(sqlExpression, KOfQ.One);
		}

		/// <summary>
		/// An empty result yields 1; otherwise the method returns the top code plus one, so a
		/// highest code of 4 gives 5. The value must come back as an int for the cast to succeed.
		/// </summary>
		private int GetNextFreeGroupCode()
		{
			string sqlExpression="Select TOP 1 CodeGroupeSpecialiste From GroupeSpecialiste Order By CodeGroupeSpecialiste DESC";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);

			if(data.Tables.Count == 0 || data.Tables[0].Rows.Count == 0)
				return 1;
			
			return ((int)data.Tables[0].Rows[0][0]) + 1;

			
		}

		/// <summary>
		/// Returns true when no group already carries this description.
		/// </summary>
		public bool CheckGroupNameUnique(string groupName)
		{
			string sqlExpression = "Select CodeGroupeSpecialiste From GroupeSpecialiste Where description = '" + groupName.Replace("'","''") + "'";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);

			return (data.Tables.Count == 0 || data.Tables[0].Rows.Count == 0 );
		}

		/// <summary>
		/// Leaves out the group being renamed, so keeping its own name still counts as unique.
		/// </summary>
		public bool CheckGroupNameUnique(int groupCode, string groupName)
		{
			string sqlExpression = "Select CodeGroupeSpecialiste From GroupeSpecialiste Where description = '" + groupName.Replace("'","''") + "' And Not (CodeGroupeSpecialiste = " + groupCode + ")";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);

			return ( data.Tables.Count == 0 || data.Tables[0].Rows.Count == 0);
		}

		/// <summary>
		/// Returns true when at least one specialist row still points at this group.
		/// </summary>
		public bool CheckGroupHaveSpecialist(int groupCode)
		{
			string sqlExpression = "Select CodeGroupeSpecialiste From Specialiste Where CodeGroupeSpecialiste = " + groupCode;
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);

			return (data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0);
		}
	}
}
