/*
 * Shows every specialist in an editable grid and lets the user edit, add and delete specialists
 * and reassign their groups, writing the changes through SpecialistManager. The constructor loads
 * the localized texts, wires the handlers and fills the grid through ShowSpecialist.
 * ShowSpecialist appends one blank row, marked by a DBNull CodeSpecialiste, which acts as the
 * add-row. Saving, whether from the button or from the closing prompt, first passes
 * ValidateSpecialist; Save then pushes each row as an edit or an add and rebinds a fresh DataSet.
 * Delete removes the selected specialists that SpecialistManager allows and resets the blank row.
 * Three flags link the handlers: dataChanged for unsaved edits, deleteMode to route grid
 * deletions, and initialSpecialistChanged to decide whether SpecialistChanged is raised. In demo
 * sessions the blank row is offered only while fewer than maxSpecialistDemo specialists exist.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;

namespace Jalterio.Meltetec
{
	/// <summary>
	/// Summary description for SpecialistForm.
	/// </summary>
	public class SpecialistForm : ManagerFrameForm
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Localized strings keyed by this type's full name; every caption and message below is
		/// read from dic.Definitions.
		/// </summary>
		TextDictionary dic;
		/// <summary>
		/// Group cache used to turn group names into codes and back; it is refreshed before the
		/// lookups that depend on it.
		/// </summary>
		SpecialistGroups specialistGroups = new SpecialistGroups();

		/// <summary>
		/// Set by any cell edit and cleared only at the end of a completed Save;
		/// SpecialistForm_Closing prompts only while it is true.
		/// </summary>
		bool dataChanged = false;
        /// <summary>
        /// True while Delete removes grid rows itself, so that ultraGrid_BeforeRowsDeleted lets
        /// those deletions through instead of calling Delete again.
        /// </summary>
        bool deleteMode = false;
		//Données de la version de demo
        bool initialSpecialistChanged = false;
		/// <summary>
		/// Demo cap: with 3, the header uses the plural title formatted with 3, and a blank row is
		/// added only while the loaded table has fewer than 3 rows.
		/// </summary>
		int maxSpecialistDemo = 3;

        /// <summary>
        /// Raised at the end of the closing handler whenever a Save or a confirmed Delete has run,
        /// even when the close is then cancelled, so subscribers can be notified on more than one
        /// close attempt.
        /// </summary>
        public event System.EventHandler SpecialistChanged; //sera raiser à la fermeture s'il y a eut une modification aux specialist

		#region Event: Constructeur
		//-----------------------------------------------------------------------------------------
		//							SpecialistForm()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		public SpecialistForm()
		{

			// The dictionary must be loaded before the demo header below reads its definitions.
			dic = new TextDictionary(GetType().FullName);
			dic.LoadFromFile();
			
			// userHeader comes from ManagerFrameForm, so it can be set before InitializeComponent
			// runs here.
			if(Convert.ToBoolean(Session.getItem("Demo")))
            {
				if (maxSpecialistDemo == 1)
					this.userHeader.Comment = (string)dic.Definitions["EvalVersionTitle"];
				else this.userHeader.Comment = string.Format((string)dic.Definitions["EvalVersionTitlePlur"], maxSpecialistDemo);
				this.userHeader.CommentWidth = 400;
			}
						
			// Runs before the handlers are wired and the columns are configured below, all of
			// which act on ultraGrid.
			InitializeComponent();

			this.ultraGrid.CellChange += new CellEventHandler(ultraGrid_CellChange);
			this.ultraButtonBack.Click += new EventHandler(ultraButtonBack_Click);
			this.ultraButtonDelete.Click += new EventHandler(ultraButtonDelete_Click);
			this.ultraButtonSave.Click += new EventHandler(ultraButtonSave_Click);
			this.ultraButtonNewGroup.Click += new EventHandler(ultraButtonNewGroup_Click);
			this.ultraGrid.KeyPress += new KeyPressEventHandler(ultraGrid_KeyPress);
			ultraGrid.BeforeRowsDeleted +=new BeforeRowsDeletedEventHandler(ultraGrid_BeforeRowsDeleted);

			// These French texts are replaced by the dictionary captions when SetLanguage runs at
			// the end of the constructor.
			ultraGrid.Text = "Liste des spécialistes";
			userHeader.TitleWindows = "Gestion des spécialistes";

			// Must run before the column settings below, because the columns come from the DataSet
			// bound in ShowSpecialist.
			ShowSpecialist(SpecialistManager.ListAllSpecialistsDataSet());
			// CodeSpecialiste is hidden but drives the logic: DBNull marks the blank add-row, and
			// any other value marks a saved specialist.
			ultraGrid.DisplayLayout.Bands[0].Columns["CodeSpecialiste"].Hidden = true;
			// IntervallePlage holds the interval as loaded; VerifyIntervalChanged compares it with
			// the edited column.
			ultraGrid.DisplayLayout.Bands[0].Columns["IntervallePlage"].Hidden = true;			
			// The group code stays hidden; ultraButtonNewGroup_Click uses it to rebuild the
			// visible group names.
			ultraGrid.DisplayLayout.Bands[0].Columns["CodeGroupeSpecialiste"].Hidden = true;
			ultraGrid.DisplayLayout.Bands[0].Columns["Est actif"].Style = ColumnStyle.CheckBox;
			// The DropDownList style limits the cell to the names supplied by GetGroupsValueList.
			ultraGrid.DisplayLayout.Bands[0].Columns["Groupe"].Style = ColumnStyle.DropDownList;
			ultraGrid.DisplayLayout.Bands[0].Columns["Nom"].FieldLen = 50;
			ultraGrid.DisplayLayout.Bands[0].Columns["Prénom"].FieldLen = 50;
			// Three characters together with the digit-only key filter in ultraGrid_KeyPress allow
			// intervals from 0 to 999, with 0 rejected later by ValidateInterval.
			ultraGrid.DisplayLayout.Bands[0].Columns["Intervalle de l'emploi du temps"].FieldLen = 3;
			ultraGrid.DisplayLayout.Bands[0].Columns["Intervalle de l'emploi du temps"].Header.Caption = "Intervalle emploi du temps (minutes)";

			// Replaces the grid's text for a value that cannot be converted to the column type,
			// such as an empty interval, with the localized message.
			Infragistics.Win.UltraWinGrid.Resources.Customizer.SetCustomizedString("DataErrorCellUpdateUnableToConvert", (string)dic.Definitions["DataErrorCellUpdateUnableToConvert"]);

			ResetCellWidth();
			SetLanguage();
		}
		#endregion

		#region Event: Sauvegarder
		//-----------------------------------------------------------------------------------------
		//							ultraButtonSave_Click()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private void ultraButtonSave_Click(object sender, EventArgs e)
		{
			// Nothing is written unless validation passes; on failure ValidateSpecialist has
			// already shown the error.
			if(ValidateSpecialist())
			{				
				Save();						
			}
		}
		#endregion
		#region Event: Retour
		//-----------------------------------------------------------------------------------------
		//							ultraButtonBack_Click()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private void ultraButtonBack_Click(object sender, EventArgs e)
		{
			// Closing raises SpecialistForm_Closing, which handles any unsaved changes.
			Close();
		}
		#endregion

		#region Event: Supprimer
		//-----------------------------------------------------------------------------------------
		//							ultraButtonDelete_Click()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private void ultraButtonDelete_Click(object sender, EventArgs e)
		{		
			Delete();					
		}
		#endregion

		#region Event: Nouveau Groupe
		//-----------------------------------------------------------------------------------------
		//							ultraButtonNewGroup_Click()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private void ultraButtonNewGroup_Click(object sender, EventArgs e)
		{
			// Keeps the blank add-row's group value, because the loop below rewrites the Groupe
			// cell of every row, including that one.
			object row = ultraGrid.Rows[ultraGrid.Rows.Count - 1].Cells["Groupe"].Value;

			SpecialistGroupForm specialistGroupForm = new SpecialistGroupForm();
            // Modal, so the user can add, rename or remove groups before the grid is refreshed.
            specialistGroupForm.ShowDialog();
			specialistGroups.RefreshData();

			//Update the groups
			ultraGrid.DisplayLayout.Bands[0].Columns["Groupe"].ValueList = GetGroupsValueList();
			// Each row's shown group name is rebuilt from its hidden code, so a renamed group
			// shows its new name; rows without a code get an empty name.
			foreach(UltraGridRow gridRow in ultraGrid.Rows)	
				if(gridRow.Cells["CodeGroupeSpecialiste"].Text != "")
					gridRow.Cells["Groupe"].Value = specialistGroups.GetGroupName((int) gridRow.Cells["CodeGroupeSpecialiste"].Value);
				else gridRow.Cells["Groupe"].Value = ""; 
			// Commits the rewritten cells to the bound DataSet before the add-row value is
			// restored.
			ultraGrid.UpdateData();

			ultraGrid.Rows[ultraGrid.Rows.Count - 1].Cells["Groupe"].Value = row;
		}

		#endregion

		#region Event: Modification d'une valeur dans la grille
		//-----------------------------------------------------------------------------------------
		//							ultraGrid_CellChange()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private void ultraGrid_CellChange(object sender, CellEventArgs e)
		{			
			// Any edit, even one later undone, makes the closing handler ask about saving.
			dataChanged = true;			
		}
		#endregion

		#region Event: Modification d'une valeur dans la grille
		//-----------------------------------------------------------------------------------------
		//							ultraGrid_KeyPress()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private void ultraGrid_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The filter applies only with no selected rows and the interval cell active. Digits
			// and control keys such as Backspace pass, while letters, punctuation and the ordinary
			// space are swallowed, so typing "1a5" leaves "15".
			if(ultraGrid.Selected.Rows.Count == 0)
				if(ultraGrid.ActiveCell != null)
					if(ultraGrid.ActiveCell.Column.Key == "Intervalle de l'emploi du temps" )
						if((!Char.IsDigit(e.KeyChar) && Char.GetUnicodeCategory(e.KeyChar).ToString().ToUpper() != "SPACESEPARATOR" && Char.GetUnicodeCategory(e.KeyChar).ToString().ToUpper() != "CONTROL") || e.KeyChar == ' ')
							e.Handled =true;
		}
		#endregion

		#region Event: Destruction de lignes dans la grille
		//-----------------------------------------------------------------------------------------
		//							ultraGrid_BeforeRowsDeleted()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private void ultraGrid_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
		{
			//Si ce n'est pas on de la raison de suppression faite directement on recommence l'effacement sans popup
			e.DisplayPromptMsg = false;
			// A deletion started from the grid itself is sent through Delete, which asks for
			// confirmation and checks links. The grid's own deletion is cancelled because Delete
			// removes the rows itself with deleteMode set, which lets those nested deletions
			// through this handler.
			if (!deleteMode)
			{
				Delete();
				// Delete() clears the flag after a confirmed delete, and it is also cleared here for
				// the next grid-initiated deletion.
				deleteMode = false;
				e.Cancel = true;
			}
		}
		#endregion
		#region Event: Fermeture de la forme
		//-----------------------------------------------------------------------------------------
		//							SpecialistForm_Closing()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private void SpecialistForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Yes saves when validation passes; No closes and discards the edits; Cancel keeps the
			// form open.
			if (dataChanged)
			{
				DialogResult result = MessageBox.Show((string)dic.Definitions["ConfirmQuitMsg"], (string)dic.Definitions["ConfirmQuit"], MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

				if (result == DialogResult.Yes)
				{
					if(ValidateSpecialist())
					{
                        Save();
						// Save clears dataChanged only when it finishes. If the user refuses the
						// interval warning, Save returns early, dataChanged stays true, and the
						// close is cancelled.
						e.Cancel = dataChanged;
					}
					else e.Cancel = true;
				}
				else if (result == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}
			if(this.initialSpecialistChanged && SpecialistChanged != null) 
				SpecialistChanged(this, new EventArgs());
		}		
		#endregion

		#region Méthode: Lit le fichier de langage pour mettre les variable sur la form
		//-----------------------------------------------------------------------------------------
		//							SetLanguage()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private void SetLanguage()
		{
			//Mise à jour des textes
			this.Text = (string)dic.Definitions["SpecialistForm"];
			// Dictionary captions replace the hard-coded French titles that the constructor set.
			this.userHeader.TitleWindows = (string)dic.Definitions["SpecialistForm"];
			ultraGrid.Text = (string)dic.Definitions["ultraGrid"];
			ultraGrid.DisplayLayout.Bands[0].Columns["Est Actif"].Header.Caption = (string)dic.Definitions["IsActive"];
			ultraGrid.DisplayLayout.Bands[0].Columns["Groupe"].Header.Caption = (string)dic.Definitions["Group"];
			ultraGrid.DisplayLayout.Bands[0].Columns["Nom"].Header.Caption = (string)dic.Definitions["LName"];
			ultraGrid.DisplayLayout.Bands[0].Columns["Prénom"].Header.Caption = (string)dic.Definitions["FName"];
			ultraGrid.DisplayLayout.Bands[0].Columns["Intervalle de l'emploi du temps"].Header.Caption = (string)dic.Definitions["IntervalTime"];
		}
		#endregion

		#region Méthode: Ajouter une ligne vide
		//-----------------------------------------------------------------------------------------
		//							AddRow()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private void AddRow(DataSet data)
		{
			// Eight slots, left null except index 6. Delete sets Est actif to 1 when it resets
			// this row, and CheckLastColumnIsEmpty counts the row as empty only while Est actif is
			// true.
			object[] values = new object[8];
			values[6] = 1;
			// The new row's CodeSpecialiste is DBNull, which is how GetAddedRow finds it.
			data.Tables[0].Rows.Add(values);
		}
		#endregion

		#region Méthode: Afficher le spécialiste
		//-----------------------------------------------------------------------------------------
		//							ShowSpecialist()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private void ShowSpecialist(DataSet data)
		{
			//Si il y a une nouvelle ligne cable (pour recommencer ultra grid)
			if(Convert.ToBoolean(Session.getItem("Demo")) == false || (Convert.ToBoolean(Session.getItem("Demo")) && data.Tables[0].Rows.Count < maxSpecialistDemo))
                this.AddRow(data);

			// The blank row is appended before binding, except in demo mode with the cap already
			// reached. For example, with 3 loaded rows in demo mode no row is added, so no new
			// specialist can be entered.
			this.ultraGrid.DataSource = data;
			
			// A fresh value list is attached on every bind, because a new DataSource rebuilds the
			// band's columns.
			ultraGrid.DisplayLayout.Bands[0].Columns["Groupe"].ValueList = GetGroupsValueList();
		}
		#endregion

		#region Méthode Validation groupe
		//-----------------------------------------------------------------------------------------
		//							ValidateSpecialist()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private bool ValidateSpecialist()
		{	
			// Commits the cell being edited so that the checks below see its latest text.
			ultraGrid.UpdateData();


            // The empty check runs first, so ValidateInterval only casts intervals that are
            // already filled.
            if(!ValidateEmptyValues())
			{
				ShowError((string)dic.Definitions["AllFields"]);
                return false;
			}

            if(!ValidateInterval())
			{
				ShowError((string)dic.Definitions["OverZeroInterval"]);
                return false;
			}

			HideError();
            return true;
		}


        /// <summary>
        /// Checks saved rows, and the blank row only once the user has typed in it. The ||
        /// short-circuits on saved rows, so CheckLastColumnIsEmpty, which needs the added row, is
        /// reached only for the added row itself. Nom, Prénom and the interval are trimmed; Groupe
        /// is not.
        /// </summary>
        private bool ValidateEmptyValues()
        {
			foreach(UltraGridRow row in ultraGrid.Rows)	
				if(row.Cells["CodeSpecialiste"].Value != System.DBNull.Value || CheckLastColumnIsEmpty() == false)
					if(row.Cells["Nom"].Text.Trim() == "" || row.Cells["Groupe"].Text == ""
						|| row.Cells["Prénom"].Text.Trim() == "" || row.Cells["Intervalle de l'emploi du temps"].Text.Trim() == "")
						return false;

	        return true;
        }

        /// <summary>
        /// Applies the same row filter as ValidateEmptyValues; an interval of 0 fails and 15
        /// passes. The cast expects the column to hold an int.
        /// </summary>
        private bool ValidateInterval()
        {
			foreach(UltraGridRow row in ultraGrid.Rows)	
				if(row.Cells["CodeSpecialiste"].Value != System.DBNull.Value || CheckLastColumnIsEmpty() == false)
					if(row.Cells["Intervalle de l'emploi du temps"].Value == System.DBNull.Value || (int)row.Cells["Intervalle de l'emploi du temps"].Value < 1)
						return false;

	        return true;
        }

		/// <summary>
		/// Only saved rows are compared, as displayed text, against the stored IntervallePlage; for
		/// example 15 shown against 30 stored returns true and makes Save ask for confirmation.
		/// </summary>
		private bool VerifyIntervalChanged()
		{
			foreach(UltraGridRow row in ultraGrid.Rows)	
				if(row.Cells["CodeSpecialiste"].Value != System.DBNull.Value && row.Cells["Intervalle de l'emploi du temps"].Text != row.Cells["IntervallePlage"].Text)
					return true;
			return false;
		}
		#endregion
		
		#region Récupérer la ligne ajoutée par l'utilisateur
		//-----------------------------------------------------------------------------------------
		//							GetLigneAjoutée()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private UltraGridRow GetAddedRow()
		{
			// Returns the first row with no specialist code, or null when there is none, as in
			// demo mode at the cap.
			foreach(UltraGridRow row in ultraGrid.Rows)
				if(row.Cells["CodeSpecialiste"].Value == System.DBNull.Value)
					return row;
			return null;
		}
		#endregion

		#region Verifier si la ligne ajoutée par l'utilisateur est Nulle
		//-----------------------------------------------------------------------------------------
		//							CheckLastColumnIsEmpty()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private Boolean CheckLastColumnIsEmpty()
		{
			// The row counts as untouched only when all text cells are blank and Est actif is
			// still checked, so unchecking Est actif alone makes the blank row count as filled.
			UltraGridRow row = GetAddedRow();

			return row.Cells["Nom"].Text == "" && row.Cells["Prénom"].Text == "" 
				&& row.Cells["Groupe"].Text == "" && Convert.ToBoolean(row.Cells["Est actif"].Value) == true && row.Cells["Intervalle de l'emploi du temps"].Text == "";
		}
		#endregion

		#region Méthode: Récupération des groupes de spécialistes
		//-----------------------------------------------------------------------------------------
		//							getGroupsValueList()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private Infragistics.Win.ValueList GetGroupsValueList()
		{					
			// The list holds names only, in the Hashtable's enumeration order; Save turns a chosen
			// name back into a code with GetGroupCode.
			specialistGroups.RefreshData();
			Hashtable list = specialistGroups.ListSpecialistGroups;

			Infragistics.Win.ValueList valueList = new Infragistics.Win.ValueList();

			foreach( string s in list.Values)
				valueList.ValueListItems.Add(s);

			return valueList;
		}
		#endregion

		#region Méthode: Sauvegarder le spécialiste
		//-----------------------------------------------------------------------------------------
		//							Save()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private void Save()
		{
			// When a saved interval has changed, the user must confirm the loss of information
			// first; answering No returns before anything is written and before dataChanged is
			// cleared.
			if (VerifyIntervalChanged() && MessageBox.Show(((string)dic.Definitions["LooseInfoMsg"]).Replace("/n","\n"), (string)dic.Definitions["ConfirmSave"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				return;
			
			//curseur wait
			Cursor = Cursors.WaitCursor;
            
			// Names of groups that no longer resolve, each kept once so the warning lists it only
			// once.
			ArrayList delGroupName = new ArrayList();

			//Validation et Sav des données
			foreach(UltraGridRow row in ultraGrid.Rows)	
			{
                // Refreshed for each row so that every lookup sees current groups. A row whose
                // group resolves to code 0 is not saved. Otherwise a row with a code is sent to
                // EditSpecialist, the filled blank row is sent to AddSpecialist with code 0, and
                // an untouched blank row is skipped.
                specialistGroups.RefreshData();

				//On affiche un message si le groupe n'existe pas (code = 0) et si l'utilisateur a ajouter un nom de group dans sa ligne
				//le message sera afficher seulement pour 1 fois pour le même nom de groupe pour ne pas exploser l'utilisateur
				if(row.Cells["Groupe"].Text != "" && specialistGroups.GetGroupCode(row.Cells["Groupe"].Text) == 0)					
				{
					if(delGroupName.Contains(row.Cells["Groupe"].Text) == false)
						delGroupName.Add(row.Cells["Groupe"].Text);
				}
				//Edition
				else if(row.Cells["CodeSpecialiste"].Value != System.DBNull.Value)
                    SpecialistManager.EditSpecialist(new Specialist((int)row.Cells["CodeSpecialiste"].Value, row.Cells["Nom"].Text, row.Cells["Prénom"].Text, (int)row.Cells["Intervalle de l'emploi du temps"].Value, Convert.ToBoolean(row.Cells["Est actif"].Value), specialistGroups.GetGroupCode(row.Cells["Groupe"].Text)));
				//Ajout seulement si pas la dernière ligne ajoutée par l'utilisateur
				else if(CheckLastColumnIsEmpty() == false)
                    SpecialistManager.AddSpecialist(new Specialist(0, row.Cells["Nom"].Text, row.Cells["Prénom"].Text, (int)row.Cells["Intervalle de l'emploi du temps"].Value, Convert.ToBoolean(row.Cells["Est actif"].Value), specialistGroups.GetGroupCode(row.Cells["Groupe"].Text)));                    
			}

			//affichage des messages groupe non valide!
			if(delGroupName.Count > 0)
				if(delGroupName.Count == 1)
					MessageBox.Show(string.Format((string)dic.Definitions["GroupDeletedMsg"], delGroupName[0]), (string)dic.Definitions["NoSave"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else
				{
					// For the names A and B this builds "'A', 'B'" for the plural message.
					string groups = "";
					for(int i = 0; i < delGroupName.Count; i++)
					{
						if(i != 0)
							groups += ", ";
						groups += "'" + (string)delGroupName[i] + "'";
					}
					MessageBox.Show(string.Format((string)dic.Definitions["GroupsDeletedMsg"], groups), (string)dic.Definitions["NoSave"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			
			//Refresh the groups
			DataSet data = SpecialistManager.ListAllSpecialistsDataSet();
			// Rebinding loads what was stored and adds a new blank row; edits in rows skipped for
			// an unknown group are dropped.
			ShowSpecialist(data);
			
			//curseur normal
			Cursor = Cursors.Default;

			// Cleared only here, so closing after a completed save does not prompt again.
			dataChanged = false;
		    // Makes the closing handler raise SpecialistChanged.
		    initialSpecialistChanged = true;
		}
		#endregion

		#region Méthode: Supprimer le spécialiste
		//-----------------------------------------------------------------------------------------
		//							Delete()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private void Delete()
		{
			//Init pour destruction 
			ArrayList delSpecialist = new ArrayList();
			// Kept in step with delSpecialist, holding grid indices; -1 in both marks the blank
			// add-row.
			ArrayList delRows = new ArrayList();
			// Names of specialists that SpecialistManager refused to delete, collected for one
			// warning.
			string deletedSpec = "";

			//Ajout à la liste les specialists à effacer
			for(int i = 0; i < ultraGrid.Selected.Rows.Count; i++)
			{
				UltraGridRow row = ultraGrid.Selected.Rows[i];
				if(row.Cells["CodeSpecialiste"].Value != System.DBNull.Value)
				{
					delSpecialist.Add((int)row.Cells["CodeSpecialiste"].Value);
					delRows.Add(row.Index);
				}
				else
				{
					delSpecialist.Add(-1);
					delRows.Add(-1);
				}
			}
			// Selecting only the blank row still leads to the confirmation prompt.
			if(delSpecialist.Count > 0)
			{
				DialogResult result = MessageBox.Show((string)dic.Definitions["ConfirmDelMsg"], (string)dic.Definitions["ConfirmDel"], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(result != DialogResult.No)
				{
					// Set before any grid row is removed, so ultraGrid_BeforeRowsDeleted lets the
					// deletions below through.
					deleteMode = true;
					//curseur wait
					Cursor = Cursors.WaitCursor;

					//Verifier si présent dans les emplois du temps
					for(int i = delSpecialist.Count - 1; i >= 0; i--)
						if((int)delSpecialist[i] != -1) //-1 pour la dernière ligne ajouté (donc Nouvelle)
							if(SpecialistManager.VérifySpecialistToDelete((int)delSpecialist[i]))
								SpecialistManager.DeleteSpecialist((int)delSpecialist[i]);
							else 
							{
								// Walking backward lets RemoveAt(i) drop entries without shifting
								// the ones not yet visited, keeping both lists aligned. Prepending
								// each name keeps the message in selection order.
								deletedSpec = "\n   - " + ultraGrid.Rows[(int)delRows[i]].Cells["Prénom"].Text + " " + ultraGrid.Rows[(int)delRows[i]].Cells["Nom"].Text + deletedSpec;
								delRows.RemoveAt(i); //Ce sera pas suppimé dans la grille à cause qu'il est lié à des entrées de type "emploi du temps"
							}


					// Suppression dans la grille(delRows est déjà trié dans la méthode de la sélection de ligne à supprimer)
					delRows.Sort();
					// After the ascending sort, -1 comes first, so deleting from the highest index
					// down keeps the remaining indices valid, and the blank-row reset runs last.
					for(int i = delRows.Count - 1; i >= 0; i--)
						if((int)delRows[i] != -1)
							ultraGrid.Rows[(int)delRows[i]].Delete(false);
						else
						{ //Réinitialisation de la Ligne nouvelle
							// The blank row is cleared rather than deleted, so the add-row stays
							// in the grid.
							UltraGridRow row = GetAddedRow();
							foreach(UltraGridCell cell in row.Cells)
								cell.Value = System.DBNull.Value;
							row.Cells["Est actif"].Value = 1;
						}

					DataSet data = SpecialistManager.ListAllSpecialistsDataSet();
					// In demo mode, a blank row is rebound once the count drops back below the
					// cap, when none is shown.
					if(Convert.ToBoolean(Session.getItem("Demo")) && GetAddedRow() == null && data.Tables[0].Rows.Count < maxSpecialistDemo)
                    {
                        this.AddRow(data);
                        this.ultraGrid.DataSource = data;
                        ultraGrid.DisplayLayout.Bands[0].Columns["Groupe"].ValueList = GetGroupsValueList();
                    }

					// deleteMode is cleared only after all grid removals, so later deletions from
					// the grid go back through Delete.
					ultraGrid.Update();
					deleteMode = false;
					
					//curseur normal
					Cursor = Cursors.Default;

					//Affiche un message si certains specialist n'ont pas été supprimer car attachés à certaine requete...
					if(deletedSpec != "")
						MessageBox.Show((string)dic.Definitions["LinkedSpecMsg"] + deletedSpec, (string)dic.Definitions["NoDelete"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                
					HideError();
					
					// Tells the closing handler to raise SpecialistChanged, even though
					// dataChanged is left unchanged.
					initialSpecialistChanged = true;

				}
			}
		}
		#endregion

		#region Code généré par le Designer Windows
		//-----------------------------------------------------------------------------------------
		//							InitializeComponent()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SpecialistForm));
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).BeginInit();
			// 
			// ultraButtonBack
			// 
			this.ultraButtonBack.Location = new System.Drawing.Point(635, 3);
			this.ultraButtonBack.Name = "ultraButtonBack";
			this.ultraButtonBack.TabIndex = 6;
			// 
			// ultraButtonSave
			// 
			this.ultraButtonSave.Location = new System.Drawing.Point(227, 3);
			this.ultraButtonSave.Name = "ultraButtonSave";
			// 
			// ultraButtonDelete
			// 
			this.ultraButtonDelete.Location = new System.Drawing.Point(363, 3);
			this.ultraButtonDelete.Name = "ultraButtonDelete";
			// 
			// ultraButtonNewGroup
			// 
			this.ultraButtonNewGroup.Location = new System.Drawing.Point(499, 3);
			this.ultraButtonNewGroup.Name = "ultraButtonNewGroup";
			this.ultraButtonNewGroup.TabIndex = 5;
			// 
			// ultraGrid
			// 
			appearance1.BackColor = System.Drawing.Color.White;
			this.ultraGrid.DisplayLayout.Appearance = appearance1;
			appearance2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(122)), ((System.Byte)(150)), ((System.Byte)(223)));
			appearance2.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			appearance2.ForeColor = System.Drawing.Color.White;
			this.ultraGrid.DisplayLayout.CaptionAppearance = appearance2;
			appearance3.BackColor = System.Drawing.Color.White;
			appearance3.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.ultraGrid.DisplayLayout.Override.HeaderAppearance = appearance3;
			this.ultraGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
			appearance4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.ultraGrid.DisplayLayout.Override.RowSelectorAppearance = appearance4;
			this.ultraGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			appearance5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(49)), ((System.Byte)(106)), ((System.Byte)(197)));
			appearance5.ForeColor = System.Drawing.Color.White;
			this.ultraGrid.DisplayLayout.Override.SelectedRowAppearance = appearance5;
			this.ultraGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGrid.Name = "ultraGrid";
			this.ultraGrid.Size = new System.Drawing.Size(788, 384);
			// 
			// userHeader
			// 
			this.userHeader.Name = "userHeader";
			this.userHeader.Size = new System.Drawing.Size(788, 109);
			// 
			// userBottom
			// 
			this.userBottom.Location = new System.Drawing.Point(2, 549);
			this.userBottom.Name = "userBottom";
			this.userBottom.Size = new System.Drawing.Size(789, 15);
			// 
			// panButtons
			// 
			this.panButtons.Location = new System.Drawing.Point(2, 532);
			this.panButtons.Name = "panButtons";
			this.panButtons.Size = new System.Drawing.Size(788, 32);
			// 
			// panelComments
			// 
			this.panelComments.Location = new System.Drawing.Point(2, 426);
			this.panelComments.Name = "panelComments";
			this.panelComments.Size = new System.Drawing.Size(788, 104);
			// 
			// labelComment
			// 
			this.labelComment.Name = "labelComment";
			// 
			// textBoxComment
			// 
			this.textBoxComment.Name = "textBoxComment";
			this.textBoxComment.Size = new System.Drawing.Size(772, 64);
			// 
			// SpecialistForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(208)));
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SpecialistForm";
			this.Text = "Gestion des spécialistes";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SpecialistForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).EndInit();

		}
		#endregion

		#region Méthode: Libère les resources utilisées
		//-----------------------------------------------------------------------------------------
		//							Dispose()
		//-----------------------------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------------------------

		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit dispose; base.Dispose runs in both
			// cases.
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
	}
}
