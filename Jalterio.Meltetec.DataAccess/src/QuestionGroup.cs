/*
 * Builds and runs SQL for the GroupeQuestion table, whose rows hold a CodeGroupeQuestion and a
 * Nom, through a DBTool each QuestionGroup object owns. Lookups return DataSets found by code, by
 * name, by both, or for every group.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Jalterio.Meltetec.DataAccess.DataManager;

namespace Jalterio.Meltetec.DataAccess
{
	
	public class QuestionGroup
	{
	
		#region Attributes
		private DBTool dbTool = new DBTool();
		#endregion

		#region Constructor

		public QuestionGroup()
		{

		}
		#endregion

		#region Methods

		public System.Data.DataSet SelectQuestionGroup(int codeQuestionGroup)
		{
			string sqlQuery = "" + 
				"Select * From GroupeQuestion Where codeGroupeQuestion = " + codeQuestionGroup;

			return (DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public System.Data.DataSet SelectQuestionGroup(string name)
		{
			// Names are matched exactly; single quotes are doubled so the name stays inside the
			// literal, and a null name throws NullReferenceException.
			string sqlQuery = "Select * From GroupeQuestion Where Nom = '" + name.Replace("'", "''") + "'";

			return (DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public System.Data.DataSet SelectQuestionGroup(int codeQuestionGroup, string name)
		{
			string sqlQuery = "Select * From GroupeQuestion" +
				" Where CodeGroupeQuestion = " + codeQuestionGroup +
				" And Nom = '" + name.Replace("'", "''") + "'";

			return (DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public System.Data.DataSet SelectAllQuestionGroup ()
		{
			string sqlQuery = "Select * From GroupeQuestion";

			return (DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public System.Data.DataSet SelectMaxQuestionGroup()
		{
			// Yields one row with the highest group code, or no rows when no group exists.
			string sqlQuery = "Select TOP 1 CodeGroupeQuestion From GroupeQuestion Order By CodeGroupeQuestion DESC";

			return (DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public void InsertQuestionGroup(int codeQuestionGroup, string name)
		{
			// The code is supplied by the caller rather than generated here, and the two values
			// fill the table's columns by position.
			string sqlQuery = "Insert Into GroupeQuestion Values (" + 
				codeQuestionGroup + ", '" + 
				name.Replace("'", "''") + "')";

			dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public void UpdateQuestionGroup(int codeQuestionGroup, string name)
		{
			string sqlQuery = "Update GroupeQuestion" +
				" Set Nom = '" + name.Replace("'", "''") + "'" +
				" Where CodeGroupeQuestion = " + codeQuestionGroup;

			dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public void DeleteQuestionGroup(int codeQuestionGroup)
		{
			// Deletes only the group row; its questions are removed separately through
			// Question.DeleteQuestionFromGroup.
			string sqlQuery = "Delete From GroupeQuestion Where CodeGroupeQuestion = " + codeQuestionGroup;

			dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		#endregion

	}
}
