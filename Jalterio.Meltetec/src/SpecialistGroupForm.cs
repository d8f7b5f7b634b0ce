/*
 * Maintains the list of specialist groups by creating, renaming and deleting them in the database
 * while keeping the list box and user access in step. The list box is bound to the ArrayList from
 * GetSpecialistGroupsList and shows GroupName. Each change edits that ArrayList directly and then
 * rebinds it, sorting after an add or a rename. A new group is granted at once to every
 * Administrateur user. Deleting is allowed only for a group with no specialists, and it first
 * removes that group from every user's access. Edit and Delete are enabled only while an item is
 * selected.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils.PinkieControls;
using Jalterio.Meltetec.Win.Utils;


namespace Jalterio.Meltetec
{
	/// <summary>
	/// Description résumée de SpecialistGroupFrom.
	/// </summary>
	public class SpecialistGroupForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBoxGroups;
		private ButtonXP ultraButtonNew;
		private	ButtonXP ultraButtonDelete;
		private	ButtonXP ultraButtonEdit;
		private	ButtonXP ultraButtonOk;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Loaded by SetLanguage in the constructor and read by every click handler for prompts and
		/// messages.
		/// </summary>
		private Jalterio.Meltetec.Win.Utils.TextDictionary dic;


		/// <summary>
		/// Constructeur
		/// </summary>
		public SpecialistGroupForm()
		{
			// Requis pour la prise en charge du concepteur Windows Forms
			InitializeComponent();

			//Récupére les groupes de spécialistes de la BD
			ArrayList specialistGroups= SpecialistGroup.GetSpecialistGroupsList();
			// Binding makes each item a SpecialistGroup object, which the handlers cast back from
			// Items to get its code and name.
			listBoxGroups.DataSource=specialistGroups;
			listBoxGroups.DisplayMember="GroupName";

			// Must run after InitializeComponent, which creates the buttons this method relabels.
			SetLanguage();
		}

		private void SetLanguage(){
			this.dic=new Jalterio.Meltetec.Win.Utils.TextDictionary(this.GetType().FullName );
			this.dic.LoadFromFile();
			this.Text=(string) dic.Definitions["SpecialistGroupForm"];
			// An underscore in the stored text becomes an ampersand, the Windows Forms access-key
			// marker, so a stored "_New" shows as New with N underlined.
			this.ultraButtonNew.Text=((string) dic.Definitions["ultraButtonNew"]).Replace("_","&");
			this.ultraButtonDelete.Text=((string) dic.Definitions["ultraButtonDelete"]).Replace("_","&");
			this.ultraButtonEdit.Text=((string) dic.Definitions["ultraButtonEdit"]).Replace("_","&");
			this.ultraButtonOk.Text=((string) dic.Definitions["ultraButtonOk"]).Replace("_","&");
		}


		/// <summary>
		/// Nettoyage des ressources utilisées.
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

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.listBoxGroups = new System.Windows.Forms.ListBox();
			this.ultraButtonNew = new ButtonXP();
			this.ultraButtonDelete = new ButtonXP();
			this.ultraButtonEdit = new ButtonXP();
			this.ultraButtonOk = new ButtonXP();
			this.SuspendLayout();
			// 
			// listBoxGroups
			// 
			this.listBoxGroups.Location = new System.Drawing.Point(16, 16);
			this.listBoxGroups.Name = "listBoxGroups";
			this.listBoxGroups.Size = new System.Drawing.Size(176, 173);
			this.listBoxGroups.TabIndex = 0;
			this.listBoxGroups.DoubleClick += new System.EventHandler(this.ultraButtonEdit_Click);
			this.listBoxGroups.SelectedIndexChanged += new System.EventHandler(this.listBoxGroups_SelectedIndexChanged);
			// 
			// ultraButtonNew
			// 		
			this.ultraButtonNew.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.ultraButtonNew.DefaultScheme = true;
			this.ultraButtonNew.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ultraButtonNew.Hint = "";
			this.ultraButtonNew.Location = new System.Drawing.Point(208, 16);
			this.ultraButtonNew.Name = "ultraButtonNew";
			this.ultraButtonNew.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.ultraButtonNew.Size = new System.Drawing.Size(104, 24);
			this.ultraButtonNew.TabIndex = 1;
			this.ultraButtonNew.Text = "&Nouveau";
			this.ultraButtonNew.Click += new System.EventHandler(this.ultraButtonNew_Click);
			
			// 
			// ultraButtonDelete
			// 
			this.ultraButtonDelete.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.ultraButtonDelete.DefaultScheme = true;
			this.ultraButtonDelete.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ultraButtonDelete.Enabled = false;
			this.ultraButtonDelete.Hint = "";
			this.ultraButtonDelete.Location = new System.Drawing.Point(208, 80);
			this.ultraButtonDelete.Name = "ultraButtonDelete";
			this.ultraButtonDelete.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.ultraButtonDelete.Size = new System.Drawing.Size(104, 24);
			this.ultraButtonDelete.TabIndex = 3;
			this.ultraButtonDelete.Text = "&Supprimer";
			this.ultraButtonDelete.Click += new System.EventHandler(this.ultraButtonDelete_Click);
			
			// 
			// ultraButtonEdit
			// 
			this.ultraButtonEdit.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.ultraButtonEdit.DefaultScheme = true;
			this.ultraButtonEdit.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ultraButtonEdit.Enabled = false;
			this.ultraButtonEdit.Hint = "";
			this.ultraButtonEdit.Location = new System.Drawing.Point(208, 48);
			this.ultraButtonEdit.Name = "ultraButtonEdit";
			this.ultraButtonEdit.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.ultraButtonEdit.Size = new System.Drawing.Size(104, 24);
			this.ultraButtonEdit.TabIndex = 2;
			this.ultraButtonEdit.Text = "&Modifier";
			this.ultraButtonEdit.Click += new System.EventHandler(this.ultraButtonEdit_Click);
			
			// 
			// ultraButtonOk
			// 
			this.ultraButtonOk.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.ultraButtonOk.DefaultScheme = true;
			this.ultraButtonOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ultraButtonOk.Hint = ""; 
			this.ultraButtonOk.Location = new System.Drawing.Point(208, 166);
			this.ultraButtonOk.Name = "ultraButtonOk";
			this.ultraButtonOk.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.ultraButtonOk.Size = new System.Drawing.Size(104, 24);
			this.ultraButtonOk.TabIndex = 4;
			this.ultraButtonOk.Text ="&Fermer";
			this.ultraButtonOk.Click += new System.EventHandler(this.ultraButtonOk_Click);
			
			//
			// SpecialistGroupForm
			// 
			this.AcceptButton = this.ultraButtonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.ultraButtonOk;
			this.ClientSize = new System.Drawing.Size(326, 208);
			this.Controls.Add(this.ultraButtonOk);
			this.Controls.Add(this.ultraButtonEdit);
			this.Controls.Add(this.ultraButtonDelete);
			this.Controls.Add(this.ultraButtonNew);
			this.Controls.Add(this.listBoxGroups);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SpecialistGroupForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Groupes de spécialistes";
			this.ResumeLayout(false);

		}
		#endregion

		private void ultraButtonNew_Click(object sender, System.EventArgs e)
		{
			InputForm saisieGroupe = new InputForm();
			saisieGroupe.Message = (string) dic.Definitions["NewGroupMsg"];
			saisieGroupe.Text = (string) dic.Definitions["NewGroup"];
			saisieGroupe.MaxLength = 100;
			saisieGroupe.ShowDialog();
			// Cancel, or a blank or whitespace-only name, does nothing. The name is trimmed the
			// same way for the uniqueness check, the insert and the list item.
			if (saisieGroupe.ButtonOkClicked && saisieGroupe.Value.Trim() != "")
			{
                
				//S'il n'y a pas de groupe de spécialiste dans la table avec le même nom
				if (SpecialistGroup.CheckGroupNameUnique(saisieGroupe.Value.Trim()) == false)
				{
					MessageBox.Show((string) dic.Definitions["NewExistantGroupMsg"],(string) dic.Definitions["NoAdd"],MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				else
				{
					//On ajoute le groupe dans la table	
					int id = SpecialistGroup.AddGroupToBD(saisieGroupe.Value.Trim());

					// AddGroupToBD returns the new code, which is paired with the name in the
					// list. The ArrayList gives no change notice, so the DataSource is cleared and
					// reassigned to make the list box show the sorted contents. Sort relies on
					// SpecialistGroup's own ordering.
					ArrayList mySpecialGroup=(ArrayList) listBoxGroups.DataSource;
					mySpecialGroup.Add(new SpecialistGroup(id,saisieGroupe.Value.Trim()));
					listBoxGroups.DataSource=null;
					mySpecialGroup.Sort();
					listBoxGroups.DataSource=mySpecialGroup;
					listBoxGroups.DisplayMember="GroupName";


					// This code-to-name table has the same shape the access form sends to
					// AddAccessSpecialistGroup.
					Hashtable groupe=new Hashtable();
					groupe.Add(id,saisieGroupe.Value.Trim());				
				//On met à jour tous les admins pour leur permettre de changer les spécialistes de chacun
					ArrayList myAdmins=UserManager.GetUserFromGroup("Administrateur");
					// Only users returned for the Administrateur group get the new group here, and
					// other users receive it through the access form.
					foreach(User myUser in myAdmins)
					{
						SecurityManager.AddAccessSpecialistGroup(myUser.CodeUser,groupe);
					}
				}
			}
		}

		private void ultraButtonEdit_Click(object sender, System.EventArgs e)
		{
			// Also reached by double-clicking the list, where nothing may be selected.
			if(this.listBoxGroups.SelectedIndex > -1)
			{
				InputForm saisieGroupe = new InputForm();
				saisieGroupe.Message = (string) dic.Definitions["UpdateGroupMsg"];
				saisieGroupe.Text = (string) dic.Definitions["UpdateGroupe"];
				saisieGroupe.MaxLength = 100;
				saisieGroupe.Value = ((SpecialistGroup)this.listBoxGroups.Items[listBoxGroups.SelectedIndex]).GroupName;
				saisieGroupe.ShowDialog();
				if (saisieGroupe.ButtonOkClicked && saisieGroupe.Value.Trim() != "")
				{

					//S'il n'Y a pas de groupe de spécialiste dans la table avec le même nom
					if (SpecialistGroup.CheckGroupNameUnique(new SpecialistGroup(((SpecialistGroup)this.listBoxGroups.Items[listBoxGroups.SelectedIndex]).CodeSpecialistGroup,saisieGroupe.Value.Trim())) == false)
					{
						MessageBox.Show((string) dic.Definitions["UpdateExistantGroupMsg"],(string) dic.Definitions["NoUpdate"],MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
					else
					{
						// The check and the update both use a SpecialistGroup built from the
						// selected code and the new name, so the group keeps its code while its
						// name changes.
						SpecialistGroup.EditGroupToBD(new SpecialistGroup(((SpecialistGroup)this.listBoxGroups.Items[listBoxGroups.SelectedIndex]).CodeSpecialistGroup,saisieGroupe.Value.Trim()));
                        
						// The item is renamed in place while SelectedIndex still points at it,
						// before the sort can move it.
						ArrayList mySpecialGroup=(ArrayList) listBoxGroups.DataSource; 
						((SpecialistGroup)mySpecialGroup[listBoxGroups.SelectedIndex]).GroupName=saisieGroupe.Value.Trim();
						listBoxGroups.DataSource=null;
						mySpecialGroup.Sort();
						listBoxGroups.DataSource=mySpecialGroup;
						listBoxGroups.DisplayMember="GroupName";

					} 
				}
			}
		}

		private void ultraButtonDelete_Click(object sender, System.EventArgs e)
		{
			if (this.listBoxGroups.SelectedIndex > -1)
			{
				
				// Si il n'y a pas de spécialiste dans ce groupe 
				if(SpecialistGroup.CheckGroupHaveSpecialist (((SpecialistGroup)this.listBoxGroups.Items[listBoxGroups.SelectedIndex]).CodeSpecialistGroup) == false)
				{
					//On supprime de la BD
					Hashtable groupe=new Hashtable();
					groupe.Add(((SpecialistGroup)this.listBoxGroups.Items[listBoxGroups.SelectedIndex]).CodeSpecialistGroup,((SpecialistGroup)this.listBoxGroups.Items[listBoxGroups.SelectedIndex]).GroupName);				
					//On met à jour tous les usagers pour leur enlever l'accès au groupe
					ArrayList myAllUsers=UserManager.GetAllUsers(true);
					// Access is removed from every user returned by GetAllUsers(true) before the
					// group row itself is deleted.
					foreach(User myUser in myAllUsers)
					{
						SecurityManager.DeleteAccessSpecialistGroup(myUser.CodeUser,groupe);
					}

					SpecialistGroup.DeleteGroupFromBD(((SpecialistGroup)this.listBoxGroups.Items[listBoxGroups.SelectedIndex]).CodeSpecialistGroup);

					// The index is saved before the selection moves. Example: with three groups
					// and the third selected, the selection jumps to 0, which fires
					// listBoxGroups_SelectedIndexChanged, and then item 2 is removed. When the
					// deleted group is the only one, the selection becomes -1, which disables Edit
					// and Delete.
					int itemDelete=listBoxGroups.SelectedIndex;

					if (this.listBoxGroups.Items.Count > 1)
					{
						listBoxGroups.SelectedIndex=0;
					}
					else
					{
						listBoxGroups.SelectedIndex=-1;
					}
					ArrayList mySpecialGroup=(ArrayList) listBoxGroups.DataSource;	
					mySpecialGroup.RemoveAt(itemDelete);

						
					// Clearing and reassigning the DataSource makes the list box drop the removed
					// item.
					listBoxGroups.DataSource=null;
					listBoxGroups.DataSource=mySpecialGroup;
					listBoxGroups.DisplayMember="GroupName";
				}
				else
					MessageBox.Show((string) dic.Definitions["NoDeleteMsg"],(string) dic.Definitions["NoDelete"],MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Keeps Edit and Delete, which are disabled at design time, usable only while a group is
		/// selected.
		/// </summary>
		private void listBoxGroups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//On désactive les boutons modifier et supprimer également si aucun groupe n'est selectionner
			if (listBoxGroups.SelectedIndex == -1)
			{
				ultraButtonDelete.Enabled = false;
				ultraButtonEdit.Enabled = false;
               
			}
			else
				this.ultraButtonDelete.Enabled = ultraButtonEdit.Enabled = true;

		}


		//Fermeture fenêtre
		private void ultraButtonOk_Click(object sender, System.EventArgs e)
		{
			// ultraButtonOk is both AcceptButton and CancelButton and has DialogResult Cancel, so
			// Enter, Escape and a click all close the form.
			this.Close();
		}
	}
}
