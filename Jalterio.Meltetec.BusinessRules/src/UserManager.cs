/*
 * Loads users from the data layer into User objects or DataSets, checks whether a user exists with
 * or without a password, and passes inserts, updates and deletes through one shared static
 * data-access instance. Single-user reads turn null names into null, while list reads turn them
 * into empty strings. Deleting a user first removes that user's specialist-group permissions
 * through SecurityManager, then deletes the user row.
 */
using System;
using System.Collections;
using System.Data;
using Jalterio.Meltetec.BusinessRules;

namespace Jalterio.Meltetec.BusinessRules
{
	public class UserManager
	{
		static DataAccess.User dataUser = new DataAccess.User();

		public UserManager()
		{
		}

		//à appeler à tout changement du schéma de la table Usager
		public static User GetUser(string codeUser)
		{
			// Only the empty string is rejected here; a null code is passed on to the data layer.
			if (codeUser == "")
				return null;

			DataSet dsUser = dataUser.SelectUser(codeUser);

			if (dsUser.Tables[0].Rows.Count == 0)
				return null;

			// A null specialist code becomes 0 and null names become null; the password column is
			// read with ToString.
			return new User(dsUser.Tables[0].Rows[0]["CodeUsager"].ToString(), 
                (int)dsUser.Tables[0].Rows[0]["CodeGroupeUsager"],
                !dsUser.Tables[0].Rows[0].IsNull("CodeSpecialiste") ? (int)dsUser.Tables[0].Rows[0]["CodeSpecialiste"] : 0,
                !dsUser.Tables[0].Rows[0].IsNull("Prenom") ? dsUser.Tables[0].Rows[0]["Prenom"].ToString() : null,
                !dsUser.Tables[0].Rows[0].IsNull("Nom") ? dsUser.Tables[0].Rows[0]["Nom"].ToString() : null, 
                dsUser.Tables[0].Rows[0]["MotPasse"].ToString());
		}

		/// <summary>
		/// Get the unique user that is recorded in the database. 
		/// </summary>
		/// <returns>User</returns>
		//à appeler à tout changement du schéma de la table Usager
		public static User GetUniqueUser()
		{
			// Reads whatever row the data layer returns as the single user, using the same mapping
			// as GetUser; no row gives null.
			DataSet dsUser = dataUser.SelectUniqueUser();

			if (dsUser.Tables[0].Rows.Count == 0)
				return null;

			return new User(dsUser.Tables[0].Rows[0]["CodeUsager"].ToString(), 
				(int)dsUser.Tables[0].Rows[0]["CodeGroupeUsager"], 
                !dsUser.Tables[0].Rows[0].IsNull("CodeSpecialiste") ? (int)dsUser.Tables[0].Rows[0]["CodeSpecialiste"] : 0,
                !dsUser.Tables[0].Rows[0].IsNull("Prenom") ? dsUser.Tables[0].Rows[0]["Prenom"].ToString() : null,
                !dsUser.Tables[0].Rows[0].IsNull("Nom") ? dsUser.Tables[0].Rows[0]["Nom"].ToString() : null, 
				dsUser.Tables[0].Rows[0]["MotPasse"].ToString());
		}

		//à appeler à tout changement du schéma de la table Usager
		public static bool IsExistingUser(string codeUser, string password)
		{
			if (codeUser == "")
				return false;

			// True means a row matched both code and password at the data layer; this method does
			// no comparison itself.
			DataSet dsUser = dataUser.SelectUser(codeUser, password);

			if (dsUser.Tables[0].Rows.Count == 0)
				return false;

			return true;
		}

		
		public static bool IsExistingUser(string codeUser)
		{
			if (codeUser == "")
				return false;

			// Checks the code alone, without any password.
			DataSet dsUser = dataUser.SelectUser(codeUser);

			if (dsUser.Tables[0].Rows.Count == 0)
				return false;

			return true;
		}

		//à appeler à tout changement du schéma de la table Usager
		public static DataSet GetAllUsers()
		{
			// Returns the raw DataSet so callers can bind it directly; the List overload below
			// builds User objects instead.
			DataSet dsUsers = dataUser.SelectAllUsers();
		    return dsUsers;
		}

		//à appeler à tout changement du schéma de la table Usager
		public static ArrayList GetUserFromGroup(string groupName)
		{
			ArrayList arrayUser = new ArrayList();
			User user;
			DataSet dsUsers = dataUser.SelectUserFromGroup(groupName);

			foreach (DataRow drUsers in dsUsers.Tables[0].Rows)
			{
				// DBNull.ToString gives an empty string, so null names here become "" rather than
				// null as in GetUser.
				user = new User(drUsers["CodeUsager"].ToString(), (int)drUsers["CodeGroupeUsager"], drUsers["CodeSpecialiste"] == DBNull.Value ? 0 : (int)drUsers["CodeSpecialiste"], 
					drUsers["Prenom"].ToString(), drUsers["Nom"].ToString(), drUsers["MotPasse"].ToString());
				arrayUser.Add(user);
			}
			return arrayUser;
		}

		//à appeler à tout changement du schéma de la table Usager
		public static ArrayList GetAllUsers(bool arrayList)
		{
			ArrayList arrayUser = new ArrayList();
			User user;
			DataSet dsUsers = dataUser.SelectUsers();

			foreach (DataRow drUsers in dsUsers.Tables[0].Rows)
			{
				// CodeUsager is cast straight to string, so it must never be null in this result;
				// the boolean argument only selects this overload and is not read.
				user = new User((string)drUsers["CodeUsager"], (int)drUsers["CodeGroupeUsager"], 
					drUsers["CodeSpecialiste"] == DBNull.Value ? 0 : (int)drUsers["CodeSpecialiste"], 
					drUsers["Prenom"].ToString(), drUsers["Nom"].ToString(), drUsers["MotPasse"].ToString());
				arrayUser.Add(user);
			}
			return arrayUser;
		}

		//à appeler à tout changement du schéma de la table Usager
		public static void AddUser(User user)
		{
			// The User's fields are sent as separate values in constructor order: code, group,
			// specialist, first name, last name, password.
			dataUser.InsertUser(user.CodeUser, user.CodeUserGroup, user.CodeSpecialist, user.FirstName, user.LastName, user.Password);
		}

		//à appeler à tout changement du schéma de la table Usager
		public static void EditUser(User user)
		{
			dataUser.UpdateUser(user.CodeUser, user.CodeUserGroup, user.CodeSpecialist, user.FirstName, user.LastName, user.Password);
		}

		public static void DeleteUser(string codeUser)
		{
			//Delete permission associated
			SecurityManager.DeleteAccessSpecialistGroup(codeUser, 
				SecurityManager.GetSpecialistsGroups(codeUser));
			
			dataUser.DeleteUser(codeUser);
		}
	}
}
