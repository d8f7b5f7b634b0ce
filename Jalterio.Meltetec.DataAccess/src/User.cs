/*
 * Reads and maintains the Usager table of application users, including the password check and
 * listings joined with user groups and specialists. Each method builds one SQL string, escapes
 * text with EscapeQuotes and runs the query through the instance's dbTool. Deleting a user also
 * clears that user's specialist group links.
 */
using System;
using System.Data;
using Jalterio.Meltetec.DataAccess.DataManager;

namespace Jalterio.Meltetec.DataAccess
{
	public class User
	{
		/// <summary>
		/// This shared select list includes the password column MotPasse, so every select that uses
		/// it returns passwords too.
		/// </summary>
		private string titresColonnes = "Usager.CodeUsager, Usager.CodeGroupeUsager, Usager.CodeSpecialiste, Usager.Nom, Usager.Prenom, "+
										" MotPasse";

		// Declare the DBTool
		DBTool dbTool = new DBTool();
		public User()
		{
			
		}

		private static string EscapeQuotes(string value)
		{
			return (value == null) ? null : value.Replace("'", "''");
		}

		// Select the user that have the code specified
		public DataSet SelectUser(string codeUser)
		{
			// Returns an empty table when the code does not exist.
			string sqlExpression= "Select " + titresColonnes + " From Usager Where CodeUsager = '" + EscapeQuotes(codeUser) + "'";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}

		// Select users
		public DataSet SelectUniqueUser()
		{
			// Runs the same query as SelectUsers, returning all users with no filter.
			string sqlExpression= "Select " + titresColonnes + " From Usager";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}

		// Select All users
		public DataSet SelectUsers()
		{
			string sqlExpression ="Select " + titresColonnes + " From Usager";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}

		// Select user whith right password
		public DataSet SelectUser(string codeUser, string password)
		{
			// A row comes back only when both the code and the password match, so an empty table
			// means the check failed.
			string sqlExpression= "Select codeUsager From usager Where CodeUsager = '" + EscapeQuotes(codeUser) + "' And MotPasse = '" + EscapeQuotes(password) + "'";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}
		
		// Select all users with their group and specialist
		public DataSet SelectAllUsers()
		{
			// The inner join on GroupeUsager drops users whose group code has no group row. The
			// left join keeps users with no matching specialist, and their specialist columns are
			// null. Every row carries the constant LigneAjout = 1.
			string sqlExpression="Select Usager.CodeUsager As CodeUsager, GroupeUsager.CodeGroupeUsager As CodeGroupeUsager, "+
                                  " Specialiste.CodeSpecialiste As CodeSpecialiste, MotPasse, Usager.Nom As NomUsager, "+
                                  " Usager.Prenom As PrenomUsager, GroupeUsager.Nom As NomGroupeUsager, " +
                                  " (Specialiste.Nom + ', ' + Specialiste.Prenom) As Specialiste, 1 As LigneAjout "+
                                  " From Usager Inner Join GroupeUsager On Usager.CodeGroupeUsager = GroupeUsager.CodeGroupeUsager "+
                                  " Left Join Specialiste On Usager.CodeSpecialiste = Specialiste.CodeSpecialiste";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
            return data;
		}

		// Select User from a specific group
		public DataSet SelectUserFromGroup(string groupName)
		{
			// The group name test sits in the join condition, which for an inner join limits the
			// rows the same way a Where clause would.
			string sqlExpression="Select * From Usager Inner Join GroupeUsager On (Usager.CodeGroupeUsager = GroupeUsager.CodeGroupeUsager "+
                                 " And GroupeUsager.Nom = '" + EscapeQuotes(groupName) + "')";

			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}

		// Insert User
		public void InsertUser(string codeUser, int codeUserGroup, int codeSpecialist, 
                               string firstName, string lastName, string password)
		{
			// The values are positional (code, group, specialist, first name, last name,
			// password), so they depend on the table's column order.
			string sqlExpression = "Insert Into Usager Values ('" + EscapeQuotes(codeUser) + "', " + codeUserGroup + ", " + codeSpecialist + 
                                  ", '" + EscapeQuotes(firstName) + "', '" + EscapeQuotes(lastName) + "', '" + EscapeQuotes(password) + "')";
			dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
		}

		// Update User
		public void UpdateUser(string codeUser, int codeUserGroup, int codeSpecialist, 
                                string firstName, string lastName, string password)
		{
			// Rewrites every column except the code, including the password, so callers must pass
			// the current values for any fields they do not change.
			string sqlExpression="Update Usager Set CodeGroupeUsager = " + codeUserGroup + ", CodeSpecialiste = "+ codeSpecialist +
                                 ", Prenom = '" + EscapeQuotes(firstName) + "', Nom = '"+ EscapeQuotes(lastName) + "', MotPasse = '"+ EscapeQuotes(password) + "' Where CodeUsager = '" + EscapeQuotes(codeUser) + "'";
			dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
		}

		// Delete User 
		public void DeleteUser(string codeUser)
		{
			// Runs two separate statements: first the user row, then the UsagerGroupeSpecialiste
			// links for the same code.
			string sqlExpression="Delete From Usager Where CodeUsager = '" + EscapeQuotes(codeUser) + "'";    
			dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);

			sqlExpression="Delete From UsagerGroupeSpecialiste Where CodeUsager = '" + EscapeQuotes(codeUser) + "'";    
			dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
		}
	}
}
