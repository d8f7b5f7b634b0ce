/*
 * Builds a fixed-size, three-tab about dialog whose content depends on two session values: the
 * language code and a demo flag. The constructor first derives the conditions file name from the
 * language and then builds the designer controls. It then loads a text dictionary keyed by the
 * form's type name, fills the link text, hooks the paint and click handlers, adds the OK button,
 * fills the licence and conditions tabs, and finally localizes every caption. setLanguage has to
 * run last, because it writes into tabs and the OK button that earlier steps create.
 */
using Jalterio.Meltetec.Win.Utils;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Diagnostics;
using Jalterio.Meltetec.Win.Utils.PinkieControls;

namespace Jalterio.Meltetec
{
	/// <summary>
	/// Summary description for AboutMeltetecForm.
	/// </summary>
	public class AboutMeltetecForm : System.Windows.Forms.Form
	{
        private System.ComponentModel.Container components = null;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlLicenceInfo;
        private System.Windows.Forms.Label labelLicence;
        private System.Windows.Forms.Label labelLicenceValue;
        private System.Windows.Forms.Label labelLimitation;
        private System.Windows.Forms.RichTextBox richTextBoxInfoLimitation;
        private System.Windows.Forms.RichTextBox richTextBoxInfoCondition;
        private System.Windows.Forms.Label labelCondition;
        private ButtonXP buttonOK;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlTermes;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlAPropos;        
        private System.Windows.Forms.PictureBox pictureBoxSplash;
        private System.Windows.Forms.LinkLabel linkLabelJalterio;
        private ImagesContainer imgContainer;
        private TextDictionary dic;
        string PathConditions;

        #region Constructor

        public AboutMeltetecForm()
		{
			//
			// Required for Windows Form Designer support
			//
            imgContainer = new ImagesContainer();
            // Lowercases the language code, so "EN" gives "Licenceen.txt". The path is relative,
            // so it resolves against the process's current directory, and setConditionInfo reads
            // it later.
            this.PathConditions = "Licence" + ((string)Session.getItem("CodeLangue")).ToLower() + ".txt";
			InitializeComponent();
            // Only the exact code "EN" swaps the splash image. Any other code keeps the image
            // loaded from the form's resources in InitializeComponent.
            if ((string)Session.getItem("CodeLangue") == "EN")
            {
                this.pictureBoxSplash.Image = imgContainer.ImageSplashAnglais.Image;
            }
            // Every later dic.Definitions lookup depends on LoadFromFile having run here, so
            // nothing that reads the dictionary may move above these two lines.
            dic = new TextDictionary(GetType().FullName);
            dic.LoadFromFile();

            // The demo flag is unboxed directly, so the session must store it as a bool. It
            // chooses between the evaluation and regular link captions.
            if ((Boolean)Session.getItem("Demo"))
            {
                this.linkLabelJalterio.Text = (string)dic.Definitions["linkLabelJalterioEval"];
            }
            else
            {
                this.linkLabelJalterio.Text = (string)dic.Definitions["linkLabelJalterio"];
            }

			//
			// Event
			//
            this.pictureBoxSplash.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSplash_Paint);
            this.linkLabelJalterio.Click += new System.EventHandler(this.linkLabelJalterio_Click);

            // Draw buttons
            this.createButtons();
            this.setLicenceInfo();
            this.setConditionInfo();
            this.setLanguage();
        }

        #endregion

        private void setLanguage()
        {
            this.Text = (string)dic.Definitions["AboutMeltetecForm"];

            //Button
            this.buttonOK.Text = (string)dic.Definitions["buttonOK"];
            
            //APropos
            this.labelLimitation.Text = (string)dic.Definitions["labelLimitation"];
            this.labelLicence.Text = (string)dic.Definitions["labelLicence"];
            this.labelCondition.Text = (string)dic.Definitions["labelCondition"];
            
            //Tab Name
            this.ultraTabControl.Tabs[0].Text = (string)dic.Definitions["ultraTabAPropos"];
            this.ultraTabControl.Tabs[1].Text = (string)dic.Definitions["ultraTabLicence"];
            this.ultraTabControl.Tabs[2].Text = (string)dic.Definitions["ultraTabCondition"];
        }

