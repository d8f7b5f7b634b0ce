/*
 * Turns question rows from the data layer into Question objects and sends question edits back to
 * it. Every member is static and uses the one shared dataQuestion instance, so nothing has to be
 * set up first. Single lookups read only the first row of the first table, convert each column by
 * name, and return null when nothing matches. List queries build objects from all rows instead.
 * LastQuestionModified pairs a full-field lookup with GetQuestion to sort a previously loaded
 * question into one of three cases.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Jalterio.Meltetec.DataAccess;

namespace Jalterio.Meltetec.BusinessRules
{
    public class QuestionManager
    {
        #region Constructor of the class

        public QuestionManager()
        {
        }

        #endregion

        #region Methods of the manager

        #region Get Methods

        /// <summary>
        /// Codes below 1 return null before any query runs. Otherwise only the first row is used,
        /// and the code passed in is reused rather than read back from that row.
        /// </summary>
        public static Question GetQuestion(int codeQuestion)
        {
            if (codeQuestion < 1)
            {
                return null;
            }

            DataSet ds = dataQuestion.SelectQuestion(codeQuestion);

            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            // ToString turns a DBNull text column into an empty string. Convert.ToInt32 and
            // Convert.ToBoolean throw InvalidCastException on DBNull instead.
            return new Question(
                codeQuestion,
                Convert.ToInt32(ds.Tables[0].Rows[0]["CodeGroupeQuestion"]),
                ds.Tables[0].Rows[0]["Titre"].ToString(),
                ds.Tables[0].Rows[0]["Enonce"].ToString(),
                ds.Tables[0].Rows[0]["TypeReponse"].ToString(),
                Convert.ToInt32(ds.Tables[0].Rows[0]["CodeListeValeur"]),
                ds.Tables[0].Rows[0]["ValeurDefaut"].ToString(),
                Convert.ToInt32(ds.Tables[0].Rows[0]["Ordre"]),
                Convert.ToBoolean(ds.Tables[0].Rows[0]["Obligatoire"])
                );
        }

        /// <summary>
        /// Reads CodeQuestion from the row. Only an empty string is rejected up front, and if
        /// several rows share the title, the first one returned wins.
        /// </summary>
        public static Question GetQuestion(string title)
        {
            if (title == "")
            {
                return null;
            }

            DataSet ds = dataQuestion.SelectQuestion(title);

            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            return new Question(
                Convert.ToInt32(ds.Tables[0].Rows[0]["CodeQuestion"]),
                Convert.ToInt32(ds.Tables[0].Rows[0]["CodeGroupeQuestion"]),
                ds.Tables[0].Rows[0]["Titre"].ToString(),
                ds.Tables[0].Rows[0]["Enonce"].ToString(),
                ds.Tables[0].Rows[0]["TypeReponse"].ToString(),
                Convert.ToInt32(ds.Tables[0].Rows[0]["CodeListeValeur"]),
                ds.Tables[0].Rows[0]["ValeurDefaut"].ToString(),
                Convert.ToInt32(ds.Tables[0].Rows[0]["Ordre"]),
                Convert.ToBoolean(ds.Tables[0].Rows[0]["Obligatoire"])
                );
        }

        /// <summary>
        /// The Hashtable must hold the keys codeQuestion, codeQuestionGroup, title,
        /// questionStatement, responseType, codeValueList, defaultValue, order and
        /// mandatoryResponse. A missing text key makes ToString throw, while a missing numeric or
        /// boolean key converts to 0 or false.
        /// </summary>
        public static int LastQuestionModified(Hashtable lastQuestion)
        {
            DataSet ds = dataQuestion.SelectQuestion(Convert.ToInt32(lastQuestion["codeQuestion"]), Convert.ToInt32(lastQuestion["codeQuestionGroup"]),
               lastQuestion["title"].ToString(), lastQuestion["questionStatement"].ToString(), lastQuestion["responseType"].ToString(),
               Convert.ToInt32(lastQuestion["codeValueList"]), lastQuestion["defaultValue"].ToString(), Convert.ToInt32(lastQuestion["order"]), Convert.ToBoolean(lastQuestion["mandatoryResponse"]));

            // Any returned row gives 0. With no row, the result is 1 when a question with that
            // code still exists and -1 when it does not.
            if (ds.Tables[0].Rows.Count == 0)
            {
                if (GetQuestion(Convert.ToInt32(lastQuestion["codeQuestion"])) != null)
                {
                    return 1;
                }
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Rows come back in query order. An unknown group gives an empty list, never null.
        /// </summary>
        public static ArrayList GetQuestionsFromGroup(int codeQuestionGroup)
        {
            ArrayList tabQuestions = new ArrayList();

            DataSet ds = dataQuestion.SelectQuestionsFromGroup(codeQuestionGroup);

            Question question;

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                question = new Question(
                    Convert.ToInt32(dr["CodeQuestion"]),
                    Convert.ToInt32(dr["CodeGroupeQuestion"]),
                    dr["Titre"].ToString(),
                    dr["Enonce"].ToString(),
                    dr["TypeReponse"].ToString(),
                    Convert.ToInt32(dr["CodeListeValeur"]),
                    dr["ValeurDefaut"].ToString(),
                    Convert.ToInt32(dr["Ordre"]),
                    Convert.ToBoolean(dr["Obligatoire"])
                    );

                tabQuestions.Add(question);
            }

            return tabQuestions;
        }

        /// <summary>
        /// Returns 0 when there is no row or the first cell is DBNull, as for an empty table. The
        /// direct (int) cast needs a boxed Int32, and any other numeric type throws
        /// InvalidCastException.
        /// </summary>
        public static int GetMaxQuestion()
        {
            DataSet ds = dataQuestion.SelectMaxQuestion();

            if (ds.Tables[0].Rows.Count == 0 ||
                ds.Tables[0].Rows[0].IsNull(0))
            {
                return 0;
            }
            return (int)ds.Tables[0].Rows[0][0];
        }

        /// <summary>
        /// Returns true as soon as at least one row comes back; the row's contents are never read.
        /// </summary>
        public static bool UsedQuestion(int codeQuestion)
        {
            DataSet ds = dataQuestion.SelectUsedQuestion(codeQuestion);

            if (ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region Edit Methods

        public static void AddQuestion(int codeQuestion, int codeQuestionGroup, string title,
            string questionStatement, string responseType, int codeValueList, string defaultValue, int order,
            bool mandatoryResponse)
        {
            dataQuestion.InsertQuestion(codeQuestion, codeQuestionGroup, title, questionStatement,
                responseType, codeValueList, defaultValue, order, mandatoryResponse);
        }

        /// <summary>
        /// Overwrites every field of the question with this code. EditQuestionTitle and
        /// EditQuestionOrder change a single field.
        /// </summary>
        public static void EditQuestion(int codeQuestion, int codeQuestionGroup, string title,
            string questionStatement, string responseType, int codeValueList, string defaultValue, int order,
            bool mandatoryResponse)
        {
            dataQuestion.UpdateQuestion(codeQuestion, codeQuestionGroup, title, questionStatement, responseType,
                                        codeValueList, defaultValue, order, mandatoryResponse);
        }

        public static void EditQuestionTitle(int codeQuestion, string newTitle)
        {
            dataQuestion.UpdateQuestionTitle(codeQuestion, newTitle);
        }

        public static void EditQuestionOrder(int codeQuestion, int newOrder)
        {
            dataQuestion.UpdateQuestionOrder(codeQuestion, newOrder);
        }

        public static void DeleteQuestion(int codeQuestion)
        {
            dataQuestion.DeleteQuestion(codeQuestion);
        }

        /// <summary>
        /// Deletes by group code, not by question code. Responses to those questions are left to
        /// ResponseManager.DeleteResponseFromQuestion.
        /// </summary>
        public static void DeleteQuestionFromGroup(int codeQuestionGroup)
        {
            dataQuestion.DeleteQuestionFromGroup(codeQuestionGroup);
        }

        #endregion

        #endregion

        #region Properties and Attributes of the class

        /// <summary>
        /// Shared by every static method and created when the type is first used.
        /// </summary>
        private static Jalterio.Meltetec.DataAccess.Question dataQuestion = new Jalterio.Meltetec.DataAccess.Question();

        #endregion
    }
}
