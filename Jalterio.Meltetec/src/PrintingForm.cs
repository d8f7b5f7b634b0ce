/*
 * Runs a small print dialog around a PrintDocument supplied by the caller, with buttons for page
 * setup, preview, print and close. Window and button captions, notice texts and error messages
 * come from a TextDictionary named after the form's full type name. When the session item "Demo"
 * converts to true, the Print button and the preview toolbar's first button are disabled, and two
 * red notice labels are added above the buttons. All handlers share the pd field. The page setup
 * and print handlers reassign pd from their dialog after OK, so the choices made there carry over
 * to later previews and prints.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using System.Resources;
using Jalterio.Meltetec.Win.Utils;

namespace Jalterio.Meltetec
{
	/// <summary>
	/// Description résumée de PrintingForm.
	/// </summary>
	public class PrintingForm : System.Windows.Forms.Form
    {
        private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP ultraButtonPrint;
        private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP ultraButtonPreview;
        private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP ultraButtonPageSetup;
        
		private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP ultraButtonClose;
		private System.Windows.Forms.Label labelEvaluation;
		private System.Windows.Forms.Label labelWarningEval;

		/// <summary>
		/// Assigned from the constructor argument as the last step of the constructor, after the
		/// demo check.
		/// </summary>
		private System.Drawing.Printing.PrintDocument pd = null;
		private System.ComponentModel.Container components = null;
		#region Initialisations
        private Jalterio.Meltetec.Win.Utils.TextDictionary dic;
		/// <summary>
		/// Constructeur du form d'impression
		/// </summary>
		/// <param name="pd"></param>
		public PrintingForm(PrintDocument pd)
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

            // Must run before disablePrintOption, which reads the notice label texts from dic; dic
            // is only created here.
            SetLanguage();

            // Bloque l'imprimante pour la démo
            if (System.Convert.ToBoolean(Session.getItem("Demo")))
            {
                this.disablePrintOption();
            }
			this.pd = pd;
		}

        private void SetLanguage()
        {
            this.dic = new Jalterio.Meltetec.Win.Utils.TextDictionary(this.GetType().FullName);
            this.dic.LoadFromFile();
            this.Text = (string)this.dic.Definitions["PrintingForm"];
            // An underscore in the dictionary text becomes the WinForms mnemonic marker. For
            // example, "_Print" turns into "&Print", which underlines P and makes Alt+P press the
            // button.
            this.ultraButtonPageSetup.Text = ((string)this.dic.Definitions["ultraButtonPageSetup"]).Replace("_", "&");
            this.ultraButtonPreview.Text = ((string)this.dic.Definitions["ultraButtonPreview"]).Replace("_", "&");
            this.ultraButtonPrint.Text = ((string)this.dic.Definitions["ultraButtonPrint"]).Replace("_", "&");
            this.ultraButtonClose.Text = ((string)this.dic.Definitions["ultraButtonClose"]).Replace("_", "&");
        }

        /// <summary>
        /// Makes room for two 18-pixel labels at y 3 and y 18 by shifting every button 20 pixels
        /// down. The Page setup button moves from 16 to 36, right where the second label ends (18 +
        /// 18). The form grows by 45 pixels to keep the Close button visible.
        /// </summary>
        private void disablePrintOption()
        {
            this.labelEvaluation = new System.Windows.Forms.Label();
            this.labelEvaluation.Name = "labelEvaluation";
            this.labelEvaluation.Size = new System.Drawing.Size(200, 18);
            this.labelEvaluation.Location = new System.Drawing.Point(0, 3);
            this.labelEvaluation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.labelEvaluation.ForeColor = Color.Red;
            this.labelEvaluation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEvaluation.Text = (string)this.dic.Definitions["labelEvaluation"];

            this.labelWarningEval = new System.Windows.Forms.Label();
            this.labelWarningEval.Name = "labelWarningEval";
            this.labelWarningEval.Size = new System.Drawing.Size(200, 18);
            this.labelWarningEval.Location = new System.Drawing.Point(0, 18);
            this.labelWarningEval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.labelWarningEval.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelWarningEval.ForeColor = Color.Red;
            this.labelWarningEval.Text = (string)this.dic.Definitions["labelWarningEval"];
            
            this.ultraButtonPageSetup.Location = new System.Drawing.Point(this.ultraButtonPageSetup.Location.X, this.ultraButtonPageSetup.Location.Y + 20);
            this.ultraButtonPreview.Location = new System.Drawing.Point(this.ultraButtonPreview.Location.X, this.ultraButtonPreview.Location.Y + 20);
            this.ultraButtonPrint.Location = new System.Drawing.Point(this.ultraButtonPreview.Location.X, this.ultraButtonPrint.Location.Y + 20);
            this.ultraButtonClose.Location = new System.Drawing.Point(this.ultraButtonClose.Location.X, this.ultraButtonClose.Location.Y + 20);
            this.Height = this.Height + 45;
            this.ultraButtonPrint.Enabled = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelEvaluation, this.labelWarningEval });
        }
		#endregion

		#region Evenements
		private void ultraButtonPageSetup_Click(object sender, System.EventArgs e)
		{
			// A PrintDialog, not a PageSetupDialog, is used here. Its Document is pd, so the
			// printer settings edited in the dialog act on the shared document.
			PrintDialog printDialogPrinterProperties = new PrintDialog();
			printDialogPrinterProperties.Document = pd;

			if(printDialogPrinterProperties.ShowDialog() == DialogResult.OK)
				pd = printDialogPrinterProperties.Document;
		}

		private void ultraButtonPreview_Click(object sender, System.EventArgs e)
		{
			PrintPreviewDialog printPreviewRM = new PrintPreviewDialog();
			printPreviewRM.FormBorderStyle = FormBorderStyle.Fixed3D;
			printPreviewRM.Document = pd;

			// Bloque l'imprimante pour la démo (Mono place la barre d'outils en premier, .NET en second)
			if (System.Convert.ToBoolean(Session.getItem("Demo")))
				((ToolBar)printPreviewRM.Controls[printPreviewRM.Controls[0] is ToolBar ? 0 : 1]).Buttons[0].Enabled = false;
			
			// The cursor is reset both on return and in the catch. An InvalidPrinterException from
			// showing the preview is not rethrown; the user sees an information box with the
			// "NoPrinterMsg" text under the "NoPrinter" caption.
			try
			{
				this.Cursor = Cursors.WaitCursor;
				printPreviewRM.ShowDialog();
				this.Cursor = Cursors.Default;
			}
			catch (InvalidPrinterException)
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show((string)this.dic.Definitions["NoPrinterMsg"],
					(string)this.dic.Definitions["NoPrinter"], 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Information);
			}
		}

		private void ultraButtonPrint_Click(object sender, System.EventArgs e)
		{
			PrintDialog printDialogRM = new PrintDialog();
			printDialogRM.Document = pd;
            // The form closes only after OK and a completed Print call; Cancel leaves it open for
            // another try. In demo mode the Print button is disabled, so this handler cannot be
            // reached from it.
            if (printDialogRM.ShowDialog() == DialogResult.OK)
            {
                pd = printDialogRM.Document;
                pd.Print();
                this.Close();
            }

		}

		/// <summary>
		/// The Close button is also the form's CancelButton, so pressing Escape runs this handler
		/// too.
		/// </summary>
		private void ultraButtonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region Code généré par le Concepteur Windows Forms
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(PrintingForm));
			this.ultraButtonPrint = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
            this.ultraButtonPreview =  new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();  
            this.ultraButtonPageSetup = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
            
            this.ultraButtonClose = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();

			this.SuspendLayout();

			this.ultraButtonPrint.BackColor = Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.ultraButtonPrint.DefaultScheme = true;
			this.ultraButtonPrint.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ultraButtonPrint.Hint = "";
			this.ultraButtonPrint.Image = (System.Drawing.Image)(resources.GetObject("ultraButtonPrint.Image"));
			this.ultraButtonPrint.Location = new System.Drawing.Point(16, 88);
            this.ultraButtonPrint.Name = "ultraButtonPrint";
            this.ultraButtonPrint.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.ultraButtonPrint.Size = new System.Drawing.Size(160, 28);
			this.ultraButtonPrint.TabIndex = 3;
			this.ultraButtonPrint.Text = "&Imprimer";
			this.ultraButtonPrint.Click += new System.EventHandler(this.ultraButtonPrint_Click);

			this.ultraButtonPreview.BackColor = Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.ultraButtonPreview.DefaultScheme = true;
			this.ultraButtonPreview.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ultraButtonPreview.Hint = "";
			this.ultraButtonPreview.Image = (System.Drawing.Image)(resources.GetObject("ultraButtonPreview.Image"));
            this.ultraButtonPreview.Location = new System.Drawing.Point(16, 52);
			this.ultraButtonPreview.Name = "ultraButtonPreview";
			this.ultraButtonPreview.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ultraButtonPreview.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.ultraButtonPreview.Size = new System.Drawing.Size(160, 28);
			this.ultraButtonPreview.TabIndex = 2;
			this.ultraButtonPreview.Text = "&Aperçu avant impression";
			this.ultraButtonPreview.Click += new System.EventHandler(this.ultraButtonPreview_Click);

			this.ultraButtonPageSetup.BackColor = Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.ultraButtonPageSetup.DefaultScheme = true;
			this.ultraButtonPageSetup.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ultraButtonPageSetup.Hint = "";
			this.ultraButtonPageSetup.Image = (System.Drawing.Image)(resources.GetObject("ultraButtonPageSetup.Image"));
			this.ultraButtonPageSetup.Location = new System.Drawing.Point(16, 16);
			this.ultraButtonPageSetup.Name = "ultraButtonPageSetup";
            this.ultraButtonPageSetup.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.ultraButtonPageSetup.Size = new System.Drawing.Size(160, 28);
			this.ultraButtonPageSetup.TabIndex = 1;
			this.ultraButtonPageSetup.Text = "&Mise en page";
			this.ultraButtonPageSetup.Click += new System.EventHandler(this.ultraButtonPageSetup_Click);

			this.ultraButtonClose.BackColor = Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.ultraButtonClose.DefaultScheme = true;
			this.ultraButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ultraButtonClose.Hint = "";
			this.ultraButtonClose.Image = (System.Drawing.Image)(resources.GetObject("ultraButtonClose.Image"));
			this.ultraButtonClose.Location = new System.Drawing.Point(16, 124);
			this.ultraButtonClose.Name = "ultraButtonClose";
            this.ultraButtonClose.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.ultraButtonClose.Size = new System.Drawing.Size(160, 28);
			this.ultraButtonClose.TabIndex = 4;
			this.ultraButtonClose.Text = "&Fermer";
			this.ultraButtonClose.Click += new System.EventHandler(this.ultraButtonClose_Click);

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.ultraButtonClose;
			this.ClientSize = new System.Drawing.Size(194, 167);
			this.ControlBox = false;

			this.Controls.Add(this.ultraButtonClose);
			this.Controls.Add(this.ultraButtonPageSetup);
			this.Controls.Add(this.ultraButtonPreview);
			this.Controls.Add(this.ultraButtonPrint);

			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintingForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "  Impression d\'un rapport";

			this.ResumeLayout(false);
			#endregion
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true for an explicit Dispose call; only then are the managed components
			// released.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs in both cases so that the Form base class releases the window and its child
			// controls.
			base.Dispose( disposing );
		}
	}
}
