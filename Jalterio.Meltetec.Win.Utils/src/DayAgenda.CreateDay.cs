using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Jalterio.Meltetec.BusinessRules;

namespace Jalterio.Meltetec.Win.Utils
{
	public partial class DayAgenda
	{
		#region createDay
		/// <summary>
		/// Remplit la table d'une TimeSlot par intervalle, de la première heure de début à la
		/// dernière heure de fin des plages horaires du spécialiste à cette date. Une case prend le
		/// type de la plage qui la couvre (à un multiple de la répétition du type depuis le début de
		/// la plage; à égalité, la plus petite priorité l'emporte, comme dans NextAppointment) et le
		/// rendez-vous qui commence à son heure; les autres cases sont inactives. Retourne false si
		/// le spécialiste n'a aucune plage ce jour-là. Les heures retournées sont au 2001-01-01,
		/// comme celles des plages, pour que la règle des heures soit commune à toutes les colonnes.
		/// </summary>
		private bool createDay(Table table, DateTime date, Specialist specialist, int interval, out DateTime beginHour, out DateTime endTime)
		{
			// Les plages du jour sont gardées pour CheckConcurrency
			ArrayList schedules = ScheduleManager.GetScheduleList(specialist.CodeSpecialist, date);
			table.Tags.Add("Schedules", schedules);

			// Une table vide ne change ni le début ni la fin de la règle des heures
			DateTime day = new DateTime(2001, 1, 1);
			beginHour = day.AddDays(1).AddSeconds(-1);
			endTime = day;
			if(schedules.Count == 0)
				return false;

			foreach(Schedule schedule in schedules)
			{
				if(schedule.BeginHour.TimeOfDay < beginHour.TimeOfDay)
					beginHour = day.Add(schedule.BeginHour.TimeOfDay);
				if(scheduleEnd(schedule) > endTime.TimeOfDay)
					endTime = day.Add(scheduleEnd(schedule));
			}

			// Les rendez-vous de l'agenda (pas ceux à déplacer), par heure, avec leur spécialiste
			// (Copy et Cut le lisent dans Appointment.ToString)
			Hashtable appointments = new Hashtable();
			foreach(Appointment appointment in AppointmentManager.GetAppointmentList(specialist.CodeSpecialist, date))
				if(appointment.IsToMove == 0)
				{
					appointment.Specialist = specialist;
					appointments[appointment.DateTimeAppointment.TimeOfDay] = appointment;
				}

			for(DateTime hour = beginHour; hour < endTime; hour = hour.AddMinutes(interval))
			{
				// Cherche la plage qui couvre l'heure
				Schedule slotSchedule = null;
				foreach(Schedule schedule in schedules)
				{
					TimeSpan fromBegin = hour.TimeOfDay - schedule.BeginHour.TimeOfDay;
					if(fromBegin >= TimeSpan.Zero && hour.TimeOfDay < scheduleEnd(schedule)
						&& (int)fromBegin.TotalMinutes % schedule.AppointmentType.Repetition == 0
						&& (slotSchedule == null || schedule.AppointmentType.Priority < slotSchedule.AppointmentType.Priority))
						slotSchedule = schedule;
				}
				Appointment slotAppointment = (Appointment)appointments[hour.TimeOfDay];

				// Créé la case
				TimeSlot timeSlot = new TimeSlot(slotSchedule != null || slotAppointment != null);
				timeSlot.Date = date.Date.Add(hour.TimeOfDay);
				if(slotSchedule != null)
					timeSlot.AppointmentType = slotSchedule.AppointmentType;
				if(slotAppointment != null)
					timeSlot.Appointment = slotAppointment;
				timeSlot.BackColor = timeSlot.NormalAppearance.BackColor;
				timeSlot.ImageList = this.imageListOver;
				timeSlot.Trimming = StringTrimming.EllipsisCharacter;
				timeSlot.KeyPress += new KeyEventHandler(this.cell_KeyPress);
				timeSlot.DoubleClick += new EventHandler(this.cell_DoubleClick);
				table.AddRow(timeSlot);

				// Le rendez-vous coupé reste marqué après la reconstruction
				if(this.cutAppointment != null && this.cutAppointment.HasSameKey(slotAppointment))
				{
					this.cutRow = timeSlot.ParentRow;
					this.cutRow.CutCells();
				}
			}

			return true;
		}
		#endregion

		#region scheduleEnd
		/// <summary>
		/// Heure de fin d'une plage; une fin à minuit compte pour 23:59.
		/// </summary>
		private static TimeSpan scheduleEnd(Schedule schedule)
		{
			if(schedule.EndHour.TimeOfDay == TimeSpan.Zero)
				return new TimeSpan(23, 59, 0);
			return schedule.EndHour.TimeOfDay;
		}
		#endregion
	}
}
