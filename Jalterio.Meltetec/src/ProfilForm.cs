/*
 * Shows a client's profile editor (a ClientProfil control) in a scrolling panel, with Save and
 * Back buttons in the button area inherited from FrameForm. The constructor builds the designer
 * layout, loads localized texts from a TextDictionary keyed by the form's full type name, adds the
 * centered editor, creates the buttons, then applies the texts. Resizing keeps the panel filling
 * the window and re-centers the editor. Closing with pending edits asks whether to save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jalterio.Meltetec.Win.Utils;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils.PinkieControls;


namespace Jalterio.Meltetec
{
	/// <summary>
	/// Description résumée de ProfilForm.
	/// </summary>
	public class ProfilForm : Jalterio.Meltetec.FrameForm
	{
		private System.Windows.Forms.Panel panelGeneral;
		private ButtonXP ultraButtonEnregistrer;
		private ButtonXP ultraButtonRetour;
		private Jalterio.Meltetec.Win.Utils.ClientProfil clientProfil;
		private Jalterio.Meltetec.Win.Utils.TextDictionary dic;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ProfilForm( Client client)
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Form
			//
			InitializeComponent();
			// Floor used by ProfilForm_Resize so the panel never shrinks below what this height
			// allows.
			this.minWindowHeight = 583;
			this.dic = new TextDictionary(this.GetType().FullName);
			this.dic.LoadFromFile();
			this.userHeader.TitleWindows = (string)dic.Definitions["ProfilDe"] + client.FullName;
			CommentAreaShowed = false;
			this.clientProfil = new ClientProfil( client );
			// Centers the editor horizontally, 5 px from the top; a 788 px panel and a 700 px
			// control give x = 44.
			this.clientProfil.Location = new Point( (this.panelGeneral.Width - this.clientProfil.Width)/2, 5 );
			this.panelGeneral.Controls.Add( this.clientProfil );
	 
			// Must run before the Enabled check and SetLanguage, which both dereference the
			// buttons.
			CreateButtons();
			// Without any question group there is nothing to record, so saving is disabled.
			if( QuestionGroupManager.GetAllQuestionGroup().Count == 0 )
			{
				this.ultraButtonEnregistrer.Enabled = false;
			}
			SetLanguage();

		}
 
		/// <summary>
		/// Code généré par le Concepteur Windows Form
		/// </summary>
		private void InitializeComponent()
		{

            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProfilForm));
            this.panelGeneral = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			this.panButtons.Location = new System.Drawing.Point(2, 532);
			this.panButtons.Name = "panButtons";
			this.panButtons.Size = new System.Drawing.Size(788, 32);
			this.panelComments.Location = new System.Drawing.Point(2, 426);
			this.panelComments.Name = "panelComments";
			this.panelComments.Size = new System.Drawing.Size(788, 104);
			this.labelComment.Name = "labelComment";
			this.textBoxComment.Name = "textBoxComment";
			this.textBoxComment.Size = new System.Drawing.Size(772, 64);
			// 
			// userHeader
			// 
			this.userHeader.Name = "userHeader";
			this.userHeader.Size = new System.Drawing.Size(788, 109);
			this.userBottom.Location = new System.Drawing.Point(2, 549);
			this.userBottom.Name = "userBottom";
			this.userBottom.Size = new System.Drawing.Size(789, 15);
			// 
			// panelGeneral
			// 
			this.panelGeneral.AutoScroll = true;
			this.panelGeneral.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(226)), ((System.Byte)(226)));
			this.panelGeneral.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelGeneral.Location = new System.Drawing.Point(2, 113);
			this.panelGeneral.Name = "panelGeneral";
			this.panelGeneral.Size = new System.Drawing.Size(788, 400);
			this.panelGeneral.TabIndex = 23;
			// 
			// ProfilForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 549);
			this.Controls.Add(this.panelGeneral);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ProfilForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Profil d\'un client";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.ProfilForm_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ProfilForm_Closing);
			this.Controls.SetChildIndex(this.panelComments, 0);
			this.Controls.SetChildIndex(this.panelGeneral, 0);
			this.Controls.SetChildIndex(this.userBottom, 0);
			this.Controls.SetChildIndex(this.userHeader, 0);
			this.Controls.SetChildIndex(this.panButtons, 0);
			this.ResumeLayout(false);

		}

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

		

		private void SetLanguage()
		{
			this.Text = (string)dic.Definitions["ProfilForm"];
			// Dictionary texts mark the mnemonic letter with an underscore; turning it into &
			// makes Alt+letter work.
			this.ultraButtonEnregistrer.Text = ((string)dic.Definitions["ultraButtonEnregistrer"]).Replace("_", "&");
			this.ultraButtonRetour.Text = "< " + ((string)dic.Definitions["ultraButtonRetour"]).Replace("_", "&");

		}

		private void CreateButtons()
		{
			//--- Création du bouton "Enregistrer"
			this.ultraButtonEnregistrer = new ButtonXP();
			this.ultraButtonEnregistrer.Name = "ultraButtonEnregistrer";
			this.ultraButtonEnregistrer.Text = "&Enregistrer";
			this.ultraButtonEnregistrer.Click += new EventHandler( ultraButtonEnregistrer_Click );
			// Enter triggers Save; the Back button is likewise the Escape target.
			this.AcceptButton = this.ultraButtonEnregistrer;
			//--- Création du bouton "Retour"
			this.ultraButtonRetour = new ButtonXP();
			this.ultraButtonRetour.Name = "ultraButtonRetour";
			this.ultraButtonRetour.Text = "< Re&tour";
			this.CancelButton = this.ultraButtonRetour;
			//--- Ajout des boutons dans la zone prévue à cet effet
			AddButton(this.ultraButtonRetour);
			AddButton(this.ultraButtonEnregistrer);
		}

		private void ProfilForm_Resize(object sender, System.EventArgs e)
		{
			this.panelGeneral.Width = this.Width - 12;
			// With a 109 px header and 32 px buttons, moins = 183; a 700 px window gives a 517 px
			// panel, anything under 583 gives 400.
			int moins = this.userHeader.Height + this.panButtons.Height + 42;
			if (this.Height >= this.minWindowHeight) 
			{
				this.panelGeneral.Height = this.Height - moins;
			} 
			else 
			{
				this.panelGeneral.Height = this.minWindowHeight - moins;
			}
			// Narrower windows pin the editor at x = 10 instead of centering it.
			if ( this.Width >= 740 ) 
			{
				this.clientProfil.Location = new Point( (this.Width - this.clientProfil.Width)/2, this.clientProfil.Location.Y );
			} 
			else 
			{
				this.clientProfil.Location = new Point( 10, this.clientProfil.Location.Y );			
			}

		}


		private void ultraButtonEnregistrer_Click( object sender, System.EventArgs e )
		{
			clientProfil.SaveProfil();
		}


		private void ProfilForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only prompts when the editor reports unsaved edits.
			if( clientProfil.EditMode() )
			{ 
				DialogResult result = MessageBox.Show((string)dic.Definitions["QuitMsg" ]  , (string)dic.Definitions["Quit"], MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );
				if( result == DialogResult.Yes )
				{ 
					// An invalid profile keeps the form open; SaveProfil is called in both cases.
					if( ! clientProfil.IsValidProfil() )
					{
						e.Cancel = true;
					}
					clientProfil.SaveProfil();
				} 
				else
				{
					// No closes without saving; Cancel keeps the form open.
					if( result == DialogResult.Cancel )
					{ 
						e.Cancel = true;
					}
				}
			}   
		}

	}
}
