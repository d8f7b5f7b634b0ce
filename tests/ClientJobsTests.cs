/*
 * Tests for client files opened from the main window or built directly, with their buttons clicked
 * and their handlers called by name. Dialogs that open modally are answered inside OnDialog; when
 * one dialog opens another, the handler tells them apart by type. The counts assume a fixture of
 * three clients and four appointments, where client 2 has one appointment and client 1 has one on
 * Tuesday at 9 h. The profile test builds its own questionnaire first with BuildQuestionnaire.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;
using Jalterio.Meltetec.Win.Utils.PinkieControls;
using Xunit;

namespace Jalterio.Meltetec.Tests
{
	/// <summary>
	/// Les dossiers des clients depuis la fenêtre principale : création, recherche, modification,
	/// suppression, profil (questionnaire), et la recherche de rendez-vous.
	/// </summary>
	public class ClientJobsTests : ProgramTest
	{
		/// <summary>
		/// Shorthand for the event arguments passed to the click handlers called directly.
		/// </summary>
		private static readonly EventArgs None = EventArgs.Empty;

		private static void Click(Control form, string button)
		{
			// PerformClick runs the button's handler the same way a user's click does, rather than
			// calling the handler by name.
			Field<ButtonXP>(form, button).PerformClick();
		}


		/// <summary>
		/// Remplit les champs obligatoires d'un dossier vide : nom, prénom et téléphone (résidence).
		/// </summary>
		private static void Fill(ClientForm form, string lastName, string firstName)
		{
			Field<TextBox>(form, "textBoxLastName").Text = lastName;
			Field<TextBox>(form, "textBoxFirstName").Text = firstName;
			Field<TextBox>(form, "textBoxHomePhone").Text = "418 555-0199";
		}

		#region Nouveau client

		[Fact]
		public void NewClientIsSavedWithItsFileNumber()
		{
			string shownCode = null;
			bool profileOpen = false;
			OnDialog = form =>
			{
				Fill((ClientForm)form, "hébert", "gérard");
				// After this save the form stays open, so the client code and the profile button
				// are read from the saved state before Back closes it.
				Click(form, "cmdSave");
				shownCode = Field<Label>(form, "textBoxClientCode").Text;
				profileOpen = Field<ButtonXP>(form, "ultraButtonProfil").Enabled;
				Click(form, "cmdBack");
			};
			Call(new IndexForm(), "OpenForm", "SetClient");

			// Three clients exist, so the automatic code gives the new file the number 4.
			Assert.Equal("4", shownCode);
			Assert.True(profileOpen);
			Client saved = ClientManager.GetClient2(4);
			// The name is typed in lower case and stored with a capital first letter; the phone is
			// stored as digits only, "418 555-0199" becoming "4185550199".
			Assert.Equal("Hébert", saved.LastName);
			Assert.Equal("4185550199", saved.HomePhone);
		}

		[Fact]
		public void RequiredFieldLeftEmptyGetsTheFormsMessageAndNothingIsSaved()
		{
			ClientForm form = new ClientForm(true);
			Fill(form, "Hébert", "");
			Call(form, "cmdSave_Click", form, None);

			// The error label holds the required-field message read from ControlsValidation,
			// followed by a newline.
			Assert.Equal(Text(new ControlsValidation(), "errorMessageRequired") + "\n", Field<Label>(form, "labelError").Text);
			Assert.Null(form.ActiveClient);
			Assert.Equal(3, ClientManager.GetAllClients().Tables[0].Rows.Count);
		}

		[Fact]
		public void DemoCapOfFiveClientsHolds()
		{
			ClientForm form = new ClientForm(true);
			Fill(form, "Hébert", "Gérard");
			// The first two saves go from 3 to 5 clients; the third hits the demo limit, shows one
			// message and leaves the form with no active client.
			Call(form, "cmdSave_Click", form, None);
			form = new ClientForm(true);
			Fill(form, "Roy", "Marie");
			Call(form, "cmdSave_Click", form, None);
			form = new ClientForm(true);
			Fill(form, "Gagné", "Paul");
			Call(form, "cmdSave_Click", form, None);

			Assert.Equal(new[] { Text(form, "MaxAtteintVersionEval") }, Messages.ToArray());
			Assert.Null(form.ActiveClient);
			Assert.Equal(5, ClientManager.GetAllClients().Tables[0].Rows.Count);
		}

		#endregion

		#region Recherche, modification et suppression d'un client

		[Fact]
		public void ClientIsFoundWithoutAccentsAndPickedForAnAppointment()
		{
			Appointment appointment = NewAppointment(Monday.AddDays(3).AddHours(14), 1);
			AppointmentRegisterForm register = new AppointmentRegisterForm(appointment);
			// Typed in capitals and without the accent, yet the search still finds exactly one
			// client, as the formatted result text with 1 shows.
			Field<TextBox>(register, "textBoxNom").Text = "COTE";
			string result = null;
			OnDialog = form =>
			{
				result = Field<UltraGrid>(form, "ultraGridClients").Text;
				Click(form, "cmdBack");
			};
			Call(register, "cmdSearch_Click", register, None);

			Assert.Equal(string.Format(Text(new SearchClientForm(), "SearchResult"), 1), result);
			// Back returns the client chosen in the search to the appointment form's client field.
			Assert.Equal("Sophie", Field<Client>(register, "client").FirstName);
		}

		[Fact]
		public void ClientFoundIsOpenedAndEdited()
		{
			OnDialog = form =>
			{
				// The search dialog opens first, and from it Open shows the client form as a
				// second dialog; the same handler serves both and tells them apart by type.
				if (form is SearchClientForm)
				{
					// Later defers the search steps so they run on the search dialog after it has
					// been shown.
					Later(form, delegate
					{
						// Lower case and without the accent, the first name still finds client 1.
						Field<TextBox>(form, "txtFirstName").Text = "emile";
						Click(form, "cmdSearch");
						Click(form, "cmdOpenClient");
						Click(form, "cmdBack");
					});
					return;
				}
				Field<TextBox>(form, "textBoxCity").Text = "Lévis";
				Field<TextBox>(form, "textBoxComments").Text = "Allergique";
				Click(form, "cmdSave");
				Click(form, "cmdBack");
			};
			Call(new IndexForm(), "OpenForm", "SearchClient");

			Client edited = ClientManager.GetClient2(1);
			Assert.Equal("Lévis", edited.City);
			Assert.Equal("Allergique", edited.Comment.CommentString);
			// Only the city and the comment change; the last name read back is unchanged.
			Assert.Equal("Bélanger", edited.LastName);
		}

		[Fact]
		public void ClientWithAHandTypedCodeIsEditedUnderItsOwnCode()
		{
			((SystemParameters)Session.getItem("SystemParameters")).AutoGetClientCode = false;
			ClientForm form = new ClientForm(true);
			form.ActiveClient = ClientManager.GetClient2(1);
			Field<TextBox>(form, "textBoxCity").Text = "Lévis";
			Call(form, "cmdSave_Click", form, None);

			Assert.Equal("Lévis", ClientManager.GetClient2(1).City);
		}

		[Fact]
		public void ClientWithAppointmentsIsDeletedAfterTheStrongerConfirmation()
		{
			ClientForm form = new ClientForm(true);
			form.ActiveClient = ClientManager.GetClient2(2);
			Call(form, "cmdDelete_Click", form, None);

			// A client with appointments gets the stronger confirmation message; with the default
			// answer the client and its one appointment are deleted, 4 becoming 3, and the form is
			// cleared.
			Assert.Equal(new[] { Text(form, "ConfirmSupprRvMsg") }, Messages.ToArray());
			Assert.Null(ClientManager.GetClient2(2));
			Assert.Equal(3, AppointmentManager.GetTotalAppointmentCount());
			Assert.Equal("", Field<TextBox>(form, "textBoxLastName").Text);
		}

		[Fact]
		public void ClientIsKeptWhenTheDeletionIsRefused()
		{
			// Refusing the confirmation leaves the client and all four appointments in place.
			Answer = DialogResult.No;
			ClientForm form = new ClientForm(true);
			form.ActiveClient = ClientManager.GetClient2(2);
			Call(form, "cmdDelete_Click", form, None);

			Assert.Equal("Côté", ClientManager.GetClient2(2).LastName);
			Assert.Equal(4, AppointmentManager.GetTotalAppointmentCount());
		}

		#endregion

		#region Recherche de rendez-vous

		[Fact]
		public void AppointmentFoundIsOpenedAndTheAgendaJumpsToIt()
		{
			DateTime tuesday = Monday.AddDays(1).AddHours(9);
			Appointment opened = null;
			OnDialog = form =>
			{
				if (form is AppointmentRegisterForm)
				{
					opened = Field<Appointment>(form, "appointment");
					form.Close();
					return;
				}
				Later(form, delegate
				{
					Click(form, "cmdSearch");
					UltraGrid grid = Field<UltraGrid>(form, "ultraGridClients");
					// Only the row whose date equals Tuesday at 9 h is made active and selected,
					// so Open shows that appointment.
					foreach (UltraGridRow row in grid.Rows)
						if ((DateTime)row.Cells["Date"].Value == tuesday)
						{
							grid.ActiveRow = row;
							row.Selected = true;
						}
					Click(form, "cmdOpenClient");
					Click(form, "cmdBack");
				});
			};
			IndexForm index = new IndexForm();
			Call(index, "OpenForm", "SearchAppointment");

			Assert.Equal("Bélanger", opened.Client.LastName);
			DayAgenda agenda = Field<DayAgenda>(index, "dayAgenda");
			// Opening the found appointment also moves the main window's agenda to its date, time
			// and specialist.
			Assert.Equal(tuesday, agenda.SelectedDateTime);
			Assert.Equal(1, agenda.SelectedSpecialist.CodeSpecialist);
		}

		#endregion

		#region Profil du client

		/// <summary>
		/// Un groupe « Santé » de trois questions, comme ProfilBuilderForm les enregistre : oui/non
		/// obligatoire, liste de valeurs, texte libre obligatoire.
		/// </summary>
		private static void BuildQuestionnaire()
		{
			// The group number is one past the current highest and the value list number likewise,
			// so the three questions' reference to group 1 only matches when no group existed
			// before.
			QuestionGroupManager.AddQuestionGroup(QuestionGroupManager.GetMaxQuestionGroup() + 1, "Santé");
			int list = ValueListManager.GetMaxValueList() + 1;
			ValueListManager.AddValueToList(list, "A+");
			ValueListManager.AddValueToList(list, "O-");
			// The trailing flags make questions 1 and 3 required and question 2 optional; question
			// 2 points at the value list just filled with two values.
			QuestionManager.AddQuestion(1, 1, "Allergies", "Avez-vous des allergies ?", "OuiNon", 0, "", 1, true);
			QuestionManager.AddQuestion(2, 1, "Sang", "Groupe sanguin", "Lov", list, "", 2, false);
			QuestionManager.AddQuestion(3, 1, "Médicaments", "Médicaments pris", "Libre", 0, "", 3, true);
		}

		[Fact]
		public void ProfileIsFilledInAndSavedFromTheClientFile()
		{
			BuildQuestionnaire();
			string error = null;
			Response beforeValidSave = null;
			Label medication = null;
			OnDialog = form =>
			{
				ClientProfil profil = Field<ClientProfil>(form, "clientProfil");
				// The answer controls are keyed by question number; question 1's answer is a panel
				// whose first radio button is checked here.
				Hashtable answers = Field<Hashtable>(profil, "controlLink");
				((RadioButton)((Panel)answers[1]).Controls[0]).Checked = true;
				((ComboBox)answers[2]).SelectedItem = "O-";
				// The first save runs with required question 3 still empty, so it shows the error
				// and stores no response.
				Click(form, "ultraButtonEnregistrer");
				error = Field<Label>(profil, "labelErreur").Text;
				beforeValidSave = ResponseManager.GetResponse(1, 1);
				((TextBox)answers[3]).Text = "Aspirine";
				Click(form, "ultraButtonEnregistrer");
				medication = (Label)Field<Hashtable>(profil, "labelLink")[3];
				form.Close();
			};
			ClientForm client = new ClientForm(true);
			client.ActiveClient = ClientManager.GetClient2(1);
			Call(client, "ultraButtonProfil_Click", client, None);

			Assert.Equal("     *** Veuillez répondre à toutes les questions obligatoires.", error);
			Assert.Null(beforeValidSave);
			Assert.Equal(System.Drawing.Color.Black, medication.ForeColor);
			Assert.Equal("Oui", ResponseManager.GetResponse(1, 1).ResponseValue);
			Assert.Equal("O-", ResponseManager.GetResponse(1, 2).ResponseValue);
			Assert.Equal("Aspirine", ResponseManager.GetResponse(1, 3).ResponseValue);
			// Neither save shows a message box; the missing answer is reported only in the
			// profile's error label.
			Assert.Empty(Messages);
		}

		#endregion
	}
}
