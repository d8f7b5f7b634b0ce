using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;

namespace Jalterio.Meltetec
{
	/// <summary>
	/// Classe permettant de mettre le label d'un controle en rouge si le contenu n'est pas
	/// valide.
	/// </summary>
	public class ControlsValidation : Component
	{
		/// <summary>
		/// Keyed by the TextBox instance, so a control can be registered only once; a second
		/// AddControl with the same box throws from Hashtable.Add.
		/// </summary>
		private Hashtable hsControls = new Hashtable();
		/// <summary>
		/// Shares its keys with hsControls: the label map is keyed by the control, not the label,
		/// and both maps are added to and removed from together.
		/// </summary>
		private Hashtable hsLabels = new Hashtable();
		private string errorMessage = "";
		/// <summary>
		/// Empty until the CountryCode property is set, and while empty ValidateControls skips
		/// every phone and postal-code check.
		/// </summary>
		private string countryCode = "";
		#region Declaration of dictionnary variable for language
		//Dictionnary
		private TextDictionary dic;
		private string errorMessageNumeric;
		private string errorMessageRequired;
		private string errorMessagePhoneNumber;
		private string errorMessagePostalCode;
		#endregion

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ControlsValidation(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			setLanguage();
		}

		public ControlsValidation()
		{
			InitializeComponent();
			setLanguage();
		}

		private void setLanguage()
		{
			dic = new TextDictionary(this.GetType().FullName);
			dic.LoadFromFile();
			// A missing dictionary key gives null here, and ValidateControls then adds only a
			// newline for that error.
			errorMessageNumeric = (string)dic.Definitions["errorMessageNumeric"];
			errorMessageRequired = (string)dic.Definitions["errorMessageRequired"];
			errorMessagePhoneNumber = (string)dic.Definitions["errorMessagePhoneNumber"];
			errorMessagePostalCode = (string)dic.Definitions["errorMessagePostalCode"];			
		}

		/// <summary>
		/// Methode permettant d'ajouter un controle et son label
		/// </summary>
		/// <param name="control">Le controle a modifier</param>
		/// <param name="label">Le Label à mettre en rouge</param>
		/// <param name="validationType">Type de validation</param>
		public void AddControl(System.Windows.Forms.TextBox control, 
			System.Windows.Forms.Label label, ControlValidationType validationType)
		{
			// Compares the exact runtime type name, so a subclass of TextBox is silently not
			// registered.
			if(control.GetType().ToString() == "System.Windows.Forms.TextBox")
			{
				// The control map is added first; if this Add throws on a duplicate, the label map
				// is left untouched and the two stay in step.
				this.hsControls.Add(control, validationType);
				this.hsLabels.Add(control, label);
				if(validationType == ControlValidationType.Numeric)
				{
					//Ajouter un gesttionnaire d'évènement
					control.KeyPress += new KeyPressEventHandler(this.Numeric_KeyPress);
				}
				else if((validationType == ControlValidationType.PhoneNumber) || (validationType == ControlValidationType.RequiredPhoneNumber))
				{
					//Ajouter un gesttionnaire d'évènement
					control.Leave += new EventHandler(PhoneNumber_Leave);
					// Leave reformats a valid number while KeyPress filters typing; both handlers
					// stay attached after RemoveControl, which only drops the map entries.
					control.KeyPress += new KeyPressEventHandler(this.PhoneNumber_KeyPress);
				}
				else if(validationType == ControlValidationType.PostalCode)
				{
					//Ajouter un gesttionnaire d'évènement
					control.Leave += new EventHandler(PostalCode_Leave);
					control.KeyPress += new KeyPressEventHandler(this.PostalCode_KeyPress);
				}
			}
		}

		/// <summary>
		/// Methode permettant de retirer un controle et son label
		/// </summary>
		/// <param name="control">Le controle a retirer</param>
		/// <param name="label">Le Label à retirer</param>
		public void RemoveControl(System.Windows.Forms.TextBox control, System.Windows.Forms.Label label)
		{
			// The label argument is not used; the entry is found through the control.
			this.hsControls.Remove(control);
			this.hsLabels.Remove(control);
		}

