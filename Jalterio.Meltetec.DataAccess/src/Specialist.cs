/*
 * Reads and maintains the Specialiste table and reports whether a specialist is still referenced
 * by appointments or schedule ranges. Selects and inserts share the column list in titresColonnes,
 * so both see the same columns in the same order. Each write is followed by a read of the same
 * code, so callers get the stored row back. Each method builds one SQL string, escapes text
 * through EscapeQuotes and runs the query through the instance's dbTool.
 */
using System;
using System.Data;
using Jalterio.Meltetec.DataAccess.DataManager;

namespace Jalterio.Meltetec.DataAccess
{
	public class Specialist
	{
		/// <summary>
		/// This column list is used both for selects and as the Insert column list.
		/// InsertSpecialist supplies its values in exactly this order, so adding or moving a column
		/// here means changing that Values list too.
		/// </summary>
		private string titresColonnes  =" CodeSpecialiste, Nom, Prenom, IntervallePlage, EstActif, CodeGroupeSpecialiste ";
        /// <summary>
        /// Holds the same columns, each qualified by table and aliased with a Specialiste prefix,
        /// so they stay distinct from same-named columns of other tables in a joined result.
        /// </summary>
        private static string titresColonnesStatiques = " Specialiste.CodeSpecialiste SpecialisteCodeSpecialiste, Specialiste.Nom SpecialisteNom, Specialiste.Prenom SpecialistePrenom, Specialiste.IntervallePlage SpecialisteIntervallePlage, Specialiste.EstActif SpecialisteEstActif, Specialiste.CodeGroupeSpecialiste SpecialisteCodeGroupeSpecialiste ";

		DBTool dbTool = new DBTool();

		public Specialist()
		{
			
		}
        public static string TitresColonnesStatiques
        {
            get { return Specialist.titresColonnesStatiques; }
        }	

		/// <summary>
		/// Doubles single quotes so text fits inside a quoted SQL literal. A null input stays null
		/// and concatenates as an empty literal.
		/// </summary>
		private static string EscapeQuotes(string value)
		{
			return (value == null) ? null : value.Replace("'", "''");
		}

		//Select the specialist that have the code specified
		public DataSet SelectSpecialist(int codeSpecialist)
		{
			// Returns an empty table when no specialist has this code.
			string sqlExpression= "Select " + titresColonnes + " From Specialiste  where CodeSpecialiste =" + codeSpecialist + " Order By Nom, Prenom";
            DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;			
		}

		// Select empoyees that are active
		public DataSet SelectSpecialist()
		{
			// Returns active specialists only; CodeSpecialiste is the last sort key, so
			// specialists with the same name keep a fixed order.
			string sqlExpression= "Select " + titresColonnes + " From Specialiste Where EstActif = '1' Order By Nom, Prenom, CodeSpecialiste";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}

		// Select empoyees that are active
		public DataSet SelectSpecialistFromGroup(int specialistGroupCode)
		{
			// Uses the same active filter and ordering as the list above, narrowed to one
			// specialist group.
			string sqlExpression= "Select " + titresColonnes + " From Specialiste Where EstActif = '1' And CodeGroupeSpecialiste = " + specialistGroupCode + " Order By Nom, Prenom, CodeSpecialiste";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}
		// Select all employee including thoses who are not active
		public DataSet SelectAllSpecialist()
		{
			string sqlExpression= "Select " + titresColonnes + " From Specialiste Order By Nom, Prenom";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}
		// Select all employee specific for grid view
		public DataSet SelectAllSpecialistSpecific()
		{
            // The join through GroupeSpecialiste drops specialists whose group code has no
            // GroupeSpecialiste row, and code 0 is always excluded. IntervallePlage is read twice:
            // once under a display heading and once under its own column name.
            string sqlExpression = "Select CodeSpecialiste, Nom, Prenom Prénom, " +
                                    "Description 'Groupe', " +
                                    "IntervallePlage 'Intervalle de l''emploi du temps', " +
                                    "IntervallePlage, " +
                                    "EstActif 'Est actif', " +
                                    "Specialiste.CodeGroupeSpecialiste " +
                                   " From Specialiste, GroupeSpecialiste " + 
                                    "Where Specialiste.codeGroupeSpecialiste = GroupeSpecialiste.codeGroupeSpecialiste " + 
                                    "And Not CodeSpecialiste = 0 Order By Nom, Prenom";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}

