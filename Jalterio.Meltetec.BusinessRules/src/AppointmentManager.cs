/*
 * Turns data-access DataSet rows into Appointment objects and sends inserts, updates, deletes and
 * "to move" flag changes back to the data layer. Lookups read each row column by column, replacing
 * nulls with 0, an empty string or a default DateTime. NextAppointment finds the first free slot
 * by walking the specialist's schedule rows and calling GetAppointment for each candidate time.
 * Modify and delete keep the appointment's alerts in step. CheckConcurrency re-reads the stored
 * appointment and compares it with the copy the caller holds. The static appData instance is
 * shared by every method, and add, modify and delete replace it with a new instance.
 */
namespace Jalterio.Meltetec.BusinessRules{
	using System;
	using System.Collections;
	public class AppointmentManager
	{
		/// <summary>
		/// Shared by all static methods. AddAppointment, ModifyAppointment and DeleteAppointment
		/// assign a new instance here, and later calls use whichever instance is current.
		/// </summary>
		private static Jalterio.Meltetec.DataAccess.Appointment appData = new Jalterio.Meltetec.DataAccess.Appointment();
		private static Jalterio.Meltetec.DataAccess.AppointmentType appTypeData = new Jalterio.Meltetec.DataAccess.AppointmentType();
		/// <summary>
		/// Used to resolve appointment types by code in GetAppointment, SearchAppointment,
		/// NextAppointment and CheckConcurrency.
		/// </summary>
		private static AppointmentTypeManager appTypeManager = new AppointmentTypeManager();

		public AppointmentManager()
		{

		}

		///<summary>
		/// Récupère le rendez-vous pour le spécialiste et l'heure.
		///</summary>
		public static Appointment GetAppointment(int codeSpecialist, DateTime date, int isToMove)
		{
			Jalterio.Meltetec.DataAccess.Appointment apptData = new Jalterio.Meltetec.DataAccess.Appointment();
			System.Data.DataSet ds = apptData.SelectAppointment(codeSpecialist, date, isToMove);
			Appointment appt = null;
			CommentManager comMan = new CommentManager();	

			// Only the first row is read, because of the break below. An empty result leaves appt
			// null, which callers treat as "no appointment at this slot".
			foreach(System.Data.DataRow dr in ds.Tables[0].Rows)
			{
				int codeSpec = dr.IsNull("CodeSpecialiste")?0:(int)dr["CodeSpecialiste"];
				DateTime dt1 = dr.IsNull("DateHeure")?new DateTime():(DateTime)dr["DateHeure"];
				int codeDoss = dr.IsNull("CodeDossier")?0:(int)dr["CodeDossier"];
				AppointmentType app = dr.IsNull("CodeTypeRendezVous")?null:(AppointmentType)appTypeManager.GetAppointmentType((int)dr["CodeTypeRendezVous"]);
				// When there is no comment code, a Comment with code 0 and empty text is built.
				// Otherwise the text is loaded through CommentManager.GetComment.
				Comment com = dr.IsNull("CodeCommentaire")?new Comment(0, ""):new Comment((int)dr["CodeCommentaire"], CommentManager.GetComment((int)dr["CodeCommentaire"]));
				int move = dr.IsNull("EstADeplacer")?0:(int)dr["EstADeplacer"];
				string statut = dr.IsNull("Etat")?"":(string)dr["Etat"];
				string description = dr.IsNull("Description")?"":(string)dr["Description"];
				appt = new Appointment(codeSpec, dt1, codeDoss, app, com,
					move, statut, description);
				// Makes sure callers always see an empty string rather than null in CommentString.
				if (appt.Comment.CommentString == null)
				{
					appt.Comment.CommentString = "";
				}
				break;
			}
			
			return appt;
		}

