/*
 * Static gateway to the response data layer, with every call going through the shared dataResponse
 * instance. Reads return either a Response built from the first row or a raw DataSet for a whole
 * client, and writes pass their keys straight through.
 */
using System.Data;
using System.Data.SqlClient;
using Jalterio.Meltetec.DataAccess;

namespace Jalterio.Meltetec.BusinessRules
{
    public class ResponseManager
    {
        #region Constructor of the class

        public ResponseManager()
        {
        }

        #endregion

        #region Methods of the manager

        #region Get Methods

        /// <summary>
        /// Both codes must be at least 1, or null is returned without a query. A missing row also
        /// gives null. The value comes from Valeur, so DBNull there becomes an empty string.
        /// </summary>
        public static Response GetResponse(int codeClient, int codeQuestion)
        {
            if (codeClient < 1 || codeQuestion < 1)
            {
                return null;
            }

            DataSet ds = dataResponse.SelectResponse(codeClient, codeQuestion);

            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            Response response = new Response(
                    codeClient,
                    codeQuestion,
                    ds.Tables[0].Rows[0]["Valeur"].ToString()
            );

            return response;
        }

        /// <summary>
        /// A code below 1 gives null instead of an empty DataSet, so callers must handle both
        /// outcomes.
        /// </summary>
        public static DataSet GetResponseFromClient(int codeDossier)
        {
            if (codeDossier < 1)
            {
                return null;
            }
            DataSet ds = dataResponse.SelectResponseFromClient(codeDossier);

            return ds;
        }

        #endregion

        #region Edit Methods

        public static void AddResponse(int codeClient, int codeQuestion, string responseValue)
        {
            dataResponse.InsertResponse(codeClient, codeQuestion, responseValue);
        }

        public static void EditResponse(int codeClient, int codeQuestion, string responseValue)
        {
            dataResponse.UpdateResponse(codeClient, codeQuestion, responseValue);
        }

        public static void DeleteResponse(int codeClient, int codeQuestion)
        {
            dataResponse.DeleteResponse(codeClient, codeQuestion);
        }

        public static void DeleteResponseFromQuestion(int codeQuestion)
        {
            dataResponse.DeleteResponseFromQuestion(codeQuestion);
        }

        #endregion

        #endregion

        #region Definition of attributes of the class

        /// <summary>
        /// One data-access object shared by all static methods.
        /// </summary>
        private static Jalterio.Meltetec.DataAccess.Response dataResponse = new Jalterio.Meltetec.DataAccess.Response();

        #endregion
    }
}
