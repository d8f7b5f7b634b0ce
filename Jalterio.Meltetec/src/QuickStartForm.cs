/*
 * Shows a fixed dialog of numbered setup steps, each with a link whose Tag string is passed on
 * through the public LinkClicked event so the owner can open the matching screen. At construction,
 * control texts are replaced with entries from a TextDictionary keyed by the form's full type
 * name. The "show at startup" checkbox is tied to an empty file "QSF.gzl" in the working
 * directory: the file is present exactly when the box was left unchecked. It is read on load and
 * written on close. On every activation the availability link is enabled only if at least one
 * active specialist and one appointment type exist.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Jalterio.Meltetec.Win.Utils;
using System.IO;
using System.Diagnostics;
using Jalterio.Meltetec.Win.Utils.PinkieControls;

namespace Jalterio.Meltetec
{
	public class QuickStartForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label labelStepTitle;
		private System.Windows.Forms.Label labelSetSpecialists;
		private System.Windows.Forms.Label labelSetAppointmentType;
		private System.Windows.Forms.Label labelStep1;
		private System.Windows.Forms.Label labelStep2;
		private System.Windows.Forms.Label labelStep3;
		private System.Windows.Forms.LinkLabel llblSetSpecialists;
		private System.Windows.Forms.LinkLabel llblSetAppointmentType;
		private System.Windows.Forms.LinkLabel llblSetWeek;
		private System.Windows.Forms.Label labelSetWeek;
		private System.Windows.Forms.Label labelStep5;
		private System.Windows.Forms.LinkLabel llblProfilBuilder;
		private System.Windows.Forms.Label labelProfilBuilder;
		private System.Windows.Forms.Label labelStep6;
		private System.Windows.Forms.LinkLabel llblSetClient;
		private System.Windows.Forms.Label labelSetClient;
		private System.Windows.Forms.Label labelStep7;
		private System.Windows.Forms.LinkLabel llblSetUsers;
		private System.Windows.Forms.Label labelSetUsers;
		private System.Windows.Forms.Label labelStep4;
		private System.Windows.Forms.LinkLabel lblSetParameters;
		private System.Windows.Forms.Label labelSetParameters;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelLegende;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label labelOptionnal;
		private System.Windows.Forms.Label labelMandatory;
		private System.Windows.Forms.CheckBox checkBoxShow;

		private TextDictionary dic;
		private System.ComponentModel.Container components = null;
		private ButtonXP buttonClose;
		private Panel panel3;
		private PictureBox pictureWord;
		private Label labelPrintingVersion;
		private LinkLabel linkLabelWord;

		public QuickStartForm()
		{
			//
			//Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, because the controls it writes to are created
			// there; the French designer texts are then overwritten.
			setLanguage();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(QuickStartForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelStepTitle = new System.Windows.Forms.Label();
			this.labelSetSpecialists = new System.Windows.Forms.Label();
			this.llblSetSpecialists = new System.Windows.Forms.LinkLabel();
			this.llblSetAppointmentType = new System.Windows.Forms.LinkLabel();
			this.labelSetAppointmentType = new System.Windows.Forms.Label();
			this.labelStep1 = new System.Windows.Forms.Label();
			this.labelStep2 = new System.Windows.Forms.Label();
			this.labelStep3 = new System.Windows.Forms.Label();
			this.llblSetWeek = new System.Windows.Forms.LinkLabel();
			this.labelSetWeek = new System.Windows.Forms.Label();
			this.labelStep5 = new System.Windows.Forms.Label();
			this.llblProfilBuilder = new System.Windows.Forms.LinkLabel();
			this.labelProfilBuilder = new System.Windows.Forms.Label();
			this.labelStep6 = new System.Windows.Forms.Label();
			this.llblSetClient = new System.Windows.Forms.LinkLabel();
			this.labelSetClient = new System.Windows.Forms.Label();
			this.labelStep7 = new System.Windows.Forms.Label();
			this.llblSetUsers = new System.Windows.Forms.LinkLabel();
			this.labelSetUsers = new System.Windows.Forms.Label();
			this.labelStep4 = new System.Windows.Forms.Label();
			this.lblSetParameters = new System.Windows.Forms.LinkLabel();
			this.labelSetParameters = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelOptionnal = new System.Windows.Forms.Label();
			this.labelMandatory = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.labelLegende = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.checkBoxShow = new System.Windows.Forms.CheckBox();
			this.buttonClose = new ButtonXP();
			this.panel3 = new System.Windows.Forms.Panel();
			this.pictureWord = new System.Windows.Forms.PictureBox();
			this.labelPrintingVersion = new System.Windows.Forms.Label();
			this.linkLabelWord = new System.Windows.Forms.LinkLabel();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(152, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(498, 69);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(650, 72);
			this.panel1.TabIndex = 2;
			// 
			// labelStepTitle
			// 
			this.labelStepTitle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelStepTitle.Location = new System.Drawing.Point(16, 80);
			this.labelStepTitle.Name = "labelStepTitle";
			this.labelStepTitle.Size = new System.Drawing.Size(352, 24);
			this.labelStepTitle.TabIndex = 3;
			this.labelStepTitle.Text = "Étapes à suivre pour initialiser l\'application";
			// 
			// labelSetSpecialists
			// 
			this.labelSetSpecialists.Location = new System.Drawing.Point(64, 112);
			this.labelSetSpecialists.Name = "labelSetSpecialists";
			this.labelSetSpecialists.Size = new System.Drawing.Size(288, 24);
			this.labelSetSpecialists.TabIndex = 4;
			this.labelSetSpecialists.Text = "Créer des groupes de spécialiste et des spécialistes";
			// 
			// llblSetSpecialists
			// 
			this.llblSetSpecialists.Location = new System.Drawing.Point(64, 136);
			this.llblSetSpecialists.Name = "llblSetSpecialists";
			this.llblSetSpecialists.Size = new System.Drawing.Size(216, 24);
			this.llblSetSpecialists.TabIndex = 5;
			this.llblSetSpecialists.TabStop = true;
			this.llblSetSpecialists.Tag = "SetSpecialists";
			this.llblSetSpecialists.Text = "Paramètre -> Spécialistes...";
			this.llblSetSpecialists.VisitedLinkColor = System.Drawing.Color.Blue;
			this.llblSetSpecialists.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelStart_LinkClicked);
			// 
			// llblSetAppointmentType
			// 
			this.llblSetAppointmentType.Location = new System.Drawing.Point(64, 192);
			this.llblSetAppointmentType.Name = "llblSetAppointmentType";
			this.llblSetAppointmentType.Size = new System.Drawing.Size(216, 24);
			this.llblSetAppointmentType.TabIndex = 8;
			this.llblSetAppointmentType.TabStop = true;
			this.llblSetAppointmentType.Tag = "SetAppointmentType";
			this.llblSetAppointmentType.Text = "Paramètre -> Types de rendez-vous...";
			this.llblSetAppointmentType.VisitedLinkColor = System.Drawing.Color.Blue;
			this.llblSetAppointmentType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelStart_LinkClicked);
			// 
			// labelSetAppointmentType
			// 
			this.labelSetAppointmentType.Location = new System.Drawing.Point(64, 168);
			this.labelSetAppointmentType.Name = "labelSetAppointmentType";
			this.labelSetAppointmentType.Size = new System.Drawing.Size(288, 24);
			this.labelSetAppointmentType.TabIndex = 7;
			this.labelSetAppointmentType.Text = "Créer des types de rendez-vous";
			// 
			// labelStep1
			// 
			this.labelStep1.BackColor = System.Drawing.Color.Maroon;
			this.labelStep1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelStep1.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelStep1.ForeColor = System.Drawing.Color.White;
			this.labelStep1.Location = new System.Drawing.Point(16, 112);
			this.labelStep1.Name = "labelStep1";
			this.labelStep1.Size = new System.Drawing.Size(40, 40);
			this.labelStep1.TabIndex = 9;
			this.labelStep1.Text = "1";
			this.labelStep1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelStep2
			// 
			this.labelStep2.BackColor = System.Drawing.Color.Maroon;
			this.labelStep2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelStep2.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelStep2.ForeColor = System.Drawing.Color.White;
			this.labelStep2.Location = new System.Drawing.Point(16, 168);
			this.labelStep2.Name = "labelStep2";
			this.labelStep2.Size = new System.Drawing.Size(40, 40);
			this.labelStep2.TabIndex = 10;
			this.labelStep2.Text = "2";
			this.labelStep2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelStep3
			// 
			this.labelStep3.BackColor = System.Drawing.Color.Maroon;
			this.labelStep3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelStep3.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelStep3.ForeColor = System.Drawing.Color.White;
			this.labelStep3.Location = new System.Drawing.Point(16, 224);
			this.labelStep3.Name = "labelStep3";
			this.labelStep3.Size = new System.Drawing.Size(40, 40);
			this.labelStep3.TabIndex = 13;
			this.labelStep3.Text = "3";
			this.labelStep3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// llblSetWeek
			// 
			this.llblSetWeek.Location = new System.Drawing.Point(64, 248);
			this.llblSetWeek.Name = "llblSetWeek";
			this.llblSetWeek.Size = new System.Drawing.Size(216, 24);
			this.llblSetWeek.TabIndex = 12;
			this.llblSetWeek.TabStop = true;
			this.llblSetWeek.Tag = "SetWeek";
			this.llblSetWeek.Text = "Paramètre -> Disponibilités...";
			this.llblSetWeek.VisitedLinkColor = System.Drawing.Color.Blue;
			this.llblSetWeek.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelStart_LinkClicked);
			// 
			// labelSetWeek
			// 
			this.labelSetWeek.Location = new System.Drawing.Point(64, 224);
			this.labelSetWeek.Name = "labelSetWeek";
			this.labelSetWeek.Size = new System.Drawing.Size(288, 24);
			this.labelSetWeek.TabIndex = 11;
			this.labelSetWeek.Text = "Définir les disponibilités des spécialistes";
			// 
			// labelStep5
			// 
			this.labelStep5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(44)), ((System.Byte)(68)), ((System.Byte)(99)));
			this.labelStep5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelStep5.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelStep5.ForeColor = System.Drawing.Color.White;
			this.labelStep5.Location = new System.Drawing.Point(16, 336);
			this.labelStep5.Name = "labelStep5";
			this.labelStep5.Size = new System.Drawing.Size(40, 40);
			this.labelStep5.TabIndex = 16;
			this.labelStep5.Text = "5";
			this.labelStep5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// llblProfilBuilder
			// 
			this.llblProfilBuilder.Location = new System.Drawing.Point(64, 360);
			this.llblProfilBuilder.Name = "llblProfilBuilder";
			this.llblProfilBuilder.Size = new System.Drawing.Size(216, 24);
			this.llblProfilBuilder.TabIndex = 15;
			this.llblProfilBuilder.TabStop = true;
			this.llblProfilBuilder.Tag = "QuestionBuilder";
			this.llblProfilBuilder.Text = "Paramètre -> Profil des clients...";
			this.llblProfilBuilder.VisitedLinkColor = System.Drawing.Color.Blue;
			this.llblProfilBuilder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelStart_LinkClicked);
			// 
			// labelProfilBuilder
			// 
			this.labelProfilBuilder.Location = new System.Drawing.Point(64, 336);
			this.labelProfilBuilder.Name = "labelProfilBuilder";
			this.labelProfilBuilder.Size = new System.Drawing.Size(288, 24);
			this.labelProfilBuilder.TabIndex = 14;
			this.labelProfilBuilder.Text = "Définir le contenu du profil des clients";
			// 
			// labelStep6
			// 
			this.labelStep6.BackColor = System.Drawing.Color.Maroon;
			this.labelStep6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelStep6.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelStep6.ForeColor = System.Drawing.Color.White;
			this.labelStep6.Location = new System.Drawing.Point(16, 392);
			this.labelStep6.Name = "labelStep6";
			this.labelStep6.Size = new System.Drawing.Size(40, 40);
			this.labelStep6.TabIndex = 19;
			this.labelStep6.Text = "6";
			this.labelStep6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// llblSetClient
			// 
			this.llblSetClient.Location = new System.Drawing.Point(64, 416);
			this.llblSetClient.Name = "llblSetClient";
			this.llblSetClient.Size = new System.Drawing.Size(216, 24);
			this.llblSetClient.TabIndex = 18;
			this.llblSetClient.TabStop = true;
			this.llblSetClient.Tag = "SetClient";
			this.llblSetClient.Text = "Fichier -> Nouveau client...";
			this.llblSetClient.VisitedLinkColor = System.Drawing.Color.Blue;
			this.llblSetClient.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelStart_LinkClicked);
			// 
			// labelSetClient
			// 
			this.labelSetClient.Location = new System.Drawing.Point(64, 392);
			this.labelSetClient.Name = "labelSetClient";
			this.labelSetClient.Size = new System.Drawing.Size(288, 24);
			this.labelSetClient.TabIndex = 17;
			this.labelSetClient.Text = "Créer des clients et créer leur profil";
			// 
			// labelStep7
			// 
			this.labelStep7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(44)), ((System.Byte)(68)), ((System.Byte)(99)));
			this.labelStep7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelStep7.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelStep7.ForeColor = System.Drawing.Color.White;
			this.labelStep7.Location = new System.Drawing.Point(16, 448);
			this.labelStep7.Name = "labelStep7";
			this.labelStep7.Size = new System.Drawing.Size(40, 40);
			this.labelStep7.TabIndex = 22;
			this.labelStep7.Text = "7";
			this.labelStep7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// llblSetUsers
			// 
			this.llblSetUsers.Location = new System.Drawing.Point(64, 472);
			this.llblSetUsers.Name = "llblSetUsers";
			this.llblSetUsers.Size = new System.Drawing.Size(216, 24);
			this.llblSetUsers.TabIndex = 21;
			this.llblSetUsers.TabStop = true;
			this.llblSetUsers.Tag = "SetUsers";
			this.llblSetUsers.Text = "Paramètre -> Sécurité du système...";
			this.llblSetUsers.VisitedLinkColor = System.Drawing.Color.Blue;
			this.llblSetUsers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelStart_LinkClicked);
			// 
			// labelSetUsers
			// 
			this.labelSetUsers.Location = new System.Drawing.Point(64, 448);
			this.labelSetUsers.Name = "labelSetUsers";
			this.labelSetUsers.Size = new System.Drawing.Size(288, 24);
			this.labelSetUsers.TabIndex = 20;
			this.labelSetUsers.Text = "Créer des utilisateurs et leur donner des droits";
			// 
			// labelStep4
			// 
			this.labelStep4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(44)), ((System.Byte)(68)), ((System.Byte)(99)));
			this.labelStep4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelStep4.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelStep4.ForeColor = System.Drawing.Color.White;
			this.labelStep4.Location = new System.Drawing.Point(16, 280);
			this.labelStep4.Name = "labelStep4";
			this.labelStep4.Size = new System.Drawing.Size(40, 40);
			this.labelStep4.TabIndex = 25;
			this.labelStep4.Text = "4";
			this.labelStep4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSetParameters
			// 
			this.lblSetParameters.Location = new System.Drawing.Point(64, 304);
			this.lblSetParameters.Name = "lblSetParameters";
			this.lblSetParameters.Size = new System.Drawing.Size(216, 24);
			this.lblSetParameters.TabIndex = 24;
			this.lblSetParameters.TabStop = true;
			this.lblSetParameters.Tag = "SetParameters";
			this.lblSetParameters.Text = "Paramètre -> Options...";
			this.lblSetParameters.VisitedLinkColor = System.Drawing.Color.Blue;
			this.lblSetParameters.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelStart_LinkClicked);
			// 
			// labelSetParameters
			// 
			this.labelSetParameters.Location = new System.Drawing.Point(64, 280);
			this.labelSetParameters.Name = "labelSetParameters";
			this.labelSetParameters.Size = new System.Drawing.Size(288, 24);
			this.labelSetParameters.TabIndex = 23;
			this.labelSetParameters.Text = "Définir les options du système";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.Info;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.labelOptionnal);
			this.panel2.Controls.Add(this.labelMandatory);
			this.panel2.Controls.Add(this.label18);
			this.panel2.Controls.Add(this.labelLegende);
			this.panel2.Controls.Add(this.label17);
			this.panel2.Location = new System.Drawing.Point(440, 112);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(192, 144);
			this.panel2.TabIndex = 26;
			// 
			// labelOptionnal
			// 
			this.labelOptionnal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelOptionnal.Location = new System.Drawing.Point(40, 64);
			this.labelOptionnal.Name = "labelOptionnal";
			this.labelOptionnal.Size = new System.Drawing.Size(144, 23);
			this.labelOptionnal.TabIndex = 30;
			this.labelOptionnal.Text = "Étape optionnelle";
			this.labelOptionnal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMandatory
			// 
			this.labelMandatory.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelMandatory.Location = new System.Drawing.Point(40, 32);
			this.labelMandatory.Name = "labelMandatory";
			this.labelMandatory.Size = new System.Drawing.Size(120, 23);
			this.labelMandatory.TabIndex = 29;
			this.labelMandatory.Text = "Étape obligatoire";
			this.labelMandatory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(44)), ((System.Byte)(68)), ((System.Byte)(99)));
			this.label18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label18.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(44)), ((System.Byte)(68)), ((System.Byte)(99)));
			this.label18.Location = new System.Drawing.Point(8, 64);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(24, 24);
			this.label18.TabIndex = 28;
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelLegende
			// 
			this.labelLegende.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(49)), ((System.Byte)(72)), ((System.Byte)(111)));
			this.labelLegende.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelLegende.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelLegende.ForeColor = System.Drawing.Color.White;
			this.labelLegende.Location = new System.Drawing.Point(0, 0);
			this.labelLegende.Name = "labelLegende";
			this.labelLegende.Size = new System.Drawing.Size(190, 23);
			this.labelLegende.TabIndex = 0;
			this.labelLegende.Text = "Légende";
			this.labelLegende.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Maroon;
			this.label17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label17.ForeColor = System.Drawing.Color.Maroon;
			this.label17.Location = new System.Drawing.Point(8, 32);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(24, 24);
			this.label17.TabIndex = 27;
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// checkBoxShow
			// 
			this.checkBoxShow.Checked = true;
			this.checkBoxShow.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxShow.Location = new System.Drawing.Point(16, 512);
			this.checkBoxShow.Name = "checkBoxShow";
			this.checkBoxShow.Size = new System.Drawing.Size(272, 24);
			this.checkBoxShow.TabIndex = 27;
			this.checkBoxShow.Text = "Toujours afficher cette fenêtre au démarage";
			// 
			// buttonClose
			// 
			this.buttonClose.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.buttonClose.DefaultScheme = true;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonClose.Hint = "";
			this.buttonClose.Location = new System.Drawing.Point(528, 512);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Scheme = ButtonXP.Schemes.Blue;
			this.buttonClose.Size = new System.Drawing.Size(104, 24);
			this.buttonClose.TabIndex = 28;
			this.buttonClose.Text = "Fermer";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.Info;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.pictureWord);
			this.panel3.Controls.Add(this.labelPrintingVersion);
			this.panel3.Controls.Add(this.linkLabelWord);
			this.panel3.Location = new System.Drawing.Point(440, 272);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(192, 88);
			this.panel3.TabIndex = 30;
			// 
			// pictureWord
			// 
			this.pictureWord.Image = ((System.Drawing.Image)(resources.GetObject("pictureWord.Image")));
			this.pictureWord.Location = new System.Drawing.Point(80, 32);
			this.pictureWord.Name = "pictureWord";
			this.pictureWord.Size = new System.Drawing.Size(28, 28);
			this.pictureWord.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureWord.TabIndex = 32;
			this.pictureWord.TabStop = false;
			this.pictureWord.Click += new System.EventHandler(this.pictureWord_Click);
			// 
			// labelPrintingVersion
			// 
			this.labelPrintingVersion.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(49)), ((System.Byte)(72)), ((System.Byte)(111)));
			this.labelPrintingVersion.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelPrintingVersion.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelPrintingVersion.ForeColor = System.Drawing.Color.White;
			this.labelPrintingVersion.Location = new System.Drawing.Point(0, 0);
			this.labelPrintingVersion.Name = "labelPrintingVersion";
			this.labelPrintingVersion.Size = new System.Drawing.Size(190, 23);
			this.labelPrintingVersion.TabIndex = 0;
			this.labelPrintingVersion.Text = "Version imprimable";
			this.labelPrintingVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// linkLabelWord
			// 
			this.linkLabelWord.Location = new System.Drawing.Point(0, 64);
			this.linkLabelWord.Name = "linkLabelWord";
			this.linkLabelWord.Size = new System.Drawing.Size(192, 24);
			this.linkLabelWord.TabIndex = 31;
			this.linkLabelWord.TabStop = true;
			this.linkLabelWord.Tag = "SetParameters";
			this.linkLabelWord.Text = "Document d\'aide format Word";
			this.linkLabelWord.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabelWord.VisitedLinkColor = System.Drawing.Color.Blue;
			this.linkLabelWord.Click += new System.EventHandler(this.pictureWord_Click);
			// 
			// QuickStartForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(650, 551);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.checkBoxShow);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.labelStep4);
			this.Controls.Add(this.lblSetParameters);
			this.Controls.Add(this.labelSetParameters);
			this.Controls.Add(this.labelStep7);
			this.Controls.Add(this.llblSetUsers);
			this.Controls.Add(this.labelSetUsers);
			this.Controls.Add(this.labelStep6);
			this.Controls.Add(this.llblSetClient);
			this.Controls.Add(this.labelSetClient);
			this.Controls.Add(this.labelStep5);
			this.Controls.Add(this.llblProfilBuilder);
			this.Controls.Add(this.labelProfilBuilder);
			this.Controls.Add(this.labelStep3);
			this.Controls.Add(this.llblSetWeek);
			this.Controls.Add(this.labelSetWeek);
			this.Controls.Add(this.labelStep2);
			this.Controls.Add(this.labelStep1);
			this.Controls.Add(this.llblSetAppointmentType);
			this.Controls.Add(this.labelSetAppointmentType);
			this.Controls.Add(this.llblSetSpecialists);
			this.Controls.Add(this.labelSetSpecialists);
			this.Controls.Add(this.labelStepTitle);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "QuickStartForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Étapes d\'initialisation";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.QuickStartForm_Closing);
			this.Load += new System.EventHandler(this.QuickStartForm_Load);
			this.Activated += new System.EventHandler(this.QuickStartForm_Activated);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Dispose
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
		#endregion

		#region Set Langage
		private void setLanguage()
		{
			// The dictionary keys are the control names, plus "QuickStartForm" for the window
			// title.
			dic = new TextDictionary(this.GetType().FullName);
			dic.LoadFromFile();
			Text = (string) dic.Definitions["QuickStartForm"];
			labelStepTitle.Text = (string) dic.Definitions["labelStepTitle"];
			labelSetSpecialists.Text = (string) dic.Definitions["labelSetSpecialists"];
			llblSetSpecialists.Text = (string) dic.Definitions["llblSetSpecialists"];
			labelSetAppointmentType.Text = (string) dic.Definitions["labelSetAppointmentType"];
			llblSetAppointmentType.Text = (string) dic.Definitions["llblSetAppointmentType"];
			labelSetWeek.Text = (string) dic.Definitions["labelSetWeek"];
			llblSetWeek.Text = (string) dic.Definitions["llblSetWeek"];
			labelProfilBuilder.Text = (string) dic.Definitions["labelProfilBuilder"];
			llblProfilBuilder.Text = (string) dic.Definitions["llblProfilBuilder"];
			labelSetClient.Text = (string) dic.Definitions["labelSetClient"];
			llblSetClient.Text = (string) dic.Definitions["llblSetClient"];
			labelSetUsers.Text = (string) dic.Definitions["labelSetUsers"];
			llblSetUsers.Text = (string) dic.Definitions["llblSetUsers"];
			labelSetParameters.Text = (string) dic.Definitions["labelSetParameters"];
			lblSetParameters.Text = (string) dic.Definitions["lblSetParameters"];
			labelOptionnal.Text = (string) dic.Definitions["labelOptionnal"];
			labelMandatory.Text = (string) dic.Definitions["labelMandatory"];
			checkBoxShow.Text = (string) dic.Definitions["checkBoxShow"];
			labelLegende.Text = (string) dic.Definitions["labelLegende"];
			buttonClose.Text = (string) dic.Definitions["buttonClose"];
			labelPrintingVersion.Text = (string) dic.Definitions["labelPrintingVersion"];
			linkLabelWord.Text = (string) dic.Definitions["linkLabelWord"];
		}

		#endregion

		#region Formulaire Chargement

		private void QuickStartForm_Load(object sender, System.EventArgs e)
		{
			// In demo sessions the checkbox is hidden, but the closing handler still reads its
			// state.
			if ((bool) Session.getItem("Demo"))
			{
				checkBoxShow.Visible = false;
			}
			// The designer default is checked; an existing marker file records an earlier opt-out,
			// so it wins here.
			if (File.Exists("QSF.gzl"))
			{
				this.checkBoxShow.Checked = false;
			}
		}

		#endregion

		#region LinkLabelClicked
		/// <summary>
		/// Raised with the clicked link's Tag as sender, e.g. "SetWeek" or "QuestionBuilder", not
		/// the LinkLabel itself; subscribers pick the screen from that string.
		/// </summary>
		public event EventHandler LinkClicked;

		private void linkLabelStart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.LinkLabel linkLabel = (LinkLabel) sender;
			// With no subscriber, a link click does nothing.
			if (LinkClicked!=null)
			{
				LinkClicked (linkLabel.Tag, new EventArgs());
			}
		}
		#endregion

		#region Ferme Formulaire
		/// <summary>
		/// Only the two mismatched states touch the disk. Unchecked with no file creates an empty
		/// one, and Close releases its handle at once. Checked with a file deletes it. The other
		/// two cases are already consistent.
		/// </summary>
		private void QuickStartForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!checkBoxShow.Checked && !File.Exists("QSF.gzl"))
			{
				File.Create("QSF.gzl").Close();
			}
			if (checkBoxShow.Checked && File.Exists("QSF.gzl"))
			{
				File.Delete("QSF.gzl");
			}
		}
		#endregion

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void pictureWord_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With CodeLangue "FR" this opens "Help\aidefr.doc" through the shell file
				// association, relative to the working directory. The Word link's Click is routed
				// here too.
				System.Diagnostics.Process.Start ("Help\\aide" + ((string) Session.getItem("CodeLangue")).ToLower() + ".doc");
			}
			catch
			{
				// Any failure to start the document, not just a missing file, ends up in this
				// message.
				System.Windows.Forms.MessageBox.Show("Fichier introuvable");
			}
		}

		/// <summary>
		/// Re-checked on each activation so that returning from the specialist or appointment-type
		/// screens updates step 3 without reopening the form.
		/// </summary>
		private void QuickStartForm_Activated(object sender, System.EventArgs e)
		{
			bool actif = false;
			bool activetype = false;
			if (BusinessRules.SpecialistManager.ListActivesSpecialistsDataSet().Tables[0].Rows.Count >=1 )
			{
				actif = true;
			}
			// Counts the lists returned for both true and false, so one entry in either is enough.
			if (BusinessRules.AppointmentTypeManager.GetAppointmentTypeList(true).Count + BusinessRules.AppointmentTypeManager.GetAppointmentTypeList(false).Count >=1)
			{
				activetype = true;
			}

			if (actif && activetype)
			{
				this.llblSetWeek.Enabled = true;
			}
			else
			{
				this.llblSetWeek.Enabled = false;
			}
		}
	}
}
