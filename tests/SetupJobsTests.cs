/*
 * Exercises the setup screens, opened from IndexForm or built directly: specialists and their
 * groups, user access to groups, weekly availabilities and appointment types. Screens with a grid
 * are driven through their last row, an empty entry row, and through their save, delete and back
 * handlers. Refusals are read from the error label or from Messages and compared with the form's
 * Text resources rather than literal strings. Each test then checks the stored result through the
 * managers and, where relevant, which appointments become ones to move.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;
using Xunit;

namespace Jalterio.Meltetec.Tests
{
	/// <summary>
	/// Le paramétrage depuis la fenêtre principale : spécialistes et leurs groupes, accès des usagers
	/// aux groupes, disponibilités et types de rendez-vous.
	/// </summary>
	public class SetupJobsTests : ProgramTest
	{
		private static readonly EventArgs None = EventArgs.Empty;

		/// <summary>
		/// Ligne d'ajout (la dernière) de la grille d'un écran de gestion.
		/// </summary>
		private static UltraGridRow EntryRow(Form form)
		{
			UltraGrid grid = Field<Grid>(form, "ultraGrid");
			// The empty entry row comes after the stored rows, so it is at the last index.
			return grid.Rows[grid.Rows.Count - 1];
		}

		/// <summary>
		/// Texte du bandeau d'erreur d'un écran de gestion.
		/// </summary>
		private static string Error(Form form)
		{
			// The validation refusals these tests trigger are shown here rather than in a message
			// box.
			return Field<Label>(form, "labelError").Text;
		}


		#region Spécialistes

		[Fact]
		public void SpecialistIsAddedUpToTheDemoCapAndDeactivatingFlagsHisFutureAppointments()
		{
			DateTime nextTuesday = Monday.AddDays(8).AddHours(9);
			// A future appointment for Tremblay, so that deactivating him has something to flag.
			AppointmentManager.AddAppointment(new Appointment(1, nextTuesday, 2, new AppointmentTypeManager().GetAppointmentType(1), null, 0, "NC", ""));
			int rowsAfterAdd = -1;
			OnDialog = form =>
			{
				UltraGridRow row = EntryRow(form);
				row.Cells["Nom"].Value = "D'Amour";
				row.Cells["Prénom"].Value = "Anne";
				row.Cells["Groupe"].Value = "Médecins";
				// Every field is filled, because a single empty field blocks the save, as the next
				// test shows.
				row.Cells["Intervalle de l'emploi du temps"].Value = 20;
				Call(form, "ultraButtonSave_Click", form, None);
				// Read right after the first save, before Tremblay is changed.
				rowsAfterAdd = Field<Grid>(form, "ultraGrid").Rows.Count;
				// Clearing Est actif on Tremblay's stored row and then saving again deactivates
				// him.
				foreach (UltraGridRow specialist in Field<Grid>(form, "ultraGrid").Rows)
					if (specialist.Cells["Nom"].Text == "Tremblay")
						specialist.Cells["Est actif"].Value = false;
				Call(form, "ultraButtonSave_Click", form, None);
				Call(form, "ultraButtonBack_Click", form, None);
			};
			IndexForm index = new IndexForm();
			// Opening the screen runs OnDialog, which performs both saves and then closes the
			// screen.
			Call(index, "OpenForm", "SetSpecialists");

			// Trois spécialistes : la démo n'offre plus de ligne d'ajout.
			Assert.Equal(3, rowsAfterAdd);
			// The added specialist gets code 3, after the demo's codes 1 and 2.
			Assert.Equal("D'Amour", SpecialistManager.GetSpecialist(3).LastName);
			Assert.False(SpecialistManager.GetSpecialist(1).IsActive);
			// Ses rendez-vous dès aujourd'hui, et eux seuls, sont à déplacer (ceux de la démo aussi selon le jour).
			Appointment[] moved = (Appointment[])AppointmentManager.GetAppointmentToMove().ToArray(typeof(Appointment));
			Assert.Contains(moved, appointment => appointment.DateTimeAppointment == nextTuesday);
			// Only Tremblay's appointments from today on are flagged; Gagnon's are not.
			Assert.All(moved, appointment => Assert.True(appointment.Specialist.CodeSpecialist == 1 && appointment.DateTimeAppointment >= DateTime.Today));
		}

		[Fact]
		public void SpecialistWithAnEmptyFieldIsNotSaved()
		{
			SpecialistForm form = new SpecialistForm();
			EntryRow(form).Cells["Nom"].Value = "Lévesque";
			// Only Nom is filled, so the save is refused.
			Call(form, "ultraButtonSave_Click", form, None);

			Assert.Contains(Text(form, "AllFields"), Error(form));
			// Still only the two demo specialists.
			Assert.Equal(2, SpecialistManager.ListAllSpecialistsDataSet().Tables[0].Rows.Count);
		}

		[Fact]
		public void OnlySpecialistsWithoutAppointmentsAreDeleted()
		{
			// A third specialist with no appointments, so the grid reaches the cap and shows no
			// entry row.
			SpecialistManager.AddSpecialist(new Specialist(0, "Lévesque", "Anne", 20, true, 1));
			SpecialistForm form = new SpecialistForm();
			Grid grid = Field<Grid>(form, "ultraGrid");
			Assert.Equal(3, grid.Rows.Count);
			// Tremblay and Lévesque are selected; of the two, only Lévesque has no appointments.
			foreach (UltraGridRow row in grid.Rows)
				if (row.Cells["Nom"].Text != "Gagnon")
					row.Selected = true;
			Call(form, "ultraButtonDelete_Click", form, None);

			// Tremblay is refused and is named by first and last name after the linked-specialist
			// message.
			Assert.Contains(Text(form, "LinkedSpecMsg") + "\n   - Julie Tremblay", Messages);
			Assert.Equal(2, SpecialistManager.ListAllSpecialistsDataSet().Tables[0].Rows.Count);
			// Sous le plafond de la démo, la ligne d'ajout revient.
			Assert.Equal(3, grid.Rows.Count);
			Assert.Equal(DBNull.Value, EntryRow(form).Cells["CodeSpecialiste"].Value);
		}

		#endregion

		#region Groupes de spécialistes, accès des usagers

		/// <summary>
		/// Dialogue de saisie : tape le nom puis OK.
		/// </summary>
		private static void Type(Form form, string value)
		{
			((InputForm)form).Value = value;
			// Setting DialogResult to OK closes the modal dialog with that result.
			form.DialogResult = DialogResult.OK;
		}

		[Fact]
		public void GroupIsCreatedForTheAdministratorsAndRenamedFromTheSpecialistScreen()
		{
			SpecialistForm specialists = new SpecialistForm();
			OnDialog = form =>
			{
				// The name box opens empty for a new group and filled for a rename, which tells
				// the two prompts apart, so " Dentistes " is later replaced by "Dentisterie". The
				// group dialog itself is driven through Later rather than at once.
				if (form is InputForm)
					Type(form, ((InputForm)form).Value == "" ? " Dentistes " : "Dentisterie");
				else
					Later(form, delegate
					{
						Call(form, "ultraButtonNew_Click", form, None);
						Field<ListBox>(form, "listBoxGroups").SelectedIndex = 0;
						Call(form, "ultraButtonEdit_Click", form, None);
						form.Close();
					});
			};
			Call(specialists, "ultraButtonNewGroup_Click", specialists, None);

			SpecialistGroups groups = new SpecialistGroups();
			// The new group gets code 2 and keeps its renamed description.
			Assert.Equal("Dentisterie", groups.GetGroupName(2));
			// Creating the group also gave admin access to it under the same code.
			Assert.Equal("Dentisterie", SecurityManager.GetSpecialistsGroups("admin")[2]);
			Infragistics.Win.ValueList offered = Field<Grid>(specialists, "ultraGrid").DisplayLayout.Bands[0].Columns["Groupe"].ValueList;
			// The specialist screen's Groupe list now offers Médecins and the new group.
			Assert.Equal(2, offered.ValueListItems.Count);
		}

		[Fact]
		public void UserIsGrantedASpecialistGroupFromTheUserScreen()
		{
			// Allows two users, so that accueil can be added next to admin.
			Session.setItem("UserCountLicence", 2);
			UserManager.AddUser(new User("accueil", 2, 0, "Lucie", "Roy", "secret"));
			UserForm users = new UserForm();
			Grid grid = Field<Grid>(users, "ultraGrid");
			foreach (UltraGridRow row in grid.Rows)
				if (row.Cells["CodeUsager"].Text == "accueil")
				{
					grid.ActiveRow = row;
					// The access screen works on the active, selected user, which here is accueil.
					row.Selected = true;
				}
			OnDialog = form =>
			{
				CheckedListBox list = Field<CheckedListBox>(form, "checkedListBox");
				list.SetItemChecked(list.Items.IndexOf("Médecins"), true);
				Call(form, "buttonOK_Click", form, None);
			};
			Call(users, "ultraButtonNewGroup_Click", users, None);

			// Médecins is granted under its code 1.
			Assert.Equal("Médecins", SecurityManager.GetSpecialistsGroups("accueil")[1]);
		}

		[Fact]
		public void AdministratorAccessIsNeitherEditableNorSaved()
		{
			SpecialistGroupAccessForm form = new SpecialistGroupAccessForm(UserManager.GetUser("admin"));
			CheckedListBox list = Field<CheckedListBox>(form, "checkedListBox");
			// admin's list is disabled, yet a change is forced in code to show that OK does not
			// store it.
			Assert.False(list.Enabled);
			list.SetItemChecked(0, false);
			Call(form, "buttonOK_Click", form, None);

			// admin keeps its single group after OK.
			Assert.Single(SecurityManager.GetSpecialistsGroups("admin"));
		}

		#endregion

		#region Disponibilités

		/// <summary>
		/// Écran des disponibilités ouvert sur le lundi prochain de Marc Gagnon (10:00-16:00, Consultation).
		/// </summary>
		private static ScheduleForm NextMondayOfGagnon()
		{
			return new ScheduleForm(new ArrayList { Monday.AddDays(7) }, new ArrayList { SpecialistManager.GetSpecialist(2) });
		}

		[Fact]
		public void AvailabilityIsAddedThenRemovedAndTheAgendaFollows()
		{
			DateTime saturday = Monday.AddDays(5);
			Specialist gagnon = SpecialistManager.GetSpecialist(2);
			IndexForm index = new IndexForm();
			Field<SpecialistControl>(index, "specialistContol").SelectedSpecialists = new ArrayList { gagnon };
			Field<SingleMonthCalendar>(index, "singleMonthCalendar").ShowAndSelectDate(saturday);
			DayAgenda agenda = Field<DayAgenda>(index, "dayAgenda");
			// Saturday has no availability yet, so no slot can be selected.
			Assert.False(agenda.SelectTimeSlot(gagnon, saturday.AddHours(8)));
			OnDialog = form =>
			{
				UltraGridRow row = EntryRow(form);
				row.Cells["Heure de début"].Value = "08:00";
				row.Cells["Heure de fin"].Value = "09:30";
				row.Cells["Type de rendez-vous"].Value = "Consultation";
				Call(form, "ultraButtonSave_Click", form, None);
				Call(form, "ultraButtonBack_Click", form, None);
			};
			// SetWeek edits the specialist and date chosen above, as the checks after it show.
			Call(index, "OpenForm", "SetWeek");

			Assert.Single(ScheduleManager.GetScheduleList(2, saturday));
			// After the screen closes, the agenda is up to date and the 8:00 slot can be selected.
			Assert.True(agenda.SelectTimeSlot(gagnon, saturday.AddHours(8)));

			OnDialog = form => Later(form, delegate
			{
				// Row 0 is the 8:00-9:30 slot, the only one on that Saturday.
				Field<Grid>(form, "ultraGrid").Rows[0].Selected = true;
				Call(form, "ultraButtonDelete_Click", form, None);
				Call(form, "ultraButtonBack_Click", form, None);
			});
			Call(index, "OpenForm", "SetWeek");

			Assert.Empty(ScheduleManager.GetScheduleList(2, saturday));
			// With the slot gone, 8:00 can no longer be selected.
			Assert.False(agenda.SelectTimeSlot(gagnon, saturday.AddHours(8)));
		}

		[Fact]
		public void OverlappingSlotOfTheSameTypeIsRefused()
		{
			ScheduleForm form = NextMondayOfGagnon();
			UltraGridRow row = EntryRow(form);
			row.Cells["Heure de début"].Value = "15:00";
			// 15:00-17:00 overlaps the existing 10:00-16:00 Consultation slot by one hour.
			row.Cells["Heure de fin"].Value = "17:00";
			row.Cells["Type de rendez-vous"].Value = "Consultation";
			Call(form, "ultraButtonSave_Click", form, None);

			Assert.Contains(Text(form, "MemeTypeRv"), Error(form));
			// Only the original slot remains.
			Assert.Single(ScheduleManager.GetScheduleList(2, Monday.AddDays(7)));
		}

		[Fact]
		public void AppointmentLeftOutsideTheChangedSlotIsToMove()
		{
			DateTime eleven = Monday.AddDays(7).AddHours(11);
			AppointmentManager.AddAppointment(new Appointment(2, eleven, 1, new AppointmentTypeManager().GetAppointmentType(1), null, 0, "NC", ""));
			ScheduleForm form = NextMondayOfGagnon();
			// Moving the start from 10:00 to 12:00 leaves the 11:00 appointment outside the slot.
			Field<Grid>(form, "ultraGrid").Rows[0].Cells["Heure de début"].Value = "12:00";
			Call(form, "ultraButtonSave_Click", form, None);

			Appointment moved = (Appointment)Assert.Single(AppointmentManager.GetAppointmentToMove());
			// The appointment keeps its time and is only flagged as one to move.
			Assert.Equal(eleven, moved.DateTimeAppointment);
		}

		#endregion

		#region Types de rendez-vous

		[Fact]
		public void AppointmentTypeIsAddedWithItsColourAndComment()
		{
			OnDialog = form =>
			{
				UltraGridRow row = EntryRow(form);
				row.Cells["Nom"].Value = "Visite d'urgence";
				row.Cells["Couleur"].Value = "Rouge";
				row.Cells["Priorité"].Value = 4;
				row.Cells["Répétition"].Value = 20;
				Field<Grid>(form, "ultraGrid").ActiveRow = row;
				// The comment box edits the active row, so the entry row is made active first.
				Field<TextBox>(form, "textBoxComment").Text = "Cas urgents";
				Call(form, "ultraButtonSave_Click", form, None);
				Call(form, "ultraButtonBack_Click", form, None);
			};
			IndexForm index = new IndexForm();
			Call(index, "OpenForm", "SetAppointmentType");

			AppointmentType added = new AppointmentTypeManager().GetAppointmentType("Visite d'urgence");
			Assert.Equal("Visite d'urgence", added.Description);
			Assert.Equal(4, added.Priority);
			Assert.Equal("Rouge", added.Color.Description);
			Assert.Equal("Cas urgents", added.Comment.CommentString);
			// The main window's list of types was reloaded and now holds four types.
			Assert.Equal(4, Field<ArrayList>(index, "appTypes").Count);
		}

		[Fact]
		public void AppointmentTypePriorityMustBeUnique()
		{
			AppointmentTypeForm form = new AppointmentTypeForm();
			UltraGridRow row = EntryRow(form);
			row.Cells["Nom"].Value = "Urgence";
			row.Cells["Couleur"].Value = "Rouge";
			// Priority 2 is already taken, so the save is refused and nothing is stored.
			row.Cells["Priorité"].Value = 2;
			row.Cells["Répétition"].Value = 20;
			Call(form, "ultraButtonSave_Click", form, None);

			Assert.Contains(Text(form, "PrioUnique"), Error(form));
			Assert.Null(new AppointmentTypeManager().GetAppointmentType("Urgence"));
		}

		#endregion
	}
}
