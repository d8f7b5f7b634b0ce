/*
 * Reads user groups from the data layer into UserGroup objects and builds a text summary of the
 * interfaces a group may use. Lookups share one static data-access instance; the summary comes
 * from SecurityManager instead of the database directly.
 */
using System;
using System.Collections;
using System.Data;
using Jalterio.Meltetec.BusinessRules;

namespace Jalterio.Meltetec.BusinessRules
{
	public class UserGroupManager
	{
		private static DataAccess.UserGroup dataUserGroup = new DataAccess.UserGroup();
		public UserGroupManager()
		{
		}

		//Retourne le UserGroup correspondant au codeUserGroup spécifié en param
		//à appeler à tout changement du schéma de la table GroupeUsager
		public static UserGroup GetUserGroup(int codeUserGroup)
		{
			// Group codes start at 1, so anything lower returns null without a query.
			if (codeUserGroup < 1)
				return null;

			DataSet dsUserGroup = dataUserGroup.SelectUserGroup(codeUserGroup);
			// Name and description are read with ToString, so database nulls become empty strings.
			if (dsUserGroup.Tables[0].Rows.Count == 0)
				return null;

			return new UserGroup((int)dsUserGroup.Tables[0].Rows[0]["CodeGroupeUsager"], (dsUserGroup.Tables[0].Rows[0]["Nom"].ToString()),
				(dsUserGroup.Tables[0].Rows[0]["Description"].ToString()));
		}

		//Retourne un arraylist contenant tous les usegroup de la base de données.
		//à appeler à tout changement du schéma de la table GroupeUsager
		public static ArrayList GetAllUserGroups()
		{
			ArrayList arUserGroup = new ArrayList();
			DataSet dsUserGroup = dataUserGroup.SelectAllUserGroup();
			// Null only when the result has no table; a table with no rows gives an empty list.
			if (dsUserGroup.Tables.Count < 1)
				return null;

			foreach (DataRow drUserGroup in dsUserGroup.Tables[0].Rows)
			{
				
				UserGroup userGroup = new UserGroup((int)drUserGroup["CodeGroupeUsager"], (drUserGroup["Nom"].ToString()),
					(drUserGroup["Description"].ToString()));
				arUserGroup.Add(userGroup);
			}
			return arUserGroup;
		}

		//Retourne un string avec la liste de toutes les interfaces permises et leur description
		public static string GetDescInterfaceAccess(int codeUserGroup)
		{
			string interfaces = "";

			// The permitted interfaces come keyed by interface with their descriptions as values;
			// only the values are used.
			Hashtable allInterfaces = SecurityManager.GetPermittedInterfaces(codeUserGroup);
			
			//Ajoute la description de l'interface au string
			foreach (DictionaryEntry D in allInterfaces)
				interfaces = interfaces + "   - "  + D.Value + "\n"; 

			return interfaces;
		}
	}
}
