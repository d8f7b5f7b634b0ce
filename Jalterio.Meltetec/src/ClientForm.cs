/*
 * Lets the user create, edit, delete and print one client record in a window built on FrameForm.
 * Both constructors build the designer controls, then the four bottom buttons, then
 * InitializeForm, which loads the dictionary texts, the validation rules, the country and province
 * lists and the client-code mode from the session. Assigning ActiveClient fills the controls
 * through ShowClient. The Save button and the closing prompt validate, check a hand-typed code,
 * and call Save, which builds a new Client from the controls and passes it to ClientManager. The
 * field client is the shared state: null means a new record, and it decides whether Save edits or
 * adds and whether Delete removes a record or only clears the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;

namespace Jalterio.Meltetec
{
	/// <summary>
	/// Uses members of FrameForm that are not declared here: userHeader, panButtons, panelComments,
	/// minWindowHeight, AddButton and FrameForm_Resize.
	/// </summary>
	public class ClientForm : FrameForm
	{
		private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP cmdPrint;
		private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP cmdSave;
		private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP cmdBack;
		private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP cmdDelete;
		private System.Windows.Forms.Panel panelParticularites;
		private System.Windows.Forms.Panel panelTitleParticularities;
		/// <summary>
		/// Despite its name this is a Label, so the last visit date is display-only. Save reads its
		/// text back as a date.
		/// </summary>
		private System.Windows.Forms.Label textBoxLastVisit;
		private System.Windows.Forms.TextBox textBoxComments;
		private System.Windows.Forms.Label labelComments;
		private System.Windows.Forms.Label labelLastVisit;
		private System.Windows.Forms.Label labelOpeningDate;
		private System.Windows.Forms.DateTimePicker dateTimePickerOpeningDate;
		private System.Windows.Forms.CheckBox checkBoxRefPaid;
		private System.Windows.Forms.Label labelReference;
		private System.Windows.Forms.TextBox textBoxReference;
		private System.Windows.Forms.Panel panelCoordonnees;
		private System.Windows.Forms.Label labelStar3;
		private System.Windows.Forms.Panel panelTitleCoordonnees;
		private System.Windows.Forms.TextBox textBoxWorkPoste;
		private System.Windows.Forms.TextBox textBoxCellPoste;
		private System.Windows.Forms.TextBox textBoxPadgetPoste;
		private System.Windows.Forms.TextBox textBoxHomePoste;
		private System.Windows.Forms.TextBox textBoxWorkPhone;
		private System.Windows.Forms.TextBox textBoxCellPhone;
		private System.Windows.Forms.TextBox textBoxPadgetPhone;
		private System.Windows.Forms.TextBox textBoxHomePhone;
		private System.Windows.Forms.Label labelPadgetPhone;
		private System.Windows.Forms.Label labelCellPhone;
		private System.Windows.Forms.Label labelWorkPhone;
		private System.Windows.Forms.Label labelHomePhone;
		private System.Windows.Forms.Label labelCity;
		private System.Windows.Forms.Label labelPostalCode;
		private System.Windows.Forms.Label labelProvince;
		private System.Windows.Forms.Label labelAddress;
		private System.Windows.Forms.ComboBox comboBoxProvince;
		private System.Windows.Forms.TextBox textBoxPostalCode;
		private System.Windows.Forms.TextBox textBoxCity;
		private System.Windows.Forms.TextBox textBoxAddress;
		private System.Windows.Forms.Panel panelIdentification;
		private System.Windows.Forms.Label labelStar2;
		private System.Windows.Forms.Label labelStar1;
		private System.Windows.Forms.Panel panelTitleIdentification;
		private System.Windows.Forms.Label labelClientCode;
		private System.Windows.Forms.Label labelBirthDate;
		private System.Windows.Forms.Label labelFirstName;
		private System.Windows.Forms.Label labelLastName;
		private System.Windows.Forms.DateTimePicker dateTimePickerBirthDate;
		/// <summary>
		/// A Label, not a TextBox. It shows the assigned code in automatic mode. In manual mode it
		/// is hidden but still holds the typed code, and both Save and CheckManualCode read it.
		/// </summary>
		private System.Windows.Forms.Label textBoxClientCode;
		private System.Windows.Forms.TextBox textBoxFirstName;
		private System.Windows.Forms.TextBox textBoxLastName;
		private System.Windows.Forms.Label labelError;
		private System.Windows.Forms.RadioButton radioButtonMonsieur;
		private System.Windows.Forms.RadioButton radioButtonMadame;
		private System.Windows.Forms.Label labelSexe;
		private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP ultraButtonProfil;
		private System.Windows.Forms.TextBox textBoxManualCode;
		private System.Windows.Forms.Label labelStar4;
		private System.Windows.Forms.Label labelCountry;
		private System.Windows.Forms.ComboBox comboBoxCountry;
		private System.Windows.Forms.Label labelOtherRegion;
		private System.Windows.Forms.TextBox textBoxOtherRegion;
		/// <summary>
		/// Holds the localized texts for this form. Every user-visible message and caption is
		/// looked up here by key.
		/// </summary>
		private Jalterio.Meltetec.Win.Utils.TextDictionary dic;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Null while the form holds a new, unsaved record. Otherwise it is the loaded or last
		/// saved client. Save, DeleteClient, the print and profile buttons, and CheckManualCode all
		/// branch on it.
		/// </summary>
		private Jalterio.Meltetec.BusinessRules.Client client = null;
		/// <summary>
		/// Set by OnDataChanged and by the country handler. It is reset after every fill done in
		/// code, so ClientForm_Closing prompts only after the user has changed something.
		/// </summary>
		private bool dataChanged = false;

		/// <summary>
		/// These are the controls checked before saving. The manual code is added in InitializeForm
		/// only when codes are entered by hand.
		/// </summary>
		private ControlsValidation controlsValidation = new ControlsValidation();

        /// <summary>
        /// This reads the session at construction, so "SystemParameters" must already be in the
        /// session before the form is created.
        /// </summary>
        private bool autoGetClientCode = ((SystemParameters)Session.getItem("SystemParameters")).AutoGetClientCode;
		/// <summary>
		/// This is the number of clients an evaluation copy can hold; Save compares the stored
		/// client count against it.
		/// </summary>
		private int maxClientDemo = 5;

		/// <summary>
		/// Read only in InitializeForm, where it decides whether cmdDelete starts disabled.
		/// </summary>
		private bool canBeDeleted = true;
		/// <summary>
		/// Provides the English title images that SetLanguage swaps in.
		/// </summary>
		private ImagesContainer imgContainer = new ImagesContainer();
		/// <summary>
		/// Recreated in several methods before HaveProvinces is asked. Each instance is used only
		/// for that lookup.
		/// </summary>
		private Jalterio.Meltetec.BusinessRules.Countries countries; 
		/// <summary>
		/// Holds the province list currently bound to comboBoxProvince.
		/// </summary>
		private Jalterio.Meltetec.BusinessRules.Provinces provinces; 


		/// <summary>
		/// The order of calls matters. The designer controls must exist before the buttons are
		/// added, and canBeDeleted must be set before InitializeForm reads it.
		/// </summary>
		public ClientForm(bool canBeDeleted)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Creates the four bottom buttons and wires their Click handlers. InitializeForm uses
			// them as the Accept and Cancel buttons.
			ManualInitializeComponent();

			// Stored before InitializeForm runs, because that method disables cmdDelete when this
			// is false.
			this.canBeDeleted = canBeDeleted;

			InitializeForm();
		}

		/// <summary>
		/// Prefills the names for a new record. Their TextChanged events set dataChanged, but
		/// InitializeForm later resets it, so the form opens as unchanged.
		/// </summary>
		public ClientForm(string firstName,string lastName, bool canBeDeleted)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs before the names are set, in the same order as the other constructor.
			ManualInitializeComponent();

			// Set before InitializeForm so that its reset of dataChanged also covers these two
			// assignments.
			this.textBoxLastName.Text = lastName;
			this.textBoxFirstName.Text = firstName;
			// Must precede InitializeForm for the same reason as in the other constructor.
			this.canBeDeleted = canBeDeleted;

			// The validation rules are added after the names are filled. They are checked only at
			// save time.
			InitializeForm();
		}

		/// <summary>
		/// Shared setup for both constructors. It must run after ManualInitializeComponent, because
		/// it makes cmdSave and cmdBack the Accept and Cancel buttons and may disable cmdDelete.
		/// </summary>
		private void InitializeForm()
		{
			// The dictionary section is keyed by the form's full type name.
			dic = new TextDictionary(this.GetType().FullName);
			dic.LoadFromFile();

			// On an evaluation copy, the header shows the client limit, using the singular text
			// when the limit is 1.
			if(Convert.ToBoolean(Session.getItem("Demo")))
			{
				// With maxClientDemo at 5 this takes the plural branch, and the count is formatted
				// into the text.
				if(maxClientDemo == 1)
					userHeader.Comment = (string)dic.Definitions["VersionEvalTitre"];
				else
					userHeader.Comment = string.Format((string)dic.Definitions["VersionEvalTitrePluriel"],maxClientDemo);

				// Widens the header comment so the evaluation text fits.
				userHeader.CommentWidth = 370;
			}

			// The fixed height becomes the minimum window height. ShowError and HideError later
			// adjust it by the error label's height.
			this.Height = 530;

			// The base form uses minWindowHeight as its lower bound. ShowError and HideError keep
			// it in step with the error label.
			this.minWindowHeight = this.Height;

			// Calls the resize handler directly, with no sender and no event, so the layout
			// follows the height just set.
			FrameForm_Resize(null,null);


			//Ajoute les controles çà valider au controlValidation
			controlsValidation.AddControl(textBoxFirstName, labelFirstName, ControlValidationType.Required);
			// Required fields fail validation when empty. Each label passed here identifies its
			// field in the error message.
			controlsValidation.AddControl(textBoxLastName, labelLastName, ControlValidationType.Required);
			// The home phone is the only required phone. The extension boxes are checked as
			// numeric only, and their MaxLength is 4.
			controlsValidation.AddControl(textBoxHomePhone, labelHomePhone, ControlValidationType.RequiredPhoneNumber);
			// The other three phone numbers are validated only when they are filled in.
			controlsValidation.AddControl(textBoxWorkPhone, labelWorkPhone, ControlValidationType.PhoneNumber);
			controlsValidation.AddControl(textBoxPadgetPhone, labelPadgetPhone, ControlValidationType.PhoneNumber);
			controlsValidation.AddControl(textBoxCellPhone, labelCellPhone, ControlValidationType.PhoneNumber);
			// Checked against controlsValidation.CountryCode, which the save paths set just before
			// validating.
			controlsValidation.AddControl(textBoxPostalCode, labelPostalCode, ControlValidationType.PostalCode);
			// Passing no label means these extension boxes are checked but not named in the error
			// text.
			controlsValidation.AddControl(textBoxWorkPoste, null, ControlValidationType.Numeric);
			controlsValidation.AddControl(textBoxPadgetPoste, null, ControlValidationType.Numeric);
			controlsValidation.AddControl(textBoxCellPoste, null, ControlValidationType.Numeric);
			controlsValidation.AddControl(textBoxHomePoste, null, ControlValidationType.Numeric);
			
			// Import la liste de pays
			ImportCountries();

			// À partir du pays, importe la liste des provinces
			countries = new Countries();
				
			// Loads the province list for the country selected by ImportCountries, when that
			// country has one.
			if (countries.HaveProvinces(comboBoxCountry.SelectedValue.ToString()))
				ImportProvinces(comboBoxCountry.SelectedValue.ToString());

			// SetLanguage later replaces this title with the dictionary text.
			userHeader.TitleWindows = "Gestion du dossier d'un client";

			//Resize les panels en fonction du header
			ResizeForm();

			// Selecting the default country in ImportCountries raises SelectedIndexChanged, and
			// that handler sets dataChanged. It is reset here so a fresh form does not ask to save
			// on close.
			dataChanged = false;

			// Enter triggers the same path as the Save button, and Escape the same path as Back.
			// Back closes the form, which can raise the save prompt.
			this.AcceptButton = cmdSave;
			// Closing through cmdBack still goes through ClientForm_Closing.
			this.CancelButton = cmdBack;

			// The manual TextBox and the code Label sit at the same position, so only one of them
			// is shown. The star marks the manual code as required.
			labelStar4.Visible = !autoGetClientCode;
			textBoxClientCode.Visible = autoGetClientCode;
			textBoxManualCode.Visible = !autoGetClientCode;

			if(!autoGetClientCode)
			{
				// Only manual mode adds this rule, so a blank typed code blocks saving.
				controlsValidation.AddControl(textBoxManualCode, labelClientCode, ControlValidationType.Required);
				// During construction client is still null, so the manual code starts editable.
				// ShowClient makes it read-only once a record is assigned through ActiveClient.
				if(client != null)
					textBoxManualCode.ReadOnly = true;
				else
					textBoxManualCode.ReadOnly = false;
			}

			// There is no matching re-enable, so a form built with false keeps Delete disabled.
			if(!canBeDeleted)
				cmdDelete.Enabled = false;

			//Gestion du langage
			SetLanguage();
		}

		/// <summary>
		/// The buttons are placed in FrameForm's button strip through AddButton. From left to right
		/// by Location they are Save, Delete, Print and Back, and their TabIndex values 23 to 26
		/// follow that order. Print starts disabled until a client is shown.
		/// </summary>
		private void ManualInitializeComponent()
		{
			this.cmdPrint = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			this.cmdSave = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			this.cmdBack = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			this.cmdDelete = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			// 
			// cmdPrint
			// 
			this.cmdPrint.Location = new System.Drawing.Point(524, 3);
			this.cmdPrint.Name = "cmdPrint";
			this.cmdPrint.Size = new System.Drawing.Size(120, 24);
			this.cmdPrint.TabIndex = 25;
			this.cmdPrint.Text = "Im&primer";
			this.cmdPrint.Enabled = false;
			// 
			// cmdSave
			// 
			this.cmdSave.Location = new System.Drawing.Point(252, 3);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(120, 24);
			this.cmdSave.TabIndex = 23;
			this.cmdSave.Text = "&Enregistrer";
			// 
			// cmdBack
			// 
			this.cmdBack.Location = new System.Drawing.Point(660, 3);
			this.cmdBack.Name = "cmdBack";
			this.cmdBack.Size = new System.Drawing.Size(120, 24);
			this.cmdBack.TabIndex = 26;
			this.cmdBack.Text = "< Re&tour";
			// 
			// cmdDelete
			// 
			this.cmdDelete.Location = new System.Drawing.Point(388, 3);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size(120, 24);
			this.cmdDelete.TabIndex = 24;
			this.cmdDelete.Text = "&Supprimer";
			// 
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);   
			this.cmdBack.Click += new System.EventHandler(this.cmdBack_Click); 
			this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click); 
			// 
			this.AddButton(cmdBack);
			this.AddButton(cmdPrint);
			this.AddButton(cmdDelete);
			this.AddButton(cmdSave);
	
		}
		
		/// <summary>
		/// Runs last in InitializeForm, so its texts override those set by the designer and earlier
		/// in setup.
		/// </summary>
		private void SetLanguage()
		{
			// The window caption and the header title use the same dictionary key.
			this.Text = (string)dic.Definitions["ClientForm"];
			userHeader.TitleWindows = (string)dic.Definitions["ClientForm"];
			
			labelPostalCode.Text = (string)dic.Definitions["labelPostalCode"];
			radioButtonMonsieur.Text = (string)dic.Definitions["radioButtonMonsieur"];
			labelHomePhone.Text = (string)dic.Definitions["labelHomePhone"];
			labelCity.Text = (string)dic.Definitions["labelCity"];
			labelError.Text = (string)dic.Definitions["labelError"];
			labelSexe.Text = (string)dic.Definitions["labelSexe"];
			labelReference.Text = (string)dic.Definitions["labelReference"];
			checkBoxRefPaid.Text = (string)dic.Definitions["checkBoxRefPaid"];
			labelOpeningDate.Text = (string)dic.Definitions["labelOpeningDate"];
			labelBirthDate.Text = (string)dic.Definitions["labelBirthDate"];
			labelComments.Text = (string)dic.Definitions["labelComments"];
			labelAddress.Text = (string)dic.Definitions["labelAddress"];
			labelLastVisit.Text = (string)dic.Definitions["labelLastVisit"];
			labelCellPhone.Text = (string)dic.Definitions["labelCellPhone"];
			labelLastName.Text = (string)dic.Definitions["labelLastName"];
			labelStar1.Text = (string)dic.Definitions["labelStar1"];
			labelStar2.Text = (string)dic.Definitions["labelStar2"];
			labelStar3.Text = (string)dic.Definitions["labelStar3"];
			labelStar4.Text = (string)dic.Definitions["labelStar4"];
			labelFirstName.Text = (string)dic.Definitions["labelFirstName"];
			labelClientCode.Text = (string)dic.Definitions["labelClientCode"];
			labelWorkPhone.Text = (string)dic.Definitions["labelWorkPhone"];
			radioButtonMadame.Text = (string)dic.Definitions["radioButtonMadame"];
			labelPadgetPhone.Text = (string)dic.Definitions["labelPadgetPhone"];
			labelOtherRegion.Text = (string)dic.Definitions["labelOtherRegion"];
			labelCountry.Text = (string)dic.Definitions["labelCountry"];

			// Dictionary texts mark the mnemonic with '_', which becomes '&' for the button access
			// key.
			cmdPrint.Text = ((string)dic.Definitions["cmdPrint"]).Replace("_","&");
			// For example, a stored text with "_" before a letter makes that letter the access
			// key.
			cmdSave.Text = ((string)dic.Definitions["cmdSave"]).Replace("_","&");
			cmdBack.Text = ((string)dic.Definitions["cmdBack"]).Replace("_","&");
			cmdDelete.Text = ((string)dic.Definitions["cmdDelete"]).Replace("_","&");
			ultraButtonProfil.Text = ((string)dic.Definitions["ultraButtonProfil"]).Replace("_","&");
			

			// Only English has its own section title images; any other language keeps the images
			// set in the designer.
			if((string)Session.getItem("CodeLangue") == "EN")
			{
				// Both images come from imgContainer. panelTitleIdentification keeps its designer
				// image in every language.
				panelTitleParticularities.BackgroundImage = imgContainer.ImageParticulariteEn.Image;
				panelTitleCoordonnees.BackgroundImage = imgContainer.ImageContactEn.Image;
			}
		}

		/// <summary>
		/// Save is refused on validation failure. The country code is set first so the postal code
		/// and phone rules are checked against the selected country. The uniqueness check runs only
		/// when a new client's code is typed by hand.
		/// </summary>
		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			// Valide les contrôles
			controlsValidation.CountryCode = comboBoxCountry.SelectedValue.ToString();
			// ValidateControls runs every rule added in InitializeForm. When it fails,
			// ErrorMessage holds the text that ShowError displays.
			if(controlsValidation.ValidateControls())
			{
				// In manual mode textBoxClientCode holds the typed code, because
				// textBoxManualCode_TextChanged copies it there. That lets this check and Save
				// read one control in both modes.
				if(CheckManualCode())
				{
					//Enregistre l'information
					Save();
				}
			}
			else
				ShowError(controlsValidation.ErrorMessage);
		}

		/// <summary>
		/// Refuses, with the form's message, a code typed by hand for a new client when another
		/// client already has it. A saved client's code is read-only, so it is not checked.
		/// </summary>
		/// <returns>True when the client can be saved under its code.</returns>
		private bool CheckManualCode()
		{
			// This check applies only in manual mode and only to a new record.
			// ClientManager.CheckCodeClientAffiche must return true when the code is still free.
			if(!autoGetClientCode && client == null && !ClientManager.CheckCodeClientAffiche(textBoxClientCode.Text))
			{
				// Dictionary texts write line breaks as the two characters "/n", which are turned
				// into real newlines here. ShowError then sizes its label by counting them.
				ShowError(((string)dic.Definitions["DossierUnique"]).Replace("/n","\n"));
				// Returning false stops both save paths. In ClientForm_Closing it also cancels the
				// close.
				return false;
			}
			return true;
		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			// With no saved record, Delete only discards what was typed, after confirmation.
			if(client == null)
			{
				if( MessageBox.Show((string)dic.Definitions["AnnuleFormulaire"],
					(string)dic.Definitions["ConfirmSuppr"],
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The fields are cleared first, then the validation marks, then the error
					// label, so the form returns to its fresh state.
					ClearControls();
					controlsValidation.ResetControls();
					HideError();
				}
			}
			else
				// Efffacer
				DeleteClient();
			
		}

		private void cmdBack_Click(object sender, System.EventArgs e)
		{
			// Close raises Closing, so unsaved changes still get the save prompt.
			this.Close();
		}

		/// <summary>
		/// Wired to the change events of most inputs in InitializeComponent. The code Label is
		/// wired too, so typing a manual code also sets the flag through the copy.
		/// </summary>
		private void OnDataChanged(object sender, System.EventArgs e)
		{
			dataChanged = true;
		}

		/// <summary>
		/// Yes saves only if validation passes; otherwise the error is shown and the close is
		/// cancelled. Cancel keeps the form open, and No closes without saving.
		/// </summary>
		private void ClientForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Valide s'il y a eu des modifications.
			if(dataChanged)
			{
				// Présente l'interrogation.
				DialogResult resultQuit = MessageBox.Show((string)dic.Definitions["QuitMsg"],
					(string)dic.Definitions["Quit"],
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question);

				// Traitement de la réponse.
				if (resultQuit == DialogResult.Yes )
				{
					// Enregistre l'information
					controlsValidation.CountryCode = comboBoxCountry.SelectedValue.ToString();
					// The same checks as cmdSave_Click, but a failure cancels the close instead of
					// just showing the error.
					if(controlsValidation.ValidateControls())
					{
						// A duplicate manual code keeps the form open, with the message shown by
						// CheckManualCode.
						if(CheckManualCode())
							Save();
						else
							e.Cancel = true;
					}
					else
					{
						// The error is shown in the form, which stays open so the user can correct
						// it.
						ShowError(controlsValidation.ErrorMessage);
						e.Cancel = true;
					}
				}
				else if(resultQuit == DialogResult.Cancel)
					e.Cancel = true;
						
				// Sinon, on sort sans sauvegarder.
			}
		}

		/// <summary>
		/// Print is enabled only when a client is loaded, so getProfilGroup can read
		/// client.CodeClient.
		/// </summary>
		private void cmdPrint_Click(object sender, System.EventArgs e)
		{
			//Imprime la fiche client
			ClientReport report = new ClientReport(client);

			// The report gets one group per question group, in the order GetAllQuestionGroup
			// returns them.
			System.Collections.ArrayList questGroupCollection = QuestionGroupManager.GetAllQuestionGroup();

			// Each group makes its own response lookups through getProfilGroup.
			foreach(QuestionGroup questGroup in questGroupCollection)
			{
				report.AddProfilGroup(getProfilGroup(questGroup));
			}

			// The preview dialog is modal, so this handler returns only after it is closed.
			PrintingForm form = new PrintingForm(report.PrintDocument);
			form.ShowDialog();
		}

		
		private ProfilGroup getProfilGroup(QuestionGroup questGroup)
		{
			// Each group is named after the question group and holds one question-and-answer pair
			// per question.
			ProfilGroup profGroup = new ProfilGroup(questGroup.Name);

			// The questions are fetched by the group's code, and each one is then looked up
			// against the current client.
			System.Collections.ArrayList questionCollection = QuestionManager.GetQuestionsFromGroup(questGroup.CodeQuestionGroup);

			foreach(Question question in questionCollection)
			{
				// A question with no stored response prints the "ReponseNonDispo" dictionary text,
				// so every question of the group appears on the report.
				Response response = ResponseManager.GetResponse(client.CodeClient, question.CodeQuestion);						
				string respString;

				if(response != null)
					respString = response.ResponseValue;
				else
					respString = (string)dic.Definitions["ReponseNonDispo"];

				// Pairs the question statement with either the stored answer or the fallback text.
				ProfilQuestion profQuestion = new ProfilQuestion(question.QuestionStatement, respString);

				profGroup.AddQuestion(profQuestion);
			}

			return profGroup;
		}

		/// <summary>
		/// textBoxClientCode is a Label. This copy keeps it in step with the manual entry that Save
		/// reads.
		/// </summary>
		private void textBoxManualCode_TextChanged(object sender, System.EventArgs e)
		{
			// Runs on every keystroke, and also when ShowClient or ClearControls set the manual
			// box.
			textBoxClientCode.Text = textBoxManualCode.Text;			
		}

		private void ultraButtonProfil_Click(object sender, System.EventArgs e)
		{
			// The button is enabled only after a client is shown or saved, so the profile form
			// always receives a loaded record.
			ProfilForm profilForm = new ProfilForm(client);
			profilForm.ShowDialog();
		}

		// Gestion de la province en fonction du changement de pays
		private void comboBoxCountry_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The flag is set even when the Tag guard skips the rest. That is why InitializeForm
			// and ClearControls reset dataChanged afterwards.
			dataChanged = true;
			// Si se n'est pas la première utilisation et si on mets le pays avec la valeur balise
			if(comboBoxCountry.Tag == null)
			{			
				// Valider que le pays est bien sélectionné
				controlsValidation.CountryCode = comboBoxCountry.SelectedValue.ToString();
				// A fresh Countries instance is used for the province lookup and for the region
				// name.
				countries = new Countries();
				// Si le pays possède une liste de provinces, on l'affiche
				if (countries.HaveProvinces(comboBoxCountry.SelectedValue.ToString()))
				{
					// The label takes the country's own region name, followed by " :".
					labelProvince.Text = countries.GetCountry(comboBoxCountry.SelectedValue.ToString()).RegionName + " :";
					// The province label and the free-text region label share one position, so
					// exactly one pair of label and input is visible.
					labelOtherRegion.Visible = false;
					labelProvince.Visible = true;
					textBoxOtherRegion.Visible = false;
					comboBoxProvince.Visible = true;
					// Rebinds the province list and preselects the user's default province when it
					// belongs to this country.
					ImportProvinces(comboBoxCountry.SelectedValue.ToString());
				}
				// Sinon, on offre une textBox pour saisir le nom de la région
				else
				{
					// Shows the free-text region and clears it, so a region typed for the previous
					// country is not kept.
					labelOtherRegion.Visible = true;
					labelProvince.Visible = false;
					textBoxOtherRegion.Visible = true;
					comboBoxProvince.Visible = false;
					// Clearing the text does not set dataChanged, because this box has no change
					// handler.
					textBoxOtherRegion.Text = "";
				}
			}
		}

		/// <summary>
		/// Setting the client redraws every control through ShowClient. Setting null clears the
		/// form.
		/// </summary>
		public Jalterio.Meltetec.BusinessRules.Client ActiveClient
		{
			get
			{
				// Returns the record last shown or saved, or null for a new record.
				return client;
			}

			set
			{
				// Stored before ShowClient runs, because ShowPhoneNumber reads client.Country from
				// this field.
				client = value;
				// ShowClient clears the form first, so assigning null leaves an empty new record.
				ShowClient(client);
			}
		}

		/// <summary>
		/// Setting this after construction does not change cmdDelete.Enabled, because only
		/// InitializeForm reads it.
		/// </summary>
		public bool CanBeDeleted
		{
			get{return canBeDeleted;}
			set{canBeDeleted = value;}
		}

		// importe la liste des pays
		private void ImportCountries()
		{
			// Fills the country list and also sets the countries field that InitializeForm uses
			// next.
			countries = new Countries();
			// Démarre le traitement
			comboBoxCountry.Tag = "inCreation";

			// Binding is done while Tag is "inCreation", so any selection event raised by the
			// binding skips the handler's work.
			comboBoxCountry.DataSource = countries.ListCountries;
			// Binds by code: SelectedValue returns a CodeCountry and is set from one elsewhere.
			comboBoxCountry.DisplayMember = "CountryName";
			comboBoxCountry.ValueMember = "CodeCountry";
			
			// Affiche le pays sélectionné par l'utilisateur
			UserParameters user = (UserParameters)Session.getItem("UserParameters");
			// The Tag is cleared before the default country is selected, so the handler does run
			// for it and shows either the province list or the free-text region.
			comboBoxCountry.Tag = null;
			// The user's default country comes from the session. Selecting it runs the country
			// handler now that Tag is null.
			comboBoxCountry.SelectedValue = user.DefaultCountryCode;
		}

		// importe la liste des provinces en fonction du pays sélectionné
		private void ImportProvinces(string codeCountry)
		{
			// Each call builds a new list for the given country code and rebinds the combo to it.
			provinces = new Provinces(codeCountry);
			
			comboBoxProvince.DataSource = provinces.ListProvinces;
			// SelectedValue returns a CodeProvince, which Save stores as the province.
			comboBoxProvince.DisplayMember = "NomProvince";
			comboBoxProvince.ValueMember = "CodeProvince";

			UserParameters user = (UserParameters)Session.getItem("UserParameters");
			// When the user's default province is not in this country's list, the first province
			// is selected instead.
			if (provinces.GetProvince(user.DefaultProvinceCode) == null)
				comboBoxProvince.SelectedIndex = 0;
			else
				comboBoxProvince.SelectedValue = user.DefaultProvinceCode;
		}

		/// <summary>
		/// Fills every control from the record. A null client leaves the controls cleared. A
		/// default DateTime means "no date" and is shown as an unchecked picker.
		/// </summary>
		private void ShowClient(Jalterio.Meltetec.BusinessRules.Client client)
		{
			// Every call starts from the defaults. A field missing from the record therefore shows
			// the new-record default rather than the previous client's value.
			ClearControls();

			if(client != null)
			{
				// The code is written to both controls, so the value is correct whichever code
				// mode is shown.
				this.textBoxClientCode.Text = client.CodeClientAffiche;
				this.textBoxManualCode.Text = client.CodeClientAffiche;
				this.textBoxLastName.Text = client.LastName;
				this.textBoxFirstName.Text = client.FirstName;
				this.textBoxAddress.Text = client.Address;
				this.textBoxCity.Text = client.City;

				// The postal code is reformatted for the client's country before it is shown.
				this.textBoxPostalCode.Text = DataFormating.ReArrangePostalCode(client.PostalCode, client.Country);

				// Affiche le pays
				this.comboBoxCountry.SelectedValue = client.Country.ToUpper();
			

				// Affiche la province ou l'autre région (selon si le client possède un province ou non)
				if(client.Province != null)
					this.comboBoxProvince.SelectedValue = client.Province.ToUpper();
				else
				{
					// A client with no province always shows the free-text region, even when the
					// country selected just above has a province list.
					labelOtherRegion.Visible = true;
					labelProvince.Visible = false;
					textBoxOtherRegion.Visible = true;
					comboBoxProvince.Visible = false;
					this.textBoxOtherRegion.Text = client.OtherRegion;
				}

				// Each stored number is split into its number box and its extension box.
				ShowPhoneNumber(textBoxHomePhone, textBoxHomePoste, client.HomePhone);
				ShowPhoneNumber(textBoxPadgetPhone, textBoxPadgetPoste, client.PagetPhone);
				ShowPhoneNumber(textBoxWorkPhone, textBoxWorkPoste, client.OfficePhone);
				ShowPhoneNumber(textBoxCellPhone, textBoxCellPoste, client.CellPhone);

				this.textBoxReference.Text = client.Reference;
				this.checkBoxRefPaid.Checked = client.IsPaid;
				// A client without a comment shows an empty box.
				this.textBoxComments.Text = (client.Comment == null ? "" : client.Comment.CommentString);
                // A saved record's code cannot be changed. ClearControls makes it editable again.
                this.textBoxManualCode.ReadOnly = true;

				// Any gender other than "M" or "F" leaves both radios unchecked. Save still writes
				// "M" unless Féminin is checked.
				if(client.Gender == "M")
					this.radioButtonMonsieur.Checked = true;
				else if(client.Gender == "F")
					this.radioButtonMadame.Checked = true;
				else
				{
					// Both radios are unchecked explicitly, because ClearControls had checked
					// Masculin.
					this.radioButtonMonsieur.Checked = false;
					this.radioButtonMadame.Checked = false;
				}

				// The client's year-one default date leaves the picker unchecked. Save turns an
				// unchecked picker back into that default date.
				if(client.BirthDate == new DateTime())
					this.dateTimePickerBirthDate.Checked = false;
				else
				{
					// Checked is set before Value, so the picker is enabled when the date is
					// assigned.
					this.dateTimePickerBirthDate.Checked = true;
					this.dateTimePickerBirthDate.Value = client.BirthDate;
				}

				// Same rule as the birth date: a default date leaves the picker unchecked.
				if(client.OpeningAccountDate == new DateTime())
				 	this.dateTimePickerOpeningDate.Checked = false;
				else
				{
					this.dateTimePickerOpeningDate.Checked = true;
					this.dateTimePickerOpeningDate.Value = client.OpeningAccountDate;
				}

				// A default DateTime from MaxDateAppointment means the client has no appointment.
				// In that case the stored LastVisitDate is shown, if there is one.
				DateTime checkLastVisitDate = AppointmentManager.MaxDateAppointment(client.CodeClient);

				if(checkLastVisitDate != new DateTime())
				{
					// The in-memory record takes the latest appointment date. Save stores it
					// through the label text.
					client.LastVisitDate = checkLastVisitDate;
					// The leading space is only padding inside the bordered label. Save parses
					// this text back with DateTime.Parse.
					this.textBoxLastVisit.Text = " " + checkLastVisitDate.ToString("dd MMMM yyyy");
				}
				else if(client.LastVisitDate != new DateTime())
					this.textBoxLastVisit.Text = " " + client.LastVisitDate.ToString("dd MMMM yyyy");
				else
					this.textBoxLastVisit.Text = "";

				// Both buttons need a loaded client, because each passes client on to another form
				// or report.
				cmdPrint.Enabled = true;
				ultraButtonProfil.Enabled = true;
				// Filling the controls fires OnDataChanged, so the flag is reset last.
				dataChanged = false;
 			}
		}

		/// <summary>
		/// Resets the form to a new record: the user's default country and province, Masculin
		/// checked, and no dates. Print and Profil are disabled and the manual code becomes
		/// editable again.
		/// </summary>
		private void ClearControls()
		{
			// Sets both code controls to empty. In manual mode the Label is also updated through
			// textBoxManualCode_TextChanged.
			this.textBoxClientCode.Text = "";
			this.textBoxManualCode.Text = "";
			this.textBoxLastName.Text = "";
			this.textBoxFirstName.Text = "";
			this.textBoxAddress.Text = "";
			this.textBoxCity.Text = "";
			this.textBoxPostalCode.Text = "";

			//Affiche le pays sélectionné par l'utilisateur
			UserParameters user = (UserParameters)Session.getItem("UserParameters");
			// Setting the country runs the country handler, which reloads the provinces and sets
			// dataChanged. The flag is reset at the end of this method.
			this.comboBoxCountry.SelectedValue = user.DefaultCountryCode;
			// Si un liste des provinces est disponible pour ce pays, on l'affiche
			if (countries.HaveProvinces(comboBoxCountry.SelectedValue.ToString()))
				comboBoxProvince.SelectedValue = user.DefaultProvinceCode;
			// Sinon, on affiche une textBox permettant à l'utilisateur d'inscrire l'autre région
			else
			{
				// Shows the free-text region for a default country that has no province list.
				labelOtherRegion.Visible = true;
				labelProvince.Visible = false;
				textBoxOtherRegion.Visible = true;
				comboBoxProvince.Visible = false;
				this.textBoxOtherRegion.Text = "";
			}

			this.textBoxHomePhone.Text = "";
			this.textBoxHomePoste.Text = "";
			this.textBoxPadgetPhone.Text = "";
			this.textBoxPadgetPoste.Text = "";
			this.textBoxWorkPhone.Text = "";
			this.textBoxWorkPoste.Text = "";
			this.textBoxCellPhone.Text = "";
			this.textBoxCellPoste.Text = "";
			this.textBoxReference.Text = "";
			this.checkBoxRefPaid.Checked = false;
			this.textBoxComments.Text = "";
			this.radioButtonMadame.Checked = false;
			// A new record defaults to Masculin, which is also what Save writes when Féminin is
			// not checked.
			this.radioButtonMonsieur.Checked = true;
			
			this.dateTimePickerBirthDate.Checked = false;
			this.dateTimePickerOpeningDate.Checked = false;
			this.textBoxLastVisit.Text = "";
			// Reset after all the assignments above, because each of them can fire OnDataChanged.
			this.dataChanged = false;
			// Stay disabled until Save or ShowClient provides a client.
			this.ultraButtonProfil.Enabled = false;
			this.cmdPrint.Enabled = false;
			this.textBoxManualCode.ReadOnly = false;
		}

		/// <summary>
		/// Builds a new Client from the controls and either edits the existing record or adds one.
		/// On an evaluation copy, an add is allowed only while fewer than maxClientDemo clients
		/// exist; with 5, the sixth is refused.
		/// </summary>
		private void Save()
		{
			// The wait cursor stays until the end of Save. Any earlier error text is cleared
			// first.
			this.Cursor = Cursors.WaitCursor;
			HideError();

			// A comment with code 0 and empty text stands for "no comment" when the box is blank.
			Comment newComment = new Comment(0,"");
			// Only "F" or "M" is ever saved. A client loaded with another value is saved as "M"
			// unless Féminin is checked.
			string gender = "";

			//Sexe
			if(this.radioButtonMadame.Checked)
				gender = "F";
			else
				gender ="M";

			// détermine s'il y a des provinces
			countries = new Countries();
			// Empty when the country has no province list. The region text is then passed as the
			// last constructor argument instead.
			string provinceToSave;
			// Si le pays possède une liste de provinces on prend la valeur du combo province
			if (countries.HaveProvinces(comboBoxCountry.SelectedValue.ToString()))
				provinceToSave = comboBoxProvince.SelectedValue.ToString();
			// Sinon, on prend la valeur de la textBox permettant à l'utilisateur d'écrire la région
			else 
				provinceToSave = "";
			//if existing client
			if(client != null)
			{
				// Holds the code of a comment that became empty. It is deleted only after
				// EditClient, once the client record no longer carries it.
				int toDelete = 0;
				
				//Comment to save if it exists
				if(client.Comment.CodeComment == 0)
				{
					// A stored comment with code 0 means the client had none, so a new one is
					// added only if text was typed.
					if(textBoxComments.Text.Trim() != "")
					{
						newComment = CommentManager.AddComment(textBoxComments.Text);
					}
				}
				else
				{
					// A comment emptied by the user is removed after the edit rather than saved as
					// blank text.
					if(textBoxComments.Text.Trim() == "")
						toDelete = client.Comment.CodeComment;
					else
					{
						// Edits keep the existing comment code and replace only its text.
						newComment = CommentManager.EditComment(new Comment(client.Comment.CodeComment, this.textBoxComments.Text));
					}
				}

				//Edit current Client
				this.client = new Jalterio.Meltetec.BusinessRules.Client
					(	
						client.CodeClient,
						DataFormating.TransformMajName(this.textBoxLastName.Text),
						DataFormating.TransformMajName(this.textBoxFirstName.Text),
						gender,
                        (this.dateTimePickerBirthDate.Checked ? this.dateTimePickerBirthDate.Value.Date : new DateTime() ),
						this.textBoxAddress.Text,
						this.textBoxCity.Text,
						(string)comboBoxCountry.SelectedValue,
						provinceToSave,
   						DataFormating.ReArrangePostalCode(this.textBoxPostalCode.Text, client.Country),
						DataFormating.TransformTelephone(this.textBoxHomePhone.Text +"#"+ this.textBoxHomePoste.Text,((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode,(string)comboBoxCountry.SelectedValue),
						DataFormating.TransformTelephone(this.textBoxPadgetPhone.Text +"#"+ this.textBoxPadgetPoste.Text,((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode,(string)comboBoxCountry.SelectedValue),
						DataFormating.TransformTelephone(this.textBoxCellPhone.Text +"#"+ this.textBoxCellPoste.Text,((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode,(string)comboBoxCountry.SelectedValue),
						DataFormating.TransformTelephone(this.textBoxWorkPhone.Text +"#"+ this.textBoxWorkPoste.Text,((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode,(string)comboBoxCountry.SelectedValue),
						textBoxReference.Text, //tbx_reference
						checkBoxRefPaid.Checked, //cb_refPaye
						this.dateTimePickerOpeningDate.Checked ? this.dateTimePickerOpeningDate.Value : new DateTime(),
						textBoxLastVisit.Text != "" ? DateTime.Parse(this.textBoxLastVisit.Text) : new DateTime(),
						newComment,
						textBoxClientCode.Text,
						provinceToSave == "" ? textBoxOtherRegion.Text : ""
					);

				// The value EditClient returns replaces client. A null result leaves the form as a
				// new record and leads to the message shown further down.
				client = ClientManager.EditClient(client);

				// The comment is removed only after the client record no longer refers to it.
				if(toDelete != 0)
					CommentManager.DeleteComment(toDelete);

			}
			else if(!Convert.ToBoolean(Session.getItem("Demo")) ||
 				(Convert.ToBoolean(Session.getItem("Demo")) && ClientManager.GetAllClients().Tables[0].Rows.Count <maxClientDemo))
			{
				// A new client gets a comment row only when text was entered. Otherwise the code-0
				// placeholder is passed.
				if(textBoxComments.Text.Trim() != "")
					newComment = CommentManager.AddComment(textBoxComments.Text);

				//Add new Client
				this.client = new Jalterio.Meltetec.BusinessRules.Client
					(	
						0,
						DataFormating.TransformMajName(this.textBoxLastName.Text),
						DataFormating.TransformMajName(this.textBoxFirstName.Text),
						gender,
						this.dateTimePickerBirthDate.Checked ? this.dateTimePickerBirthDate.Value : new DateTime(),
						this.textBoxAddress.Text,
						this.textBoxCity.Text,
						(string)comboBoxCountry.SelectedValue,
						provinceToSave,
						DataFormating.ReArrangePostalCode(this.textBoxPostalCode.Text, this.comboBoxCountry.SelectedValue.ToString()),
						DataFormating.TransformTelephone(this.textBoxHomePhone.Text +"#"+ this.textBoxHomePoste.Text,((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode,(string)comboBoxCountry.SelectedValue),
						DataFormating.TransformTelephone(this.textBoxPadgetPhone.Text +"#"+ this.textBoxPadgetPoste.Text,((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode,(string)comboBoxCountry.SelectedValue),
						DataFormating.TransformTelephone(this.textBoxCellPhone.Text +"#"+ this.textBoxCellPoste.Text,((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode,(string)comboBoxCountry.SelectedValue),
						DataFormating.TransformTelephone(this.textBoxWorkPhone.Text +"#"+ this.textBoxWorkPoste.Text,((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode,(string)comboBoxCountry.SelectedValue),
						textBoxReference.Text,
						checkBoxRefPaid.Checked,
						this.dateTimePickerOpeningDate.Checked ? this.dateTimePickerOpeningDate.Value : new DateTime(),
						textBoxLastVisit.Text != "" ? DateTime.Parse(this.textBoxLastVisit.Text) : new DateTime(),
						newComment,
						textBoxClientCode.Text, //codeClientAffiche
						provinceToSave == "" ? textBoxOtherRegion.Text : "" // otherRegion
					);
				
				//Save
				client = ClientManager.AddClient(client);

				//Show the dossier
				this.ShowClient(client);

			}
			else if(Convert.ToBoolean(Session.getItem("Demo")) && ClientManager.GetAllClients().Tables[0].Rows.Count == maxClientDemo)
			{
				// Shown when the evaluation copy already holds exactly maxClientDemo clients.
				// client stays null in that case.
				MessageBox.Show(((string)dic.Definitions["MaxAtteintVersionEval"]).Replace("/n","\n"),
					(string)dic.Definitions["NoSave"],
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}

			// After a successful add or edit, Print and Profil become available and the code is
			// locked.
			if(client != null)
			{
				cmdPrint.Enabled = true;
				ultraButtonProfil.Enabled = true;
				textBoxManualCode.ReadOnly = true;
			}

			//Concurrency test
			if(client == null && (int)Session.getItem("UserCountLicence") != 1)
			{
				// Shown when no client came back from the save and the session licence count is
				// not 1.
				MessageBox.Show((string)dic.Definitions["ConcurMsg"],
					(string)dic.Definitions["NoSave"],
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			
				// Resets the form to a new record.
				ClearControls(); 
			}
			
			// Réduit le code postal de 7 à 6 dans le cas des clients américains
			if((comboBoxCountry.SelectedValue.ToString() != "CA") && (((string)textBoxPostalCode.Text).Length == 7))			
			{
					// For a country other than "CA", a 7-character postal code loses its last
					// character, leaving 6.
					textBoxPostalCode.Text = ((string)textBoxPostalCode.Text).Substring(0, (((string)textBoxPostalCode.Text).Length - 1));
			}			
						
			// Whatever branch ran, the cursor is restored here.
			this.Cursor = Cursors.Default;
			// Whatever the outcome, the form counts as unchanged after a save attempt.
			dataChanged= false;
		}

		/// <summary>
		/// With no client, this only resets the form. ClientManager.CheckClientToDelete decides
		/// which confirmation text is shown. Answering No leaves the record untouched.
		/// </summary>
		private void DeleteClient()
		{
			// With no client this method only clears the form through the three calls at its end.
			if(client != null)
			{
				// The comment reference is kept because client is set to null before this method
				// ends.
				Comment newComment = client.Comment;

				if(!ClientManager.CheckClientToDelete(client.CodeClient))
				{
					if( MessageBox.Show(((string)dic.Definitions["ConfirmSupprRvMsg"]).Replace("/n","\n"),
						(string)dic.Definitions["ConfirmSuppr"],
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question) == DialogResult.No)
						return;
				}
					else if( MessageBox.Show((string)dic.Definitions["ConfirmSupprMsg"],
						(string)dic.Definitions["ConfirmSuppr"],
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question) == DialogResult.No)
					return;

				//Delete Client
				this.Cursor = Cursors.WaitCursor;

				// The client is deleted first. The comment is deleted afterwards, so the client
				// never points to a missing comment.
				ClientManager.DeleteClient(client.CodeClient);

				// The comment is deleted after the client, using the reference taken before client
				// is cleared.
				if(newComment != null && newComment.CodeComment != 0)
					CommentManager.DeleteComment(newComment.CodeComment);

				// With client null the form is back to a new record, and ClearControls then
				// disables Print and Profil.
				this.client = null;
				this.Cursor = Cursors.Default;
			}

			// These run for both cases, so the form always ends empty, without validation marks or
			// an error.
			ClearControls(); 
			controlsValidation.ResetControls();
			HideError();
		}

		//Affiche les numéros de téléphone
		private void ShowPhoneNumber(TextBox txtPhoneNumber, TextBox txtExtNumber, string phoneNumber)
		{
			// A missing or blank number empties both boxes and skips the reformatting.
			if(phoneNumber == null || phoneNumber.Trim() == "")
			{
				txtPhoneNumber.Text = "";
				txtExtNumber.Text = "";
				return;
			}

			// Reformatting uses the client's country, so client must be set before this is called.
			phoneNumber = DataFormating.ReArrangeTelephone(phoneNumber,((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode, client.Country );

			// Stored numbers use '#' between the number and the extension, the same form Save
			// builds. For example, "X#12" gives "X" and "12", and a value without '#' leaves the
			// extension box empty.
			string[] numbers = phoneNumber.Split('#');

			if(numbers.Length > 1)
			{
				txtPhoneNumber.Text = numbers[0].Trim();
				txtExtNumber.Text = numbers[1].Trim();
			}
			else
			{
				txtPhoneNumber.Text = numbers[0].Trim() ;
				txtExtNumber.Text = "";
			}
		}

		/// <summary>
		/// The window height, its maximum and minWindowHeight all move by the same amount as the
		/// label, so the panels below keep their place relative to the bottom.
		/// </summary>
		private void ShowError(string error)
		{
			if(!labelError.Visible)
			{
				// On first display, 2 pixels are added for the gap above panelIdentification.
				// MaximumSize is raised before Height because the form clamps Height to
				// MaximumSize.
				this.MaximumSize = new Size(this.Width, this.Height + 2); 
				this.Height += 2; 
				this.panelIdentification.Top += 2;
			}
			
			//Resize the error label
			int height = labelError.Height;
			// The error label is 15 pixels per line break plus 3. For example, a message with two
			// '\n' gives 2 * 15 + 3 = 33 pixels, and a one-line message gives 3.
			labelError.Height = (error.Split('\n').Length - 1) * 15 + 3;
			
			// When the label grows, the cap is lifted first and the new height becomes the
			// minimum. When it shrinks, the minimum drops and the cap follows the smaller height.
			if(labelError.Height - height > 0)
			{
				this.MaximumSize = new Size(this.Width, this.Height + (labelError.Height - height)); 
				this.Height+= labelError.Height - height;
				this.minWindowHeight = this.Height;
			}
			else
			{
				this.minWindowHeight += labelError.Height - height;
				this.Height+= labelError.Height - height;
				this.MaximumSize = new Size(this.Width, this.Height); 
			}

			// Made visible before the panels move. The next call therefore skips the first-display
			// 2-pixel step.
			labelError.Visible = true;
			// The panels are re-chained below the error label with the same 2-pixel gaps that
			// ResizeForm uses.
			this.panelIdentification.Top += labelError.Height - height;
			// Positions are recomputed from panelIdentification rather than shifted, so repeated
			// calls never accumulate errors.
			this.panelCoordonnees.Top = panelIdentification.Top + panelIdentification.Height + 2;
			this.panelParticularites.Top = panelCoordonnees.Top + panelCoordonnees.Height + 2;
			
			// The text is set last, after the label already has the height computed for this
			// message.
			labelError.Text = error;
		}

		/// <summary>
		/// Reverses ShowError: it removes the label height plus the 2-pixel gap from the window,
		/// its minimum and the panels. Calling it when no error is shown only clears the text.
		/// </summary>
		private void HideError()
		{
			// Example: a label 33 pixels high removes 33 + 2 = 35 pixels from the window height,
			// from minWindowHeight and from panelIdentification.Top.
			if(labelError.Visible)
			{
				this.minWindowHeight -= labelError.Height + 2;
				
				this.Height -= labelError.Height + 2;
				this.MaximumSize = new Size(this.Width, this.Height); 
			
				this.panelIdentification.Top -= labelError.Height + 2;

				this.panelCoordonnees.Top = panelIdentification.Top + panelIdentification.Height + 2;
				this.panelParticularites.Top = panelCoordonnees.Top + panelCoordonnees.Height + 2;
				// Resetting to 0 lets the next ShowError measure its growth from zero, matching
				// the designer's initial height.
				labelError.Height = 0;
				labelError.Visible = false; 
			}

			labelError.Text = "";
		}

		/// <summary>
		/// Stacks the three panels under the header with 2-pixel gaps. The header height can change
		/// when the evaluation comment is set.
		/// </summary>
		private void ResizeForm()
		{
			// Example: with a header ending at 111, the panels get tops of 113, then 113 + 96 + 2
			// = 211, then 211 + 147 + 2 = 360, which matches the designer locations.
			this.panelIdentification.Top = this.userHeader.Height + userHeader.Top + 2;
			this.panelCoordonnees.Top = panelIdentification.Top + panelIdentification.Height + 2;
			this.panelParticularites.Top = panelCoordonnees.Top + panelCoordonnees.Height + 2;
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ClientForm));
			this.panelParticularites = new System.Windows.Forms.Panel();
			this.panelTitleParticularities = new System.Windows.Forms.Panel();
			this.textBoxLastVisit = new System.Windows.Forms.Label();
			this.textBoxComments = new System.Windows.Forms.TextBox();
			this.labelComments = new System.Windows.Forms.Label();
			this.labelLastVisit = new System.Windows.Forms.Label();
			this.labelOpeningDate = new System.Windows.Forms.Label();
			this.dateTimePickerOpeningDate = new System.Windows.Forms.DateTimePicker();
			this.checkBoxRefPaid = new System.Windows.Forms.CheckBox();
			this.labelReference = new System.Windows.Forms.Label();
			this.textBoxReference = new System.Windows.Forms.TextBox();
			this.panelCoordonnees = new System.Windows.Forms.Panel();
			this.comboBoxCountry = new System.Windows.Forms.ComboBox();
			this.labelCountry = new System.Windows.Forms.Label();
			this.labelStar3 = new System.Windows.Forms.Label();
			this.panelTitleCoordonnees = new System.Windows.Forms.Panel();
			this.textBoxWorkPoste = new System.Windows.Forms.TextBox();
			this.textBoxCellPoste = new System.Windows.Forms.TextBox();
			this.textBoxPadgetPoste = new System.Windows.Forms.TextBox();
			this.textBoxHomePoste = new System.Windows.Forms.TextBox();
			this.textBoxWorkPhone = new System.Windows.Forms.TextBox();
			this.textBoxCellPhone = new System.Windows.Forms.TextBox();
			this.textBoxPadgetPhone = new System.Windows.Forms.TextBox();
			this.textBoxHomePhone = new System.Windows.Forms.TextBox();
			this.labelPadgetPhone = new System.Windows.Forms.Label();
			this.labelCellPhone = new System.Windows.Forms.Label();
			this.labelWorkPhone = new System.Windows.Forms.Label();
			this.labelHomePhone = new System.Windows.Forms.Label();
			this.labelCity = new System.Windows.Forms.Label();
			this.labelPostalCode = new System.Windows.Forms.Label();
			this.labelProvince = new System.Windows.Forms.Label();
			this.labelAddress = new System.Windows.Forms.Label();
			this.comboBoxProvince = new System.Windows.Forms.ComboBox();
			this.textBoxPostalCode = new System.Windows.Forms.TextBox();
			this.textBoxCity = new System.Windows.Forms.TextBox();
			this.textBoxAddress = new System.Windows.Forms.TextBox();
			this.labelOtherRegion = new System.Windows.Forms.Label();
			this.textBoxOtherRegion = new System.Windows.Forms.TextBox();
			this.panelIdentification = new System.Windows.Forms.Panel();
			this.labelStar4 = new System.Windows.Forms.Label();
			this.textBoxManualCode = new System.Windows.Forms.TextBox();
			this.ultraButtonProfil = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			this.labelSexe = new System.Windows.Forms.Label();
			this.radioButtonMonsieur = new System.Windows.Forms.RadioButton();
			this.radioButtonMadame = new System.Windows.Forms.RadioButton();
			this.labelStar2 = new System.Windows.Forms.Label();
			this.labelStar1 = new System.Windows.Forms.Label();
			this.panelTitleIdentification = new System.Windows.Forms.Panel();
			this.labelClientCode = new System.Windows.Forms.Label();
			this.labelBirthDate = new System.Windows.Forms.Label();
			this.labelFirstName = new System.Windows.Forms.Label();
			this.labelLastName = new System.Windows.Forms.Label();
			this.dateTimePickerBirthDate = new System.Windows.Forms.DateTimePicker();
			this.textBoxClientCode = new System.Windows.Forms.Label();
			this.textBoxFirstName = new System.Windows.Forms.TextBox();
			this.textBoxLastName = new System.Windows.Forms.TextBox();
			this.labelError = new System.Windows.Forms.Label();
			this.panelParticularites.SuspendLayout();
			this.panelCoordonnees.SuspendLayout();
			this.panelIdentification.SuspendLayout();
			this.SuspendLayout();
			// 
			// panButtons
			// 
			this.panButtons.Location = new System.Drawing.Point(2, 532);
			this.panButtons.Name = "panButtons";
			this.panButtons.Size = new System.Drawing.Size(790, 32);
			this.panButtons.TabIndex = 4;
			// 
			// panelComments
			// 
			this.panelComments.Location = new System.Drawing.Point(2, 426);
			this.panelComments.Name = "panelComments";
			this.panelComments.Size = new System.Drawing.Size(790, 104);
			// 
			// labelComment
			// 
			this.labelComment.Name = "labelComment";
			// 
			// textBoxComment
			// 
			this.textBoxComment.Name = "textBoxComment";
			this.textBoxComment.Size = new System.Drawing.Size(774, 64);
			// 
			// userHeader
			// 
			this.userHeader.Name = "userHeader";
			this.userHeader.Size = new System.Drawing.Size(790, 109);
			// 
			// userBottom
			// 
			this.userBottom.Location = new System.Drawing.Point(2, 551);
			this.userBottom.Name = "userBottom";
			this.userBottom.Size = new System.Drawing.Size(791, 15);
			// 
			// panelParticularites
			// 
			this.panelParticularites.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(226)), ((System.Byte)(226)));
			this.panelParticularites.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelParticularites.Controls.Add(this.panelTitleParticularities);
			this.panelParticularites.Controls.Add(this.textBoxLastVisit);
			this.panelParticularites.Controls.Add(this.textBoxComments);
			this.panelParticularites.Controls.Add(this.labelComments);
			this.panelParticularites.Controls.Add(this.labelLastVisit);
			this.panelParticularites.Controls.Add(this.labelOpeningDate);
			this.panelParticularites.Controls.Add(this.dateTimePickerOpeningDate);
			this.panelParticularites.Controls.Add(this.checkBoxRefPaid);
			this.panelParticularites.Controls.Add(this.labelReference);
			this.panelParticularites.Controls.Add(this.textBoxReference);
			this.panelParticularites.Location = new System.Drawing.Point(2, 360);
			this.panelParticularites.Name = "panelParticularites";
			this.panelParticularites.Size = new System.Drawing.Size(790, 100);
			this.panelParticularites.TabIndex = 3;
			// 
			// panelTitleParticularities
			// 
			this.panelTitleParticularities.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelTitleParticularities.BackgroundImage")));
			this.panelTitleParticularities.Location = new System.Drawing.Point(0, 0);
			this.panelTitleParticularities.Name = "panelTitleParticularities";
			this.panelTitleParticularities.Size = new System.Drawing.Size(29, 128);
			this.panelTitleParticularities.TabIndex = 31;
			// 
			// textBoxLastVisit
			// 
			this.textBoxLastVisit.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.textBoxLastVisit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxLastVisit.Location = new System.Drawing.Point(199, 62);
			this.textBoxLastVisit.Name = "textBoxLastVisit";
			this.textBoxLastVisit.Size = new System.Drawing.Size(152, 20);
			this.textBoxLastVisit.TabIndex = 21;
			this.textBoxLastVisit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxComments
			// 
			this.textBoxComments.Location = new System.Drawing.Point(450, 28);
			this.textBoxComments.MaxLength = 7500;
			this.textBoxComments.Multiline = true;
			this.textBoxComments.Name = "textBoxComments";
			this.textBoxComments.Size = new System.Drawing.Size(302, 54);
			this.textBoxComments.TabIndex = 22;
			this.textBoxComments.Text = "";
			this.textBoxComments.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// labelComments
			// 
			this.labelComments.Location = new System.Drawing.Point(450, 10);
			this.labelComments.Name = "labelComments";
			this.labelComments.Size = new System.Drawing.Size(150, 14);
			this.labelComments.TabIndex = 21;
			this.labelComments.Text = "Commentaires  :";
			// 
			// labelLastVisit
			// 
			this.labelLastVisit.Location = new System.Drawing.Point(49, 65);
			this.labelLastVisit.Name = "labelLastVisit";
			this.labelLastVisit.Size = new System.Drawing.Size(150, 14);
			this.labelLastVisit.TabIndex = 20;
			this.labelLastVisit.Text = "Dernière visite :";
			// 
			// labelOpeningDate
			// 
			this.labelOpeningDate.Location = new System.Drawing.Point(49, 39);
			this.labelOpeningDate.Name = "labelOpeningDate";
			this.labelOpeningDate.Size = new System.Drawing.Size(150, 14);
			this.labelOpeningDate.TabIndex = 18;
			this.labelOpeningDate.Text = "Ouverture du dossier :";
			// 
			// dateTimePickerOpeningDate
			// 
			this.dateTimePickerOpeningDate.Checked = false;
			this.dateTimePickerOpeningDate.Location = new System.Drawing.Point(199, 36);
			this.dateTimePickerOpeningDate.Name = "dateTimePickerOpeningDate";
			this.dateTimePickerOpeningDate.ShowCheckBox = true;
			this.dateTimePickerOpeningDate.Size = new System.Drawing.Size(152, 20);
			this.dateTimePickerOpeningDate.TabIndex = 20;
			this.dateTimePickerOpeningDate.ValueChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// checkBoxRefPaid
			// 
			this.checkBoxRefPaid.Location = new System.Drawing.Point(360, 11);
			this.checkBoxRefPaid.Name = "checkBoxRefPaid";
			this.checkBoxRefPaid.Size = new System.Drawing.Size(56, 24);
			this.checkBoxRefPaid.TabIndex = 19;
			this.checkBoxRefPaid.Text = "Payé";
			this.checkBoxRefPaid.CheckedChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// labelReference
			// 
			this.labelReference.Location = new System.Drawing.Point(49, 14);
			this.labelReference.Name = "labelReference";
			this.labelReference.Size = new System.Drawing.Size(150, 14);
			this.labelReference.TabIndex = 4;
			this.labelReference.Text = "Référé par  :";
			// 
			// textBoxReference
			// 
			this.textBoxReference.Location = new System.Drawing.Point(199, 11);
			this.textBoxReference.MaxLength = 100;
			this.textBoxReference.Name = "textBoxReference";
			this.textBoxReference.Size = new System.Drawing.Size(152, 20);
			this.textBoxReference.TabIndex = 18;
			this.textBoxReference.Text = "";
			this.textBoxReference.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// panelCoordonnees
			// 
			this.panelCoordonnees.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(226)), ((System.Byte)(226)));
			this.panelCoordonnees.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelCoordonnees.Controls.Add(this.comboBoxCountry);
			this.panelCoordonnees.Controls.Add(this.labelCountry);
			this.panelCoordonnees.Controls.Add(this.labelStar3);
			this.panelCoordonnees.Controls.Add(this.panelTitleCoordonnees);
			this.panelCoordonnees.Controls.Add(this.textBoxWorkPoste);
			this.panelCoordonnees.Controls.Add(this.textBoxCellPoste);
			this.panelCoordonnees.Controls.Add(this.textBoxPadgetPoste);
			this.panelCoordonnees.Controls.Add(this.textBoxHomePoste);
			this.panelCoordonnees.Controls.Add(this.textBoxWorkPhone);
			this.panelCoordonnees.Controls.Add(this.textBoxCellPhone);
			this.panelCoordonnees.Controls.Add(this.textBoxPadgetPhone);
			this.panelCoordonnees.Controls.Add(this.textBoxHomePhone);
			this.panelCoordonnees.Controls.Add(this.labelPadgetPhone);
			this.panelCoordonnees.Controls.Add(this.labelCellPhone);
			this.panelCoordonnees.Controls.Add(this.labelWorkPhone);
			this.panelCoordonnees.Controls.Add(this.labelHomePhone);
			this.panelCoordonnees.Controls.Add(this.labelCity);
			this.panelCoordonnees.Controls.Add(this.labelPostalCode);
			this.panelCoordonnees.Controls.Add(this.labelProvince);
			this.panelCoordonnees.Controls.Add(this.labelAddress);
			this.panelCoordonnees.Controls.Add(this.comboBoxProvince);
			this.panelCoordonnees.Controls.Add(this.textBoxPostalCode);
			this.panelCoordonnees.Controls.Add(this.textBoxCity);
			this.panelCoordonnees.Controls.Add(this.textBoxAddress);
			this.panelCoordonnees.Controls.Add(this.labelOtherRegion);
			this.panelCoordonnees.Controls.Add(this.textBoxOtherRegion);
			this.panelCoordonnees.Location = new System.Drawing.Point(2, 211);
			this.panelCoordonnees.Name = "panelCoordonnees";
			this.panelCoordonnees.Size = new System.Drawing.Size(790, 147);
			this.panelCoordonnees.TabIndex = 2;
			// 
			// comboBoxCountry
			// 
			this.comboBoxCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCountry.Location = new System.Drawing.Point(199, 86);
			this.comboBoxCountry.Name = "comboBoxCountry";
			this.comboBoxCountry.Size = new System.Drawing.Size(152, 21);
			this.comboBoxCountry.TabIndex = 9;
			this.comboBoxCountry.SelectedIndexChanged +=new EventHandler(comboBoxCountry_SelectedIndexChanged);
			// 
			// comboBoxProvince
			// 
			this.comboBoxProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxProvince.Location = new System.Drawing.Point(199, 112);
			this.comboBoxProvince.Name = "comboBoxProvince";
			this.comboBoxProvince.Size = new System.Drawing.Size(152, 21);
			this.comboBoxProvince.TabIndex = 10;
			this.comboBoxProvince.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// labelCountry
			// 
			this.labelCountry.Location = new System.Drawing.Point(48, 88);
			this.labelCountry.Name = "labelCountry";
			this.labelCountry.Size = new System.Drawing.Size(150, 14);
			this.labelCountry.TabIndex = 36;
			this.labelCountry.Text = "Pays :";
			// 
			// labelStar3
			// 
			this.labelStar3.Location = new System.Drawing.Point(439, 16);
			this.labelStar3.Name = "labelStar3";
			this.labelStar3.Size = new System.Drawing.Size(8, 8);
			this.labelStar3.TabIndex = 35;
			this.labelStar3.Text = "*";
			// 
			// panelTitleCoordonnees
			// 
			this.panelTitleCoordonnees.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelTitleCoordonnees.BackgroundImage")));
			this.panelTitleCoordonnees.Location = new System.Drawing.Point(0, 0);
			this.panelTitleCoordonnees.Name = "panelTitleCoordonnees";
			this.panelTitleCoordonnees.Size = new System.Drawing.Size(29, 144);
			this.panelTitleCoordonnees.TabIndex = 31;
			// 
			// textBoxWorkPoste
			// 
			this.textBoxWorkPoste.Location = new System.Drawing.Point(712, 86);
			this.textBoxWorkPoste.MaxLength = 4;
			this.textBoxWorkPoste.Name = "textBoxWorkPoste";
			this.textBoxWorkPoste.Size = new System.Drawing.Size(40, 20);
			this.textBoxWorkPoste.TabIndex = 18;
			this.textBoxWorkPoste.Text = "";
			this.textBoxWorkPoste.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// textBoxCellPoste
			// 
			this.textBoxCellPoste.Location = new System.Drawing.Point(712, 61);
			this.textBoxCellPoste.MaxLength = 4;
			this.textBoxCellPoste.Name = "textBoxCellPoste";
			this.textBoxCellPoste.Size = new System.Drawing.Size(40, 20);
			this.textBoxCellPoste.TabIndex = 16;
			this.textBoxCellPoste.Text = "";
			this.textBoxCellPoste.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// textBoxPadgetPoste
			// 
			this.textBoxPadgetPoste.Location = new System.Drawing.Point(712, 36);
			this.textBoxPadgetPoste.MaxLength = 4;
			this.textBoxPadgetPoste.Name = "textBoxPadgetPoste";
			this.textBoxPadgetPoste.Size = new System.Drawing.Size(40, 20);
			this.textBoxPadgetPoste.TabIndex = 14;
			this.textBoxPadgetPoste.Text = "";
			this.textBoxPadgetPoste.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// textBoxHomePoste
			// 
			this.textBoxHomePoste.Location = new System.Drawing.Point(712, 11);
			this.textBoxHomePoste.MaxLength = 4;
			this.textBoxHomePoste.Name = "textBoxHomePoste";
			this.textBoxHomePoste.Size = new System.Drawing.Size(40, 20);
			this.textBoxHomePoste.TabIndex = 12;
			this.textBoxHomePoste.Text = "";
			this.textBoxHomePoste.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// textBoxWorkPhone
			// 
			this.textBoxWorkPhone.Location = new System.Drawing.Point(600, 86);
			this.textBoxWorkPhone.MaxLength = 25;
			this.textBoxWorkPhone.Name = "textBoxWorkPhone";
			this.textBoxWorkPhone.Size = new System.Drawing.Size(112, 20);
			this.textBoxWorkPhone.TabIndex = 17;
			this.textBoxWorkPhone.Text = "";
			this.textBoxWorkPhone.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// textBoxCellPhone
			// 
			this.textBoxCellPhone.Location = new System.Drawing.Point(600, 61);
			this.textBoxCellPhone.MaxLength = 25;
			this.textBoxCellPhone.Name = "textBoxCellPhone";
			this.textBoxCellPhone.Size = new System.Drawing.Size(112, 20);
			this.textBoxCellPhone.TabIndex = 15;
			this.textBoxCellPhone.Text = "";
			this.textBoxCellPhone.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// textBoxPadgetPhone
			// 
			this.textBoxPadgetPhone.Location = new System.Drawing.Point(600, 36);
			this.textBoxPadgetPhone.MaxLength = 25;
			this.textBoxPadgetPhone.Name = "textBoxPadgetPhone";
			this.textBoxPadgetPhone.Size = new System.Drawing.Size(112, 20);
			this.textBoxPadgetPhone.TabIndex = 13;
			this.textBoxPadgetPhone.Text = "";
			this.textBoxPadgetPhone.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// textBoxHomePhone
			// 
			this.textBoxHomePhone.Location = new System.Drawing.Point(600, 11);
			this.textBoxHomePhone.MaxLength = 25;
			this.textBoxHomePhone.Name = "textBoxHomePhone";
			this.textBoxHomePhone.Size = new System.Drawing.Size(112, 20);
			this.textBoxHomePhone.TabIndex = 11;
			this.textBoxHomePhone.Text = "";
			this.textBoxHomePhone.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// labelPadgetPhone
			// 
			this.labelPadgetPhone.Location = new System.Drawing.Point(450, 39);
			this.labelPadgetPhone.Name = "labelPadgetPhone";
			this.labelPadgetPhone.Size = new System.Drawing.Size(150, 14);
			this.labelPadgetPhone.TabIndex = 11;
			this.labelPadgetPhone.Text = "Téléphone (téléavertisseur) :";
			// 
			// labelCellPhone
			// 
			this.labelCellPhone.Location = new System.Drawing.Point(450, 64);
			this.labelCellPhone.Name = "labelCellPhone";
			this.labelCellPhone.Size = new System.Drawing.Size(150, 14);
			this.labelCellPhone.TabIndex = 10;
			this.labelCellPhone.Text = "Téléphone (cellulaire) :";
			// 
			// labelWorkPhone
			// 
			this.labelWorkPhone.Location = new System.Drawing.Point(450, 89);
			this.labelWorkPhone.Name = "labelWorkPhone";
			this.labelWorkPhone.Size = new System.Drawing.Size(150, 14);
			this.labelWorkPhone.TabIndex = 9;
			this.labelWorkPhone.Text = "Téléphone (bureau) :";
			// 
			// labelHomePhone
			// 
			this.labelHomePhone.Location = new System.Drawing.Point(450, 14);
			this.labelHomePhone.Name = "labelHomePhone";
			this.labelHomePhone.Size = new System.Drawing.Size(150, 14);
			this.labelHomePhone.TabIndex = 8;
			this.labelHomePhone.Text = "Téléphone (résidence) :";
			// 
			// labelCity
			// 
			this.labelCity.Location = new System.Drawing.Point(49, 39);
			this.labelCity.Name = "labelCity";
			this.labelCity.Size = new System.Drawing.Size(150, 14);
			this.labelCity.TabIndex = 7;
			this.labelCity.Text = "Ville :";
			// 
			// labelPostalCode
			// 
			this.labelPostalCode.Location = new System.Drawing.Point(49, 64);
			this.labelPostalCode.Name = "labelPostalCode";
			this.labelPostalCode.Size = new System.Drawing.Size(150, 14);
			this.labelPostalCode.TabIndex = 6;
			this.labelPostalCode.Text = "Code postal :";
			// 
			// labelProvince
			// 
			this.labelProvince.Location = new System.Drawing.Point(49, 112);
			this.labelProvince.Name = "labelProvince";
			this.labelProvince.Size = new System.Drawing.Size(150, 14);
			this.labelProvince.TabIndex = 5;
			this.labelProvince.Text = "Province :";
			// 
			// labelAddress
			// 
			this.labelAddress.Location = new System.Drawing.Point(49, 14);
			this.labelAddress.Name = "labelAddress";
			this.labelAddress.Size = new System.Drawing.Size(150, 14);
			this.labelAddress.TabIndex = 4;
			this.labelAddress.Text = "Adresse :";
			// 
			// textBoxPostalCode
			// 
			this.textBoxPostalCode.Location = new System.Drawing.Point(199, 61);
			this.textBoxPostalCode.MaxLength = 7;
			this.textBoxPostalCode.Name = "textBoxPostalCode";
			this.textBoxPostalCode.Size = new System.Drawing.Size(152, 20);
			this.textBoxPostalCode.TabIndex = 8;
			this.textBoxPostalCode.Text = "";
			this.textBoxPostalCode.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// textBoxCity
			// 
			this.textBoxCity.Location = new System.Drawing.Point(199, 36);
			this.textBoxCity.MaxLength = 25;
			this.textBoxCity.Name = "textBoxCity";
			this.textBoxCity.Size = new System.Drawing.Size(152, 20);
			this.textBoxCity.TabIndex = 7;
			this.textBoxCity.Text = "";
			this.textBoxCity.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// textBoxAddress
			// 
			this.textBoxAddress.Location = new System.Drawing.Point(199, 11);
			this.textBoxAddress.MaxLength = 50;
			this.textBoxAddress.Name = "textBoxAddress";
			this.textBoxAddress.Size = new System.Drawing.Size(152, 20);
			this.textBoxAddress.TabIndex = 6;
			this.textBoxAddress.Text = "";
			this.textBoxAddress.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// labelOtherRegion
			// 
			this.labelOtherRegion.Location = new System.Drawing.Point(49, 112);
			this.labelOtherRegion.Name = "labelOtherRegion";
			this.labelOtherRegion.Size = new System.Drawing.Size(150, 14);
			this.labelOtherRegion.TabIndex = 38;
			this.labelOtherRegion.Text = "Région :";
			// 
			// textBoxOtherRegion
			// 
			this.textBoxOtherRegion.Location = new System.Drawing.Point(199, 112);
			this.textBoxOtherRegion.Name = "textBoxOtherRegion";
			this.textBoxOtherRegion.Size = new System.Drawing.Size(152, 20);
			this.textBoxOtherRegion.TabIndex = 10;
			this.textBoxOtherRegion.Text = "";
			// 
			// panelIdentification
			// 
			this.panelIdentification.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(226)), ((System.Byte)(226)));
			this.panelIdentification.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelIdentification.Controls.Add(this.labelStar4);
			this.panelIdentification.Controls.Add(this.textBoxManualCode);
			this.panelIdentification.Controls.Add(this.ultraButtonProfil);
			this.panelIdentification.Controls.Add(this.labelSexe);
			this.panelIdentification.Controls.Add(this.radioButtonMonsieur);
			this.panelIdentification.Controls.Add(this.radioButtonMadame);
			this.panelIdentification.Controls.Add(this.labelStar2);
			this.panelIdentification.Controls.Add(this.labelStar1);
			this.panelIdentification.Controls.Add(this.panelTitleIdentification);
			this.panelIdentification.Controls.Add(this.labelClientCode);
			this.panelIdentification.Controls.Add(this.labelBirthDate);
			this.panelIdentification.Controls.Add(this.labelFirstName);
			this.panelIdentification.Controls.Add(this.labelLastName);
			this.panelIdentification.Controls.Add(this.dateTimePickerBirthDate);
			this.panelIdentification.Controls.Add(this.textBoxClientCode);
			this.panelIdentification.Controls.Add(this.textBoxFirstName);
			this.panelIdentification.Controls.Add(this.textBoxLastName);
			this.panelIdentification.Location = new System.Drawing.Point(2, 113);
			this.panelIdentification.Name = "panelIdentification";
			this.panelIdentification.Size = new System.Drawing.Size(790, 96);
			this.panelIdentification.TabIndex = 1;
			// 
			// labelStar4
			// 
			this.labelStar4.Location = new System.Drawing.Point(39, 16);
			this.labelStar4.Name = "labelStar4";
			this.labelStar4.Size = new System.Drawing.Size(8, 8);
			this.labelStar4.TabIndex = 39;
			this.labelStar4.Text = "*";
			// 
			// textBoxManualCode
			// 
			this.textBoxManualCode.Location = new System.Drawing.Point(271, 11);
			this.textBoxManualCode.MaxLength = 20;
			this.textBoxManualCode.Name = "textBoxManualCode";
			this.textBoxManualCode.Size = new System.Drawing.Size(80, 20);
			this.textBoxManualCode.TabIndex = 0;
			this.textBoxManualCode.Text = "";
			this.textBoxManualCode.TextChanged += new System.EventHandler(this.textBoxManualCode_TextChanged);
			// 
			// ultraButtonProfil
			// 
			this.ultraButtonProfil.BackColor = System.Drawing.Color.FromArgb(0,226,226,226);
			this.ultraButtonProfil.DefaultScheme = true;
			this.ultraButtonProfil.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ultraButtonProfil.Enabled = false;
			this.ultraButtonProfil.Hint = "";
			this.ultraButtonProfil.Location = new System.Drawing.Point(648, 65);
			this.ultraButtonProfil.Name = "ultraButtonProfil";
			this.ultraButtonProfil.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.ultraButtonProfil.Size = new System.Drawing.Size(104, 22);
			this.ultraButtonProfil.TabIndex = 5;
			this.ultraButtonProfil.Text = "Pro&fil";
			this.ultraButtonProfil.Click += new System.EventHandler(this.ultraButtonProfil_Click);
			// 
			// labelSexe
			// 
			this.labelSexe.Location = new System.Drawing.Point(450, 14);
			this.labelSexe.Name = "labelSexe";
			this.labelSexe.Size = new System.Drawing.Size(102, 14);
			this.labelSexe.TabIndex = 36;
			this.labelSexe.Text = "Sexe :";
			// 
			// radioButtonMonsieur
			// 
			this.radioButtonMonsieur.Checked = true;
			this.radioButtonMonsieur.Location = new System.Drawing.Point(600, 14);
			this.radioButtonMonsieur.Name = "radioButtonMonsieur";
			this.radioButtonMonsieur.Size = new System.Drawing.Size(80, 14);
			this.radioButtonMonsieur.TabIndex = 2;
			this.radioButtonMonsieur.TabStop = true;
			this.radioButtonMonsieur.Text = " Masculin";
			this.radioButtonMonsieur.CheckedChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// radioButtonMadame
			// 
			this.radioButtonMadame.Location = new System.Drawing.Point(687, 14);
			this.radioButtonMadame.Name = "radioButtonMadame";
			this.radioButtonMadame.Size = new System.Drawing.Size(80, 14);
			this.radioButtonMadame.TabIndex = 3;
			this.radioButtonMadame.Text = " Féminin";
			this.radioButtonMadame.CheckedChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// labelStar2
			// 
			this.labelStar2.Location = new System.Drawing.Point(39, 66);
			this.labelStar2.Name = "labelStar2";
			this.labelStar2.Size = new System.Drawing.Size(8, 8);
			this.labelStar2.TabIndex = 33;
			this.labelStar2.Text = "*";
			// 
			// labelStar1
			// 
			this.labelStar1.Location = new System.Drawing.Point(39, 41);
			this.labelStar1.Name = "labelStar1";
			this.labelStar1.Size = new System.Drawing.Size(8, 8);
			this.labelStar1.TabIndex = 32;
			this.labelStar1.Text = "*";
			// 
			// panelTitleIdentification
			// 
			this.panelTitleIdentification.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelTitleIdentification.BackgroundImage")));
			this.panelTitleIdentification.Location = new System.Drawing.Point(0, 0);
			this.panelTitleIdentification.Name = "panelTitleIdentification";
			this.panelTitleIdentification.Size = new System.Drawing.Size(29, 110);
			this.panelTitleIdentification.TabIndex = 31;
			// 
			// labelClientCode
			// 
			this.labelClientCode.Location = new System.Drawing.Point(49, 14);
			this.labelClientCode.Name = "labelClientCode";
			this.labelClientCode.Size = new System.Drawing.Size(150, 14);
			this.labelClientCode.TabIndex = 9;
			this.labelClientCode.Text = "Code Dossier :";
			// 
			// labelBirthDate
			// 
			this.labelBirthDate.Location = new System.Drawing.Point(450, 39);
			this.labelBirthDate.Name = "labelBirthDate";
			this.labelBirthDate.Size = new System.Drawing.Size(150, 14);
			this.labelBirthDate.TabIndex = 8;
			this.labelBirthDate.Text = "Date de naissance :";
			// 
			// labelFirstName
			// 
			this.labelFirstName.Location = new System.Drawing.Point(49, 64);
			this.labelFirstName.Name = "labelFirstName";
			this.labelFirstName.Size = new System.Drawing.Size(150, 14);
			this.labelFirstName.TabIndex = 7;
			this.labelFirstName.Text = "Prénom :";
			// 
			// labelLastName
			// 
			this.labelLastName.Location = new System.Drawing.Point(49, 39);
			this.labelLastName.Name = "labelLastName";
			this.labelLastName.Size = new System.Drawing.Size(150, 14);
			this.labelLastName.TabIndex = 6;
			this.labelLastName.Text = "Nom :";
			// 
			// dateTimePickerBirthDate
			// 
			this.dateTimePickerBirthDate.Checked = false;
			this.dateTimePickerBirthDate.Location = new System.Drawing.Point(600, 37);
			this.dateTimePickerBirthDate.Name = "dateTimePickerBirthDate";
			this.dateTimePickerBirthDate.ShowCheckBox = true;
			this.dateTimePickerBirthDate.Size = new System.Drawing.Size(152, 20);
			this.dateTimePickerBirthDate.TabIndex = 4;
			this.dateTimePickerBirthDate.ValueChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// textBoxClientCode
			// 
			this.textBoxClientCode.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.textBoxClientCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxClientCode.Location = new System.Drawing.Point(271, 11);
			this.textBoxClientCode.Name = "textBoxClientCode";
			this.textBoxClientCode.Size = new System.Drawing.Size(80, 20);
			this.textBoxClientCode.TabIndex = 4;
			this.textBoxClientCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.textBoxClientCode.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// textBoxFirstName
			// 
			this.textBoxFirstName.Location = new System.Drawing.Point(199, 61);
			this.textBoxFirstName.MaxLength = 50;
			this.textBoxFirstName.Name = "textBoxFirstName";
			this.textBoxFirstName.Size = new System.Drawing.Size(152, 20);
			this.textBoxFirstName.TabIndex = 1;
			this.textBoxFirstName.Text = "";
			this.textBoxFirstName.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// textBoxLastName
			// 
			this.textBoxLastName.Location = new System.Drawing.Point(199, 36);
			this.textBoxLastName.MaxLength = 50;
			this.textBoxLastName.Name = "textBoxLastName";
			this.textBoxLastName.Size = new System.Drawing.Size(152, 20);
			this.textBoxLastName.TabIndex = 0;
			this.textBoxLastName.Text = "";
			this.textBoxLastName.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// labelError
			// 
			this.labelError.BackColor = System.Drawing.Color.White;
			this.labelError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelError.ForeColor = System.Drawing.Color.Red;
			this.labelError.Location = new System.Drawing.Point(2, 113);
			this.labelError.Name = "labelError";
			this.labelError.Size = new System.Drawing.Size(790, 0);
			this.labelError.TabIndex = 38;
			this.labelError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelError.Visible = false;
			// 
			// ClientForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.ClientSize = new System.Drawing.Size(794, 550);
			this.Controls.Add(this.panelParticularites);
			this.Controls.Add(this.panelCoordonnees);
			this.Controls.Add(this.panelIdentification);
			this.Controls.Add(this.labelError);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ClientForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Gestion du dossier d\'un client";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ClientForm_Closing);
			this.Controls.SetChildIndex(this.labelError, 0);
			this.Controls.SetChildIndex(this.userBottom, 0);
			this.Controls.SetChildIndex(this.userHeader, 0);
			this.Controls.SetChildIndex(this.panButtons, 0);
			this.Controls.SetChildIndex(this.panelComments, 0);
			this.Controls.SetChildIndex(this.panelIdentification, 0);
			this.Controls.SetChildIndex(this.panelCoordonnees, 0);
			this.Controls.SetChildIndex(this.panelParticularites, 0);
			this.panelParticularites.ResumeLayout(false);
			this.panelCoordonnees.ResumeLayout(false);
			this.panelIdentification.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// components is disposed only when it was created. Base disposal always runs, whatever the
		/// value of disposing.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


	}
}
