/*
 * Runs a client search screen on top of FrameForm, with the criteria fields in an explorer bar on
 * the left, a results grid on the right and the command buttons on the inherited button panel. The
 * constructor builds the designer controls, adds the extra buttons, wires events, records the
 * grid's starting width in gridSize and then applies the dictionary texts. A search can start from
 * the search button or from Enter in a criteria field, and both paths call the virtual OnSearch,
 * which here only reacts to the rows already bound in the grid. ShowResult binds a DataSet into
 * the grid, and resizing the panel or the grid resizes the controls and rescales the columns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Jalterio.Meltetec.BusinessRules;

namespace Jalterio.Meltetec
{
	/// <summary>
	/// Description résumée de MeltetecSearchFrame.
	/// </summary>
	public class SearchFrameForm : FrameForm
	{
		#region Internal Variables

		/// <summary>
		/// Results grid: the panel resize handler sets its size, RefreshCellWidth rescales its
		/// columns from gridSize, and its delete requests are always cancelled.
		/// </summary>
		protected Infragistics.Win.UltraWinGrid.UltraGrid ultraGridClients;
		protected Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ultraExplorerBar;
		protected Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainer;
		/// <summary>
		/// These four buttons are not created by the designer. They stay null until
		/// ManualInitializeComponent runs, so anything that touches them must come after that call.
		/// </summary>
		protected Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP cmdBack;
		protected Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP cmdNewClient;
		protected Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP cmdOpenClient;
		/// <summary>
		/// Unlike the buttons above, cmdSearch is created by the designer and sits inside the
		/// criteria container, whose resize handler keeps it at the right edge.
		/// </summary>
		protected Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP cmdSearch;
		protected Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP cmdPrint;
		protected System.Windows.Forms.Panel Form1_Fill_Panel;
		protected System.Windows.Forms.DateTimePicker dateTimePickerBirthDate;
		protected System.Windows.Forms.TextBox txtPhoneNumber;
		protected System.Windows.Forms.TextBox txtLastName;
		protected System.Windows.Forms.TextBox txtFirstName;
		protected System.Windows.Forms.Label lblPhoneNumber;
		protected System.Windows.Forms.Label lblBirthDate;
		protected System.Windows.Forms.Label lblLastName;
		protected System.Windows.Forms.Label lblFirstName;
		protected System.Windows.Forms.TextBox textBoxCodeDossier;
		protected System.Windows.Forms.Label labelCodeDossier;
		protected Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl1;
		protected System.Windows.Forms.Label labelCommentaires;
		/// <summary>
		/// Extension box placed right after the phone box, limited to 4 characters by the designer,
		/// and filtered to digits by textBoxPoste_KeyPress.
		/// </summary>
		protected System.Windows.Forms.TextBox textBoxPoste;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// le dictionnaire de mots-clefs
		/// </summary>
		private Jalterio.Meltetec.Win.Utils.TextDictionary dic;
		/// <summary>
		/// taille de la datagrid
		/// </summary>
		private int gridSize = 0;
		#endregion

		#region Constructor

		/// <summary>
		/// Order matters here: AcceptButton, CancelButton and SetLanguage all use the buttons
		/// assigned in ManualInitializeComponent, so they must follow it.
		/// </summary>
		public SearchFrameForm()
		{
			//
			// Required for Windows Forms Designer support
			//
			InitializeComponent();

			// These buttons are created after the designer code and placed on the inherited button
			// panel through AddButton.
			ManualInitializeComponent();
			//
			// Init events
			//
			cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
			// When the phone box loses focus, a valid number is reformatted, and keystrokes are
			// filtered while typing.
			txtPhoneNumber.Leave += new System.EventHandler(this.txtPhoneNumber_Leave);
			txtPhoneNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPhoneNumber_KeyPress);
            textBoxPoste.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPoste_KeyPress);
			// The remaining handlers, AfterSelectChange, KeyDown, the panel Resize and the
			// explorer bar Enter, are wired inside InitializeComponent.
			ultraGridClients.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ultraGridClients_BeforeRowsDeleted);
			ultraExplorerBarContainer.Resize += new System.EventHandler(this.ultraExplorerBarContainer_Resize);
			ultraGridClients.Resize += new EventHandler(ultraGridClients_Resize);
			// Enter opens the selected client and Escape closes the form.
			base.AcceptButton = cmdOpenClient;
			base.CancelButton = cmdBack;

			// Taken after the designer has sized the grid, so the first RefreshCellWidth has a
			// baseline to scale from.
			gridSize = ultraGridClients.Width;

			SetLanguage();
		}

		/// <summary>
		/// The French texts set below are only defaults, because SetLanguage replaces them right
		/// after this method returns. Open and Print start disabled until OnSearch finds rows.
		/// </summary>
		private void ManualInitializeComponent()
		{
			//
			cmdBack = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			cmdNewClient = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			cmdOpenClient = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			cmdPrint = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			//
			// cmdBack
			//
			this.cmdBack.Name = "cmdBack";
			this.cmdBack.TabIndex = 12;
			this.cmdBack.Text = "< Re&tour";
			//
			// cmdNewClient
			//
			this.cmdNewClient.Name = "cmdNewClient";
			this.cmdNewClient.TabIndex = 10;
			this.cmdNewClient.Text = "&Nouveau";
			//
			// cmdOpenClient
			//
			this.cmdOpenClient.Name = "cmdOpenClient";
			this.cmdOpenClient.TabIndex = 9;
			this.cmdOpenClient.Text = "&Consulter";
			this.cmdOpenClient.Enabled = false;
			//
			// cmdPrint
			//
			this.cmdPrint.Name = "cmdPrint";
			this.cmdPrint.TabIndex = 11;
			this.cmdPrint.Text = "&Imprimer";
			this.cmdPrint.Enabled = false;
			// Ajout des buttons sur le panel
			AddButton(cmdBack);
			AddButton(cmdPrint);
			AddButton(cmdNewClient);
			AddButton(cmdOpenClient);
			//
			// init events
			//
			this.cmdBack.Click += new System.EventHandler(this.cmdBack_Click);
			this.cmdNewClient.Click += new System.EventHandler(this.cmdNewClient_Click);
		}

		#endregion

		#region SetLanguage

		private void SetLanguage()
		{
			// The dictionary is keyed by the form's full type name, and LoadFromFile must run
			// before Definitions is read.
			dic = new Jalterio.Meltetec.Win.Utils.TextDictionary("Jalterio.Meltetec.SearchFrameForm");
			dic.LoadFromFile();
			// Dictionary entries mark the mnemonic letter with '_', which is turned into '&' for
			// Windows Forms.
			this.cmdBack.Text = "< " + ((string)dic.Definitions["cmdBack"]).Replace("_", "&");
			this.cmdNewClient.Text = ((string)dic.Definitions["cmdNewClient"]).Replace("_", "&");
			this.cmdOpenClient.Text = ((string)dic.Definitions["cmdOpenClient"]).Replace("_", "&");
			this.cmdPrint.Text = ((string)dic.Definitions["cmdPrint"]).Replace("_", "&");
			this.cmdSearch.Text = ((string)dic.Definitions["cmdSearch"]).Replace("_", "&");
			// Explorer Bar
			this.ultraExplorerBar.Groups[0].Text = (string)dic.Definitions["ultraExplorerBarGroupCriteria"];
			// Group indexes follow the designer order: 0 is the criteria group and 1 is the
			// comments group.
			this.ultraExplorerBar.Groups[1].Text = (string)dic.Definitions["ultraExplorerBarGroupComment"];
			// Labels get the dictionary text as is, with no mnemonic conversion.
			this.labelCodeDossier.Text = (string)dic.Definitions["labelCodeDossier"];
			this.lblBirthDate.Text = (string)dic.Definitions["lblBirthDate"];
			this.lblFirstName.Text = (string)dic.Definitions["lblFirstName"];
			this.lblLastName.Text = (string)dic.Definitions["lblLastName"];
			this.lblPhoneNumber.Text = (string)dic.Definitions["lblPhoneNumber"];
			// Datagrid
			this.ultraGridClients.Text = (string)dic.Definitions["ultraGridClients"];
		}

		#endregion

		#region Windows.Forms Events

		/// <summary>
		/// Focus starts on the search button instead of the first criteria field.
		/// </summary>
		private void SearchFrameForm_Load(object sender, System.EventArgs e)
		{
			this.cmdSearch.Focus();
		}

		private void Form1_Fill_Panel_Resize(object sender, System.EventArgs e)
		{
			if (this.Width > minWindowWidth)
			{
				// For example, with the designer's 955-pixel client width and a 220-pixel explorer
				// bar, the grid becomes 955 - 5 - 220 = 730 wide.
				this.ultraGridClients.Width = this.ClientRectangle.Width - 5 - this.ultraExplorerBar.Width;
			}
			else
			{
				// Below the minimum window width, the grid is sized as if the window were exactly
				// at the minimum. Width - ClientRectangle.Width is the frame thickness, which is
				// removed first.
				this.ultraGridClients.Width = (minWindowWidth  - (this.Width - this.ClientRectangle.Width)) - 5 - this.ultraExplorerBar.Width;
			}

			if (this.Height > minWindowHeight)
			{
				this.ultraGridClients.Height = this.ClientRectangle.Height - this.userHeader.Height - this.panButtons.Height - 8;
				this.ultraExplorerBar.Height = this.ClientRectangle.Height - this.userHeader.Height - this.panButtons.Height - 8;
			}
			else
			{
				// The same clamping applies to height, for both the grid and the explorer bar, so
				// they stay equally tall.
				this.ultraGridClients.Height = (minWindowHeight - (this.Height - this.ClientRectangle.Height)) - this.userHeader.Height - this.panButtons.Height - 8;
				this.ultraExplorerBar.Height = (minWindowHeight - (this.Height - this.ClientRectangle.Height)) - this.userHeader.Height - this.panButtons.Height - 8;
			}
		}

		/// <summary>
		/// Focus moves to the grid only when the search produced rows. Otherwise it stays where it
		/// was.
		/// </summary>
		private void cmdSearch_Click(object sender, System.EventArgs e)
		{
			this.OnSearch();
			if(this.ultraGridClients.Rows.Count>0)
			{
				this.ultraGridClients.Focus();
			}			
		}

		private void txtPhoneNumber_Leave(object sender, System.EventArgs e)
		{
			// Only a non-empty number that passes validation is reformatted, using the default
			// regional and country codes from the session's UserParameters.
			if(this.txtPhoneNumber.Text != "" && DataValidation.ValidatePhoneNumber(this.txtPhoneNumber.Text))
			{
				// The session item "UserParameters" must hold a UserParameters object, because the
				// cast throws otherwise. It is read once for each code.
				this.txtPhoneNumber.Text = Jalterio.Meltetec.BusinessRules.DataFormating.ReArrangeTelephone(this.txtPhoneNumber.Text, 
																									((UserParameters)Jalterio.Meltetec.Win.Utils.Session.getItem("UserParameters")).DefaultRegionalCode, 
																									((UserParameters)Jalterio.Meltetec.Win.Utils.Session.getItem("UserParameters")).DefaultCountryCode);
			}
		}

		private void txtPhoneNumber_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Allows digits, parentheses, hyphens, any space separator and control characters such
			// as Backspace. Setting Handled drops every other keystroke.
			if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ' ' && e.KeyChar != '(' && e.KeyChar != ')' && e.KeyChar != '-' && !Char.GetUnicodeCategory(e.KeyChar).ToString().ToUpper().Equals("SPACESEPARATOR") && !Char.GetUnicodeCategory(e.KeyChar).ToString().ToUpper().Equals("CONTROL"))
			{
				e.Handled = true;
			}
		}

		private void textBoxPoste_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// && binds tighter than ||, so a space is always rejected. Only digits and control
			// characters get through.
			if (!Char.IsDigit(e.KeyChar) && !Char.GetUnicodeCategory(e.KeyChar).ToString().ToUpper().Equals("CONTROL") || e.KeyChar == ' ')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Only the comments label changes here. When there is no active row, the label keeps its
		/// previous text.
		/// </summary>
		private void ultraGridClients_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			// Display Comments
			if (this.ultraGridClients.ActiveRow != null && this.ultraGridClients.ActiveRow.Cells["Commentaire"] != null)
			{
				this.labelCommentaires.Text = this.ultraGridClients.ActiveRow.Cells["Commentaire"].Text;
			}
		}

		private void cmdBack_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// With the designer's 152-pixel container, the full-width fields become 142 wide. The
		/// phone box becomes 152 - 40 - 10 = 102, the extension box moves to x = 102, and the
		/// search button moves to x = 40.
		/// </summary>
		private void ultraExplorerBarContainer_Resize(object sender, System.EventArgs e)
		{
			this.txtFirstName.Width = this.ultraExplorerBarContainer.Width - 10;
			this.txtLastName.Width = this.ultraExplorerBarContainer.Width - 10;
			// The phone box shrinks by the extension box's width, and the extension box is placed
			// right after it.
			this.txtPhoneNumber.Width = this.ultraExplorerBarContainer.Width - this.textBoxPoste.Width - 10;
            this.textBoxPoste.Left = this.txtPhoneNumber.Left + this.txtPhoneNumber.Width;
			this.textBoxCodeDossier.Width = this.ultraExplorerBarContainer.Width - 10;
			this.dateTimePickerBirthDate.Width = this.ultraExplorerBarContainer.Width - 10;
			// Keeps the search button aligned to the right edge of the container.
			this.cmdSearch.Left = this.ultraExplorerBarContainer.Width - 112;
		}

		/// <summary>
		/// ShowDialog blocks until the client form closes, and the result grid is left as it was.
		/// </summary>
		private void cmdNewClient_Click(object sender, System.EventArgs e)
		{
			ClientForm clientForm = new ClientForm(true);
			clientForm.ShowDialog();
		}

		private void ultraGridClients_Resize(object sender, EventArgs e)
		{
			// Redefini des tailles de colonne harmonieuses
			RefreshCellWidth();
		}

		private void ultraExplorerBar_Enter(object sender, EventArgs e)
		{
			// Entering the explorer bar always brings the criteria group forward.
			this.ultraExplorerBar.ActiveGroup = this.ultraExplorerBar.Groups[0];
		}

		private void ultraGridClients_KeyDown(object sender, KeyEventArgs e)
		{
            // Without this, Tab would move between cells inside the grid. Instead, Tab jumps to
            // Open and Shift+Tab jumps back to Search.
            if (e.KeyData == Keys.Tab)
			{
				e.Handled = true;
				this.cmdOpenClient.Focus();
			}
            else if (e.KeyData ==  (Keys.Shift | Keys.Tab) )
			{
				e.Handled = true;
				this.cmdSearch.Focus();
			}
		}

		private void ultraGridClients_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
		{
			// Every delete request on the grid is cancelled without a prompt, so the Delete key
			// never removes search results.
			e.DisplayPromptMsg = false;
			e.Cancel = true;
		}
		#endregion

		#region protected

		/// <summary>
		/// This base version only reacts to the rows already in the grid. It selects the first row
		/// and enables Open and Print only when there is at least one row.
		/// </summary>
		public virtual void OnSearch()
		{
			// Selectionne par defaut, le premier dossier dans la grille de resultat
			if (this.ultraGridClients.Rows.Count>0)
			{
				// The first row is both activated and selected, because the grid allows at most
				// one selected row.
				this.ultraGridClients.ActiveRow = this.ultraGridClients.Rows[0];
				this.ultraGridClients.Rows[0].Selected = true;
				this.cmdOpenClient.Enabled = true;
				this.cmdPrint.Enabled = true;
			}
			else
			{
				// With an empty grid, both buttons go back to disabled, so they never stay enabled
				// from an earlier result.
				this.cmdOpenClient.Enabled = false;
				this.cmdPrint.Enabled = false;
			}
		}
	
		/// <summary>
		/// Only Tables[0] is used, so the DataSet must contain at least one table. Marking the
		/// columns read-only changes the caller's DataSet itself. This method neither activates a
		/// row nor enables buttons, because that is left to OnSearch.
		/// </summary>
		protected void ShowResult(DataSet dsResult)
		{
			// Columns are made read-only before binding so the result cells cannot be edited in
			// the grid.
			foreach (DataColumn column in dsResult.Tables[0].Columns) 
			{ 
				column.ReadOnly = true;
			} 
			this.ultraGridClients.DataSource = dsResult;
			this.ultraGridClients.DataBind();
			foreach ( UltraGridColumn Item in this.ultraGridClients.DisplayLayout.Bands[0].Columns)
			{
				// Captions are copied by index, which relies on the band's columns being in the
				// same order as the table's columns.
				Item.Header.Caption = dsResult.Tables[0].Columns[Item.Index].Caption;
			}
			if (dsResult.Tables[0].Rows.Count > 0)
			{
				// This shows the first row's comment, matching the row that OnSearch activates.
				// The table must have a "Commentaire" column.
				this.labelCommentaires.Text = Convert.ToString(dsResult.Tables[0].Rows[0]["Commentaire"]);
			}
			else
			{
				this.labelCommentaires.Text = "";
			}
		}


		/// <summary>
		/// Splits the grid width evenly across the visible columns, ignoring their current widths.
		/// Unlike RefreshCellWidth, it leaves gridSize unchanged, so a later RefreshCellWidth
		/// scales from the last width recorded there.
		/// </summary>
		protected void ResetCellWidth()
		{
			// There are some columns initially hidden: don't take them into account
			System.Collections.ArrayList indexVisible = new System.Collections.ArrayList();
			for (int idx=0; idx<this.ultraGridClients.DisplayLayout.Bands[0].Columns.Count; idx++)
			{
				if (!this.ultraGridClients.DisplayLayout.Bands[0].Columns[idx].Hidden)
					indexVisible.Add(idx);
			}

			// Some columns have been hidden: resize the others
			if (indexVisible.Count > 0)
			{
				int width=0;
				// The loop stops before the last visible column, which is sized separately from
				// the width left over.
				for (int idx=0; idx<indexVisible.Count-1; idx++)
				{
					if (!this.ultraGridClients.DisplayLayout.Bands[0].Columns[(int) indexVisible[idx]].Hidden)
					{						
						// Splits the grid evenly among the visible columns, minus a 20-pixel
						// allowance shared between them. With a 729-wide grid and 3 visible
						// columns, each of the first two gets (int)(243 - 6.67) = 236.
						this.ultraGridClients.DisplayLayout.Bands[0].Columns[(int) indexVisible[idx]].Width = (int) ((float) this.ultraGridClients.Width / (float) indexVisible.Count  - 20 / (float) indexVisible.Count);
						width += this.ultraGridClients.DisplayLayout.Bands[0].Columns[(int) indexVisible[idx]].Width;
					}
				}
				// The last visible column takes whatever width remains, less 21. In the example
				// above that is 729 - 472 - 21 = 236. If nothing positive remains, it keeps its
				// current width.
				if (this.ultraGridClients.Width - width - 21 > 0) 
					this.ultraGridClients.DisplayLayout.Bands[0].Columns[(int) indexVisible[indexVisible.Count-1]].Width = this.ultraGridClients.Width - width - 21;
			}
		}

		/// <summary>
		/// Unlike ResetCellWidth, this keeps the columns' relative widths and only rescales them to
		/// the grid's new width.
		/// </summary>
		protected void RefreshCellWidth()
		{
			// There are some columns initially hidden: don't take them into account
			System.Collections.ArrayList indexVisible = new System.Collections.ArrayList();
			for (int idx=0; idx<this.ultraGridClients.DisplayLayout.Bands[0].Columns.Count; idx++)
			{
				if (!this.ultraGridClients.DisplayLayout.Bands[0].Columns[idx].Hidden)
					indexVisible.Add(idx);
			}

			// Some columns have been hidden: resize the others
			if (indexVisible.Count > 0)
			{
				int width=0;
				for (int idx=0; idx<indexVisible.Count-1; idx++)
				{
					if (!this.ultraGridClients.DisplayLayout.Bands[0].Columns[(int) indexVisible[idx]].Hidden)
					{						
						// Each visible column except the last is scaled by the ratio of the new
						// grid width to the width recorded in gridSize, so columns keep their
						// proportions. For example, with gridSize 700 and the grid now 1050 wide,
						// a 200-pixel column becomes 300.
						this.ultraGridClients.DisplayLayout.Bands[0].Columns[(int) indexVisible[idx]].Width = Convert.ToInt32((float)this.ultraGridClients.DisplayLayout.Bands[0].Columns[(int) indexVisible[idx]].Width / (float)this.gridSize * (float)this.ultraGridClients.Width);
						width += this.ultraGridClients.DisplayLayout.Bands[0].Columns[(int) indexVisible[idx]].Width;
					}
				}
				// Continuing the example, a 1050-wide grid with the earlier columns summing to 600
				// gives the last column 1050 - 600 - 21 = 429.
				if (this.ultraGridClients.Width - width - 21 > 0) 
					this.ultraGridClients.DisplayLayout.Bands[0].Columns[(int) indexVisible[indexVisible.Count-1]].Width = this.ultraGridClients.Width - width - 21;
			}
			// Record the width just used so the next resize scales from the current width rather
			// than compounding from an older one. The constructor seeds this value before any
			// resize can fire.
			this.gridSize = this.ultraGridClients.Width;

		}	

		protected int GetVisibleColumnIndex(string title)
		{
			return 0;
		}
		#endregion

		#region GestionGoulofa

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Only the listed fields trigger a search. textBoxPoste is not among them, so Enter
			// there goes to the base handling.
			if (keyData == Keys.Enter)
			{
				if ( this.txtFirstName.Focused || this.txtLastName.Focused || this.textBoxCodeDossier.Focused ||
					this.txtPhoneNumber.Focused || this.dateTimePickerBirthDate.Focused )
				{
					OnSearch();
					if(this.ultraGridClients.Rows.Count>0)
					{
						this.ultraGridClients.Focus();
					}
					// Returning without calling the base skips AcceptButton handling. Enter in a
					// criteria field therefore runs the search instead of opening the client.
					return false;
				}
			}
            // With no results, Tab from the search button would land on the empty grid. Instead,
            // focus goes to the last enabled button of the cmdBack type in panButtons, searched
            // from the end.
            if ((keyData == Keys.Tab) & (this.cmdSearch.Focused) & (this.ultraGridClients.Rows.Count==0) )
			{
				for (int i = panButtons.Controls.Count - 1; i >= 0; i--)
				{
					// The match is on exact runtime type, so any enabled ButtonXP on the panel
					// qualifies, not only cmdBack. If none is found, the key falls through to the
					// base handling.
					if( panButtons.Controls[i].GetType() == cmdBack.GetType() && panButtons.Controls[i].Enabled)
					{
						this.panButtons.Controls[i].Focus();
						return false;
					}
				}
			}
            else if (keyData == (Keys.Shift | Keys.Tab))
			{
				// This is the reverse of the rule above. Shift+Tab from that same button returns
				// to the search button while the grid is empty. The loop stops at the first
				// matching button either way.
				for (int i = panButtons.Controls.Count - 1; i >= 0; i--)
				{
					if( panButtons.Controls[i].GetType() == cmdBack.GetType() && panButtons.Controls[i].Enabled)
					{
						// Only the last enabled ButtonXP is checked. If it is not focused, or the
						// grid has rows, the loop breaks and the base handles Shift+Tab.
						if ( panButtons.Controls[i].Focused && (this.ultraGridClients.Rows.Count==0))
						{
							this.cmdSearch.Focus();
							return false;
						}
						break;
					}
				}
			}
			return base.ProcessDialogKey (keyData);		
		}

		#endregion

		#region Windows.Forms generated code

		/// <summary>
		/// Besides the layout, this sets the grid to row selection on click, at most one selected
		/// row and single-column sorting on header click. It also wires the Load,
		/// AfterSelectChange, KeyDown, panel Resize and explorer bar Enter handlers. The group
		/// order added here fixes Groups[0] as the criteria group and Groups[1] as the comments
		/// group.
		/// </summary>
		private void InitializeComponent() {
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance(4690641);
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridLayout appearance44 = new Infragistics.Win.UltraWinGrid.UltraGridLayout();
			Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SearchFrameForm));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.ultraExplorerBarContainer = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
			this.textBoxPoste = new System.Windows.Forms.TextBox();
			this.textBoxCodeDossier = new System.Windows.Forms.TextBox();
			this.labelCodeDossier = new System.Windows.Forms.Label();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.txtPhoneNumber = new System.Windows.Forms.TextBox();
			this.dateTimePickerBirthDate = new System.Windows.Forms.DateTimePicker();
			this.lblBirthDate = new System.Windows.Forms.Label();
			this.lblFirstName = new System.Windows.Forms.Label();
			this.lblLastName = new System.Windows.Forms.Label();
			this.lblPhoneNumber = new System.Windows.Forms.Label();
			this.cmdSearch = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			this.ultraExplorerBarContainerControl1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
			this.labelCommentaires = new System.Windows.Forms.Label();
			this.ultraGridClients = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.Form1_Fill_Panel = new System.Windows.Forms.Panel();
			this.ultraExplorerBar = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
			this.ultraExplorerBarContainer.SuspendLayout();
			this.ultraExplorerBarContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridClients)).BeginInit();
			this.Form1_Fill_Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraExplorerBar)).BeginInit();
			this.ultraExplorerBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // userHeader
            // 
            this.userHeader.Name = "userHeader";
            // 
            // userBottom
            // 
            this.userBottom.Location = new System.Drawing.Point(2, 605);
            this.userBottom.Name = "userBottom";
            this.userBottom.Size = new System.Drawing.Size(952, 0);
            // 
            // panButtons
            // 
            this.panButtons.Location = new System.Drawing.Point(2, 588);
            this.panButtons.Name = "panButtons";
            // 
            // panelComments
            // 
            this.panelComments.Location = new System.Drawing.Point(2, 482);
            this.panelComments.Name = "panelComments";
            this.panelComments.Size = new System.Drawing.Size(951, 104);
            // 
            // labelComment
            // 
            this.labelComment.Name = "labelComment";
            // 
            // textBoxComment
            // 
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(935, 64);
            // 
            // ultraExplorerBarContainer
            // 
            this.ultraExplorerBarContainer.Controls.Add(this.textBoxPoste);
            this.ultraExplorerBarContainer.Controls.Add(this.textBoxCodeDossier);
            this.ultraExplorerBarContainer.Controls.Add(this.labelCodeDossier);
            this.ultraExplorerBarContainer.Controls.Add(this.txtFirstName);
            this.ultraExplorerBarContainer.Controls.Add(this.txtLastName);
            this.ultraExplorerBarContainer.Controls.Add(this.txtPhoneNumber);
            this.ultraExplorerBarContainer.Controls.Add(this.dateTimePickerBirthDate);
            this.ultraExplorerBarContainer.Controls.Add(this.lblBirthDate);
            this.ultraExplorerBarContainer.Controls.Add(this.lblFirstName);
            this.ultraExplorerBarContainer.Controls.Add(this.lblLastName);
            this.ultraExplorerBarContainer.Controls.Add(this.lblPhoneNumber);
            this.ultraExplorerBarContainer.Controls.Add(this.cmdSearch);
            this.ultraExplorerBarContainer.Location = new System.Drawing.Point(29, 57);
            this.ultraExplorerBarContainer.Name = "ultraExplorerBarContainer";
            this.ultraExplorerBarContainer.Size = new System.Drawing.Size(152, 268);
            this.ultraExplorerBarContainer.TabIndex = 0;
            this.ultraExplorerBarContainer.TabStop = true;
            // 
            // textBoxPoste
            // 
            this.textBoxPoste.Location = new System.Drawing.Point(96, 160);
            this.textBoxPoste.MaxLength = 4;
            this.textBoxPoste.Name = "textBoxPoste";
            this.textBoxPoste.Size = new System.Drawing.Size(40, 20);
            this.textBoxPoste.TabIndex = 5;
            this.textBoxPoste.Text = "";
            // 
            // textBoxCodeDossier
            // 
            this.textBoxCodeDossier.Location = new System.Drawing.Point(0, 208);
            this.textBoxCodeDossier.MaxLength = 20;
            this.textBoxCodeDossier.Name = "textBoxCodeDossier";
            this.textBoxCodeDossier.Size = new System.Drawing.Size(136, 20);
            this.textBoxCodeDossier.TabIndex = 6;
            this.textBoxCodeDossier.Text = "";
            // 
            // labelCodeDossier
            // 
            this.labelCodeDossier.BackColor = System.Drawing.Color.Transparent;
            this.labelCodeDossier.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.labelCodeDossier.Location = new System.Drawing.Point(0, 192);
            this.labelCodeDossier.Name = "labelCodeDossier";
            this.labelCodeDossier.Size = new System.Drawing.Size(120, 16);
            this.labelCodeDossier.TabIndex = 9;
            this.labelCodeDossier.Text = "Code de dossier";
            // 
            // txtFirstName
            // 
            this.txtFirstName.Location = new System.Drawing.Point(0, 16);
            this.txtFirstName.MaxLength = 50;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(136, 20);
            this.txtFirstName.TabIndex = 1;
            this.txtFirstName.Text = "";
            // 
            // txtLastName
            // 
            this.txtLastName.Location = new System.Drawing.Point(0, 64);
            this.txtLastName.MaxLength = 50;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(136, 20);
            this.txtLastName.TabIndex = 2;
            this.txtLastName.Text = "";
            // 
            // txtPhoneNumber
            // 
            this.txtPhoneNumber.Location = new System.Drawing.Point(0, 160);
            this.txtPhoneNumber.MaxLength = 25;
            this.txtPhoneNumber.Name = "txtPhoneNumber";
            this.txtPhoneNumber.Size = new System.Drawing.Size(96, 20);
            this.txtPhoneNumber.TabIndex = 4;
            this.txtPhoneNumber.Text = "";
            // 
            // dateTimePickerBirthDate
            // 
            this.dateTimePickerBirthDate.Checked = false;
            this.dateTimePickerBirthDate.Location = new System.Drawing.Point(0, 112);
            this.dateTimePickerBirthDate.Name = "dateTimePickerBirthDate";
            this.dateTimePickerBirthDate.ShowCheckBox = true;
            this.dateTimePickerBirthDate.Size = new System.Drawing.Size(136, 20);
            this.dateTimePickerBirthDate.TabIndex = 3;
            // 
            // lblBirthDate
            // 
            this.lblBirthDate.BackColor = System.Drawing.Color.Transparent;
            this.lblBirthDate.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.lblBirthDate.Location = new System.Drawing.Point(0, 96);
            this.lblBirthDate.Name = "lblBirthDate";
            this.lblBirthDate.Size = new System.Drawing.Size(120, 16);
            this.lblBirthDate.TabIndex = 2;
            this.lblBirthDate.Text = "Date de naissance";
            // 
            // lblFirstName
            // 
            this.lblFirstName.BackColor = System.Drawing.Color.Transparent;
            this.lblFirstName.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.lblFirstName.Location = new System.Drawing.Point(0, 0);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(120, 16);
            this.lblFirstName.TabIndex = 0;
            this.lblFirstName.Text = "Prénom";
            // 
            // lblLastName
            // 
            this.lblLastName.BackColor = System.Drawing.Color.Transparent;
            this.lblLastName.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.lblLastName.Location = new System.Drawing.Point(0, 48);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(120, 16);
            this.lblLastName.TabIndex = 1;
            this.lblLastName.Text = "Nom";
            // 
            // lblPhoneNumber
            // 
            this.lblPhoneNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblPhoneNumber.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.lblPhoneNumber.Location = new System.Drawing.Point(0, 144);
            this.lblPhoneNumber.Name = "lblPhoneNumber";
            this.lblPhoneNumber.Size = new System.Drawing.Size(120, 16);
            this.lblPhoneNumber.TabIndex = 3;
            this.lblPhoneNumber.Text = "Numéro de téléphone";
            // 
            // cmdSearch
            // 
            this.cmdSearch.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.cmdSearch.DefaultScheme = true;
			this.cmdSearch.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdSearch.Hint = "";
            this.cmdSearch.Location = new System.Drawing.Point(40, 240);
            this.cmdSearch.Name = "cmdSearch";
			this.cmdSearch.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
            this.cmdSearch.Size = new System.Drawing.Size(96, 24);
            this.cmdSearch.TabIndex = 7;
            this.cmdSearch.Tag = "";
            this.cmdSearch.Text = "&Rechercher  >>";
            // 
            // ultraExplorerBarContainerControl1
            // 
            this.ultraExplorerBarContainerControl1.Controls.Add(this.labelCommentaires);
            this.ultraExplorerBarContainerControl1.Location = new System.Drawing.Point(29, 384);
            this.ultraExplorerBarContainerControl1.Name = "ultraExplorerBarContainerControl1";
            this.ultraExplorerBarContainerControl1.Size = new System.Drawing.Size(152, 93);
            this.ultraExplorerBarContainerControl1.TabIndex = 8;
            this.ultraExplorerBarContainerControl1.TabStop = true;
            // 
            // labelCommentaires
            // 
            this.labelCommentaires.BackColor = System.Drawing.Color.Transparent;
            this.labelCommentaires.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.labelCommentaires.Location = new System.Drawing.Point(0, 0);
            this.labelCommentaires.Name = "labelCommentaires";
            this.labelCommentaires.Size = new System.Drawing.Size(144, 136);
            this.labelCommentaires.TabIndex = 0;
            // 
            // ultraGridClients
            // 
            this.ultraGridClients.Cursor = System.Windows.Forms.Cursors.Default;
            appearance27.BackColor = System.Drawing.Color.White;
            this.ultraGridClients.DisplayLayout.Appearance = appearance27;
            appearance12.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.ultraGridClients.DisplayLayout.Appearances.Add(appearance12);
            appearance20.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(122)), ((System.Byte)(150)), ((System.Byte)(223)));
            appearance20.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            appearance20.ForeColor = System.Drawing.Color.White;
            this.ultraGridClients.DisplayLayout.CaptionAppearance = appearance20;
            appearance8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(49)), ((System.Byte)(106)), ((System.Byte)(197)));
            appearance8.ForeColor = System.Drawing.Color.White;
            this.ultraGridClients.DisplayLayout.Override.ActiveCellAppearance = appearance8;
            appearance9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(49)), ((System.Byte)(106)), ((System.Byte)(197)));
            appearance9.ForeColor = System.Drawing.Color.White;
            this.ultraGridClients.DisplayLayout.Override.ActiveRowAppearance = appearance9;
            this.ultraGridClients.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridClients.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            appearance43.BackColor = System.Drawing.Color.White;
            appearance43.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
            appearance43.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGridClients.DisplayLayout.Override.HeaderAppearance = appearance43;
            this.ultraGridClients.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ultraGridClients.DisplayLayout.Override.MaxSelectedRows = 1;
            appearance10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
            this.ultraGridClients.DisplayLayout.Override.RowSelectorAppearance = appearance10;
            this.ultraGridClients.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            appearance11.BackColor = System.Drawing.Color.White;
            appearance11.ForeColor = System.Drawing.Color.Black;
            this.ultraGridClients.DisplayLayout.Override.SelectedRowAppearance = appearance11;
            this.ultraGridClients.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            appearance45.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(128)));
            appearance44.Appearance = appearance45;
            this.ultraGridClients.Layouts.Add(appearance44);
            this.ultraGridClients.Location = new System.Drawing.Point(224, 113);
            this.ultraGridClients.Name = "ultraGridClients";
            this.ultraGridClients.Size = new System.Drawing.Size(729, 456);
			this.ultraGridClients.SupportThemes = false;
            this.ultraGridClients.TabIndex = 2;
            this.ultraGridClients.Text = "Résultats de recherche : Aucune recherche en cours";
            this.ultraGridClients.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGridClients_AfterSelectChange);
            this.ultraGridClients.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraGridClients_KeyDown);
            // 
            // Form1_Fill_Panel
            // 
            this.Form1_Fill_Panel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
            this.Form1_Fill_Panel.Controls.Add(this.ultraExplorerBar);
            this.Form1_Fill_Panel.Controls.Add(this.ultraGridClients);
            this.Form1_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.Form1_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Form1_Fill_Panel.Location = new System.Drawing.Point(0, 0);
            this.Form1_Fill_Panel.Name = "Form1_Fill_Panel";
            this.Form1_Fill_Panel.Size = new System.Drawing.Size(955, 622);
            this.Form1_Fill_Panel.TabIndex = 0;
            this.Form1_Fill_Panel.Resize += new System.EventHandler(this.Form1_Fill_Panel_Resize);
            // 
            // ultraExplorerBar
            // 
            appearance3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(226)), ((System.Byte)(226)));
            this.ultraExplorerBar.Appearance = appearance3;
            this.ultraExplorerBar.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraExplorerBar.Controls.Add(this.ultraExplorerBarContainer);
            this.ultraExplorerBar.Controls.Add(this.ultraExplorerBarContainerControl1);
            this.ultraExplorerBar.Cursor = System.Windows.Forms.Cursors.Default;
            ultraExplorerBarGroup1.Container = this.ultraExplorerBarContainer;
            ultraExplorerBarGroup1.Key = "Critères";
            appearance4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            appearance4.BackColor2 = System.Drawing.Color.Silver;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance4.Image = resources.GetObject("appearance11.Image");
            ultraExplorerBarGroup1.Settings.AppearancesLarge.HeaderAppearance = appearance4;
            appearance2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(153)), ((System.Byte)(153)), ((System.Byte)(153)));
            ultraExplorerBarGroup1.Settings.AppearancesSmall.Appearance = appearance2;
            ultraExplorerBarGroup1.Settings.ContainerHeight = 287;
            ultraExplorerBarGroup1.Settings.HeaderVisible = Infragistics.Win.DefaultableBoolean.True;
            ultraExplorerBarGroup1.Settings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ExplorerBarView;
            ultraExplorerBarGroup1.Text = "Critères";
            ultraExplorerBarGroup2.Container = this.ultraExplorerBarContainerControl1;
            appearance5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            appearance5.BackColor2 = System.Drawing.Color.Silver;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance5.Image = resources.GetObject("appearance13.Image");
            ultraExplorerBarGroup2.Settings.AppearancesLarge.HeaderAppearance = appearance5;
            appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(153)), ((System.Byte)(153)), ((System.Byte)(153)));
            ultraExplorerBarGroup2.Settings.AppearancesSmall.Appearance = appearance1;
            ultraExplorerBarGroup2.Settings.ContainerHeight = 112;
            ultraExplorerBarGroup2.Settings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ExplorerBarView;
            ultraExplorerBarGroup2.Text = "Commentaires";
            this.ultraExplorerBar.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
                                                                                                                       ultraExplorerBarGroup1,
                                                                                                                       ultraExplorerBarGroup2});
            this.ultraExplorerBar.Location = new System.Drawing.Point(2, 113);
            this.ultraExplorerBar.Name = "ultraExplorerBar";
            this.ultraExplorerBar.Size = new System.Drawing.Size(220, 456);
			this.ultraExplorerBar.SupportThemes = false;
            this.ultraExplorerBar.TabIndex = 1;
            this.ultraExplorerBar.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Outlook;
            this.ultraExplorerBar.Enter += new System.EventHandler(this.ultraExplorerBar_Enter);
            // 
            // SearchFrameForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
            this.ClientSize = new System.Drawing.Size(955, 622);
            this.Controls.Add(this.Form1_Fill_Panel);
            this.Name = "SearchFrameForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SearchFrameForm_Load);
            this.Text = "Recherche d'un dossier de client";
            this.Controls.SetChildIndex(this.panelComments, 0);
            this.Controls.SetChildIndex(this.Form1_Fill_Panel, 0);
            this.Controls.SetChildIndex(this.userBottom, 0);
            this.Controls.SetChildIndex(this.userHeader, 0);
            this.Controls.SetChildIndex(this.panButtons, 0);
            this.ultraExplorerBarContainer.ResumeLayout(false);
            this.ultraExplorerBarContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridClients)).EndInit();
            this.Form1_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExplorerBar)).EndInit();
            this.ultraExplorerBar.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Dispose

		/// <summary>
		/// When disposing is false, managed cleanup is skipped and only the base Dispose runs.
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
		#endregion
	}
}