		// Select all employee that are Active specific for grid view
		public DataSet SelectActivesSpecialistSpecific()
		{
            // This display variant returns no codes, so its rows cannot be tied back to a
            // specialist.
            string sqlExpression = "Select Nom, Prenom Prénom, " +
                                    "Description 'Groupe', " +
                                    "IntervallePlage 'Intervalle de l''emploi du temps' " +
                                   " From Specialiste, GroupeSpecialiste " + 
                                    "Where Specialiste.codeGroupeSpecialiste = GroupeSpecialiste.codeGroupeSpecialiste " + 
                                    "And Not CodeSpecialiste = 0 And EstActif = 1 Order By Nom, Prenom";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}

		// Select specialist that have appointments
		public bool SelectSpecialistHaveAppointment(int codeSpecialiste)
		{
			// TOP 1 is enough because only the existence of a row matters. The method returns true
			// when the first table has at least one row.
			string sqlExpression= "Select TOP 1 CodeSpecialiste From RendezVous Where CodeSpecialiste = '" + codeSpecialiste + "'";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);			
			return data.Tables[0].Rows.Count > 0;
		}

		// Select specialist that have schedule
		public bool SelectSpecialistHaveSchedule(int codeSpecialiste)
		{
			string sqlExpression= "Select TOP 1 CodeSpecialiste From PlageHoraire Where CodeSpecialiste = '" + codeSpecialiste + "'";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data.Tables[0].Rows.Count > 0;			
		}

		/// <summary>
		/// Returns the row with the highest CodeSpecialiste, or an empty table when Specialiste has
		/// no rows.
		/// </summary>
		public DataSet SelectMaxSpecialist()
		{
			return (System.Data.DataSet)dbTool.executeQuery("Select TOP 1 CodeSpecialiste From Specialiste Order By CodeSpecialiste DESC", KOfQ.OneScalar);
		}
		//Insert the specialist specified in the function parameters
		public DataSet InsertSpecialist(int codeSpecialist,string lastName, string firstName, int scheduleInterval, bool isActive, int groupCode)
		{
			// isActive is written as 1 or 0, text fields are escaped, and numbers are concatenated
			// as they are. After the insert, the stored row is read back through SelectSpecialist
			// and returned.
			string sqlExpression= "Insert Into Specialiste (" + titresColonnes + ") Values ('" + codeSpecialist + "','" + EscapeQuotes(lastName) + "','" + EscapeQuotes(firstName) + "','" + scheduleInterval + "', '" + ((isActive==true)?1:0) + "', " + groupCode + ")";
			dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return SelectSpecialist(codeSpecialist);
		}

		//Update the specialist specified in the function parameters
		public DataSet UpdateSpecialist(int codeSpecialist, string lastName, string firstName, int intervallePlage, bool isActive, int groupCode)
		{
			string sqlExpression= "Update Specialiste Set Nom ='" + EscapeQuotes(lastName) + "', Prenom = '" + EscapeQuotes(firstName) + "'";
			sqlExpression += ", EstActif = '"+ ((isActive==true)?1:0) +"' ";
			sqlExpression += ", codeGroupeSpecialiste = " + groupCode + " ";
			// An interval of zero or less leaves the stored IntervallePlage unchanged. For
			// example, UpdateSpecialist(5, ..., 0, ...) changes the names, status and group but
			// keeps the old interval.
			if(intervallePlage > 0)
				sqlExpression += ", IntervallePlage = '" + intervallePlage + "'";
			sqlExpression += " Where CodeSpecialiste = '" + codeSpecialist + "'";
			dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return SelectSpecialist(codeSpecialist);
		}

		// Delete the specialist specified by the codeSpecialist parameter
		public void DeleteSpecialist(int codeSpecialist)
		{
			// Only the Specialiste row is removed. SelectSpecialistHaveAppointment and
			// SelectSpecialistHaveSchedule report whether RendezVous or PlageHoraire still use the
			// code.
			string sqlExpression= "Delete From Specialiste Where CodeSpecialiste = '" + codeSpecialist + "'";    
			dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return;
		}

	}
}
