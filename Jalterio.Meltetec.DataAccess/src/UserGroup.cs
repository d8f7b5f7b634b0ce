/*
 * Reads user groups from GroupeUsager, and the interface descriptions granted to a group through
 * GroupeUsagerInterface, each as a DataSet from one query.
 */
using System.Data;
using Jalterio.Meltetec.DataAccess.DataManager;

namespace Jalterio.Meltetec.DataAccess
{
	public class UserGroup
	{
		DBTool dbTool = new DBTool();
		public UserGroup()
		{
			
		}

		// Select the specified users group
		public DataSet SelectUserGroup(int codeUserGroup)
		{
			string sqlExpression = "Select * From GroupeUsager Where CodeGroupeUsager = " + codeUserGroup;
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}

		// Select all users group
		public DataSet SelectAllUserGroup()
		{
			DataSet data = (System.Data.DataSet)dbTool.executeQuery("Select * From GroupeUsager", KOfQ.OneScalar);
			return data;
		}

		// Select the description aboute the specified group
		public DataSet SelectLongDescription(int codeUserGroup)
		{
			// Lists the description of every interface linked to the group, and a group with no
			// links gives an empty table.
			string sqlExpression ="Select Description From Interface Inner Join GroupeUsagerInterface On "+
								  " (Interface.CodeInterface = GroupeUsagerInterface.CodeInterface And "+
                                  " GroupeUsagerInterface.CodeGroupeusager = " + codeUserGroup + ")";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}
	}
}
