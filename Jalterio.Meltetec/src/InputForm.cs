using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Jalterio.Meltetec.Win.Utils.PinkieControls;
using Jalterio.Meltetec.Win.Utils;


namespace Jalterio.Meltetec
{
	/// <summary>
	/// Boîte de saisie d'un texte : affiche un message et retourne la valeur saisie.
	/// </summary>
	public class InputForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.TextBox textBoxValue;
		private ButtonXP buttonOK;
		private ButtonXP buttonCancel;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Jalterio.Meltetec.Win.Utils.TextDictionary dic;


		/// <summary>
		/// Constructeur
		/// </summary>
		public InputForm()
		{
			// Requis pour la prise en charge du concepteur Windows Forms
			InitializeComponent();

			SetLanguage();
		}

		private void SetLanguage(){
			this.dic=new Jalterio.Meltetec.Win.Utils.TextDictionary(this.GetType().FullName );
			this.dic.LoadFromFile();
			this.buttonOK.Text=(string) dic.Definitions["buttonOK"];
			this.buttonCancel.Text=(string) dic.Definitions["buttonCancel"];
		}

		#region Propriétés
		/// <summary>
		/// Message affiché au-dessus de la zone de saisie
		/// </summary>
		public string Message
		{
			set { this.labelMessage.Text = value; }
		}

		/// <summary>
		/// Valeur saisie (valeur initiale si elle est donnée avant l'affichage)
		/// </summary>
		public string Value
		{
			get { return this.textBoxValue.Text; }
			set { this.textBoxValue.Text = value; }
		}

		/// <summary>
		/// Nombre maximal de caractères de la saisie
		/// </summary>
		public int MaxLength
		{
			set { this.textBoxValue.MaxLength = value; }
		}

		/// <summary>
		/// Vrai si la dernière saisie a été fermée par le bouton OK
		/// </summary>
		public bool ButtonOkClicked
		{
			get { return this.DialogResult == DialogResult.OK; }
		}
		#endregion

		/// <summary>
		/// Nettoyage des ressources utilisées.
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

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelMessage = new System.Windows.Forms.Label();
			this.textBoxValue = new System.Windows.Forms.TextBox();
			this.buttonOK = new ButtonXP();
			this.buttonCancel = new ButtonXP();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(8, 8);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(322, 40);
			this.labelMessage.TabIndex = 3;
			this.labelMessage.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// textBoxValue
			// 
			this.textBoxValue.Location = new System.Drawing.Point(8, 52);
			this.textBoxValue.Name = "textBoxValue";
			this.textBoxValue.Size = new System.Drawing.Size(322, 20);
			this.textBoxValue.TabIndex = 0;
			this.textBoxValue.Text = "";
			// 
			// buttonOK
			// 
			this.buttonOK.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.buttonOK.DefaultScheme = true;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Hint = "";
			this.buttonOK.Location = new System.Drawing.Point(114, 84);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonOK.Size = new System.Drawing.Size(104, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.buttonCancel.DefaultScheme = true;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Hint = "";
			this.buttonCancel.Location = new System.Drawing.Point(226, 84);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonCancel.Size = new System.Drawing.Size(104, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Annuler";
			// 
			// InputForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(338, 118);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxValue);
			this.Controls.Add(this.labelMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
