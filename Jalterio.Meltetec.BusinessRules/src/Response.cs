/*
 * Holds one client's answer to one question as a client code, a question code and the answer text,
 * and each of these has a public setter.
 */
using System.Data.SqlClient;
using Jalterio.Meltetec.DataAccess;

namespace Jalterio.Meltetec.BusinessRules
{
    public class Response
    {
        #region Attributes of the class

        private int codeClient;
        private int codeQuestion;
        /// <summary>
        /// Always text, whatever the question's response type. ResponseManager fills it from the
        /// Valeur column.
        /// </summary>
        private string responseValue;

        #endregion

        #region Constructor

        public Response(int codeClient, int codeQuestion, string responseValue)
        {
            this.codeClient = codeClient;
            this.codeQuestion = codeQuestion;
            this.responseValue = responseValue;
        }

        #endregion

        #region Accesors of de class

        public int CodeClient
        {
            get { return codeClient; }
            set { codeClient = value; }
        }

        public int CodeQuestion
        {
            get { return codeQuestion; }
            set { codeQuestion = value; }
        }

        public string ResponseValue
        {
            get { return responseValue; }
            set { responseValue = value; }
        }


        #endregion
    }
}
