/*
 * Describes one block of a specialist's availability: a day, a start time, an end time and the
 * appointment type offered. ScheduleManager builds these from rows and uses all five values to
 * find the row it updates or deletes, and IsEqualWith compares the same five values.
 */
using System;
using System.Data.SqlClient;
using Jalterio.Meltetec.DataAccess;

namespace Jalterio.Meltetec.BusinessRules
{
    public class Schedule
    {
        #region Definition of attributes of the class

        private DateTime date;
        private int codeSpecialist;
        private DateTime beginHour;
        private DateTime endHour;
        private AppointmentType appointmentType;

        #endregion

        #region Constructors of the class

        public Schedule(DateTime date, int codeSpecialist, DateTime beginHour,
            DateTime endHour, AppointmentType appointmentType)
        {
            this.date = date;
            this.codeSpecialist = codeSpecialist;
            this.beginHour = beginHour;
            this.endHour = endHour;
            this.appointmentType = appointmentType;
        }

        #endregion

        #region Accesors of the class

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        public int CodeSpecialist
        {
            get { return codeSpecialist; }
            set { codeSpecialist = value; }
        }

        public DateTime BeginHour
        {
            get { return beginHour; }
            set { beginHour = value; }
        }

        public DateTime EndHour
        {
            get { return endHour; }
            set { endHour = value; }
        }

        public AppointmentType AppointmentType
        {
            get { return appointmentType; }
            set { appointmentType = value; }
        }

        #endregion

        #region Methods of the class

        /// <summary>
        /// Permet de comparer 2 horaire pour savoir si l'un est lui autre.
        /// </summary>
        public bool IsEqualWith(Schedule schedule)
        {
            // Two schedules are equal only when the type code, specialist, day, start and end all
            // match, and DateTime equality compares ticks. Both schedules need an AppointmentType,
            // because a null one throws NullReferenceException. GetScheduleList produces schedules
            // with a null type when CodeTypeRendezVous is null.
            return (appointmentType.AppointmentTypeCode == schedule.AppointmentType.AppointmentTypeCode
                    && codeSpecialist == schedule.codeSpecialist
                    && date == schedule.date
                    && beginHour == schedule.beginHour
                    && endHour == schedule.endHour
                    );
        }

        #endregion
    }
}
