/*
 * Lets the user maintain appointment types in an Infragistics grid: edit rows in place, fill one
 * blank trailing row to add a type, delete selected rows, and edit each row's comment in a side
 * text box. ShowAppType appends that blank row before binding, and GetAddedRow later finds it
 * because its CodeTypeRendezVous is DBNull. Save validates nothing itself; callers run
 * ValidateAppTypes first, then Save writes every stored row, adds the blank row if it holds input,
 * manages comments through CommentManager and reloads. The flags dataChanged, deleteMode and
 * initialAppTypesChanged carry state between the grid handlers, Delete, Save and the closing
 * handler.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;

using Jalterio.Meltetec.Win.Utils;
using Jalterio.Meltetec.BusinessRules;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using WinForm = System.Windows.Forms;

namespace Jalterio.Meltetec
{
	/// <summary>
	/// Description résumée de AppointmentTypeForm.
	/// </summary>
	public class AppointmentTypeForm : ManagerFrameForm
	{
		/// <summary>
		/// Loads the list, edits, adds and deletes types, and tells whether a type already has
		/// appointments.
		/// </summary>
		private Jalterio.Meltetec.BusinessRules.AppointmentTypeManager appTypeManager = new AppointmentTypeManager();
		
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Supplies the colour drop-down entries and, in Save, turns the chosen Couleur value back
		/// into a colour through GetColor.
		/// </summary>
		private Jalterio.Meltetec.BusinessRules.Colors colors = new Colors();

		/// <summary>
		/// Set by cell edits and by comment changes; only Save clears it. The closing handler reads
		/// it to decide whether to offer saving.
		/// </summary>
		private bool dataChanged = false;
		/// <summary>
		/// True only while Delete removes grid rows itself, so ultraGrid_BeforeRowsDeleted lets
		/// those deletions through instead of calling Delete again.
		/// </summary>
		private bool deleteMode = false;
		/// <summary>
		/// Set after a confirmed delete pass or a save and never cleared; it makes the closing
		/// handler raise AppTypesChanged.
		/// </summary>
		bool initialAppTypesChanged = false;

		private System.EventHandler appTypesChanged;
		private TextDictionary dic;

		/// <summary>
		/// Handlers are combined into the private delegate by hand; it is raised only from
		/// AppointmentTypeForm_Closing.
		/// </summary>
		public event System.EventHandler AppTypesChanged
		{
			add{appTypesChanged = (System.EventHandler)Delegate.Combine(appTypesChanged,value);}
			remove{appTypesChanged = (System.EventHandler)Delegate.Remove(appTypesChanged,value);}
		}


		#region Constructor
		/// <summary>
		/// Order matters: the dictionary is loaded before it is read, and ShowAppType binds the
		/// data before Bands[0] columns are looked up by key. setLanguage runs last, so its
		/// captions replace the French ones set above, including "Répétition (minutes)".
		/// </summary>
		public AppointmentTypeForm()
		{
			InitializeComponent();

			dic = new TextDictionary(this.GetType().FullName);
			dic.LoadFromFile();

			CommentAreaShowed = true;

			DeleteButton(ultraButtonNewGroup);
			ultraGrid.AfterRowActivate += new System.EventHandler(ultraGrid_AfterRowActivate);
			textBoxComment.TextChanged += new System.EventHandler(textBoxComments_TextChanged);
			ultraGrid.CellChange += new CellEventHandler(ultraGrid_CellChange);
			ultraButtonBack.Click += new System.EventHandler(ultraButtonBack_Click);
			ultraButtonDelete.Click += new System.EventHandler(ultraButtonDelete_Click);
			ultraButtonSave.Click += new System.EventHandler(ultraButtonSave_Click);
			ultraGrid.KeyPress += new WinForm.KeyPressEventHandler(ultraGrid_KeyPress);
			ultraGrid.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(ultraGrid_BeforeRowsDeleted);

			ultraGrid.Text = "Liste des types de rendez-vous";
			userHeader.TitleWindows = "Gestion des types de rendez-vous";

			// Builds the Couleur drop-down from colors.ListColors, one item per entry, cast to
			// BusinessRules.Color.
			ArrayList listColor = colors.ListColors;
			Infragistics.Win.ValueList listMembers = new Infragistics.Win.ValueList();
			for(int i=0; i < listColor.Count; i++)
			{
				listMembers.ValueListItems.Add((BusinessRules.Color)listColor[i]);
			}

			ShowAppType(appTypeManager.GetAppointmentTypeListDataSet());

			// These columns stay bound but hidden: the id marks stored rows, Commentaire is edited
			// through textBoxComment, and CodeCommentaire is used by Save and Delete.
			ultraGrid.DisplayLayout.Bands[0].Columns["CodeTypeRendezVous"].Hidden = true;
			ultraGrid.DisplayLayout.Bands[0].Columns["Commentaire"].Hidden = true;
			ultraGrid.DisplayLayout.Bands[0].Columns["CodeCommentaire"].Hidden = true;
			
			ultraGrid.DisplayLayout.Bands[0].Columns["Est actif"].Style = ColumnStyle.CheckBox;
			ultraGrid.DisplayLayout.Bands[0].Columns["Couleur"].Style = ColumnStyle.DropDownList;
			ultraGrid.DisplayLayout.Bands[0].Columns["Nécessite un client"].Style = ColumnStyle.CheckBox;

			ultraGrid.DisplayLayout.Bands[0].Columns["Couleur"].ValueList = listMembers;

			// The length limits work with ultraGrid_KeyPress to keep Priorité and Répétition to
			// short digit strings.
			ultraGrid.DisplayLayout.Bands[0].Columns["Priorité"].FieldLen = 5;
			ultraGrid.DisplayLayout.Bands[0].Columns["Répétition"].FieldLen = 3;
			ultraGrid.DisplayLayout.Bands[0].Columns["Répétition"].Header.Caption = "Répétition (minutes)";

			ultraGrid.DisplayLayout.Bands[0].Columns["Nom"].FieldLen = 50;

			// pour la traduction du message de la colonne 
			Infragistics.Win.UltraWinGrid.Resources.Customizer.SetCustomizedString("DataErrorCellUpdateUnableToConvert",(String)dic.Definitions["DataErrorCellUpdateUnableToConvert"]);

			ResetCellWidth();
			setLanguage();
		}
		#endregion

		private void ultraButtonBack_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void ultraButtonDelete_Click(object sender, System.EventArgs e)
		{
			Delete();
		}

		/// <summary>
		/// Builds two parallel lists, one entry per selected row. The add row, which has no id, is
		/// stored as -1 in both so the positions stay paired. Store deletions run from the last
		/// entry back, so RemoveAt(i) after a failure shifts only entries already handled.
		/// </summary>
		private void Delete()
		{
			// manage constraint delete error
			ArrayList idToDelete = new ArrayList();
			ArrayList rowToDelete = new ArrayList();
			string typesNotDeleted = "";
			for(int i=0; i < ultraGrid.Selected.Rows.Count; i++)
			{
				UltraGridRow row = ultraGrid.Selected.Rows[i];
				if(row.Cells["CodeTypeRendezVous"].Value != DBNull.Value)
				{
                    idToDelete.Add((int)row.Cells["CodeTypeRendezVous"].Value);
					rowToDelete.Add(row.Index);
				}
				else
				{
					idToDelete.Add(-1);
					rowToDelete.Add(-1);
				}
			}
			if (idToDelete.Count > 0)
			{
				if (WinForm.MessageBox.Show((string)dic.Definitions["ConfirmSupprMsg"], (string)dic.Definitions["ConfirmSuppr"], WinForm.MessageBoxButtons.YesNo , WinForm.MessageBoxIcon.Question) == WinForm.DialogResult.No)
				{
					return;
				}

				deleteMode = true;
				this.Cursor = WinForm.Cursors.WaitCursor;
				// A type whose deletion throws keeps its grid row. Its name is put in front of
				// typesNotDeleted, so the warning lists names in selection order.
				for(int i=idToDelete.Count-1; i >= 0; i--)
				{
					if((int)idToDelete[i]!=-1)
					{
						try
						{
							appTypeManager.DeleteAppointmentType((int)idToDelete[i]);
							// The comment is deleted only after its type, which no longer refers
							// to it.
							if((int)ultraGrid.Rows[(int)rowToDelete[i]].Cells["CodeCommentaire"].Value != 0)
							{
								CommentManager.DeleteComment((int)ultraGrid.Rows[(int)rowToDelete[i]].Cells["CodeCommentaire"].Value);
							}
						}
						catch
						{
							typesNotDeleted = "\n   - " + ultraGrid.Rows[(int)rowToDelete[i]].Cells["Nom"].Text + typesNotDeleted;
							rowToDelete.RemoveAt(i);
						}
					}
				}

				// Rows must be deleted from last to the first
				rowToDelete.Sort();

				// Ascending sort then a backward loop removes the highest index first, so lower
				// indexes stay valid. -1 sorts first. Example: rows [4, -1] after one failure
				// become [-1, 4], so row 4 is deleted, then the add row is cleared.
				for(int i=rowToDelete.Count-1; i >= 0; i--)
				{
					if((int)rowToDelete[i]!=-1)
					{
						// Runs while deleteMode is true, so ultraGrid_BeforeRowsDeleted does not
						// step in.
						ultraGrid.Rows[(int)rowToDelete[i]].Delete(false);
					}
					else
					{
                        // The add row is blanked, not removed, and both check boxes go back to 1,
                        // as in AddRow, so CheckLastColumnIsEmpty treats it as empty again.
                        UltraGridRow newrow = GetAddedRow();
                        foreach (UltraGridCell cell in newrow.Cells)
                        {
                            cell.Value = DBNull.Value;
                        }
                        newrow.Cells["Est actif"].Value = 1;
                        newrow.Cells["Nécessite un client"].Value = 1;
					}
				}
				ultraGrid.Update();
				deleteMode = false;

				this.Cursor = WinForm.Cursors.Default;
				
				HideError();
				initialAppTypesChanged = true;

				// Show msg error
				if(typesNotDeleted != "")
				{
					
					WinForm.MessageBox.Show((string)dic.Definitions["NonSupprMsg"] + typesNotDeleted, (string)dic.Definitions["NonSuppr"], WinForm.MessageBoxButtons.OK, WinForm.MessageBoxIcon.Warning);
				}
			}
		}

		#region Events
		private void ultraButtonSave_Click(object sender, System.EventArgs e)
		{
			if(ValidateAppTypes())
			{
				Save();
			}
		}

		/// <summary>
		/// Unticking Nécessite un client locks Répétition and forces it to 1; ticking unlocks it.
		/// The check reads the cell's displayed text.
		/// </summary>
		private void ultraGrid_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			UltraGridCell cell = e.Cell;
			if(cell.Column.Key == "Nécessite un client")
			{
				if(Convert.ToBoolean(cell.Text))
				{
					cell.Row.Cells["Répétition"].Activation = Activation.AllowEdit;
				}
				else
				{
					cell.Row.Cells["Répétition"].Activation = Activation.NoEdit;
					cell.Row.Cells["Répétition"].Value = 1;
				}
			}
			dataChanged = true;
		}

		/// <summary>
		/// Copies the hidden comment into the text box. The resulting TextChanged writes back
		/// identical text and so does not set dataChanged.
		/// </summary>
		private void ultraGrid_AfterRowActivate(object sender, System.EventArgs e)
		{
			UltraGrid grid = (UltraGrid)sender;
			textBoxComment.Text = grid.ActiveRow.Cells["Commentaire"].Text;
		}

		/// <summary>
		/// Every keystroke is copied into the active row's Commentaire cell, where Save reads it.
		/// dataChanged is set only when the text really differs.
		/// </summary>
		private void textBoxComments_TextChanged(object sender, System.EventArgs e)
		{
			if(ultraGrid.ActiveRow!=null)
			{
				if(ultraGrid.ActiveRow.Cells["Commentaire"].Text != textBoxComment.Text)
				{
					dataChanged = true;
				}
				ultraGrid.ActiveRow.Cells["Commentaire"].Value = textBoxComment.Text;
			}
		}

		/// <summary>
		/// Acts only with no rows selected and the active cell in Priorité or Répétition. Digits
		/// and control characters such as backspace pass. An ordinary space is rejected. Other
		/// space-separator characters are not blocked.
		/// </summary>
		private void ultraGrid_KeyPress(object sender, WinForm.KeyPressEventArgs e)
		{
			if(ultraGrid.Selected.Rows.Count==0 && ultraGrid.ActiveCell!=null)
			{
				if(ultraGrid.ActiveCell.Column.Key=="Priorité" || ultraGrid.ActiveCell.Column.Key=="Répétition")
				{
					if((!Char.IsDigit(e.KeyChar) && Char.GetUnicodeCategory(e.KeyChar).ToString().ToUpper() != UnicodeCategory.SpaceSeparator.ToString().ToUpper() &&
						Char.GetUnicodeCategory(e.KeyChar).ToString().ToUpper() != "CONTROL") || e.KeyChar==' ')
					{
						e.Handled = true;
					}
				}
			}
		}

		/// <summary>
		/// Yes saves if validation passes, or cancels the close so the error stays visible; No
		/// closes without saving; Cancel keeps the form open. AppTypesChanged is then raised
		/// whenever initialAppTypesChanged is set, whatever the prompt's outcome.
		/// </summary>
		private void AppointmentTypeForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(dataChanged)
			{
				WinForm.DialogResult result = WinForm.MessageBox.Show((string)dic.Definitions["QuitMsg"], (string)dic.Definitions["Quit"], WinForm.MessageBoxButtons.YesNoCancel , WinForm.MessageBoxIcon.Question);
				if(result == WinForm.DialogResult.Yes)
				{
					if(ValidateAppTypes())
					{
						Save();
					}
					else
					{
						e.Cancel = true;
					}
				}
				else if(result == WinForm.DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}

			// OPTIM : Fire AppTypesChanged event just when the app types were changed
			if(initialAppTypesChanged && appTypesChanged != null)
				appTypesChanged(this,new System.EventArgs());
		}

		/// <summary>
		/// The grid's own prompt is turned off. A deletion started by the grid goes through Delete
		/// and the grid's own removal is cancelled. Deletions made inside Delete (deleteMode true)
		/// are allowed through.
		/// </summary>
		private void ultraGrid_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
		{
            e.DisplayPromptMsg = false;
            if (!deleteMode)
            {
                // Gestion en interne de la suppression
                Delete();
                // On indique qu'on a plus besoin du message de confirmation de suppression des lignes
                deleteMode = false;
                // Annulation de la suppression des lignes en tant que telle
                e.Cancel = true;
            }
		}
		#endregion

		private void setLanguage()
		{
			this.Text = (string)dic.Definitions["AppointmentTypeForm"];
			userHeader.TitleWindows = (string)dic.Definitions["AppointmentTypeForm"];
				
			ultraGrid.Text = (string)dic.Definitions["ultraGrid"];
			ultraGrid.DisplayLayout.Bands[0].Columns["Est actif"].Header.Caption = (string)dic.Definitions["EstActif"];
			ultraGrid.DisplayLayout.Bands[0].Columns["Couleur"].Header.Caption = (string)dic.Definitions["Couleur"];
			ultraGrid.DisplayLayout.Bands[0].Columns["Nécessite un client"].Header.Caption = (string)dic.Definitions["NecessiteClient"];
			ultraGrid.DisplayLayout.Bands[0].Columns["Répétition"].Header.Caption = (string)dic.Definitions["Repetition"];
			ultraGrid.DisplayLayout.Bands[0].Columns["Nom"].Header.Caption = (string)dic.Definitions["Nom"];
			ultraGrid.DisplayLayout.Bands[0].Columns["Priorité"].Header.Caption = (string)dic.Definitions["Priorite"];
		}

        #region Private Methods
        /// <summary>
        /// Appends the blank add row: the entries at positions 5 and 6 start at 1 and the rest are
        /// null, stored as DBNull, so the row has no CodeTypeRendezVous.
        /// </summary>
        private void AddRow(DataSet data)
        {
            object[] row ={ null, null, null, null, null, 1, 1, null };
            data.Tables[0].Rows.Add(row);
        }

        /// <summary>
        /// UpdateData commits a cell still being edited before the checks. Checks run in order, and
        /// the first failure shows its message and stops.
        /// </summary>
        private bool ValidateAppTypes()
        {
            ultraGrid.UpdateData();

            if (!ValidateEmptyValues())
            {
                ShowError((string)dic.Definitions["ChampOblig"]);
                return false;
            }
            if (!ValidatePriority())
            {
                ShowError((string)dic.Definitions["PrioUnique"]);
                return false;
            }
            if (!ValidateRepetition())
            {
                ShowError((string)dic.Definitions["RepetSupZero"]);
                return false;
            }

            HideError();
            return true;
        }

        private bool ValidateEmptyValues()
        {
            foreach (UltraGridRow row in ultraGrid.Rows)
            {
                // Stored rows are always checked; the add row is checked only if
                // CheckLastColumnIsEmpty finds input in it.
                if (row.Cells["CodeTypeRendezVous"].Value != DBNull.Value || !CheckLastColumnIsEmpty())  //Si on a pas une nouvelle ligne, ou bien une nouvelle ligne avec des valeurs
                {
                    // Fails on a blank Nom, Couleur, Priorité or Répétition. Comments are
                    // optional.
                    if (row.Cells["Nom"].Text.Trim() == "" || row.Cells["Couleur"].Text.Trim() == "" || row.Cells["Priorité"].Text.Trim() == "" || row.Cells["Répétition"].Text.Trim() == "")
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Priorities must be at least 1 and distinct across checked rows. Example: 1, 3, 3 fails
        /// at the second 3. Each value is compared with those already collected.
        /// </summary>
        private bool ValidatePriority()
        {
            ArrayList ArrayPriority = new ArrayList(); //Pour éviter que deux types aient la même priorité
            foreach (UltraGridRow row in ultraGrid.Rows)
            {
                if (row.Cells["CodeTypeRendezVous"].Value != DBNull.Value || !CheckLastColumnIsEmpty())  //Si on a pas une nouvelle ligne, ou bien une nouvelle ligne avec des valeurs
                {
                    if (row.Cells["Priorité"].Value == DBNull.Value || (int)row.Cells["Priorité"].Value < 1)
                    {
                        return false;
                    }
                    for (int i = 0; i < ArrayPriority.Count; i++)
                    {
                        if ((int)ArrayPriority[i] == (int)row.Cells["Priorité"].Value)
                        {
                            return false;
                        }
                    }
                    ArrayPriority.Add((int)row.Cells["Priorité"].Value);
                }
            }
            return true;
        }

        private bool ValidateRepetition()
        {
            foreach (UltraGridRow row in ultraGrid.Rows)
            {
                if (row.Cells["CodeTypeRendezVous"].Value != DBNull.Value || !CheckLastColumnIsEmpty())  //Si on a pas une nouvelle ligne, ou bien une nouvelle ligne avec des valeurs
                {
                    // Répétition must be present and at least 1; ultraGrid_CellChange forces 1
                    // when no client is required.
                    if (row.Cells["Répétition"].Value == DBNull.Value || (int)row.Cells["Répétition"].Value < 1)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        // Indique si la ligne d'ajout ne contient aucune valeur saisie
        private bool CheckLastColumnIsEmpty()
        {
            bool result = true;
            UltraGridRow newRow = GetAddedRow();
            // The row counts as empty when Nom, Répétition and Priorité are blank and both check
            // boxes are still true. Couleur and Commentaire are not looked at, so a row with only
            // a colour chosen is still empty and is skipped by Save.
            return(newRow.Cells["Nom"].Text == "" && newRow.Cells["Répétition"].Text == "" && Convert.ToBoolean(newRow.Cells["Nécessite un client"].Value) && newRow.Cells["Priorité"].Text == "" && Convert.ToBoolean(newRow.Cells["Est actif"].Value)==result);
        }

        /// <summary>
        /// Appends the add row, then binds. For stored rows, Répétition is editable only when a
        /// client is required, and Nécessite un client is locked once the type already has
        /// appointments.
        /// </summary>
        private void ShowAppType(DataSet data)
        {
            AddRow(data);
            ultraGrid.DataSource = data;
            
            foreach (UltraGridRow row in ultraGrid.Rows)
            {
                if (row.Cells["CodeTypeRendezVous"].Value != DBNull.Value)
                {
                    if (Convert.ToBoolean(row.Cells["Nécessite un client"].Text))
                    {
                        row.Cells["Répétition"].Activation = Activation.AllowEdit;
                    }
                    else
                    {
                        row.Cells["Répétition"].Activation = Activation.NoEdit;
                    }

                    if (appTypeManager.ContainsAppointment((int)row.Cells["CodeTypeRendezVous"].Value))
                    {
                        row.Cells["Nécessite un client"].Activation = Activation.NoEdit;
                    }
                    else
                    {
                        row.Cells["Nécessite un client"].Activation = Activation.AllowEdit;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first row with a DBNull id, which is the row AddRow appended or null if none
        /// is found.
        /// </summary>
        private UltraGridRow GetAddedRow()
        {
            foreach (UltraGridRow row in ultraGrid.Rows)
            {
                if (row.Cells["CodeTypeRendezVous"].Value == DBNull.Value)
                {
                    return row;
                }
            }
            return null; //One must have a row added as ShowAppType() calls AddRow()
        }

        private void Save()
        {
            this.Cursor = WinForm.Cursors.WaitCursor;

            // If a comment is emptied, it is deleted only after the app type no longer refers to it

            foreach (UltraGridRow row in ultraGrid.Rows)
            {
                // for comments
                Comment comment = new Comment(0, "");
                // Holds the id of a comment emptied by the user, deleted only after the type stops
                // referring to it.
                int CommDelId = 0;

                if (row.Cells["CodeTypeRendezVous"].Value != DBNull.Value)
                {
                    // Existing comment: deleted if emptied, edited otherwise. No comment yet: one
                    // is created only when text was typed. Otherwise Comment(0, "") is passed.
                    if ((int)row.Cells["CodeCommentaire"].Value != 0)
                    {
                        if (row.Cells["Commentaire"].Text.Trim() == "")
                        {
                            CommDelId = (int)row.Cells["CodeCommentaire"].Value;
                        }
                        else
                        {
                            comment = CommentManager.EditComment(new Comment((int)row.Cells["CodeCommentaire"].Value, row.Cells["Commentaire"].Text.Trim()));
                        }
                    }
                    else if (row.Cells["Commentaire"].Text.Trim() != "")
                    {
                        comment = CommentManager.AddComment(row.Cells["Commentaire"].Text.Trim());
                    }

                    // Writes every stored row back, changed or not, from the grid's current
                    // values.
                    appTypeManager.EditAppointmentType(new AppointmentType(
                        (int)row.Cells["CodeTypeRendezVous"].Value, row.Cells["Nom"].Text, colors.GetColor((String)row.Cells["Couleur"].Value), (int)row.Cells["Répétition"].Value, comment, Convert.ToBoolean(row.Cells["Nécessite un client"].Value), (int)row.Cells["Priorité"].Value, Convert.ToBoolean(row.Cells["Est actif"].Value)));

                    if (CommDelId != 0)
                    {
                        CommentManager.DeleteComment(CommDelId);
                    }
                }
            }

            // The add row is written only if it holds input; validation has already required its
            // key fields.
            if (!CheckLastColumnIsEmpty())
            {
                UltraGridRow newrow = GetAddedRow();

                // for comments
                Comment comment = new Comment(0, "");
                if (newrow.Cells["Commentaire"].Text.Trim() != "")
                {
                    comment = CommentManager.AddComment(newrow.Cells["Commentaire"].Text.Trim());

                }

                appTypeManager.AddAppointmentType(new AppointmentType(
                    0, newrow.Cells["Nom"].Text, colors.GetColor((String)newrow.Cells["Couleur"].Value), (int)newrow.Cells["Répétition"].Value, comment, Convert.ToBoolean(newrow.Cells["Nécessite un client"].Value), (int)newrow.Cells["Priorité"].Value, Convert.ToBoolean(newrow.Cells["Est actif"].Value)));
            }

            // Reloading gives the new type its id and ShowAppType a fresh blank add row.
            DataSet data = appTypeManager.GetAppointmentTypeListDataSet();
            ShowAppType(data);
            initialAppTypesChanged = true;
            this.Cursor = WinForm.Cursors.Default;
            dataChanged = false;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne pas modifier
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
			Infragistics.Win.Appearance _DisplayLayout_Appearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _DisplayLayout_CaptionAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _Override_HeaderAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _Override_RowSelectorAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _Override_SelectedRowAppearance = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AppointmentTypeForm));
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).BeginInit();
			// 
			// ultraButtonBack
			// 
			this.ultraButtonBack.Name = "ultraButtonBack";
			this.ultraButtonBack.TabIndex = 6;
			//
			// ultraButtonSave
			//
			this.ultraButtonSave.Name = "ultraButtonSave";
			// 
			// ultraButtonDelete
			// 
			this.ultraButtonDelete.Name = "ultraButtonDelete";
			// 
			// ultraButtonNewGroup
			// 
			this.ultraButtonNewGroup.Name = "ultraButtonNewGroup";
			this.ultraButtonNewGroup.TabIndex = 5;
			// 
			// ultraGrid
			// 
			_DisplayLayout_Appearance.BackColor = System.Drawing.Color.White;
			this.ultraGrid.DisplayLayout.Appearance = _DisplayLayout_Appearance;
			_DisplayLayout_CaptionAppearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(122)), ((System.Byte)(150)), ((System.Byte)(223)));
			_DisplayLayout_CaptionAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			_DisplayLayout_CaptionAppearance.ForeColor = System.Drawing.Color.White;
			this.ultraGrid.DisplayLayout.CaptionAppearance = _DisplayLayout_CaptionAppearance;
			_Override_HeaderAppearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			_Override_HeaderAppearance.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			_Override_HeaderAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.ultraGrid.DisplayLayout.Override.HeaderAppearance = _Override_HeaderAppearance;
			this.ultraGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
			_Override_RowSelectorAppearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.ultraGrid.DisplayLayout.Override.RowSelectorAppearance = _Override_RowSelectorAppearance;
			this.ultraGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			_Override_SelectedRowAppearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(49)), ((System.Byte)(106)), ((System.Byte)(197)));
			_Override_SelectedRowAppearance.ForeColor = System.Drawing.Color.White;
			this.ultraGrid.DisplayLayout.Override.SelectedRowAppearance = _Override_SelectedRowAppearance;
			this.ultraGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGrid.Name = "ultraGrid";
			// 
			// userHeader
			// 
			this.userHeader.Name = "userHeader";
			// 
			// userBottom
			// 
			this.userBottom.Name = "userBottom";
			// 
			// panButtons
			// 
			this.panButtons.Name = "panButtons";
			// 
			// panelComments
			// 
			this.panelComments.Name = "panelComments";
			// 
			// labelComment
			// 
			this.labelComment.Name = "labelComment";
			// 
			// textBoxComment
			// 
			this.textBoxComment.Name = "textBoxComment";
			//
			// AppointmentTypeForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.ClientSize = new System.Drawing.Size(800, 590);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AppointmentTypeForm";
			this.Text = "Gestion des types de rendez-vous";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AppointmentTypeForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).EndInit();

        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the components container when called with disposing true, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

	}
}