		///<summary>
		/// Récupère le rendez-vous complet pour le spécialiste et l'heure incluant le client et le spécialiste.
		///</summary>
		public static Appointment GetFullAppointment(int codeSpecialist, DateTime date, int isToMove)
		{
			Appointment appt = GetAppointment(codeSpecialist, date, isToMove);
			if (appt == null)
				return null;
			// An empty Description marks an appointment that belongs to a client, so the client is
			// loaded only in that case. The specialist is always loaded.
			if (appt.Description == "")
				appt.Client = ClientManager.GetClient2(appt.CodeClient);
			appt.Specialist = SpecialistManager.GetSpecialist(appt.CodeSpecialist);
			return appt;
		}

		///<summary>
		/// Récupère les rendez-vous pour le spécialiste et la date.
		///</summary>
		public static ArrayList GetAppointmentList(int codeSpecialist, DateTime date)
		{
			Jalterio.Meltetec.DataAccess.Appointment apptData = new Jalterio.Meltetec.DataAccess.Appointment();
			System.Data.DataSet ds = apptData.SelectAppointmentList(codeSpecialist, date);
			ArrayList appList = new ArrayList();

			foreach(System.Data.DataRow dr in ds.Tables[0].Rows)
			{
				Appointment appt;
				int codeSpec = dr.IsNull("CodeSpecialiste")?0:(int)dr["CodeSpecialiste"];
				DateTime dt1 = dr.IsNull("DateHeure")?new DateTime():(DateTime)dr["DateHeure"];
				Comment com; 
				// Unlike GetAppointment, the comment text comes from the row's Commentaire column,
				// and the comment is null when there is no comment code.
				if (!dr.IsNull("CodeCommentaire"))
					com = new Comment((int)dr["CodeCommentaire"], dr.IsNull("Commentaire")?"":(string)dr["Commentaire"]);
				else
					com = null;
				string description = dr.IsNull("Description")?"":(string)dr["Description"];
				string statut = dr.IsNull("Etat")?"":(string)dr["Etat"];
				// The client is built from the same row only when the description is empty.
				// Otherwise Client stays null.
				if (description == "")
				{
					Client c = ClientManager.GetSmallClientByDataRow(dr);
					appt = new Appointment(codeSpec, dt1, c, AppointmentTypeManager.GetAppoitmentTypeByDataRow(dr), com, dr.IsNull("EstADeplacer")?0:(int)dr["EstADeplacer"], statut, description);
				}
					
				else
				{
					appt = new Appointment(codeSpec, dt1, null, AppointmentTypeManager.GetAppoitmentTypeByDataRow(dr), com, dr.IsNull("EstADeplacer")?0:(int)dr["EstADeplacer"], statut, description);
				}
				
				appList.Add(appt);
			}

			return appList;
		}

		/// <summary>
		/// Count all appointment in db
		/// </summary>
		public static int GetTotalAppointmentCount()
		{
			return appData.SelectTotalAppointmentCount();
		}

		/// <summary>
		/// Method that retreive appointment from the database based on the information given at the user interface.
		/// </summary>
		public static ArrayList SearchAppointment(string firstName, string lastName, int top)
		{
			// Single quotes in the names are doubled before the query, for example "O'Neil"
			// becomes "O''Neil".
			System.Data.DataSet firstSearch = appData.SelectAppointment(CorrectString(firstName), CorrectString(lastName), top);
			ArrayList returnList = new ArrayList(1);

			foreach(System.Data.DataRow dr in firstSearch.Tables[0].Rows)
			{
				// This column is cast without an IsNull check, so every row must carry a
				// specialist code.
				int specCode = (int)dr["CodeSpecialiste"];
				DateTime appDateTime = dr.IsNull("DateHeure")?new DateTime():(DateTime)dr["DateHeure"];
				AppointmentType appType = dr.IsNull("CodeTypeRendezVous")?null:(AppointmentType)appTypeManager.GetAppointmentType((int)dr["CodeTypeRendezVous"]);
				int move = dr.IsNull("EstADeplacer")?0:(int)dr["EstADeplacer"];
				int codeDoss = dr.IsNull("CodeDossier")?0:(int)dr["CodeDossier"];
				// Here a missing comment code gives a null Comment, not an empty one as in
				// GetAppointment.
				Comment com = dr.IsNull("CodeCommentaire")?null:new Comment((int)dr["CodeCommentaire"],
							CommentManager.GetComment((int)dr["CodeCommentaire"]));

				Appointment appt = new Appointment(specCode, appDateTime, appType, codeDoss, com, move);
				returnList.Add(appt);
			}
			return returnList;
		}

