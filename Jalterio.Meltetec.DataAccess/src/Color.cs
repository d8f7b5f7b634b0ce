/*
 * Reads the Couleur table and checks whether a color is already used by a TypeRendezVous row. It
 * builds SQL text, runs it through its own DBTool instance, and returns DataSets or flags. Color
 * codes are strings, so they are quoted with their apostrophes doubled.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Jalterio.Meltetec.DataAccess.DataManager;
namespace Jalterio.Meltetec.DataAccess
{
	/// <summary>
	/// classe représentant une couleur
	/// </summary>
	public class Color
	{
        #region VARIABLES
        /// <summary>
        /// objet permettant la liaison avec la base de donnée
        /// </summary>
        DBTool dbTool = new DBTool();
        #endregion

		public Color()
		{
		}
        #region METHODES
        /// <summary>
        /// double les apostrophes d'une valeur texte insérée dans une requête
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            // Doubles single quotes so a code containing one stays a literal inside the quoted
            // value; null stays null.
            return (value == null) ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// méthode de selection de toute les couleurs dans la base de donnée
        /// </summary>
        /// <returns>la liste des couleurs</returns>
        public DataSet SelectColors()
        {
            // Returns every color sorted by description, with no filter.
            string selectString = "Select CodeCouleur, Description From Couleur Order By Description";
            DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
            return resultat;
        }

        /// <summary>
        /// méthode de selection de la couleur numéro "codeColor" dans la base de donnée
        /// </summary>
        /// <param name="codeColor">apprelle le code du couleur</param>
        public DataSet SelectColor(string codeColor)
        {
            string selectString = " Select CodeCouleur, Description " +
                                  " From Couleur " +
                                  " Where CodeCouleur ='" + EscapeQuotes(codeColor) + "'";
            // An unknown code gives an empty table.
            DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
            return resultat;
        }

		//vérifie si la couleur n'est pas déjà utilisée par un type de RV
		public bool SelectFreeColor(string codeColor)
		{
			string selectString = "Select Top 1 CodeCouleur From TypeRendezVous Where CodeCouleur = '" + EscapeQuotes(codeColor) + "'";
			DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
			// True means no appointment type uses the color yet. TOP 1 keeps the query to a simple
			// existence check.
			return (resultat.Tables[0].Rows.Count == 0);
		}
        #endregion
	}
}
