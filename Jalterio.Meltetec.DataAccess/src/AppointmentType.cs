/*
 * Reads and writes rows of the TypeRendezVous table by building SQL text and passing it to a
 * DBTool instance, casting each result to a DataSet. Every query starts from the same column list,
 * so the selects, the insert and the row returned after a write all share one shape. Text values
 * pass through EscapeQuotes before being placed between quotes, and booleans are written as 1 or
 * 0. InsertAppointmentType and UpdateAppointmentType finish by reselecting the row by its code, so
 * callers receive what the table now holds.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Jalterio.Meltetec.DataAccess.DataManager;
namespace Jalterio.Meltetec.DataAccess
{
	/// <summary>
	/// Objet réprésentant un type de rendez-vous
	/// </summary>
	public class AppointmentType
	{
		#region VARIABLES
		/// <summary>
		/// objet permettant la liaison avec la base de donnée
		/// </summary>
		DBTool dbTool = new DBTool();
		/// <summary>
		/// variable contenant les nomes des champs de la table type de RV
		/// </summary>
		private string titreColonnes = " CodeTypeRendezVous, " +
										"Description, " +
										"CodeCouleur, " +
										"Repetition, " +
										"CodeCommentaire, " +
										"NecessiteClient, " +
										"Priorite, " +
										"EstActif ";

		/// <summary>
		/// variable contenant les nomes des champs de la table type de RV
		/// </summary>
		private static string titreColonnesStatiques =  " TypeRendezVous.CodeTypeRendezVous TypeRendezVousCodeTypeRendezVous, " +
														"TypeRendezVous.Description TypeRendezVousDescription, " +
														"TypeRendezVous.CodeCouleur TypeRendezVousCodeCouleur, " +
														" TypeRendezVous.NecessiteClient TypeRendezVousNecessiteClient";
		#endregion

		/// <summary>
		/// propriété du nom de colonne statique
		/// </summary>
		public static string TitreColonnes
		{
			// Each column carries the TypeRendezVous prefix and an alias such as
			// TypeRendezVousDescription, so a query that joins this table with others sharing
			// names like Description or CodeCouleur can select these columns without clashes.
			get { return titreColonnesStatiques; }
		}

		/// <summary>
		/// Each instance gets its own DBTool from the field initializer; the constructor adds
		/// nothing.
		/// </summary>
		public AppointmentType()
		{
		}
		#region METHODES
		/// <summary>
		/// double les apostrophes d'une valeur texte insérée dans une requête
		/// </summary>
		private static string EscapeQuotes(string value)
		{
			// Doubling a single quote keeps it as a literal inside a quoted SQL value, so O'Neil
			// becomes O''Neil. A null value stays null, and concatenating null into the query
			// leaves nothing between the quotes.
			return (value == null) ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// méthode de selection du type de rendez-vous numéro "codeTypeRendezVous" dans la base de donnée
		/// </summary>
		/// <param name="codeAppType">code du type RV à sélectionné</param>
		/// <returns></returns>
		public DataSet SelectAppointmentType(int codeAppType)
		{
            // The integer is written inside quotes, as in CodeTypeRendezVous = '4'. An unknown
            // code gives a table with no rows.
            string selectString = "Select " + titreColonnes + " From TypeRendezVous Where CodeTypeRendezVous = '" + codeAppType + "'";
			DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
			return resultat;
		}

		/// <summary>
		/// selection du type de RV avec sa description
		/// </summary>
		/// <param name="descriptionAppType">
		/// description du type de RV à rechercher
		/// </param>
		/// <returns>
		/// un dataset avec les infos du type de RV demandé
		/// </returns>
		public DataSet SelectAppointmentType(string descriptionAppType)
		{
			// The whole description must match exactly, not as a prefix, and inactive types are
			// returned as well.
			string selectString = "Select " + titreColonnes + " From TypeRendezVous Where Description = '" + EscapeQuotes(descriptionAppType) + "'";
			DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
			return resultat;
		}
		/// <summary>
		///  méthode de selection de tous les type de RV actifs dans la base de donnée
		/// </summary>
		/// <returns>la liste des type de RV</returns>
		public DataSet SelectAppointmentTypeList()
		{
            // Only rows with EstActif set to 1 are returned, sorted alphabetically by Description.
            string selectString = "select " + titreColonnes + " From TypeRendezVous Where EstActif='1' Order By Description";
			DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
			return resultat;
		}

		/// <summary>
		///  méthode de selection de tous les type de RV dans la base de donnée
		///  vérifie si nécessite client
		/// </summary>
		/// <returns>la liste des type de RV</returns>
		public DataSet SelectAppointmentTypeList(bool needClient)
		{
			// Adds a NecessiteClient filter to the active filter: true gives only the types that
			// require a client, and false gives only those that do not.
			string selectString = "select " + titreColonnes + " From TypeRendezVous Where EstActif='1' And NecessiteClient = " + ((needClient)? "1": "0") + " Order By Description";
			DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
			return resultat;
		}
		/// <summary>
		///  méthode de selection de tous les type de RV dans la base de donnée
		/// </summary>
		/// <returns>la liste des type de RV</returns>
		public DataSet SelectAppointmentTypeListAll()
		{
			// Uses the same columns with no EstActif filter, so inactive types appear too.
			string selectString = "select " + titreColonnes + " From TypeRendezVous Order By Description";
			DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
			return resultat;
		}

		/// <summary>
		/// Select command of AppType table
		/// </summary>
		/// <returns>DataSet with all AppType</returns>
		public DataSet SelectAppointmentTypeListSpecific()
		{
			// Joins Couleur and Commentaire through the Where clause, so a type whose color or
			// comment code has no matching row is left out. Columns get French display labels such
			// as Nom and Priorité, and the color's description is shown instead of its code.
			string selectString = 
				"SELECT TypeRendezVous.CodeTypeRendezVous, TypeRendezVous.Description 'Nom', Couleur.Description 'Couleur', Priorite 'Priorité', Repetition 'Répétition', EstActif 'Est actif', NecessiteClient 'Nécessite un client', Commentaire.CodeCommentaire, Commentaire.Commentaire  From TypeRendezVous, Couleur, Commentaire  Where TypeRendezVous.CodeCommentaire = Commentaire.CodeCommentaire  And Couleur.CodeCouleur = TypeRendezVous.CodeCouleur  Order By TypeRendezVous.Description";
			DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
			return resultat;
		}
		/// <summary>
		/// méthode de selection des types de rendez-vous ayant la priorité spécifiée en paramètre
		/// </summary>
		/// <param name="priority">la priorité du rendez-vous à sélectionner</param>
		/// <returns>renvoi true si aucun type de rendez-vous n'a déjà cette priorité</returns>
		public bool SelectAppointmentByPriority(int priority)
		{
			string selectString = "Select Priorite From TypeRendezVous Where Priorite = '" + priority.ToString() + "'";
			DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
			// True means no type uses that priority yet. For example, if types hold priorities 1
			// and 2, passing 3 gives true and passing 2 gives false.
			return (resultat.Tables[0].Rows.Count == 0);
		}
		/// <summary>
		/// retourne le numéro le plus grand du type de rendez-vous
		/// </summary>
		/// <returns></returns>
		public int SelectMaxAppointmentType()
		{
			// Sorting in descending order and taking the first row yields the highest code.
			DataSet resultat = (DataSet)dbTool.executeQuery("Select TOP 1 CodeTypeRendezVous From TypeRendezVous Order By CodeTypeRendezVous DESC", KOfQ.Query);
			// An empty table gives no row, so 0 is returned. The unboxing cast below requires the
			// column to come back as a 32-bit integer.
			if ((resultat.Tables[0].Rows.Count > 0) && (!resultat.Tables[0].Rows[0].IsNull(0)))
			{
				return (int)resultat.Tables[0].Rows[0][0];
			}
			else
			{
				return 0;
			}
		}
		/// <summary>
		/// vérifie s'il existe un autre type de rendez-vous actif que celui spécifié
		/// </summary>
		/// <param name="codeAppType">le code du type rendez-vous à exclure</param>
		/// <returns></returns>
		public bool SelectConstainsActif(int codeAppType)
		{
			// Looks for any active type other than the given one. With active types 1 and 3,
			// passing 3 finds 1 and returns true; if 3 is the only active type, the result is
			// false.
			string selectString = "Select top 1 CodeTypeRendezVous From TypeRendezVous Where Not CodeTypeRendezVous = '" + codeAppType.ToString() + "' And EstActif = '1'";
			DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
			return (resultat.Tables[0].Rows.Count > 0);
		}
		/// <summary>
		/// méthode d'insertion du type de rendez-vous dans la base de donnée
		/// </summary>
		/// <param name="codeAppType">le code du type de rendez-vous</param>
		/// <param name="description">la description du type de rendez-vous</param>
		/// <param name="codeColor">la couleur du type de rendez-vous</param>
		/// <param name="repetition">la répétition du type de rendez-vous</param>
		/// <param name="codeComment">le  code du commentaire</param>
		/// <param name="mustHaveClient">nécessite un client</param>
		/// <param name="priority">La priorité du type de rendez-vous</param>
		/// <param name="isActive">Est Actif</param>
		/// <returns>la copie à jour des valeurs en base de données</returns>
		public DataSet InsertAppointmentType(int codeAppType, string description, string codeColor, int repetition, int codeComment, bool mustHaveClient, int priority, bool isActive)
		{
		   
			// The shared column list is reused, so the values below must follow its order: code,
			// description, color, repetition, comment, client flag, priority, active flag.
			string insertString = "Insert Into TypeRendezVous (" + titreColonnes + ") Values (";
			insertString += "'" + codeAppType + "', ";
			insertString += "'" + EscapeQuotes(description) + "', ";
			insertString += "'" + EscapeQuotes(codeColor) + "', ";
			insertString += "'" + repetition + "', ";
			insertString += "'" + codeComment + "', ";
            // Booleans become 1 or 0, written inside quotes like the other values.
            insertString += "'" + ((mustHaveClient) ? 1 : 0) + "', ";
			insertString += "'" + priority + "', ";
            insertString += "'" + ((isActive) ? 1 : 0) + "' ";
         
			insertString += ")";
			dbTool.executeQuery(insertString, KOfQ.Query);

		                
			
			// Reselects by code so the returned DataSet reflects the stored row.
			return SelectAppointmentType(codeAppType);
		}
		/// <summary>
		/// méthode de modification de type de rendez-vous dans la base de donnée
		/// </summary>
		/// <param name="codeAppType">le code du rendez-vous</param>
		/// <param name="description">la description du rendez-vous</param>
		/// <param name="codeColor">la couleur du rendez-vous</param>
		/// <param name="repetition">la répétition du rendez-vous</param>
		/// <param name="codeComment">le code du commentaire</param>
		/// <param name="mustHaveClient">nécessite un client</param>
		/// <param name="priority">La priorité du type de rendez-vous</param>
		/// <param name="isActive">Est Actif</param>
		/// <returns>la copie en base de données</returns>
		public DataSet UpdateAppointmentType(int codeAppType, string description, string codeColor,
											int repetition, int codeComment, bool mustHaveClient, int priority, bool isActive)
		{
			// The code appears only in the Where clause. Every other column is overwritten, so
			// callers must pass the current values of fields they do not mean to change.
			string updateString = "Update TypeRendezVous Set ";
			updateString += "Description = '" + EscapeQuotes(description) + "', ";
			updateString += "CodeCouleur = '" + EscapeQuotes(codeColor) + "', ";
			updateString += "Repetition = '" + repetition + "', ";
			updateString += "CodeCommentaire = '" + codeComment + "', ";
            updateString += "NecessiteClient = '" + ((mustHaveClient) ? 1 : 0) + "', ";
			updateString += "Priorite = '" + priority + "', ";
            updateString += "EstActif = '" + ((isActive) ? 1 : 0) + "' ";
			updateString += " Where CodeTypeRendezVous = '" + codeAppType + "'";

			dbTool.executeQuery(updateString, KOfQ.Query);
			
			// A code that matches no row updates nothing, and the reselect then returns an empty
			// table.
			return SelectAppointmentType(codeAppType);
		}
		/// <summary>
		/// méthode de suppression d'un type de rendez-vous dans la base de donnée
		/// </summary>
		/// <param name="codeAppType">code du type RV à supprimer</param>
		public void DeleteAppointmentType(int codeAppType)
		{
			// Removes the row by its code without checking for rows in other tables that use this
			// code.
			string deleteString = "Delete From TypeRendezVous Where CodeTypeRendezVous = '" + codeAppType + "'";
			dbTool.executeQuery(deleteString, KOfQ.Query);
		}
		#endregion
	}
}