		public static System.Data.DataSet SearchAppointmentToDataSet(string firstName, string lastName, string phoneNumber, DateTime birthDate, string codeDossier, int codeSpecialist, int codeAppType, DateTime beginDate, DateTime endDate, bool needClient, int top)
		{
			// Only the first and last names go through CorrectString. The other string arguments
			// are passed as given.
			return appData.SelectAppointmentPersonnalized(CorrectString(firstName), CorrectString(lastName), phoneNumber, birthDate, codeDossier, codeSpecialist, codeAppType, beginDate, endDate, needClient, top);
		}
        
		
		///<summary>
		/// Trouve le prochain rendez-vous en fonction de l'horaire du 
		/// spécialiste et du type de rendez-vous
		///</summary>
		public static DateTime NextAppointment(int codeSpecialist, int codeTypeAppointment, DateTime begin, bool time, bool searchNextDay)
		{
			// With both flags set, begin moves to midnight of the next day and time is cleared, so
			// every slot of that day qualifies. For example, 14:30 on the 5th becomes 00:00 on the
			// 6th. Seconds are not cleared.
			if (time)
			{
				if (searchNextDay)
				{
					begin = begin.AddDays(1);
					begin = begin.AddHours(-begin.Hour);
					begin = begin.AddMinutes(-begin.Minute);
					time = false;
				}
			}
			Jalterio.Meltetec.DataAccess.Schedule schedule = new Jalterio.Meltetec.DataAccess.Schedule();
			// Each row carries Date, HeureDebut and HeureFin for this specialist and type,
			// starting from begin.
			System.Data.DataSet schedAppData = schedule.SelectNextSchedule(codeSpecialist, begin, codeTypeAppointment);
			// Repetition is the minute step, counted from a block's start, on which this type may
			// be booked. Priority is compared against the other blocks of the same day.
			int repetition = appTypeManager.GetAppointmentType(codeTypeAppointment).Repetition;
			int priority = appTypeManager.GetAppointmentType(codeTypeAppointment).Priority;
			// Candidate times are walked in steps of this many minutes.
			int interval = SpecialistManager.GetSpecialist(codeSpecialist).ScheduleInterval;
			DateTime beginHour = new DateTime();
			for (int i = 0; i < schedAppData.Tables[0].Rows.Count; i++)
			{
				// A row on a later day than begin resets begin to midnight and clears time, so
				// that whole day is eligible. Time stays false for all later rows.
				if (begin.Date < ((DateTime)schedAppData.Tables[0].Rows[i]["Date"]).Date) 
				{
					begin = begin.AddHours(-begin.Hour);
					begin = begin.AddMinutes(-begin.Minute);
					time = false;
				}
				// A row is used only if its block ends after begin's time of day, unless time is
				// false.
				if (((DateTime)schedAppData.Tables[0].Rows[i]["HeureFin"]).TimeOfDay > begin.TimeOfDay || !time)
				{
					ArrayList sched = ScheduleManager.GetScheduleList(codeSpecialist, ((DateTime)schedAppData.Tables[0].Rows[i]["Date"]).Date);
					// Finds the earliest BeginHour among all of the day's schedule blocks.
					// Candidates are laid on a grid that starts there and advances by interval.
					for (int j = 0; j < sched.Count; j++)
					{
						if(j == 0)
							beginHour = ((Schedule)sched[j]).BeginHour;
						else if (((Schedule)sched[j]).BeginHour < beginHour)
							beginHour = ((Schedule)sched[j]).BeginHour;
					}
					// Times are placed on 1/1/1 so comparisons depend only on the time of day.
					DateTime startHour = new DateTime(1, 1, 1, beginHour.Hour, beginHour.Minute, beginHour.Second);
					beginHour = (DateTime)schedAppData.Tables[0].Rows[i]["HeureFin"];
					DateTime endHour = new DateTime(1, 1, 1, beginHour.Hour, beginHour.Minute, beginHour.Second);
					// An end of 00:00 is read as 23:59, so a block that runs to midnight is not
					// empty.
					if (endHour.Hour == 0 && endHour.Minute == 0)
					{
						endHour = endHour.AddHours(23);
						endHour = endHour.AddMinutes(59);
					}
					DateTime date = ((DateTime)schedAppData.Tables[0].Rows[i]["Date"]).Date;
					for (int k = 0; startHour < endHour; k += interval, startHour = startHour.AddMinutes(interval))
					{
						// The candidate must be at or after this row's HeureDebut, comparing hour
						// then minute.
						if (startHour.Hour > ((DateTime)schedAppData.Tables[0].Rows[i]["HeureDebut"]).Hour ||
							(startHour.Hour == ((DateTime)schedAppData.Tables[0].Rows[i]["HeureDebut"]).Hour &&
							startHour.Minute >= ((DateTime)schedAppData.Tables[0].Rows[i]["HeureDebut"]).Minute))
						{
							// It must also be after begin's time of day, unless time is false.
							if (startHour.TimeOfDay > begin.TimeOfDay || !time)
							{							
								DateTime testHour = new DateTime(startHour.Ticks);
								testHour = testHour.AddHours(-((DateTime)schedAppData.Tables[0].Rows[i]["HeureDebut"]).Hour);
								testHour = testHour.AddMinutes(-((DateTime)schedAppData.Tables[0].Rows[i]["HeureDebut"]).Minute);
								// Minutes since the block start must be a multiple of repetition,
								// and repetition must be non-zero. For example, with a start of
								// 9:00 and a repetition of 30, 9:30 gives 30 % 30 = 0 and is kept,
								// while 9:45 gives 45 % 30 = 15 and is skipped.
								if (((testHour.Hour * 60 + testHour.Minute) % repetition) == 0)
								{
									// The slot counts as free only if no appointment with isToMove
									// 0 exists at that exact date and time.
									if (GetAppointment(codeSpecialist, new DateTime(date.Year, date.Month, date.Day, startHour.Hour, startHour.Minute, startHour.Second), 0) == null)
									{
										bool ok = true;
										// The slot is rejected when any block of the day with a
										// lower Priority value covers it and the slot also falls
										// on that block's own repetition grid. Lower values take
										// precedence.
										for (int s = 0; s < sched.Count; s++)
										{
											if (((Schedule)sched[s]).AppointmentType.Priority < priority) 
											{
												if (startHour.TimeOfDay >= ((Schedule)sched[s]).BeginHour.TimeOfDay && startHour.TimeOfDay < ((Schedule)sched[s]).EndHour.TimeOfDay)
												{
													testHour = new DateTime(startHour.Ticks);
													testHour = testHour.AddHours(-((Schedule)sched[s]).BeginHour.Hour);
													testHour = testHour.AddMinutes(-((Schedule)sched[s]).BeginHour.Minute);
													if (((testHour.Hour * 60 + testHour.Minute) % ((Schedule)sched[s]).AppointmentType.Repetition) == 0)
													{
														ok = false;
													}
												}
											}
										}
										if (ok)
										{
											// Returns the first slot that passes, combining the
											// row's date with the candidate time.
											return new DateTime(date.Year, date.Month, date.Day, startHour.Hour, startHour.Minute, startHour.Second);																	
										}
									}
								}
							}
						}
					}
				}
			}
			// A default DateTime (1/1/0001) means no slot was found.
			return new DateTime();
		}