		#region Button
        /// <summary>
        /// The button is built in code and added to the form itself, not to a tab page, so it stays
        /// visible on every tab.
        /// </summary>
        private void createButtons()
		{
			// OK
			this.buttonOK = new ButtonXP();
            this.buttonOK.Name = "buttonOK";
			this.buttonOK.Location = new System.Drawing.Point(393, 335);
			this.buttonOK.Text = "OK";
			this.buttonOK.Size = new System.Drawing.Size(100,24);			
			// As the CancelButton, the OK button and the Escape key close the dialog with
			// DialogResult.Cancel when it is shown modally.
			this.CancelButton = this.buttonOK;
			this.Controls.Add(this.buttonOK);			
		}
		#endregion
        
        #region Event
        private void setLicenceInfo()
        {
            string textLimittation;
            if (Convert.ToBoolean(Session.getItem("Demo")))
            {
                this.labelLicenceValue.Text = (string)dic.Definitions["EvaluationVersion"];
                // Each entry is prefixed with "- ", and literal "/n" sequences in the dictionary
                // text become real line breaks. The printing entry gets no replacement, so it
                // closes the list.
                textLimittation = "- " + ((string)dic.Definitions["EvalMaxUser"]).Replace("/n", "\n") + "- " + ((string)dic.Definitions["EvalMaxSpec"]).Replace("/n", "\n") + "- " + ((string)dic.Definitions["EvalMaxClient"]).Replace("/n", "\n") + "- " + ((string)dic.Definitions["EvalMaxApp"]).Replace("/n", "\n") + "- " + (string)dic.Definitions["EvalDisablePrinting"];
                this.richTextBoxInfoLimitation.Text = textLimittation;
            }
            else
            {
                // The licence count must be stored as a boxed int. A count of 1 picks the singular
                // "user" text, and any other count, for example 5, picks "users", giving "5 "
                // followed by that text.
                int nb = (int)Session.getItem("UserCountLicence");
                this.labelLicenceValue.Text = nb + " " + (nb == 1 ? (string)dic.Definitions["user"] : (string)dic.Definitions["users"]);
                this.richTextBoxInfoLimitation.Text = (string)dic.Definitions["NoLimitation"];
            }
        }

        private void setConditionInfo()
        {
            // When the conditions file is absent, the conditions box keeps the empty text set by
            // the designer.
            if (File.Exists(this.PathConditions))
            {
                // Encoding.Default decodes the file with the system's ANSI code page rather than
                // UTF-8.
                StreamReader objReader = new StreamReader(this.PathConditions, System.Text.Encoding.Default);
                this.richTextBoxInfoCondition.Text = objReader.ReadToEnd();
            }
        }
        #endregion 

