/*
 * Dialog that adds alerts to an appointment. The user picks a lead time and moves users from a
 * choice list to a recipient list. On OK, one Alert is added per recipient, set that many minutes
 * before the appointment. Both lists hold DictionaryEntry items with the User as Key and FullName
 * as Value, and the Add and Delete buttons move entries between them. The constructor loads the
 * localized text first, because the lead-time labels are built from the same dictionary.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;
using Jalterio.Meltetec.Win.Utils.PinkieControls;

namespace Jalterio.Meltetec
{
	public class AlertSetterForm : Form
	{
		private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP buttonCancel;
		private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP buttonSave;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Label labelHeaderSelectionList;
		private System.Windows.Forms.Label labelHeaderChoiceList;
		private System.Windows.Forms.ComboBox comboBoxRappel;
		private System.Windows.Forms.Label labelAlertTime;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Label labelTypeAlert;
		private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP buttonDelete;
		private Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP buttonAdd;
		private System.Windows.Forms.ListBox listBoxSelection;
		private System.Windows.Forms.ListBox listBoxChoice;
		private System.Windows.Forms.Label labelDestinataires;
		private System.Windows.Forms.Label labelEditingNote;
		private System.Windows.Forms.Label labelVisualAlert;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Appointment appointment;
		private ArrayList usersChoice;
		TextDictionary dic;

		public AlertSetterForm(Appointment appointment)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must run before the lead-time loop, since it creates dic, which the loop reads for
			// unit names.
			setLanguage();

			this.appointment = appointment;

			comboBoxRappel.DisplayMember="Value"; 
			// Lead times in minutes. Each is shown in the largest unit it reaches, using integer
			// division: 120 shows as 2 with the plural hour text, 1440 as 1 with the singular day
			// text, and 20160 as 2 weeks. A value that is not a whole multiple would be truncated,
			// so 90 would show as 1 hour.
			int[] times = {5,10,15,20,30,60,120,1440,2880,10080,20160};
			for(int i = 0; i < times.Length ; i++) 
			{
				int time = times[i];
				string temp = (string)dic.Definitions["minutes"];
				if (time >= 10080)
				{
					time = time / 10080;
					if (time == 1)
					{
						temp = (string) dic.Definitions["semaine"];
					}
					else
					{
						temp = (string) dic.Definitions["semaines"];
					}
				}
				else if (time >= 1440)
				{
					time = time / 1440;
					if (time == 1)
					{
						temp = (string) dic.Definitions["jour"];
					}
					else
					{
						temp = (string) dic.Definitions["jours"];
					}
				}
				else if (time >= 60)
				{
					time = time / 60;
					if (time == 1)
					{
						temp = (string) dic.Definitions["heure"];
					}
					else
					{
						temp = (string) dic.Definitions["heures"];
					}
				}
				// The key keeps the original minutes, not the converted count, because save reads
				// the key as minutes.
				comboBoxRappel.Items.Add(new DictionaryEntry(times[i], time.ToString()+" "+temp));
			}
			// Preselecting the first entry keeps SelectedItem non-null when save reads it.
			comboBoxRappel.SelectedIndex = 0;

			// Only users who do not yet have an alert on this appointment are offered.
			usersChoice=Alert.GetUsersWithoutAlert(this.appointment);
			foreach (User user in usersChoice)
			{
				listBoxChoice.Items.Add(new DictionaryEntry(user, user.FullName));
			}

			// The lists display the Value text of each DictionaryEntry rather than its ToString.
			listBoxChoice.DisplayMember="Value"; 
			listBoxSelection.DisplayMember="Value"; 

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.buttonCancel = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			this.buttonSave = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			this.labelHeaderSelectionList = new System.Windows.Forms.Label();
			this.labelHeaderChoiceList = new System.Windows.Forms.Label();
			this.comboBoxRappel = new System.Windows.Forms.ComboBox();
			this.labelAlertTime = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.labelTypeAlert = new System.Windows.Forms.Label();
			this.buttonDelete = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			this.buttonAdd = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			this.listBoxSelection = new System.Windows.Forms.ListBox();
			this.listBoxChoice = new System.Windows.Forms.ListBox();
			this.labelDestinataires = new System.Windows.Forms.Label();
			this.labelEditingNote = new System.Windows.Forms.Label();
			this.labelVisualAlert = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.Location = new System.Drawing.Point(24, 40);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(120, 95);
			this.listBox1.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.buttonCancel.DefaultScheme = true;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Hint = "";
			this.buttonCancel.Location = new System.Drawing.Point(260, 332);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonCancel.Size = new System.Drawing.Size(120, 24);
			this.buttonCancel.TabIndex = 18;
			this.buttonCancel.Text = "Annuler";
			// 
			// buttonSave
			// 
			this.buttonSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.buttonSave.DefaultScheme = true;
			this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonSave.Hint = "";
			this.buttonSave.Location = new System.Drawing.Point(124, 332);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonSave.Size = new System.Drawing.Size(120, 24);
			this.buttonSave.TabIndex = 17;
			this.buttonSave.Text = "OK";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// labelHeaderSelectionList
			// 
			this.labelHeaderSelectionList.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(226)), ((System.Byte)(226)));
			this.labelHeaderSelectionList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelHeaderSelectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelHeaderSelectionList.Location = new System.Drawing.Point(219, 100);
			this.labelHeaderSelectionList.Name = "labelHeaderSelectionList";
			this.labelHeaderSelectionList.Size = new System.Drawing.Size(160, 19);
			this.labelHeaderSelectionList.TabIndex = 20;
			this.labelHeaderSelectionList.Text = "Destinataires";
			this.labelHeaderSelectionList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelHeaderChoiceList
			// 
			this.labelHeaderChoiceList.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(226)), ((System.Byte)(226)));
			this.labelHeaderChoiceList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelHeaderChoiceList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelHeaderChoiceList.Location = new System.Drawing.Point(16, 100);
			this.labelHeaderChoiceList.Name = "labelHeaderChoiceList";
			this.labelHeaderChoiceList.Size = new System.Drawing.Size(160, 19);
			this.labelHeaderChoiceList.TabIndex = 19;
			this.labelHeaderChoiceList.Text = "Usagers";
			this.labelHeaderChoiceList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxRappel
			// 
			this.comboBoxRappel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRappel.ItemHeight = 13;
			this.comboBoxRappel.Location = new System.Drawing.Point(16, 52);
			this.comboBoxRappel.Name = "comboBoxRappel";
			this.comboBoxRappel.Size = new System.Drawing.Size(160, 21);
			this.comboBoxRappel.TabIndex = 16;
			// 
			// labelAlertTime
			// 
			this.labelAlertTime.BackColor = System.Drawing.SystemColors.Control;
			this.labelAlertTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelAlertTime.Location = new System.Drawing.Point(8, 32);
			this.labelAlertTime.Name = "labelAlertTime";
			this.labelAlertTime.Size = new System.Drawing.Size(292, 20);
			this.labelAlertTime.TabIndex = 15;
			this.labelAlertTime.Text = "Rappeler combien de temps avant le rendez-vous :";
			// 
			// checkBox1
			// 
			this.checkBox1.BackColor = System.Drawing.SystemColors.Control;
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Enabled = false;
			this.checkBox1.Location = new System.Drawing.Point(120, 6);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(16, 20);
			this.checkBox1.TabIndex = 14;
			// 
			// labelTypeAlert
			// 
			this.labelTypeAlert.BackColor = System.Drawing.SystemColors.Control;
			this.labelTypeAlert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelTypeAlert.Location = new System.Drawing.Point(8, 8);
			this.labelTypeAlert.Name = "labelTypeAlert";
			this.labelTypeAlert.Size = new System.Drawing.Size(108, 16);
			this.labelTypeAlert.TabIndex = 13;
			this.labelTypeAlert.Text = "Type de rappel :";
			// 
			// buttonDelete
			// 
			this.buttonDelete.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.buttonDelete.DefaultScheme = true;
			this.buttonDelete.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonDelete.Enabled = false;
			this.buttonDelete.Hint = "";
			this.buttonDelete.Location = new System.Drawing.Point(179, 152);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonDelete.Size = new System.Drawing.Size(37, 24);
			this.buttonDelete.TabIndex = 12;
			this.buttonDelete.Text = "<<";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.buttonAdd.DefaultScheme = true;
			this.buttonAdd.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonAdd.Enabled = false;
			this.buttonAdd.Hint = "";
			this.buttonAdd.Location = new System.Drawing.Point(179, 120);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonAdd.Size = new System.Drawing.Size(37, 24);
			this.buttonAdd.TabIndex = 11;
			this.buttonAdd.Text = ">>";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// listBoxSelection
			// 
			this.listBoxSelection.Location = new System.Drawing.Point(219, 120);
			this.listBoxSelection.Name = "listBoxSelection";
			this.listBoxSelection.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBoxSelection.Size = new System.Drawing.Size(160, 173);
			this.listBoxSelection.TabIndex = 10;
			this.listBoxSelection.SelectedIndexChanged += new System.EventHandler(this.listBoxSelection_SelectedIndexChanged);
			// 
			// listBoxChoice
			// 
			this.listBoxChoice.Location = new System.Drawing.Point(16, 120);
			this.listBoxChoice.Name = "listBoxChoice";
			this.listBoxChoice.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBoxChoice.Size = new System.Drawing.Size(160, 173);
			this.listBoxChoice.TabIndex = 9;
			this.listBoxChoice.SelectedIndexChanged += new System.EventHandler(this.listBoxChoice_SelectedIndexChanged);
			// 
			// labelDestinataires
			// 
			this.labelDestinataires.BackColor = System.Drawing.SystemColors.Control;
			this.labelDestinataires.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelDestinataires.Location = new System.Drawing.Point(8, 80);
			this.labelDestinataires.Name = "labelDestinataires";
			this.labelDestinataires.Size = new System.Drawing.Size(200, 20);
			this.labelDestinataires.TabIndex = 8;
			this.labelDestinataires.Text = "Sélectionnez les destinataires :";
			// 
			// labelEditingNote
			// 
			this.labelEditingNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F);
			this.labelEditingNote.Location = new System.Drawing.Point(16, 300);
			this.labelEditingNote.Name = "labelEditingNote";
			this.labelEditingNote.Size = new System.Drawing.Size(364, 28);
			this.labelEditingNote.TabIndex = 21;
			this.labelEditingNote.Text = "Note : Une fois enregistrés, les rappels peuvent être modifiés via l\'icône corresp" +
				"ondant dans la fenêtre principale";
			// 
			// labelVisualAlert
			// 
			this.labelVisualAlert.Location = new System.Drawing.Point(140, 8);
			this.labelVisualAlert.Name = "labelVisualAlert";
			this.labelVisualAlert.Size = new System.Drawing.Size(48, 16);
			this.labelVisualAlert.TabIndex = 22;
			this.labelVisualAlert.Text = "Visuel";
			// 
			// AlertSetterForm
			// 
			this.AcceptButton = this.buttonSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(398, 364);
			this.Controls.Add(this.labelVisualAlert);
			this.Controls.Add(this.labelEditingNote);
			this.Controls.Add(this.labelHeaderSelectionList);
			this.Controls.Add(this.labelHeaderChoiceList);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.comboBoxRappel);
			this.Controls.Add(this.labelAlertTime);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.labelTypeAlert);
			this.Controls.Add(this.listBoxSelection);
			this.Controls.Add(this.listBoxChoice);
			this.Controls.Add(this.labelDestinataires);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AlertSetterForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Ajout d\'un rappel";
			this.ResumeLayout(false);

		}
		#endregion


		private void setLanguage()
		{
			dic = new TextDictionary(this.GetType().FullName);
			dic.LoadFromFile();
			this.Text = (string) dic.Definitions["AlertSetter"];
			labelHeaderSelectionList.Text = (string) dic.Definitions["labelHeaderSelectionList"];
			labelAlertTime.Text = (string) dic.Definitions["labelAlertTime"];
			labelDestinataires.Text = (string) dic.Definitions["labelDestinataires"];
			labelHeaderChoiceList.Text = (string) dic.Definitions["labelHeaderChoiceList"];
			labelVisualAlert.Text = (string) dic.Definitions["labelVisualAlert"];
			labelEditingNote.Text = (string) dic.Definitions["labelEditingNote"];
			labelTypeAlert.Text = (string) dic.Definitions["labelTypeAlert"];
			buttonCancel.Text = (string) dic.Definitions["buttonCancel"];
			buttonSave.Text = (string) dic.Definitions["buttonSave"];
		}

		/// <summary>
		/// Each recipient gets an alert at the appointment time minus the chosen minutes. With a
		/// key of 60, the alert is one hour earlier. An empty recipient list adds nothing.
		/// </summary>
		private void save()
		{
			foreach (object obj in listBoxSelection.Items)
			{
				(new Alert(appointment, appointment.DateTimeAppointment.AddMinutes((int)((DictionaryEntry)comboBoxRappel.SelectedItem).Key*-1), ((User)((DictionaryEntry)obj).Key).CodeUser)).Add();	
			}
		}

		private void listBoxChoice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, so Add is enabled only while at least
			// one user is selected.
			buttonAdd.Enabled = listBoxChoice.SelectedIndex != -1;
		}

		private void listBoxSelection_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			buttonDelete.Enabled = listBoxSelection.SelectedIndex != -1;
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// Selected entries are collected first and removed afterwards, because removing during
			// the indexed loop would shift later items and skip some.
			ArrayList alToDelete = new ArrayList();
			for (int i = 0; i < listBoxChoice.Items.Count; i++)
			{
				if (listBoxChoice.GetSelected(i))
				{
					User tempUser = (User)((DictionaryEntry)listBoxChoice.Items[i]).Key;
					listBoxSelection.Items.Add(new DictionaryEntry(tempUser, tempUser.FullName));
					alToDelete.Add(listBoxChoice.Items[i]);
				}
			}
			foreach(DictionaryEntry item in alToDelete)
			{
				listBoxChoice.Items.Remove(item);
			}
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			// Mirrors buttonAdd_Click in the opposite direction, sending recipients back to the
			// choice list.
			ArrayList alToDelete = new ArrayList();
			for (int i = 0; i < listBoxSelection.Items.Count; i++)
			{
				if (listBoxSelection.GetSelected(i))
				{
					User tempUser = (User)((DictionaryEntry)listBoxSelection.Items[i]).Key;
					listBoxChoice.Items.Add(new DictionaryEntry(tempUser, tempUser.FullName));
					alToDelete.Add(listBoxSelection.Items[i]);
				}
			}
			foreach(DictionaryEntry item in alToDelete)
			{
				listBoxSelection.Items.Remove(item);
			}
		}

		/// <summary>
		/// The OK button has DialogResult None, so the form stays open until save finishes and
		/// Close is called here.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			save();
			this.Close();
		}
	}
}
