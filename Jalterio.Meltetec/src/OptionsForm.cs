/*
 * Shows and edits the program's options in a dialog with two tabs, one for per-user search and
 * default-address settings and one for system settings. The constructor builds the controls, binds
 * the country list, copies the values held in the session under "User", "UserParameters" and
 * "SystemParameters" into the controls, and then applies translated captions. Choosing a country
 * raises the country combo box's SelectedIndexChanged handler, which rebuilds or disables the
 * province list. The combo box Tag keeps that handler from running while the list is first bound.
 * Pressing OK writes the values back through the parameter managers and reloads the session
 * copies, so later readers see the saved values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;

namespace Jalterio.Meltetec
{
    /// <summary>
    /// Most controls come from InitializeComponent. The OK and Cancel buttons are built in
    /// CreateButtons instead.
    /// </summary>
    public class OptionsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Designer-made controls. Their French captions are only defaults, because SetLanguage
        /// replaces nearly all of them once the form is built.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl;
        private System.Windows.Forms.Label labelMaxClientResult;
        /// <summary>
        /// Created in CreateButtons, not in InitializeComponent, so it is null until the
        /// constructor's second step.
        /// </summary>
        private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP buttonOK;
        private GroupBox groupBoxLine2;
        private Label labelDefaultValuesTitle;
        private Label labelSearchTitle;
        private ComboBox comboBoxDefaultProvince;
        private Label labelDefaultRegionCode;
        private Label labelDefaultProvince;
        private RadioButton radioButtonNextDay;
        /// <summary>
        /// Limited to 1..10000 by the designer. This range decides which stored counts
        /// SetCurrentOptions can load.
        /// </summary>
        private NumericUpDown numericUpDownMaxClient;
        private NumericUpDown numericUpDownMaxApp;
        private Label labelMaxAppResult;
        private GroupBox groupBoxLine1;
        private Label labelManageClientTitle;
        private GroupBox groupBoxLine3;
        private Label labelSecurityTitle;
        private GroupBox groupBoxLine4;
        private RadioButton radioButtonNextSchedule;
        private Label labelManageSchedule;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlGeneral;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlAdmin;
        /// <summary>
        /// Enabled only while no client exists. SetCurrentOptions makes that check each time the
        /// dialog opens.
        /// </summary>
        private CheckBox checkBoxAutoGetClientCode;
        /// <summary>
        /// Hidden, like its label and the security title. Even so, SetCurrentOptions loads its
        /// value and SaveParameters writes it back, so the stored flag keeps its value.
        /// </summary>
        private CheckBox checkBoxApplySecurity;
        private Label labelApplySecurity;
        private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP buttonCancel;
        /// <summary>
        /// Limited to 3 characters by MaxLength, and to digits by the KeyPress filter.
        /// </summary>
        private TextBox textBoxDefaultRegionCode;
        private Label labelEnterpriseName;
        private TextBox textBoxEnterpriseName;
        private CheckBox checkBoxAlertOnLoad;
        private GroupBox groupBox1;
        private Label labelOnLoadTitle;
        private Label labelNoteGestionClient;
        private ComboBox comboBoxDefaultCountry;
        private Label labelDefaultCountry;

        /// <summary>
        /// Set by ImportCountries, then replaced by a new instance each time the country handler
        /// runs.
        /// </summary>
        private Countries countries;
        /// <summary>
        /// Holds the Provinces object whose ListProvinces is the province combo box's current
        /// DataSource.
        /// </summary>
        private Provinces provinces;
        /// <summary>
        /// Created and loaded in SetLanguage. It is kept as a field, but the shown code reads it
        /// only inside that method.
        /// </summary>
        private Jalterio.Meltetec.Win.Utils.TextDictionary dic;
        /// <summary>
        /// Remains null in the shown code, so Dispose skips it and only the base class disposes the
        /// child controls.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Order matters. The buttons must exist before SetLanguage writes their text. The
        /// countries must be bound before SetCurrentOptions selects the saved country code, or that
        /// selection finds no item.
        /// </summary>
        public OptionsForm()
        {
            InitializeComponent();
            CreateButtons(); 
            ImportCountries();
            SetCurrentOptions();
            SetLanguage();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Wires comboBoxDefaultCountry.SelectedIndexChanged. From here on, every later change to
        /// that list's binding or selection can run the province reload, which is why
        /// ImportCountries guards it with Tag.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OptionsForm));
            this.ultraTabPageControlGeneral = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.checkBoxAlertOnLoad = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelOnLoadTitle = new System.Windows.Forms.Label();
            this.textBoxDefaultRegionCode = new System.Windows.Forms.TextBox();
            this.groupBoxLine2 = new System.Windows.Forms.GroupBox();
            this.labelDefaultValuesTitle = new System.Windows.Forms.Label();
            this.labelSearchTitle = new System.Windows.Forms.Label();
            this.comboBoxDefaultProvince = new System.Windows.Forms.ComboBox();
            this.labelDefaultRegionCode = new System.Windows.Forms.Label();
            this.labelDefaultProvince = new System.Windows.Forms.Label();
            this.radioButtonNextSchedule = new System.Windows.Forms.RadioButton();
            this.radioButtonNextDay = new System.Windows.Forms.RadioButton();
            this.labelManageSchedule = new System.Windows.Forms.Label();
            this.numericUpDownMaxClient = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMaxApp = new System.Windows.Forms.NumericUpDown();
            this.labelMaxAppResult = new System.Windows.Forms.Label();
            this.labelMaxClientResult = new System.Windows.Forms.Label();
            this.groupBoxLine1 = new System.Windows.Forms.GroupBox();
            this.ultraTabPageControlAdmin = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.labelNoteGestionClient = new System.Windows.Forms.Label();
            this.textBoxEnterpriseName = new System.Windows.Forms.TextBox();
            this.labelEnterpriseName = new System.Windows.Forms.Label();
            this.checkBoxAutoGetClientCode = new System.Windows.Forms.CheckBox();
            this.checkBoxApplySecurity = new System.Windows.Forms.CheckBox();
            this.labelApplySecurity = new System.Windows.Forms.Label();
            this.labelManageClientTitle = new System.Windows.Forms.Label();
            this.groupBoxLine3 = new System.Windows.Forms.GroupBox();
            this.labelSecurityTitle = new System.Windows.Forms.Label();
            this.groupBoxLine4 = new System.Windows.Forms.GroupBox();
            this.ultraTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.comboBoxDefaultCountry = new System.Windows.Forms.ComboBox();
            this.labelDefaultCountry = new System.Windows.Forms.Label();
            this.ultraTabPageControlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxApp)).BeginInit();
            this.ultraTabPageControlAdmin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).BeginInit();
            this.ultraTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControlGeneral
            // 
            this.ultraTabPageControlGeneral.Controls.Add(this.comboBoxDefaultCountry);
            this.ultraTabPageControlGeneral.Controls.Add(this.labelDefaultCountry);
            this.ultraTabPageControlGeneral.Controls.Add(this.checkBoxAlertOnLoad);
            this.ultraTabPageControlGeneral.Controls.Add(this.groupBox1);
            this.ultraTabPageControlGeneral.Controls.Add(this.labelOnLoadTitle);
            this.ultraTabPageControlGeneral.Controls.Add(this.textBoxDefaultRegionCode);
            this.ultraTabPageControlGeneral.Controls.Add(this.groupBoxLine2);
            this.ultraTabPageControlGeneral.Controls.Add(this.labelDefaultValuesTitle);
            this.ultraTabPageControlGeneral.Controls.Add(this.labelSearchTitle);
            this.ultraTabPageControlGeneral.Controls.Add(this.comboBoxDefaultProvince);
            this.ultraTabPageControlGeneral.Controls.Add(this.labelDefaultRegionCode);
            this.ultraTabPageControlGeneral.Controls.Add(this.labelDefaultProvince);
            this.ultraTabPageControlGeneral.Controls.Add(this.radioButtonNextSchedule);
            this.ultraTabPageControlGeneral.Controls.Add(this.radioButtonNextDay);
            this.ultraTabPageControlGeneral.Controls.Add(this.labelManageSchedule);
            this.ultraTabPageControlGeneral.Controls.Add(this.numericUpDownMaxClient);
            this.ultraTabPageControlGeneral.Controls.Add(this.numericUpDownMaxApp);
            this.ultraTabPageControlGeneral.Controls.Add(this.labelMaxAppResult);
            this.ultraTabPageControlGeneral.Controls.Add(this.labelMaxClientResult);
            this.ultraTabPageControlGeneral.Controls.Add(this.groupBoxLine1);
            this.ultraTabPageControlGeneral.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControlGeneral.Name = "ultraTabPageControlGeneral";
            this.ultraTabPageControlGeneral.Size = new System.Drawing.Size(426, 396);
            // 
            // checkBoxAlertOnLoad
            // 
            this.checkBoxAlertOnLoad.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAlertOnLoad.Location = new System.Drawing.Point(36, 48);
            this.checkBoxAlertOnLoad.Name = "checkBoxAlertOnLoad";
            this.checkBoxAlertOnLoad.Size = new System.Drawing.Size(376, 20);
            this.checkBoxAlertOnLoad.TabIndex = 101;
            this.checkBoxAlertOnLoad.Text = "Afficher automatiquement la fenêtre des alertes de rendez-vous.";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Location = new System.Drawing.Point(104, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(308, 8);
            this.groupBox1.TabIndex = 100;
            this.groupBox1.TabStop = false;
            // 
            // labelOnLoadTitle
            // 
            this.labelOnLoadTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelOnLoadTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelOnLoadTitle.Location = new System.Drawing.Point(12, 20);
            this.labelOnLoadTitle.Name = "labelOnLoadTitle";
            this.labelOnLoadTitle.Size = new System.Drawing.Size(89, 16);
            this.labelOnLoadTitle.TabIndex = 99;
            this.labelOnLoadTitle.Text = "Au démarrage";
            // 
            // textBoxDefaultRegionCode
            // 
            this.textBoxDefaultRegionCode.Location = new System.Drawing.Point(200, 360);
            this.textBoxDefaultRegionCode.MaxLength = 3;
            this.textBoxDefaultRegionCode.Name = "textBoxDefaultRegionCode";
            this.textBoxDefaultRegionCode.Size = new System.Drawing.Size(52, 20);
            this.textBoxDefaultRegionCode.TabIndex = 6;
            this.textBoxDefaultRegionCode.Text = "";
            this.textBoxDefaultRegionCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxDefaultRegionCode_KeyPress);
            // 
            // groupBoxLine2
            // 
            this.groupBoxLine2.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxLine2.Location = new System.Drawing.Point(124, 272);
            this.groupBoxLine2.Name = "groupBoxLine2";
            this.groupBoxLine2.Size = new System.Drawing.Size(292, 8);
            this.groupBoxLine2.TabIndex = 70;
            this.groupBoxLine2.TabStop = false;
            // 
            // labelDefaultValuesTitle
            // 
            this.labelDefaultValuesTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelDefaultValuesTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
            this.labelDefaultValuesTitle.Location = new System.Drawing.Point(12, 268);
            this.labelDefaultValuesTitle.Name = "labelDefaultValuesTitle";
            this.labelDefaultValuesTitle.Size = new System.Drawing.Size(108, 16);
            this.labelDefaultValuesTitle.TabIndex = 69;
            this.labelDefaultValuesTitle.Text = "Valeurs par défaut";
            // 
            // labelSearchTitle
            // 
            this.labelSearchTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelSearchTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelSearchTitle.Location = new System.Drawing.Point(12, 80);
            this.labelSearchTitle.Name = "labelSearchTitle";
            this.labelSearchTitle.Size = new System.Drawing.Size(72, 16);
            this.labelSearchTitle.TabIndex = 68;
            this.labelSearchTitle.Text = "Recherche";
            // 
            // comboBoxDefaultProvince
            // 
            this.comboBoxDefaultProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDefaultProvince.Location = new System.Drawing.Point(200, 328);
            this.comboBoxDefaultProvince.Name = "comboBoxDefaultProvince";
            this.comboBoxDefaultProvince.Size = new System.Drawing.Size(168, 21);
            this.comboBoxDefaultProvince.TabIndex = 5;
            // 
            // labelDefaultRegionCode
            // 
            this.labelDefaultRegionCode.BackColor = System.Drawing.Color.Transparent;
            this.labelDefaultRegionCode.Location = new System.Drawing.Point(36, 360);
            this.labelDefaultRegionCode.Name = "labelDefaultRegionCode";
            this.labelDefaultRegionCode.Size = new System.Drawing.Size(156, 20);
            this.labelDefaultRegionCode.TabIndex = 65;
            this.labelDefaultRegionCode.Text = "Indicatif régional par défaut :";
            // 
            // labelDefaultProvince
            // 
            this.labelDefaultProvince.BackColor = System.Drawing.Color.Transparent;
            this.labelDefaultProvince.Location = new System.Drawing.Point(36, 328);
            this.labelDefaultProvince.Name = "labelDefaultProvince";
            this.labelDefaultProvince.Size = new System.Drawing.Size(156, 20);
            this.labelDefaultProvince.TabIndex = 64;
            this.labelDefaultProvince.Text = "Province par défaut :";
            // 
            // radioButtonNextSchedule
            // 
            this.radioButtonNextSchedule.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonNextSchedule.Location = new System.Drawing.Point(232, 224);
            this.radioButtonNextSchedule.Name = "radioButtonNextSchedule";
            this.radioButtonNextSchedule.Size = new System.Drawing.Size(164, 32);
            this.radioButtonNextSchedule.TabIndex = 4;
            this.radioButtonNextSchedule.TabStop = true;
            this.radioButtonNextSchedule.Text = "la prochaine plage libre ";
            // 
            // radioButtonNextDay
            // 
            this.radioButtonNextDay.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonNextDay.Location = new System.Drawing.Point(56, 224);
            this.radioButtonNextDay.Name = "radioButtonNextDay";
            this.radioButtonNextDay.Size = new System.Drawing.Size(164, 32);
            this.radioButtonNextDay.TabIndex = 3;
            this.radioButtonNextDay.TabStop = true;
            this.radioButtonNextDay.Text = "le prochain jour";
            // 
            // labelManageSchedule
            // 
            this.labelManageSchedule.BackColor = System.Drawing.Color.Transparent;
            this.labelManageSchedule.Location = new System.Drawing.Point(36, 196);
            this.labelManageSchedule.Name = "labelManageSchedule";
            this.labelManageSchedule.Size = new System.Drawing.Size(264, 28);
            this.labelManageSchedule.TabIndex = 61;
            this.labelManageSchedule.Text = "Rechercher la prochaine plage horaire disponible selon :";
            // 
            // numericUpDownMaxClient
            // 
            this.numericUpDownMaxClient.Location = new System.Drawing.Point(292, 108);
            this.numericUpDownMaxClient.Maximum = new System.Decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownMaxClient.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaxClient.Name = "numericUpDownMaxClient";
            this.numericUpDownMaxClient.Size = new System.Drawing.Size(76, 20);
            this.numericUpDownMaxClient.TabIndex = 1;
            this.numericUpDownMaxClient.ThousandsSeparator = true;
            this.numericUpDownMaxClient.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownMaxApp
            // 
            this.numericUpDownMaxApp.Location = new System.Drawing.Point(292, 152);
            this.numericUpDownMaxApp.Maximum = new System.Decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownMaxApp.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaxApp.Name = "numericUpDownMaxApp";
            this.numericUpDownMaxApp.Size = new System.Drawing.Size(76, 20);
            this.numericUpDownMaxApp.TabIndex = 2;
            this.numericUpDownMaxApp.ThousandsSeparator = true;
            this.numericUpDownMaxApp.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelMaxAppResult
            // 
            this.labelMaxAppResult.BackColor = System.Drawing.Color.Transparent;
            this.labelMaxAppResult.Location = new System.Drawing.Point(36, 152);
            this.labelMaxAppResult.Name = "labelMaxAppResult";
            this.labelMaxAppResult.Size = new System.Drawing.Size(252, 32);
            this.labelMaxAppResult.TabIndex = 58;
            this.labelMaxAppResult.Text = "Nombre maximal de résultats affichés suite à une recherche de rendez-vous :";
            // 
            // labelMaxClientResult
            // 
            this.labelMaxClientResult.BackColor = System.Drawing.Color.Transparent;
            this.labelMaxClientResult.Location = new System.Drawing.Point(36, 108);
            this.labelMaxClientResult.Name = "labelMaxClientResult";
            this.labelMaxClientResult.Size = new System.Drawing.Size(252, 32);
            this.labelMaxClientResult.TabIndex = 57;
            this.labelMaxClientResult.Text = "Nombre maximal de résultats affichés suite à une recherche de clients :";
            // 
            // groupBoxLine1
            // 
            this.groupBoxLine1.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxLine1.Location = new System.Drawing.Point(88, 84);
            this.groupBoxLine1.Name = "groupBoxLine1";
            this.groupBoxLine1.Size = new System.Drawing.Size(328, 8);
            this.groupBoxLine1.TabIndex = 71;
            this.groupBoxLine1.TabStop = false;
            // 
            // ultraTabPageControlAdmin
            // 
            this.ultraTabPageControlAdmin.Controls.Add(this.labelNoteGestionClient);
            this.ultraTabPageControlAdmin.Controls.Add(this.textBoxEnterpriseName);
            this.ultraTabPageControlAdmin.Controls.Add(this.labelEnterpriseName);
            this.ultraTabPageControlAdmin.Controls.Add(this.checkBoxAutoGetClientCode);
            this.ultraTabPageControlAdmin.Controls.Add(this.checkBoxApplySecurity);
            this.ultraTabPageControlAdmin.Controls.Add(this.labelApplySecurity);
            this.ultraTabPageControlAdmin.Controls.Add(this.labelManageClientTitle);
            this.ultraTabPageControlAdmin.Controls.Add(this.groupBoxLine3);
            this.ultraTabPageControlAdmin.Controls.Add(this.labelSecurityTitle);
            this.ultraTabPageControlAdmin.Controls.Add(this.groupBoxLine4);
            this.ultraTabPageControlAdmin.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControlAdmin.Name = "ultraTabPageControlAdmin";
            this.ultraTabPageControlAdmin.Size = new System.Drawing.Size(426, 372);
            // 
            // labelNoteGestionClient
            // 
            this.labelNoteGestionClient.BackColor = System.Drawing.Color.Transparent;
            this.labelNoteGestionClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
            this.labelNoteGestionClient.Location = new System.Drawing.Point(52, 108);
            this.labelNoteGestionClient.Name = "labelNoteGestionClient";
            this.labelNoteGestionClient.Size = new System.Drawing.Size(344, 28);
            this.labelNoteGestionClient.TabIndex = 97;
            this.labelNoteGestionClient.Text = "Note : Une fois que des clients existent dans le système, il est impossible de cha" +
                "nger cette option.";
            // 
            // textBoxEnterpriseName
            // 
            this.textBoxEnterpriseName.Location = new System.Drawing.Point(140, 18);
            this.textBoxEnterpriseName.Name = "textBoxEnterpriseName";
            this.textBoxEnterpriseName.Size = new System.Drawing.Size(276, 20);
            this.textBoxEnterpriseName.TabIndex = 8;
            this.textBoxEnterpriseName.Text = "";
            // 
            // labelEnterpriseName
            // 
            this.labelEnterpriseName.BackColor = System.Drawing.Color.Transparent;
            this.labelEnterpriseName.Location = new System.Drawing.Point(12, 20);
            this.labelEnterpriseName.Name = "labelEnterpriseName";
            this.labelEnterpriseName.Size = new System.Drawing.Size(124, 28);
            this.labelEnterpriseName.TabIndex = 80;
            this.labelEnterpriseName.Text = "Nom de l\'entreprise :";
            // 
            // checkBoxAutoGetClientCode
            // 
            this.checkBoxAutoGetClientCode.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAutoGetClientCode.Location = new System.Drawing.Point(36, 88);
            this.checkBoxAutoGetClientCode.Name = "checkBoxAutoGetClientCode";
            this.checkBoxAutoGetClientCode.Size = new System.Drawing.Size(360, 20);
            this.checkBoxAutoGetClientCode.TabIndex = 9;
            this.checkBoxAutoGetClientCode.Text = "Générer les codes de clients automatiquement. ";
            // 
            // checkBoxApplySecurity
            // 
            this.checkBoxApplySecurity.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxApplySecurity.Location = new System.Drawing.Point(36, 180);
            this.checkBoxApplySecurity.Name = "checkBoxApplySecurity";
            this.checkBoxApplySecurity.Size = new System.Drawing.Size(20, 16);
            this.checkBoxApplySecurity.TabIndex = 10;
            this.checkBoxApplySecurity.Visible = false;
            // 
            // labelApplySecurity
            // 
            this.labelApplySecurity.BackColor = System.Drawing.Color.Transparent;
            this.labelApplySecurity.Location = new System.Drawing.Point(60, 180);
            this.labelApplySecurity.Name = "labelApplySecurity";
            this.labelApplySecurity.Size = new System.Drawing.Size(336, 32);
            this.labelApplySecurity.TabIndex = 76;
            this.labelApplySecurity.Text = "Appliquer la sécurité en permettant la création d\'usagers et de mots de passe pou" +
                "r chacun.";
            this.labelApplySecurity.Visible = false;
            // 
            // labelManageClientTitle
            // 
            this.labelManageClientTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelManageClientTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
            this.labelManageClientTitle.Location = new System.Drawing.Point(12, 60);
            this.labelManageClientTitle.Name = "labelManageClientTitle";
            this.labelManageClientTitle.Size = new System.Drawing.Size(112, 16);
            this.labelManageClientTitle.TabIndex = 72;
            this.labelManageClientTitle.Text = "Gestion des clients";
            // 
            // groupBoxLine3
            // 
            this.groupBoxLine3.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxLine3.Location = new System.Drawing.Point(128, 64);
            this.groupBoxLine3.Name = "groupBoxLine3";
            this.groupBoxLine3.Size = new System.Drawing.Size(288, 8);
            this.groupBoxLine3.TabIndex = 73;
            this.groupBoxLine3.TabStop = false;
            // 
            // labelSecurityTitle
            // 
            this.labelSecurityTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelSecurityTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
            this.labelSecurityTitle.Location = new System.Drawing.Point(12, 152);
            this.labelSecurityTitle.Name = "labelSecurityTitle";
            this.labelSecurityTitle.Size = new System.Drawing.Size(56, 16);
            this.labelSecurityTitle.TabIndex = 74;
            this.labelSecurityTitle.Text = "Sécurité";
            this.labelSecurityTitle.Visible = false;
            // 
            // groupBoxLine4
            // 
            this.groupBoxLine4.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxLine4.Location = new System.Drawing.Point(72, 156);
            this.groupBoxLine4.Name = "groupBoxLine4";
            this.groupBoxLine4.Size = new System.Drawing.Size(344, 8);
            this.groupBoxLine4.TabIndex = 75;
            this.groupBoxLine4.TabStop = false;
            this.groupBoxLine4.Visible = false;
            // 
            // ultraTabControl
            // 
            this.ultraTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControlGeneral);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControlAdmin);
            this.ultraTabControl.Location = new System.Drawing.Point(8, 2);
            this.ultraTabControl.Name = "ultraTabControl";
            this.ultraTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl.Size = new System.Drawing.Size(430, 422);
            this.ultraTabControl.TabIndex = 7;
            ultraTab1.FixedWidth = 120;
            ultraTab1.Key = "generalParameters";
            ultraTab1.TabPage = this.ultraTabPageControlGeneral;
            ultraTab1.Text = "Général";
            ultraTab2.FixedWidth = 120;
            ultraTab2.Key = "adminParameters";
            ultraTab2.TabPage = this.ultraTabPageControlAdmin;
            ultraTab2.Text = "Options système";
            this.ultraTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(426, 396);
            // 
            // comboBoxDefaultCountry
            // 
            this.comboBoxDefaultCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDefaultCountry.Location = new System.Drawing.Point(200, 296);
            this.comboBoxDefaultCountry.Name = "comboBoxDefaultCountry";
            this.comboBoxDefaultCountry.Size = new System.Drawing.Size(168, 21);
            this.comboBoxDefaultCountry.TabIndex = 102;
            this.comboBoxDefaultCountry.SelectedIndexChanged += new System.EventHandler(this.comboBoxDefaultCountry_SelectedIndexChanged);
            // 
            // labelDefaultCountry
            // 
            this.labelDefaultCountry.BackColor = System.Drawing.Color.Transparent;
            this.labelDefaultCountry.Location = new System.Drawing.Point(36, 296);
            this.labelDefaultCountry.Name = "labelDefaultCountry";
            this.labelDefaultCountry.Size = new System.Drawing.Size(156, 20);
            this.labelDefaultCountry.TabIndex = 103;
            this.labelDefaultCountry.Text = "Pays par défaut :";
            // 
            // OptionsForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(446, 461);
            this.Controls.Add(this.ultraTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.ultraTabPageControlGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxApp)).EndInit();
            this.ultraTabPageControlAdmin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).EndInit();
            this.ultraTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose and only when it
            // exists. The base Dispose still runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills the country list. Tag is set to "inCreation" while the DataSource is bound,
        /// because binding raises SelectedIndexChanged and the handler skips any call while Tag is
        /// not null. Tag is cleared afterwards so later picks by the user or by code reload the
        /// provinces.
        /// </summary>
        private void ImportCountries()
        {
            // The returned list becomes the DataSource directly, so the combo box items follow its
            // order.
            this.countries = new Countries();
            this.comboBoxDefaultCountry.Tag = "inCreation";
            this.comboBoxDefaultCountry.DataSource = this.countries.ListCountries;
            // ValueMember is CodeCountry. So SelectedValue in SetCurrentOptions matches saved
            // country codes, and the handler passes that same code to HaveProvinces and Provinces.
            this.comboBoxDefaultCountry.DisplayMember = "CountryName";
            this.comboBoxDefaultCountry.ValueMember = "CodeCountry";
            // Left unselected, so selecting the saved country always changes the index and loads its
            // provinces.
            this.comboBoxDefaultCountry.SelectedIndex = -1;
            this.comboBoxDefaultCountry.Tag = null;
        }

        /// <summary>
        /// Rebinds the province list for one country. SelectedIndex = 0 needs at least one
        /// province. The only caller reaches this after HaveProvinces returned true.
        /// </summary>
        private void ImportProvinces(string codeCountry)
        {
            // A new Provinces is built for each country change. The previous list is simply
            // replaced as DataSource.
            this.provinces = new Provinces(codeCountry);
            this.comboBoxDefaultProvince.DataSource = this.provinces.ListProvinces;
            this.comboBoxDefaultProvince.DisplayMember = "NomProvince";
            // Province values are CodeProvince, the same code SetCurrentOptions selects and
            // SaveParameters stores.
            this.comboBoxDefaultProvince.ValueMember = "CodeProvince";
            // The first province is preselected. When a saved province code follows in
            // SetCurrentOptions, it overrides this choice.
            this.comboBoxDefaultProvince.SelectedIndex = 0;
        }

        /// <summary>
        /// Places both buttons under the tab control. That control spans y 2 to 424, the buttons
        /// sit at y 431 with a height of 24, and the client area is 461 high.
        /// </summary>
        private void CreateButtons()
        {
            // buttonOK 
            buttonOK = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
            buttonOK.Name = "buttonOK";
            buttonOK.Location = new System.Drawing.Point(224, 431);
            buttonOK.Width = 100;
            buttonOK.Height = 24;
            buttonOK.TabIndex = 11;
            buttonOK.Text = "OK";
            // Enter in the dialog clicks OK, which saves.
            this.AcceptButton = this.buttonOK;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);

            // buttonCancel                          
            this.buttonCancel = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Location = new System.Drawing.Point(336, 431);
            this.buttonCancel.Width = 100;
            this.buttonCancel.Height = 24;
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "Annuler";
            // Escape in the dialog clicks Cancel.
            this.CancelButton = this.buttonCancel;

            // The buttons belong to the form itself, not to a tab page, so they stay visible on
            // both tabs.
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.buttonOK, this.buttonCancel });
        }

        /// <summary>
        /// Replaces every caption with text from the dictionary file named after this form's full
        /// type name. It runs last so it overrides the designer's default captions.
        /// </summary>
        private void SetLanguage()
        {
            // The key is the full type name, Jalterio.Meltetec.OptionsForm, so renaming or moving
            // the class changes which dictionary is loaded.
            dic = new Jalterio.Meltetec.Win.Utils.TextDictionary(this.GetType().FullName);
            dic.LoadFromFile();

            // Each caption is looked up by a fixed key. Most keys equal the control name, but the
            // title uses "OptionsForm" and the tabs use "ultraTabGeneral" and "ultraTabSysteme".
            this.Text = (string)this.dic.Definitions[("OptionsForm")];
            this.labelDefaultProvince.Text = (string)this.dic.Definitions[("labelDefaultProvince")];
            this.labelDefaultValuesTitle.Text = (string)this.dic.Definitions[("labelDefaultValuesTitle")];
            this.labelOnLoadTitle.Text = (string)this.dic.Definitions[("labelOnLoadTitle")];
            this.labelMaxAppResult.Text = (string)this.dic.Definitions[("labelMaxAppResult")];
            this.labelSearchTitle.Text = (string)this.dic.Definitions[("labelSearchTitle")];
            this.labelNoteGestionClient.Text = (string)this.dic.Definitions[("labelNoteGestionClient")];
            this.labelManageClientTitle.Text = (string)this.dic.Definitions[("labelManageClientTitle")];
            this.labelApplySecurity.Text = (string)this.dic.Definitions[("labelApplySecurity")];
            this.labelSecurityTitle.Text = (string)this.dic.Definitions[("labelSecurityTitle")];
            this.radioButtonNextSchedule.Text = (string)this.dic.Definitions[("radioButtonNextSchedule")];
            this.labelDefaultRegionCode.Text = (string)this.dic.Definitions[("labelDefaultRegionCode")];
            this.radioButtonNextDay.Text = (string)this.dic.Definitions[("radioButtonNextDay")];
            this.checkBoxAlertOnLoad.Text = (string)this.dic.Definitions[("checkBoxAlertOnLoad")];
            this.labelManageSchedule.Text = (string)this.dic.Definitions[("labelManageSchedule")];
            this.labelEnterpriseName.Text = (string)this.dic.Definitions[("labelEnterpriseName")];
            this.checkBoxAutoGetClientCode.Text = (string)this.dic.Definitions[("checkBoxAutoGetClientCode")];
            this.labelMaxClientResult.Text = (string)this.dic.Definitions[("labelMaxClientResult")];
            // Tab captions are set through the page's Tab object, because the page control itself
            // shows no caption.
            this.ultraTabPageControlGeneral.Tab.Text = (string)this.dic.Definitions[("ultraTabGeneral")];
            this.ultraTabPageControlAdmin.Tab.Text = (string)this.dic.Definitions[("ultraTabSysteme")];
            // In the dictionary text, "_" marks the access-key letter. It becomes "&" for the
            // WinForms mnemonic, so for example "_OK" shows as OK with an underlined O.
            this.buttonOK.Text = ((string)this.dic.Definitions[("buttonOK")]).Replace("_", "&");
            this.buttonCancel.Text = ((string)this.dic.Definitions[("buttonCancel")]).Replace("_", "&");
            this.labelDefaultCountry.Text = (string)this.dic.Definitions[("labelDefaultCountry")];
        }

        /// <summary>
        /// Loads the dialog from the session copies of the user and system parameters. Only group 1
        /// gets the system options filled in and the admin tab enabled. For other users that tab
        /// stays disabled and keeps its designer defaults.
        /// </summary>
        private void SetCurrentOptions()
        {
            UserParameters actualUserParam;

            // Read before the group check, because the user values below are filled in for every
            // group.
            actualUserParam = (UserParameters)Jalterio.Meltetec.Win.Utils.Session.getItem("UserParameters");

            // Group 1 is the only group allowed to see and change the system options.
            if ( ((User)Jalterio.Meltetec.Win.Utils.Session.getItem("User")).CodeUserGroup == 1)
            {
                SystemParameters actualSysParam;
                // Read only inside the group 1 branch, so other users never touch the system
                // parameters here.
                actualSysParam = (SystemParameters)Jalterio.Meltetec.Win.Utils.Session.getItem("SystemParameters");
                this.textBoxEnterpriseName.Text = actualSysParam.EnterpriseName;
                this.checkBoxAutoGetClientCode.Checked = actualSysParam.AutoGetClientCode;
                this.checkBoxApplySecurity.Checked = actualSysParam.ApplySecurity;

                // Automatic client codes can only be switched while no client exists. Once clients
                // exist, the checkbox keeps its stored value and is read-only.
                if (ClientManager.GetAllClients().Tables[0].Rows.Count == 0)
                {
                    this.checkBoxAutoGetClientCode.Enabled = true;
                }
                else
                {
                    this.checkBoxAutoGetClientCode.Enabled = false;
                }

                this.ultraTabPageControlAdmin.Enabled = true;
            }
            else
            {
                this.ultraTabPageControlAdmin.Enabled = false;
            }

            // User settings are filled in for every group. Only the admin tab depends on the
            // group.
            this.checkBoxAlertOnLoad.Checked = actualUserParam.AlertOnLoad;
            // NumericUpDown throws if Value falls outside Minimum..Maximum, so a stored count must
            // be within 1..10000.
            this.numericUpDownMaxClient.Value = actualUserParam.MaxClientResults;
            this.numericUpDownMaxApp.Value = actualUserParam.MaxAppResults;

            // Both radio buttons sit on the same tab page, so checking one clears the other. After
            // this step exactly one of the two is checked.
            if (actualUserParam.NextByDay == true)
            {
                this.radioButtonNextDay.Checked = true;
            }
            else
            {
                this.radioButtonNextSchedule.Checked = true;
            }
            
            // This selection raises SelectedIndexChanged, which reloads the provinces for this
            // country. The saved province can therefore only be chosen after this line.
            this.comboBoxDefaultCountry.SelectedValue = actualUserParam.DefaultCountryCode;
            // The region code is written as stored. The KeyPress filter only governs typing, not
            // values set in code.
            this.textBoxDefaultRegionCode.Text = actualUserParam.DefaultRegionalCode;

            // A null province code means the country had no provinces. The box is left as the
            // country handler set it.
            if (actualUserParam.DefaultProvinceCode != null)
            {
                this.comboBoxDefaultProvince.SelectedValue = actualUserParam.DefaultProvinceCode;
            }

        }

        /// <summary>
        /// Writes the parameters, inserting a row when none exists yet and editing it otherwise.
        /// System parameters are written only for group 1, matching the tab that SetCurrentOptions
        /// enables.
        /// </summary>
        private void SaveParameters()
        {
            // The user is read from the session each time, so the group check here follows the
            // same session user that SetCurrentOptions used.
            if (((User)Jalterio.Meltetec.Win.Utils.Session.getItem("User")).CodeUserGroup == 1)
            {
                // A null result means no system row exists yet. It then gets inserted rather than
                // edited, as with the user row below.
                if (SystemParametersManager.GetSystemParameters() == null)
                {
                    SystemParametersManager.AddSystemParameters(this.textBoxEnterpriseName.Text, 
                                                                this.checkBoxAutoGetClientCode.Checked, 
                                                                this.checkBoxApplySecurity.Checked);
                }
                else
                {
                    SystemParametersManager.EditSystemParameters(this.textBoxEnterpriseName.Text, 
                                                                this.checkBoxAutoGetClientCode.Checked, 
                                                                this.checkBoxApplySecurity.Checked);
                }
            }

            // Whether to add or edit is decided per user code. So the first save for a user
            // inserts that user's row, and every later save edits it.
            if (UserParametersManager.GetUserParameters(((User)Jalterio.Meltetec.Win.Utils.Session.getItem("User")).CodeUser) == null)
            {
                UserParametersManager.AddUserParameters(((User)Jalterio.Meltetec.Win.Utils.Session.getItem("User")).CodeUser,
                                                        this.textBoxDefaultRegionCode.Text,
                                                        this.comboBoxDefaultCountry.SelectedValue.ToString(),
                                                        this.comboBoxDefaultProvince.SelectedValue == null ? null : this.comboBoxDefaultProvince.SelectedValue.ToString(),
                                                        Convert.ToInt32(this.numericUpDownMaxClient.Value),
                                                        Convert.ToInt32(this.numericUpDownMaxApp.Value),
                                                        this.radioButtonNextDay.Checked,
                                                        this.checkBoxAlertOnLoad.Checked);
            }
            else
            {
                UserParametersManager.EditUserParameters(((User)Jalterio.Meltetec.Win.Utils.Session.getItem("User")).CodeUser,
                                                        this.textBoxDefaultRegionCode.Text,
                                                        this.comboBoxDefaultCountry.SelectedValue.ToString(),
                                                        this.comboBoxDefaultProvince.SelectedValue == null ? null : this.comboBoxDefaultProvince.SelectedValue.ToString(),
                                                        Convert.ToInt32(this.numericUpDownMaxClient.Value),
                                                        Convert.ToInt32(this.numericUpDownMaxApp.Value),
                                                        this.radioButtonNextDay.Checked,
                                                        this.checkBoxAlertOnLoad.Checked);
            }

            // The session copies are reloaded from storage after saving, so the rest of the
            // program reads the values just written rather than the ones cached at login.
            Jalterio.Meltetec.Win.Utils.Session.setItem("SystemParameters", SystemParametersManager.GetSystemParameters());
            // Reads the user row back by the same CodeUser used to save it.
            Jalterio.Meltetec.Win.Utils.Session.setItem("UserParameters",  UserParametersManager.GetUserParameters(((User)Jalterio.Meltetec.Win.Utils.Session.getItem("User")).CodeUser));
        }

        #region Controls Event Handlers

        /// <summary>
        /// Saves and then closes. The Cancel button and Escape have no save path, so closing that
        /// way leaves the stored parameters unchanged.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Saving comes before Close, so by the time the form closes the session already holds
            // the new values.
            this.SaveParameters();
            this.Close();
        }

        /// <summary>
        /// Filters keys for the area code box, which is capped at 3 characters by MaxLength. Digits
        /// and control keys such as Backspace pass through. The ordinary space is rejected by the
        /// last clause even though it is a space separator. Any other character is swallowed by
        /// setting Handled.
        /// </summary>
        private void textBoxDefaultRegionCode_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Worked cases: 'a' is not a digit and its category is LowercaseLetter, so the first
            // part is true and the key is swallowed. Backspace has category Control, so it passes.
            // A no-break space (U+00A0) is a SpaceSeparator other than ' ', so it passes. The
            // ordinary ' ' is caught by the last clause.
            if (!char.IsDigit(e.KeyChar) &&
                (char.GetUnicodeCategory(e.KeyChar)).ToString().ToUpper() != "SPACESEPARATOR" &&
                (char.GetUnicodeCategory(e.KeyChar)).ToString().ToUpper() != "CONTROL" ||
                e.KeyChar == ' ')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs only when Tag is null, so it does nothing during the first binding in
        /// ImportCountries. Selecting the saved country in SetCurrentOptions does run it, which
        /// rebuilds the province list.
        /// </summary>
        private void comboBoxDefaultCountry_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.comboBoxDefaultCountry.Tag == null)
            {
                // A fresh Countries is built just to ask HaveProvinces, replacing the instance
                // that ImportCountries created.
                countries = new Countries();
                // Uses the new SelectedValue, a CodeCountry because ValueMember is set. For
                // example, choosing a country with provinces enables the box and loads its first
                // province, while choosing one without empties and disables it.
                if (countries.HaveProvinces(this.comboBoxDefaultCountry.SelectedValue.ToString()) == true)
                {
                    // The DataSource is dropped first because Items cannot be cleared while the
                    // combo box is bound.
                    this.comboBoxDefaultProvince.DataSource = null;
                    this.comboBoxDefaultProvince.Items.Clear();
                    // Enabled again here because an earlier pick of a country without provinces
                    // may have disabled it.
                    this.comboBoxDefaultProvince.Enabled = true;

                    ImportProvinces(this.comboBoxDefaultCountry.SelectedValue.ToString());
                }
                else
                {
                    // For a country without provinces, the province box is left empty and
                    // disabled. SelectedValue is then null, and SaveParameters stores a null
                    // province code.
                    this.comboBoxDefaultProvince.DataSource = null;
                    // With no DataSource and index -1, the province box has no selection, and a
                    // later save records no province for this country.
                    this.comboBoxDefaultProvince.SelectedIndex = -1;
                    this.comboBoxDefaultProvince.Enabled = false;
                }
            }
        }


        #endregion
    }
}