		private bool ValidateNumeric(TextBox control)
		{
			// An empty or blank field counts as valid numeric input; emptiness is only rejected by
			// the Required types.
			if(control.Text.Trim() == "") return true;
			bool isNumeric = DataValidation.IsNumeric(control.Text.Trim());
			if(!isNumeric)
			{
				if(hsLabels[control] != null)
					((System.Windows.Forms.Label)hsLabels[control]).ForeColor = Color.Red;
				return false;
			}
			else
			{
				if(hsLabels[control] != null)
					((System.Windows.Forms.Label)hsLabels[control]).ForeColor = Color.Black;
				return true;
			}
		}

		private bool ValidatePhoneNumber(TextBox control)
		{
			if(control.Text.Trim() == "") 
				return true;
				
			bool isValid = DataValidation.ValidatePhoneNumber(control.Text.Trim());
			if(!isValid)
			{
				if(hsLabels[control] != null)
					((System.Windows.Forms.Label)hsLabels[control]).ForeColor = Color.Red;
				return false;
			}
			else
			{
				if(hsLabels[control] != null)
					((System.Windows.Forms.Label)hsLabels[control]).ForeColor = Color.Black;
				// Runs only after the trimmed text passed validation, but the untrimmed text is
				// what gets reformatted.
				control.Text = DataFormating.ReArrangeFirstPartPhone(control.Text, countryCode);
				return true;
			}
		}

		/// <summary>
		/// Validation du code postal.
		/// </summary>
		/// <param name="control">Le controle contenant le code postal.</param>
		/// <param name="countryCode">Spécifie le pays.
		///           string.Empty ==> le pays est <paramref name="world wide"/>.
		///           "CA" ==> le pays est <paramref name="Canada"/>. 
		///           "US" ==> le pays est <paramref name="Etat-Unis"/>. 
		/// </param>
		/// <returns>True si la validation est réussie, sinon False.</returns>
		private bool ValidatePostalCode(System.Windows.Forms.TextBox control, string countryCode)
		{
			if(control.Text.Trim() == "") 
				return true;
				
			bool isValid = DataValidation.ValidatePostalCode(control.Text.Trim());
			if(!isValid)
			{
				if(hsLabels[control] != null)
					((System.Windows.Forms.Label)hsLabels[control]).ForeColor = Color.Red;
				return false;
			}
			else
			{
				if(hsLabels[control] != null)
					((System.Windows.Forms.Label)hsLabels[control]).ForeColor = Color.Black;
				// Uses the countryCode parameter, while the Leave handler uses the field;
				// ValidateControls passes the property, so both are the same value.
				control.Text = DataFormating.ReArrangePostalCode(control.Text, countryCode);
				return true;
			}
		}


		private bool ValidateRequired(TextBox control)
		{
			if(control.Text.Trim() == "")
			{
				if(hsLabels[control] != null)
					((System.Windows.Forms.Label)hsLabels[control]).ForeColor = Color.Red;
				return false;
			}
			else
			{
				if(hsLabels[control] != null)
					((System.Windows.Forms.Label)hsLabels[control]).ForeColor = Color.Black;
				return true;
			}

		}

		public bool ValidateControls()
		{
			bool isNumeric = true;
			bool isPhoneOk = true;
			bool isRequired = true;
			bool isPosPostalCodeOk = true;
            
			// Changing hsControls from a handler raised during this loop, such as a TextChanged
			// fired by the reformatting, would break the enumeration.
			foreach(TextBox control in hsControls.Keys)
			{
				// Each label is reset to black first so a field fixed since the last call no
				// longer shows red.
				if(hsLabels[control] != null)
					((System.Windows.Forms.Label)hsLabels[control]).ForeColor = Color.Black;
                // The branch order decides which check runs: with a country other than CA or US, a
                // PhoneNumber field falls through every branch and is not checked at all.
                if((ControlValidationType)hsControls[control] == ControlValidationType.Numeric)
				{
					//Validation de l'entrée numerique
					if(!ValidateNumeric(control)) isNumeric = false;
				}
                else if((CountryCode == "CA" || CountryCode == "US") && (ControlValidationType)hsControls[control]==ControlValidationType.PhoneNumber)
				{
					//Validation de l'entrée de numéro de telephone
                    if(!ValidatePhoneNumber(control)) isPhoneOk = false;
				}
                else if((CountryCode == "CA") && (ControlValidationType)hsControls[control]==ControlValidationType.PostalCode)
				{
					//Validation de l'entrée de code postal
                    if(!ValidatePostalCode(control, CountryCode)) isPosPostalCodeOk = false;
				}
                else if((ControlValidationType)hsControls[control] == ControlValidationType.Required)
				{
					//Validation d'un champ requis
					if(!ValidateRequired(control)) isRequired = false;
				}
                else if((ControlValidationType)hsControls[control] == ControlValidationType.RequiredPhoneNumber)
				{
					//Validation du numéro de téléphone
					if(!ValidateRequired(control)) isRequired = false;
					// For RequiredPhoneNumber, emptiness is always checked but the format only for
					// CA or US; an empty value passes ValidatePhoneNumber, so it fails once, as
					// required.
					if(CountryCode == "CA" || CountryCode == "US")
					{
						if(!ValidatePhoneNumber(control)) isPhoneOk = false;
					}
				}
			}

			// Messages come in a fixed order (required, numeric, phone, postal), each ending in a
			// newline, so two failures give two lines.
			errorMessage = "";
			errorMessage += isRequired ? "" : errorMessageRequired + "\n";
			errorMessage += isNumeric ? "" : errorMessageNumeric + "\n";
			errorMessage += isPhoneOk ? "" : errorMessagePhoneNumber + "\n";
			errorMessage += isPosPostalCodeOk ? "" : errorMessagePostalCode + "\n";

			// Same as the AND of all four flags; every control is visited before returning, so all
			// invalid labels turn red at once.
			if(isRequired && isPosPostalCodeOk &&
				isPhoneOk)
				return isNumeric;
			else
				return false;
		}

