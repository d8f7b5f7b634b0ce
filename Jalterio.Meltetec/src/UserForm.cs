/*
 * Lets an operator list, add, edit and delete users in a grid bound to the DataSet from
 * UserManager.GetAllUsers, with drop-down lists for user group and specialist. The constructor
 * loads localized text, binds the data, configures the grid and value lists, and then applies the
 * language captions. While the user count is below the Session value "UserCountLicence", ShowUsers
 * appends one blank entry row, marked by a DBNull LigneAjout cell, for typing a new user. Save
 * validates every row, then edits existing users or adds the entry row, and rebinds a fresh
 * DataSet; Delete removes the selected users through UserManager and also rebinds. The editMode
 * and deleteMode flags carry state between grid events, button clicks and the closing prompt.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;

namespace Jalterio.Meltetec
{

    /// <summary>
    /// Keeps no copy of the user data: the grid's DataSource holds it, and each save or delete
    /// replaces it with a fresh DataSet from UserManager.
    /// </summary>
    public class UserForm : ManagerFrameForm
    {
        #region Declarations

        /// <summary>
        /// Booléen permettant de savoir si on se trouve en mode Ajout ou Édition
        /// </summary>
        private bool editMode;
        /// <summary>
        /// Booléen permettant de savoir si on se trouve en mode Suppression ou non
        /// </summary>
        private bool deleteMode = false;
        /// <summary>
        /// Read-only box created in InitialiazeControls and laid over textBoxComment, showing the
        /// active row's group description and its interface access text.
        /// </summary>
        private System.Windows.Forms.RichTextBox ritchTextBoxDescription;
        /// <summary>
        /// Gestionnaire du langage
        /// </summary>
        private Win.Utils.TextDictionary dic;

        /// <summary>
        /// Never assigned in this class, so Dispose skips it and only the base disposal runs.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion

        #region Constructeurs
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public UserForm()
        {

            InitializeComponent();

            // Definitions are loaded here, before InitializeUserGroupList,
            // InitializeSpecialistList and SetLanguage read entries such as Select, None and the
            // column captions.
            dic = new Win.Utils.TextDictionary(this.GetType().FullName);
            dic.LoadFromFile();

            // In demo mode the header shows the evaluation text with a wider comment area;
            // Convert.ToBoolean gives false when the session item is null.
            if (Convert.ToBoolean(Win.Utils.Session.getItem("Demo")))
            {
                this.userHeader.Comment = ((string)dic.Definitions["EvalVersionTitle"]);
                this.userHeader.CommentWidth = 365;
            }

            // These titles are replaced by dictionary text when SetLanguage runs at the end of the
            // constructor.
            this.userHeader.TitleWindows = "Gestion des usagers";
            this.CommentAreaShowed = true;
            this.CommentAreaTitle = "Description du groupe d'usagers";

            // Order matters: the description box must exist before binding can activate a row and
            // call ChangeUserGroupDescription, and ShowUsers must bind the data before
            // InitializeUltraGrid and SetLanguage can reach the band's columns.
            InitialiazeControls();
            ShowUsers(UserManager.GetAllUsers());
            InitializeUltraGrid();
            InitializeUserGroupList();
            InitializeSpecialistList();
            // Sets the entry row's group and specialist to 0, the Select and None items, now that
            // the value lists exist; it is null when ShowUsers added no row because the licence
            // count was reached.
            UltraGridRow addedRow = GetAddedRow();
            if (addedRow != null)
            {
                addedRow.Cells["NomGroupeUsager"].Value = 0;
                addedRow.Cells["Specialiste"].Value = 0;
            }


            ResetCellWidth();
            // Runs last so the dictionary captions override those InitializeUltraGrid set.
            SetLanguage();
        }
        #endregion

        #region Évènements

        /// <summary>
        /// Saves only when a cell has changed since the last successful save; a failed Save leaves
        /// editMode true, so the closing prompt still appears.
        /// </summary>
        private void ultraButtonSave_Click(object sender, System.EventArgs e)
        {
            if (editMode)
            {
                Save();
            }
        }

        /// <summary>
        /// Delete sets deleteMode once the user confirms; clearing it here lets
        /// ultraGrid_BeforeRowsDeleted call Delete again on the next grid deletion.
        /// </summary>
        private void ultraButtonDelete_Click(object sender, System.EventArgs e)
        {
            Delete();
            deleteMode = false;
        }

        /// <summary>
        /// Refreshes the description box for the newly active row; the null check skips activation
        /// events that leave no active row.
        /// </summary>
        private void ultraGrid_AfterRowActivate(object sender, System.EventArgs e)
        {
            if (this.ultraGrid.ActiveRow != null)
            {
                ChangeUserGroupDescription();
            }
        }

        /// <summary>
        /// The committed row's group may have changed, so the description is rebuilt for the active
        /// row.
        /// </summary>
        private void ultraGrid_AfterRowUpdate(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
        {
            if (this.ultraGrid.ActiveRow != null)
            {
                ChangeUserGroupDescription();
            }
        }

        /// <summary>
        /// Opens the specialist group access dialog for the active row's user;
        /// ultraGrid_AfterSelectChange leaves this button enabled only when exactly one saved row
        /// is selected.
        /// </summary>
        private void ultraButtonNewGroup_Click(object sender, System.EventArgs e)
        {
            ShowSpecialistsSecurityForm();
        }

        /// <summary>
        /// Any edit in a cell marks the form as changed, which lets the Save button save and makes
        /// closing ask for confirmation.
        /// </summary>
        private void ultraGrid_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            editMode = true;
        }

        /// <summary>
        /// Re-evaluates the buttons after each selection change: no selection disables the access
        /// button, one saved row enables it, and anything else (the entry row or several rows)
        /// disables it and clears the description.
        /// </summary>
        private void ultraGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            this.ultraButtonNewGroup.Enabled = true;

            // With a licence count of 1 the delete button is disabled, and nothing in this class
            // enables it again.
            if ((int)Session.getItem("UserCountLicence") == 1)
            {
                ultraButtonDelete.Enabled = false;
            }

            if (this.ultraGrid.Selected.Rows.Count == 0)
            {
                this.ultraButtonNewGroup.Enabled = false;
                return;
            }

            // A LigneAjout value other than DBNull marks a row loaded from the store rather than
            // the entry row.
            if (this.ultraGrid.Selected.Rows.Count == 1 && this.ultraGrid.Selected.Rows[0].Cells["LigneAjout"].Value != System.DBNull.Value)
            {
                this.ultraButtonNewGroup.Enabled = true;
                return;
            }


            this.ritchTextBoxDescription.Text = "";
            this.ultraButtonNewGroup.Enabled = false;
        }

        private void UserForm_Resize(object sender, System.EventArgs e)
        {
            // Keeps the overlay box as wide as the text box it covers.
            this.ritchTextBoxDescription.Width = this.textBoxComment.Width;
        }

        private void UserForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Prompts when cells were edited, or when the licence count isn't 1 and the entry row
            // holds typed data. Yes tries to save and keeps the form open if Save fails, No closes
            // without saving, and Cancel keeps the form open.
            if (editMode || ((int)Session.getItem("UserCountLicence") != 1 && !CheckLastRowIsEmpty()))
            {
                DialogResult result = MessageBox.Show((string)dic.Definitions["ConfirmQuitMsg"], (string)dic.Definitions["ConfirmQuit"], MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    if (!Save())
                    {
                        e.Cancel = true;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        private void ultraGrid_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // Hides the grid's own delete prompt, because Delete asks for confirmation itself.
            e.DisplayPromptMsg = false;

            // Delete runs only when deleteMode is false and the licence count isn't 1; deleteMode
            // is cleared right after so the next deletion can run.
            if (!deleteMode && (int)Session.getItem("UserCountLicence") != 1)
            {
                Delete();
                deleteMode = false;
            }

            // Always cancelled, so the grid never removes rows by itself here; any removal happens
            // inside Delete, which rebinds the grid.
            e.Cancel = true;
        }
        #endregion

        #region Méthodes
        private void SetLanguage()
        {

            // Each key is looked up in the dictionary loaded in the constructor, and the column
            // lookups need the band bound by ShowUsers.
            this.Text = (string)dic.Definitions["UserForm"];
            this.userHeader.TitleWindows = (string)dic.Definitions["UserForm"];
            this.CommentAreaTitle = (string)dic.Definitions["CommentAreaTitle"];
            this.ultraGrid.Text = (string)dic.Definitions["ultraGrid"];

            ultraGrid.DisplayLayout.Bands[0].Columns["CodeUsager"].Header.Caption = (string)dic.Definitions["CodeUsager"];
            ultraGrid.DisplayLayout.Bands[0].Columns["NomGroupeUsager"].Header.Caption = (string)dic.Definitions["NomGroupeUsager"];
            ultraGrid.DisplayLayout.Bands[0].Columns["NomUsager"].Header.Caption = (string)dic.Definitions["Nom"];
            ultraGrid.DisplayLayout.Bands[0].Columns["PrenomUsager"].Header.Caption = (string)dic.Definitions["Prenom"];
            ultraGrid.DisplayLayout.Bands[0].Columns["MotPasse"].Header.Caption = (string)dic.Definitions["MotPasse"];
            ultraGrid.DisplayLayout.Bands[0].Columns["Specialiste"].Header.Caption = (string)dic.Definitions["Specialiste"];
        }

        /// <summary>
        /// Initialisation de contrôles supplémentaires
        /// </summary>
        private void InitialiazeControls()
        {
            // The box takes textBoxComment's position and size and goes into the same panel, and
            // BringToFront puts it on top so it hides that text box.
            this.ritchTextBoxDescription = new System.Windows.Forms.RichTextBox();
            this.ritchTextBoxDescription.Name = "ritchTextBoxDescription";
            this.ritchTextBoxDescription.Location = new System.Drawing.Point(this.textBoxComment.Location.X, this.textBoxComment.Location.Y);
            this.ritchTextBoxDescription.Height = this.textBoxComment.Height;
            this.ritchTextBoxDescription.Width = this.textBoxComment.Width;
            this.ritchTextBoxDescription.BackColor = System.Drawing.Color.FromArgb(226, 226, 226);
            this.ritchTextBoxDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ritchTextBoxDescription.ReadOnly = true;
            this.panelComments.Controls.Add(this.ritchTextBoxDescription);
            this.ritchTextBoxDescription.BringToFront();

            // The button Click handlers are attached here; InitializeComponent attaches only grid
            // and form events.
            this.ultraButtonSave.Click += new System.EventHandler(this.ultraButtonSave_Click);
            this.ultraButtonDelete.Click += new System.EventHandler(this.ultraButtonDelete_Click);
            this.ultraButtonNewGroup.Click += new System.EventHandler(this.ultraButtonNewGroup_Click);
        }

        /// <summary>
        /// Initialisation de la grille (caption, colonnes, etc.)
        /// </summary>
        private void InitializeUltraGrid()
        {
            // The band's columns come from the bound DataSet, so this must follow ShowUsers;
            // hidden columns keep the codes and the LigneAjout marker out of view while code can
            // still read them.
            this.ultraGrid.Text = "Liste des usagers";
            this.ultraGrid.DisplayLayout.Bands[0].Columns["CodeGroupeUsager"].Hidden = true;
            this.ultraGrid.DisplayLayout.Bands[0].Columns["CodeSpecialiste"].Hidden = true;
            this.ultraGrid.DisplayLayout.Bands[0].Columns["LigneAjout"].Hidden = true;

            this.ultraGrid.DisplayLayout.Bands[0].Columns["CodeUsager"].Header.Caption = "Code d'usager";
            this.ultraGrid.DisplayLayout.Bands[0].Columns["NomGroupeUsager"].Header.Caption = "Groupe d'usagers";
            this.ultraGrid.DisplayLayout.Bands[0].Columns["NomUsager"].Header.Caption = "Nom";
            this.ultraGrid.DisplayLayout.Bands[0].Columns["PrenomUsager"].Header.Caption = "Prénom";
            this.ultraGrid.DisplayLayout.Bands[0].Columns["MotPasse"].Header.Caption = "Mot de passe";
            this.ultraGrid.DisplayLayout.Bands[0].Columns["Specialiste"].Header.Caption = "Spécialiste";


            // FieldLen limits typed characters: 15 for the user code and password, 50 for each
            // name.
            this.ultraGrid.DisplayLayout.Bands[0].Columns["CodeUsager"].FieldLen = 15;
            this.ultraGrid.DisplayLayout.Bands[0].Columns["NomUsager"].FieldLen = 50;
            this.ultraGrid.DisplayLayout.Bands[0].Columns["PrenomUsager"].FieldLen = 50;
            this.ultraGrid.DisplayLayout.Bands[0].Columns["MotPasse"].FieldLen = 15;

            // Passwords are masked in the grid, as in the login form.
            Infragistics.Win.UltraWinEditors.UltraTextEditor passwordEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            passwordEditor.PasswordChar = '*';
            this.ultraGrid.DisplayLayout.Bands[0].Columns["MotPasse"].EditorControl = passwordEditor;

            // DropDownList limits these cells to the value list items, so no free text can be
            // typed; the lists are attached afterwards by InitializeUserGroupList and
            // InitializeSpecialistList.
            this.ultraGrid.DisplayLayout.Bands[0].Columns["NomGroupeUsager"].Style = ColumnStyle.DropDownList;
            this.ultraGrid.DisplayLayout.Bands[0].Columns["Specialiste"].Style = ColumnStyle.DropDownList;

            this.ultraGrid.AfterRowActivate += new System.EventHandler(this.ultraGrid_AfterRowActivate);
            this.ultraGrid.AfterRowUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ultraGrid_AfterRowUpdate);
            // CellChange drives editMode and AfterSelectChange drives the button states; both are
            // attached only here.
            this.ultraGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid_CellChange);
            this.ultraGrid.AfterSelectChange += new AfterSelectChangeEventHandler(this.ultraGrid_AfterSelectChange);
        }

        /// <summary>
        /// Initialiser le ValueList des groupes d'usagers pour la grille
        /// </summary>
        private void InitializeUserGroupList()
        {
            Infragistics.Win.ValueList userGroupList = new Infragistics.Win.ValueList();
            // Item 0 is the Select prompt: ValidateRequiredData rejects a group mapped to 0, and
            // CheckLastRowIsEmpty compares the group text with this entry.
            userGroupList.ValueListItems.Add(0, (string)dic.Definitions["Select"]);
            foreach (UserGroup userGroup in UserGroupManager.GetAllUserGroups())
            {
                // Each item pairs the group code as data value with the group name as display
                // text; Save and ChangeUserGroupDescription convert back with ValueList.GetValue.
                userGroupList.ValueListItems.Add(userGroup.CodeUserGroup, userGroup.Name);
            }
            this.ultraGrid.DisplayLayout.Bands[0].Columns["NomGroupeUsager"].ValueList = userGroupList;
        }

        /// <summary>
        /// Initialiser le ValueList des spécialistes pour la grille
        /// </summary>
        private void InitializeSpecialistList()
        {
            Infragistics.Win.ValueList specialistsList = new Infragistics.Win.ValueList();
            // Value 0 means no specialist and is shown with the dictionary's None text.
            specialistsList.ValueListItems.Add(0, (string)dic.Definitions["None"]);

            foreach (Specialist specialist in SpecialistManager.ListSpecialists())
            {
                string specialistLabel;
                // The label is last name, comma, first name: last name "B" and first name "A" give
                // "B, A".
                specialistLabel = specialist.LastName + ", " + specialist.FirstName;
                specialistsList.ValueListItems.Add(specialist.CodeSpecialist, specialistLabel);
            }

            this.ultraGrid.DisplayLayout.Bands[0].Columns["Specialiste"].ValueList = specialistsList;
        }

        /// <summary>
        /// Ajouter une ligne vide à la fin du dataset
        /// </summary>
        /// <param name="data"></param>
        private void AddRow(System.Data.DataSet data)
        {
            // Ajoute une ligne vide à la fin du dataset
            object[] arr = { null, null, null, null, null, null, null };
            // Appended at the end of the first table, this row becomes the entry row that
            // GetAddedRow finds by its DBNull LigneAjout.
            data.Tables[0].Rows.Add(arr);
        }

        /// <summary>
        /// Validation des champs obligatoires
        /// </summary>
        /// <returns></returns>
        private bool ValidateRequiredData()
        {
            int index;
            string groupName = "";

            // Computed once before the loop, since it decides whether the entry row takes part in
            // validation.
            bool lastCheckEmpty = CheckLastRowIsEmpty();

            foreach (UltraGridRow row in this.ultraGrid.Rows)
            {
                index = row.Index;

                // Saved rows are always checked; when the entry row has typed data every row is
                // checked, including the entry row, so an untouched entry row doesn't block
                // saving.
                if (row.Cells["LigneAjout"].Value != System.DBNull.Value || !lastCheckEmpty)
                {
                    groupName = row.Cells["NomGroupeUsager"].Text;

                    // Fails on an empty code, first name or last name, or when the group's display
                    // text maps back to 0, the Select item.
                    if ((((row.Cells["CodeUsager"].Value).ToString() == "" || (row.Cells["PrenomUsager"].Value).ToString() == "" || (row.Cells["NomUsager"].Value).ToString() == "") || (int)this.ultraGrid.DisplayLayout.Bands[0].Columns["NomGroupeUsager"].ValueList.GetValue(groupName, ref index) == 0))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Validation du contenu de la grille des usagers
        /// </summary>
        /// <returns></returns>
        private bool ValidateUsers()
        {
            // Required fields are checked first, then at least one row must show the administrator
            // group; the first failure shows its message and stops.
            if (!ValidateRequiredData())
            {
                ShowError((string)dic.Definitions["AllFields"]);
                return false;
            }
            else
            {
                if (AdminCount() == 0)
                {
                    ShowError((string)dic.Definitions["NoSaveAdmin"]);
                    return false;
                }
            }

            // Clears any message left by an earlier failed attempt.
            HideError();
            return true;
        }

        /// <summary>
        /// Donner l'accès à tous les groupes de spécialistes aux usagers du groupe d'usagers administrateurs
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="update">bool : est ce une mise à jour</param>
        private void setAdminGroupAccess(Jalterio.Meltetec.BusinessRules.User user, bool update)
        {
            Jalterio.Meltetec.BusinessRules.SpecialistGroups listGroups = new Jalterio.Meltetec.BusinessRules.SpecialistGroups();
            System.Collections.Hashtable addedGroups = new System.Collections.Hashtable();
            // On update only groups the user lacks are passed, so existing grants aren't added
            // twice; on insert the whole list is passed.
            if (update)
            {
                foreach (System.Collections.DictionaryEntry item in listGroups.ListSpecialistGroups)
                {
                    // GetSpecialistsGroups is called again for each group in the list.
                    if (!BusinessRules.SecurityManager.GetSpecialistsGroups(user.CodeUser).Contains(item.Key))
                    {
                        addedGroups.Add(item.Key, item.Value);
                    }
                }

                BusinessRules.SecurityManager.AddAccessSpecialistGroup(user.CodeUser, addedGroups);
            }
            else
            {
                BusinessRules.SecurityManager.AddAccessSpecialistGroup(user.CodeUser, listGroups.ListSpecialistGroups);
            }
        }

        /// <summary>
        /// Afficher les usagers dans la grille
        /// </summary>
        /// <param name="users"></param>
        private void ShowUsers(System.Data.DataSet users)
        {
            // The entry row is added only while the user count is below the licence count: with a
            // count of 5 and 5 users, no entry row appears.
            if ((users.Tables[0].Rows.Count < (int)Session.getItem("UserCountLicence")))
            {
                this.AddRow(users);
            }

            // Binding replaces the previous data source, so earlier unsaved grid edits are
            // dropped.
            this.ultraGrid.DataSource = users;
            this.SetListDefaultValue();

            foreach (UltraGridRow row in this.ultraGrid.Rows)
            {
                // Saved codes are made read-only, since Save and Delete identify users by
                // CodeUsager; only the entry row's code is reopened below.
                row.Cells["CodeUsager"].Activation = Activation.NoEdit;
            }

            UltraGridRow lastRow = GetAddedRow();
            if (lastRow != null)
            {
                lastRow.Cells["CodeUsager"].Activation = Activation.AllowEdit;
            }
        }

        /// <summary>
        /// Forcer NomGroupeUsager et Specialiste à prendre leur ValueList, null étant remplacé par 0
        /// </summary>
        private void SetListDefaultValue()
        {
            foreach (UltraGridRow row in this.ultraGrid.Rows)
            {
                // DBNull group or specialist cells become 0 so the drop-downs show Select or None
                // once the value lists are attached.
                if (row.Cells["NomGroupeUsager"].Value == DBNull.Value)
                {
                    row.Cells["NomGroupeUsager"].Value = 0;
                }

                if (row.Cells["Specialiste"].Value == DBNull.Value)
                {
                    row.Cells["Specialiste"].Value = 0;
                }
            }
            // Commits the changed cells to the bound DataSet.
            this.ultraGrid.UpdateData();
        }

        /// <summary>
        /// Récupère la ligne d'ajout de la datasource
        /// </summary>
        /// <returns>UltraGridRow(null si aucune ligne trouvée)</returns>
        private UltraGridRow GetAddedRow()
        {
            foreach (UltraGridRow row in this.ultraGrid.Rows)
            {
                // Returns the first row whose LigneAjout is DBNull, or null when no such row
                // exists.
                if (row.Cells["LigneAjout"].Value == DBNull.Value)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Vérifier si la dernière ligne est vide ou pas
        /// </summary>
        /// <returns>True si la dernière ligne est vide ou absente, false sinon</returns>
        private bool CheckLastRowIsEmpty()
        {
            UltraGridRow lastRow = GetAddedRow();
            // A missing entry row counts as empty. Otherwise the row is empty only if code, first
            // name, last name and password are blank and the group still shows the Select text;
            // the specialist cell is not checked.
            return lastRow == null || !(lastRow.Cells["CodeUsager"].Text != "" ||
            lastRow.Cells["PrenomUsager"].Text != "" || lastRow.Cells["NomUsager"].Text != "" ||
                lastRow.Cells["MotPasse"].Text != "" || lastRow.Cells["NomGroupeUsager"].Text != (string)this.dic.Definitions["Select"]);
        }

        /// <summary>
        /// Enregister les ajouts et éditions de données
        /// </summary>
        private bool Save()
        {
            // Used only as the ref argument for ValueList.GetValue.
            int index = 0;
            Jalterio.Meltetec.BusinessRules.User user;
            this.Cursor = Cursors.WaitCursor;

            if (!ValidateUsers())
            {
                this.Cursor = Cursors.Default;
                return false;
            }
            else
            {
                foreach (UltraGridRow row in this.ultraGrid.Rows)
                {
                    string specialist = ((row.Cells["Specialiste"].Value).ToString());
                    // When the lookup yields DBNull the string becomes null, and Convert.ToInt32
                    // below turns null into 0.
                    if (this.ultraGrid.DisplayLayout.Bands[0].Columns["Specialiste"].ValueList.GetValue(specialist, ref index) == DBNull.Value)
                    {
                        specialist = null;
                    }
                    else
                    {
                        specialist = (this.ultraGrid.DisplayLayout.Bands[0].Columns["Specialiste"].ValueList.GetValue(specialist, ref index)).ToString();
                    }

                    string groupName = ((row.Cells["NomGroupeUsager"].Value).ToString());
                    // The group cell's value text is mapped through the value list to the numeric
                    // group code stored on the user.
                    int groupCode = Int32.Parse((this.ultraGrid.DisplayLayout.Bands[0].Columns["NomGroupeUsager"].ValueList.GetValue(groupName, ref index)).ToString());
                    // si l'usager existe déjà
                    if (row.Cells["LigneAjout"].Value != System.DBNull.Value || ((int)Session.getItem("UserCountLicence") == 1))
                    {
                        // Saved rows, and every row when the licence count is 1, go through
                        // EditUser, so all of them are rewritten whether or not they changed.
                        user = new Jalterio.Meltetec.BusinessRules.User(((row.Cells["CodeUsager"].Value).ToString()), groupCode,
                            Convert.ToInt32(specialist), ((row.Cells["PrenomUsager"].Value).ToString()), ((row.Cells["NomUsager"].Value).ToString()), ((row.Cells["MotPasse"].Value).ToString()));

                        Jalterio.Meltetec.BusinessRules.UserManager.EditUser(user);

                        // si on choisit l'administrateur, donner accès à tous les groupes de spécialistes par défaut
                        if (groupCode == 1)
                        {
                            // Group code 1 gets setAdminGroupAccess with update true, which adds
                            // only the groups the user lacks.
                            setAdminGroupAccess(user, true);
                        }
                    }
                    else if (!CheckLastRowIsEmpty())
                    {
                        // s'assure que le code n'existe pas déjas
                        if (Jalterio.Meltetec.BusinessRules.UserManager.IsExistingUser(row.Cells["CodeUsager"].Value.ToString()))
                        {
                            // Returning here leaves the rows already written by this loop saved
                            // and the grid not rebound.
                            ShowError((string)dic.Definitions["UniqueCodeUser"]);
                            this.Cursor = Cursors.Default;
                            return false;
                        }
                        user = new Jalterio.Meltetec.BusinessRules.User(((row.Cells["CodeUsager"].Value).ToString()), groupCode,
                            Convert.ToInt32(specialist), ((row.Cells["PrenomUsager"].Value).ToString()), ((row.Cells["NomUsager"].Value).ToString()), ((row.Cells["MotPasse"].Value).ToString()));

                        // Reached only for the entry row when it holds typed data and its code is
                        // not taken.
                        Jalterio.Meltetec.BusinessRules.UserManager.AddUser(user);

                        // si on choisit l'administrateur, donner accès à tous les groupes de spécialistes par défaut
                        if (groupCode == 1)
                        {
                            setAdminGroupAccess(user, false);
                        }
                    }

                }

                // Rebinding reloads from the store, which adds a new entry row when there is room
                // and locks the saved codes again.
                System.Data.DataSet users = Jalterio.Meltetec.BusinessRules.UserManager.GetAllUsers();
                this.ShowUsers(users);
            }

            this.Cursor = Cursors.Default;
            // Cleared only on success, so the closing prompt still appears after a failed save.
            editMode = false;
            return true;
        }

        /// <summary>
        /// Supprimer un usager de la base de donnée
        /// </summary>
        private void Delete()
        {
            System.Collections.ArrayList usersToDelete = new System.Collections.ArrayList();
            System.Collections.ArrayList rowIndexList = new System.Collections.ArrayList();
            // Two parallel lists are built: user codes and row indexes, with "-1" and -1 standing
            // for the entry row.
            for (int i = 0; i < this.ultraGrid.Selected.Rows.Count; i++)
            {
                Infragistics.Win.UltraWinGrid.UltraGridRow row = this.ultraGrid.Selected.Rows[i];

                if (row.Cells["LigneAjout"].Value != System.DBNull.Value)
                {

                    usersToDelete.Add((String)row.Cells["CodeUsager"].Value);
                    rowIndexList.Add(row.Index);
                }
                else
                {
                    usersToDelete.Add("-1");
                    rowIndexList.Add(-1);
                }
            }
            // The list holds one entry per selected row, so it is empty only when nothing is
            // selected.
            if (usersToDelete.Count > 0)
            {
                if (System.Windows.Forms.MessageBox.Show((string)dic.Definitions["ConfirmDeleteMsg"], (string)dic.Definitions["ConfirmDelete"],
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) { return; }

                // Vérifier que l'on se trouve en mode suppression. Pour éviter que le bouton effacer soit activé avec INS
                this.deleteMode = true;
                // Set before the check below, so an early return leaves deleteMode true until the
                // caller clears it.
                this.Cursor = Cursors.WaitCursor;

                // Refuses when no administrator row would remain: two administrators both selected
                // give 2 - 2 = 0. A grid with no administrator row at all also gives 0 and is
                // refused.
                if (this.CheckLastAdmin())
                {
                    System.Windows.Forms.MessageBox.Show((string)dic.Definitions["NoDeleteAdminMsg"], (string)dic.Definitions["NoDelete"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Cursor = Cursors.Default;
                    return;
                }

                for (int i = usersToDelete.Count - 1; i >= 0; i--)
                {
                    // Calls DeleteUser for each saved code, skipping the entry row marker.
                    if ((string)usersToDelete[i] != "-1")
                    {
                        Jalterio.Meltetec.BusinessRules.UserManager.DeleteUser((string)usersToDelete[i]);
                    }
                }

                // Sorting ascending and walking backwards removes higher indexes first, so earlier
                // removals don't shift the rows still to go: indexes 2 and 5 remove row 5, then
                // row 2; a -1 sorts first and is handled last.
                rowIndexList.Sort();

                for (int i = rowIndexList.Count - 1; i >= 0; i--)
                {
                    if ((int)rowIndexList[i] != -1)
                    {
                        this.ultraGrid.Rows[(int)rowIndexList[i]].Delete(false);
                    }
                    else
                    {
                        // The entry row isn't removed; its cells are set back to DBNull instead.
                        UltraGridRow row = GetAddedRow();
                        foreach (UltraGridCell cell in row.Cells)
                        {
                            cell.Value = System.DBNull.Value;
                        }
                    }
                }

                // Rebinding reloads the users from the store and restores the entry row and
                // read-only codes.
                System.Data.DataSet users = Jalterio.Meltetec.BusinessRules.UserManager.GetAllUsers();
                this.ShowUsers(users);
                this.ultraGrid.Update();
                this.Cursor = Cursors.Default;
                this.HideError();
            }
        }
        /// <summary>
        /// Afficher le formulaire de la sécurité par spécialiste
        /// </summary>
        private void ShowSpecialistsSecurityForm()
        {
            // Looks the user up by the active row's code text; ShowDialog blocks until the dialog
            // closes.
            SpecialistGroupAccessForm groupSecurityForm = new Jalterio.Meltetec.SpecialistGroupAccessForm(UserManager.GetUser(this.ultraGrid.ActiveRow.Cells["CodeUsager"].Text));
            groupSecurityForm.ShowDialog();
        }

        /// <summary>
        /// Vérifier si l'opération de sauvegarde ou suppression va supprimer le dernier usager de type 'Administrateur'
        /// </summary>
        /// <returns>
        ///     True si l'opération place la table sans administrateur (plus d'un administrateur selectionné pour supprimé ou 0 modifié en autre chose)
        ///     False si l'opération ne supprime pas le dernier administrateur
        /// </returns>        
        private bool CheckLastAdmin()
        {
            int nbAdmin = 0;
            int nbSelectedAdmin = 0;
            foreach (UltraGridRow Row in this.ultraGrid.Rows)
            {
                // Administrator rows are recognised by display text equal to the dictionary's
                // Administrateur entry, not by group code.
                if (Row.Cells["NomGroupeUsager"].Text == (string)dic.Definitions["Administrateur"])
                {
                    nbAdmin++;
                    if (Row.Selected)
                    {
                        nbSelectedAdmin++;
                    }
                }

            }

            if (nbAdmin - nbSelectedAdmin == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compter les usagers de type 'Administrateur' présents dans la grille
        /// </summary>
        /// <returns>
        /// int : Nombre d'administrateur présent dans la grille
        /// </returns>        
        private int AdminCount()
        {
            int nbAdmin = 0;
            foreach (UltraGridRow row in this.ultraGrid.Rows)
            {
                // Every grid row counts, including the entry row when its group is set to the
                // administrator group.
                if (row.Cells["NomGroupeUsager"].Text == (string)this.dic.Definitions["Administrateur"])
                {
                    nbAdmin++;
                }
            }
            return nbAdmin;
        }

        /// <summary>
        /// Changer la description du groupe sélectionné
        /// </summary>
        private void ChangeUserGroupDescription()
        {
            int index = 0;

            UltraGridRow row = this.ultraGrid.ActiveRow;

            // The cell's data value text is mapped back through the value list to a group code.
            string userGroup = row.Cells["NomGroupeUsager"].Value.ToString();
            int groupCode = (int)this.ultraGrid.DisplayLayout.Bands[0].Columns["NomGroupeUsager"].ValueList.GetValue(userGroup, ref index);

            // Only saved rows get a description; the entry row clears the box.
            if (row.Cells["LigneAjout"].Value != System.DBNull.Value)
            {
                if (Jalterio.Meltetec.BusinessRules.UserGroupManager.GetUserGroup(groupCode) != null)
                {
                    string description = Jalterio.Meltetec.BusinessRules.UserGroupManager.GetUserGroup(groupCode).Description;
                    // The dictionary's "/n" markers are turned into real newlines before the
                    // interface access text is appended.
                    description += ((string)this.dic.Definitions["GroupInterfaceAccess"]).Replace("/n", "\n");
                    description += Jalterio.Meltetec.BusinessRules.UserGroupManager.GetDescInterfaceAccess(groupCode);

                    this.ritchTextBoxDescription.Text = description;
                }
                else
                {
                    this.ritchTextBoxDescription.Text = "";
                }
            }
            else
            {
                this.ritchTextBoxDescription.Text = "";
            }
        }

        /// <summary>
        /// Valider la suppression de l'usager en écran
        /// </summary>
        /// <returns>True si la suppression est valide, false sinon</returns>
        private bool ValidateDeleting()
        {
            // Si on veut supprimer seulement une ligne
            if (this.ultraGrid.ActiveRow.Selected)
            {
                // Returns true only when the active row is selected and the user answers Yes.
                if (DialogResult.Yes == MessageBox.Show((string)dic.Definitions["ConfirmDeleteMsg"], (string)dic.Definitions["ConfirmDelete"], MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Sets positions, sizes and appearance of the grid, buttons and panels, and attaches the
        /// grid's AfterRowUpdate, AfterRowActivate and BeforeRowsDeleted handlers and the form's
        /// Resize and Closing handlers; BeginInit and EndInit bracket the grid changes.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserForm));
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).BeginInit();
            // 
            // ultraButtonBack
            // 
            this.ultraButtonBack.Location = new System.Drawing.Point(635, 3);
            this.ultraButtonBack.Name = "ultraButtonBack";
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
            // 
            // ultraGrid
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            this.ultraGrid.DisplayLayout.Appearance = appearance1;
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(150)))), ((int)(((byte)(223)))));
            appearance2.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            appearance2.ForeColor = System.Drawing.Color.White;
            this.ultraGrid.DisplayLayout.CaptionAppearance = appearance2;
            appearance3.BackColor = System.Drawing.Color.White;
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGrid.DisplayLayout.Override.HeaderAppearance = appearance3;
            this.ultraGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.ultraGrid.DisplayLayout.Override.RowSelectorAppearance = appearance4;
            this.ultraGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(106)))), ((int)(((byte)(197)))));
            appearance5.ForeColor = System.Drawing.Color.White;
            this.ultraGrid.DisplayLayout.Override.SelectedRowAppearance = appearance5;
            this.ultraGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid.Name = "ultraGrid";
            this.ultraGrid.Size = new System.Drawing.Size(788, 384);
            this.ultraGrid.AfterRowUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ultraGrid_AfterRowUpdate);
            this.ultraGrid.AfterRowActivate += new System.EventHandler(this.ultraGrid_AfterRowActivate);
            this.ultraGrid.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ultraGrid_BeforeRowsDeleted);
            // 
            // userHeader
            // 
            this.userHeader.Name = "userHeader";
            this.userHeader.Size = new System.Drawing.Size(788, 109);
            // 
            // userBottom
            // 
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
            // UserForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))));
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gestion des usagers";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.UserForm_Resize);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.UserForm_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).EndInit();

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, before the base
            // class releases its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
