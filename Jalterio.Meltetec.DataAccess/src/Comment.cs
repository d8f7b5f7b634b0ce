using System;
using System.Data;
using System.Data.SqlClient;
using Jalterio.Meltetec.DataAccess.DataManager;
namespace Jalterio.Meltetec.DataAccess
{
	/// <summary>
	/// description résumée de Commentaire.
	/// </summary>
	public class Comment
	{
        #region VARIABLES
        /// <summary>
        /// objet permettant la liaison avec la base de donnée
        /// </summary>
        DBTool dbTool = new DBTool();

        #endregion

		public Comment()
		{
		}
        #region METHODES

        /// <summary>
        /// double les apostrophes d'une valeur texte insérée dans une requête
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }

        public static string TitresColonnes(string NomTable)
        {
            return string.Format("{0}.CodeCommentaire {0}CodeCommentaire, Commentaire.Commentaire {0}Commentaire", NomTable);
        }

        /// <summary>
        /// méthode permettant de retourner le commentaire en base de donnée;
        /// </summary>
        /// <param name="codeComment">le code du commentaire à sélectionner</param>
        /// <returns>dataset avec le commentaire demandé</returns>
        public DataSet SelectComment(int codeComment)
        {
            string selectString = "Select CodeCommentaire, Commentaire From Commentaire Where CodeCommentaire = '" + codeComment + "' Order By CodeCommentaire";
            DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
            return resultat;
        }

        /// <summary>
        /// méthode de d'insertion du commenataire dans la base de donnée
        /// </summary>
        /// <param name="commentToAdd">le commentaire à ajouter</param>
        /// <returns>la copie en base</returns>
        public DataSet InsertComment(string commentToAdd)
        {
            string insertString;
            string getAllCommentString = "Select TOP 1 CodeCommentaire From Commentaire Order By CodeCommentaire DESC";
            DataSet resultat = (DataSet)dbTool.executeQuery(getAllCommentString, KOfQ.Query);
            Int32 maxValue = (resultat.Tables[0].Rows.Count == 0) ? 0 : (Int32)resultat.Tables[0].Rows[0][0];
            insertString = "Insert Into Commentaire (CodeCommentaire, Commentaire) Values('" + (maxValue + 1).ToString() + "','" + EscapeQuotes(commentToAdd) + "')";
            dbTool.executeQuery(insertString, KOfQ.Query);
            return SelectComment(maxValue + 1);
        }

        /// <summary>
        /// méthode de modification du commentaire
        /// </summary>
        /// <param name="codeComment">le code du commentaire à modifier</param>
        /// <param name="commentToEdit">le nouveau texte du commentaire</param>
        /// <returns>dataset avec le commentaire en base</returns>
        public DataSet UpdateComment(int codeComment, string commentToEdit)
        {
            string updateString = "Update Commentaire Set Commentaire = '" + EscapeQuotes(commentToEdit) + "' Where CodeCommentaire = '" + codeComment + "'";
            dbTool.executeQuery(updateString, KOfQ.Query);
            return SelectComment(codeComment);
        }

        /// <summary>
        /// méthode de suppression du commentaire dans la base de donnée
        /// </summary>
        /// <param name="codeComment">le code du commentaire à supprimé</param>
        public void DeleteComment(int codeComment)
        {
            string deleteString = "Delete From Commentaire Where CodeCommentaire = '" + codeComment + "'";
            dbTool.executeQuery(deleteString, KOfQ.Query);
        }
        #endregion
	}
}