		public void ResetControls()
		{
			foreach(TextBox control in hsControls.Keys)
			{
				if(hsLabels[control] != null)
					((System.Windows.Forms.Label)hsLabels[control]).ForeColor = Color.Black;
			}

			errorMessage = "";
		}

		/// <summary>
		/// Méthode permettant de reprendre le même format pour les numéros de téléphone
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PhoneNumber_Leave(object sender, System.EventArgs e)
		{
			// Reads Session item "UserParameters" only when the number is valid; a missing session
			// entry throws a NullReferenceException there.
			if(DataValidation.ValidatePhoneNumber(((TextBox)sender).Text.Trim()))
			{
				((TextBox)sender).Text = DataFormating.ReArrangeTelephone(((TextBox)sender).Text,
					((Jalterio.Meltetec.BusinessRules.UserParameters)Jalterio.Meltetec.Win.Utils.Session.getItem("UserParameters")).DefaultRegionalCode,
					countryCode);
			}
		}


		private void PostalCode_Leave(object sender, System.EventArgs e)
		{
			if(DataValidation.ValidatePostalCode(((TextBox)sender).Text.Trim()))
			{
				((TextBox)sender).Text = DataFormating.ReArrangePostalCode(((TextBox)sender).Text, countryCode);
			}
		}


		/// <summary>
		/// Méthode permettant de refuser les caractères non numériques
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Numeric_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{ 
			// Allows digits and control characters such as Backspace; the explicit ' ' test adds
			// nothing, since a space is neither a digit nor a control character.
			if( ( !char.IsDigit(e.KeyChar) && (char.GetUnicodeCategory(e.KeyChar).ToString().ToUpper() != "CONTROL") ) || e.KeyChar == ' ')
				e.Handled = true;
		}

		private void PhoneNumber_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{ 
			// Allows digits, space, parentheses, hyphen, any Unicode space separator and control
			// keys; letters and '+' are blocked.
			if( (!char.IsDigit(e.KeyChar) && e.KeyChar != ' ' && e.KeyChar != '(' && 
				e.KeyChar != ')' && e.KeyChar != '-' && char.GetUnicodeCategory(e.KeyChar).ToString().ToUpper() != "SPACESEPARATOR"
				&& (char.GetUnicodeCategory(e.KeyChar).ToString().ToUpper() != "CONTROL")))
				e.Handled = true;
		}


		private void PostalCode_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{ 
			// Allows letters, digits, space separators and control keys, so mixed alphanumeric
			// codes can be typed; the layout itself is left to ValidatePostalCode.
			if( (!char.IsDigit(e.KeyChar) && !char.IsLetter(e.KeyChar) && char.GetUnicodeCategory(e.KeyChar).ToString().ToUpper() != "SPACESEPARATOR") && (char.GetUnicodeCategory(e.KeyChar).ToString().ToUpper() != "CONTROL"))
				e.Handled = true;
		}

		#region Les Propriétés
		public string ErrorMessage
		{
			get{return errorMessage;}
		}

		public string CountryCode
		{
			set{countryCode = value;}
			get{return countryCode;}
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
