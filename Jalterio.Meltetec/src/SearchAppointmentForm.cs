/*
 * Turns the shared search screen into an appointment search. The constructor loads the text
 * dictionary and security flag, then TransformToAppSearch hides the birth-date filter, adds
 * specialist, appointment-type and date-range filters to the explorer bar container and fills
 * their lists. OnSearch maps those filters and the inherited name, phone and file-code boxes onto
 * one of two business-rule searches, picked by the security flag, and shows the DataSet in the
 * grid. The type combo holds two header rows around two type lists, so several handlers translate
 * its index through vecAppTypeClient.Count. Grid rows can then be opened, printed, or returned
 * through SelectedAppointment.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinExplorerBar;
using Appearance = Infragistics.Win.Appearance;

using Jalterio.Meltetec.Win.Utils;
using Jalterio.Meltetec.BusinessRules;

namespace Jalterio.Meltetec
{
	/// <summary>
	/// Description résumée de SearchAppointmentForm.
	/// </summary>
	public class SearchAppointmentForm : SearchFrameForm
	{
		#region Controls
		#region Labels
		/// <summary>
		/// These filter controls are created in TransformToAppSearch rather than in
		/// InitializeComponent, so they stay null until the constructor has called it.
		/// </summary>
		private System.Windows.Forms.Label labelFirstDate;
		private System.Windows.Forms.Label labelLastDate;
		#endregion

		#region DateTimePicker
		/// <summary>
		/// Both pickers show a check box and start unchecked; an unchecked picker means that bound
		/// is not applied, and OnSearch sends a default DateTime instead.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dateTimePickerFirstDate;
		private System.Windows.Forms.DateTimePicker dateTimePickerLastDate;
		#endregion

		#region ComboBox
		private System.Windows.Forms.Label labelSpecialist;
		/// <summary>
		/// Bound to a list of Specialist objects that includes the added entry with code 0;
		/// OnSearch reads the selected item's CodeSpecialist.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxSpecialist;
		private System.Windows.Forms.Label labelAppType;
		/// <summary>
		/// Filled by hand with strings, not bound: index 0 is the with-client header, 1 to N the
		/// client types, N+1 the without-client header and the rest the other types, where N is
		/// vecAppTypeClient.Count.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxAppType;
		#endregion
		#endregion

		#region PrivateVariables,Constantes
		private AppointmentManager appointmentManager = new AppointmentManager();
		/// <summary>
		/// Types listed under the with-client header, in combo order; combo index i, from 1 to
		/// Count, maps to element i-1.
		/// </summary>
		private ArrayList vecAppTypeClient;
		/// <summary>
		/// Types listed under the without-client header; combo index i maps to element i -
		/// vecAppTypeClient.Count - 2.
		/// </summary>
		private ArrayList vecAppTypeDesc;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Read once from the session's SystemParameters; it chooses both the specialist list
		/// source and the search method used by OnSearch.
		/// </summary>
		private bool applySecurity;

		#region Dictionaries
		/// <summary>
		/// Localized texts for this form, loaded from file under the form's full type name;
		/// captions, messages and print headings are all read from it.
		/// </summary>
		private TextDictionary dic;
		#endregion

		#region TransfertVariables
		/// <summary>
		/// Set from the constructor argument; the back button loads the selected row into
		/// selectedAppointment only when this is true.
		/// </summary>
		private bool  returnAppointment = false;
		/// <summary>
		/// Stays null unless the back button ran with returnAppointment true and a selected row.
		/// </summary>
		private Appointment selectedAppointment = null;
		#endregion
		#endregion

		#region Constructeurs
		/// <summary>
		/// Order matters: the dictionary and applySecurity must be ready before
		/// TransformToAppSearch, which reads dictionary entries for its lists and picks the
		/// specialist source by applySecurity, and SetLanguage comes last because it writes to
		/// controls that method creates.
		/// </summary>
		public SearchAppointmentForm(bool returnAppointment)
		{
			// Requis pour la prise en charge du concepteur Windows Forms
			InitializeComponent();

	
			//Dictionnaries
			dic = new TextDictionary(GetType().FullName);
			dic.LoadFromFile();
			applySecurity = ((SystemParameters)Session.getItem("SystemParameters")).ApplySecurity;
			TransformToAppSearch();
			this.returnAppointment = returnAppointment;

			//Button Events
			cmdBack.Click += new EventHandler(cmdBack_Click);
			// Double-click shares the open-button handler, which checks cmdOpenClient.Enabled, so
			// double-clicks do nothing while that button is disabled.
			this.ultraGridClients.DoubleClick +=new EventHandler(cmdOpenClient_Click);
			this.cmdPrint.Click +=new EventHandler(cmdPrint_Click);
			this.cmdOpenClient.Click +=new EventHandler(cmdOpenClient_Click);

			// SetLanguage, called below, replaces this title with the dictionary text.
			userHeader.TitleWindows = "Recherche de rendez-vous"; 
			DeleteButton(cmdNewClient);
			SetLanguage();
		}
		#endregion


		/// <summary>
		/// Overwrites the French defaults set in TransformToAppSearch with dictionary texts, so it
		/// must run after that method.
		/// </summary>
		private void SetLanguage()
		{
			this.Text = ((string)dic.Definitions["SearchAppointmentForm"]);
			userHeader.TitleWindows = ((string)dic.Definitions["SearchAppointmentForm"]); 
			labelFirstDate.Text = ((string)dic.Definitions["labelFirstDate"]);
			labelLastDate.Text = ((string)dic.Definitions["labelLastDate"]);
			labelSpecialist.Text = ((string)dic.Definitions["labelSpecialist"]);
			labelAppType.Text = ((string)dic.Definitions["labelAppType"]); 
		}
		
		/// <summary>
		/// Creates the extra filters, lays them and the inherited controls out in one column, and
		/// loads both combo lists.
		/// </summary>
		private void TransformToAppSearch()
		{
			labelFirstDate = new Label();
			labelLastDate = new Label();
			dateTimePickerFirstDate = new DateTimePicker();
			dateTimePickerLastDate = new DateTimePicker();
			labelSpecialist = new Label();
			comboBoxSpecialist = new ComboBox();
			labelAppType = new Label();
			comboBoxAppType = new ComboBox();


			// The birth-date picker is hidden, not removed; OnSearch still reads its Checked
			// state.
			this.dateTimePickerBirthDate.Visible = false;
			this.lblBirthDate.Visible = false;
			this.ultraExplorerBarContainer.Resize+=new EventHandler(ultraExplorerBarContainer_Resize);
			// Hooked before the combo is filled; it runs once SelectedIndex is set at the end of
			// this method, by which time vecAppTypeClient, which it reads, is loaded.
			this.comboBoxAppType.SelectedIndexChanged +=new EventHandler(comboBoxAppType_SelectedIndexChanged);

			// labelFirstDate
			this.labelFirstDate.BackColor = Color.Transparent;
			this.labelFirstDate.ForeColor = Color.FromArgb(255,255,255);
			this.labelFirstDate.Location = new System.Drawing.Point(0, 104);
			this.labelFirstDate.Name = "labelFirstDate";
			this.labelFirstDate.Size = new System.Drawing.Size(136, 16);
			this.labelFirstDate.Text = "Du";
			// dateTimePickerFirstDate
			this.dateTimePickerFirstDate.Location = new System.Drawing.Point(0, 120);
			this.dateTimePickerFirstDate.Name = "dateTimePickerFirstDate";
			this.dateTimePickerFirstDate.ShowCheckBox = true;
			this.dateTimePickerFirstDate.Checked = false;
			this.dateTimePickerFirstDate.Size = new System.Drawing.Size(142, 20);
			this.dateTimePickerFirstDate.TabIndex = 3;
			
			// dateTimePickerLastDate
			this.dateTimePickerLastDate.Location = new System.Drawing.Point(0, 168);
			this.dateTimePickerLastDate.Name = "dateTimePickerLastDate";
			this.dateTimePickerLastDate.ShowCheckBox = true;
			this.dateTimePickerLastDate.Checked = false;
			this.dateTimePickerLastDate.Size = new System.Drawing.Size(142, 20);
			this.dateTimePickerLastDate.TabIndex = 4;
			// labelLastDate
			this.labelLastDate.BackColor = Color.Transparent;
			this.labelLastDate.ForeColor = Color.FromArgb(255,255,255);
			this.labelLastDate.Location = new System.Drawing.Point(0, 152);
			this.labelLastDate.Name = "labelLastDate";
			this.labelLastDate.Size = new System.Drawing.Size(136, 16);
			this.labelLastDate.Text = "Jusqu'au";

			// labelSpecialist
			this.labelSpecialist.BackColor = Color.Transparent;
			this.labelSpecialist.ForeColor = Color.FromArgb(255,255,255);
			this.labelSpecialist.Location = new System.Drawing.Point(0, 8);
			this.labelSpecialist.Name = "labelSpecialist";
			this.labelSpecialist.Size = new System.Drawing.Size(136, 16);
			this.labelSpecialist.Text = "Spécialiste";

			// comboBoxSpecialist
			this.comboBoxSpecialist.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxSpecialist.Location = new System.Drawing.Point(0, 23);
			this.comboBoxSpecialist.Name = "comboBoxSpecialist";
			this.comboBoxSpecialist.Size = new System.Drawing.Size(142, 21);
			this.comboBoxSpecialist.TabIndex = 1;

			// labelAppType
			this.labelAppType.BackColor = Color.Transparent;
			this.labelAppType.ForeColor = Color.FromArgb(255,255,255);
			this.labelAppType.Location = new System.Drawing.Point(0, 56);
			this.labelAppType.Name = "labelAppType";
			this.labelAppType.Size = new System.Drawing.Size(136, 16);
			this.labelAppType.Text = "Type de rendez-vous";

			// comboBoxAppType
			this.comboBoxAppType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxAppType.Location = new System.Drawing.Point(0, 72);
			this.comboBoxAppType.Name = "comboBoxAppType";
			this.comboBoxAppType.Size = new System.Drawing.Size(142, 21);
			this.comboBoxAppType.TabIndex = 2;

			ultraExplorerBarContainer.Controls.Add(this.comboBoxAppType);
			ultraExplorerBarContainer.Controls.Add(this.labelAppType);
			ultraExplorerBarContainer.Controls.Add(this.comboBoxSpecialist);
			ultraExplorerBarContainer.Controls.Add(this.labelSpecialist);
			ultraExplorerBarContainer.Controls.Add(this.dateTimePickerLastDate);
			ultraExplorerBarContainer.Controls.Add(this.labelLastDate);
			ultraExplorerBarContainer.Controls.Add(this.dateTimePickerFirstDate);
			ultraExplorerBarContainer.Controls.Add(this.labelFirstDate);
			
			ultraExplorerBarContainer.Size = new Size(152,440);
			
			// Each SetChildIndex call with 0 brings that control to the front, so after all eight
			// calls comboBoxAppType is frontmost and labelFirstDate furthest back of them.
			ultraExplorerBarContainer.Controls.SetChildIndex(this.labelFirstDate,0);
			ultraExplorerBarContainer.Controls.SetChildIndex(this.dateTimePickerFirstDate,0);
			ultraExplorerBarContainer.Controls.SetChildIndex(this.labelLastDate,0);
			ultraExplorerBarContainer.Controls.SetChildIndex(this.dateTimePickerLastDate,0);
			
			ultraExplorerBarContainer.Controls.SetChildIndex(this.labelSpecialist,0);
			ultraExplorerBarContainer.Controls.SetChildIndex(this.comboBoxSpecialist,0);
			ultraExplorerBarContainer.Controls.SetChildIndex(this.labelAppType,0);
			ultraExplorerBarContainer.Controls.SetChildIndex(comboBoxAppType,0);

			// Inherited controls move below the new filters, which fill y 8 to 188: first name at
			// 200, last name at 248, phone and extension at 296, file code at 344 and search at
			// 392, inside the 440-high container.
			this.cmdSearch.Location = new System.Drawing.Point(40, 392);

			this.txtPhoneNumber.Location = new System.Drawing.Point(0, 312);
			this.txtLastName.Location = new System.Drawing.Point(0, 264);
			this.txtFirstName.Location = new System.Drawing.Point(0, 216);

			this.lblPhoneNumber.Location = new System.Drawing.Point(0, 296);
			this.lblLastName.Location = new System.Drawing.Point(0, 248);
			this.lblFirstName.Location = new System.Drawing.Point(0, 200);

			this.textBoxCodeDossier.Location = new System.Drawing.Point(0, 360);
			this.labelCodeDossier.Location = new System.Drawing.Point(0, 344);
			this.textBoxPoste.Location = new System.Drawing.Point(102, 312);

			//listes déroulantes

			ArrayList vec;
			// With security on, only the specialists returned for the current user's code are
			// offered; otherwise the full list is used.
			if ( applySecurity )
			{
				string codeUser = ((User)Session.getItem("User")).CodeUser;
				vec = SecurityManager.GetSpecialists(codeUser);
			}
			else
			{
				vec = SpecialistManager.ListSpecialists();
			}
			// The all-specialists entry has code 0 and is added before sorting, so its position
			// follows Specialist's own ordering; OnSearch passes that 0 as codeSpecialiste.
			vec.Add( new Specialist(0,(string)dic.Definitions["AllSpec"],"",0,false,0));
			vec.Sort();
			this.comboBoxSpecialist.DataSource = vec;

			// Kept as two lists because both counts are needed to map combo indexes back to types.
			this.vecAppTypeClient = AppointmentTypeManager.GetAppointmentTypeList(true);
			this.vecAppTypeDesc = AppointmentTypeManager.GetAppointmentTypeList(false);

			// Example with 3 client types and 2 others: index 0 header, 1 to 3 client types, 4
			// header, 5 and 6 the others.
			this.comboBoxAppType.Items.Add((string)dic.Definitions["WithClient"]);
			for(int i=0 ; i < vecAppTypeClient.Count ;i++)
			{
				this.comboBoxAppType.Items.Add("  - "+((AppointmentType)vecAppTypeClient[i]).Description);
			}
			this.comboBoxAppType.Items.Add((string)dic.Definitions["WithoutClient"]);
			for(int i=0 ; i < vecAppTypeDesc.Count ;i++)
			{
				this.comboBoxAppType.Items.Add("   - "+((AppointmentType)vecAppTypeDesc[i]).Description);
			}

			// Starts on the with-client header, which OnSearch sends as type code 0 with
			// needclient true.
			this.comboBoxAppType.SelectedIndex = 0;

		}

		#region ExplorerBarEvents
		/// <summary>
		/// Keeps the added filters 10 pixels narrower than the container; at the layout width of
		/// 152 this gives the 142 set in TransformToAppSearch.
		/// </summary>
		private void ultraExplorerBarContainer_Resize(object sender, EventArgs e)
		{
			this.dateTimePickerFirstDate.Width = ultraExplorerBarContainer.Width - 10;
			this.dateTimePickerLastDate.Width = ultraExplorerBarContainer.Width - 10;
			this.comboBoxSpecialist.Width = ultraExplorerBarContainer.Width - 10;
			this.comboBoxAppType.Width = ultraExplorerBarContainer.Width - 10;
		}
		/// <summary>
		/// Client fields are enabled for indexes 0 to vecAppTypeClient.Count, the with-client
		/// header and its types; with 3 client types, index 3 enables them and index 4 disables
		/// them.
		/// </summary>
		private void comboBoxAppType_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.txtFirstName.Enabled = (comboBoxAppType.SelectedIndex <= vecAppTypeClient.Count);
			this.txtLastName.Enabled = (comboBoxAppType.SelectedIndex <= vecAppTypeClient.Count);
			this.txtPhoneNumber.Enabled = (comboBoxAppType.SelectedIndex <= vecAppTypeClient.Count);
			this.textBoxCodeDossier.Enabled = (comboBoxAppType.SelectedIndex <= vecAppTypeClient.Count);
			this.textBoxPoste.Enabled = (comboBoxAppType.SelectedIndex <= vecAppTypeClient.Count);
		}
		#endregion ExplorerBarEvents

		#region ButtonEvents

		/// <summary>
		/// Loads the appointment from the first selected row by specialist code and Date cell
		/// value; with no selection, selectedAppointment keeps its previous value.
		/// </summary>
		private void cmdBack_Click(object sender, EventArgs e)
		{
			if (returnAppointment && this.ultraGridClients.Selected.Rows.Count > 0 )
			{
				this.selectedAppointment = AppointmentManager.GetAppointment(
					(int)ultraGridClients.Selected.Rows[0].Cells["CodeSpecialiste"].Value, 
					(DateTime)ultraGridClients.Selected.Rows[0].Cells["Date"].Value,
					0);

			}
		}

		/// <summary>
		/// Prints the DataSet the grid is bound to, so a search must have run first; the seven
		/// columns are referenced by their DataSet names.
		/// </summary>
		private void cmdPrint_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			DataSet ds = (DataSet)this.ultraGridClients.DataSource;
			SetAppColumnLanguage(ds);

			Printing print = new Printing(ds,(string)dic.Definitions["AppListTitle"],true, PrintFontSize.normal );
			print.AddColumn(new PrintingColumn("Nom",(string)dic.Definitions["AppListLName"],16));
			print.AddColumn(new PrintingColumn("Prénom",(string)dic.Definitions["AppListFName"],16));
			print.AddColumn(new PrintingColumn("Date de naissance",(string)dic.Definitions["AppListBirthDate"],15,PrintingColumnType.dt));
			print.AddColumn(new PrintingColumn("Type rendez-vous",(string)dic.Definitions["AppListAppType"],16));
			print.AddColumn(new PrintingColumn("Date",(string)dic.Definitions["AppListDate"],15,PrintingColumnType.dt));
			print.AddColumn(new PrintingColumn("Heure",(string)dic.Definitions["AppListHour"],7));
			print.AddColumn(new PrintingColumn("Spécialiste",(string)dic.Definitions["AppListSpec"],15));
			PrintingForm frmResult;
			frmResult =new PrintingForm(print.PrintDocument);

			// Reset before the modal preview opens so the wait cursor is not kept during the
			// dialog.
			Cursor = Cursors.Default;
			frmResult.ShowDialog();
		}

		/// <summary>
		/// Reloads the appointment from the active row's keys instead of using grid data, so a row
		/// whose appointment no longer exists ends in the deleted-appointment warning.
		/// </summary>
		private void cmdOpenClient_Click(object sender, EventArgs e)
		{
			if ( cmdOpenClient.Enabled && this.ultraGridClients.ActiveRow != null )
			{
				// The Date and Heure cell texts are joined with a space and parsed with the
				// current culture.
				DateTime appDate = Convert.ToDateTime(this.ultraGridClients.ActiveRow.Cells["Date"].Text+" "+this.ultraGridClients.ActiveRow.Cells["Heure"].Text);
				Appointment app = AppointmentManager.GetAppointment(int.Parse(this.ultraGridClients.ActiveRow.Cells["CodeSpecialiste"].Text),appDate,(int)AppointmentPlaceType.Agenda);
				if ( app != null )
				{
					app.Specialist = SpecialistManager.GetSpecialist(int.Parse(this.ultraGridClients.ActiveRow.Cells["CodeSpecialiste"].Text));
					// The client is loaded from the row's CodeDossier only for types that need
					// one; others get a null client.
					if ( app.CodeTypeAppointment.NeedClient )
					{
						app.Client = ClientManager.GetClient2(int.Parse(this.ultraGridClients.ActiveRow.Cells["CodeDossier"].Text));
					}
					else
					{
						app.Client = null;
					}
					AppointmentRegisterForm appForm = new AppointmentRegisterForm(app);
					// The form has already closed itself when no appointment type can be offered.
					if (!appForm.IsDisposed)
						appForm.ShowDialog();
				}
				else
				{
					MessageBox.Show((string)dic.Definitions["DeletedAppMsg"],(string)dic.Definitions["Impossible"],MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Sets display captions on the first table's columns; all seven named columns must exist
		/// in that table.
		/// </summary>
		private void SetAppColumnLanguage(DataSet ds)
		{
			ds.Tables[0].Columns["Nom"].Caption = ((string)dic.Definitions["AppListLName"]);
			ds.Tables[0].Columns["Prénom"].Caption = ((string)dic.Definitions["AppListFName"]) ;
			ds.Tables[0].Columns["Date de naissance"].Caption = ((string)dic.Definitions["AppListBirthDate"]);
			ds.Tables[0].Columns["Type rendez-vous"].Caption = ((string)dic.Definitions["AppListAppType"]);
			ds.Tables[0].Columns["Date"].Caption = ((string)dic.Definitions["AppListDate"]);
			ds.Tables[0].Columns["Heure"].Caption = ((string)dic.Definitions["AppListHour"]); 
			ds.Tables[0].Columns["Spécialiste"].Caption = ((string)dic.Definitions["AppListSpec"]);
		}


		#endregion

		#region Accesseurs
		public Appointment SelectedAppointment
		{
			get
			{
				return this.selectedAppointment; 
			}
		}
		#endregion

		public override void OnSearch()
		{
			this.Cursor = Cursors.WaitCursor;

			int maxResults = ((UserParameters)Session.getItem("UserParameters")).MaxAppResults;
			// The combo is bound to Specialist objects, so the selected item casts straight back;
			// the all-specialists entry gives code 0.
			Specialist specialist = (Specialist)comboBoxSpecialist.Items[comboBoxSpecialist.SelectedIndex];
			int AppTypeCode = 0;
			bool needclient = true;

			// With N client types: index 0 keeps code 0 and needclient true; 1 to N use
			// vecAppTypeClient[index-1]; N+1 keeps code 0 with needclient false; higher use
			// vecAppTypeDesc[index-N-2]. With N=3, index 6 reads vecAppTypeDesc[1].
			if (comboBoxAppType.SelectedIndex != 0 && comboBoxAppType.SelectedIndex != vecAppTypeClient.Count+1 ) 
			{
				if (comboBoxAppType.SelectedIndex <= vecAppTypeClient.Count )
				{
					AppTypeCode = ((AppointmentType)vecAppTypeClient[comboBoxAppType.SelectedIndex-1]).AppointmentTypeCode;
				}
				else
				{
					AppTypeCode = ((AppointmentType)vecAppTypeDesc[comboBoxAppType.SelectedIndex-vecAppTypeClient.Count-2]).AppointmentTypeCode;
					needclient = false;
				}
			}
			else if (comboBoxAppType.SelectedIndex == vecAppTypeClient.Count+1 )
			{
				needclient = false;
			}
			
			DataSet ds;

			// Both branches build the same arguments; the secured search also receives the current
			// user's code.
			if ( applySecurity )
			{
				string codeUser = ((User)Session.getItem("User")).CodeUser;
				string firstName = txtFirstName.Text.Trim();
				string lastName = txtLastName.Text.Trim();
				// Number and extension are joined with '#' before TransformTelephone formats them
				// with the user's default regional and country codes.
				string Telephone = Jalterio.Meltetec.BusinessRules.DataFormating.TransformTelephone(txtPhoneNumber.Text.Trim()+"#"+textBoxPoste.Text.Trim(),((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode,((UserParameters)Session.getItem("UserParameters")).DefaultCountryCode);
				DateTime birthDate;
				// An unchecked picker is sent as new DateTime(), the minimum value.
				if (dateTimePickerBirthDate.Checked==false) birthDate = new DateTime(); else  birthDate = dateTimePickerBirthDate.Value;
				string codeDossier = textBoxCodeDossier.Text.Trim();
				int codeSpecialiste = specialist.CodeSpecialist;
				int appoitmentTypecode = AppTypeCode;
				DateTime datePrise;
				if (dateTimePickerFirstDate.Checked==false) datePrise = new DateTime(); else  datePrise = dateTimePickerFirstDate.Value.Date;
				DateTime dateFin;
				// The last day is inclusive: one day is added so the range ends before midnight of
				// the following day. As in the branch without security, both bounds are
				// truncated to midnight.
				if (dateTimePickerLastDate.Checked==false) dateFin = new DateTime(); else  dateFin = dateTimePickerLastDate.Value.Date.AddDays(1);	
				
				ds = SecurityManager.SearchAppointmentToDataSetSecurity(codeUser,firstName,lastName,
					Telephone,birthDate,codeDossier,codeSpecialiste,appoitmentTypecode,
					datePrise,dateFin,needclient,maxResults);
			}
			else
			{
				string firstName = txtFirstName.Text.Trim();
				string lastName = txtLastName.Text.Trim();
				string Telephone = Jalterio.Meltetec.BusinessRules.DataFormating.TransformTelephone(txtPhoneNumber.Text.Trim()+"#"+textBoxPoste.Text.Trim(),((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode,((UserParameters)Session.getItem("UserParameters")).DefaultCountryCode);
				DateTime birthDate;
				if (dateTimePickerBirthDate.Checked==false) birthDate = new DateTime(); else  birthDate = dateTimePickerBirthDate.Value;
				string codeDossier = textBoxCodeDossier.Text.Trim();
				int codeSpecialiste = specialist.CodeSpecialist;
				int appoitmentTypecode = AppTypeCode;
				DateTime datePrise;
				if (dateTimePickerFirstDate.Checked==false) 
					datePrise = new DateTime(); 
				else
					datePrise = dateTimePickerFirstDate.Value.Date;

				DateTime dateFin;
				if (dateTimePickerLastDate.Checked==false) 
					dateFin = new DateTime(); 
				else
				{
					// A last date picked at 10:30 on day D becomes D at midnight, then D+1 at
					// midnight, so all of day D falls inside the range.
					dateFin = dateTimePickerLastDate.Value.Date;
					dateFin = dateFin.AddDays(1);	
				}	
				
				ds = AppointmentManager.SearchAppointmentToDataSet(firstName,lastName,
					Telephone,birthDate,codeDossier,codeSpecialiste,appoitmentTypecode,
					datePrise,dateFin,needclient,maxResults);
			}

			// Ajustement des dates
			foreach( DataRow dr in ds.Tables[0].Rows )
			{
				if(!dr.IsNull("Date de Naissance"))
				{
					DateTime d = Convert.ToDateTime(dr["Date de Naissance"]);
					// Birth dates of 1 January 1900 are cleared to DBNull so the grid shows an
					// empty cell instead.
					if( d.Year==1900 && d.Month==1 && d.Day==1 )
						dr["Date de Naissance"] = System.DBNull.Value;
				}
			}

			SetAppColumnLanguage(ds);
			ShowResult(ds);
			
			// A count that reaches maxResults, the limit passed to the search, shows the too-many
			// message: with 200, 199 rows show the count and 200 rows show the limit.
			if ( ds.Tables[0].Rows.Count < maxResults )
			{
				ultraGridClients.Text = string.Format((string)dic.Definitions["SearchResult"],ds.Tables[0].Rows.Count);
			}
			else
			{
				ultraGridClients.Text = string.Format((string)dic.Definitions["TooMuchResults"],maxResults.ToString());
			}
			
			this.ultraGridClients.DisplayLayout.Bands[0].Columns["Date"].Format = "dd MMMM yyyy";
			this.ultraGridClients.DisplayLayout.Bands[0].Columns["Date de Naissance"].Format = "dd MMMM yyyy";
			// CodeDossier and CodeSpecialiste stay in the data while hidden, because the open and
			// back handlers read them from grid rows.
			this.ultraGridClients.DisplayLayout.Bands[0].Columns["Commentaire"].Hidden = true;
			this.ultraGridClients.DisplayLayout.Bands[0].Columns["CodeDossier"].Hidden = true;
			this.ultraGridClients.DisplayLayout.Bands[0].Columns["CodeSpecialiste"].Hidden = true;
			
			// Client searches show name and birth-date columns; searches without a client show
			// Description instead.
			if ( needclient )
			{
				this.ultraGridClients.DisplayLayout.Bands[0].Columns["Description"].Hidden = true;
				this.ultraGridClients.DisplayLayout.Bands[0].Columns["Nom"].Hidden = false;
				this.ultraGridClients.DisplayLayout.Bands[0].Columns["Prénom"].Hidden = false;
				this.ultraGridClients.DisplayLayout.Bands[0].Columns["Date de naissance"].Hidden = false;
			}
			else
			{
				this.ultraGridClients.DisplayLayout.Bands[0].Columns["Description"].Hidden = false;
				this.ultraGridClients.DisplayLayout.Bands[0].Columns["Nom"].Hidden = true;
				this.ultraGridClients.DisplayLayout.Bands[0].Columns["Prénom"].Hidden = true;
				this.ultraGridClients.DisplayLayout.Bands[0].Columns["Date de naissance"].Hidden = true;
			}
			ResetCellWidth();
			Cursor = Cursors.Default;
			base.OnSearch();
			
			// The open button is enabled here once the grid has rows and an active row, which also
			// unlocks grid double-click.
			if ( this.ultraGridClients.Rows.Count > 0 && this.ultraGridClients.ActiveRow != null )
			{
				this.cmdOpenClient.Enabled = true;
			}
		}
		
		
		#region Gestion des événements clavier
		/// <summary>
		/// Enter in any of the four added filters starts a search and focuses the grid when it has
		/// rows; other keys and controls go to the base handler.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Validation des fenêtres de recherche sur la touche <enter>
			// Le bouton par défaut étant celui de recherche
			if ( keyData == Keys.Enter )
			{
				if ( comboBoxAppType.Focused || this.comboBoxSpecialist.Focused 
					 || dateTimePickerFirstDate.Focused || dateTimePickerLastDate.Focused)
				{
					this.OnSearch();
					if (ultraGridClients.Rows.Count > 0) ultraGridClients.Focus() ;
					// Returns without calling the base handler, so the base form's own Enter
					// handling does not run for these controls.
					return false;
				}
			}
			return base.ProcessDialogKey (keyData);
		}

		#endregion

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SearchAppointmentForm));
			((System.ComponentModel.ISupportInitialize)(this.ultraGridClients)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraExplorerBar)).BeginInit();
			//
			// ultraGridClients
			//
			Appearance ultraGridClients_DisplayLayout_Appearance = new Appearance();
			ultraGridClients_DisplayLayout_Appearance.BackColor = System.Drawing.Color.White;
			this.ultraGridClients.DisplayLayout.Appearance = ultraGridClients_DisplayLayout_Appearance;
			Appearance ultraGridClients_DisplayLayout_CaptionAppearance = new Appearance();
			ultraGridClients_DisplayLayout_CaptionAppearance.BackColor = System.Drawing.Color.FromArgb(122, 150, 223);
			ultraGridClients_DisplayLayout_CaptionAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			ultraGridClients_DisplayLayout_CaptionAppearance.ForeColor = System.Drawing.Color.White;
			this.ultraGridClients.DisplayLayout.CaptionAppearance = ultraGridClients_DisplayLayout_CaptionAppearance;
			Appearance ultraGridClients_DisplayLayout_Override_ActiveCellAppearance = new Appearance();
			ultraGridClients_DisplayLayout_Override_ActiveCellAppearance.BackColor = System.Drawing.Color.FromArgb(49, 106, 197);
			ultraGridClients_DisplayLayout_Override_ActiveCellAppearance.ForeColor = System.Drawing.Color.White;
			this.ultraGridClients.DisplayLayout.Override.ActiveCellAppearance = ultraGridClients_DisplayLayout_Override_ActiveCellAppearance;
			Appearance ultraGridClients_DisplayLayout_Override_ActiveRowAppearance = new Appearance();
			ultraGridClients_DisplayLayout_Override_ActiveRowAppearance.BackColor = System.Drawing.Color.FromArgb(49, 106, 197);
			ultraGridClients_DisplayLayout_Override_ActiveRowAppearance.ForeColor = System.Drawing.Color.White;
			this.ultraGridClients.DisplayLayout.Override.ActiveRowAppearance = ultraGridClients_DisplayLayout_Override_ActiveRowAppearance;
			this.ultraGridClients.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.ultraGridClients.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
			Appearance ultraGridClients_DisplayLayout_Override_HeaderAppearance = new Appearance();
			ultraGridClients_DisplayLayout_Override_HeaderAppearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			ultraGridClients_DisplayLayout_Override_HeaderAppearance.BackColor2 = System.Drawing.Color.FromArgb(216, 228, 248);
			ultraGridClients_DisplayLayout_Override_HeaderAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.ultraGridClients.DisplayLayout.Override.HeaderAppearance = ultraGridClients_DisplayLayout_Override_HeaderAppearance;
			this.ultraGridClients.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ultraGridClients.DisplayLayout.Override.MaxSelectedRows = 1;
			Appearance ultraGridClients_DisplayLayout_Override_RowSelectorAppearance = new Appearance();
			ultraGridClients_DisplayLayout_Override_RowSelectorAppearance.BackColor = System.Drawing.Color.FromArgb(216, 228, 248);
			this.ultraGridClients.DisplayLayout.Override.RowSelectorAppearance = ultraGridClients_DisplayLayout_Override_RowSelectorAppearance;
			this.ultraGridClients.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			Appearance ultraGridClients_DisplayLayout_Override_SelectedRowAppearance = new Appearance();
			ultraGridClients_DisplayLayout_Override_SelectedRowAppearance.BackColor = System.Drawing.Color.White;
			ultraGridClients_DisplayLayout_Override_SelectedRowAppearance.ForeColor = System.Drawing.Color.Black;
			this.ultraGridClients.DisplayLayout.Override.SelectedRowAppearance = ultraGridClients_DisplayLayout_Override_SelectedRowAppearance;
			this.ultraGridClients.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGridClients.Name = "ultraGridClients";
			this.ultraGridClients.Size = new System.Drawing.Size(791, 545);
			this.ultraGridClients.TabIndex = 12;

			//
			// ultraExplorerBar
			//
			ultraExplorerBar.GroupSettings.ForceSerialization = true;
			ultraExplorerBar.ItemSettings.ForceSerialization = true;
			ultraExplorerBar.Margins.ForceSerialization = true;
			ultraExplorerBar.Name = "ultraExplorerBar";
			ultraExplorerBar.Size = new System.Drawing.Size(220,545);

			//
			// ultraExplorerBarContainer
			//
			this.ultraExplorerBarContainer.Name = "ultraExplorerBarContainer";
			this.ultraExplorerBarContainer.Size = new System.Drawing.Size(169, 405);

			//
			// cmdBack
			//
			this.cmdBack.Location = new System.Drawing.Point(859, 3);
			this.cmdBack.Name = "cmdBack";
			this.cmdBack.TabIndex = 16;

			//
			// cmdNewClient
			//
			this.cmdNewClient.Location = new System.Drawing.Point(587, 3);
			this.cmdNewClient.Name = "cmdNewClient";
			this.cmdNewClient.TabIndex = 14;
			
			//
			// cmdOpenClient
			//
			this.cmdOpenClient.Location = new System.Drawing.Point(451, 3);
			this.cmdOpenClient.Name = "cmdOpenClient";
			this.cmdOpenClient.TabIndex = 13;

			//
			// cmdSearch
			//
			this.cmdSearch.Location = new System.Drawing.Point(57, 240);
			this.cmdSearch.Name = "cmdSearch";
			this.cmdSearch.TabIndex = 11;

			//
			// cmdPrint
			//
			this.cmdPrint.Location = new System.Drawing.Point(723, 3);
			this.cmdPrint.Name = "cmdPrint";
			this.cmdPrint.TabIndex = 15;

			//
			// Form1_Fill_Panel
			//
			this.Form1_Fill_Panel.Name = "Form1_Fill_Panel";
			this.Form1_Fill_Panel.Size = new System.Drawing.Size(1016, 694);

			//
			// dateTimePickerBirthDate
			//
			this.dateTimePickerBirthDate.Name = "dateTimePickerBirthDate";
			this.dateTimePickerBirthDate.Size = new System.Drawing.Size(159, 20);
			this.dateTimePickerBirthDate.TabIndex = 7;

			//
			// txtPhoneNumber
			//
			this.txtPhoneNumber.Name = "txtPhoneNumber";
			this.txtPhoneNumber.Size = new System.Drawing.Size(119, 20);
			this.txtPhoneNumber.TabIndex = 8;
			//
			// txtLastName
			//
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Size = new System.Drawing.Size(159, 20);
			this.txtLastName.TabIndex = 6;

			//
			// txtFirstName
			//
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Size = new System.Drawing.Size(159, 20);
			this.txtFirstName.TabIndex = 5;

			//
			// lblPhoneNumber
			//
			this.lblPhoneNumber.Name = "lblPhoneNumber";

			//
			// lblBirthDate
			//
			this.lblBirthDate.Name = "lblBirthDate";

			//
			// lblLastName
			//
			this.lblLastName.Name = "lblLastName";

			//
			// lblFirstName
			//
			this.lblFirstName.Name = "lblFirstName";

			//
			// textBoxCodeDossier
			//
			this.textBoxCodeDossier.Name = "textBoxCodeDossier";
			this.textBoxCodeDossier.Size = new System.Drawing.Size(159, 20);
			this.textBoxCodeDossier.TabIndex = 10;

			//
			// labelCodeDossier
			//
			this.labelCodeDossier.Name = "labelCodeDossier";

			//
			// ultraExplorerBarContainerControl1
			//
			this.ultraExplorerBarContainerControl1.Location = new System.Drawing.Point(29, 556);
			this.ultraExplorerBarContainerControl1.Name = "ultraExplorerBarContainerControl1";
			this.ultraExplorerBarContainerControl1.Size = new System.Drawing.Size(152, 17);

			//
			// labelCommentaires
			//
			this.labelCommentaires.Name = "labelCommentaires";
			
			//
			// textBoxPoste
			//
			this.textBoxPoste.Location = new System.Drawing.Point(119, 160);
			this.textBoxPoste.Name = "textBoxPoste";
			this.textBoxPoste.TabIndex = 9;

			//
			// userHeader
			//
			this.userHeader.Name = "userHeader";
			this.userHeader.Size = new System.Drawing.Size(1012, 109);

			//
			// userBottom
			//
			this.userBottom.Location = new System.Drawing.Point(2, 677);
			this.userBottom.Name = "userBottom";
			this.userBottom.Size = new System.Drawing.Size(1013, 15);

			//
			// panButtons
			//
			this.panButtons.Location = new System.Drawing.Point(2, 660);
			this.panButtons.Name = "panButtons";
			this.panButtons.Size = new System.Drawing.Size(1012, 32);
	
			//
			// panelComments
			//
			this.panelComments.Location = new System.Drawing.Point(2, 554);
			this.panelComments.Name = "panelComments";
			this.panelComments.Size = new System.Drawing.Size(1012, 104);
			
			//
			// labelComment
			//
			this.labelComment.Name = "labelComment";

			//
			// textBoxComment
			//
			this.textBoxComment.Name = "textBoxComment";
			this.textBoxComment.Size = new System.Drawing.Size(996, 64);
			
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(212)), ((System.Byte)(200)));
			this.ClientSize = new System.Drawing.Size(1016, 694);
			this.Icon =  ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SearchAppointmentForm";
			this.Text = "Recherche de rendez-vous";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;

			((System.ComponentModel.ISupportInitialize)(this.ultraGridClients)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraExplorerBar)).EndInit();
		}
		#endregion




		/// <summary>
		/// Disposes the component container when called with disposing true, then lets the base
		/// form release its resources.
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