		public static DateTime MinDateAppointment(int codeClient)
		{
			return appData.SelectMinDateAppointment(codeClient);
		}

		public static DateTime MaxDateAppointment(int codeClient)
		{
			return appData.SelectMaxDateAppointment(codeClient);
		}


		///<summary>
		/// Ajoute un nouveau rendez-vous.
		///</summary>
		public static void AddAppointment(Appointment newAppointment)
		{
			appData = new Jalterio.Meltetec.DataAccess.Appointment();
			// A missing comment is stored as comment code 0.
			appData.InsertAppointment(newAppointment.CodeSpecialist, newAppointment.DateTimeAppointment, newAppointment.CodeTypeAppointment.AppointmentTypeCode, newAppointment.CodeClient,
				newAppointment.Comment == null?0:newAppointment.Comment.CodeComment, newAppointment.IsToMove, newAppointment.Etat, newAppointment.Description);
		}


		
		///<summary>
		/// Modifie un rendez-vous.
		///</summary>
		public static void ModifyAppointment(Appointment oldAppointment, Appointment newAppointment)
		{
			appData = new Jalterio.Meltetec.DataAccess.Appointment();

				// The old appointment's specialist, date and isToMove identify the stored row. All
				// other values come from the new appointment.
				appData.UpdateAppointment(oldAppointment.CodeSpecialist, oldAppointment.DateTimeAppointment,
					oldAppointment.IsToMove, newAppointment.CodeSpecialist, newAppointment.DateTimeAppointment,
					newAppointment.CodeTypeAppointment.AppointmentTypeCode, newAppointment.CodeClient,
					newAppointment.Comment==null?0:newAppointment.Comment.CodeComment, newAppointment.IsToMove,
					newAppointment.Etat, newAppointment.Description);
			// The alerts attached to the appointment are pointed at the new appointment and saved
			// again.
			ArrayList alerts = Alert.GetAllAlertsByAppointment(newAppointment);
			foreach (Alert alert in alerts)
			{
				alert.Appointment = newAppointment;
				alert.Update();
			}
		}
		public static void DeleteAppointment(int codeSpecialist, DateTime dateTimeAppointment, int isToMove)
		{
			// Alerts are deleted before the appointment row they refer to.
			Jalterio.Meltetec.DataAccess.AlertData alertData = new Jalterio.Meltetec.DataAccess.AlertData();
			alertData.DeleteAlertFromAppointment(codeSpecialist, dateTimeAppointment, isToMove);

			appData = new Jalterio.Meltetec.DataAccess.Appointment();
			appData.DeleteAppointment(codeSpecialist, dateTimeAppointment,
				isToMove);				
		}

