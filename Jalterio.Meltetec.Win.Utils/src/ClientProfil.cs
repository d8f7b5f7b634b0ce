using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Jalterio.Meltetec.BusinessRules;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// User control displaying and editing the profil of a client.
	/// </summary>
	public class ClientProfil : UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private Panel panelGroupHeader;
		private Label labelErreur;
		private Panel panelGeneral;

		private Client client;				
		private bool editMode;
		private TextDictionary dic;

		// used to create the profil
		private SizableLabel label;		
		private TextBox textBox;				
		private ComboBox comboBox;
		private Panel panel;
		private RadioButton radioButtonYes;
		private Label labelPrecisionEnonceBleu;
		private Label labelPrecisionEnonceEtoile;
		private RadioButton radioButtonNo;
			
		// this hashtable keeps track of all the labels in the profil
		// it is used to remove the blue color to statement which had no result before.
		private Hashtable labelLink = new Hashtable();

		// this hashtable keeps track of the control in the profil and
		// the question they answer			
		private Hashtable controlLink = new Hashtable();
		
		// this hashtable keeps track of all the blue colored 
		// statements which had no answer
		private Hashtable blueStatementLink = new Hashtable();	
			

		/// <summary>
		/// Function called to instantiate the object
		/// </summary>
		/// <param name="currentClient">The client whom you have to load his profil</param>
		public ClientProfil(Client currentClient)
		{
			InitializeComponent();

			dic = new TextDictionary(this.GetType().FullName);
			dic.LoadFromFile();
			// The error label is visible after InitializeComponent, so this hides it and moves
			// panelGeneral up by its height plus 2 (top 32 becomes -2) before the profil sets the
			// control height.
			hideError();
			client = currentClient;
			createProfil();
			// Setting default values on the radio buttons, combo boxes and text boxes raises their
			// change events, which set editMode, so the flag is cleared only after the profil is
			// built.
			editMode = false;

			this.setLanguage();
		}


		/// <summary> 
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ClientProfil));
			this.labelErreur = new System.Windows.Forms.Label();
			this.panelGeneral = new System.Windows.Forms.Panel();
			this.labelPrecisionEnonceEtoile = new System.Windows.Forms.Label();
			this.labelPrecisionEnonceBleu = new System.Windows.Forms.Label();
			this.panelGroupHeader = new System.Windows.Forms.Panel();
			this.panelGeneral.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelErreur
			// 
			this.labelErreur.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.labelErreur.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelErreur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.labelErreur.ForeColor = System.Drawing.Color.Red;
			this.labelErreur.Location = new System.Drawing.Point(0, 0);
			this.labelErreur.Name = "labelErreur";
			this.labelErreur.Size = new System.Drawing.Size(720, 32);
			this.labelErreur.TabIndex = 25;
			this.labelErreur.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelGeneral
			// 
			this.panelGeneral.Controls.Add(this.labelPrecisionEnonceEtoile);
			this.panelGeneral.Controls.Add(this.labelPrecisionEnonceBleu);
			this.panelGeneral.Controls.Add(this.panelGroupHeader);
			this.panelGeneral.Location = new System.Drawing.Point(0, 32);
			this.panelGeneral.Name = "panelGeneral";
			this.panelGeneral.Size = new System.Drawing.Size(720, 368);
			this.panelGeneral.TabIndex = 26;
			// 
			// labelPrecisionEnonceEtoile
			// 
			this.labelPrecisionEnonceEtoile.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.labelPrecisionEnonceEtoile.Location = new System.Drawing.Point(4, 24);
			this.labelPrecisionEnonceEtoile.Name = "labelPrecisionEnonceEtoile";
			this.labelPrecisionEnonceEtoile.Size = new System.Drawing.Size(708, 16);
			this.labelPrecisionEnonceEtoile.TabIndex = 12;
			this.labelPrecisionEnonceEtoile.Text = "Les questions marquées par une étoile (*) indiquent que la réponse à cette questi" +
				"on est obligatoire.";
			// 
			// labelPrecisionEnonceBleu
			// 
			this.labelPrecisionEnonceBleu.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.labelPrecisionEnonceBleu.Location = new System.Drawing.Point(4, 8);
			this.labelPrecisionEnonceBleu.Name = "labelPrecisionEnonceBleu";
			this.labelPrecisionEnonceBleu.Size = new System.Drawing.Size(708, 20);
			this.labelPrecisionEnonceBleu.TabIndex = 7;
			this.labelPrecisionEnonceBleu.Text = "Les questions en bleu indiquent que le client n\'y a pas encore répondu.";
			// 
			// panelGroupHeader
			// 
			this.panelGroupHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelGroupHeader.BackgroundImage")));
			this.panelGroupHeader.Location = new System.Drawing.Point(0, 48);
			this.panelGroupHeader.Name = "panelGroupHeader";
			this.panelGroupHeader.Size = new System.Drawing.Size(720, 20);
			this.panelGroupHeader.TabIndex = 6;
			this.panelGroupHeader.Visible = false;
			// 
			// ClientProfil
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(226)), ((System.Byte)(226)));
			this.Controls.Add(this.panelGeneral);
			this.Controls.Add(this.labelErreur);
			this.Name = "ClientProfil";
			this.Size = new System.Drawing.Size(720, 400);
			this.panelGeneral.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Set the text label according to the selected language.
		/// </summary>
		private void setLanguage()
		{
			// A missing dictionary key gives null text, which leaves the label empty.
			this.labelPrecisionEnonceBleu.Text = dic.Definitions["labelPrecisionEnonceBleu"] as string;
			this.labelPrecisionEnonceEtoile.Text = dic.Definitions["labelPrecisionEnonceEtoile"] as string;
		}


		/// <summary>
		/// Function called to create the profil screen.
		/// </summary>
		private void createProfil()
		{
			// checks whether at least one group holds questions
			bool hasQuestion = false;
			// All groups are scanned, and a single group with questions is enough to build the
			// full profil.
			foreach (QuestionGroup itemGroup in QuestionGroupManager.GetAllQuestionGroup())
			{
				if (QuestionManager.GetQuestionsFromGroup(itemGroup.CodeQuestionGroup).Count != 0)
				{
					hasQuestion = true;
				}
			}

			if (!hasQuestion)
			{
				// is called when no question exist in database				
				labelPrecisionEnonceEtoile.Visible = false;
				labelPrecisionEnonceBleu.Visible = false;
				// With no questions, only a header bar with the translated message is shown, and
				// no controls are registered, so validation passes and saving does nothing.
				createRedPannel(0, 40, 5, 3, panelGroupHeader.Width - 10, dic.Definitions["NoProfilMsg"] as string);
			}
			else
			{
				createBlankProfil();

				// Saved answers are loaded only when the client has at least one response row.
				if (ResponseManager.GetResponseFromClient(client.CodeClient).Tables[0].Rows.Count != 0)
				{
					// fills the profil if there has already been entered something
					this.fillProfil();				
				}
			}
		}


		/// <summary>
		/// Indicate if the form was modified
		/// </summary>
		public bool EditMode()
		{
			// Returns the modified flag set by the control change events.
			if (editMode)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Indicate if all mandatory questions are answered.
		/// </summary>
		public bool IsValidProfil()
		{
			if (validateProfil())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Function called to create an empty profil according to the questions found in database.
		/// </summary>
		private void createBlankProfil()
		{
			int labelYPosition = 50;
			int panelYPosition = 65;
			QuestionGroup questionGroup;
			Question question;
			ValueList valueList;
			foreach (QuestionGroup itemGroup in QuestionGroupManager.GetAllQuestionGroup())
			{
				questionGroup = itemGroup;
				if (QuestionManager.GetQuestionsFromGroup(questionGroup.CodeQuestionGroup).Count != 0)
				{
					createRedPannel(0, panelYPosition, 3, 3, 200, questionGroup.Name);
					panelYPosition += 30;
					labelYPosition = panelYPosition;
					// create label for each question.
					// unanswered statements are colored blue
					foreach (object itemQuestion in QuestionManager.GetQuestionsFromGroup(questionGroup.CodeQuestionGroup))
					{
						question = itemQuestion as Question;						
						if (question.MandatoryResponse == true)
						{						
							// The asterisk goes on the same row as the statement, to its left.
							label = new SizableLabel();
							label.Location = new Point(20, labelYPosition);
							label.Width = 8;
							label.Text = "*";
							panelGeneral.Controls.Add(label);
						}

						label = new SizableLabel();
						label.Location = new Point(35, labelYPosition);
						label.Width = 450;
						label.Text = question.QuestionStatement;						
						label.Font = new Font("Verdana", 8);
						if (ResponseManager.GetResponse(client.CodeClient, question.CodeQuestion) == null)
						{
							label.ForeColor = Color.FromArgb(14, 92, 171);
							// Hashtable.Add throws on a duplicate key, so a question code may
							// appear only once across all groups. labelLink and controlLink have
							// the same rule.
							blueStatementLink.Add(question.CodeQuestion, label);
						}
						labelLink.Add(question.CodeQuestion, label);	
						panelGeneral.Controls.Add(label);

						// A response type other than these three gets a label but no control. It
						// is then never filled, validated or saved.
						switch (question.ResponseType)
						{	
							case "OuiNon":
								panel = new Panel();
								// The panel starts 12 pixels above the row, so radio buttons
								// placed at y 15 inside it end up 3 pixels below the statement's
								// top.
								panel.Location = new Point(485, labelYPosition - 12);
								panel.Width = 120;
								panel.Height = 40;

								radioButtonYes = new RadioButton();
								radioButtonYes.Location = new Point(15, 15);
								radioButtonYes.Text = dic.Definitions["Oui"] as string;
								radioButtonYes.Width = 45;
								radioButtonYes.Height = 16;
								radioButtonYes.CheckedChanged += new EventHandler(radioButtonYes_CheckedChanged);
								
								radioButtonNo = new RadioButton();
								radioButtonNo.Location = new Point(70, 15);
								radioButtonNo.Text = dic.Definitions["Non"] as string;
								radioButtonNo.Width = 45;
								radioButtonNo.Height = 16;
								radioButtonNo.CheckedChanged += new EventHandler(radioButtonNo_CheckedChanged);

								// Default values are compared with the translated yes/no texts, so
								// defaults and stored answers must use the same dictionary
								// wording.
								if (question.DefaultValue == (dic.Definitions["Oui"] as string))
								{
									radioButtonYes.Checked = true;
								}
								else if (question.DefaultValue == (dic.Definitions["Non"] as string))
								{
									radioButtonNo.Checked = true;
								}

								// Yes is added before No, so Controls[0] is always Yes and
								// Controls[1] is No. fillProfil, SaveOrUpdateProfil and
								// validateProfil depend on this order.
								panel.Controls.AddRange(new Control[] { radioButtonYes, radioButtonNo });

								controlLink.Add(question.CodeQuestion, panel);
								panelGeneral.Controls.Add(panel);
								break;

							case "Lov":
								comboBox = new ComboBox();
								comboBox.Location = new Point(500, labelYPosition);
								comboBox.Width = 200;
								comboBox.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
								// The "Select" entry sits at index 0 and means no answer. Saving
								// and validation treat SelectedIndex <= 0 as empty.
								comboBox.Items.Add(dic.Definitions["Select"] as string);
								// add all possible value in combobox							
								foreach (object itemValue in ValueListManager.GetValueList(question.CodeValueList))
								{
									valueList = itemValue as ValueList;
									comboBox.Items.Add(valueList.ValueOfList);
								}
								// If the default value matches no item, nothing is selected and
								// the question counts as unanswered.
								comboBox.SelectedItem = question.DefaultValue;
								comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
								
								controlLink.Add(question.CodeQuestion, comboBox);
								panelGeneral.Controls.Add(comboBox);
								break;

							case "Libre":
								textBox = new TextBox();
								textBox.Location = new Point(500, labelYPosition);
								textBox.Width = 200;
								textBox.MaxLength = 100;
								textBox.Text = question.DefaultValue;
								textBox.TextChanged += new EventHandler(textBox_TextChanged);								

								controlLink.Add(question.CodeQuestion, textBox);
								panelGeneral.Controls.Add(textBox);
								break;
						}
						// labelYPosition is the y index of the next thing to be painted. 
						// therefore, when making a new question, we should look down a bit	
						labelYPosition = label.Bottom + 20;
						panelYPosition = labelYPosition;
					}										
				}
			}			
			// The panel and control heights come from the last row position, so the control grows
			// with the number of questions.
			panelGeneral.Height = panelYPosition;
			this.Height = panelGeneral.Height;
		}


		/// <summary>
		/// Function called to fill the profil with a client response
		/// </summary>
		private void fillProfil()
		{
			int key;
			Control control;
			System.Data.DataRow[] row;
			System.Data.DataSet dataSet = ResponseManager.GetResponseFromClient(client.CodeClient);
			
			// Hashtable enumeration order is not defined, so questions are handled in no
			// particular order.
			foreach (System.Collections.DictionaryEntry itemHash in controlLink)
			{
				key = Convert.ToInt32(itemHash.Key);
				control = itemHash.Value as Control;
				if (ResponseManager.GetResponse(client.CodeClient, Convert.ToInt32(itemHash.Key)) != null)
				{
					// A stored response exists for this key, so row[0] is expected to be present.
					// The filter is built from the integer key.
					row = dataSet.Tables[0].Select("CodeQuestion = " + key);
					// The switch matches on the exact type name, so a subclass of these controls
					// would match no case.
					switch (control.GetType().ToString())
					{
						case "System.Windows.Forms.TextBox":
							control.Text = row[0]["Valeur"].ToString();							
							break;
						case "System.Windows.Forms.Panel":
							// Any stored value other than the translated yes text checks No.
							if (row[0]["Valeur"].ToString() == (dic.Definitions["Oui"] as string))
							{
								((control as Panel).Controls[0] as RadioButton).Checked = true;
							}
                            else
							{
								((control as Panel).Controls[1] as RadioButton).Checked = true;
							}
							break;
						case "System.Windows.Forms.ComboBox":
							(control as ComboBox).SelectedItem = row[0]["Valeur"];
							break;
					}
				}
			}
		}

		/// <summary>
		/// This function is called when validating the update of the profil.
		/// </summary>
		public void SaveProfil()
		{
			// validate the input before storing into database
            bool valid = this.validateProfil();
			if (valid == false)
			{
				this.showError(dic.Definitions["AnswerAllQuestMsg"] as string);
			}
			else
			{
				this.hideError();
				this.SaveOrUpdateProfil();
			}
		}

		/// <summary>
		/// Save or update the profile
		/// </summary>
		public void SaveOrUpdateProfil()
		{			
			// The flag is cleared before the database calls, so a failure partway still leaves the
			// form marked as unmodified.
			editMode = false;
			int key;
			Control control;
			string value = "";

			foreach (System.Collections.DictionaryEntry itemHash in controlLink)
			{
				key = Convert.ToInt32(itemHash.Key);
				control = itemHash.Value as Control;
				switch (control.GetType().ToString())
				{
					case "System.Windows.Forms.TextBox":
						value = (control as TextBox).Text.Trim();
						break;
					case "System.Windows.Forms.Panel":						
						if (((control as Panel).Controls[0] as RadioButton).Checked)
						{
							value = dic.Definitions["Oui"] as string;
						}
						else if (((control as Panel).Controls[1] as RadioButton).Checked)
						{
							value = dic.Definitions["Non"] as string;
						}
						else
						{
							value = "";
						}
						break;
					case "System.Windows.Forms.ComboBox":
						// The placeholder or no selection saves as an empty value, which deletes
						// any stored response.
						value = ((control as ComboBox).SelectedIndex <= 0) ? "" : (control as ComboBox).SelectedItem.ToString();
						break;
				}
				// Add when there is a value and no stored response, update when both exist, and
				// delete when the value is empty and a response is stored. An empty value with no
				// stored response changes nothing.
				if (ResponseManager.GetResponse(client.CodeClient, key) == null &&
					value != "")
				{
					ResponseManager.AddResponse(
						client.CodeClient,
						key,
						value);
				}
				else if (ResponseManager.GetResponse(client.CodeClient, key) != null &&
					value != "")
				{
					ResponseManager.EditResponse(
						client.CodeClient,
						key,
						value);
				}
				else if (ResponseManager.GetResponse(client.CodeClient, key) != null &&
					value == "")
				{
					ResponseManager.DeleteResponse(client.CodeClient, key);
				}				
					
				// remove blue color from associated statement
				if (value != "" && blueStatementLink.ContainsKey(key))
				{
					(labelLink[key] as Label).ForeColor = Color.Black;
				}
			}
		}

		/// <summary>
		/// Check that mandatory question are answered
		/// </summary>
		/// <returns>
		/// A booelan if the profile is valid or not
		/// </returns>
		private bool validateProfil()
		{
			bool valid = true;
			Control control;
			foreach (System.Collections.DictionaryEntry itemHash in controlLink)
			{
				control = itemHash.Value as Control;
				// Only mandatory questions are checked, and the loop returns at the first
				// unanswered one.
				if (QuestionManager.GetQuestion(Convert.ToInt32(itemHash.Key)).MandatoryResponse == true)
				{
					switch (control.GetType().ToString())
					{
						case "System.Windows.Forms.TextBox":
							// A text answer of only spaces counts as empty, matching the trimmed
							// value that is saved.
							valid = ((control as TextBox).Text.Trim() == "") ? false : true;
							break;
						case "System.Windows.Forms.Panel":
                            // A yes/no question is answered when either button is checked.
                            if (!((control as Panel).Controls[0] as RadioButton).Checked && !((control as Panel).Controls[1] as RadioButton).Checked)
							{
								valid = false;
							}
                            else
							{
								valid = true;
							}							
							break;
						case "System.Windows.Forms.ComboBox":
							valid = ((control as ComboBox).SelectedIndex <= 0) ? false : true;
							break;
					}
					if (valid == false)
					{
						return false;
					}
				}
			}			
			return true;
		}

		/// <summary>
		/// Function called to add a header panel holding a label to the profil.
		/// </summary>
		/// <param name="pannelX">The x index of the panel</param>
		/// <param name="pannelY">The y index of the panel</param>
		/// <param name="labelX">The x index of the label</param>
		/// <param name="labelY">The y index of the label</param>
		/// <param name="labelWidth">The width of the label</param>
		/// <param name="labelText">The text assigned to the label</param>
		private void createRedPannel(
			int pannelX, 
			int pannelY,
			int labelX, 
			int labelY, 
			int labelWidth, 
			string labelText)
		{
			// This replaces the shared panel and label fields. Callers keep no reference to the
			// header.
			panel = new Panel();
			panel.Location = new Point(pannelX, pannelY);
			panel.Height =  panelGroupHeader.Height;
			panel.Width = panelGroupHeader.Width;
			// The header reuses the hidden designer panel's size and background image as a
			// template.
			panel.BackgroundImage = panelGroupHeader.BackgroundImage;

			label = new SizableLabel();
			label.Location = new Point(labelX, labelY);
			label.Width = labelWidth;			
			label.BackColor = Color.Transparent;
			label.ForeColor = Color.WhiteSmoke;
			label.Font = new Font("Verdana", 9, FontStyle.Bold);
			label.Text = labelText;

			panel.Controls.Add(label);
			panelGeneral.Controls.Add(panel);
		}

		/// <summary>
		/// Call to display an error message
		/// </summary>
		/// <param name="message">The message to diplay</param>
		private void showError(string message)
		{
			// The layout shift is applied only when the label turns visible, so repeated errors
			// replace the text without moving the panel again. hideError undoes the same label
			// height plus 2.
			if (labelErreur.Visible == false)
			{
				labelErreur.Visible = true;
				panelGeneral.Top = panelGeneral.Top + labelErreur.Height + 2;
				this.Height = this.Height + labelErreur.Height + 2;
			}			
			labelErreur.Text = "     *** " + message;
		}

		/// <summary>
		/// Function to hide an error to a user
		/// </summary>
		private void hideError()
		{
			// The shift is reversed only when the label was visible, so calling this twice does
			// not move the panel twice.
			if (labelErreur.Visible == true)
			{
				labelErreur.Visible = false;
				panelGeneral.Top = panelGeneral.Top - labelErreur.Height - 2;
				this.Height = this.Height - labelErreur.Height - 2;
			}	
			labelErreur.Text = "";
		}


		// the 'editMode' is set to true when an modification is made
		#region Modificiation event to control

		/// <summary>
		/// function called when modifying the current choice
		/// </summary>
		private void radioButtonYes_CheckedChanged(object sender, EventArgs e)
		{
			// Any change to an answer marks the form as modified until the next save.
			editMode = true;
		}

		private void radioButtonNo_CheckedChanged(object sender, EventArgs e)
		{
			editMode = true;
		}

		/// <summary>
		/// function called when modifying the current selection
		/// </summary>
		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			editMode = true;
		}

		/// <summary>
		/// function called when modifying the current text
		/// </summary>
		private void textBox_TextChanged(object sender, EventArgs e)
		{
			editMode = true;
		}

		#endregion
	}
}
