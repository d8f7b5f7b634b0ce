/*
 * Queries and edits PlageHoraire, where each row is a time slot given by Date, CodeSpecialiste,
 * HeureDebut, HeureFin and CodeTypeRendezVous, through a DBTool each Schedule object owns. Date
 * values pass through Format.FormatDate before being quoted into the SQL.
 * SelectListScheduleSpecific yields the columns 'Heure de début', 'Heure de fin' and
 * CodeTypeRendezVous, which CountDaysSimilarity reads back from its data argument to look for the
 * same slots on other dates. Update and delete find a slot by matching all five columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Jalterio.Meltetec.DataAccess.DataManager;
 
namespace Jalterio.Meltetec.DataAccess
{
	#region Schedule

	public class Schedule
	{
	
		#region Attributes
		private DBTool dbTool = new DBTool();
		/// <summary>
		/// Shared column list used by the plain select and by the insert, so the insert's values
		/// must follow this order.
		/// </summary>
		private static string titreColonnes = " Date, CodeSpecialiste, HeureDebut, HeureFin, CodeTypeRendezVous ";
		#endregion

		#region Constructor
		
		public Schedule()
		{

		}
		#endregion

		#region Methods 
		
		//Return all the dates that are in available for the range of dates. 
		public System.Data.DataSet SelectListMonth(int[] noSpecialist, DateTime begin, DateTime end)
		{
			// An empty array throws IndexOutOfRangeException here; otherwise the codes are joined
			// as 3, 7, 12 for the IN list.
			string specialists = noSpecialist[0].ToString();

			for(int i = 1; i<noSpecialist.Length; i++)
			{
				specialists += ", " + noSpecialist[i];
			}

			// BETWEEN includes both ends, and DISTINCT returns each date once even when several
			// slots or specialists share it.
			string sqlQuery = "select distinct(Date) from PlageHoraire where Date between " + 
				"'" + Format.FormatDate(begin) + "' AND '" + Format.FormatDate(end) + "'" + 
				"AND CodeSpecialiste IN (" + specialists + ")" ;

			return (System.Data.DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT); 
		}


		//Return every schedule for requested speacialist at the requested date.
		public System.Data.DataSet SelectListSchedule(int noSpecialist, DateTime date) 
		{
			string sqlQuery = "select " + titreColonnes +
				" From PlageHoraire " +
				" Where Date = " + "'" + Format.FormatDate(date) + "' and CodeSpecialiste =" + noSpecialist +
				" Order by HeureDebut, HeureFin, CodeTypeRendezVous";

			return (System.Data.DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT); 
		}

		//Return every schedule for requested speacialist at the requested date.
		public System.Data.DataSet SelectListScheduleSpecific(int noSpecialist, DateTime date) 
		{
			// CONVERT style 14 renders a time as hh:mi:ss:mmm, and SUBSTRING from 0 with length 6
			// keeps the first five characters, so 09:30:00:000 shows as 09:30; the join adds the
			// appointment type description.
			string sqlQuery = "Select SUBSTRING(CONVERT(varchar, HeureDebut, 14),0,6) 'Heure de début', " + 
				"SUBSTRING(CONVERT(varchar, HeureFin, 14),0,6) 'Heure de fin', " + 
				"Description 'Type de rendez-vous', " +
				"Date, CodeSpecialiste, PlageHoraire.CodeTypeRendezVous " +
				" From PlageHoraire, TypeRendezVous " +
				" Where PlageHoraire.CodeTypeRendezVous = TypeRendezVous.CodeTypeRendezVous " +
				" And Date = " + "'" + Format.FormatDate(date) + "' and CodeSpecialiste =" + noSpecialist +
				" Order By HeureDebut, HeureFin";

			return (System.Data.DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT); 
		}

		public int CountDaysSimilarity (DataSet data, ArrayList noSpecialists, ArrayList dates) 
		{
			// The three loops build, in turn, the quoted date list, the specialist list, and one
			// parenthesised condition per row of data joined by Or, comparing start and end to the
			// minute plus the appointment type.
			string datesList = "";
			string noSpecialiststList = "";
			string timeTypesList = "";
			int i; 
			for (i=0; i<dates.Count; i++)
			{ 
				datesList += "'" + Format.FormatDate((DateTime) dates[i]) + "'";
				if (i != dates.Count-1)
				{
					datesList += ",";
				}
			}
			for (i=0; i<noSpecialists.Count; i++)
			{ 
				noSpecialiststList += noSpecialists[i].ToString();
				if (i != noSpecialists.Count-1)
				{
					noSpecialiststList += ",";
				}
			}
			// Rows are read by 'Heure de début', 'Heure de fin' and CodeTypeRendezVous, so data
			// needs the column names SelectListScheduleSpecific produces, whose five-character
			// times match the SUBSTRING expression.
			for (i=0; i<data.Tables[0].Rows.Count; i++)
			{
				timeTypesList += "( SUBSTRING(CONVERT(varchar, HeureDebut, 14),0,6) = '" +  
					data.Tables[0].Rows[i]["Heure de début"].ToString().Replace("'", "''")+"'" + 
					" And SUBSTRING(CONVERT(varchar, HeureFin, 14),0,6) = '" +   
					data.Tables[0].Rows[i]["Heure de fin"].ToString().Replace("'", "''")+"'" + 
					" And CodeTypeRendezVous = "	+ data.Tables[0].Rows[i]["CodeTypeRendezVous"]+")";
				if (i != data.Tables[0].Rows.Count-1)
				{
					timeTypesList += " Or ";
				} 
			}

			string sqlQuery = "Select Date " + 
				" From PlageHoraire " +
				" Where Date In (" + datesList+ ") " +
				" And CodeSpecialiste In (" + noSpecialiststList + ") " +
				" And (" + timeTypesList +")";
			System.Data.DataSet dataSet = (System.Data.DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
			// Counts every matching row rather than distinct dates, so one date with two matching
			// slots adds 2.
			return dataSet.Tables[0].Rows.Count;
		}

		//Return whether the requested specialists have any schedule at the requested dates.
		public bool CheckHavingSchedules(ArrayList noSpecialists, ArrayList dates)
		{
			string datesList = "";
			// Each filter is added only when its list has entries, so an empty list drops that
			// filter instead of producing an empty IN.
			if (dates.Count > 0)
			{
				datesList = " AND Date IN (";
				for(int i = 0; i<dates.Count; i++)
				{
					// .Date cuts off the time, so the literal ends in 00:00:00.
					datesList += "'" + Format.FormatDate(((DateTime) dates[i]).Date) + "'";

					if (i != dates.Count-1)
					{
						datesList += ",";
					}
				}
				datesList += ")";
			}

			string specialistsList = "";
			if (noSpecialists.Count > 0)
			{
				specialistsList = " AND CodeSpecialiste IN (";
				for(int i = 0; i<noSpecialists.Count; i++)
				{
					specialistsList += "'" + ((int) noSpecialists[i]).ToString() + "'";

					if (i != noSpecialists.Count-1)
					{
						specialistsList += ",";
					}
				}
				specialistsList += ")";
			}
			// The 1 = 1 term lets each optional filter start with AND; with both lists empty, any
			// slot in the table makes the result true.
			string sqlQuery =
				"Select HeureDebut " + 
				" From PlageHoraire " +
				" Where 1 = 1 " +
				specialistsList + 
				datesList;
				
			DataSet resultset = (DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		
			return resultset.Tables[0].Rows.Count > 0;
		}

		public System.Data.DataSet SelectNextSchedule (int codeSpecialist, DateTime begin,int codeAppointmentType) 
		{
			string sqlQuery = "Select CodeSpecialiste, Date, HeureDebut, HeureFin, CodeTypeRendezVous " +
				" From PlageHoraire " +
				" Where Date >= "+"'" + Format.FormatDate(begin).Substring(0,10) + "' " + 
				" And CodeSpecialiste = " + codeSpecialist + 
				" and CodeTypeRendezVous = "+ codeAppointmentType +
				"  Order by Date, HeureDebut";

			return (System.Data.DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public System.Data.DataSet SelectBeginSchedule(int codeSpecialist, DateTime date) 
		{
			// The subquery finds the earliest start for this specialist and date, and the outer
			// query returns every slot of that day starting then, so ties with different
			// appointment types give several rows; Date is compared with the full formatted value,
			// time included.
			string sqlQuery = "Select HeureDebut, CodeTypeRendezVous from PlageHoraire " +
				"where HeureDebut = (select min(HeureDebut) from PlageHoraire where Date = '" + Format.FormatDate(date) + 
				"' and codeSpecialiste = " + codeSpecialist + ") " +
				"and codeSpecialiste = "+ codeSpecialist + 
				" and Date = '" + Format.FormatDate(date) + "' ";

			return (System.Data.DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public void InsertSchedule(DateTime date, int codeSpecialist, DateTime beginningHour, DateTime endingHour, int codeAppType )
		{
			// Every value, integers included, is written as a quoted literal, in the order of
			// titreColonnes.
			string sqlQuery = "Insert Into PlageHoraire (" + titreColonnes + ") Values(";
			sqlQuery += "'" + Format.FormatDate(date) + "', ";
			sqlQuery += "'" + codeSpecialist + "', "; 
			sqlQuery += "'" + Format.FormatDate(beginningHour) + "', ";
			sqlQuery += "'" + Format.FormatDate(endingHour) + "', ";
			sqlQuery += "'" + codeAppType + "') ";

			dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}


		public void UpdateSchedule(
			DateTime oldDate, int oldCodeSpecialist, DateTime oldBeginningHour, DateTime oldEndingHour, int oldCodeAppType, 
			DateTime newDate, int newCodeSpecialist, DateTime newBeginningHour, DateTime newEndingHour, int newCodeAppType 
			)
		{
			string sqlQuery = "Update PlageHoraire Set ";

			sqlQuery += "HeureDebut = '" + Format.FormatDate(newBeginningHour) + "', ";
			sqlQuery += "HeureFin = '" + Format.FormatDate(newEndingHour) + "', ";
			sqlQuery += "CodeTypeRendezVous = '" + newCodeAppType + "' ";

			sqlQuery += "Where Date = '" + Format.FormatDate(oldDate) + "' " ;
			sqlQuery += "And CodeSpecialiste = '" + oldCodeSpecialist + "' " ;
			sqlQuery += "And HeureDebut = '" + Format.FormatDate(oldBeginningHour) + "' " ;
			sqlQuery += "And HeureFin = '" + Format.FormatDate(oldEndingHour) + "' " ;
			sqlQuery += "And CodeTypeRendezVous = '" + oldCodeAppType + "' ";

			dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}


		public void DeleteSchedule(DateTime date, int codeSpecialist, DateTime beginningHour, DateTime endingHour, int codeAppType)
		{
			string sqlQuery = "Delete From PlageHoraire Where ";
			sqlQuery += "Date = '" + Format.FormatDate(date) + "' " ;
			sqlQuery += "And CodeSpecialiste = '" + codeSpecialist + "' " ;
			sqlQuery += "And HeureDebut = '" + Format.FormatDate(beginningHour) + "' " ;
			sqlQuery += "And HeureFin = '" + Format.FormatDate(endingHour) + "' " ;
			sqlQuery += "And CodeTypeRendezVous = '" + codeAppType + "'" ;

			dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public void DeleteSchedule(int codeSpecialist)
		{
			// Removes every slot of the specialist, on all dates.
			string sqlQuery = "Delete From PlageHoraire Where ";
			sqlQuery += " CodeSpecialiste = '" + codeSpecialist + "'" ;

			dbTool.executeQuery(sqlQuery, KOfQ.SELECT);
		}

		public bool CheckIsInSchedule(DateTime dateTime, int codeSpecialist)
		{
			// STR pads each number to width 10 from the right, so 9:05 becomes nine spaces, 9,
			// nine spaces, 5. With equal widths, string order follows hour and then minute, making
			// BETWEEN an inclusive test to the minute that ignores seconds; the Date filter keeps
			// only the date part.
			string dateTimeExpr = " STR(DATEPART(HOUR, '" + Format.FormatDate(dateTime) + "')) + " 
								+ "STR(DATEPART(MINUTE, '" + Format.FormatDate(dateTime) + "')) ";
			string heureDebExpr = " STR(DATEPART(HOUR, HeureDebut)) + STR(DATEPART(MINUTE, HeureDebut)) ";
			string heureFinExpr = " STR(DATEPART(HOUR, HeureFin)) + STR(DATEPART(MINUTE, HeureFin)) ";
			string sqlQuery = "SELECT COUNT(HeureDebut) " +
								"FROM PlageHoraire " +
								"WHERE Date='"+Format.FormatDate(dateTime).Substring(0,10)+"' AND " +
								dateTimeExpr + " BETWEEN " + 
								heureDebExpr + " AND " + 
								heureFinExpr + 
								" AND CodeSpecialiste = "+ codeSpecialist;

			DataSet count = (DataSet) dbTool.executeQuery(sqlQuery, KOfQ.SELECT);

			// COUNT always returns one row, so Rows[0][0] holds the number of slots that contain
			// the time.
			return (((int)count.Tables[0].Rows[0][0]) > 0);
		}
        	
		private System.DateTime GetDateTimeByTime(System.DateTime time)
		{
			//Pour le jeu de réponses seulement l'heure ecompte : donc j utilise des dates fixes
			return new System.DateTime(2001,1,1,time.Hour,time.Minute,time.Second);
		}

		#endregion


	}
	#endregion

}