		public static void DeleteAppointment(Appointment appointment)
		{
			Jalterio.Meltetec.DataAccess.AlertData alertData = new Jalterio.Meltetec.DataAccess.AlertData();
			alertData.DeleteAlertFromAppointment(appointment.CodeSpecialist, appointment.DateTimeAppointment, appointment.IsToMove);
			// The overload called here deletes the alerts again before it removes the appointment.
			DeleteAppointment(appointment.CodeSpecialist, appointment.DateTimeAppointment, appointment.IsToMove);
		}

		public static ArrayList GetAppointmentToMove()
		{
			System.Data.DataSet ds = appData.SelectAppointmentToMove();
			ArrayList appointmentList = new ArrayList();
			// Builds appointments the same way as GetAppointmentList, and also attaches a
			// specialist built from the same row.
			foreach(System.Data.DataRow dr in ds.Tables[0].Rows)
			{
				Appointment appt;
				int codeSpec = dr.IsNull("CodeSpecialiste")?0:(int)dr["CodeSpecialiste"];
				DateTime dt1 = dr.IsNull("DateHeure")?new DateTime():(DateTime)dr["DateHeure"];
				Comment com; 
				if (!dr.IsNull("CodeCommentaire"))
					com = new Comment((int)dr["CodeCommentaire"], dr.IsNull("Commentaire")?"":(string)dr["Commentaire"]);
				else
					com = null;
				string description = dr.IsNull("Description")?"":(string)dr["Description"];
				string statut = dr.IsNull("Etat")?"":(string)dr["Etat"];
				if (description == "")
				{
					Client c = ClientManager.GetSmallClientByDataRow(dr);
					appt = new Appointment(codeSpec, dt1, c, AppointmentTypeManager.GetAppoitmentTypeByDataRow(dr), com, dr.IsNull("EstADeplacer")?0:(int)dr["EstADeplacer"], statut, description, SpecialistManager.GetSpecialistByDataRow(dr));
				}
					
				else
				{
					appt = new Appointment(codeSpec, dt1, null, AppointmentTypeManager.GetAppoitmentTypeByDataRow(dr), com, dr.IsNull("EstADeplacer")?0:(int)dr["EstADeplacer"], statut, description, SpecialistManager.GetSpecialistByDataRow(dr));
				}
				
				appointmentList.Add(appt);
			}

			return appointmentList;
		}

