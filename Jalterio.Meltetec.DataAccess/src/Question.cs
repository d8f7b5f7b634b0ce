/*
 * Builds SQL text against the Question table, and its join with Reponse, and runs it through a
 * DBTool each Question object owns. Reads return DataSets and writes return nothing. Questions are
 * keyed by CodeQuestion and grouped by CodeGroupeQuestion, with Ordre setting their place within a
 * group. Integer and boolean arguments go in as bare numbers, while strings are quoted with single
 * quotes doubled.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Jalterio.Meltetec.DataAccess.DataManager;

namespace Jalterio.Meltetec.DataAccess
{
	
	public class Question
	{
		
		#region Attribut
		private DBTool dbTool = new DBTool();
		#endregion
		#region Constructor

		public Question()
		{

		}
		#endregion

		#region Methods

		public System.Data.DataSet SelectQuestion(int codeQuestion)
		{
			string sqlQuery = "" + 
				"Select * From Question Where codeQuestion = " + codeQuestion;

			return (DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public System.Data.DataSet SelectQuestion(string title)
		{
			// A null title throws NullReferenceException at Replace; the match on Titre is exact,
			// so a DataSet with no rows means no question has that title.
			string sqlQuery = "" + 
				"Select * From Question Where Titre = '" + title.Replace("'", "''") + "'";

			return (DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public System.Data.DataSet SelectQuestion (int codeQuestion, int codeQuestionGroup, string title, string questionStatement, 
									string responseType, int codeValueList, string defaultValue, int order, bool mandatoryResponse)
		{
			// Matches only a row equal in all nine columns, with mandatoryResponse written as 1 or
			// 0; unlike InsertQuestion and UpdateQuestion, a null responseType throws here instead
			// of becoming empty.
			string sqlQuery = "Select * From Question" +
				" Where CodeQuestion = " + codeQuestion +
				" And CodeGroupeQuestion = " + codeQuestionGroup +
				" And Titre = '" + title.Replace("'", "''") + "' " + 
				" And Enonce = '" + questionStatement.Replace("'", "''") + "' " +
				" And TypeReponse = '" + responseType.Replace("'", "''") + "' " + 
				" And CodeListeValeur = " + codeValueList +
				" And ValeurDefaut = '" + defaultValue.Replace("'", "''") + "' " + 
				" And Ordre = " + order +
				" And Obligatoire = " + ((mandatoryResponse)?1:0);
			
			return (DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}
			
		public System.Data.DataSet SelectQuestionsFromGroup (int codeQuestionGroup)
		{
			string sqlQuery = "Select * From Question Where codeGroupeQuestion = " + codeQuestionGroup + " Order By Ordre";

			return  (DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public System.Data.DataSet SelectMaxQuestion ()
		{
			// Returns at most one row, holding the highest CodeQuestion, and no rows when the
			// table is empty.
			string sqlQuery = "Select TOP 1 CodeQuestion From Question Order By CodeQuestion DESC";

			return (DataSet) dbTool.executeQuery (sqlQuery, KOfQ.SELECT);
		}

		public System.Data.DataSet SelectUsedQuestion (int codeQuestion)
		{
			// The inner join yields one row per Reponse for this question, so any row in the
			// result means the question has responses; DeleteResponseFromQuestion in Response
			// removes them.
			string sqlQuery = "Select * From Question Inner Join Reponse " + 
				"On Question.CodeQuestion = Reponse.CodeQuestion " + 
				"And Question.CodeQuestion = " + codeQuestion;

			return (DataSet) dbTool.executeQuery (sqlQuery, KOfQ.SELECT);
		}

		public void InsertQuestion (int codeQuestion, int codeQuestionGroup, string title, string questionStatement, 
			string responseType, int codeValueList, string defaultValue, int order, bool mandatoryResponse)
		{
			// Values are given by position with no column list, so their order must follow the
			// table's columns: code, group, title, statement, response type, value list, default
			// value, order and mandatory flag.
			string sqlQuery = "Insert Into Question Values(" +
				codeQuestion  + ", " +
				codeQuestionGroup + ", " + 
				"'" + title.Replace("'", "''") + "', " + 
				"'" + questionStatement.Replace("'", "''") + "', " + 
				"'" + (responseType ?? "").Replace("'", "''") + "', " +
				codeValueList + ", " +
				"'" + defaultValue.Replace("'", "''") + "', " + 
				order + ", " +
				((mandatoryResponse)?1:0) + ")";

			dbTool.executeQuery (sqlQuery, KOfQ.SELECT);
		}

		public void UpdateQuestion (int codeQuestion, int codeQuestionGroup, string title, string questionStatement, 
			string responseType, int codeValueList, string defaultValue, int order, bool mandatoryResponse)
		{
			// Every column except CodeQuestion is overwritten; codeQuestion only selects the row,
			// and a code with no row changes nothing.
			string sqlQuery = "Update Question" +
				" Set codeGroupeQuestion = " + codeQuestionGroup + 
				", Titre = '" + title.Replace("'", "''") + "'" + 
				", Enonce = '" + questionStatement.Replace("'", "''") + "'" + 
				", TypeReponse = '" + (responseType ?? "").Replace("'", "''") + "'" + 
				", CodeListeValeur = " + codeValueList + 
				", ValeurDefaut = '" + defaultValue.Replace("'", "''") + "'" + 
				", Ordre = " + order + 
				", Obligatoire = " + ((mandatoryResponse)?1:0) + 
				" Where codeQuestion = " + codeQuestion;

			dbTool.executeQuery (sqlQuery, KOfQ.SELECT);
		}

		public void UpdateQuestionTitle (int codeQuestion, string newTitle)
		{
			string sqlQuery = "Update Question" +
				" Set Titre = '" + newTitle.Replace("'", "''") + "'" +
				" Where CodeQuestion = " + codeQuestion;
			dbTool.executeQuery (sqlQuery, KOfQ.SELECT);
		}

		public void UpdateQuestionOrder (int codeQuestion, int newOrder)
		{
			string sqlQuery = "Update Question" +
				" Set Ordre = " + newOrder + 
				" Where codeQuestion = " + codeQuestion;

			dbTool.executeQuery (sqlQuery, KOfQ.SELECT);
		}

		public void DeleteQuestion(int codeQuestion)
		{
			string sqlQuery = "Delete From Question" +
				" Where codeQuestion = " + codeQuestion;

			dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public void DeleteQuestionFromGroup(int codeQuestionGroup)
		{
			// Removes every question of the group at once, while the group row itself stays in
			// GroupeQuestion.
			string sqlQuery = "Delete From Question" +
				" Where codeGroupeQuestion = " + codeQuestionGroup;

			dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		#endregion

	}
}
