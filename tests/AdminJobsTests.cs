/*
 * Drives the administration screens the way a user would, each test on its own fresh database and
 * a demo session prepared by ProgramTest. Most tests open a screen through the main window's
 * OpenForm command, whose modal dialog the message timer hands to OnDialog. Open then runs the
 * test's action on that dialog from its own message loop. Controls and handlers are reached by
 * name through Field and Call. Results are checked in the business managers, the session or files
 * on disk.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Initialization;
using Jalterio.Meltetec.Win.Utils;
using Xunit;

namespace Jalterio.Meltetec.Tests
{
	/// <summary>
	/// Les écrans d'administration : profil des clients, usagers, connexion, options, démarrage
	/// rapide, à propos, et l'assistant d'installation d'un poste client.
	/// </summary>
	public class AdminJobsTests : ProgramTest
	{
		/// <summary>
		/// Ouvre un écran par la commande du menu principal ; <paramref name="act"/> y agit, puis il est
		/// fermé. L'action passe par <see cref="ProgramTest.Later"/>, pour que les dialogues qu'elle
		/// ouvre soient servis à leur tour par <see cref="ProgramTest.OnDialog"/>.
		/// </summary>
		private void Open(string toolKey, Action<Form> act)
		{
			// Records the first modal dialog handed over, so the test can prove that OpenForm
			// really showed one.
			Form seen = null;
			OnDialog = dialog =>
			{
				seen = dialog;
				Later(dialog, delegate
				{
					// The finally block closes the dialog even when the action throws, so OpenForm
					// returns. Guard keeps the error and rethrows it when the test is disposed.
					try
					{
						act(dialog);
					}
					finally
					{
						dialog.Close();
					}
				});
			};
			// This call returns only after the screen has been closed, so the assertion below runs
			// once the action has finished.
			Call(new IndexForm(), "OpenForm", toolKey);
			Assert.NotNull(seen);
		}

		[Fact]
		public void QuestionnaireGetsGroupsAQuestionWithItsValuesAndMovesIt()
		{
			Open("QuestionBuilder", form =>
			{
				// Les deux groupes sont nommés dans la boîte de saisie.
				string[] groups = { "antécédents", "habitudes" };
				int next = 0;
				// Swapping OnDialog here sends each input box that a click opens the next name in
				// order. The two clicks below use up both entries.
				OnDialog = input => { ((InputForm)input).Value = groups[next++]; input.DialogResult = DialogResult.OK; };
				Call(form, "ultraButtonAjouterGroupe_Click", null, EventArgs.Empty);
				Call(form, "ultraButtonAjouterGroupe_Click", null, EventArgs.Empty);
				UltraTree tree = Field<UltraTree>(form, "ultraTree");
				// Selecting the first group under the root makes it the group that receives the
				// new question.
				tree.Nodes[0].Nodes[0].Selected = true;

				Call(form, "ultraButtonAjouterQuestion_Click", null, EventArgs.Empty);
				Field<TextBox>(form, "textBoxTitre").Text = "fumeur";
				Field<RichTextBox>(form, "richTextBoxEnonce").Text = "Fumez-vous ?";
				Field<ComboBox>(form, "comboBoxTypeReponse").SelectedIndex = 2;
				// The third value repeats the first. The test expects it to be refused, which
				// shows the error label and leaves two values in the list, as asserted below.
				foreach (string value in new string[] { "oui", "NON", "oui" })
				{
					Field<TextBox>(form, "textBoxValeurListe").Text = value;
					Call(form, "ultraButtonAjouterValeur_Click", null, EventArgs.Empty);
				}
				Assert.True(Field<Label>(form, "labelErreurListeValeur").Visible);
				Call(form, "ultraButtonEnregistrer_Click", null, EventArgs.Empty);

				// The question was typed as "fumeur" but is looked up as "Fumeur", and the group
				// shows as "Antécédents". The test expects the first letter to be capitalised on
				// save.
				Question question = QuestionManager.GetQuestion("Fumeur");
				Assert.Equal("Lov", question.ResponseType);
				Assert.Equal(2, ValueListManager.GetValueList(question.CodeValueList).Count);
				Assert.Equal("Antécédents", tree.SelectedNodes[0].Parent.Text);

				// « Modifier le groupe » : la question passe dans Habitudes, dans l'arbre et la base.
				Call(form, "ultraButtonModifierGroupe_Click", null, EventArgs.Empty);
				Field<ComboBox>(form, "comboBoxGroupeQuestion").SelectedItem = "Habitudes";
				Call(form, "ultraButtonEnregistrer_Click", null, EventArgs.Empty);
				// Under the root, index 1 is the second group created, Habitudes. It now holds the
				// question, and the first group is left empty.
				Assert.Equal("Fumeur", tree.Nodes[0].Nodes[1].Nodes[0].Text);
				Assert.Empty(tree.Nodes[0].Nodes[0].Nodes);
				Assert.Equal(QuestionGroupManager.GetQuestionGroup("Habitudes").CodeQuestionGroup, QuestionManager.GetQuestion("Fumeur").CodeQuestionGroup);
			});
		}

		[Fact]
		public void QuestionWithoutTypeIsRefused()
		{
			// The screen is shown without a dialog, so it is never modal and OnDialog never
			// receives it. Only the input box it opens passes through OnDialog.
			ProfilBuilderForm form = new ProfilBuilderForm();
			form.Show();
			OnDialog = input => { ((InputForm)input).Value = "Habitudes"; input.DialogResult = DialogResult.OK; };
			Call(form, "ultraButtonAjouterGroupe_Click", null, EventArgs.Empty);
			Call(form, "ultraButtonAjouterQuestion_Click", null, EventArgs.Empty);
			Field<TextBox>(form, "textBoxTitre").Text = "Sport";
			// No response type was picked, so the save must show the error and store nothing.
			Call(form, "ultraButtonEnregistrer_Click", null, EventArgs.Empty);
			Assert.True(Field<Label>(form, "labelError").Visible);
			Assert.Null(QuestionManager.GetQuestion("Sport"));
		}

		[Fact]
		public void UsersAreAddedWithinTheLicenceAndTheLastAdminStays()
		{
			// The licence count is set before the screen opens, so the grid is built with three
			// user slots.
			Session.setItem("UserCountLicence", 3);
			Open("SetUsers", form =>
			{
				UltraGrid grid = Field<UltraGrid>(form, "ultraGrid");
				// The last grid row is the empty row used for adding a user.
				UltraGridRow entry = grid.Rows[grid.Rows.Count - 1];
				entry.Cells["CodeUsager"].Value = "reception";
				entry.Cells["NomUsager"].Value = "Roy";
				entry.Cells["PrenomUsager"].Value = "Anne";
				entry.Cells["MotPasse"].Value = "rdv";
				entry.Cells["NomGroupeUsager"].Value = 2;
				// Cell values set in code raise no edit event, so the change handler is called by
				// hand to mark the row as edited.
				Call(form, "ultraGrid_CellChange", grid, null);
				Call(form, "ultraButtonSave_Click", null, EventArgs.Empty);
				Assert.True(UserManager.IsExistingUser("reception", "rdv"));
				// Deux usagers sur trois : il reste une ligne d'ajout.
				Assert.Equal(3, grid.Rows.Count);

				// Les mots de passe ne se lisent pas dans la grille, ni pendant leur saisie.
				DataGridView view = Field<DataGridView>(grid, "view");
				// The test does not rely on row order. It takes whichever of the first two rows
				// holds the new user.
				UltraGridRow saved = grid.Rows[0].Cells["CodeUsager"].Text == "reception" ? grid.Rows[0] : grid.Rows[1];
				Assert.Equal("***", view.Rows[saved.Index].Cells["MotPasse"].FormattedValue);
				// Activating the cell starts editing, which exposes the editing TextBox and its
				// masking character.
				saved.Cells["MotPasse"].Activate();
				Assert.Equal('*', ((TextBox)view.EditingControl).PasswordChar);
				view.EditingControl.Text += "2";
				Call(form, "ultraGrid_CellChange", grid, null);
				// Moving to another cell ends the edit, so the appended "2" is committed before
				// saving.
				saved.Cells["NomUsager"].Activate();
				Call(form, "ultraButtonSave_Click", null, EventArgs.Empty);
				Assert.True(UserManager.IsExistingUser("reception", "rdv2"));

				// Le seul administrateur ne peut pas être supprimé.
				grid.Rows[0].Selected = true;
				// The test expects the delete to leave the admin account in place and the grid at
				// three rows.
				Call(form, "ultraButtonDelete_Click", null, EventArgs.Empty);
				Assert.True(UserManager.IsExistingUser("admin"));
				Assert.Equal(3, grid.Rows.Count);
			});
		}

		[Fact]
		public void UserWithoutNameGetsTheRequiredFieldsMessage()
		{
			Session.setItem("UserCountLicence", 3);
			UserForm form = new UserForm();
			form.Show();
			UltraGrid grid = Field<UltraGrid>(form, "ultraGrid");
			// With one existing user, row 1 is the add row. Only the code is filled in.
			grid.Rows[1].Cells["CodeUsager"].Value = "reception";
			Call(form, "ultraGrid_CellChange", grid, null);
			Call(form, "ultraButtonSave_Click", null, EventArgs.Empty);
			Assert.False(UserManager.IsExistingUser("reception"));
			Assert.Contains((string)Field<TextDictionary>(form, "dic").Definitions["AllFields"], Field<Label>(form, "labelError").Text);
		}

		[Fact]
		public void LoginRefusesAWrongPasswordAndOpensWithTheRightOne()
		{
			Session.setItem("UserCountLicence", 3);
			LoginForm login = new LoginForm();
			login.Show();
			try
			{
				Field<TextBox>(login, "textBoxCodeUser").Text = "admin";
				Field<TextBox>(login, "textBoxPassword").Text = "faux";
				// A wrong password must show the error, clear the password box and leave User
				// null.
				Call(login, "buttonOK_Click", null, EventArgs.Empty);
				Assert.True(Field<Label>(login, "labelErrorMessage").Visible);
				Assert.Equal("", Field<TextBox>(login, "textBoxPassword").Text);
				Assert.Null(login.User);

				Field<TextBox>(login, "textBoxPassword").Text = "admin";
				Call(login, "buttonOK_Click", null, EventArgs.Empty);
				Assert.Equal(DialogResult.OK, login.DialogResult);
				Assert.Equal("Meltetec", login.User.LastName);
				// A successful login writes the user code to Config.txt in the working folder. The
				// finally block removes the file so later tests do not see it.
				Assert.Equal("admin", File.ReadAllText("Config.txt").Trim());
			}
			finally
			{
				File.Delete("Config.txt");
			}
		}

		[Fact]
		public void OptionsAreSavedAndReadBackIntoTheSession()
		{
			Open("SetParameters", form =>
			{
				// QC is the default province the screen loads before anything is changed.
				Assert.Equal("QC", Field<ComboBox>(form, "comboBoxDefaultProvince").SelectedValue);
				Field<NumericUpDown>(form, "numericUpDownMaxClient").Value = 25;
				Field<RadioButton>(form, "radioButtonNextSchedule").Checked = true;
				Field<TextBox>(form, "textBoxEnterpriseName").Text = "Clinique du Parc";
				Call(form, "buttonOK_Click", null, EventArgs.Empty);
			});
			// These checks run after Open returns, once OK has replaced the session's parameter
			// objects and saved the admin's row.
			UserParameters user = (UserParameters)Session.getItem("UserParameters");
			Assert.Equal(25, user.MaxClientResults);
			// Choosing the next-schedule option is expected to turn NextByDay off.
			Assert.False(user.NextByDay);
			Assert.Equal("QC", user.DefaultProvinceCode);
			Assert.Equal("Clinique du Parc", ((SystemParameters)Session.getItem("SystemParameters")).EnterpriseName);
			Assert.Equal(25, UserParametersManager.GetUserParameters("admin").MaxClientResults);
		}

		[Fact]
		public void QuickStartLinksOpenTheScreensTheyName()
		{
			IndexForm main = new IndexForm();
			Call(main, "OpenForm", "AssistantInitialisation");
			// The guide is shown modelessly and kept in the main window's field, so it is read
			// from there and not through OnDialog.
			QuickStartForm guide = Field<QuickStartForm>(main, "Qsf");
			Assert.True(guide.Visible);
			string[] links = { "llblSetSpecialists", "llblSetAppointmentType", "llblSetWeek", "lblSetParameters", "llblProfilBuilder", "llblSetClient", "llblSetUsers" };
			// The two arrays run in parallel: link i must open the screen of type i.
			Type[] screens = { typeof(SpecialistForm), typeof(AppointmentTypeForm), typeof(ScheduleForm), typeof(OptionsForm), typeof(ProfilBuilderForm), typeof(ClientForm), typeof(UserForm) };
			for (int i = 0; i < links.Length; i++)
			{
				Form seen = null;
				// seen is reset on each pass, so a link that opens nothing fails its own check and
				// not a later one.
				OnDialog = dialog => { seen = dialog; dialog.Close(); };
				Call(guide, "linkLabelStart_LinkClicked", Field<LinkLabel>(guide, links[i]), null);
				Assert.IsType(screens[i], seen);
			}
		}

		[Fact]
		public void AboutShowsTheEditionAndItsLimits()
		{
			Open("About", form =>
			{
				TextDictionary dic = Field<TextDictionary>(form, "dic");
				Assert.Equal(dic.Definitions["EvaluationVersion"], Field<Label>(form, "labelLicenceValue").Text);
				// The dictionary text writes line breaks as "/n". They are converted as the screen
				// does before the text is searched.
				Assert.Contains(((string)dic.Definitions["EvalMaxSpec"]).Replace("/n", "\n"), Field<RichTextBox>(form, "richTextBoxInfoLimitation").Text);
			});
		}

		[Fact]
		public void ClientSeatSetupRecordsTheServerNameAndLetsTheProgramRun()
		{
			// Le poste client n'est offert qu'au-delà d'un usager.
			Session.setItem("UserCountLicence", 3);
			// Removing any earlier state file makes the wizard start as on a first install.
			File.Delete("setupstate.gzl");
			InitApplicationForm wizard = new InitApplicationForm();
			try
			{
				wizard.Show();
				Assert.True(Field<RadioButton>(wizard, "radioMultiPosteClient").Checked);
				Call(wizard, "buttonNext_Click", null, EventArgs.Empty);
				Assert.True(Field<Panel>(wizard, "panelStep2").Visible);
				// Before the server name is given, setup is not complete and the program must not
				// run.
				Assert.False(StepState.ApplicationCanRun());

				Field<TextBox>(wizard, "textBox1").Text = "SERVEUR";
				Call(wizard, "buttonNext_Click", null, EventArgs.Empty);
				Assert.True(Field<Panel>(wizard, "panelStep4").Visible);
				Assert.True(StepState.ApplicationCanRun());
				// FromXML reads back the saved state file, so these checks confirm what was
				// written to disk.
				Assert.Equal(SetupType.Client, StepState.FromXML().SetupType);
				Assert.Equal("SERVEUR", StepState.FromXML().ServerName);
			}
			finally
			{
				wizard.Dispose();
				// The state file is deleted even on failure, so it cannot affect the next test.
				File.Delete("setupstate.gzl");
			}
		}
	}
}