		public static System.Data.DataSet GetAppointmentToMoveForGrid()
		{
			return appData.SelectAppoitmentToMoveForGrid();
		}

		public static int CountAppointmentToMove()
		{
			return appData.SelectCountAppointmentToMove();
		}

		public static void MoveAppointment(ArrayList schedule)
		{
			ArrayList beginDates = new ArrayList(1);
			ArrayList endDates = new ArrayList(1);
			// Each Schedule's Date is combined with its begin and end hours to form full date-time
			// bounds. The lists stay in parallel order.
			for (int i = 0; i < schedule.Count; i++)
			{
				beginDates.Add(new DateTime(((Schedule)schedule[i]).Date.Year, ((Schedule)schedule[i]).Date.Month, ((Schedule)schedule[i]).Date.Day, 
					((Schedule)schedule[i]).BeginHour.Hour, ((Schedule)schedule[i]).BeginHour.Minute, ((Schedule)schedule[i]).BeginHour.Second, 
					((Schedule)schedule[i]).BeginHour.Millisecond));
				endDates.Add(new DateTime(((Schedule)schedule[i]).Date.Year, ((Schedule)schedule[i]).Date.Month, ((Schedule)schedule[i]).Date.Day, 
					((Schedule)schedule[i]).EndHour.Hour, ((Schedule)schedule[i]).EndHour.Minute, ((Schedule)schedule[i]).EndHour.Second, 
					((Schedule)schedule[i]).EndHour.Millisecond));
			}
			// The first schedule supplies the specialist for every range, so the list must not be
			// empty.
			appData.UpdateAppointmentNotToMove(((Schedule)schedule[0]).CodeSpecialist, beginDates, endDates);
		}

		public static void MoveAppointment(Schedule schedule)
		{
			DateTime beginDate = new DateTime(schedule.Date.Year, schedule.Date.Month, schedule.Date.Day, 
				schedule.BeginHour.Hour, schedule.BeginHour.Minute, schedule.BeginHour.Second, 
				schedule.BeginHour.Millisecond);
			DateTime endDate = new DateTime(schedule.Date.Year, schedule.Date.Month, schedule.Date.Day, 
				schedule.EndHour.Hour, schedule.EndHour.Minute, schedule.EndHour.Second, 
				schedule.EndHour.Millisecond);
			// Passes the block's full date-time range together with its appointment type code.
			appData.UpdateAppointmentToMove(schedule.CodeSpecialist, beginDate, endDate, schedule.AppointmentType.AppointmentTypeCode);
		}

		public static void MoveAppointment(int codeSpecialist, DateTime date)
		{
			appData.UpdateAppointmentNotToMove(codeSpecialist, date);

		}

		public static void MoveAppointmentFromDate(int codeSpecialist, DateTime date)
		{
			appData.UpdateAppointmentToMove(codeSpecialist, date);
		}

