/*
 * Lets the user maintain question groups and their questions in a three-level tree: a fixed root,
 * groups below it, and questions below each group. Each node's Tag holds the database code and its
 * Key comes from the nbTotalNodes counter. Selecting a question loads it through SelectQuestion
 * into the detail panel. Field edits raise editMode, or newQuestionMode while a new question is
 * being drafted. Saving goes ValidateQuestion, then SaveQuestion, then AddNewQuestion or
 * EditQuestion, which write through the manager classes before the tree is updated. Leaving a
 * node, adding a question or closing the form first offers to save pending changes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Jalterio.Meltetec.Win.Utils;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils.PinkieControls;
using Infragistics.Win.UltraWinTree;


namespace Jalterio.Meltetec
{

	/// <summary>
	/// A child window. 
	/// </summary>
    public class ProfilBuilderForm : Jalterio.Meltetec.FrameForm
    {
        /// <summary>
        /// Holds the tree and the detail panel; ShowError and HideError move its Top and change its
        /// Height so that the error label above it can appear or vanish.
        /// </summary>
        private System.Windows.Forms.Panel panelGeneral;
        private System.Windows.Forms.Splitter splitter;
        private System.Windows.Forms.Panel panelDetailQuestion;
        private System.Windows.Forms.Panel panelUltraTree;
        private ButtonXP ultraButtonSupprimer;
        private ButtonXP ultraButtonAjouterGroupe;
        private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP ultraButtonRenommer;
        private Infragistics.Win.UltraWinTree.UltraTree ultraTree;
        private System.Windows.Forms.Panel panelGroupeQuestion;
        private System.Windows.Forms.Label labelValeurGroupeQuestion;
        private System.Windows.Forms.Label labelGroupeQuestion;
        private System.Windows.Forms.ComboBox comboBoxGroupeQuestion;
        private ButtonXP ultraButtonModifierGroupe;
        private ButtonXP ultraButtonSupprimerValeur;
        private ButtonXP ultraButtonAjouterValeur;
        private System.Windows.Forms.TextBox textBoxValeurDefaut;
        private System.Windows.Forms.ComboBox comboBoxValeurDefaut;
        private System.Windows.Forms.ListBox listBoxListeValeur;
        private System.Windows.Forms.Label labelListeValeur;
        private System.Windows.Forms.TextBox textBoxValeurListe;
        private System.Windows.Forms.Label labelValeurDefaut;
        private System.Windows.Forms.RichTextBox richTextBoxEnonce;
        private System.Windows.Forms.ComboBox comboBoxTypeReponse;
        private System.Windows.Forms.TextBox textBoxTitre;
        private System.Windows.Forms.Label labelTypeReponse;
        private System.Windows.Forms.Label labelEnonce;
        private System.Windows.Forms.Label labelTitre;
        private System.Windows.Forms.Label labelError;
        private ButtonXP ultraButtonEnregistrer;
        private System.Windows.Forms.Label labelErreurListeValeur;
        private ButtonXP ultraButtonAjouterQuestion;
        private ButtonXP ultraButtonRetour;
        /// <summary>
        /// True once a field of an existing question has changed, set through editMode_Changed,
        /// AddValueInList or DeleteValueOfList; ultraTree_BeforeSelect, the add-question button and
        /// ProfilBuilderForm_Closing read it to decide whether to offer a save.
        /// </summary>
        private bool editMode;
        /// <summary>
        /// True from InitializeNewQuestion until the draft is saved or another node is selected;
        /// while it is set, field changes leave editMode false, and SaveQuestion creates a question
        /// instead of updating one.
        /// </summary>
        private bool newQuestionMode;
        /// <summary>
        /// Source of unique numeric node keys; it is only ever incremented, so keys stay unique
        /// even after deletions or a full tree rebuild.
        /// </summary>
        private int nbTotalNodes;
        /// <summary>
        /// Localized texts, looked up by control or message name; every caption, prompt and
        /// placeholder on this form comes from here.
        /// </summary>
        private Jalterio.Meltetec.Win.Utils.TextDictionary dic;
        private System.Windows.Forms.Panel panelQuestionOrder;
        private System.Windows.Forms.Button buttonMonterQuestion;
        private System.Windows.Forms.Button buttonDescendreQuestion;
        private System.Windows.Forms.CheckBox checkBoxMandatoryResponse;
        private System.Windows.Forms.Label labelMandatoryResponse;
        private System.Windows.Forms.Label labelTypeReponseValeur;
        private System.Windows.Forms.ImageList imageListIcon;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label labelTitreValeur;
        private HelpProvider helpProvider;

        /// <summary>
        /// Owns the image list and tooltip so that Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public ProfilBuilderForm()
        {
            // The dictionary must be loaded before InitializeComponentManual, which reads the
            // tooltip texts from it.
            dic = new Win.Utils.TextDictionary(this.GetType().FullName);
            dic.LoadFromFile();
            //Minimal size of the window
            minWindowHeight = 583;
            // Provisional title; SetLanguage replaces it with the dictionary text when the form
            // loads.
            userHeader.TitleWindows = "Gestion des profils des clients";
            this.CommentAreaShowed = false;
            InitializeComponent();
            InitializeComponentManual();
            // Reset before Load builds the tree; the root counts as node 1 even though its key is
            // "baseNode", so the first group gets key "2", its questions "3", "4" and so on, and
            // the next group takes the next number.
            nbTotalNodes = 0;
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support. Don't change this.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTree.Override tabOverride1 = new Infragistics.Win.UltraWinTree.Override();
            ResourceManager resources = new ResourceManager(typeof(ProfilBuilderForm));
            this.panelGeneral = new System.Windows.Forms.Panel();
            this.panelDetailQuestion = new System.Windows.Forms.Panel();
            this.labelTitreValeur = new System.Windows.Forms.Label();
            this.labelTypeReponseValeur = new System.Windows.Forms.Label();
            this.labelMandatoryResponse = new System.Windows.Forms.Label();
            this.checkBoxMandatoryResponse = new System.Windows.Forms.CheckBox();
            this.labelErreurListeValeur = new System.Windows.Forms.Label();
            this.textBoxValeurDefaut = new System.Windows.Forms.TextBox();
            this.comboBoxValeurDefaut = new System.Windows.Forms.ComboBox();
            this.listBoxListeValeur = new System.Windows.Forms.ListBox();
            this.labelListeValeur = new System.Windows.Forms.Label();
            this.textBoxValeurListe = new System.Windows.Forms.TextBox();
            this.labelValeurDefaut = new System.Windows.Forms.Label();
            this.richTextBoxEnonce = new System.Windows.Forms.RichTextBox();
            this.comboBoxTypeReponse = new System.Windows.Forms.ComboBox();
            this.textBoxTitre = new System.Windows.Forms.TextBox();
            this.labelTypeReponse = new System.Windows.Forms.Label();
            this.labelEnonce = new System.Windows.Forms.Label();
            this.labelTitre = new System.Windows.Forms.Label();
            this.panelGroupeQuestion = new System.Windows.Forms.Panel();
            this.labelValeurGroupeQuestion = new System.Windows.Forms.Label();
            this.labelGroupeQuestion = new System.Windows.Forms.Label();
            this.comboBoxGroupeQuestion = new System.Windows.Forms.ComboBox();
            this.splitter = new System.Windows.Forms.Splitter();
            this.panelUltraTree = new System.Windows.Forms.Panel();
            this.panelQuestionOrder = new System.Windows.Forms.Panel();
            this.buttonDescendreQuestion = new System.Windows.Forms.Button();
            this.buttonMonterQuestion = new System.Windows.Forms.Button();
            this.ultraTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.labelError = new System.Windows.Forms.Label();
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.panelGeneral.SuspendLayout();
            this.panelDetailQuestion.SuspendLayout();
            this.panelGroupeQuestion.SuspendLayout();
            this.panelUltraTree.SuspendLayout();
            this.panelQuestionOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree)).BeginInit();
            this.SuspendLayout();
            // 
            // panButtons
            // 
            this.panButtons.Location = new System.Drawing.Point(2, 534);
            this.panButtons.Name = "panButtons";
            this.panButtons.Size = new System.Drawing.Size(790, 32);
            // 
            // panelComments
            // 
            this.panelComments.Location = new System.Drawing.Point(2, 428);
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
            this.userBottom.Name = "userBottom";
            this.userBottom.Size = new System.Drawing.Size(791, 0);
            // 
            // panelGeneral
            // 
            this.panelGeneral.BackColor = System.Drawing.Color.FromArgb(212, 208, 200);
            this.panelGeneral.Controls.Add(this.panelDetailQuestion);
            this.panelGeneral.Controls.Add(this.splitter);
            this.panelGeneral.Controls.Add(this.panelUltraTree);
            this.panelGeneral.Location = new System.Drawing.Point(2, 147);
            this.panelGeneral.Name = "panelGeneral";
            this.panelGeneral.Size = new System.Drawing.Size(790, 368);
            this.panelGeneral.TabIndex = 28;
            // 
            // panelDetailQuestion
            // 
            this.panelDetailQuestion.BackColor = System.Drawing.Color.FromArgb(226, 226, 226);
            this.panelDetailQuestion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDetailQuestion.Controls.Add(this.labelTitreValeur);
            this.panelDetailQuestion.Controls.Add(this.labelTypeReponseValeur);
            this.panelDetailQuestion.Controls.Add(this.labelMandatoryResponse);
            this.panelDetailQuestion.Controls.Add(this.checkBoxMandatoryResponse);
            this.panelDetailQuestion.Controls.Add(this.labelErreurListeValeur);
            this.panelDetailQuestion.Controls.Add(this.textBoxValeurDefaut);
            this.panelDetailQuestion.Controls.Add(this.comboBoxValeurDefaut);
            this.panelDetailQuestion.Controls.Add(this.listBoxListeValeur);
            this.panelDetailQuestion.Controls.Add(this.labelListeValeur);
            this.panelDetailQuestion.Controls.Add(this.textBoxValeurListe);
            this.panelDetailQuestion.Controls.Add(this.labelValeurDefaut);
            this.panelDetailQuestion.Controls.Add(this.richTextBoxEnonce);
            this.panelDetailQuestion.Controls.Add(this.comboBoxTypeReponse);
            this.panelDetailQuestion.Controls.Add(this.textBoxTitre);
            this.panelDetailQuestion.Controls.Add(this.labelTypeReponse);
            this.panelDetailQuestion.Controls.Add(this.labelEnonce);
            this.panelDetailQuestion.Controls.Add(this.labelTitre);
            this.panelDetailQuestion.Controls.Add(this.panelGroupeQuestion);
            this.panelDetailQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDetailQuestion.Location = new System.Drawing.Point(235, 0);
            this.panelDetailQuestion.Name = "panelDetailQuestion";
            this.panelDetailQuestion.Size = new System.Drawing.Size(555, 368);
            this.panelDetailQuestion.TabIndex = 2;
            // 
            // labelTitreValeur
            // 
            this.labelTitreValeur.Location = new System.Drawing.Point(168, 56);
            this.labelTitreValeur.Name = "labelTitreValeur";
            this.labelTitreValeur.Size = new System.Drawing.Size(152, 16);
            this.labelTitreValeur.TabIndex = 43;
            // 
            // labelTypeReponseValeur
            // 
            this.labelTypeReponseValeur.Location = new System.Drawing.Point(168, 164);
            this.labelTypeReponseValeur.Name = "labelTypeReponseValeur";
            this.labelTypeReponseValeur.Size = new System.Drawing.Size(152, 16);
            this.labelTypeReponseValeur.TabIndex = 42;
            // 
            // labelMandatoryResponse
            // 
            this.labelMandatoryResponse.Location = new System.Drawing.Point(32, 328);
            this.labelMandatoryResponse.Name = "labelMandatoryResponse";
            this.labelMandatoryResponse.Size = new System.Drawing.Size(240, 16);
            this.labelMandatoryResponse.TabIndex = 41;
            this.labelMandatoryResponse.Text = "Rendre la réponse à cette question obligatoire";
            this.labelMandatoryResponse.Click += new System.EventHandler(this.labelMandatoryResponse_Click);
            // 
            // checkBoxMandatoryResponse
            // 
            this.checkBoxMandatoryResponse.Location = new System.Drawing.Point(12, 328);
            this.checkBoxMandatoryResponse.Name = "checkBoxMandatoryResponse";
            this.checkBoxMandatoryResponse.Size = new System.Drawing.Size(16, 16);
            this.checkBoxMandatoryResponse.TabIndex = 15;
            this.checkBoxMandatoryResponse.CheckedChanged += new System.EventHandler(this.editMode_Changed);
            // 
            // labelErreurListeValeur
            // 
            this.labelErreurListeValeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F);
            this.labelErreurListeValeur.ForeColor = System.Drawing.Color.Red;
            this.labelErreurListeValeur.Location = new System.Drawing.Point(168, 220);
            this.labelErreurListeValeur.Name = "labelErreurListeValeur";
            this.labelErreurListeValeur.Size = new System.Drawing.Size(156, 36);
            this.labelErreurListeValeur.TabIndex = 39;
            // 
            // textBoxValeurDefaut
            // 
            this.textBoxValeurDefaut.Location = new System.Drawing.Point(168, 292);
            this.textBoxValeurDefaut.MaxLength = 100;
            this.textBoxValeurDefaut.Name = "textBoxValeurDefaut";
            this.textBoxValeurDefaut.Size = new System.Drawing.Size(156, 20);
            this.textBoxValeurDefaut.TabIndex = 13;
            this.textBoxValeurDefaut.Text = "";
            this.textBoxValeurDefaut.TextChanged += new System.EventHandler(this.editMode_Changed);
            // 
            // comboBoxValeurDefaut
            // 
            this.comboBoxValeurDefaut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxValeurDefaut.Location = new System.Drawing.Point(168, 292);
            this.comboBoxValeurDefaut.Name = "comboBoxValeurDefaut";
            this.comboBoxValeurDefaut.Size = new System.Drawing.Size(156, 21);
            this.comboBoxValeurDefaut.TabIndex = 14;
            this.comboBoxValeurDefaut.SelectedIndexChanged += new System.EventHandler(this.editMode_Changed);
            // 
            // listBoxListeValeur
            // 
            this.listBoxListeValeur.Location = new System.Drawing.Point(368, 196);
            this.listBoxListeValeur.Name = "listBoxListeValeur";
            this.listBoxListeValeur.Size = new System.Drawing.Size(156, 82);
            this.listBoxListeValeur.TabIndex = 12;
            this.listBoxListeValeur.SelectedIndexChanged += new System.EventHandler(this.listBoxListeValeur_SelectedIndexChanged);
            // 
            // labelListeValeur
            // 
            this.labelListeValeur.Location = new System.Drawing.Point(8, 196);
            this.labelListeValeur.Name = "labelListeValeur";
            this.labelListeValeur.Size = new System.Drawing.Size(160, 16);
            this.labelListeValeur.TabIndex = 35;
            this.labelListeValeur.Text = "La liste des valeurs possibles :";
            // 
            // textBoxValeurListe
            // 
            this.textBoxValeurListe.Location = new System.Drawing.Point(168, 196);
            this.textBoxValeurListe.MaxLength = 100;
            this.textBoxValeurListe.Name = "textBoxValeurListe";
            this.textBoxValeurListe.Size = new System.Drawing.Size(156, 20);
            this.textBoxValeurListe.TabIndex = 9;
            this.textBoxValeurListe.Text = "";
            this.textBoxValeurListe.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxValeurListe_KeyDown);
            this.textBoxValeurListe.TextChanged += new System.EventHandler(this.textBoxValeurListe_TextChanged);
            // 
            // labelValeurDefaut
            // 
            this.labelValeurDefaut.Location = new System.Drawing.Point(8, 296);
            this.labelValeurDefaut.Name = "labelValeurDefaut";
            this.labelValeurDefaut.Size = new System.Drawing.Size(124, 16);
            this.labelValeurDefaut.TabIndex = 34;
            this.labelValeurDefaut.Text = "La valeur par défaut :";
            // 
            // richTextBoxEnonce
            // 
            this.richTextBoxEnonce.Location = new System.Drawing.Point(168, 88);
            this.richTextBoxEnonce.MaxLength = 255;
            this.richTextBoxEnonce.Name = "richTextBoxEnonce";
            this.richTextBoxEnonce.Size = new System.Drawing.Size(356, 60);
            this.richTextBoxEnonce.TabIndex = 7;
            this.richTextBoxEnonce.Text = "";
            this.richTextBoxEnonce.TextChanged += new System.EventHandler(this.editMode_Changed);
            // 
            // comboBoxTypeReponse
            // 
            this.comboBoxTypeReponse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTypeReponse.Location = new System.Drawing.Point(168, 160);
            this.comboBoxTypeReponse.Name = "comboBoxTypeReponse";
            this.comboBoxTypeReponse.Size = new System.Drawing.Size(156, 21);
            this.comboBoxTypeReponse.TabIndex = 8;
            this.comboBoxTypeReponse.SelectedIndexChanged += new System.EventHandler(this.comboBoxTypeReponse_SelectedIndexChanged);
            // 
            // textBoxTitre
            // 
            this.textBoxTitre.Location = new System.Drawing.Point(168, 56);
            this.textBoxTitre.MaxLength = 20;
            this.textBoxTitre.Name = "textBoxTitre";
            this.textBoxTitre.Size = new System.Drawing.Size(156, 20);
            this.textBoxTitre.TabIndex = 6;
            this.textBoxTitre.Text = "";
            // 
            // labelTypeReponse
            // 
            this.labelTypeReponse.Location = new System.Drawing.Point(8, 164);
            this.labelTypeReponse.Name = "labelTypeReponse";
            this.labelTypeReponse.Size = new System.Drawing.Size(152, 16);
            this.labelTypeReponse.TabIndex = 27;
            this.labelTypeReponse.Text = "Le type de réponse attendu :";
            // 
            // labelEnonce
            // 
            this.labelEnonce.Location = new System.Drawing.Point(8, 92);
            this.labelEnonce.Name = "labelEnonce";
            this.labelEnonce.Size = new System.Drawing.Size(140, 16);
            this.labelEnonce.TabIndex = 26;
            this.labelEnonce.Text = "L\'énoncé de la question :";
            // 
            // labelTitre
            // 
            this.labelTitre.Location = new System.Drawing.Point(8, 56);
            this.labelTitre.Name = "labelTitre";
            this.labelTitre.Size = new System.Drawing.Size(128, 16);
            this.labelTitre.TabIndex = 25;
            this.labelTitre.Text = "Le titre de la question :";
            // 
            // panelGroupeQuestion
            // 
            this.panelGroupeQuestion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelGroupeQuestion.BackColor = System.Drawing.Color.FromArgb(191, 202, 204);
            this.panelGroupeQuestion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGroupeQuestion.Controls.Add(this.labelValeurGroupeQuestion);
            this.panelGroupeQuestion.Controls.Add(this.labelGroupeQuestion);
            this.panelGroupeQuestion.Controls.Add(this.comboBoxGroupeQuestion);
            this.panelGroupeQuestion.Location = new System.Drawing.Point(-1, -1);
            this.panelGroupeQuestion.Name = "panelGroupeQuestion";
            this.panelGroupeQuestion.Size = new System.Drawing.Size(555, 32);
            this.panelGroupeQuestion.TabIndex = 24;
            // 
            // labelValeurGroupeQuestion
            // 
            this.labelValeurGroupeQuestion.BackColor = System.Drawing.Color.FromArgb(191, 202, 204);
            this.labelValeurGroupeQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.labelValeurGroupeQuestion.Location = new System.Drawing.Point(168, 6);
            this.labelValeurGroupeQuestion.Name = "labelValeurGroupeQuestion";
            this.labelValeurGroupeQuestion.Size = new System.Drawing.Size(156, 16);
            this.labelValeurGroupeQuestion.TabIndex = 60;
            // 
            // labelGroupeQuestion
            // 
            this.labelGroupeQuestion.BackColor = System.Drawing.Color.FromArgb(191, 202, 204);
            this.labelGroupeQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.labelGroupeQuestion.Location = new System.Drawing.Point(8, 5);
            this.labelGroupeQuestion.Name = "labelGroupeQuestion";
            this.labelGroupeQuestion.Size = new System.Drawing.Size(160, 16);
            this.labelGroupeQuestion.TabIndex = 59;
            this.labelGroupeQuestion.Text = "Le groupe de la question :";
            // 
            // comboBoxGroupeQuestion
            // 
            this.comboBoxGroupeQuestion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroupeQuestion.Location = new System.Drawing.Point(168, 3);
            this.comboBoxGroupeQuestion.Name = "comboBoxGroupeQuestion";
            this.comboBoxGroupeQuestion.Size = new System.Drawing.Size(156, 21);
            this.comboBoxGroupeQuestion.TabIndex = 4;
            this.comboBoxGroupeQuestion.SelectedIndexChanged += new System.EventHandler(this.editMode_Changed);
            // 
            // splitter
            // 
            this.splitter.Location = new System.Drawing.Point(232, 0);
            this.splitter.MinExtra = 535;
            this.splitter.MinSize = 120;
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(3, 368);
            this.splitter.TabIndex = 1;
            this.splitter.TabStop = false;
            this.splitter.SplitterMoving += new System.Windows.Forms.SplitterEventHandler(this.splitter_SplitterMoving);
            // 
            // panelUltraTree
            // 
            this.panelUltraTree.BackColor = System.Drawing.Color.FromArgb(212, 208, 200);
            this.panelUltraTree.Controls.Add(this.panelQuestionOrder);
            this.panelUltraTree.Controls.Add(this.ultraTree);
            this.panelUltraTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelUltraTree.Location = new System.Drawing.Point(0, 0);
            this.panelUltraTree.Name = "panelUltraTree";
            this.panelUltraTree.Size = new System.Drawing.Size(232, 368);
            this.panelUltraTree.TabIndex = 0;
            // 
            // panelQuestionOrder
            // 
            this.panelQuestionOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelQuestionOrder.BackColor = System.Drawing.Color.FromArgb(191, 202, 204);
            this.panelQuestionOrder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelQuestionOrder.Controls.Add(this.buttonDescendreQuestion);
            this.panelQuestionOrder.Controls.Add(this.buttonMonterQuestion);
            this.panelQuestionOrder.Location = new System.Drawing.Point(0, 0);
            this.panelQuestionOrder.Name = "panelQuestionOrder";
            this.panelQuestionOrder.Size = new System.Drawing.Size(232, 32);
            this.panelQuestionOrder.TabIndex = 7;
            // 
            // buttonDescendreQuestion
            // 
            this.buttonDescendreQuestion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDescendreQuestion.Location = new System.Drawing.Point(192, 4);
            this.buttonDescendreQuestion.Name = "buttonDescendreQuestion";
            this.buttonDescendreQuestion.Size = new System.Drawing.Size(32, 24);
            this.buttonDescendreQuestion.TabIndex = 17;
            this.buttonDescendreQuestion.Text = "v";
            this.buttonDescendreQuestion.Visible = false;
            // 
            // buttonMonterQuestion
            // 
            this.buttonMonterQuestion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMonterQuestion.Location = new System.Drawing.Point(152, 4);
            this.buttonMonterQuestion.Name = "buttonMonterQuestion";
            this.buttonMonterQuestion.Size = new System.Drawing.Size(32, 24);
            this.buttonMonterQuestion.TabIndex = 16;
            this.buttonMonterQuestion.Text = "^";
            this.buttonMonterQuestion.Visible = false;
            // 
            // ultraTree
            // 
            this.ultraTree.AllowDrop = true;
            this.ultraTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraTree.HideSelection = false;
            this.ultraTree.Location = new System.Drawing.Point(0, 31);
            this.ultraTree.Name = "ultraTree";
            tabOverride1.LabelEdit = Infragistics.Win.DefaultableBoolean.True;
            tabOverride1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            tabOverride1.ShowEditorButtons = Infragistics.Win.UltraWinTree.ShowEditorButtons.Always;
            this.ultraTree.Override = tabOverride1;
            this.ultraTree.Size = new System.Drawing.Size(232, 336);
            this.ultraTree.TabIndex = 0;
            this.ultraTree.AfterPaste += new Infragistics.Win.UltraWinTree.AfterPasteEventHandler(this.ultraTree_AfterPaste);
            this.ultraTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraTree_KeyDown);
            this.ultraTree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.ultraTree_AfterSelect);
            this.ultraTree.BeforeSelect += new Infragistics.Win.UltraWinTree.BeforeNodeSelectEventHandler(this.ultraTree_BeforeSelect);
            this.ultraTree.BeforePaste += new Infragistics.Win.UltraWinTree.BeforePasteEventHandler(this.ultraTree_BeforePaste);
            this.ultraTree.ValidateLabelEdit += new Infragistics.Win.UltraWinTree.ValidateLabelEditEventHandler(this.ultraTree_ValidateLabelEdit);
            // 
            // labelError
            // 
            this.labelError.BackColor = System.Drawing.Color.White;
            this.labelError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelError.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.labelError.ForeColor = System.Drawing.Color.Red;
            this.labelError.Location = new System.Drawing.Point(2, 113);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(790, 32);
            this.labelError.TabIndex = 24;
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = "Help/Meltetec.chm";
            // 
            // ProfilBuilderForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(794, 551);
            this.Controls.Add(this.panelGeneral);
            this.Controls.Add(this.labelError);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProfilBuilderForm";
            this.helpProvider.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gestion des profils des clients";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ProfilBuilderForm_Closing);
            this.Load += new System.EventHandler(this.ProfilBuilderForm_Load);
            this.Controls.SetChildIndex(this.panelComments, 0);
            this.Controls.SetChildIndex(this.labelError, 0);
            this.Controls.SetChildIndex(this.panelGeneral, 0);
            this.Controls.SetChildIndex(this.userBottom, 0);
            this.Controls.SetChildIndex(this.userHeader, 0);
            this.Controls.SetChildIndex(this.panButtons, 0);
            this.panelGeneral.ResumeLayout(false);
            this.panelDetailQuestion.ResumeLayout(false);
            this.panelGroupeQuestion.ResumeLayout(false);
            this.panelUltraTree.ResumeLayout(false);
            this.panelQuestionOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Disposer de form
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the container's components; the base class is
            // disposed in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Set labels based on language dictionary.
        /// </summary>
        private void SetLanguage()
        {
            // Runs at the end of ProfilBuilderForm_Load, after InitializeTree, because the last
            // line renames the root node and needs Nodes[0] to exist.
            this.Text = (string)dic.Definitions["ProfilBuilderForm"];
            userHeader.TitleWindows = (string)dic.Definitions["ProfilBuilderForm"];
            buttonDescendreQuestion.Text = (string)dic.Definitions["buttonDescendreQuestion"];
            labelListeValeur.Text = (string)dic.Definitions["labelListeValeur"];
            labelGroupeQuestion.Text = (string)dic.Definitions["labelGroupeQuestion"];
            buttonMonterQuestion.Text = (string)dic.Definitions["buttonMonterQuestion"];
            labelTitre.Text = (string)dic.Definitions["labelTitre"];
            labelValeurDefaut.Text = (string)dic.Definitions["labelValeurDefaut"];
            labelEnonce.Text = (string)dic.Definitions["labelEnonce"];
            // The group label starts on the "none" text, the same text ClearFields puts back when
            // no question is shown.
            labelValeurGroupeQuestion.Text = (string)dic.Definitions["none"];
            labelMandatoryResponse.Text = (string)dic.Definitions["labelMandatoryResponse"];
            labelTypeReponse.Text = (string)dic.Definitions["labelTypeReponse"];
            // The dictionary marks access keys with "_"; changing it to "&" turns the next letter
            // into the WinForms mnemonic, so "_Enregistrer" shows as Enregistrer with E
            // underlined.
            ultraButtonEnregistrer.Text = ((string)dic.Definitions["ultraButtonEnregistrer"]).Replace("_", "&");
            // Adds the "< " prefix that the hard-coded caption in InitializeComponentManual also
            // uses.
            ultraButtonRetour.Text = "< " + ((string)dic.Definitions["ultraButtonRetour"]).Replace("_", "&");
            ultraButtonModifierGroupe.Text = ((string)dic.Definitions["ultraButtonModifierGroupe"]).Replace("_", "&");
            ultraTree.Nodes[0].Text = (string)dic.Definitions["baseNode"];
        }

        //Manual initialization...
        private void InitializeComponentManual()
        {
            // These buttons are built here, after InitializeComponent, because several take their
            // icons from imageListIcon, which the designer code loads from resources.
            ultraButtonEnregistrer = new ButtonXP();
            ultraButtonEnregistrer.Name = "ultraButtonEnregistrer";
            ultraButtonEnregistrer.Text = "&Enregistrer";
            ultraButtonEnregistrer.TabIndex = 16;
            ultraButtonEnregistrer.Click += new System.EventHandler(this.ultraButtonEnregistrer_Click);
            ultraButtonAjouterQuestion = new ButtonXP();
            ultraButtonAjouterQuestion.Location = new System.Drawing.Point(59, 3);
            ultraButtonAjouterQuestion.Size = new System.Drawing.Size(55, 25);
            ultraButtonAjouterQuestion.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            ultraButtonAjouterQuestion.Name = "ultraButtonAjouterQuestion";
            // Icon slots 0 to 3 of imageListIcon go to the add-group, add-question, rename and
            // delete buttons respectively.
            ultraButtonAjouterQuestion.Image = imageListIcon.Images[1];
            ultraButtonAjouterQuestion.TabIndex = 2;
            ultraButtonAjouterQuestion.Click += new System.EventHandler(this.ultraButtonAjouterQuestion_Click);
            ultraButtonRetour = new ButtonXP();
            ultraButtonRetour.Name = "ultraButtonRetour";
            ultraButtonRetour.Text = "< Re&tour";
            ultraButtonRetour.TabIndex = 17;
            ultraButtonAjouterGroupe = new ButtonXP();
            ultraButtonAjouterGroupe.Location = new System.Drawing.Point(2, 3);
            ultraButtonAjouterGroupe.Size = new System.Drawing.Size(55, 25);
            ultraButtonAjouterGroupe.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            ultraButtonAjouterGroupe.Name = "ultraButtonAjouterGroupe";
            ultraButtonAjouterGroupe.Image = imageListIcon.Images[0];
            ultraButtonAjouterGroupe.TabIndex = 1;
            ultraButtonAjouterGroupe.Click += new System.EventHandler(this.ultraButtonAjouterGroupe_Click);
            ultraButtonRenommer = new ButtonXP();
            ultraButtonRenommer.Location = new System.Drawing.Point(116, 3);
            ultraButtonRenommer.Size = new System.Drawing.Size(55, 25);
            ultraButtonRenommer.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            ultraButtonRenommer.Name = "ultraButtonRenommer";
            ultraButtonRenommer.Image = imageListIcon.Images[2];
            ultraButtonRenommer.TabIndex = 3;
            ultraButtonRenommer.Click += new System.EventHandler(this.ultraButtonRenommer_Click);
            ultraButtonModifierGroupe = new ButtonXP();
            ultraButtonModifierGroupe.Location = new System.Drawing.Point(400, 3);
            ultraButtonModifierGroupe.Size = new System.Drawing.Size(128, 24);
            ultraButtonModifierGroupe.Name = "ultraButtonModifierGroupe";
            ultraButtonModifierGroupe.Text = "&Modifier le groupe";
            ultraButtonModifierGroupe.TabIndex = 5;
            ultraButtonModifierGroupe.Click += new System.EventHandler(this.ultraButtonModifierGroupe_Click);
            ultraButtonSupprimer = new ButtonXP();
            ultraButtonSupprimer.Location = new System.Drawing.Point(173, 3);
            ultraButtonSupprimer.Size = new System.Drawing.Size(55, 25);
            ultraButtonSupprimer.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            ultraButtonSupprimer.Name = "ultraButtonSupprimer";
            ultraButtonSupprimer.Image = imageListIcon.Images[3];
            ultraButtonSupprimer.TabIndex = 4;
            ultraButtonSupprimer.Click += new System.EventHandler(this.ultraButtonSupprimer_Click);
            ultraButtonSupprimerValeur = new ButtonXP();
            ultraButtonSupprimerValeur.Location = new System.Drawing.Point(328, 224);
            ultraButtonSupprimerValeur.Size = new System.Drawing.Size(36, 24);
            ultraButtonSupprimerValeur.Name = "ultraButtonSupprimerValeur";
            ultraButtonSupprimerValeur.Text = "<<";
            ultraButtonSupprimerValeur.TabIndex = 11;
            ultraButtonSupprimerValeur.Click += new System.EventHandler(this.ultraButtonSupprimerValeur_Click);
            ultraButtonAjouterValeur = new ButtonXP();
            ultraButtonAjouterValeur.Location = new System.Drawing.Point(328, 196);
            ultraButtonAjouterValeur.Size = new System.Drawing.Size(36, 24);
            ultraButtonAjouterValeur.Name = "ultraButtonAjouterValeur";
            ultraButtonAjouterValeur.Text = ">>";
            ultraButtonAjouterValeur.TabIndex = 10;
            ultraButtonAjouterValeur.Click += new System.EventHandler(this.ultraButtonAjouterValeur_Click);

            //TOOLTIP
            this.toolTip.SetToolTip(ultraButtonAjouterQuestion, (string)dic.Definitions["toolTipAddQuestion"]);
            this.toolTip.SetToolTip(ultraButtonAjouterGroupe, (string)dic.Definitions["toolTipAddQuestionGroup"]);
            this.toolTip.SetToolTip(ultraButtonRenommer, (string)dic.Definitions["toolTipRename"]);
            this.toolTip.SetToolTip(ultraButtonSupprimer, (string)dic.Definitions["toolTipDelete"]);
            this.toolTip.SetToolTip(ultraButtonSupprimerValeur, (string)dic.Definitions["toolTipDeleteValue"]);
            this.toolTip.SetToolTip(ultraButtonAjouterValeur, (string)dic.Definitions["toolTipAddValue"]);
            
            // The save and back buttons go through the base form's AddButton instead of being
            // placed on a panel of this form.
            AddButton(ultraButtonRetour);
            AddButton(ultraButtonEnregistrer);
            
            panelGroupeQuestion.Controls.Add(ultraButtonModifierGroupe);
            // The four tree-action buttons share the top strip above the tree;
            // splitter_SplitterMoving resizes them together.
            panelQuestionOrder.Controls.AddRange(new System.Windows.Forms.Control[] { this.ultraButtonAjouterGroupe, ultraButtonAjouterQuestion, ultraButtonRenommer, ultraButtonSupprimer });
            panelDetailQuestion.Controls.AddRange(new System.Windows.Forms.Control[] { this.ultraButtonAjouterValeur, this.ultraButtonSupprimerValeur });
            // The back button becomes the form's CancelButton, so Escape activates it.
            this.CancelButton = ultraButtonRetour;

            // helpEvent
            this.HelpRequested += new HelpEventHandler(ProfilBuilderForm_HelpRequested);
        }

        //Initialize the tree
        private void InitializeTree()
        {
            //Create base node.
            UltraTreeNode baseNode = new UltraTreeNode("baseNode", "Groupes de questions");
            // Counts the root so that every numeric key given later stays distinct from it and
            // from each other.
            nbTotalNodes++;
            
            //Make another node object.
            UltraTreeNode newNode;
            UltraTreeNode childNode;

            //Get nodes from database and add to tree.
            foreach (object q in QuestionGroupManager.GetAllQuestionGroup())
            {
                // Group node: Key from the counter, Tag holding the group code that GetNodeByTag
                // and the managers use, Text holding the group name.
                nbTotalNodes++;
                QuestionGroup group = (QuestionGroup)q;
                newNode = new UltraTreeNode();
                newNode.Key = nbTotalNodes.ToString();
                newNode.Tag = group.CodeQuestionGroup;
                newNode.Text = group.Name;
                baseNode.Nodes.Add(newNode);

                // Questions are added in the order returned for the group, and that order becomes
                // their node Index, which EditQuestion later writes back as the question order.
                foreach (object p in QuestionManager.GetQuestionsFromGroup(group.CodeQuestionGroup))
                {
                    nbTotalNodes++;
                    Question quest = (Question)p;
                    childNode = new UltraTreeNode();
                    childNode.Key = nbTotalNodes.ToString();
                    childNode.Tag = quest.CodeQuestion;
                    childNode.Text = quest.Title;
                    newNode.Nodes.Add(childNode);
                }
            }
            // The tree is attached only after it is fully built, so the selection handlers never
            // see a partly filled tree.
            ultraTree.Nodes.Add(baseNode);
            // The designer override allows label editing; it is switched off on the root and on
            // levels 1 and 2, so names change only through the Rename dialog, which validates them
            // and writes them to the database.
            ultraTree.Nodes[0].Override.LabelEdit = Infragistics.Win.DefaultableBoolean.False;
            ultraTree.NodeLevelOverrides[1].LabelEdit = Infragistics.Win.DefaultableBoolean.False;
            ultraTree.NodeLevelOverrides[2].LabelEdit = Infragistics.Win.DefaultableBoolean.False;
            ultraTree.Nodes[0].Expanded = true;
            // Starts with the root expanded and selected, so the detail panel opens in its group
            // (read-only) state.
            ultraTree.Nodes[0].Selected = true;
        }

        //Init the question group combo box.
        private void InitializeGroupComboBox()
        {
            // Index 0 is the "select" placeholder, so a group's name sits one index past its
            // position in the list; ValidateQuestion treats index 0 as no group chosen.
            comboBoxGroupeQuestion.Items.Clear();
            comboBoxGroupeQuestion.Items.Add((string)(dic.Definitions["select"]));
            ArrayList questionGroupList = QuestionGroupManager.GetAllQuestionGroup();
            
            foreach (object q in questionGroupList)
            {
                comboBoxGroupeQuestion.Items.Add(((QuestionGroup)q).Name);
            }
            comboBoxGroupeQuestion.SelectedIndex = 0;
        }

        //Init the panel when user create a new question.
        private void InitializeNewQuestion(UltraTreeNode currentNode)
        {
            // Set first, so the field resets below trigger editMode_Changed without raising
            // editMode.
            newQuestionMode = true;
            ultraButtonEnregistrer.Enabled = true;
            textBoxTitre.Enabled = true;
            textBoxTitre.Visible = true;
            labelTitreValeur.Visible = false;
            richTextBoxEnonce.Enabled = true;
            comboBoxTypeReponse.Visible = true;
            comboBoxTypeReponse.Enabled = true;
            labelTypeReponseValeur.Visible = false;
            textBoxValeurDefaut.Enabled = true;
            checkBoxMandatoryResponse.Enabled = true;

            // A group node names itself; any other node is taken as a question and names its
            // parent group. The caller has already excluded the root.
            labelValeurGroupeQuestion.Text = ultraTree.Nodes[0].Nodes.Contains(currentNode) ? currentNode.Text : currentNode.Parent.Text;
            textBoxTitre.Text = "";
            labelTitreValeur.Text = "";
            richTextBoxEnonce.Text = "";
            // Changing to index 0 raises comboBoxTypeReponse_SelectedIndexChanged, which disables
            // the value list and puts the free-text default box back.
            comboBoxTypeReponse.SelectedIndex = 0;
            textBoxValeurListe.Text = "";
            textBoxValeurDefaut.Text = "";
            checkBoxMandatoryResponse.Checked = false;
            listBoxListeValeur.Items.Clear();
            comboBoxValeurDefaut.Items.Clear();
            // Focus goes to the title, the first field the user is expected to fill.
            textBoxTitre.Focus();
        }

        //Clear the question fields
        private void ClearFields()
        {
            // Resets the detail panel to the state shown for a group or the root: no group name,
            // and the group-change button disabled.
            labelValeurGroupeQuestion.Text = (string)dic.Definitions["none"];
            ultraButtonModifierGroupe.Enabled = false;
            textBoxTitre.Text = "";
            labelTitreValeur.Text = "";
            richTextBoxEnonce.Text = "";
            // The type combo is empty until ProfilBuilderForm_Load fills it, and this method can
            // run before that during InitializeTree; setting an index on an empty combo would
            // throw.
            if (comboBoxTypeReponse.Items.Count != 0) { comboBoxTypeReponse.SelectedIndex = 0; }
            textBoxValeurDefaut.Text = "";
            comboBoxTypeReponse.Text = "";
            labelTypeReponseValeur.Text = "";
            textBoxValeurListe.Text = "";
            listBoxListeValeur.Items.Clear();
            comboBoxValeurDefaut.Items.Clear();
            checkBoxMandatoryResponse.Checked = false;
            // The assignments above fire editMode_Changed, so editMode is cleared last.
            editMode = false;
        }

        //Get node using the tag...
        private UltraTreeNode GetNodeByTag(int tag, bool isGroup)
        {
            // Groups are searched only at level 1 and questions only at level 2, matching the Tag
            // as an integer. The first match is returned, and null when nothing matches.
            if (isGroup)
            {
                foreach (UltraTreeNode u in ultraTree.Nodes[0].Nodes)
                {
                    if (Convert.ToInt32(u.Tag) == tag) { return u; }
                }
            }
            else
            {
                foreach (UltraTreeNode u1 in ultraTree.Nodes[0].Nodes)
                {
                    foreach (UltraTreeNode u2 in u1.Nodes)
                    {
                        if (Convert.ToInt32(u2.Tag) == tag) { return u2; }
                    }
                }
            }
            return null;
        }

        //Save the question
        private void SaveQuestion()
        {
            // Clears any earlier error banner and red labels before the save starts.
            HideError();
            editMode = false;
            // Clearing this box fires its TextChanged handler and can raise editMode again on the
            // edit path; EditQuestion clears editMode at its end.
            textBoxValeurListe.Text = "";

            // True when the active node is a group, a direct child of the root.
            bool isGroup = ultraTree.Nodes[0].Nodes.Contains(ultraTree.ActiveNode);
            // A new question created from a group node goes into that group, and one created from
            // a question node goes into that question's parent. Every other case updates the
            // active question in place.
            if (newQuestionMode)
            {
                if (isGroup)
                {
                    AddNewQuestion(ultraTree.ActiveNode);
                    return;
                }
            }
            if (newQuestionMode && !isGroup)
            {
                AddNewQuestion(ultraTree.ActiveNode.Parent);
            }
            else
            {
                EditQuestion(ultraTree.ActiveNode);
            }
        }

        //Add a new question
        private void AddNewQuestion(UltraTreeNode groupNode)
        {
            //Vérifier si le titre n'existe pas déjà...
            if (QuestionManager.GetQuestion(textBoxTitre.Text.Trim()) != null)
            {
                // The trimmed title already exists in the database. The user is warned, the tree
                // is rebuilt from the database, and the question with the highest code is selected
                // instead of saving the draft.
                MessageBox.Show(((string)dic.Definitions["Concur"]).Replace("/n", "\n"), (string)dic.Definitions["Warning"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The tree is rebuilt from scratch; nbTotalNodes is not reset, so the rebuilt
                // nodes receive fresh keys above every key used before.
                ultraTree.Nodes.Clear();
                editMode = false;
                newQuestionMode = false;
                InitializeTree();
                int max = QuestionManager.GetMaxQuestion();
                UltraTreeNode node = GetNodeByTag(max, false);
                SelectQuestion(node);
                node.Parent.ExpandAll();
                // SelectQuestion writes every field, which fires editMode_Changed now that
                // newQuestionMode is false, so editMode is cleared again afterwards.
                editMode = false;
                ultraTree.GetNodeByKey(node.Key).Selected = true;
            }
            else
            {
                // SAVE NEW QUESTION 
                newQuestionMode = false;
                // New codes are one above the current maximum: with a highest code of 41, the new
                // question gets 42.
                int newQuestionNumber = QuestionManager.GetMaxQuestion() + 1;
                // While the group label is shown, the group comes from the node's Tag. After
                // "modify group" the label is hidden, and the group chosen in the combo is looked
                // up by name and its tree node found by code.
                int groupId = labelValeurGroupeQuestion.Visible ? Convert.ToInt32(groupNode.Tag) : QuestionGroupManager.GetQuestionGroup(comboBoxGroupeQuestion.SelectedItem.ToString()).CodeQuestionGroup;
                if (!labelValeurGroupeQuestion.Visible) { groupNode = GetNodeByTag(groupId, true); }
                // Capitalizes only the first character and keeps the rest: "  couleur préférée "
                // becomes "Couleur préférée". ValidateQuestion rejects a blank title before any
                // save, so at least one character remains.
                string newQuestionTitle = textBoxTitre.Text.Trim().Substring(0, 1).ToUpper() + textBoxTitre.Text.Trim().Substring(1);
                // A question with listed values gets a new list number, the current maximum plus
                // 1; 0 means no list. ManageResponseTypeList empties the list for the yes/no and
                // free types, so only the list type reaches the first branch.
                int valueListNumber = listBoxListeValeur.Items.Count != 0 ? ValueListManager.GetMaxValueList() + 1 : 0;
                // The free-text default is used when its box is visible; otherwise the combo's
                // selected text is stored.
                string defaultValue = textBoxValeurDefaut.Visible ? textBoxValeurDefaut.Text : comboBoxValeurDefaut.SelectedItem.ToString();
                string responseType = "";
                // The stored type strings map to combo indices: 1 is "OuiNon", 2 is "Lov", and any
                // other index is "Libre". ValidateQuestion rejects index 0, so that index never
                // reaches here.
                if (comboBoxTypeReponse.SelectedIndex == 1) { responseType = "OuiNon"; }
                else if (comboBoxTypeReponse.SelectedIndex == 2) { responseType = "Lov"; }
                else { responseType = "Libre"; }

                //Save value in the list.
                if (comboBoxTypeReponse.SelectedIndex == 2)
                {
                    // Each entry in the list box is stored as one row under the shared list
                    // number, in list order.
                    for (int i = 0; i < listBoxListeValeur.Items.Count; i++)
                    {
                        ValueListManager.AddValueToList(valueListNumber, listBoxListeValeur.Items[i].ToString());
                    }
                }
                //Add the question in the database.
                QuestionManager.AddQuestion(newQuestionNumber, groupId, newQuestionTitle,
                                            richTextBoxEnonce.Text.Trim(), responseType,
                                            valueListNumber, defaultValue, groupNode.Nodes.Count, checkBoxMandatoryResponse.Checked);

                // The next counter value becomes the new node's key, so it can be found again with
                // GetNodeByKey.
                nbTotalNodes++;
                //add the question in the tree view... and select it!
                ultraTree.GetNodeByKey(groupNode.Key).Nodes.Add(nbTotalNodes.ToString(), newQuestionTitle);
                // The Tag is set through a key lookup because Nodes.Add was given only a key and a
                // text.
                ultraTree.GetNodeByKey(nbTotalNodes.ToString()).Tag = newQuestionNumber;
                groupNode.ExpandAll();
                // Making the new node active and selected moves the detail panel to it through
                // ultraTree_AfterSelect.
                ultraTree.ActiveNode = ultraTree.GetNodeByKey(nbTotalNodes.ToString());
                ultraTree.ActiveNode.Selected = true;
            }
        }

        //edit a question
        private void EditQuestion(UltraTreeNode editedNode)
        {
            // The group is chosen as in AddNewQuestion: the parent node's Tag while the label is
            // shown, otherwise the group named in the combo.
            int groupId = labelValeurGroupeQuestion.Visible ? Convert.ToInt32(editedNode.Parent.Tag) : QuestionGroupManager.GetQuestionGroup(comboBoxGroupeQuestion.SelectedItem.ToString()).CodeQuestionGroup;
            // The title is read from the label, not from the hidden text box; titles change only
            // through Rename, which updates both the label and the database.
            string title = labelTitreValeur.Text;
            textBoxTitre.Text = title;
            // The stored question's list number is reused, so an edit never allocates a new list.
            int valueListId = QuestionManager.GetQuestion(Convert.ToInt32(editedNode.Tag)).CodeValueList;
            string defaultValue = textBoxValeurDefaut.Visible ? textBoxValeurDefaut.Text : comboBoxValeurDefaut.SelectedItem.ToString();
            string responseType = "";
            if (comboBoxTypeReponse.SelectedIndex == 1) { responseType = "OuiNon"; }
            else if (comboBoxTypeReponse.SelectedIndex == 2) { responseType = "Lov"; }
            else { responseType = "Libre"; }
                
            //Save new value list.
            if (valueListId != 0)
            {
                ValueListManager.DeleteValueList(valueListId);
                for (int i = 0; i < listBoxListeValeur.Items.Count; i++)
                {
                    ValueListManager.AddValueToList(valueListId, listBoxListeValeur.Items[i].ToString());
                }
            }

            //update the database.
            QuestionManager.EditQuestion(Convert.ToInt32(editedNode.Tag), groupId, title, richTextBoxEnonce.Text.Trim(),
                                        responseType, valueListId, defaultValue, editedNode.Index, checkBoxMandatoryResponse.Checked);
            
            //Update the tree view.
            editedNode.Text = title;
            // The group combo is visible only after "modify group". In that case the label takes
            // the chosen name again and the node is moved under the matching group node.
            if (comboBoxGroupeQuestion.Visible)
            {
                labelValeurGroupeQuestion.Text = comboBoxGroupeQuestion.SelectedItem.ToString();
                labelValeurGroupeQuestion.Visible = true;
                comboBoxGroupeQuestion.Visible = false;
                string key = "";
                for (int i = 0; i < ultraTree.Nodes[0].Nodes.Count; i++)
                {
                    // Group names are kept unique, case-insensitively, by ValidateGroupName, so at
                    // most one group node matches the chosen name.
                    if (ultraTree.Nodes[0].Nodes[i].Text == comboBoxGroupeQuestion.SelectedItem.ToString()) { key = ultraTree.Nodes[0].Nodes[i].Key; }
                }
                // Cut, then make the target group active, then paste; the paste lands in the
                // active group. ultraTree_BeforePaste puts it last, and ultraTree_AfterPaste makes
                // the pasted node active and selected, so the next line expands the new group.
                ultraTree.CutSelectedNodes();
                ultraTree.ActiveNode = ultraTree.Nodes[0].Nodes[key];
                ultraTree.PasteNodes();
                ultraTree.ActiveNode.Parent.ExpandAll();
            }
            // Selecting the edited or moved node runs ultraTree_AfterSelect, which reloads the
            // panel from the database.
            ultraTree.ActiveNode.Selected = true;
            editMode = false;
        }

        //Validate question entered before saving...
        private bool ValidateQuestion(out string message, UltraTreeNode currentNode, bool newQuestionMode)
        {
            // Two separate checks: titleOK covers a clash with another question's title, and
            // fieldsOK covers required fields. Their combination picks the message at the end.
            bool titleOK = true;
            bool fieldsOK = true;
            message = "";

            //Title is unique...
            if (newQuestionMode)
            {
                // For a new question, any existing question title equal to the typed one, ignoring
                // case, is a clash. The typed text is compared untrimmed.
                foreach (UltraTreeNode u1 in ultraTree.Nodes[0].Nodes)
                {
                    foreach (UltraTreeNode u2 in u1.Nodes)
                    {
                        if (u2.Text.ToLower() == textBoxTitre.Text.ToLower())
                        {
                            textBoxTitre.Focus();
                            textBoxTitre.SelectAll();
                            titleOK = false;
                        }
                    }
                }
            }
            else
            {
                // For an existing question, the active node itself is skipped, so keeping its own
                // title is not a clash.
                foreach (UltraTreeNode u1 in ultraTree.Nodes[0].Nodes)
                {
                    foreach (UltraTreeNode u2 in u1.Nodes)
                    {
                        if (u2.Text.ToLower() == textBoxTitre.Text.ToLower() && ultraTree.ActiveNode.Key != u2.Key)
                        {
                            textBoxTitre.Focus();
                            textBoxTitre.SelectAll();
                            titleOK = false;
                        }
                    }
                }
            }
            
            //A group is selected
            if (comboBoxGroupeQuestion.Visible && comboBoxGroupeQuestion.SelectedIndex == 0) { labelGroupeQuestion.ForeColor = Color.Red; fieldsOK = false; }
            else { labelGroupeQuestion.ForeColor = Color.Black; }

            //Title is not blank
            if (textBoxTitre.Text.Trim() == "") { labelTitre.ForeColor = Color.Red; fieldsOK = false; }
            else { labelTitre.ForeColor = Color.Black; }

            //Statement is not blank
            if (richTextBoxEnonce.Text == "") { labelEnonce.ForeColor = Color.Red; fieldsOK = false; }
            else { labelEnonce.ForeColor = Color.Black; }
            
            //Response type is selected
            if (comboBoxTypeReponse.SelectedIndex == 0) { labelTypeReponse.ForeColor = Color.Red; fieldsOK = false; }
            else { labelTypeReponse.ForeColor = Color.Black; }

            //List item if list
            if (comboBoxTypeReponse.SelectedIndex == 2)
            {
                // A list-type question needs at least two values. With none, the list label turns
                // red; with one, the "2val" message appears under the value box.
                if (listBoxListeValeur.Items.Count == 0) { labelListeValeur.ForeColor = Color.Red; fieldsOK = false; }
                else if (listBoxListeValeur.Items.Count == 1)
                {
                    labelListeValeur.ForeColor = Color.Black;
                    labelErreurListeValeur.Text = ((string)dic.Definitions["2val"]).Replace("/n", "\n");
                    labelErreurListeValeur.Visible = true;
                    fieldsOK = false;
                }
            }
            else { labelListeValeur.ForeColor = Color.Black; }

            //Put error message...
            if (!titleOK && fieldsOK) { message = (string)dic.Definitions["memeTitre"]; }
            else if(titleOK && !fieldsOK) { message = (string)dic.Definitions["tousChamps"]; }
            else if (!titleOK && !fieldsOK) { message = (string)dic.Definitions["memeTitre"] + "\n     ***" + (string)dic.Definitions["tousChamps"]; }

            if (!titleOK || !fieldsOK) { return false; }
            else { return true; }

        }

        //Delete the question group
        private void DeleteQuestionGroup(UltraTreeNode groupNode)
        {
            // Deleting a group always asks first. A second warning is added only when the group
            // still has questions; an empty group goes ahead after the first yes.
            if (DialogResult.Yes == MessageBox.Show((string)dic.Definitions["ConfirmSupprMsg"], (string)dic.Definitions["ConfirmSuppr"], MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                //check if questions are in the group!
                if (groupNode.Nodes.Count != 0 && DialogResult.Yes == MessageBox.Show(((string)dic.Definitions["ConfirmSupprMsg2"]).Replace("/n", "\n"), (string)dic.Definitions["Warning"], MessageBoxButtons.YesNo, MessageBoxIcon.Warning) || groupNode.Nodes.Count == 0)
                {
                    // The node is removed from the tree first; the database rows follow for each
                    // question of the group, then the group itself.
                    ultraTree.GetNodeByKey(groupNode.Key).Remove();

                    foreach (object q in QuestionManager.GetQuestionsFromGroup(Convert.ToInt32(groupNode.Tag)))
                    {
                        Question quest = (Question)q;
                        // For each question the responses go first, then the question, then its
                        // value list when the list number is not 0.
                        ResponseManager.DeleteResponseFromQuestion(quest.CodeQuestion);
                        QuestionManager.DeleteQuestion(quest.CodeQuestion);
                        if (quest.CodeValueList != 0)
                        {
                            ValueListManager.DeleteValueList(quest.CodeValueList);
                        }
                    }
                    QuestionGroupManager.DeleteQuestionGroup(Convert.ToInt32(groupNode.Tag));
                    
                    // The group's previous visible node becomes active: either the group above it,
                    // the base node when it was the first group, or, when it was a question of
                    // that group, its parent group.
                    ultraTree.ActiveNode = ultraTree.Nodes[0].Nodes.Contains(groupNode.PrevVisibleNode) || groupNode.PrevVisibleNode.Parent == null ? groupNode.PrevVisibleNode : groupNode.PrevVisibleNode.Parent;
                    ultraTree.ActiveNode.Selected = true;
                }
            }
        }

        //Delete the question
        private void DeleteQuestion(UltraTreeNode questionNode)
        {
            // A question that is already used needs a second confirmation; an unused one goes
            // ahead after the first yes. UsedQuestion is evaluated again in the second half of the
            // condition.
            if (DialogResult.Yes == MessageBox.Show((string)dic.Definitions["ConfirmSupprMsg3"], (string)dic.Definitions["ConfirmSuppr"], MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                if (QuestionManager.UsedQuestion(Convert.ToInt32(questionNode.Tag)) && (DialogResult.Yes == MessageBox.Show(((string)dic.Definitions["ConfirmSupprMsg4"]).Replace("/n", "\n"), (string)dic.Definitions["Warning"], MessageBoxButtons.YesNo, MessageBoxIcon.Warning)) || !QuestionManager.UsedQuestion(Convert.ToInt32(questionNode.Tag)))
                {
                    // Both modes are cleared so that pending-change prompts do not fire for a
                    // question that no longer exists.
                    newQuestionMode = false;
                    editMode = false;
                    ultraTree.GetNodeByKey(questionNode.Key).Remove();
                    // The list number has to be read before the question row is deleted, because
                    // it is looked up through the question.
                    int valueListTag = QuestionManager.GetQuestion(Convert.ToInt32(questionNode.Tag)).CodeValueList;
                    //Suppression de toutes les réponses associées a cette question
                    ResponseManager.DeleteResponseFromQuestion(Convert.ToInt32(questionNode.Tag));
                    //Suppression de la question
                    QuestionManager.DeleteQuestion(Convert.ToInt32(questionNode.Tag));
                    //Suppression de la liste de valeurs
                    if (valueListTag != 0)
                    {
                        ValueListManager.DeleteValueList(valueListTag);
                    }
                    // The panel is cleared before the selection moves, because the new selection
                    // may be the group.
                    ClearFields();
                    // Selection falls back to the group when it has no questions left, otherwise
                    // to the node before the deleted one.
                    ultraTree.ActiveNode = questionNode.Parent.Nodes.Count == 0 ? questionNode.Parent : questionNode.PrevVisibleNode;
                    ultraTree.ActiveNode.Selected = true;
                }
            }
        }

        //fill the field with question data...
        private void SelectQuestion(UltraTreeNode currentNode)
        {
            // The panel is filled from the database record named by the node's Tag, not from the
            // node's own text.
            Question q = (QuestionManager.GetQuestion(Convert.ToInt32(currentNode.Tag)));
            labelValeurGroupeQuestion.Text = QuestionGroupManager.GetQuestionGroup(q.CodeQuestionGroup).Name;
            textBoxTitre.Text = q.Title;
            // Existing questions show their title as a read-only label. The hidden text box keeps
            // the same text so that ValidateQuestion compares the real title.
            textBoxTitre.Visible = false;
            labelTitreValeur.Text = q.Title;
            richTextBoxEnonce.Text = q.QuestionStatement;
            // Setting SelectedIndex fires comboBoxTypeReponse_SelectedIndexChanged, which rebuilds
            // the default-value controls; the defaults and lists are therefore filled after this
            // block. A stored type other than "OuiNon" or "Lov" shows as free text, index 3.
            if (q.ResponseType == "OuiNon")
            {
                comboBoxTypeReponse.SelectedIndex = 1;
                labelTypeReponseValeur.Text = (string)dic.Definitions["ouinon"];
            }
            else if (q.ResponseType == "Lov")
            {
                comboBoxTypeReponse.SelectedIndex = 2;
                labelTypeReponseValeur.Text = (string)dic.Definitions["lov"];
            }
            else
            {
                comboBoxTypeReponse.SelectedIndex = 3;
                labelTypeReponseValeur.Text = (string)dic.Definitions["libre"];
            }
            comboBoxTypeReponse.Visible = false;
            // Written after the type change, because ManageResponseTypeList empties this box for
            // the free type.
            textBoxValeurDefaut.Text = q.DefaultValue;
            textBoxValeurListe.Text = "";
            checkBoxMandatoryResponse.Checked = q.MandatoryResponse;
            listBoxListeValeur.Items.Clear();
            comboBoxValeurDefaut.Items.Clear();

            switch (q.ResponseType)
            {
                case "OuiNon":
                    // Yes/no defaults: placeholder, yes, no; the stored default is selected by
                    // matching its text.
                    comboBoxValeurDefaut.Items.AddRange(new object[] { (string)dic.Definitions["select"], (string)dic.Definitions["oui"], (string)dic.Definitions["non"] });
                    comboBoxValeurDefaut.SelectedItem = q.DefaultValue;
                    break;
                case "Lov":
                    // The placeholder goes in first, then each value into both the list and the
                    // combo, so a value at list index i sits at combo index i + 1.
                    // DeleteValueOfList depends on that offset.
                    comboBoxValeurDefaut.Items.Add((string)dic.Definitions["select"]);
                    ArrayList vlist = ValueListManager.GetValueList(q.CodeValueList);
                    for (int i = 0; i < vlist.Count; i++)
                    {
                        listBoxListeValeur.Items.Add(((ValueList)vlist[i]).ValueOfList);
                        comboBoxValeurDefaut.Items.Add(((ValueList)vlist[i]).ValueOfList);
                    }
                    comboBoxValeurDefaut.SelectedItem = q.DefaultValue;
                    break;
                default:
                    listBoxListeValeur.Items.Clear();
                    break;
            }
        }

        //Manage ResponseTypeList
        private void ManageResponseTypeList()
        {
            // Types 1 (yes/no) and 2 (list) choose their default from the combo; every other type
            // uses the free-text box.
            if (comboBoxTypeReponse.SelectedIndex == 1 || (comboBoxTypeReponse.SelectedIndex == 2))
            {
                comboBoxValeurDefaut.Visible = true;
                textBoxValeurDefaut.Visible = false;
                if (comboBoxTypeReponse.SelectedIndex == 1)
                {
                    // Switching to yes/no drops any typed list values and offers the fixed
                    // placeholder, yes and no choices, with the placeholder selected.
                    listBoxListeValeur.Items.Clear();
                    textBoxValeurListe.Text = "";
                    comboBoxValeurDefaut.Items.Clear();
                    comboBoxValeurDefaut.Items.AddRange(new object[] { (string)dic.Definitions["select"], (string)dic.Definitions["oui"], (string)dic.Definitions["non"] });
                    comboBoxValeurDefaut.SelectedIndex = 0;
                }
                else
                {
                    // For the list type the combo restarts with only its placeholder;
                    // SelectQuestion and AddValueInList add the values to it afterwards.
                    comboBoxValeurDefaut.Items.Clear();
                    comboBoxValeurDefaut.Items.Add((string)dic.Definitions["select"]);
                    comboBoxValeurDefaut.DataSource = listBoxListeValeur.DataSource;
                    if (comboBoxValeurDefaut.Items.Count != 0) { comboBoxValeurDefaut.SelectedIndex = 0; }
                }
            }
            else
            {
                // Free type or no type: list values are dropped and an empty text box takes the
                // default.
                listBoxListeValeur.Items.Clear();
                comboBoxValeurDefaut.Visible = false;
                textBoxValeurDefaut.Text = "";
                textBoxValeurDefaut.Visible = true;
                textBoxValeurListe.Text = "";
            }
        }

        //Hide the error label
        private void HideError()
        {
            // labelError is 32 high, and the panel below shifts by that plus a 2-pixel gap. At
            // start the label is visible, so the call from Load moves panelGeneral from Top 147 to
            // 113, grows it from 368 to 402, and grows the tree from 336 to 370.
            if (labelError.Visible)
            {
                labelError.Visible = false;
                panelGeneral.Top = panelGeneral.Top - (labelError.Height + 2);
                panelGeneral.Height = panelGeneral.Height + (labelError.Height + 2 );
                ultraTree.Height += labelError.Height + 2;
            }
            // Also returns every field label to black and hides the list-value message, undoing
            // what ValidateQuestion marked.
            labelGroupeQuestion.ForeColor = Color.Black;
            labelTitre.ForeColor = Color.Black;
            labelEnonce.ForeColor = Color.Black;
            labelTypeReponse.ForeColor = Color.Black;
            labelListeValeur.ForeColor = Color.Black;
            labelErreurListeValeur.Visible = false;
            labelError.Text = "";
        }

        //Show the error label
        private void ShowError(string message)
        {
            // The Visible test makes the shift happen once; repeated errors only replace the text.
            // This exactly reverses HideError, so the two must change the same amounts.
            if (!labelError.Visible)
            {
                labelError.Visible = true;
                panelGeneral.Top = panelGeneral.Top + (labelError.Height + 2);
                panelGeneral.Height = panelGeneral.Height - (labelError.Height + 2);
                ultraTree.Height -= (labelError.Height + 2);
            }
            labelError.Text = "     *** " + message;
        }

        //blank question ?
        private bool BlankQuestion()
        {
            // True only while every detail field is still in its empty state; a new question that
            // is still blank can be abandoned without a prompt.
            if (comboBoxGroupeQuestion.SelectedIndex == 0 && textBoxTitre.Text == "" && richTextBoxEnonce.Text == "" && comboBoxTypeReponse.SelectedIndex == 0 && textBoxValeurListe.Text == "" && listBoxListeValeur.Items.Count == 0 && textBoxValeurDefaut.Text == "" && comboBoxValeurDefaut.Items.Count == 0 && !checkBoxMandatoryResponse.Checked) { return true; }
            else { return false; }
        }

        //Add a value in the list of values
        private void AddValueInList()
        {
            // Blank input is ignored without a message.
            if (textBoxValeurListe.Text.Trim() != "")
            {
                // Normalized to an initial capital and lower-case rest: "  ROUGE vif" becomes
                // "Rouge vif". The duplicate test below compares this normalized form, so "rouge"
                // and "ROUGE" clash.
                string value = textBoxValeurListe.Text.Trim().Substring(0, 1).ToUpper() + textBoxValeurListe.Text.Trim().Substring(1).ToLower();
                if (listBoxListeValeur.Items.Contains(value))
                {
                    labelErreurListeValeur.Text = (string)dic.Definitions["valExist"];
                    labelErreurListeValeur.Visible = true;
                    textBoxValeurListe.Focus();
                    textBoxValeurListe.SelectAll();
                }
                else
                {
                    labelErreurListeValeur.Visible = false;
                    // Added to the list and the default combo together, which keeps the combo one
                    // index ahead of the list.
                    listBoxListeValeur.Items.Add(value);
                    comboBoxValeurDefaut.Items.Add(value);
                    textBoxValeurListe.Text = "";
                    textBoxValeurListe.Focus();
                    // editMode is set directly here, without the newQuestionMode test that
                    // editMode_Changed applies.
                    editMode = true;
                }
            }
        }

        //Delete a value in the list of values...
        private void DeleteValueOfList()
        {
            // A draft has no stored list, so 0 is used; for an existing question the list number
            // comes from the selected node's record.
            int codeValueList = newQuestionMode ? 0 : QuestionManager.GetQuestion(Convert.ToInt32(ultraTree.SelectedNodes[0].Tag)).CodeValueList;
            // A value that is already in use in a stored list is refused with a message, and the
            // list is left unchanged.
            if (!newQuestionMode && ValueListManager.IsUsedValue(codeValueList, listBoxListeValeur.SelectedItem.ToString()))
            {
                MessageBox.Show(((string)dic.Definitions["NoSupprMsg"]).Replace("/n", "\n"), (string)dic.Definitions["NoSuppr"], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // The remove button is enabled only while the list has a selection (see
                // listBoxListeValeur_SelectedIndexChanged), so the index here is not -1.
                int selectedItemIndex = listBoxListeValeur.SelectedIndex;
                listBoxListeValeur.Items.RemoveAt(selectedItemIndex);
                // Removing list index 1 removes combo index 2, because the placeholder takes combo
                // index 0.
                comboBoxValeurDefaut.Items.RemoveAt(selectedItemIndex + 1);
                // When the removed value was the selected default, the placeholder is selected
                // again.
                if (comboBoxValeurDefaut.SelectedIndex == -1 && comboBoxValeurDefaut.Items.Count != 0) { comboBoxValeurDefaut.SelectedIndex = 0; }
                editMode = true;
            }
        }

        //Add a new group...
        private void AddNewQuestionGroup()
        {
            // The dialog caps input at 25 characters, the same limit ValidateGroupName enforces.
            InputForm dial = new InputForm();
            dial.Text = (string)dic.Definitions["AddGroupTitle"];
            dial.Message = (string)dic.Definitions["AddGroupText"];
            dial.MaxLength = 25;

            dial.ShowDialog();
            string labelText = dial.Value;
            if (dial.ButtonOkClicked)
            {
                // Returns the trimmed name, or null when the user cancels one of the retry
                // dialogs.
                labelText = ValidateGroupName(labelText, true);
                if (labelText != null)
                {
                    // New group codes are one above the database maximum, the same rule used for
                    // questions.
                    int nbr = QuestionGroupManager.GetMaxQuestionGroup() + 1;
                    labelText = labelText.Substring(0, 1).ToUpper() + labelText.Substring(1);
                    QuestionGroupManager.AddQuestionGroup(nbr, labelText);
                    nbTotalNodes++;
                    // The group is appended after the existing ones with a fresh counter key and
                    // its code as Tag, then selected.
                    ultraTree.Nodes[0].Nodes.Add(nbTotalNodes.ToString(), labelText);
                    ultraTree.GetNodeByKey(nbTotalNodes.ToString()).Tag = nbr;
                    ultraTree.ActiveNode = ultraTree.GetNodeByKey(nbTotalNodes.ToString());
                    ultraTree.ActiveNode.Selected = true;
                }
            }
        }

        //Validate the group name...
        private string ValidateGroupName(string labelText, bool newGroup)
        {
            // Prompts again until the name is 25 characters or fewer, non-blank, and not the name
            // of another group ignoring case. The message reports the first failing rule in that
            // order.
            bool isExisting = ExistingGroupNode(labelText);

            InputForm dial = new InputForm();
            dial.Text = (string)dic.Definitions["GroupeInval"];
            dial.Value = labelText;
            dial.MaxLength = 25;
            while (labelText.Length > 25 || isExisting || labelText.Trim() == "")
            {
                if (isExisting) { dial.Message = (string)dic.Definitions["GroupeInval2"]; }
                else if (labelText.Length > 25) { dial.Message = (string)dic.Definitions["GroupeInval3"]; }
                else if(labelText.Trim()=="") { dial.Message = (string)dic.Definitions["GroupeInval4"]; }
 
                dial.ShowDialog();
                // Cancelling a retry dialog aborts the whole operation with null.
                if (!dial.ButtonOkClicked) { return null; }
                labelText = dial.Value;
                isExisting = ExistingGroupNode(labelText);
            }
            return labelText.Trim();
        }

        //validate the question title
        private string ValidateQuestionTitle(string labelText)
        {
            // Same loop as ValidateGroupName with a 20-character limit, matching textBoxTitre's
            // MaxLength, and checks against every question title in the tree.
            bool isExisting = ExistingTitleQuestion(labelText);

            InputForm dial = new InputForm();
            dial.Text = (string)dic.Definitions["QuestInval"];
            dial.Value = labelText;
            dial.MaxLength = 25;
            while (labelText.Length > 20 || isExisting || labelText.Trim() == "")
            {
                if (isExisting) { dial.Message = (string)dic.Definitions["QuestInval2"]; }
                else if (labelText.Length > 20) { dial.Message = (string)dic.Definitions["QuestInval3"]; }
                else if (labelText.Trim() == "") { dial.Message = (string)dic.Definitions["QuestInval4"]; }

                dial.ShowDialog();
                if (!dial.ButtonOkClicked) { return null; }
                labelText = dial.Value;
                isExisting = ExistingTitleQuestion(labelText);
            }
            return labelText.Trim();
        }

        //Existing question title ?
        private bool ExistingTitleQuestion(string title)
        {
            bool isExisting = false;
            // Case-insensitive match against every question node of every group; the scan
            // continues after a match.
            foreach (UltraTreeNode u1 in ultraTree.Nodes[0].Nodes)
            {
                foreach (UltraTreeNode u2 in u1.Nodes)
                {
                    if (u2.Text.ToLower() == title.ToLower()) { isExisting = true; }
                }
            }
            return isExisting;
        }

        //Renommer un groupe ou une question...
        private void Rename(UltraTreeNode node)
        {
            // Groups and questions use different dialog texts and length limits (25 and 20). Each
            // dialog message is the dictionary text formatted with the node's current text.
            bool isGroup = ultraTree.Nodes[0].Nodes.Contains(node);
            InputForm dial = new InputForm();

            if (isGroup)
            {
                dial.Text = (string)dic.Definitions["RenGroupTitle"];
                dial.MaxLength = 25;
                dial.Message = string.Format((string)dic.Definitions["RenGroup"], node.Text);
            }
            else
            {
                dial.Text = (string)dic.Definitions["RenQuestTitle"];
                dial.MaxLength = 20;
                dial.Message = string.Format((string)dic.Definitions["RenQuest"], node.Text);
            }
            dial.ShowDialog();
            string labelText = dial.Value;

            if (dial.ButtonOkClicked)
            {
                if (isGroup) { labelText = ValidateGroupName(labelText, true); }
                else { labelText = ValidateQuestionTitle(labelText); }

                if (labelText != null)
                {
                    // Capitalizes the first character of the validated name, as AddNewQuestion and
                    // AddNewQuestionGroup do.
                    labelText = labelText.Substring(0, 1).ToUpper() + labelText.Substring(1);
                    // Works on the selected node, which is also the node both callers pass in.
                    ultraTree.SelectedNodes[0].Text = labelText;
                    if (isGroup) { QuestionGroupManager.EditQuestionGroup((int)ultraTree.SelectedNodes[0].Tag, labelText); }
                    else
                    {
                        QuestionManager.EditQuestionTitle((int)ultraTree.SelectedNodes[0].Tag, labelText);
                        // When an existing question is displayed, its label and hidden text box
                        // are updated too; otherwise EditQuestion, which saves the label's text as
                        // the title, would write the old title back.
                        if (!textBoxTitre.Visible)
                        {
                            labelTitreValeur.Text = labelText;
                            textBoxTitre.Text = labelText;
                        } 
                    }
                }
            }
        }

        //Manage control for group...
        private void SetControlsAccessForGroup()
        {
            // The root can hold no questions and cannot be renamed or deleted, so those buttons
            // are off there and on for any group.
            if (ultraTree.SelectedNodes.Count != 0 && ultraTree.SelectedNodes[0].Key == ultraTree.Nodes["baseNode"].Key)
            {
                ultraButtonAjouterQuestion.Enabled = false;
                ultraButtonRenommer.Enabled = false;
                ultraButtonSupprimer.Enabled = false;
            }
            else
            {
                ultraButtonAjouterQuestion.Enabled = true;
                ultraButtonRenommer.Enabled = true;
                ultraButtonSupprimer.Enabled = true;
            }
            // A group shows no question, so every question field becomes read-only or hidden.
            textBoxTitre.Visible = false;
            textBoxTitre.Enabled = false;
            labelTitreValeur.Visible = true;
            richTextBoxEnonce.Enabled = false;
            comboBoxValeurDefaut.Visible = false;
            comboBoxTypeReponse.Visible = false;
            comboBoxTypeReponse.Enabled = false;
            labelTypeReponseValeur.Visible = true;
            labelTypeReponseValeur.Text = "";
            textBoxValeurDefaut.Enabled = false;
            checkBoxMandatoryResponse.Enabled = false;
            textBoxValeurListe.Enabled = false;
            listBoxListeValeur.Enabled = false;
            listBoxListeValeur.BackColor = Color.FromName("Control");
            ultraButtonAjouterValeur.Enabled = false;
            ultraButtonSupprimerValeur.Enabled = false;
        }

        //Manager control for question...
        private void SetControlsAccessForQuestion()
        {
            // Ensures something is selected, because later code reads SelectedNodes[0].
            if (ultraTree.SelectedNodes.Count == 0) { ultraTree.ActiveNode.Selected = true; }
            ultraButtonAjouterQuestion.Enabled = true;
            ultraButtonEnregistrer.Enabled = true;
            ultraButtonModifierGroupe.Enabled = true;
            ultraButtonRenommer.Enabled = true;
            ultraButtonSupprimer.Enabled = true;

            // Existing questions show their group, title and type as labels; the group can be
            // changed with "modify group", the title with Rename, and the type cannot be changed
            // here.
            comboBoxGroupeQuestion.Visible = false;
            labelValeurGroupeQuestion.Visible = true;
            textBoxTitre.Visible = false;
            textBoxTitre.Enabled = true;
            labelTitreValeur.Visible = true;
            richTextBoxEnonce.Enabled = true;
            comboBoxTypeReponse.Visible = false;
            comboBoxTypeReponse.Enabled = true;
            labelTypeReponseValeur.Visible = true;
            textBoxValeurDefaut.Enabled = true;
            checkBoxMandatoryResponse.Enabled = true;
        }

        //existing group node...
        private bool ExistingGroupNode(string name)
        {
            // Case-insensitive comparison against level-1 node texts, stopping at the first match.
            foreach (UltraTreeNode u in ultraTree.Nodes[0].Nodes)
            {
                if (u.Text.ToLower() == name.ToLower()) { return true; }
            }
            return false;
        }

        //Move to next node...
        private void MoveToNext(UltraTreeNode nodeToMove)
        {
            if (nodeToMove.Key != "baseNode" && !ultraTree.Nodes[0].Nodes.Contains(ultraTree.SelectedNodes[0]))
            {

                nodeToMove.Reposition(nodeToMove.Parent.Nodes, nodeToMove.NextVisibleNode.Index);
                nodeToMove.Selected = true;
                QuestionManager.EditQuestionOrder(Convert.ToInt32(nodeToMove.Tag), nodeToMove.Index);
                QuestionManager.EditQuestionOrder(Convert.ToInt32(nodeToMove.PrevVisibleNode.Tag), nodeToMove.PrevVisibleNode.Index);
            }
        }

        //move to previous node...
        private void MoveToPrevious(UltraTreeNode nodeToMove)
        {
            if (nodeToMove.Key != "baseNode" && !ultraTree.Nodes[0].Nodes.Contains(ultraTree.SelectedNodes[0]))
            {
                nodeToMove.Reposition(nodeToMove.Parent.Nodes, nodeToMove.PrevVisibleNode.Index);
                nodeToMove.Selected = true;
                QuestionManager.EditQuestionOrder(Convert.ToInt32(nodeToMove.Tag), nodeToMove.Index);
                QuestionManager.EditQuestionOrder(Convert.ToInt32(nodeToMove.NextVisibleNode.Tag), nodeToMove.NextVisibleNode.Index);
            }
        }

        private void ProfilBuilderForm_Load(object sender, System.EventArgs e)
        {
            InitializeTree();
            InitializeGroupComboBox();
            // The four entries fix the type indices used everywhere: 0 is the placeholder, 1
            // yes/no, 2 list of values, 3 free text.
            comboBoxTypeReponse.Items.AddRange(new object[] { (string)dic.Definitions["select"], (string)dic.Definitions["ouinon"], (string)dic.Definitions["lov"], (string)dic.Definitions["libre"] });
            // Hides the initially visible error banner and applies the layout shift worked through
            // in HideError.
            HideError();
            comboBoxGroupeQuestion.Visible = false;
            editMode = false;
            SetLanguage();
        }

        //AfterSelect
        private void ultraTree_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            // Any selection change clears the error banner and red labels left by a failed
            // validation.
            HideError();            
            if (e.NewSelections.Count != 0 && e.NewSelections[0] != null)
            {
                UltraTreeNode currentNode = e.NewSelections[0];
                // ActiveNode is kept equal to the selection because SaveQuestion, ValidateQuestion
                // and the add-question button read ActiveNode.
                ultraTree.ActiveNode = currentNode;
                // Anything that is neither a group nor the root is a question.
                if (!ultraTree.Nodes[0].Nodes.Contains(currentNode) && e.NewSelections[0].Key != ultraTree.Nodes[0].Key)
                {
                    // Access is set before the data is loaded, so SelectQuestion's type change can
                    // then enable or disable the value list for that type.
                    SetControlsAccessForQuestion();
                    SelectQuestion(currentNode);
                }
                else
                {
                    SetControlsAccessForGroup();
                    ClearFields();
                    ultraButtonEnregistrer.Enabled = false;
                }
                // Loading the fields fired editMode_Changed, so both modes are reset last to treat
                // the freshly loaded question as unchanged.
                editMode = false;
                newQuestionMode = false;
            }
        }

        //type de reponse
        private void comboBoxTypeReponse_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only the list type (index 2) allows editing values. Add is enabled when the value
            // box has text; remove is enabled when a list entry is selected.
            if (comboBoxTypeReponse.SelectedIndex == 2)
            {
                textBoxValeurListe.Enabled = true;
                ultraButtonAjouterValeur.Enabled = textBoxValeurListe.Text.Trim() == "" ? false : true;
                ultraButtonSupprimerValeur.Enabled = listBoxListeValeur.SelectedIndex == -1 ? false : true;
                listBoxListeValeur.BackColor = Color.FromName("Window");
                listBoxListeValeur.Enabled = true;
            }
            else
            {
                textBoxValeurListe.Enabled = false;
                ultraButtonAjouterValeur.Enabled = false;
                ultraButtonSupprimerValeur.Enabled = false;
                listBoxListeValeur.BackColor = Color.FromName("Control");
                listBoxListeValeur.Enabled = false;
            }
            ManageResponseTypeList();
        }

        //KeyDown sur ultraTree
        private void ultraTree_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Delete removes the active group or question unless the root is active or a label is
            // being edited; the dispatch matches the delete button.
            if (ultraTree.ActiveNode != ultraTree.Nodes[0] && !ultraTree.ActiveNode.IsEditing && e.KeyCode == Keys.Delete)
            {
                UltraTreeNode currentNode = ultraTree.SelectedNodes[0];

                if (ultraTree.Nodes[0].Nodes.Contains(currentNode))
                {
                    DeleteQuestionGroup(currentNode);
                }
                else if (currentNode.Key != ultraTree.Nodes[0].Key)
                {
                    DeleteQuestion(currentNode);
                }
                
            }
        }

        //ValidateLabelEdit
        private void ultraTree_ValidateLabelEdit(object sender, Infragistics.Win.UltraWinTree.ValidateLabelEditEventArgs e)
        {
        }

        //Ajouter une question
        private void ultraButtonAjouterQuestion_Click(object sender, System.EventArgs e)
        {
            UltraTreeNode currentNode = ultraTree.ActiveNode;
            // Ignored on the root or when nothing is selected.
            if (ultraTree.ActiveNode.Key != ultraTree.Nodes[0].Key && ultraTree.SelectedNodes.Count != 0)
            {
                // A non-blank draft or an edited question triggers Yes/No/Cancel. Yes validates
                // and saves before starting the new draft, No discards the changes, and Cancel
                // leaves everything unchanged. Failed validation shows the error and does not
                // start a draft.
                if ((newQuestionMode && !BlankQuestion()) || editMode)
                {
                    DialogResult result = MessageBox.Show((string)dic.Definitions["ChangQuestMsg"], (string)dic.Definitions["ChangQuest"], MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        string message = "";
                        if (ValidateQuestion(out message, currentNode, newQuestionMode))
                        {
                            SaveQuestion();
                            InitializeNewQuestion(currentNode);
                        }
                        else { ShowError(message); }
                    }
                    else if (result == DialogResult.No) { InitializeNewQuestion(currentNode); }
                }
                else { InitializeNewQuestion(currentNode); }
            }
        }

        //Ajouter un groupe
        private void ultraButtonAjouterGroupe_Click(object sender, System.EventArgs e)
        {
            AddNewQuestionGroup();
        }

        //Renommer une question ou un groupe...
        private void ultraButtonRenommer_Click(object sender, System.EventArgs e)
        {
            Rename(ultraTree.SelectedNodes[0]);
        }

        //Supprimer une question ou un groupe...
        private void ultraButtonSupprimer_Click(object sender, System.EventArgs e)
        {
            UltraTreeNode currentNode = ultraTree.SelectedNodes[0];
            if (ultraTree.Nodes[0].Nodes.Contains(currentNode))
            {
                DeleteQuestionGroup(currentNode);
            }
            else if (currentNode.Key != ultraTree.Nodes[0].Key)
            {
                DeleteQuestion(currentNode);
            }
        }

        //Enregistrer la question...
        private void ultraButtonEnregistrer_Click(object sender, System.EventArgs e)
        {
            string message = "";
            // The active node is synced to the selection first, because validation and
            // SaveQuestion read ActiveNode.
            ultraTree.ActiveNode = ultraTree.SelectedNodes[0];
            if (ValidateQuestion(out message, ultraTree.SelectedNodes[0], newQuestionMode))
            {
                SaveQuestion();
            }
            else { ShowError(message); }
        }

        //Changement du texte de la valeur
        private void textBoxValeurListe_TextChanged(object sender, System.EventArgs e)
        {
            // Typing a list value counts as a change to the question, like any other field.
            editMode_Changed(this, new EventArgs());
            ultraButtonAjouterValeur.Enabled = textBoxValeurListe.Text.Trim() == "" ? false : true;
        }

        //avant la selection d'une node
        private void ultraTree_BeforeSelect(object sender, Infragistics.Win.UltraWinTree.BeforeSelectEventArgs e)
        {
            // Runs before the selection moves, so the panel still shows the node being left.
            if (editMode || (newQuestionMode && !BlankQuestion()))
            {
                // Pins ActiveNode to the node still selected, the one being left, so that a save
                // writes to that node.
                ultraTree.ActiveNode = ultraTree.SelectedNodes[0];
                string message;
                // For list-type questions the edit-rule check runs first; if it fails, navigation
                // is blocked with the error and no question is asked.
                if (comboBoxTypeReponse.SelectedIndex == 2 && ValidateQuestion(out message, ultraTree.ActiveNode, false) == false) //returns false if error...
                {
                    ShowError(message);
                    e.Cancel = true;
                }
                else
                {
                    // Yes saves, or blocks navigation when validation fails; No lets the move go
                    // ahead, and ultraTree_AfterSelect then reloads the new node and drops the
                    // changes; Cancel stays.
                    DialogResult result = MessageBox.Show((string)dic.Definitions["ChangQuestMsg"], (string)dic.Definitions["ChangQuest"], MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        string message2 = "";
                        if (ValidateQuestion(out message2, ultraTree.ActiveNode, newQuestionMode))
                        {
                            SaveQuestion();
                        }
                        else
                        {
                            ShowError(message2);
                            e.Cancel = true;
                        }
                    }
                    else if (result == DialogResult.Cancel) { e.Cancel = true; }
                }
            }
        }

        //modifier le groupe auquel la question est associée..
        private void ultraButtonModifierGroupe_Click(object sender, System.EventArgs e)
        {
            // The combo is rebuilt from the database each time, so groups added since Load appear;
            // showing it switches EditQuestion and ValidateQuestion to the combo's choice.
            InitializeGroupComboBox();
            labelValeurGroupeQuestion.Visible = false;
            comboBoxGroupeQuestion.Visible = true;
        }

        //Ajout d'une valeur dans la liste
        private void ultraButtonAjouterValeur_Click(object sender, System.EventArgs e)
        {
            AddValueInList();
        }

        //Suppression d'une valeur dans la liste...
        private void ultraButtonSupprimerValeur_Click(object sender, System.EventArgs e)
        {
            // Guards the case of an empty list.
            if (listBoxListeValeur.Items.Count != 0)
            {
                DeleteValueOfList();
            }
        }

        private void ultraTree_AfterPaste(object sender, AfterPasteEventArgs e)
        {
            // The pasted node becomes active and selected, so the code after PasteNodes in
            // EditQuestion works on it inside its new group.
            ultraTree.ActiveNode = e.Nodes[0];
            ultraTree.ActiveNode.Selected = true;
        }

        //KeyDown dans la textbox des valeurs des listes.
        private void textBoxValeurListe_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter adds the typed value, just like the ">>" button.
            if (e.KeyCode == Keys.Enter) { AddValueInList(); }
        }

        private void ProfilBuilderForm_Closing(object sender, CancelEventArgs e)
        {
            // Same pending-change rule as leaving a node: Yes saves, or keeps the form open when
            // validation fails; Cancel keeps it open; No closes without saving.
            if(editMode || (newQuestionMode && !BlankQuestion()))
            {
                DialogResult result = MessageBox.Show((string)dic.Definitions["ConfirmQuitMsg"], (string)dic.Definitions["ConfirmQuit"], MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    string message = "";
                    if (ValidateQuestion(out message, ultraTree.SelectedNodes[0], newQuestionMode))
                    {
                        SaveQuestion();
                    }
                    else
                    {
                        ShowError(message);
                        e.Cancel = true;
                    }
                }
                else if (result == DialogResult.Cancel) { e.Cancel = true; }
            }
            

        }

        private void listBoxListeValeur_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The remove-value button follows whether a list entry is selected.
            if (listBoxListeValeur.SelectedIndex != -1)
            {
                ultraButtonSupprimerValeur.Enabled = true;
            }
            else
            {
                ultraButtonSupprimerValeur.Enabled = false;
            }
        }

        private void editMode_Changed(object sender, EventArgs e)
        {
            // Shared by every question-field change event, including changes made by code. Outside
            // a new draft it marks the question as changed; a draft's changes are detected with
            // BlankQuestion instead.
            editMode = newQuestionMode ? false : true;
        }

        private void splitter_SplitterMoving(object sender, SplitterEventArgs e)
        {
            // The four buttons share the strip width minus 12 pixels of margins: a 232-pixel strip
            // gives (232 - 12) / 4 = 55, the width set in InitializeComponentManual.
            int width = (panelQuestionOrder.Width - 12) / 4;
            ultraButtonAjouterGroupe.Width = width;
            ultraButtonAjouterQuestion.Width = width;
            ultraButtonRenommer.Width = width;
            ultraButtonSupprimer.Width = width;
        }

        private void labelMandatoryResponse_Click(object sender, EventArgs e)
        {
            // Clicking the caption toggles the box, but only while the box itself is enabled.
            if (checkBoxMandatoryResponse.Enabled) { checkBoxMandatoryResponse.Checked = !checkBoxMandatoryResponse.Checked; }
        }

        //before paste....
        private void ultraTree_BeforePaste(object sender, BeforePasteEventArgs e)
        {
            // A pasted node is always inserted after the target group's existing children.
            e.Index = e.ParentNode.Nodes.Count;
        }

        //F1 partout, toujours
        private void ProfilBuilderForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The help file name includes the session's language code in lower case, so a code
            // "FR" opens "Help/Meltetecfr.chm".
            Help.ShowHelp(this, "Help/Meltetec" + ((string)Session.getItem("CodeLangue")).ToLower() + ".chm");
        }
    }
}
