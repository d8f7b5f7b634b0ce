/*
 * Drives the reminder and next-free-slot features through the real forms, calling their private
 * handlers by name and answering their dialogs through OnDialog and Answer. Each test adds its own
 * appointment or alert to the demo schedule. It then checks both what the screen shows and what
 * AppointmentManager or Alert return afterwards. Snooze and delete go through the toolbar of an
 * AlertControl, so the menu-opening handler has to run before a snooze key is clicked.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;
using Xunit;

namespace Jalterio.Meltetec.Tests
{
	/// <summary>
	/// Les rappels (pose, panneau, report, effacement) et la recherche de la prochaine plage libre
	/// d'un type de rendez-vous, depuis les écrans du programme.
	/// </summary>
	public class ReminderJobsTests : ProgramTest
	{
		private static readonly EventArgs None = EventArgs.Empty;

		/// <summary>
		/// Lundi prochain : la démo y donne à Tremblay (code 1) des plages Consultation de 9 h à 12 h.
		/// </summary>
		private static readonly DateTime NextMonday = Monday.AddDays(7);

		private static Specialist Tremblay
		{
			// Fetched anew on every access rather than kept in a field.
			get { return SpecialistManager.GetSpecialist(1); }
		}

		/// <summary>
		/// Un rendez-vous Consultation de Tremblay pour le client 1, avec un rappel de l'usager à cette heure.
		/// </summary>
		private static Appointment AppointmentWithAlert(DateTime at, DateTime alertAt)
		{
			AppointmentManager.AddAppointment(new Appointment(1, at, 1, new AppointmentTypeManager().GetAppointmentType(1), null, 0, "C", ""));
			// Read back with the same code and time, so that the alert refers to the stored
			// appointment.
			Appointment appointment = AppointmentManager.GetFullAppointment(1, at, 0);
			new Alert(appointment, alertAt, "admin").Add();
			return appointment;
		}

		/// <summary>
		/// Clic sur un outil de la barre d'une liste de rappels ; un menu s'ouvre d'abord comme à l'écran.
		/// </summary>
		private static void ClickTool(AlertControl list, string key)
		{
			UltraToolbarsManager manager = Field<UltraToolbarsManager>(list, "ultraToolbarsManager");
			// Snooze tools are only in manager.Tools once the dropdown handler has built them, as
			// the snooze test checks; Delete needs no menu.
			if (key.StartsWith("snooze"))
				Call(list, "AlertControl_BeforeToolDropdown", manager, new BeforeToolDropdownEventArgs());
			Call(list, "ultraToolbarsManager_ToolClick", manager, new ToolClickEventArgs(manager.Tools[key]));
		}

		#region Rappels d'un rendez-vous

		[Fact]
		public void ReminderIsSetOneDayBeforeForTheChosenUserWhoIsThenNoLongerOffered()
		{
			DateTime at = Monday.AddDays(1).AddHours(9);
			// No appointment is added here: the demo already has one for code 1 on Tuesday at
			// 9:00.
			Appointment appointment = AppointmentManager.GetFullAppointment(1, at, 0);
			int offeredAgain = -1;
			object leadText = null;
			// Set before the click, so that the dialog opened by cmdAddAlert_Click is filled and
			// saved with no user input.
			OnDialog = form =>
			{
				ComboBox lead = Field<ComboBox>(form, "comboBoxRappel");
				// Entry 7 of the lead list is the one-day lead.
				lead.SelectedIndex = 7;
				leadText = ((DictionaryEntry)lead.SelectedItem).Value;
				// The first user offered is admin, as the saved alert confirms.
				Field<ListBox>(form, "listBoxChoice").SetSelected(0, true);
				Call(form, "buttonAdd_Click", form, None);
				Call(form, "buttonSave_Click", form, None);
			};
			AppointmentRegisterForm register = new AppointmentRegisterForm(appointment);
			Call(register, "cmdAddAlert_Click", register, None);

			Assert.Equal("1 jour", leadText);
			Alert alert = (Alert)Assert.Single(Alert.GetAllAlertsByAppointment(appointment));
			Assert.Equal("admin", alert.User);
			// With a one-day lead, an appointment on Tuesday at 9:00 gives an alert on Monday at
			// 9:00.
			Assert.Equal(at.AddDays(-1), alert.DateAlert);
			OnDialog = form => { offeredAgain = Field<ListBox>(form, "listBoxChoice").Items.Count; form.Close(); };
			Call(register, "cmdAddAlert_Click", register, None);
			// admin already holds a reminder for this appointment, so no user is left to offer.
			Assert.Equal(0, offeredAgain);
		}

		#endregion

		#region Panneau des rappels

		[Fact]
		public void DueReminderIsAnnouncedAtStartLeadsToItsAppointmentAndIsSnoozedThenDismissed()
		{
			DateTime at = NextMonday.AddHours(10);
			// An alert time one minute in the past makes the alert due as soon as IndexForm loads.
			AppointmentWithAlert(at, DateTime.Now.AddMinutes(-1));
			IndexForm index = new IndexForm();
			DoubleAlertControl pane = Field<DoubleAlertControl>(index, "doubleAlertControl");
			AlertControl due = Field<AlertControl>(pane, "activeAlertControl");
			AlertControl coming = Field<AlertControl>(pane, "futurAlertControl");
			Assert.Equal("Vous avez un nouveau rappel.", Field<LinkLabel>(index, "linkLabelAlert").Text);

			// Double-clic sur le rappel : l'agenda saute au rendez-vous.
			due.ActivateRowByAlert((Alert)Assert.Single(pane.ActivesAlerts));
			Call(due, "cell_DoubleClick", due, None);
			Assert.Equal(at, Field<DayAgenda>(index, "dayAgenda").SelectedDateTime);

			// « Me rappeler 1 heure avant » : le rappel passe aux rappels à venir.
			ClickTool(due, "snooze60");
			Assert.Empty(due.Alerts);
			Alert snoozed = (Alert)Assert.Single(Alert.GetAllAlertsByAppointment(AppointmentManager.GetFullAppointment(1, at, 0)));
			Assert.Equal(at.AddHours(-1), snoozed.DateAlert);

			// La liste à venir le trouve à son tour de minuterie ; « Effacer », confirmé, le supprime.
			Call(coming, "timer_Tick", coming, None);
			coming.ActivateRowByAlert((Alert)Assert.Single(coming.Alerts));
			// Here the confirmation is accepted, unlike the refused case in the next test.
			ClickTool(coming, "Delete");
			Assert.Equal("Voulez-vous vraiment supprimer ce rappel ?", Assert.Single(Messages));
			Assert.Empty(Alert.GetAllAlertsByAppointment(snoozed.Appointment));
			Assert.Empty(coming.Alerts);
		}

		[Fact]
		public void SnoozeOffersOnlyLeadsStillAheadAndARefusedDeleteKeepsTheReminder()
		{
			DateTime now = DateTime.Now;
			// Seconds are cut, so the appointment sits exactly 25 minutes after the current
			// minute.
			DateTime at = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0).AddMinutes(25);
			AppointmentWithAlert(at, now.AddMinutes(-1));
			AlertControl due = new AlertControl(true);
			due.ActivateRowByAlert((Alert)Assert.Single(due.Alerts));
			UltraToolbarsManager manager = Field<UltraToolbarsManager>(due, "ultraToolbarsManager");
			// Opening the menu builds the snooze tools from the time left before the appointment.
			Call(due, "AlertControl_BeforeToolDropdown", manager, new BeforeToolDropdownEventArgs());

			// « Ne plus me rappeler », puis 5, 10, 15 et 20 minutes avant : 30 minutes serait déjà passé.
			Assert.NotEqual(-1, manager.Tools.IndexOf("snooze20"));
			// 20 minutes before leaves about 5 minutes ahead, while 30 minutes before would be
			// about 5 minutes ago, so that lead is not offered.
			Assert.Equal(-1, manager.Tools.IndexOf("snooze30"));
			// Refuses the confirmation that the next click asks for.
			Answer = DialogResult.No;
			ClickTool(due, "snooze-1");
			Assert.Single(Messages);
			// Because the refusal was given, the alert is still due for admin.
			Assert.Single(Alert.GetAlerts(DateTime.Now, "admin"));
		}

		#endregion

		#region Prochaine plage libre

		[Fact]
		public void NextFreeSlotOfATypeIsSelectedFromTheNextDayAndF3RepeatsTheSearch()
		{
			IndexForm index = new IndexForm();
			DayAgenda agenda = Field<DayAgenda>(index, "dayAgenda");
			// Selecting Monday at 9:00 for Tremblay gives the search its starting point.
			Call(index, "SelectPeriod", NextMonday.AddHours(9), Tremblay);

			// With the per-day search, Next1 skips the rest of Monday and lands on Tuesday at
			// 9:00.
			Call(index, "OpenForm", "Next1");
			Assert.Equal(NextMonday.AddDays(1).AddHours(9), agenda.SelectedDateTime);
			Assert.True(Field<UltraToolbarsManager>(index, "ultraToolbarsManager").Tools["NextShortCut"].SharedProps.Enabled);
			// The shortcut is enabled once a search has found a slot; it repeats the search from
			// Tuesday and gives Wednesday at 9:00.
			Call(index, "OpenForm", "NextShortCut");
			Assert.Equal(NextMonday.AddDays(2).AddHours(9), agenda.SelectedDateTime);
		}

		[Fact]
		public void WithoutNextByDayTheSearchSkipsBookedSlotsOfTheSameDay()
		{
			((UserParameters)Session.getItem("UserParameters")).NextByDay = false;
			// Books 9:30, so that the same-day search has a slot to skip.
			AppointmentManager.AddAppointment(new Appointment(1, NextMonday.AddHours(9.5), 1, new AppointmentTypeManager().GetAppointmentType(1), null, 0, "C", ""));
			IndexForm index = new IndexForm();
			Call(index, "SelectPeriod", NextMonday.AddHours(9), Tremblay);

			Call(index, "OpenForm", "Next1");
			// Starting after the selected 9:00, the search finds 9:30 taken, so 10:00 is the first
			// free slot.
			Assert.Equal(NextMonday.AddHours(10), Field<DayAgenda>(index, "dayAgenda").SelectedDateTime);
		}

		[Fact]
		public void TypeWithoutAnySlotIsReportedAndTheAgendaStays()
		{
			IndexForm index = new IndexForm();
			Call(index, "SelectPeriod", NextMonday.AddHours(9), Tremblay);

			Call(index, "OpenForm", "Next3");
			Assert.Equal("Aucune plage horaire libre n'a été trouvée pour le spécialiste sélectionné et le type de rendez-vous « Réunion ».", Assert.Single(Messages));
			// Nothing was found, so the selection stays on Monday at 9:00.
			Assert.Equal(NextMonday.AddHours(9), Field<DayAgenda>(index, "dayAgenda").SelectedDateTime);
		}

		#endregion
	}
}