		public static void UnmoveAppointment(int codeSpecialist)
		{
			appData.UpdateAppointmentToUnmove(codeSpecialist);
		}
		private static string CorrectString(string stringToCorrect)
		{
			// Doubles each single quote, for example "D'Arcy" becomes "D''Arcy". A null argument
			// throws NullReferenceException.
			return stringToCorrect.Replace("'", "''");
		}

		
		///<summary>
		/// Vérifie le conflits d'état dû à la concurence des postes.
		/// Les vérifications sont 1)différents et 2)totaux.
		///</summary>
		///<param name="appointment">Contient le rendez-vous original avant modification</param>
		///<param name="error">Retourne la description en cas de conflits</param>
		///<returns>La nature de la ConcurrencyError trouvée ConcurrencyError.None si pas d'erreurs</returns>
		public static ConcurrencyError CheckConcurrency(Appointment appointment, out string error)
		{
			// The default order is Specialist, None, AppointmentType, Appointment. None matches no
			// case, and the Schedule and AppointmentCut checks are not run.
			return CheckConcurrency(appointment, out error, ConcurrencyError.Specialist, ConcurrencyError.None, ConcurrencyError.AppointmentType, ConcurrencyError.Appointment);
		}
		///<summary>
		/// Vérifie le conflits d'état dû à la concurence des postes.
		/// Les vérifications sont 1)différents et 2)totaux.
		///</summary>
		///<param name="appointment">Contient le rendez-vous original avant modification</param>
		///<param name="error">Retourne la description en cas de conflits</param>
		///<param name="errorTypesToCheck">Permet de spécifier les vérifications désirées</param>
		///<returns>La nature de la ConcurrencyError trouvée ConcurrencyError.None si pas d'erreurs</returns>
		public static ConcurrencyError CheckConcurrency(Appointment appointment, out string error, params ConcurrencyError[] errorTypesToCheck)
		{
			// Checks run in the order given. The first one that fails sets an error key and
			// returns, and the remaining checks are skipped.
			for(int i=0; i<errorTypesToCheck.Length; i++)
			{
				switch (errorTypesToCheck[i])
				{
				case ConcurrencyError.Specialist :
					if (SpecialistManager.GetSpecialist(appointment.CodeSpecialist) == null)
					{
						error = "ConcurSpecDel";return ConcurrencyError.Specialist;
					}
						
					break;
				case ConcurrencyError.Schedule :
					if (!ScheduleManager.IsInSchedule(appointment))
					{
						error = "ConcurPlHoraireDel";return ConcurrencyError.Schedule;
					}
						
					break;
				case ConcurrencyError.AppointmentType  :
					// An appointment without a type skips this check.
					if (appointment.CodeTypeAppointment!=null)
					{
						if (appTypeManager.GetAppointmentType(appointment.CodeTypeAppointment.AppointmentTypeCode) == null)
						{
							error = "ConcurAppTypeDel";return ConcurrencyError.AppointmentType;
						}
					}
						
					break;
				case ConcurrencyError.Appointment :
					Appointment app = GetAppointment(appointment.CodeSpecialist, appointment.DateTimeAppointment, appointment.IsToMove);
					if (app != null)
					{
						// Fails when the stored appointment exists but differs from the caller's
						// copy, or when that copy has neither a description nor a client. A row
						// that no longer exists passes.
						if((appointment.Description=="" && appointment.CodeClient<=0) || !appointment.IsEqualWith(app))
						{
							error = "ConcurAppEditDel";return ConcurrencyError.Appointment;
						}
					}
					break;
				case ConcurrencyError.AppointmentCut :
					Appointment apt = GetAppointment(appointment.CodeSpecialist, appointment.DateTimeAppointment, appointment.IsToMove);
					// Unlike the Appointment check, a missing stored row fails here as well as a
					// changed one.
					if (apt == null || !apt.IsEqualWith(appointment))
					{
						error = "ConcurAppEdit";return ConcurrencyError.AppointmentCut;
					}
					break;
				}
			}
			// Reached only when every requested check passes.
			error = "";
			return ConcurrencyError.None;
		}

		public static System.Data.DataSet SelectAppointmentList(ArrayList noSpecialists, ArrayList dates)
		{
			return appData.SelectAppointmentList(noSpecialists, dates);
		}
	}
}
