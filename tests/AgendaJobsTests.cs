/*
 * Exercises the main window's day and week agenda and the appointment commands it runs. Agenda
 * shows an IndexForm, puts specialist 1 first among the selected specialists and selects a day.
 * Tool then selects one of that specialist's slots and runs a command through OpenForm, as a click
 * followed by a shortcut would. Register and search forms reach the test through OnDialog, and
 * confirmation boxes are answered Yes by default. Stored reads the result back from the database.
 * The demo appointments are dated relative to the current week's Monday.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;
using Xunit;

namespace Jalterio.Meltetec.Tests
{
	/// <summary>
	/// L'agenda de la fenêtre principale : le parcourir, inscrire, effacer, couper, copier et coller
	/// un rendez-vous, et replacer ceux de la liste des rendez-vous à déplacer.
	/// </summary>
	public class AgendaJobsTests : ProgramTest
	{
		/// <summary>
		/// Specialist 1 is the only column that Tool and Stored act on.
		/// </summary>
		private readonly Specialist Tremblay;

		/// <summary>
		/// Set by Agenda, so Tool may only be called after Agenda.
		/// </summary>
		private IndexForm index;

		public AgendaJobsTests()
		{
			// Base constructors run first, so the fresh database and the session already exist
			// when this lookup runs.
			Tremblay = SpecialistManager.GetSpecialist(1);
		}

		/// <summary>
		/// Ouvre la fenêtre principale sur Julie Tremblay (et les autres spécialistes donnés) au jour donné.
		/// </summary>
		private DayAgenda Agenda(DateTime day, params Specialist[] others)
		{
			index = new IndexForm();
			index.Show();
			ArrayList specialists = new ArrayList(others);
			// Specialist 1 is inserted at the front, so it always comes first, ahead of any extra
			// specialists given.
			specialists.Insert(0, Tremblay);
			Field<SpecialistControl>(index, "specialistContol").SelectedSpecialists = specialists;
			Field<SingleMonthCalendar>(index, "singleMonthCalendar").ShowAndSelectDate(day);
			return Field<DayAgenda>(index, "dayAgenda");
		}

		/// <summary>
		/// Choisit la case de l'agenda puis lance l'outil, comme le clic puis le raccourci.
		/// </summary>
		private void Tool(string key, DateTime slot)
		{
			Field<DayAgenda>(index, "dayAgenda").SelectTimeSlot(Tremblay, slot);
			Call(index, "OpenForm", key);
		}

		/// <summary>
		/// Rendez-vous à inscrire dans la case libre de lundi 9 h 30, comme IndexForm.Edit le prépare.
		/// </summary>
		private Appointment FreeSlot(int type)
		{
			// Monday 9:30 is treated as free by the tests that use this.
			return NewAppointment(Monday.AddHours(9).AddMinutes(30), type);
		}

		private static Appointment Stored(DateTime dateTime)
		{
			// Returns null when specialist 1 has nothing at that time, which the deletion and move
			// checks rely on.
			return AppointmentManager.GetAppointment(1, dateTime, 0);
		}

		[Fact]
		public void AgendaShowsTheChosenSpecialistsAndDayThenTheWeekAndToday()
		{
			DateTime tuesday = Monday.AddDays(1);
			DayAgenda agenda = Agenda(tuesday, SpecialistManager.GetSpecialist(2));

			Assert.True(agenda.SelectTimeSlot(Tremblay, tuesday.AddHours(9)));
			// The Tuesday 9:00 demo appointment's slot text begins with the client's name.
			Assert.StartsWith("Bélanger, Émile", agenda.SelectedTimeSlot.Text);
			Assert.True(agenda.SelectTimeSlot(SpecialistManager.GetSpecialist(2), tuesday.AddHours(10)));
			Assert.Null(agenda.SelectedTimeSlot.Appointment);

			Field<CheckBox>(agenda, "checkBoxSwitchMode").Checked = true;
			// Switching mode turns the agenda into a week, one table per day.
			Assert.Equal(7, Field<Table[]>(agenda, "dayTables").Length);
			Assert.True(agenda.SelectTimeSlot(Tremblay, Monday.AddDays(2).AddHours(13).AddMinutes(30)));
			Assert.Equal("NC", agenda.SelectedTimeSlot.Appointment.Etat);

			Call(index, "OpenForm", "Today");
			// The Today command moves the calendar so that today's date is among the active dates.
			Assert.Contains(DateTime.Today, Field<SingleMonthCalendar>(index, "singleMonthCalendar").ActiveDates);
		}

		[Fact]
		public void WeekStaysMarkedWhenAnotherOfItsDaysIsChosen()
		{
			SingleMonthCalendar calendar = new SingleMonthCalendar();
			// In week view, choosing Wednesday after Monday must keep the whole week highlighted
			// with the same appearance object, which is why Assert.Same is used.
			calendar.SwitchView(true);
			calendar.ShowAndSelectDate(Monday);
			calendar.ShowAndSelectDate(Monday.AddDays(2));

			foreach (DateTime day in calendar.ActiveDates)
				Assert.Same(calendar.UltraMonthViewSingle1.CalendarLook.Appearances["activeDayAppearance"], calendar.UltraMonthViewSingle1.CalendarLook.DaysOfYearLook[day].Appearance);
		}

		[Fact]
		public void AppointmentIsRegisteredInItsSlot()
		{
			DateTime slot = Monday.AddHours(9).AddMinutes(30);
			DayAgenda agenda = Agenda(Monday);
			// The handler runs from the timer tick. It fills in the form, saves and closes it, and
			// Tool returns once the form has closed.
			OnDialog = form =>
			{
				Field<ComboBox>(form, "comboBoxTypeRdv").SelectedValue = 3;
				Field<TextBox>(form, "ultraTextEditorDescription").Text = "Réunion d'équipe";
				Field<TextBox>(form, "ultraTextEditorComment").Text = "Salle 2";
				Call(form, "cmdSave_Click", null, EventArgs.Empty);
				form.Close();
			};
			Tool("Edit", slot);

			Assert.Equal("Salle 2", Stored(slot).Comment.CommentString);
			agenda.SelectTimeSlot(Tremblay, slot);
			Assert.Equal("Réunion d'équipe", agenda.SelectedTimeSlot.Text);
		}

		[Fact]
		public void AppointmentChangedElsewhereWhileOpenIsNotOverwritten()
		{
			DateTime slot = Monday.AddDays(1).AddHours(9);
			Agenda(slot.Date);
			string concurrency = null;
			// Later runs the action from the form's own loop, so the message box that the save
			// raises is caught by the timer and recorded in Messages.
			OnDialog = form => Later(form, delegate
			{
				concurrency = Text(form, "ConcurMessage");
				// Un autre poste ajoute un commentaire pendant que la fiche est ouverte.
				Appointment changed = Stored(slot);
				changed.Comment = CommentManager.AddComment("Rappeler");
				// A fresh read serves as the old value, so the stored row changes under the open
				// form.
				AppointmentManager.ModifyAppointment(Stored(slot), changed);
				Field<ComboBox>(form, "comboBoxEtat").SelectedIndex = 2;
				Call(form, "cmdSave_Click", null, EventArgs.Empty);
			});
			Tool("Edit", slot);

			Assert.Equal("Rappeler", Stored(slot).Comment.CommentString);
			// The only message expected is the concurrency warning, and the other station's
			// comment must survive the save.
			Assert.Equal(new[] { concurrency }, Messages.ToArray());
		}

		[Fact]
		public void DescriptionTypeIsNotSavedWithAnEmptyDescription()
		{
			AppointmentRegisterForm form = new AppointmentRegisterForm(FreeSlot(3));
			Control save = Field<Control>(form, "cmdSave");

			// With an empty description, Save starts disabled. Typing a description enables it.
			Assert.False(save.Enabled);
			Field<TextBox>(form, "ultraTextEditorDescription").Text = "Réunion d'équipe";
			Assert.True(save.Enabled);
		}

		[Fact]
		public void EnterInTheFirstNameBoxSearchesTheClient()
		{
			AppointmentRegisterForm form = new AppointmentRegisterForm(FreeSlot(1));
			form.Show();
			TextBox firstName = Field<TextBox>(form, "textBoxPrenom");
			firstName.Text = "Luc";
			Form search = null;
			OnDialog = dialog =>
			{
				search = dialog;
				dialog.Close();
			};

			// Entrée, tant que le prénom a le focus, clique Rechercher, le bouton par défaut.
			firstName.Focus();
			// The default button follows the focus: Search while the first name is focused, Save
			// once focus moves to the last name.
			Assert.Same(Field<Control>(form, "cmdSearch"), form.AcceptButton);
			Call(form, "ProcessDialogKey", Keys.Enter);
			Assert.IsType<SearchClientForm>(search);
			Field<TextBox>(form, "textBoxNom").Focus();
			Assert.Same(Field<Control>(form, "cmdSave"), form.AcceptButton);
		}

		[Fact]
		public void AppointmentIsDeletedAfterConfirmation()
		{
			DateTime slot = Monday.AddDays(1).AddHours(9);
			Agenda(slot.Date);
			// The confirmation box gets the default Yes answer, so the delete goes ahead.
			Tool("Delete", slot);

			Assert.Null(Stored(slot));
			Assert.Equal(3, AppointmentManager.GetTotalAppointmentCount());
		}

		[Fact]
		public void AppointmentIsCopiedThenMovedByCutAndPaste()
		{
			DateTime tuesday = Monday.AddDays(1);
			Agenda(tuesday);
			Tool("Copy", tuesday.AddHours(9));
			Tool("Paste", tuesday.AddHours(10));
			Assert.Equal(1, Stored(tuesday.AddHours(10)).CodeClient);
			// A pasted copy keeps the client but not the state, which comes back empty.
			Assert.Equal("", Stored(tuesday.AddHours(10)).Etat);

			Tool("Cut", tuesday.AddHours(10));
			Tool("Paste", tuesday.AddHours(11));
			Assert.Null(Stored(tuesday.AddHours(10)));
			Assert.Equal(1, Stored(tuesday.AddHours(11)).CodeClient);
			// Five rows remain: the copy added one, and the cut and paste moved a row without
			// adding another.
			Assert.Equal(5, AppointmentManager.GetTotalAppointmentCount());
		}

		[Fact]
		public void CopyIsNotPastedOnceTheDemoHoldsTenAppointments()
		{
			DateTime thursday = Monday.AddDays(3);
			AppointmentType consultation = new AppointmentTypeManager().GetAppointmentType(1);
			// Three hours with two appointments each add six rows. The assert below expects them
			// to bring the total to ten.
			for (int hour = 9; hour < 12; hour++)
			{
				AppointmentManager.AddAppointment(new Appointment(1, thursday.AddHours(hour), 1, consultation, null, 0, "", ""));
				AppointmentManager.AddAppointment(new Appointment(2, thursday.AddHours(hour + 3), 1, consultation, null, 0, "", ""));
			}
			Agenda(thursday);
			Tool("Copy", thursday.AddHours(9));
			Tool("Paste", thursday.AddHours(9).AddMinutes(30));

			// Once the total reaches ten, the paste is refused, nothing lands at 9:30 and the
			// count stays at ten.
			Assert.Null(Stored(thursday.AddHours(9).AddMinutes(30)));
			Assert.Equal(10, AppointmentManager.GetTotalAppointmentCount());
		}

		[Fact]
		public void AppointmentToMoveIsPastedFromItsPaneIntoTheAgenda()
		{
			DateTime tuesday = Monday.AddDays(1);
			AppointmentType consultation = new AppointmentTypeManager().GetAppointmentType(1);
			// The test expects this call to put exactly one appointment on the to-move list, as
			// the Single check confirms.
			AppointmentManager.MoveAppointment(new Schedule(tuesday, 1, new DateTime(2001, 1, 1, 9, 0, 0), new DateTime(2001, 1, 1, 12, 0, 0), consultation));
			Agenda(Monday);
			Call(index, "OpenForm", "AppToMove");
			AppointmentToMove pane = Field<AppointmentToMove>(index, "appointmentToMove");
			Assert.Single(pane.AppointmentsToMove);
			((TableRow)Field<Table>(pane, "table").Rows[0]).GetCell(0).Activate(true);
			Call(index, "OpenForm", "Cut");
			Tool("Paste", Monday.AddHours(11));

			Assert.Equal(1, Stored(Monday.AddHours(11)).CodeClient);
			// After the paste, the appointment has left both the database's to-move list and the
			// pane.
			Assert.Equal(0, AppointmentManager.CountAppointmentToMove());
			Assert.Empty(pane.AppointmentsToMove);
		}

		[Fact]
		public void CellTakesItsHoverColourAndImageThenLosesThem()
		{
			TableCell cell = new TableCell();
			cell.ImageList = new ImageList();
			cell.ImageList.Images.Add(new System.Drawing.Bitmap(1, 1));
			cell.AppearanceOver.ForeColor = System.Drawing.Color.White;
			cell.AppearanceOver.ImageIndex = 0;
			// Entering applies the hover colour and image. Leaving resets the image index to -1.
			Call(cell, "OnMouseEnter", EventArgs.Empty);
			Assert.Equal(System.Drawing.Color.White, cell.ForeColor);
			Assert.Equal(0, cell.ImageIndex);
			Call(cell, "OnMouseLeave", EventArgs.Empty);
			Assert.Equal(-1, cell.ImageIndex);

			// Activée sans apparence d'activation, elle garde celle du survol.
			cell.Activate(false);
			Call(cell, "OnMouseEnter", EventArgs.Empty);
			Assert.Equal(0, cell.ImageIndex);
		}
	}
}
