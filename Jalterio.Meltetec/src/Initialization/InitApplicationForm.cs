/*
 * Runs a first-start setup wizard whose four pages share one rectangle below the header and are
 * switched by the Step field, while a StepState object loaded from XML records progress between
 * runs. On load, the licence seat count from the session sets the default install choice, and
 * checkStep either shows page 1 or resumes at the saved point. A client install asks for a server
 * name and saves it. A server install runs a chain of four stages (engine setup, service start,
 * database attach, database initialization): each stage method starts a child process into the
 * shared field p, and that process's Exited handler checks the result, saves a flag, paints a
 * status square, and calls the next stage. The squares turn CornflowerBlue while a stage runs,
 * YellowGreen on success and Red on failure. stopServerSetup ends the chain and turns Next into
 * the finishing button, whose click closes the form, may relaunch the executable, and exits.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Data;
using System.Data.OleDb;
using Jalterio.Meltetec.Win.Utils;
using System.IO;
using System.Diagnostics;

namespace Jalterio.Meltetec.Initialization
{
	/// <summary>
	/// Description résumée de InitApplicationForm.
	/// </summary>
	public class InitApplicationForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.RadioButton radioMultiPosteClient;
		private System.Windows.Forms.RadioButton radioMultiPosteServeur;
		private System.Windows.Forms.RadioButton radioMonoPoste;
		private System.Windows.Forms.Label labelInstallType;
		private System.Windows.Forms.Panel panelStep1;
		private System.Windows.Forms.Label labelIPServerName;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label labelSpecifyIPServer;
		private System.Windows.Forms.Label labelInstallBDMeltetec;
		private System.Windows.Forms.Label labelInstallSQL;
		private System.Windows.Forms.Label labelStartBDServer;
		private System.Windows.Forms.Panel panelStep2;
		private System.Windows.Forms.Panel panelSetupDB1;
		private System.Windows.Forms.Panel panelSetupDB2;
		private System.Windows.Forms.Label labelAddBD;
		private System.Windows.Forms.Panel panelSetupDB3;
		private System.Windows.Forms.Label labelInitBD;
		private System.Windows.Forms.Panel panelSetupDB4;
		private System.Windows.Forms.Panel panelHeader;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Panel panelStep3;
		private System.Windows.Forms.Button buttonTestConnection;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Current wizard page, from 1 to 4. showPanel and nextStep both branch on it, and any
		/// other value makes both of them do nothing.
		/// </summary>
		private int Step = 1;
		/// <summary>
		/// Child process of the server stage currently running. Each stage start replaces it, and
		/// stopServerSetup kills it if it has not exited.
		/// </summary>
		private System.Diagnostics.Process p = null;
		private System.Timers.Timer timer;
		private System.Windows.Forms.Panel panelStep4;
		private System.Windows.Forms.Label labelInstallCompleted;
		private System.Windows.Forms.Label labelInfoInstall;
		/// <summary>
		/// Progress loaded by checkStep. Each stage handler sets one flag and writes the whole
		/// object back with ToXML before going on.
		/// </summary>
		private StepState stepState;
		/// <summary>
		/// Loaded in setLanguage and read later for message boxes and finishing texts, so it must
		/// stay alive for the life of the form.
		/// </summary>
		Jalterio.Meltetec.Win.Utils.TextDictionary dic;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public InitApplicationForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			// Must run after InitializeComponent, because it overwrites the designer texts on
			// controls that only exist once that method has created them.
			setLanguage();
		}

		/// <summary>
		/// Libération des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer
			// path.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InitApplicationForm));
			this.panelHeader = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelStep1 = new System.Windows.Forms.Panel();
			this.labelInstallType = new System.Windows.Forms.Label();
			this.radioMonoPoste = new System.Windows.Forms.RadioButton();
			this.radioMultiPosteServeur = new System.Windows.Forms.RadioButton();
			this.radioMultiPosteClient = new System.Windows.Forms.RadioButton();
			this.panelStep2 = new System.Windows.Forms.Panel();
			this.buttonTestConnection = new System.Windows.Forms.Button();
			this.labelSpecifyIPServer = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.labelIPServerName = new System.Windows.Forms.Label();
			this.panelStep3 = new System.Windows.Forms.Panel();
			this.labelInitBD = new System.Windows.Forms.Label();
			this.panelSetupDB4 = new System.Windows.Forms.Panel();
			this.labelAddBD = new System.Windows.Forms.Label();
			this.panelSetupDB3 = new System.Windows.Forms.Panel();
			this.labelStartBDServer = new System.Windows.Forms.Label();
			this.panelSetupDB2 = new System.Windows.Forms.Panel();
			this.labelInstallSQL = new System.Windows.Forms.Label();
			this.panelSetupDB1 = new System.Windows.Forms.Panel();
			this.labelInstallBDMeltetec = new System.Windows.Forms.Label();
			this.timer = new System.Timers.Timer();
			this.panelStep4 = new System.Windows.Forms.Panel();
			this.labelInstallCompleted = new System.Windows.Forms.Label();
			this.labelInfoInstall = new System.Windows.Forms.Label();
			this.panelHeader.SuspendLayout();
			this.panelStep1.SuspendLayout();
			this.panelStep2.SuspendLayout();
			this.panelStep3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timer)).BeginInit();
			this.panelStep4.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.BackColor = System.Drawing.Color.White;
			this.panelHeader.Controls.Add(this.pictureBox1);
			this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader.Location = new System.Drawing.Point(0, 0);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(440, 72);
			this.panelHeader.TabIndex = 3;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(-64, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(498, 69);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// buttonNext
			// 
			this.buttonNext.Location = new System.Drawing.Point(352, 320);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.TabIndex = 4;
			this.buttonNext.Text = "Suivant >>";
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(256, 320);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Annuler";
			// 
			// panelStep1
			// 
			this.panelStep1.Controls.Add(this.labelInstallType);
			this.panelStep1.Controls.Add(this.radioMonoPoste);
			this.panelStep1.Controls.Add(this.radioMultiPosteServeur);
			this.panelStep1.Controls.Add(this.radioMultiPosteClient);
			this.panelStep1.Location = new System.Drawing.Point(0, 72);
			this.panelStep1.Name = "panelStep1";
			this.panelStep1.Size = new System.Drawing.Size(440, 232);
			this.panelStep1.TabIndex = 6;
			// 
			// labelInstallType
			// 
			this.labelInstallType.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelInstallType.Location = new System.Drawing.Point(16, 8);
			this.labelInstallType.Name = "labelInstallType";
			this.labelInstallType.Size = new System.Drawing.Size(224, 23);
			this.labelInstallType.TabIndex = 3;
			this.labelInstallType.Text = "Type d\'installation";
			// 
			// radioMonoPoste
			// 
			this.radioMonoPoste.Location = new System.Drawing.Point(96, 72);
			this.radioMonoPoste.Name = "radioMonoPoste";
			this.radioMonoPoste.Size = new System.Drawing.Size(184, 24);
			this.radioMonoPoste.TabIndex = 2;
			this.radioMonoPoste.Text = "Installation sur un seul poste";
			// 
			// radioMultiPosteServeur
			// 
			this.radioMultiPosteServeur.Location = new System.Drawing.Point(96, 136);
			this.radioMultiPosteServeur.Name = "radioMultiPosteServeur";
			this.radioMultiPosteServeur.Size = new System.Drawing.Size(184, 24);
			this.radioMultiPosteServeur.TabIndex = 1;
			this.radioMultiPosteServeur.Text = "Installation serveur";
			// 
			// radioMultiPosteClient
			// 
			this.radioMultiPosteClient.Location = new System.Drawing.Point(96, 104);
			this.radioMultiPosteClient.Name = "radioMultiPosteClient";
			this.radioMultiPosteClient.Size = new System.Drawing.Size(184, 24);
			this.radioMultiPosteClient.TabIndex = 0;
			this.radioMultiPosteClient.Text = "Installation client";
			// 
			// panelStep2
			// 
			this.panelStep2.Controls.Add(this.buttonTestConnection);
			this.panelStep2.Controls.Add(this.labelSpecifyIPServer);
			this.panelStep2.Controls.Add(this.textBox1);
			this.panelStep2.Controls.Add(this.labelIPServerName);
			this.panelStep2.Location = new System.Drawing.Point(0, 72);
			this.panelStep2.Name = "panelStep2";
			this.panelStep2.Size = new System.Drawing.Size(440, 232);
			this.panelStep2.TabIndex = 7;
			// 
			// buttonTestConnection
			// 
			this.buttonTestConnection.Location = new System.Drawing.Point(296, 112);
			this.buttonTestConnection.Name = "buttonTestConnection";
			this.buttonTestConnection.TabIndex = 6;
			this.buttonTestConnection.Text = "Test";
			// 
			// labelSpecifyIPServer
			// 
			this.labelSpecifyIPServer.Location = new System.Drawing.Point(64, 80);
			this.labelSpecifyIPServer.Name = "labelSpecifyIPServer";
			this.labelSpecifyIPServer.Size = new System.Drawing.Size(256, 32);
			this.labelSpecifyIPServer.TabIndex = 5;
			this.labelSpecifyIPServer.Text = "Spécifier l\'adresse IP ou le nom de l\'ordinateur où se trouve la base de données " +
				"de Meltetec.";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(64, 112);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(216, 20);
			this.textBox1.TabIndex = 4;
			this.textBox1.Text = "";
			// 
			// labelIPServerName
			// 
			this.labelIPServerName.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelIPServerName.Location = new System.Drawing.Point(16, 8);
			this.labelIPServerName.Name = "labelIPServerName";
			this.labelIPServerName.Size = new System.Drawing.Size(304, 23);
			this.labelIPServerName.TabIndex = 3;
			this.labelIPServerName.Text = "Adresse IP ou nom du serveur";
			// 
			// panelStep3
			// 
			this.panelStep3.Controls.Add(this.labelInitBD);
			this.panelStep3.Controls.Add(this.panelSetupDB4);
			this.panelStep3.Controls.Add(this.labelAddBD);
			this.panelStep3.Controls.Add(this.panelSetupDB3);
			this.panelStep3.Controls.Add(this.labelStartBDServer);
			this.panelStep3.Controls.Add(this.panelSetupDB2);
			this.panelStep3.Controls.Add(this.labelInstallSQL);
			this.panelStep3.Controls.Add(this.panelSetupDB1);
			this.panelStep3.Controls.Add(this.labelInstallBDMeltetec);
			this.panelStep3.Location = new System.Drawing.Point(0, 72);
			this.panelStep3.Name = "panelStep3";
			this.panelStep3.Size = new System.Drawing.Size(440, 232);
			this.panelStep3.TabIndex = 8;
			// 
			// labelInitBD
			// 
			this.labelInitBD.Location = new System.Drawing.Point(72, 136);
			this.labelInitBD.Name = "labelInitBD";
			this.labelInitBD.Size = new System.Drawing.Size(280, 24);
			this.labelInitBD.TabIndex = 11;
			this.labelInitBD.Text = "Initialisation de la base de données";
			this.labelInitBD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelSetupDB4
			// 
			this.panelSetupDB4.BackColor = System.Drawing.Color.White;
			this.panelSetupDB4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelSetupDB4.Location = new System.Drawing.Point(40, 136);
			this.panelSetupDB4.Name = "panelSetupDB4";
			this.panelSetupDB4.Size = new System.Drawing.Size(24, 24);
			this.panelSetupDB4.TabIndex = 10;
			// 
			// labelAddBD
			// 
			this.labelAddBD.Location = new System.Drawing.Point(72, 104);
			this.labelAddBD.Name = "labelAddBD";
			this.labelAddBD.Size = new System.Drawing.Size(280, 24);
			this.labelAddBD.TabIndex = 9;
			this.labelAddBD.Text = "Ajout de la base de données au serveur";
			this.labelAddBD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelSetupDB3
			// 
			this.panelSetupDB3.BackColor = System.Drawing.Color.White;
			this.panelSetupDB3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelSetupDB3.Location = new System.Drawing.Point(40, 104);
			this.panelSetupDB3.Name = "panelSetupDB3";
			this.panelSetupDB3.Size = new System.Drawing.Size(24, 24);
			this.panelSetupDB3.TabIndex = 8;
			// 
			// labelStartBDServer
			// 
			this.labelStartBDServer.Location = new System.Drawing.Point(72, 72);
			this.labelStartBDServer.Name = "labelStartBDServer";
			this.labelStartBDServer.Size = new System.Drawing.Size(280, 24);
			this.labelStartBDServer.TabIndex = 7;
			this.labelStartBDServer.Text = "Démarrage du serveur de base de données";
			this.labelStartBDServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelSetupDB2
			// 
			this.panelSetupDB2.BackColor = System.Drawing.Color.White;
			this.panelSetupDB2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelSetupDB2.Location = new System.Drawing.Point(40, 72);
			this.panelSetupDB2.Name = "panelSetupDB2";
			this.panelSetupDB2.Size = new System.Drawing.Size(24, 24);
			this.panelSetupDB2.TabIndex = 6;
			// 
			// labelInstallSQL
			// 
			this.labelInstallSQL.Location = new System.Drawing.Point(72, 40);
			this.labelInstallSQL.Name = "labelInstallSQL";
			this.labelInstallSQL.Size = new System.Drawing.Size(280, 24);
			this.labelInstallSQL.TabIndex = 5;
			this.labelInstallSQL.Text = "Installation de Microsoft SQL Server Desktop Edition";
			this.labelInstallSQL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelSetupDB1
			// 
			this.panelSetupDB1.BackColor = System.Drawing.Color.White;
			this.panelSetupDB1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelSetupDB1.Location = new System.Drawing.Point(40, 40);
			this.panelSetupDB1.Name = "panelSetupDB1";
			this.panelSetupDB1.Size = new System.Drawing.Size(24, 24);
			this.panelSetupDB1.TabIndex = 4;
			// 
			// labelInstallBDMeltetec
			// 
			this.labelInstallBDMeltetec.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelInstallBDMeltetec.Location = new System.Drawing.Point(16, 8);
			this.labelInstallBDMeltetec.Name = "labelInstallBDMeltetec";
			this.labelInstallBDMeltetec.Size = new System.Drawing.Size(360, 23);
			this.labelInstallBDMeltetec.TabIndex = 3;
			this.labelInstallBDMeltetec.Text = "Installation de la base de données Meltetec";
			// 
			// timer
			// 
			this.timer.Enabled = true;
			this.timer.SynchronizingObject = this;
			this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
			// 
			// panelStep4
			// 
			this.panelStep4.Controls.Add(this.labelInstallCompleted);
			this.panelStep4.Controls.Add(this.labelInfoInstall);
			this.panelStep4.Location = new System.Drawing.Point(0, 72);
			this.panelStep4.Name = "panelStep4";
			this.panelStep4.Size = new System.Drawing.Size(440, 232);
			this.panelStep4.TabIndex = 13;
			// 
			// labelInstallCompleted
			// 
			this.labelInstallCompleted.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelInstallCompleted.Location = new System.Drawing.Point(16, 8);
			this.labelInstallCompleted.Name = "labelInstallCompleted";
			this.labelInstallCompleted.Size = new System.Drawing.Size(304, 23);
			this.labelInstallCompleted.TabIndex = 3;
			this.labelInstallCompleted.Text = "Installation complétée";
			// 
			// labelInfoInstall
			// 
			this.labelInfoInstall.Location = new System.Drawing.Point(40, 72);
			this.labelInfoInstall.Name = "labelInfoInstall";
			this.labelInfoInstall.Size = new System.Drawing.Size(352, 48);
			this.labelInfoInstall.TabIndex = 7;
			this.labelInfoInstall.Text = "Appuyer sur terminer pour démarrer l\'application";
			this.labelInfoInstall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// InitApplicationForm
			// 
			this.AcceptButton = this.buttonNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(440, 357);
			this.Controls.Add(this.panelStep4);
			this.Controls.Add(this.panelStep3);
			this.Controls.Add(this.panelStep2);
			this.Controls.Add(this.panelStep1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.panelHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "InitApplicationForm";
			this.Text = "Initialisation de l\'application";
			this.Load += new System.EventHandler(this.InitApplicationForm_Load);
			this.panelHeader.ResumeLayout(false);
			this.panelStep1.ResumeLayout(false);
			this.panelStep2.ResumeLayout(false);
			this.panelStep3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timer)).EndInit();
			this.panelStep4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Méthode OnLoad
		/// <summary>
		/// initRadio runs before checkStep because page 1 depends on the radio defaults when
		/// nextStep picks a path, and checkStep may show page 1.
		/// </summary>
		private void InitApplicationForm_Load(object sender, System.EventArgs e)
		{
			initRadio();
			checkStep();
		}
		#endregion

		#region Bouton sur formulaire
		/// <summary>
		/// The button is also the form's AcceptButton, so pressing Enter advances the wizard as
		/// well.
		/// </summary>
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			nextStep();
		}
		#endregion

		#region Fonctions du formulaire

		#region setLanguage
		private void setLanguage()
		{
			// The dictionary is keyed by the form's full type name, so each form loads its own set
			// of texts.
			dic = new TextDictionary(this.GetType().FullName);
			dic.LoadFromFile();
			this.Text = (string)dic.Definitions["Initialization"];
			// Only the first label gets the arrows; stopServerSetup later replaces the whole text
			// with the buttonNextFinish entry.
			this.buttonNext.Text  = (string)dic.Definitions["buttonNext"] + " >>";
			this.buttonCancel.Text  = (string)dic.Definitions["buttonCancel"];
			this.labelInstallType.Text  = (string)dic.Definitions["labelInstallType"];
			this.radioMonoPoste.Text  = (string)dic.Definitions["radioMonoPoste"];
			this.radioMultiPosteServeur.Text  = (string)dic.Definitions["radioMultiPosteServeur"];
			this.radioMultiPosteClient.Text  = (string)dic.Definitions["radioMultiPosteClient"];
			this.labelSpecifyIPServer.Text  = (string)dic.Definitions["labelSpecifyIPServer"];
			this.labelIPServerName.Text  = (string)dic.Definitions["labelIPServerName"];
			this.labelInitBD.Text  = (string)dic.Definitions["labelInitBD"];
			this.labelAddBD.Text  = (string)dic.Definitions["labelAddBD"];
			this.labelStartBDServer.Text  = (string)dic.Definitions["labelStartBDServer"];
			this.labelInstallSQL.Text  = (string)dic.Definitions["labelInstallSQL"];
			this.labelInstallBDMeltetec.Text  = (string)dic.Definitions["labelInstallBDMeltetec"];
			this.labelInstallCompleted.Text  = (string)dic.Definitions["labelInstallCompleted"];
			this.labelInfoInstall.Text  = (string)dic.Definitions["labelInfoInstall"];
		}
		#endregion

		#region initRadio
		/// <summary>
		/// nextStep only tests the Client radio, so a single-seat install and a server install both
		/// take the server path.
		/// </summary>
		private void initRadio()
		{
			// The session value is unboxed straight to int; a one-seat licence allows only the
			// single-seat install, and otherwise the single-seat option is disabled.
			if((int)Jalterio.Meltetec.Win.Utils.Session.getItem("UserCountLicence") == 1)
			{
				this.radioMultiPosteClient.Enabled = false;
				this.radioMultiPosteServeur.Enabled = false;
				this.radioMonoPoste.Checked = true;
			}
			else
			{
				this.radioMonoPoste.Enabled = false;
				this.radioMultiPosteClient.Checked = true;
			}
		}
		#endregion

		#region checkStep
		/// <summary>
		/// Resumes the wizard from the persisted state. For a server install, each completed stage
		/// is painted green and work restarts at the first stage not recorded as done, in the order
		/// install, start, attach, initialize.
		/// </summary>
		private void checkStep()
		{
			// Each saved SetupType maps to one page: NotDefine to 1, Client to 2, and Server to 3
			// with the stage chain resumed.
			stepState = StepState.FromXML();
			switch (stepState.SetupType)
			{
				case SetupType.NotDefine :
					Step = 1;
					showPanel();
					break;
				case SetupType.Client :
					Step = 2;
					showPanel();
					break;
				case SetupType.Server :
					Step = 3;
					showPanel();
					// Example: MsdeInstalled true and DbAttached false paints square 1 green and
					// calls startDBServer. The saved MsdeStarted flag is not read, so the service
					// start is always retried.
					if (stepState.MsdeInstalled)
					{
						this.panelSetupDB1.BackColor = Color.YellowGreen;
						// An attached database implies the server was started, so both the start
						// and attach marks are painted green together.
						if (stepState.DbAttached)
						{
							this.panelSetupDB2.BackColor = Color.YellowGreen;
							this.panelSetupDB3.BackColor = Color.YellowGreen;
							if (stepState.DbInitialized)
							{
								this.panelSetupDB4.BackColor = Color.YellowGreen;
								// Everything is already recorded, so the finishing button is
								// enabled at once while Step stays 3, and the next click goes to
								// page 4 through case 3 of nextStep.
								stopServerSetup();
							}
							else
							{
								initDB();
							}
						}
						else
						{
							startDBServer();
						}
					}
					else
					{
						doDBSetupMSDE();
					}
					break;
				default:
					break;
			}
		}
		#endregion

		#region showPanel
		private void showPanel()
		{
			// Exactly one panel is made visible per case, because all four overlap at the same
			// location and size.
			switch (Step)
			{
				case 1 :
					this.panelStep1.Visible = true;
					this.panelStep2.Visible = false;
					this.panelStep3.Visible = false;
					this.panelStep4.Visible = false;
					break;
				case 2 :
					this.panelStep1.Visible = false;
					this.panelStep2.Visible = true;
					this.panelStep3.Visible = false;
					this.panelStep4.Visible = false;
					break;
				case 3 :
					// Step 3 runs unattended, so Next is disabled until stopServerSetup enables it
					// again.
					this.Cursor = Cursors.WaitCursor;
					this.buttonNext.Enabled = false;
					this.panelStep1.Visible = false;
					this.panelStep2.Visible = false;
					this.panelStep3.Visible = true;
					this.panelStep4.Visible = false;
					break;
				case 4 :
					this.panelStep1.Visible = false;
					this.panelStep2.Visible = false;
					this.panelStep3.Visible = false;
					this.panelStep4.Visible = true;
					break;
				default :
					break;
			}
		}
		#endregion

		#region nextStep
		private void nextStep()
		{
			switch (Step)
			{
				case 1 :
					// A Client choice leads to the server-name page. Any other checked option
					// starts the server chain at once with no further click.
					if (this.radioMultiPosteClient.Checked)
					{
						Step = 2;
						// The choice is held only in memory here. A client install writes it in
						// saveConnection, and a server install writes it the first time a stage
						// handler calls ToXML.
						stepState.SetupType = SetupType.Client;
						showPanel();
					}
					else
					{
						Step = 3;
						stepState.SetupType = SetupType.Server;
						showPanel();
						doDBSetupMSDE();
					}
					break;
				case 2 :
					Step = 4;
					// The name is saved exactly as typed, and an empty box is accepted.
					saveConnection();
					showPanel();
					break;
				// stopServerSetup re-enables Next after a failed stage as well, so this case also
				// moves to page 4 after a failure.
				case 3:
					Step = 4;
					showPanel();
					break;
				case 4:
					// Close runs first, yet the code after it still executes inside this handler;
					// the application is started again only when StepState reports it can run, and
					// Exit then ends this instance.
					this.Close();
					if (StepState.ApplicationCanRun())
					{
						System.Diagnostics.Process.Start(Application.ExecutablePath);
						// Dictionary texts mark line breaks as "/n", which are turned into real
						// newlines here.
						this.labelInfoInstall.Text = ((string)dic.Definitions["labelInfoInstallSuccess"]).Replace("/n", "\n"); 
					} 
					else 
					{ 
						this.labelInfoInstall.Text = ((string)dic.Definitions["labelInfoInstallFail"]).Replace("/n", "\n");
					}
					this.buttonCancel.Enabled = false;
					Application.Exit();
					break;
				default :
					break;
			}
		}
		#endregion

		#region saveConnection
		/// <summary>
		/// This is the only place a client install is written, so closing the form before pressing
		/// Next on page 2 leaves SetupType unsaved and the next run starts again at page 1.
		/// </summary>
		private void saveConnection()
		{
			this.stepState.ServerName = this.textBox1.Text;
			StepState.ToXML(stepState);
		}
		#endregion

		#region stopServerSetup
		/// <summary>
		/// Ends the automated server sequence after success or failure: any child process still
		/// running is killed and the button becomes the finishing button.
		/// </summary>
		private void stopServerSetup()
		{
			if (p!=null)
			{
				// HasExited is checked first because Kill throws InvalidOperationException on a
				// process that has already exited.
				if (!p.HasExited)
				{
					// Stop Wizzard process if exist 
					p.Kill();
				}
			}
			this.Cursor = Cursors.Default;
			this.buttonNext.Enabled = true;
			this.buttonNext.Text = (string)dic.Definitions["buttonNextFinish"];
			// With Cancel disabled, the finishing button is the only control that ends the wizard.
			this.buttonCancel.Enabled = false;
		}
		#endregion

		#region doDBSetupMSDE
		private void doDBSetupMSDE()
		{
			try
			{
				// Square 1 turns blue before the launch so that it shows the stage as running.
				this.panelSetupDB1.BackColor = Color.CornflowerBlue;
				// The engine setup runs asynchronously; progress continues only in
				// MSDEprocess_Exited, which fires on the UI thread because SynchronizingObject is
				// set before EnableRaisingEvents.
				p = System.Diagnostics.Process.Start(".\\MSDE\\setup.exe", "/settings \"setup.ini\" SAPWD=\"SA_PASSWORD_PLACEHOLDER\"");
				p.SynchronizingObject = this;
				p.Exited += new EventHandler(MSDEprocess_Exited);
				// Enabling events last means Exited is raised only after the handler is attached;
				// if the process has already ended by then, the event is still raised.
				p.EnableRaisingEvents = true;
			}
			catch (Exception ex)
			{
				// A launch failure is shown but not saved, so MsdeInstalled stays false and the
				// next run retries setup.
				this.panelSetupDB1.BackColor = Color.Red;
				MessageBox.Show(ex.ToString());
			}
		}
		#endregion
		
		#region MSDEprocess_Exited
		/// <summary>
		/// Success is judged from the registry after setup ends, not from the setup exit code.
		/// </summary>
		private void MSDEprocess_Exited(object sender, System.EventArgs e)
		{
			bool MsdeInstalled = false;
			// Check if MSDE is installed
			try
			{
				// The probe only asks whether the named-instance registry key exists: OpenSubKey
				// returns null when it is missing, so GetSubKeyNames then throws and the catch
				// records the engine as not installed.
				RegistryKey regKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Microsoft SQL Server\\PGIGAZEL");
				regKey.GetSubKeyNames();
				MsdeInstalled = true;
			}
			catch(Exception)
			{
				MsdeInstalled = false;
			}
			finally
			{
				// The outcome is persisted whether it is true or false, so a later start of the
				// wizard resumes from the recorded state instead of running setup again.
				this.stepState.MsdeInstalled = MsdeInstalled;
				StepState.ToXML(stepState);
			}
			// On failure the saved false flag makes the next start of the wizard run setup again
			// from square 1.
			if (MsdeInstalled)
			{
				this.panelSetupDB1.BackColor = Color.YellowGreen;
				startDBServer();
			}
			else
			{
				this.panelSetupDB1.BackColor = Color.Red;
				MessageBox.Show((string)dic.Definitions["MSDEInstFailed"]);
			}
		}
		#endregion

		#region startDBServer

		private void startDBServer()
		{
			try
			{
				this.panelSetupDB2.BackColor = Color.CornflowerBlue;
				// The previous process reference is dropped before starting the next one, so
				// stopServerSetup and the timer only ever see the current child.
				p = null;
				// The window is hidden so that no console appears. If the service is already
				// running, the net command reports an error, but only the status check in
				// SQLSRVStart_Exited decides the outcome, so a resumed run still goes on.
				ProcessStartInfo startInfo = new ProcessStartInfo("net", "start MSSQL$PGIGAZEL");
				startInfo.WindowStyle = ProcessWindowStyle.Hidden;
				p = System.Diagnostics.Process.Start(startInfo);
				p.SynchronizingObject = this;
				p.Exited += new EventHandler(SQLSRVStart_Exited);
				p.EnableRaisingEvents = true;
			}
			catch (Exception ex)
			{
				this.panelSetupDB2.BackColor = Color.Red;
				MessageBox.Show(ex.ToString());
				stopServerSetup();
			}
		}
		#endregion

		#region SQLSRVStart_Exited
		private void SQLSRVStart_Exited(object sender, System.EventArgs e)
		{
			// The exit code of "net start" is not used; success is judged only by the service
			// status after the command ends.
			ServiceController[] services = ServiceController.GetServices();
			bool SqlServiceStarted = false;
			for (int i = 0; i < services.Length; i++)
			{
				if (services[i].ServiceName == "MSSQL$PGIGAZEL")
				{
					// Only the first service with the instance name is checked; a missing service
					// leaves the flag false, which is treated as a failed start.
					SqlServiceStarted = (services[i].Status == ServiceControllerStatus.Running);
					break;
				}
			}
			this.stepState.MsdeStarted = SqlServiceStarted;
			StepState.ToXML(stepState);
			if (SqlServiceStarted)
			{
				this.panelSetupDB2.BackColor = Color.YellowGreen;
				attachDB();
			}
			else
			{	
				this.panelSetupDB2.BackColor = Color.Red;
				MessageBox.Show((string)dic.Definitions["StartSQLFailed"]);
				this.stopServerSetup();
			}
		}
		#endregion

		#region attachDB
		private void attachDB()
		{
			try
			{
				this.panelSetupDB3.BackColor = Color.CornflowerBlue;
				// Absolute paths are needed because the attach command runs inside the server
				// process, which does not share this program's working directory.
				string AppPath = System.Windows.Forms.Application.ExecutablePath.Substring(0,System.Windows.Forms.Application.ExecutablePath.LastIndexOf("\\"));
				string pathMDF = AppPath + "\\Data\\Meltetec.mdf";
				string pathLDF = AppPath + "\\Data\\Meltetec_Log.ldf";
				
				// The batch file and the relative paths below depend on the working directory
				// being the application folder.
				string FileName = ".\\Data\\attachdb.bat";
				// The append argument is false, so any leftover batch file is overwritten.
				// Encoding.Default writes the system ANSI code page, which cmd expects when
				// reading a batch file.
				StreamWriter theWriter = new StreamWriter(FileName, false, System.Text.Encoding.Default);
				// Single quotes in the paths are doubled so that an application folder containing
				// an apostrophe does not break the T-SQL string literal.
				theWriter.WriteLine("osql -S %computername%\\PGIGAZEL -U sa -P SA_PASSWORD_PLACEHOLDER -Q \"EXEC sp_attach_db @dbname = N'Meltetec', @filename1 = N'" + pathMDF.Replace("'", "''") + "', @filename2 = N'" + pathLDF.Replace("'", "''") + "'\"");
		
				// The writer is closed before the launch so that the command line is flushed and
				// the file is no longer locked when cmd reads it.
				theWriter.Close();
				p = null;
				// The batch file is started directly, so %computername% inside it is expanded by
				// cmd when it runs.
				ProcessStartInfo startInfo = new ProcessStartInfo(FileName);
				startInfo.WindowStyle = ProcessWindowStyle.Hidden;
				p = System.Diagnostics.Process.Start(startInfo);
				p.SynchronizingObject = this;
				p.Exited += new EventHandler(OSQLAttach_Exited);
				p.EnableRaisingEvents = true;
			}
			catch (Exception ex)
			{
				this.panelSetupDB3.BackColor = Color.Red;
				MessageBox.Show(ex.ToString());
				stopServerSetup();
			}
		}
		#endregion
		
		#region OSQLAttach_Exited
		/// <summary>
		/// The attach is confirmed by querying master for the database name; the osql exit code is
		/// not read.
		/// </summary>
		private void OSQLAttach_Exited(object sender, System.EventArgs e)
		{
			bool bdAttached = false;
			
			// COMPUTERNAME is the same variable the batch file expands, so the query targets the
			// instance that the attach command used.
			string connectionString = "Provider=SQLOLEDB;" + "Data Source=" + System.Environment.GetEnvironmentVariable("COMPUTERNAME") + "\\PGIGAZEL;" + "Initial Catalog=Master;" + "User Id=sa;" + "Password=SA_PASSWORD_PLACEHOLDER;";
			string sql = "SELECT COUNT(*) as Existe FROM sysdatabases WHERE (name = 'Meltetec')";
			OleDbConnection conn = new OleDbConnection(connectionString);
			try
			{
				conn.Open();
				OleDbCommand cmd = new OleDbCommand(sql, conn);
				OleDbDataAdapter MyAdapter = new OleDbDataAdapter();
				MyAdapter.SelectCommand = cmd;
				DataSet ds = new DataSet();
				MyAdapter.Fill(ds);
				// COUNT(*) comes back as a 32-bit integer, so the cast holds; exactly one matching
				// row means the database is attached.
				int Existe = (int) ds.Tables[0].Rows[0][0];
				bdAttached = Existe  == 1;
			}
			catch 
			{
				bdAttached = false;
			}
			finally
			{
				// Close is called whether or not Open succeeded, and closing a connection that was
				// never opened does nothing.
				conn.Close();
			}
		
			this.stepState.DbAttached = bdAttached;
			StepState.ToXML(stepState);
			if (bdAttached)
			{
				this.panelSetupDB3.BackColor = Color.YellowGreen;
				// initDB writes a different batch file, so starting it before attachdb.bat is
				// deleted does not conflict.
				initDB();
			}
			else
			{
				this.panelSetupDB3.BackColor = Color.Red;
				MessageBox.Show((string)dic.Definitions["AddBDFailed"]);
				stopServerSetup();
			}

			// The batch file is removed after the result is recorded, on success and failure
			// alike; a failed delete is ignored.
			try
			{
				File.Delete(".\\Data\\attachdb.bat");
			}
			catch (Exception) {}
		}
		#endregion

		#region initDB
		/// <summary>
		/// Unlike the other stages, this method has no try block, so an error while writing or
		/// starting the batch file leaves square 4 blue with no stopServerSetup call.
		/// </summary>
		private void initDB()
		{
				this.panelSetupDB4.BackColor = Color.CornflowerBlue;
				
				string FileName = ".\\Data\\initdb.bat";
				// The same writing rules as attachDB apply: the file is overwritten and written in
				// the system ANSI code page.
				StreamWriter theWriter = new StreamWriter(FileName, false, System.Text.Encoding.Default);
				// Demo installs call the procedure with the "_demo" suffix. For example, a
				// language code of "FR" gives gzl_init_fr_demo, otherwise gzl_init_fr.
				if ((bool)Jalterio.Meltetec.Win.Utils.Session.getItem("Demo"))
				{
					// Both session values are unboxed directly: Demo must hold a bool and
					// CodeLangue a string, which is lowercased to build the procedure name.
					theWriter.WriteLine("osql -S %COMPUTERNAME%\\PGIGAZEL -U sa -P SA_PASSWORD_PLACEHOLDER -Q \"EXEC Meltetec..gzl_init_"+((string)Jalterio.Meltetec.Win.Utils.Session.getItem("CodeLangue")).ToLower()+"_demo\"");
				}
				else
				{
					theWriter.WriteLine("osql -S %COMPUTERNAME%\\PGIGAZEL -U sa -P SA_PASSWORD_PLACEHOLDER -Q \"EXEC Meltetec..gzl_init_"+((string)Jalterio.Meltetec.Win.Utils.Session.getItem("CodeLangue")).ToLower()+"\"");
				}
				theWriter.Close();
				p = null;
				ProcessStartInfo startInfo = new ProcessStartInfo(FileName);
				startInfo.WindowStyle = ProcessWindowStyle.Hidden;
				// Only the current process is kept in p, so stopServerSetup can stop the init
				// batch if it is still running.
				p = System.Diagnostics.Process.Start(startInfo);
				p.SynchronizingObject = this;
				p.Exited += new EventHandler(OSQLInit_Exited);
				p.EnableRaisingEvents = true;
		}
		#endregion
	
		#region OSQLInit_Exited
		private void OSQLInit_Exited(object sender, System.EventArgs e)
		{
			bool DbInitialized = false;
			// Unlike the attach check, this connects straight to the Meltetec catalog, so a
			// missing database fails at Open and falls into the catch.
			string connectionString = "Provider=SQLOLEDB;" + "Data Source=" + System.Environment.GetEnvironmentVariable("COMPUTERNAME") + "\\PGIGAZEL;" + "Initial Catalog=Meltetec;" + "User Id=sa;" + "Password=SA_PASSWORD_PLACEHOLDER;";
			// Initialization is judged by the Province table holding at least one row; zero rows
			// or any error count as a failure.
			string sql = "SELECT COUNT(*) as NbProv FROM Meltetec..Province";
			OleDbConnection conn = new OleDbConnection(connectionString);
			try
			{
				conn.Open();
				OleDbCommand cmd = new OleDbCommand(sql, conn);
				OleDbDataAdapter MyAdapter = new OleDbDataAdapter();
				MyAdapter.SelectCommand = cmd;
				DataSet ds = new DataSet();
				MyAdapter.Fill(ds);
				// As in the attach check, the 32-bit COUNT(*) result unboxes directly to int.
				int NbProv = (int) ds.Tables[0].Rows[0][0];
				DbInitialized = NbProv > 0;
			}
			catch 
			{
				DbInitialized = false;
			}
			finally
			{
				conn.Close();
			}
		
			this.stepState.DbInitialized = DbInitialized;
			StepState.ToXML(stepState);
			if (DbInitialized)
			{
				this.panelSetupDB4.BackColor = Color.YellowGreen;
				stopServerSetup();
				// The finishing message is chosen here, so it is already in place when panel 4 is
				// shown.
				if (StepState.ApplicationCanRun()) 
				{	
					this.labelInfoInstall.Text = ((string)dic.Definitions["labelInfoInstallSuccess"]).Replace("/n", "\n"); 
				} 
				else 
				{ 
					this.labelInfoInstall.Text = ((string)dic.Definitions["labelInfoInstallFail"]).Replace("/n", "\n");
				}
				// Step is set to 4 only after stopServerSetup has re-enabled the Next button, so
				// the next click runs the finishing branch.
				this.Step = 4;
				// Page 4 now shows the message chosen above, and the next click runs the finishing
				// branch of nextStep.
				showPanel();
			}
			else
			{
				this.panelSetupDB4.BackColor = Color.Red;
				MessageBox.Show((string)dic.Definitions["CreateBaseDataFailed"]);
				// Step stays 3 after a failure, so the re-enabled Next moves to page 4 through
				// case 3 without a retry. DbInitialized false is saved, so the next run retries
				// only this stage.
				stopServerSetup();
			}
			
			try
			{
				// As after the attach, the batch file is deleted after the result is recorded, and
				// a failed delete is ignored.
				File.Delete(".\\Data\\initdb.bat");
			}
			catch (Exception) {}
		}
		#endregion
	
		#region timer_Elapsed
		private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (p!=null)
			{
				if (p.HasExited)
				{	
				}
			}
		}
		#endregion
		#endregion

	}
}
