/*
 * Searches clients by first name, last name, phone with extension, birth date and file code, and
 * lists the matches in a grid that can be printed or opened. OnSearch reads the criteria boxes and
 * the session's UserParameters, asks ClientManager for a DataSet, then cleans each row before it
 * is bound and captioned. Double-clicking a row or pressing the open button loads the full client
 * from the hidden CodeDossier cell and shows it in ClientForm. In return mode, Back copies the
 * selected client into SelectedClient for the caller. SetLanguage must run before any handler or
 * OnSearch, since they all read their texts from dic.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win;

namespace Jalterio.Meltetec
{
	/// <summary>
	/// Summary description for SearchClientForm.
	/// </summary>
	public class SearchClientForm : SearchFrameForm
	{
        /// <summary>
        /// Loaded by SetLanguage, which each constructor calls before OnSearch. Every caption and
        /// message below is read from it by key and cast to string.
        /// </summary>
        private Jalterio.Meltetec.Win.Utils.TextDictionary dic;
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Filled only by cmdBack_Click in return mode. It stays or becomes null when nothing is
        /// selected, the lookup fails, or the chosen client differs from clientReturned.
        /// </summary>
        private Jalterio.Meltetec.BusinessRules.Client selectedClient = null;
        // Précise si la méthode Show du form est appellée depuis l'explorateur ou apuis d'un dossier d'instruction externe (TRUE)
        // ou alors si elle est appellée depuis le Split d'un dossier d'instructions (FALSE)
        private bool returnClient = false;
        /// <summary>
        /// Set only by the third constructor. When it is not null, Back accepts a selection only if
        /// its CodeClient matches this one.
        /// </summary>
        private Jalterio.Meltetec.BusinessRules.Client clientReturned = null;


		/// <summary>
		/// Leaves returnClient false, so Back never fills SelectedClient and ClientForm receives
		/// true.
		/// </summary>
		public SearchClientForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Placeholder title; SetLanguage replaces it with the dictionary text a few lines
            // later.
            userHeader.TitleWindows = "Recherche de clients";
            ultraGridClients.DoubleClick += new EventHandler(cmdOpenClient_Click);
            cmdPrint.Click += new EventHandler(cmdPrint_Click);
            cmdBack.Click += new EventHandler(cmdBack_Click);
            cmdOpenClient.Click += new EventHandler(cmdOpenClient_Click);
            SetLanguage();
		}

        // Utilisé quand la Form est instanciée depuis le Gestionnaire de Dossiers d'Instructions
        public SearchClientForm(string firstName, string lastName, bool returnClient)
		{
			// Same wiring as the default constructor, plus optional names that start a search at
			// once.
			InitializeComponent();
            userHeader.TitleWindows = "Recherche de clients";
            ultraGridClients.DoubleClick += new EventHandler(cmdOpenClient_Click);
            cmdBack.Click += new EventHandler(cmdBack_Click);
            cmdPrint.Click += new EventHandler(cmdPrint_Click);
            cmdOpenClient.Click += new EventHandler(cmdOpenClient_Click);

            this.returnClient = returnClient;
            SetLanguage();
            // The search starts only if at least one trimmed name is non-blank. Both arguments
            // must be non-null, because Trim is called on each.
            if (firstName.Trim() != "" || lastName.Trim() != "")
            {
                txtFirstName.Text = firstName.Trim();
                txtLastName.Text = lastName.Trim();
                OnSearch();
            }
		}

        /// <summary>
        /// A null client gives an empty form and turns off the same-client check in cmdBack_Click.
        /// </summary>
        public SearchClientForm(Jalterio.Meltetec.BusinessRules.Client client, bool returnClient)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            userHeader.TitleWindows = "Recherche de clients";
            ultraGridClients.DoubleClick += new EventHandler(cmdOpenClient_Click);
            cmdBack.Click += new EventHandler(cmdBack_Click);
            cmdPrint.Click += new EventHandler(cmdPrint_Click);
            cmdOpenClient.Click += new EventHandler(cmdOpenClient_Click);
            this.returnClient = returnClient;
            SetLanguage();
            clientReturned = client;
            if (clientReturned != null)
            {
                txtFirstName.Text = clientReturned.FirstName;
                txtLastName.Text = clientReturned.LastName;
                OnSearch();
            }
        }

        /// <summary>
        /// Looks up the full client from the first selected row. The cast requires the CodeDossier
        /// cell's Value to hold a boxed int.
        /// </summary>
        private void cmdBack_Click(object sender, System.EventArgs e)
        {
            // Si le booléen returnClient est à true et qu'il y a un client de sélectionné dans le Grid 
            if (returnClient && ultraGridClients.Selected.Rows.Count > 0)
            {
                // puis on remplit la propriété selectedClient avec le Client sélectionné par l'utilisateur
                selectedClient = ClientManager.GetClient2((int)ultraGridClients.Selected.Rows[0].Cells["CodeDossier"].Value);
                // The comparison applies only when the form was opened with a client.
                if (clientReturned != null)
                {
                    if (selectedClient == null)
                    {
                        // A null lookup shows a warning and leaves selectedClient null.
                        MessageBox.Show((string)dic.Definitions["Concur"], (string)dic.Definitions["Impossible"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if ((clientReturned.CodeClient != selectedClient.CodeClient))
                    {
                        // A different client is rejected: the warning is shown and the selection
                        // is cleared, so SelectedClient returns null.
                        MessageBox.Show((string)dic.Definitions["DifferentClient"], (string)dic.Definitions["NoModified"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        selectedClient = null;
                    }
                }
            }
        }

        /// <summary>
        /// Prints the DataSet that OnSearch bound to the grid, with headers taken from the
        /// dictionary.
        /// </summary>
        private void cmdPrint_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            DataSet ds = (DataSet)ultraGridClients.DataSource;
            SetClientColumnLanguage(ds);
            Printing print = new Printing(ds, (string)dic.Definitions["ClientListTitle"], true, PrintFontSize.Big);
            // The keys are the DataSet column names. The widths 24 + 24 + 19 + 19 + 14 add up to
            // 100.
            print.AddColumn(new PrintingColumn("Nom", (string)dic.Definitions["ClientListLName"], 24, PrintingColumnType.NormalText));
            print.AddColumn(new PrintingColumn("Prénom", (string)dic.Definitions["ClientListFName"], 24, PrintingColumnType.NormalText));
            print.AddColumn(new PrintingColumn("Date de naissance", (string)dic.Definitions["ClientListBirthDate"], 19, PrintingColumnType.Date));
            print.AddColumn(new PrintingColumn("Téléphone", (string)dic.Definitions["ClientListPhone"], 19, PrintingColumnType.NormalText));
            print.AddColumn(new PrintingColumn("DossierAffiche", (string)dic.Definitions["ClientListDossier"], 14, PrintingColumnType.Number));
            PrintingForm printingForm = new PrintingForm(print.PrintDocument);
            // The cursor is restored before the modal preview opens, so the dialog is not shown
            // with the wait cursor.
            this.Cursor = Cursors.Default;
            printingForm.ShowDialog();
        }

        /// <summary>
        /// Each named column must exist in the first table. DataColumnCollection returns null for
        /// an unknown name, so setting Caption on it would throw.
        /// </summary>
        private void SetClientColumnLanguage(DataSet ds)
        {
            ds.Tables[0].Columns["Nom"].Caption = (string)dic.Definitions["ClientListLName"];
            ds.Tables[0].Columns["Prénom"].Caption = (string)dic.Definitions["ClientListFName"];
            ds.Tables[0].Columns["Date de naissance"].Caption = (string)dic.Definitions["ClientListBirthDate"];
            ds.Tables[0].Columns["Téléphone"].Caption = (string)dic.Definitions["ClientListPhone"];
            ds.Tables[0].Columns["DossierAffiche"].Caption = (string)dic.Definitions["ClientListDossier"];
        }

        #region Buttons operations

        /// <summary>
        /// Shared by grid double-click and the open button. The Enabled check makes a double-click
        /// obey a disabled button, and a null ActiveRow does nothing.
        /// </summary>
        private void cmdOpenClient_Click(object sender, System.EventArgs e)
        {
            if (cmdOpenClient.Enabled && ultraGridClients.ActiveRow != null)
            {
                // Si la form a été appellée par le gestionnaire de dossier externe, le ClientForm s'ouvre en mode Modal
                ClientForm clientForm = new ClientForm(returnClient ? false : true);
                // Parses the cell's display Text, where cmdBack_Click casts Value.
                Client client = ClientManager.GetClient2(Int32.Parse(ultraGridClients.ActiveRow.Cells["CodeDossier"].Text));
                if (client != null)
                {
                    clientForm.ActiveClient = client;
                    clientForm.ShowDialog();
                }
                else
                {
                    // Same warning as in cmdBack_Click when the client lookup returns null.
                    MessageBox.Show((string)dic.Definitions["Concur"], (string)dic.Definitions["Impossible"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        #endregion

        private void SetLanguage()
        {
            // The dictionary is keyed by the runtime type's full name, so a derived form would
            // load its own definitions.
            dic = new TextDictionary(this.GetType().FullName);
            dic.LoadFromFile();
            this.Text = (string)dic.Definitions["SearchClientForm"];
            userHeader.TitleWindows = (string)dic.Definitions["SearchClientForm"];
        }

        public override void OnSearch()
        {
            this.Cursor = Cursors.WaitCursor;

            // The session must hold a UserParameters entry; otherwise the cast yields null and
            // reading MaxClientResults throws.
            int rowsLimit = ((Jalterio.Meltetec.BusinessRules.UserParameters)Jalterio.Meltetec.Win.Utils.Session.getItem("UserParameters")).MaxClientResults;

            string firstName = txtFirstName.Text.Trim();
            string lastName = txtLastName.Text.Trim();
            // Number and extension are joined with "#" before normalising with the default
            // regional and country codes. With both boxes empty, the string passed is "#".
            string phoneNumber = DataFormating.TransformTelephone(txtPhoneNumber.Text.Trim() + "#" + textBoxPoste.Text.Trim(), ((Jalterio.Meltetec.BusinessRules.UserParameters)Jalterio.Meltetec.Win.Utils.Session.getItem("UserParameters")).DefaultRegionalCode, ((Jalterio.Meltetec.BusinessRules.UserParameters)Jalterio.Meltetec.Win.Utils.Session.getItem("UserParameters")).DefaultCountryCode);
            // An unchecked picker sends DateTime.MinValue, the value used here to mean no birth
            // date.
            DateTime birthDate = dateTimePickerBirthDate.Checked ? dateTimePickerBirthDate.Value : DateTime.MinValue;
            string codeDossier = textBoxCodeDossier.Text.Trim();
            DataSet ds = ClientManager.SearchClientToDataSet(firstName, lastName, phoneNumber, birthDate, codeDossier, rowsLimit);
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if (!row.IsNull("Date de naissance"))
                {
                    DateTime dt = Convert.ToDateTime(row["Date de naissance"]);
                    // A 1900-01-01 date is treated as no date and cleared, so the grid cell shows
                    // blank.
                    if (dt.Year == 1900 && dt.Month == 1 && dt.Day == 1)
                    {
                        row["Date de naissance"] = DBNull.Value;
                    }
                }
                if (!row.IsNull("Téléphone"))
                {
                    // Each phone is reformatted with the row's own CodePays. The string cast
                    // requires CodePays not to be DBNull.
                    row["Téléphone"] = DataFormating.ReArrangeTelephone(Convert.ToString(row["Téléphone"]), ((Jalterio.Meltetec.BusinessRules.UserParameters)Jalterio.Meltetec.Win.Utils.Session.getItem("UserParameters")).DefaultRegionalCode, (string)row["CodePays"]);
                }
            }

            SetClientColumnLanguage(ds);

            ShowResult(ds);

            // A count equal to the limit counts as truncated. With a limit of 200, 150 rows show
            // SearchResult with 150, while 200 rows show TooMuchResults with 200.
            if (ds.Tables[0].Rows.Count < rowsLimit)
            {
                ultraGridClients.Text = string.Format((string)dic.Definitions["SearchResult"], ds.Tables[0].Rows.Count);
            }
            else
            {
                ultraGridClients.Text = string.Format((string)dic.Definitions["TooMuchResults"], rowsLimit);
            }
            // The grid band must contain these column keys. "dd MMMM yyyy" shows the full month
            // name.
            ultraGridClients.DisplayLayout.Bands[0].Columns["Date de naissance"].Format = "dd MMMM yyyy";
            // CodePays, Commentaire, CodeDossier and "Nom du client" stay in the data for the
            // handlers and the phone formatting, but are hidden from view.
            ultraGridClients.DisplayLayout.Bands[0].Columns["CodePays"].Hidden = true;
            ultraGridClients.DisplayLayout.Bands[0].Columns["Commentaire"].Hidden = true;
            ultraGridClients.DisplayLayout.Bands[0].Columns["CodeDossier"].Hidden = true;
            ultraGridClients.DisplayLayout.Bands[0].Columns["Nom du client"].Hidden = true;
            // Chaque colonne a une largeur = la taille du texte qui apparait dans les DataFilterRow et le caption des colonnes
            ResetCellWidth();
            this.Cursor = Cursors.Default;
            // The base search hook runs last, after the grid is filled and the cursor is restored.
            base.OnSearch();
        }

        #region Properties
        /// <summary>
        /// Read by the caller after Back. It is null unless returnClient was true and an accepted
        /// row was selected.
        /// </summary>
        public Jalterio.Meltetec.BusinessRules.Client SelectedClient
        {
            get { return selectedClient; }
        }
               
        #endregion
 
        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// SearchClient
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1016, 694);
			this.Name = "SearchClientForm";
			this.Text = "Recherche de clients";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        }
        #endregion

   		/// <summary>
   		/// InitializeComponent never creates components, so it stays null and only the base
   		/// disposal does work.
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
	}
}