        private void pictureBoxSplash_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            string version = "";
            if ((Boolean)Session.getItem("Demo"))
            {
                version = (string)dic.Definitions["VersionEval"];
            }
            else
            {
                version = (string)dic.Definitions["Version"];
            }
            // Draws the version prefix followed by the assembly's product version at (6, 232) in
            // the picture box's coordinates. This runs on every repaint, so the caption survives
            // redraws.
            e.Graphics.DrawString(version + Application.ProductVersion, new Font("Verdana", 8, FontStyle.Bold), new SolidBrush(Color.Black), 6, 232);           
        }

        #region Methods
        private void linkLabelJalterio_Click(object sender, System.EventArgs e)
        {
            // The demo flag selects the store page, with the lowercased language code appended as
            // a query value. Otherwise it opens the home page; both go through the shell's default
            // URL handler.
            if ((Boolean)Session.getItem("Demo"))
            {
                Process.Start("http://www.vendor.example/store/index.php?main_page=product_info&products_id=1&language=" + Session.getItem("CodeLangue").ToString().ToLower());
            }
            else
            {
                Process.Start("http://www.vendor.example");
            }
        }
        #endregion 
	
        #region Windows Form Designer generated code
		/// <summary>
        /// This method is required for Windows Form Designer support.
        /// Do not change the contents of this method with the code editor.
		/// </summary>

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutMeltetecForm));
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTabAPropos = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTabLicence = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTabCondition = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControlAPropos = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pictureBoxSplash = new System.Windows.Forms.PictureBox();
            this.ultraTabPageControlLicenceInfo = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.richTextBoxInfoLimitation = new System.Windows.Forms.RichTextBox();
            this.labelLimitation = new System.Windows.Forms.Label();
            this.labelLicenceValue = new System.Windows.Forms.Label();
            this.labelLicence = new System.Windows.Forms.Label();
            this.ultraTabPageControlTermes = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.labelCondition = new System.Windows.Forms.Label();
            this.richTextBoxInfoCondition = new System.Windows.Forms.RichTextBox();
            this.ultraTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.linkLabelJalterio = new System.Windows.Forms.LinkLabel();
            this.ultraTabPageControlAPropos.SuspendLayout();
            this.ultraTabPageControlLicenceInfo.SuspendLayout();
            this.ultraTabPageControlTermes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).BeginInit();
            this.ultraTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControlAPropos
            // 
            this.ultraTabPageControlAPropos.Controls.Add(this.pictureBoxSplash);
            this.ultraTabPageControlAPropos.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControlAPropos.Name = "ultraTabPageControlAPropos";
            this.ultraTabPageControlAPropos.Size = new System.Drawing.Size(482, 296);
            // 
            // pictureBoxSplash
            // 
            this.pictureBoxSplash.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSplash.Image")));
            this.pictureBoxSplash.Location = new System.Drawing.Point(6, 6);
            this.pictureBoxSplash.Name = "pictureBoxSplash";
            this.pictureBoxSplash.Size = new System.Drawing.Size(473, 286);
            this.pictureBoxSplash.TabIndex = 1;
            this.pictureBoxSplash.TabStop = false;
            // 
            // ultraTabPageControlLicenceInfo
            // 
            this.ultraTabPageControlLicenceInfo.Controls.Add(this.richTextBoxInfoLimitation);
            this.ultraTabPageControlLicenceInfo.Controls.Add(this.labelLimitation);
            this.ultraTabPageControlLicenceInfo.Controls.Add(this.labelLicenceValue);
            this.ultraTabPageControlLicenceInfo.Controls.Add(this.labelLicence);
            this.ultraTabPageControlLicenceInfo.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControlLicenceInfo.Name = "ultraTabPageControlLicenceInfo";
            this.ultraTabPageControlLicenceInfo.Size = new System.Drawing.Size(482, 296);
            // 
            // richTextBoxInfoLimitation
            // 
            this.richTextBoxInfoLimitation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.richTextBoxInfoLimitation.Location = new System.Drawing.Point(16, 64);
            this.richTextBoxInfoLimitation.Name = "richTextBoxInfoLimitation";
            this.richTextBoxInfoLimitation.ReadOnly = true;
            this.richTextBoxInfoLimitation.Size = new System.Drawing.Size(434, 208);
            this.richTextBoxInfoLimitation.TabIndex = 3;
            this.richTextBoxInfoLimitation.Text = "";
            // 
            // labelLimitation
            // 
            this.labelLimitation.BackColor = System.Drawing.Color.Transparent;
            this.labelLimitation.Location = new System.Drawing.Point(16, 44);
            this.labelLimitation.Name = "labelLimitation";
            this.labelLimitation.Size = new System.Drawing.Size(212, 16);
            this.labelLimitation.TabIndex = 2;
            this.labelLimitation.Text = "Les limitations suivantes s\'appliquent :";
            // 
            // labelLicenceValue
            // 
            this.labelLicenceValue.BackColor = System.Drawing.Color.Transparent;
            this.labelLicenceValue.Location = new System.Drawing.Point(80, 16);
            this.labelLicenceValue.Name = "labelLicenceValue";
            this.labelLicenceValue.Size = new System.Drawing.Size(308, 16);
            this.labelLicenceValue.TabIndex = 1;
            // 
            // labelLicence
            // 
            this.labelLicence.BackColor = System.Drawing.Color.Transparent;
            this.labelLicence.Location = new System.Drawing.Point(16, 16);
            this.labelLicence.Name = "labelLicence";
            this.labelLicence.Size = new System.Drawing.Size(64, 16);
            this.labelLicence.TabIndex = 0;
            this.labelLicence.Text = "Licence :";
            // 
            // ultraTabPageControlTermes
            // 
            this.ultraTabPageControlTermes.Controls.Add(this.labelCondition);
            this.ultraTabPageControlTermes.Controls.Add(this.richTextBoxInfoCondition);
            this.ultraTabPageControlTermes.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControlTermes.Name = "ultraTabPageControlTermes";
            this.ultraTabPageControlTermes.Size = new System.Drawing.Size(482, 296);
            // 
            // labelCondition
            // 
            this.labelCondition.BackColor = System.Drawing.Color.Transparent;
            this.labelCondition.Location = new System.Drawing.Point(16, 16);
            this.labelCondition.Name = "labelCondition";
            this.labelCondition.Size = new System.Drawing.Size(240, 16);
            this.labelCondition.TabIndex = 5;
            this.labelCondition.Text = "Termes et conditions d\'utilisation de Meltetec :";
            // 
            // richTextBoxInfoCondition
            // 
            this.richTextBoxInfoCondition.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.richTextBoxInfoCondition.Location = new System.Drawing.Point(16, 44);
            this.richTextBoxInfoCondition.Name = "richTextBoxInfoCondition";
            this.richTextBoxInfoCondition.ReadOnly = true;
            this.richTextBoxInfoCondition.Size = new System.Drawing.Size(434, 228);
            this.richTextBoxInfoCondition.TabIndex = 4;
            this.richTextBoxInfoCondition.Text = "";
            // 
            // ultraTabControl
            // 
            this.ultraTabControl.Controls.Add(this.ultraTabSharedControlsPage);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControlLicenceInfo);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControlTermes);
            this.ultraTabControl.Controls.Add(this.ultraTabPageControlAPropos);
            this.ultraTabControl.Location = new System.Drawing.Point(8, 8);
            this.ultraTabControl.Name = "ultraTabControl";
            this.ultraTabControl.SharedControlsPage = this.ultraTabSharedControlsPage;
            this.ultraTabControl.Size = new System.Drawing.Size(486, 322);
            this.ultraTabControl.TabIndex = 0;
            ultraTabAPropos.FixedWidth = 130;
            ultraTabAPropos.Key = "APropos";
            ultraTabAPropos.TabPage = this.ultraTabPageControlAPropos;
            ultraTabAPropos.Text = "À propos";
            ultraTabLicence.FixedWidth = 130;
            ultraTabLicence.Key = "LicenceInfo";
            ultraTabLicence.TabPage = this.ultraTabPageControlLicenceInfo;
            ultraTabLicence.Text = "Licence";
            ultraTabCondition.FixedWidth = 130;
            ultraTabCondition.Key = "Condition";
            ultraTabCondition.TabPage = this.ultraTabPageControlTermes;
            ultraTabCondition.Text = "Termes et conditions";
            this.ultraTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTabAPropos,
            ultraTabLicence,
            ultraTabCondition});
            // 
            // ultraTabSharedControlsPage
            // 
            this.ultraTabSharedControlsPage.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage.Name = "ultraTabSharedControlsPage";
            this.ultraTabSharedControlsPage.Size = new System.Drawing.Size(482, 296);
            // 
            // linkLabelJalterio
            // 
            this.linkLabelJalterio.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.linkLabelJalterio.Location = new System.Drawing.Point(8, 338);
            this.linkLabelJalterio.Name = "linkLabelJalterio";
            this.linkLabelJalterio.Size = new System.Drawing.Size(320, 20);
            this.linkLabelJalterio.TabIndex = 1;
            this.linkLabelJalterio.TabStop = true;
            this.linkLabelJalterio.Text = "Acheter Meltetec";
            // 
            // AboutMeltetecForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(500, 365);
            this.Controls.Add(this.linkLabelJalterio);
            this.Controls.Add(this.ultraTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutMeltetecForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "À propos";
            this.ultraTabPageControlAPropos.ResumeLayout(false);
            this.ultraTabPageControlLicenceInfo.ResumeLayout(false);
            this.ultraTabPageControlTermes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).EndInit();
            this.ultraTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region Clean up
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is released only on an explicit Dispose, not from
			// finalization.
			if( disposing )
			{
				if( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}
