/*
 * Reads and writes Reponse rows, each holding a value for one dossier and one question, through a
 * DBTool each Response object owns. The pair CodeDossier and CodeQuestion picks the row for the
 * select, update and delete methods.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Jalterio.Meltetec.DataAccess.DataManager;

namespace Jalterio.Meltetec.DataAccess
{
	
	public class Response
	{
		
		#region Attributes
		private DBTool dbTool = new DBTool();
		#endregion
		
		#region Constructor
		public Response()
		{

		}
		#endregion

		#region Methods

		public System.Data.DataSet SelectResponse (int codeClient, int codeQuestion)
		{
			// The codeClient argument is compared with CodeDossier, the same column
			// SelectResponseFromClient filters on.
			string sqlQuery = "Select * From Reponse" +
				" Where CodeDossier = " + codeClient + 
				" And CodeQuestion = " + codeQuestion;

			return (DataSet) dbTool.executeQuery (sqlQuery, KOfQ.SELECT);
		}

		public System.Data.DataSet SelectResponseFromClient (int codeDossier)
		{
			string sqlQuery = "Select * From Reponse" +
				" Where CodeDossier = " + codeDossier;

			return  (DataSet) dbTool.executeQuery (sqlQuery, KOfQ.SELECT);
		}

		public void InsertResponse(int codeClient, int codeQuestion, string responseValue)
		{
			// Values fill the columns by position as dossier, question, value; quotes in the value
			// are doubled, and a null value throws NullReferenceException.
			string sqlQuery = "Insert Into Reponse Values(" + 
				codeClient + ", " +
				codeQuestion + ", " + 
				"'" + responseValue.Replace("'", "''") + "')";

			dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public void UpdateResponse(int codeClient, int codeQuestion, string responseValue)
		{
			string sqlQuery = "Update Reponse" + 
				" Set Valeur = '" + responseValue.Replace("'", "''") + "' " + 
				" Where CodeDossier = " + codeClient + 
				" And CodeQuestion = " + codeQuestion;

			dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public void DeleteResponse (int codeClient, int codeQuestion)
		{
			string sqlQuery = "Delete From Reponse Where codeDossier = " + codeClient +
				" And codeQuestion = " + codeQuestion;

			dbTool.executeQuery (sqlQuery, KOfQ.SELECT);
		}

		public void DeleteResponseFromQuestion(int codeQuestion)
		{
			// Removes the responses that every dossier gave to this question.
			string sqlQuery = "Delete From Reponse Where codeQuestion = " + codeQuestion;

			dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}
		#endregion

	}
}
