/*
 * Turns schedule rows into Schedule objects, checks whether several specialists have matching
 * schedules across several days, and sends schedule edits to the data layer. Most calls go through
 * the shared dataSchedule and appTypeManager statics, though some reads create a fresh data-access
 * Schedule on each call. CheckDaysSimilarity drives the private helpers in a fixed order. It first
 * picks a reference specialist, then a reference day for that specialist, loads that day with
 * GetScheduleListDataSet, and finally asks the data layer to count matches across every specialist
 * and date.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Jalterio.Meltetec.DataAccess;

namespace Jalterio.Meltetec.BusinessRules
{
    public class ScheduleManager
    {
        #region Constructor of the class

        public ScheduleManager()
        {            
        }

        #endregion

        #region Methods of the manager

        #region Get Methods

        /// <summary>
        /// Permet de retourner la liste des mois qui contienne des horaires pour certains specialistes.
        /// </summary>
        public static DateTime[] GetListMonth(int[] noSpecialist, DateTime begin, DateTime end)
        {
            // Each row's Date becomes one entry, in query order. No rows give an empty array,
            // never null.
            Jalterio.Meltetec.DataAccess.Schedule schedule = new Jalterio.Meltetec.DataAccess.Schedule();
            DataSet ds = schedule.SelectListMonth(noSpecialist, begin, end);

            DateTime[] listMonth = new DateTime[ds.Tables[0].Rows.Count != 0 ? ds.Tables[0].Rows.Count : 0];
                      
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                listMonth[i] = (DateTime) ds.Tables[0].Rows[i]["Date"];
            }
            return listMonth;
        }
        
        /// <summary>
        /// Permet de retourner la liste des horaires pour un jour donné d'un spécialiste.
        /// </summary>
        public static ArrayList GetScheduleList(int codeSpecialist, DateTime date)
        {
            Jalterio.Meltetec.DataAccess.Schedule tabSchedule = new Jalterio.Meltetec.DataAccess.Schedule();
            DataSet ds = tabSchedule.SelectListSchedule(codeSpecialist, date);

            ArrayList scheduleList = new ArrayList();

            AppointmentManager appManager = new AppointmentManager();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Null columns fall back to DateTime.MinValue, 0 or a null type instead of
                // throwing. Each non-null type code costs one GetAppointmentType call.
                Schedule schedule = new Schedule(
                    dr.IsNull("Date") ? DateTime.MinValue : (DateTime)dr["Date"],
                    dr.IsNull("CodeSpecialiste") ? 0 : (int)dr["CodeSpecialiste"],
                    dr.IsNull("HeureDebut") ? DateTime.MinValue : (DateTime)dr["HeureDebut"],
                    dr.IsNull("HeureFin") ? DateTime.MinValue : (DateTime)dr["HeureFin"],
                    dr.IsNull("CodeTypeRendezVous") ? null : appTypeManager.GetAppointmentType((int)dr["CodeTypeRendezVous"])
                    );
                    scheduleList.Add(schedule);
            }
            return scheduleList;
        }

        /// <summary>
        /// Rows with a null Date are skipped. The other columns are cast directly and must not be
        /// null.
        /// </summary>
        public static ArrayList CreateScheduleList(DataSet data)
        {
            ArrayList scheduleList = new ArrayList();

            AppointmentManager appManager = new AppointmentManager();

            foreach (DataRow dr in data.Tables[0].Rows)
            {
                if (!dr.IsNull("Date"))
                {
                    // Each hour string is placed on 2001-01-01 with seconds appended, so "08:30"
                    // becomes 2001-01-01 08:30:00. Only the time of day carries meaning.
                    Schedule schedule = new Schedule(
                        (DateTime)dr["Date"],
                        (int)dr["CodeSpecialiste"],
                        DateTime.Parse("2001-01-01 " + (string)dr["Heure de début"] + ":00"),
                        DateTime.Parse("2001-01-01 " + (string)dr["Heure de fin"] + ":00"),
                        appTypeManager.GetAppointmentType((int)dr["CodeTypeRendezVous"])
                        );

                    scheduleList.Add(schedule);
                }
            }
            return scheduleList;
        }

        /// <summary>
        /// Empty lists always count as similar. Otherwise the result compares the data layer's
        /// match count with the count expected if the reference day's schedules repeat for every
        /// specialist on every date.
        /// </summary>
        public static bool CheckDaysSimilarity(ArrayList noSpecialists, ArrayList dates)
        {
            // Prendre le premier number de la liste de specialiste qui à le plus d'horaire.
            // Sinon prendre le premier spécialiste.
            if (noSpecialists.Count == 0 || dates.Count == 0)
            {
                return true;
            }
            int specialist = (int)noSpecialists[0];
            if (noSpecialists.Count > 1)
            {
                specialist = getSpecMostSchedules(noSpecialists, dates);
            }

            // Prendre la premiere date dans la liste. Sinon prendre la premiere date de la liste.
            DateTime date = (DateTime)dates[0];
            if (dates.Count > 1)
            {
                date = getDateMostSchedule(specialist, dates);
            }

            // This reference day defines the pattern that the other pairings are counted against.
            DataSet ds = GetScheduleListDataSet(specialist, date);

            // If even the chosen pairing has no schedules, the whole set is similar only when none
            // of the specialists has schedules on those dates, which is why CheckHavingSchedules
            // is negated.
            if (ds.Tables[0].Rows.Count == 0) // On ne trouve aucun horaire avec les valeurs actuel faut passé à autre chose.
            {
                return !CheckHavingSchedules(noSpecialists, dates);
            }

            // With 3 reference rows, 2 specialists and 4 dates, the data layer must report 3 × 2 ×
            // 4 = 24 for true.
            return ds.Tables[0].Rows.Count * noSpecialists.Count * dates.Count == dataSchedule.CountDaysSimilarity(ds, noSpecialists, dates);
        }

        /// <summary>
        /// Counts schedules on the first date only, running one query per specialist. The test is
        /// strictly greater, so counts of 2, 5, 5 pick the second specialist, and all-zero counts
        /// keep the first.
        /// </summary>
        private static int getSpecMostSchedules(ArrayList noSpecialists, ArrayList dates)
        {
            int specialist = (int)noSpecialists[0];
            int nbSchedule = 0;
            int count = 0;

            // Parcourir la liste des spécialiste et barer avec la premiere date.
            foreach (int spec in noSpecialists)
            {
                count = GetScheduleListDataSet(spec, (DateTime)dates[0]).Tables[0].Rows.Count;
                if (count > nbSchedule)
                {
                    specialist = spec;
                    nbSchedule = count;
                }
            }
            return specialist;
        }

        /// <summary>
        /// Runs one query per date for the chosen specialist and keeps the earliest-listed date
        /// with the highest count. If every count is zero, dates[0] is kept.
        /// </summary>
        private static DateTime getDateMostSchedule(int noSpecialist, ArrayList dates)
        {
            DateTime date = (DateTime)dates[0];
            int nbSchedule = 0;
            int count = 0;
            // Parcourir la liste des dates et barer avec le specialiste en question.
            foreach (object dat in dates)
            {
                count = GetScheduleListDataSet(noSpecialist, Convert.ToDateTime(dat)).Tables[0].Rows.Count;
                if (count > nbSchedule)
                {
                    date = Convert.ToDateTime(dat);
                    nbSchedule = count;
                }
            }
            return date;
        }

        /// <summary>
        /// Permet de retourner la liste des horaires pour un jour donné d'un spécialiste.
        /// </summary>
        public static DataSet GetScheduleListDataSet(int codeSpecialist, DateTime date)
        {
            // Uses SelectListScheduleSpecific, unlike GetScheduleList, and creates a new
            // data-access object on every call.
            Jalterio.Meltetec.DataAccess.Schedule tabSchedule = new Jalterio.Meltetec.DataAccess.Schedule();
            return tabSchedule.SelectListScheduleSpecific(codeSpecialist, date);
        }

        public static bool CheckHavingSchedules(ArrayList noSpecialists, ArrayList dates)
        {
            return dataSchedule.CheckHavingSchedules(noSpecialists, dates);
        }

        #endregion

        #region Edit Methods

        /// <summary>
        /// The old schedule's five values locate the row, and the new schedule's five values
        /// replace them. Both schedules need a non-null AppointmentType.
        /// </summary>
        public static void EditSchedule(Schedule oldSchedule, Schedule newSchedule)
        {
            dataSchedule.UpdateSchedule(oldSchedule.Date, oldSchedule.CodeSpecialist, oldSchedule.BeginHour, oldSchedule.EndHour, oldSchedule.AppointmentType.AppointmentTypeCode,
                newSchedule.Date, newSchedule.CodeSpecialist, newSchedule.BeginHour, newSchedule.EndHour, newSchedule.AppointmentType.AppointmentTypeCode);
        }

        public static void AddSchedule(Schedule schedule)
        {
            dataSchedule.InsertSchedule(schedule.Date, schedule.CodeSpecialist, schedule.BeginHour, schedule.EndHour, schedule.AppointmentType.AppointmentTypeCode);
        }

        /// <summary>
        /// Each schedule is deleted separately, located by all five of its values.
        /// </summary>
        public static void DeleteSchedules(ArrayList schedules)
        {
            for (int i = 0; i < schedules.Count; i++)
            {
                Schedule current = (Schedule)schedules[i];
                dataSchedule.DeleteSchedule(current.Date, current.CodeSpecialist, current.BeginHour, current.EndHour,
                                            current.AppointmentType.AppointmentTypeCode);                
            }
        }

        /// <summary>
        /// Deletes by specialist code alone.
        /// </summary>
        public static void DeleteSchedule(int codeSpecialist)
        {
            dataSchedule.DeleteSchedule(codeSpecialist);
        }

        /// <summary>
        /// Only the appointment's date-time and specialist are passed to the check.
        /// </summary>
        public static bool IsInSchedule(Appointment appointment)
        {
            return dataSchedule.CheckIsInSchedule(appointment.DateTimeAppointment, appointment.CodeSpecialist);
        }

        #endregion

        #endregion

        // Initialisation des déclarations utilisables par les manager.
        private static Jalterio.Meltetec.DataAccess.Schedule dataSchedule = new Jalterio.Meltetec.DataAccess.Schedule();
        /// <summary>
        /// Turns CodeTypeRendezVous values into AppointmentType objects while rows are being
        /// converted.
        /// </summary>
        private static Jalterio.Meltetec.BusinessRules.AppointmentTypeManager appTypeManager = new AppointmentTypeManager();
    }
}
