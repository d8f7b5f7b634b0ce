/*
 * Lets an operator grant or revoke one user's access to specialist groups through a checklist. The
 * constructor builds the buttons, lists every group, ticks those the user already has and
 * remembers them in lastSpecialistGroups keyed by group code. Only after that are the translated
 * captions applied. On OK, save compares the ticked names with the remembered set and sends the
 * additions and removals to SecurityManager as two tables of code to name. For an
 * Administrateur-group user the list is locked and nothing is saved.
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
	/// Description résumée de SpecialistGroupAccessForm.
	/// </summary>
	public class SpecialistGroupAccessForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckedListBox checkedListBox;
		private ButtonXP buttonOK;
		private ButtonXP buttonCancel;
		private System.Windows.Forms.Label labelHeaderList;
		private System.Windows.Forms.Label labelFirstlName;
		private System.Windows.Forms.Label labelLastName;
		private System.Windows.Forms.Label labelUser;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Hastable contenant les groupes de spécialistes auxquels
		/// l'usager avait déjà accès
		/// </summary>
		private System.Collections.Hashtable lastSpecialistGroups = new Hashtable();

		/// <summary>
		/// L'usager dont on modifie les accès
		/// </summary>
		private User user;

		/// <summary>
		/// Tous les groupes de spécialistes
		/// </summary>
		private SpecialistGroups allSpecialistGroups = new SpecialistGroups();
		/// <summary>
		/// Loaded in setLanguage and holds the translated captions, keyed by the name of the
		/// control or form they label.
		/// </summary>
		private Jalterio.Meltetec.Win.Utils.TextDictionary dic;


		/// <summary>
		/// Constructeur
		/// </summary>
		public SpecialistGroupAccessForm(User user)
		{
			//
			// Requis pour la prise en charge du concepteur Windows Forms
			//
			InitializeComponent();

			this.user = user;

			//
			//Labels
			//
			labelLastName.Text = user.LastName+",";
			labelFirstlName.Text = user.FirstName;
			// The buttons must exist before setLanguage sets their text. The list must be filled
			// before initializeCheckList looks up each granted group by its value. So these four
			// calls must keep this order.
			initializeButtons();
			fillCheckList();
			initializeCheckList();
			setLanguage();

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
			this.checkedListBox = new System.Windows.Forms.CheckedListBox();
			this.labelUser = new System.Windows.Forms.Label();
			this.labelFirstlName = new System.Windows.Forms.Label();
			this.labelHeaderList = new System.Windows.Forms.Label();
			this.labelLastName = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// checkedListBox
			// 
			this.checkedListBox.CheckOnClick = true;
			this.checkedListBox.Location = new System.Drawing.Point(8, 28);
			this.checkedListBox.Name = "checkedListBox";
			this.checkedListBox.Size = new System.Drawing.Size(204, 154);
			this.checkedListBox.TabIndex = 0;
			// 
			// labelUser
			// 
			this.labelUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelUser.Location = new System.Drawing.Point(216, 12);
			this.labelUser.Name = "labelUser";
			this.labelUser.Size = new System.Drawing.Size(56, 16);
			this.labelUser.TabIndex = 1;
			this.labelUser.Text = "Usager : ";
			// 
			// labelFirstlName
			// 
			this.labelFirstlName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelFirstlName.Location = new System.Drawing.Point(228, 48);
			this.labelFirstlName.Name = "labelFirstlName";
			this.labelFirstlName.Size = new System.Drawing.Size(152, 16);
			this.labelFirstlName.TabIndex = 4;
			// 
			// labelHeaderList
			// 
			this.labelHeaderList.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(226)), ((System.Byte)(226)));
			this.labelHeaderList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelHeaderList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelHeaderList.Location = new System.Drawing.Point(8, 8);
			this.labelHeaderList.Name = "labelHeaderList";
			this.labelHeaderList.Size = new System.Drawing.Size(204, 19);
			this.labelHeaderList.TabIndex = 5;
			this.labelHeaderList.Text = "Groupes de spécialistes";
			this.labelHeaderList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelLastName
			// 
			this.labelLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelLastName.Location = new System.Drawing.Point(228, 32);
			this.labelLastName.Name = "labelLastName";
			this.labelLastName.Size = new System.Drawing.Size(152, 16);
			this.labelLastName.TabIndex = 8;
			// 
			// SpecialistGroupAccessForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(386, 192);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.labelLastName,
																		  this.labelHeaderList,
																		  this.labelFirstlName,
																		  this.labelUser,
																		  this.checkedListBox});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SpecialistGroupAccessForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Accès aux groupes de spécialistes";
			this.ResumeLayout(false);

		}
		#endregion

		private void setLanguage(){
			dic=new Jalterio.Meltetec.Win.Utils.TextDictionary(this.GetType().FullName);
			dic.LoadFromFile();
			this.Text=(string) dic.Definitions["SpecialistGroupAccessForm"];
			this.labelUser.Text=(string) dic.Definitions["labelUser"];
			this.labelHeaderList.Text=(string) dic.Definitions["labelHeaderList"];
			this.buttonOK.Text=(string) dic.Definitions["buttonOK"];
			this.buttonCancel.Text=(string) dic.Definitions["buttonCancel"];
		}


		private void fillCheckList(){
			// Each entry's value, not its key, becomes a list item, so items are matched later by
			// that value and turned back into codes through GetGroupCode.
			foreach(DictionaryEntry item in allSpecialistGroups.ListSpecialistGroups){
				this.checkedListBox.Items.Add(item.Value);
			}
		}


		/// <summary>
		/// Permet d'initialiser la CheckListBox en fonction
		/// des accés aux groupes de spécialistes de l'usager
		/// </summary>
		private void initializeCheckList(){
			int index;
			Hashtable hSpecialistGroup=Jalterio.Meltetec.BusinessRules.SecurityManager.GetSpecialistsGroups(user.CodeUser);
			foreach(System.Collections.DictionaryEntry item in hSpecialistGroup){
				// The granted group is found in the list by its value. Its key is stored as an int
				// so that checkNewGroups, which looks codes up by the int GetGroupCode returns,
				// finds it with Contains.
				index = checkedListBox.Items.IndexOf(item.Value);
				checkedListBox.SetItemChecked(index,true);
				lastSpecialistGroups.Add(Convert.ToInt32(item.Key),item.Value.ToString());
			}
			if (user.CodeUserGroup==1){ // usager de groupe Administrateur
				// With the list disabled, an administrator's ticks cannot change, and
				// buttonOK_Click skips save for the same group code, so their access stays as
				// loaded.
				this.checkedListBox.Enabled=false;
			}

		}


		private void initializeButtons(){

			// The buttons are built here rather than in InitializeComponent. OK is the
			// AcceptButton, so Enter takes the save path, and Cancel has no Click handler of its
			// own.
			buttonOK=new ButtonXP();
			buttonOK.Location=new Point(276,128);
			buttonOK.Height=24;
			buttonOK.Width=104;
			buttonOK.Name="buttonOK";
			buttonOK.Text = "OK";
			buttonOK.TabIndex = 1;
			this.AcceptButton = buttonOK;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);

			buttonCancel=new ButtonXP();
			buttonCancel.Location=new Point(276,160);
			buttonCancel.Height=24;
			buttonCancel.Width=104;
			buttonCancel.Name="buttonOK";
			buttonCancel.Text = "Annuler";
			buttonCancel.TabIndex = 1;
			this.CancelButton = buttonCancel;

			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.buttonOK,buttonCancel});
		}


		/// <summary>
		/// Sauvegarde les modfications 
		/// </summary>
		private void save(){
			Hashtable newGroups;
			// Both helpers always return a new table, possibly empty, so both SecurityManager
			// calls run on every save. Example: previously {3: A, 5: B}, now ticked B and C, where
			// C has code 7; newGroups is {7: C} and groupsToDelete is {3: A}.
			this.checkNewGroups(out newGroups);
			Hashtable groupsToDelete;
			this.checkGroupsToDelete(out groupsToDelete);
			if(newGroups != null){
				Jalterio.Meltetec.BusinessRules.SecurityManager.AddAccessSpecialistGroup(user.CodeUser,newGroups);
			}
			if(groupsToDelete != null){
				Jalterio.Meltetec.BusinessRules.SecurityManager.DeleteAccessSpecialistGroup(user.CodeUser,groupsToDelete);
			}
		}


		/// <summary>
		/// Recupére les groupes de spécialistes nouvellements
		/// ajoutés dans la hashtable newGroup.
		/// </summary>
		private void checkNewGroups(out Hashtable newGroups){
			newGroups=new Hashtable();
			int codeGroup;
			foreach(object item in checkedListBox.CheckedItems){
				// Checked items are mapped back to codes by their text, and a code already in
				// lastSpecialistGroups was granted before, so it is skipped.
				codeGroup=allSpecialistGroups.GetGroupCode(item.ToString());
				if(!lastSpecialistGroups.Contains(codeGroup)){
					newGroups.Add(codeGroup,item);
				}
			}
		}


		/// <summary>
		/// Recupére les groupes de spécialistes à supprimmer.
		/// </summary>
		private void checkGroupsToDelete(out Hashtable groupsToDelete){
			int codeGroup;
			groupsToDelete=new Hashtable();
			foreach(DictionaryEntry item in lastSpecialistGroups){
				codeGroup=Convert.ToInt32(item.Key);
				// A previously granted group is removed when its stored name is no longer among
				// the checked items.
				if(!checkedListBox.CheckedItems.Contains(item.Value)){
					groupsToDelete.Add(codeGroup,item.Value);
				}
			}
		}





		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			//si l'usager n'appartient pas au groupe Administrateur
			if(user.CodeUserGroup!=1){
				save();
			}
			// The dialog closes in both cases, so for an administrator OK behaves like Cancel.
			this.Close();
		}
	}
}
