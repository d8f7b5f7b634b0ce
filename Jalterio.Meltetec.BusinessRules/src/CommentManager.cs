using System;
using System.Data;
using Jalterio.Meltetec.DataAccess;

namespace Jalterio.Meltetec.BusinessRules
{
    /// <summary>
    /// Summary description for CommentManager.
    /// </summary>
    public class CommentManager
    {
        /// <summary>
        /// One data-access object is shared by every static method of this class.
        /// </summary>
        static Jalterio.Meltetec.DataAccess.Comment dataComment = new Jalterio.Meltetec.DataAccess.Comment();

        public CommentManager() { }

        /// <summary>
        /// Get the string value of a comment.
        /// </summary>
        /// <param name="codeComment">ID of the comment in the database.</param>
        /// <returns>The string value of the comment</returns>
        public static string GetComment(int codeComment)
        {
            // A code of 0 means no comment is attached, so the database is not queried.
            if (codeComment == 0)
                return null;

            DataSet D = dataComment.SelectComment(codeComment);

            // Throws if no row exists for the code or if the text is null; GetObjectComment
            // handles both cases.
            string comment = (string)D.Tables[0].Rows[0]["Commentaire"];

            return comment;
        }

        /// <summary>
        /// Get a comment object.
        /// </summary>
        /// <param name="codeComment">ID of the comment in the database.</param>
        /// <returns>A comment object</returns>
        public static Comment GetObjectComment(int codeComment)
        {

            // As in GetComment, 0 means no comment, but here it returns null while a missing row
            // returns an empty Comment(0, "").
            if (codeComment == 0)
                return null;

            DataSet Checker = dataComment.SelectComment(codeComment);
            // Null columns become 0 and "" so a partially filled row still produces an object.
            if (Checker.Tables.Count > 0 && Checker.Tables[0].Rows.Count > 0)
                return new Comment((Checker.Tables[0].Rows[0].IsNull("CodeCommentaire")) ? 0 : (int)Checker.Tables[0].Rows[0]["CodeCommentaire"],
                    (Checker.Tables[0].Rows[0].IsNull("Commentaire")) ? "" : (string)Checker.Tables[0].Rows[0]["Commentaire"]);
            else return new Comment(0, "");
        }

        /// <summary>
        /// Add comment to the database.
        /// </summary>
        /// <param name="commentToAdd"> string containing the comment</param>
        /// <returns>The new comment</returns>
        public static Comment AddComment(string commentToAdd)
        {
            // Single quotes are doubled before insertion; the stored value is then read back from
            // the returned row.
            commentToAdd = commentToAdd.Replace("'", "''");
            DataSet ds = dataComment.InsertComment(commentToAdd);

            // The new code and text come from the row the data layer returns, so the insert must
            // return one row.
            return new Comment((int)ds.Tables[0].Rows[0]["CodeCommentaire"], (string)ds.Tables[0].Rows[0]["Commentaire"]);
        }

        /// <summary>
        /// Edit comment.
        /// </summary>
        /// <param name="comment">The comment holding its ID in the database and its new value</param>
        /// <returns>The modified comment</returns>
        public static Comment EditComment(Comment comment)
        {
            // Quotes are doubled on a copy, so the caller's object keeps its original text.
            string commentToEdit = comment.CommentString.Replace("'", "''");

            DataSet ds = dataComment.UpdateComment(comment.CodeComment, commentToEdit);

            // Returns a new object built from the updated row; the argument is not modified.
            return new Comment((int)ds.Tables[0].Rows[0]["CodeCommentaire"], (string)ds.Tables[0].Rows[0]["Commentaire"]);
        }

        /// <summary>
        /// Delete comment.
        /// </summary>
        /// <param name="codeComment">ID of the comment in the database to delete.</param>
        public static void DeleteComment(int codeComment)
        {
            // The code is passed through without checking that a comment exists.
            dataComment.DeleteComment(codeComment);
        }

        /// <summary>
        /// Create a comment object from a table row.
        /// </summary>
        /// <param name="row">A row from a data table.</param>
        /// <param name="tableName">The name of the table where the comment is supposed to be.</param>
        public static Comment GetCommentByDataRow(DataRow row, string tableName)
        {
            // Always returns null whatever the row or table name.
            return null;
        }
    }
}
