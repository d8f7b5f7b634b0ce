/*
 * Lets a user edit working time ranges, each with an appointment type, for one or more specialists
 * over one or more calendar days picked in a month view. Any change of dates or specialists calls
 * ShowDays. ShowDays loads the ranges of the first specialist on the first day into the grid, adds
 * a blank entry row and rebuilds `schedules`, whose entry k always matches grid row k. Grid edits
 * raise `dataChanged`, so changing the selection or closing the form first asks whether to save.
 * Save and Delete apply each grid row to every day × specialist pair, reload through ShowDays and
 * then call MoveAppointments.
 */
using Infragistics.Win.UltraWinEditors;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinExplorerBar;
using Jalterio.Meltetec.Win.Utils.PinkieControls;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;

namespace Jalterio.Meltetec
{
	/// <summary>
	/// Description résumée de ScheduleForm.
	/// </summary>
	public class ScheduleForm : FrameForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelContents;
		private System.Windows.Forms.Label labelError;

		private ButtonXP ultraButtonBack;
		private ButtonXP ultraButtonSave;
		private ButtonXP ultraButtonDelete;
		private System.Windows.Forms.Panel panelMarge;
		private Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti ultraMonthView;
		private Jalterio.Meltetec.Win.Utils.Grid ultraGrid;
		private System.Windows.Forms.Panel panelSpecialists;
		private System.Windows.Forms.Panel panelSchedules;
		private System.Windows.Forms.Label labelSelectionWarning;

		/// <summary>
		/// Text lookup loaded from a file keyed by this form's full type name; every caption and
		/// message box text on the form comes from its Definitions table.
		/// </summary>
		private TextDictionary dic;
		/// <summary>
		/// Created when the field is initialised so the constructor can read its groups and set its
		/// selection before it is placed in panelSpecialists.
		/// </summary>
		private Jalterio.Meltetec.Win.Utils.SpecialistControl specialistControl = new Jalterio.Meltetec.Win.Utils.SpecialistControl();
		private Jalterio.Meltetec.BusinessRules.AppointmentTypeManager appTypeManager = new Jalterio.Meltetec.BusinessRules.AppointmentTypeManager();

		/// <summary>
		/// AppointmentType objects that fill the drop-down value list of the "Type de rendez-vous"
		/// column.
		/// </summary>
		private ArrayList vecAppTypes = new ArrayList();
		/// <summary>
		/// Schedule objects built by ShowDays from the grid's data set; index k matches grid row k,
		/// so Save reads the old values of row k here and Delete removes entries in step with grid
		/// rows.
		/// </summary>
		private ArrayList schedules = new ArrayList();
		/// <summary>
		/// Set by the first cell change; cleared after Save or when the user answers No to a save
		/// prompt, and it guards all those prompts.
		/// </summary>
		private bool dataChanged = false;
		/// <summary>
		/// Grid width at the last column layout; RefreshCellWidth scales the columns by new width /
		/// gridSize.
		/// </summary>
		protected int gridSize = 0;

		/// <summary>
		/// Re-entrancy guard: trimming the date selection raises the selection-change event again,
		/// and this flag makes that nested call do nothing.
		/// </summary>
		private bool deleteDaysRunning = false;
		/// <summary>
		/// True while Delete runs, so the row deletions Delete makes itself pass through
		/// ultraGrid_BeforeRowsDeleted instead of calling Delete again.
		/// </summary>
		private bool deleteMode = false;

		/// <summary>
		/// vecDates holds DateTime values; vecSpecialists holds Specialist objects, since
		/// GetSelectedSpecialists casts its items to Specialist. An empty list selects a default in
		/// each case.
		/// </summary>
		public ScheduleForm(ArrayList vecDates, ArrayList vecSpecialists)
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			
			dic = new TextDictionary(this.GetType().FullName);
			dic.LoadFromFile();

			ManualInitializeComponent();
			
			// With no specialist given, the loop keeps the index of the last group that has items
			// (0 if none has any), and that group's first specialist is selected.
			if (vecSpecialists.Count == 0)
			{
				ArrayList specs = new ArrayList();
				int biggestGroupIndex = 0;
				foreach (UltraExplorerBarGroup group in specialistControl.Groups)
				{
					if (group.Items.Count != 0)
						biggestGroupIndex = group.Index;
				}

				specs.Add(specialistControl.GetSpecialist(biggestGroupIndex,0));
				specialistControl.SelectedSpecialists = specs;
			}
			else
				specialistControl.SelectedSpecialists = vecSpecialists;

			// With no dates given, today is selected and its month is shown first; otherwise every
			// date is selected and the month of the last one is shown first.
			if (vecDates.Count == 0)
			{
				ultraMonthView.CalendarInfo.SelectedDateRanges.Add(DateTime.Today);
				ultraMonthView.FirstMonth = ultraMonthView.CalendarInfo.GetMonth(DateTime.Today);
				ShowDays();
			}
			else
			{
				for (int i = 0;i<vecDates.Count;i++)
				{
					ultraMonthView.CalendarInfo.SelectedDateRanges.Add((DateTime)vecDates[i]);
				}
				ultraMonthView.FirstMonth = ultraMonthView.CalendarInfo.GetMonth((DateTime)vecDates[vecDates.Count - 1]);
				ShowDays();
			}

			// Add specialist control
			panelSpecialists.Controls.Add(specialistControl);
			specialistControl.Location = new System.Drawing.Point(2, 186);
			specialistControl.Size = new System.Drawing.Size(242, 439);
			specialistControl.Dock = System.Windows.Forms.DockStyle.Fill;

			this.userHeader.TitleWindows = "Gestion des disponibilités";

			ultraMonthView.CalendarInfo.MaxSelectedDays = 365;

			// Handlers are attached only after the initial selection, so setting dates and
			// specialists above raises no save prompt and no extra reload.
			ultraMonthView.CalendarInfo.AfterSelectedDateRangeChange+=new EventHandler(ultraMonthView_DayChanged);
			ultraMonthView.CalendarInfo.BeforeSelectedDateRangeChange+=new BeforeSelectedDateRangeChangeEventHandler(ultraMonthView_BeforeSelectedDateRangeChangeEventHandler);
			specialistControl.SelectedSpecialistsChanged+=new EventHandler(specialistControl_SelectedSpecialistsChanged);
			specialistControl.BeforeItemClick+=new EventHandler(specialistControl_BeforeItemClick);
			ultraGrid.CellChange+=new CellEventHandler(ultraGrid_CellChange);
			ultraGrid.KeyPress+=new KeyPressEventHandler(ultraGrid_KeyPress);
			this.Resize+=new EventHandler(Form_Resize);
			ultraGrid.Resize+=new EventHandler(ultraGrid_Resize);
			ultraGrid.BeforeRowsDeleted+=new BeforeRowsDeletedEventHandler(ultraGrid_BeforeRowsDeleted);

			// The column setup below looks columns up by name, so it needs the data set this
			// ShowDays binds, with the columns of GetEmptyDataSet, to be in place first.
			ShowDays();

			// Set the format for time columns
			this.ultraGrid.DisplayLayout.Bands[0].Columns["Heure de début"].Format = "HH:mm";
			this.ultraGrid.DisplayLayout.Bands[0].Columns["Heure de début"].Style = ColumnStyle.Edit;
			this.ultraGrid.DisplayLayout.Bands[0].Columns["Heure de début"].Width = (this.ultraGrid.Width / 3) - 10;

			this.ultraGrid.DisplayLayout.Bands[0].Columns["Heure de fin"].Format = "HH:mm";
			this.ultraGrid.DisplayLayout.Bands[0].Columns["Heure de fin"].Style = ColumnStyle.Edit;
			this.ultraGrid.DisplayLayout.Bands[0].Columns["Heure de fin"].Width = (this.ultraGrid.Width / 3) - 10;

			// These hidden columns carry keys; "Date" also tells a stored row from the blank entry
			// row in the validation methods.
			this.ultraGrid.DisplayLayout.Bands[0].Columns["Date"].Hidden = true;
			this.ultraGrid.DisplayLayout.Bands[0].Columns["CodeSpecialiste"].Hidden = true;
			this.ultraGrid.DisplayLayout.Bands[0].Columns["CodeTypeRendezVous"].Hidden = true;

			this.ultraGrid.DisplayLayout.Bands[0].Columns["Type de rendez-vous"].Width = (this.ultraGrid.Width / 3);
			this.ultraGrid.DisplayLayout.Bands[0].Columns["Heure de début"].FieldLen = 5;
			this.ultraGrid.DisplayLayout.Bands[0].Columns["Heure de fin"].FieldLen = 5;

			ultraMonthView.CalendarLook.MonthHeaderAppearance.BackColor = Color.FromArgb(122,150,223);
			ultraMonthView.CalendarLook.MonthHeaderAppearance.ForeColor = Color.White;
			ultraMonthView.CalendarLook.MonthHeaderAppearance.FontData.Bold = DefaultableBoolean.True;

			// Set up a value list to display the Type de rendez-vous, and their respective ID.
			
			vecAppTypes = appTypeManager.GetAppointmentTypeList();

			// The items are the AppointmentType objects themselves, so Save gets the object back
			// from the cell text through ValueList.GetValue; DropDownValidate limits the cell to
			// entries in this list.
			Infragistics.Win.ValueList valueListApptType = new Infragistics.Win.ValueList();
			for (int i = 0;i<vecAppTypes.Count;i++)
			{
				valueListApptType.ValueListItems.Add(((AppointmentType)vecAppTypes[i]));
			}

			this.ultraGrid.DisplayLayout.Bands[0].Columns["Type de rendez-vous"].ValueList = valueListApptType;
			this.ultraGrid.DisplayLayout.Bands[0].Columns["Type de rendez-vous"].Style = ColumnStyle.DropDownValidate;

			// Recorded before ResetCellWidth so the first grid resize scales from this width.
			gridSize = ultraGrid.Width;

			ResetCellWidth();

			#region Language
			SetLanguage();
			#endregion

			this.Width = 1024;
			// Enter triggers Save's click handler and Escape triggers Back, which closes the form
			// through the Closing prompt.
			this.AcceptButton = ultraButtonSave;
			this.CancelButton = ultraButtonBack;
			// Replaces the month view's built-in message for going past MaxSelectedDays with the
			// dictionary text.
			Infragistics.Win.UltraWinSchedule.Resources.Customizer.SetCustomizedString("MaxSelectedDaysExceededError",(string)this.dic.Definitions["MaxSelectedDaysExceededError"]);
		}

		/// <summary>
		/// Replaces the designer's default captions with dictionary text; "_" in a stored label
		/// becomes "&amp;", the Windows Forms mnemonic marker.
		/// </summary>
		private void SetLanguage()
		{
			this.Text = (string)dic.Definitions["ScheduleForm"];
			this.userHeader.TitleWindows = (string) dic.Definitions["ScheduleForm"];

			this.labelSelectionWarning.Text = (string)dic.Definitions["labelSelectionWarning"];
			this.ultraButtonBack.Text = "< " + ((string) dic.Definitions["ultraButtonBack"]).Replace("_","&");
			this.ultraButtonSave.Text = ((string) dic.Definitions["ultraButtonSave"]).Replace("_","&");
			this.ultraButtonDelete.Text = ((string) dic.Definitions["ultraButtonDelete"]).Replace("_","&");

			this.ultraGrid.Text = (string)dic.Definitions["ultraGrid"];
			this.ultraGrid.DisplayLayout.Bands[0].Columns["Heure de début"].Header.Caption = (string)dic.Definitions["HeureDeb"];
			this.ultraGrid.DisplayLayout.Bands[0].Columns["Heure de fin"].Header.Caption = (string)dic.Definitions["HeureFin"];
			this.ultraGrid.DisplayLayout.Bands[0].Columns["Type de rendez-vous"].Header.Caption = (string)dic.Definitions["TypeRv"];
			this.ultraGrid.DisplayLayout.Bands[0].Columns["Date"].Header.Caption = (string) dic.Definitions["Date"];
		}

		/// <summary>
		/// The three buttons are built in code and handed to the base form through AddButton.
		/// Delete starts disabled and is enabled only by ultraGrid_AfterSelectChange while grid
		/// rows are selected.
		/// </summary>
		private void ManualInitializeComponent()
		{
			this.ultraButtonBack = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			this.ultraButtonSave = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			this.ultraButtonDelete = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			// 
			// ultraButtonBack
			// 
			this.ultraButtonBack.Name = "ultraButtonBack";
			this.ultraButtonBack.TabIndex = 5;
			this.ultraButtonBack.Text = "< Re&tour";

			// 
			// ultraButtonSave
			// 
			this.ultraButtonSave.Name = "ultraButtonSave";
			this.ultraButtonSave.TabIndex = 3;
			this.ultraButtonSave.Text = "&Enregistrer";
			// 
			// ultraButtonDelete
			// 
			this.ultraButtonDelete.Name = "ultraButtonDelete";
			this.ultraButtonDelete.TabIndex = 4;
			this.ultraButtonDelete.Text = "&Supprimer";
			this.ultraButtonDelete.Enabled = false;

			AddButton(this.ultraButtonBack);
			AddButton(this.ultraButtonDelete);
			AddButton(this.ultraButtonSave);

			this.ultraButtonSave.Click += new EventHandler(this.ultraButtonSave_Click);
			this.ultraButtonBack.Click += new EventHandler(this.ultraButtonBack_Click);
			this.ultraButtonDelete.Click += new EventHandler(this.ultraButtonDelete_Click);
		}

		/// <summary>
		/// Reloading the grid clears the row selection, so Delete is disabled to match.
		/// </summary>
		private void specialistControl_SelectedSpecialistsChanged(object sender, EventArgs e)
		{
			ShowDays();
			this.ultraButtonDelete.Enabled = false;
		}

		/// <summary>
		/// Counts single days across all selected ranges. At or above MaxSelectedDays (365) it
		/// drops trailing days until the count is below the limit, so 365 selected days end as 364,
		/// and then shows a warning. Below the limit it reloads the grid.
		/// </summary>
		private void ultraMonthView_DayChanged(object sender,EventArgs e)
		{
			if (!deleteDaysRunning)
			{
				if (this.GetSelectedDates().Count >= this.ultraMonthView.CalendarInfo.MaxSelectedDays)
				{
					deleteDaysRunning = true;
					while (this.GetSelectedDates().Count >= this.ultraMonthView.CalendarInfo.MaxSelectedDays)
					{
						this.DeleteLastSelectedDate();
					}
					deleteDaysRunning = false;

					MessageBox.Show((string)this.dic.Definitions["MaxSelectionMsg"],(string)this.dic.Definitions["MaxSelection"],MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				else
				{
					ShowDays();
					this.ultraButtonDelete.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Trims from the end of the last selected range. Example: ranges 1–3 March and 10 March;
		/// the first call removes the 10 March range, and the next call unselects 3 March.
		/// </summary>
		private void DeleteLastSelectedDate()
		{
			DateRange range = ultraMonthView.CalendarInfo.SelectedDateRanges[ultraMonthView.CalendarInfo.SelectedDateRanges.Count - 1];
			if (range.Days.Count > 1)
				range.Days[range.Days.Count - 1].Selected = false;
			else
				ultraMonthView.CalendarInfo.SelectedDateRanges.RemoveAt(
					ultraMonthView.CalendarInfo.SelectedDateRanges.Count - 1);
		}
		
		/// <summary>
		/// ValidateSchedules shows its own error label when it fails, so nothing is saved and the
		/// edits stay in the grid.
		/// </summary>
		private void ultraButtonSave_Click(object sender,EventArgs e)
		{
			if (ValidateSchedules())
				Save();
		}

		private void ultraButtonDelete_Click(object sender, EventArgs e)
		{
			if (this.ultraGrid.Selected.Rows.Count > 0)
				Delete();
		}

		private void ultraButtonBack_Click(object sender,EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Runs before the date selection changes while edits are unsaved. Yes saves, but invalid
		/// data cancels the change; Cancel cancels it; No drops the edits by clearing the flag, and
		/// the change then reloads the grid.
		/// </summary>
		private void ultraMonthView_BeforeSelectedDateRangeChangeEventHandler(object sender, Infragistics.Win.UltraWinSchedule.BeforeSelectedDateRangeChangeEventArgs e)
		{
			if (dataChanged)
			{
				DialogResult r = MessageBox.Show((string)dic.Definitions["ChangeDayMsg"],(string)dic.Definitions["ConfirmSave"],MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
		
				if (r == DialogResult.Yes)
				{
					if (ValidateSchedules())
						Save();
					else
						e.Cancel = true;
				}
				else if (r == DialogResult.Cancel)
					e.Cancel = true;
				else
					dataChanged = false;
			}
		}

		private void ultraGrid_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			if (!dataChanged)
				dataChanged = true;
		}

		/// <summary>
		/// Same three-way prompt as for a date change, applied to a click in the specialist list
		/// through CancelItemClick.
		/// </summary>
		private void specialistControl_BeforeItemClick(object sender,EventArgs e)
		{
			if (dataChanged)
			{
				DialogResult r = MessageBox.Show((string)dic.Definitions["ChangeSpecMsg"],(string)dic.Definitions["ConfirmSave"],MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
				
				if (r == DialogResult.Yes)
				{
					if (ValidateSchedules())
						Save();
					else
						specialistControl.CancelItemClick = true;
				}
				else if (r == DialogResult.Cancel)
					specialistControl.CancelItemClick = true;
				else
					dataChanged = false;
			}
		}

		/// <summary>
		/// Filters keys only while a cell of a time column is being edited (no whole row selected).
		/// &amp;&amp; binds tighter than ||, so a key is blocked when it is none of digit, ':',
		/// space-separator or control character, or when it is ' '. Backspace passes as a control
		/// character; a plain space is always blocked.
		/// </summary>
		private void ultraGrid_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (this.ultraGrid.Selected.Rows.Count == 0 && this.ultraGrid.ActiveCell != null)
			{
				if (this.ultraGrid.ActiveCell.Column.Key == "Heure de début" || this.ultraGrid.ActiveCell.Column.Key == "Heure de fin")
				{
					if (!char.IsDigit(e.KeyChar) && e.KeyChar != ':' && 
						char.GetUnicodeCategory(e.KeyChar).ToString().ToUpper() != "SPACESEPARATOR" && 
						char.GetUnicodeCategory(e.KeyChar).ToString().ToUpper() != "CONTROL" || 
						e.KeyChar == ' ')
						e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Fits panelContents to the client area with a 4-pixel margin. Below the base form's
		/// minimum size it uses that minimum less the frame thickness (Width −
		/// ClientRectangle.Width). The height also leaves room for header, bottom bar, button panel
		/// and 6 pixels.
		/// </summary>
		private void Form_Resize(object sender, System.EventArgs e)
		{
			if (this.Width > this.minWindowWidth)
				this.panelContents.Width = this.ClientRectangle.Width - 4;
			else
				this.panelContents.Width = this.minWindowWidth - (this.Width - this.ClientRectangle.Width) - 4;

			if (this.Height > this.minWindowHeight)
				this.panelContents.Height = this.ClientRectangle.Height - this.userBottom.Height - this.userHeader.Height - this.panButtons.Height - 6;
			else
				this.panelContents.Height = this.minWindowHeight - (this.Height - this.ClientRectangle.Height) - this.userBottom.Height - this.userHeader.Height - this.panButtons.Height - 6;
		}

		private void ultraGrid_Resize(object sender,EventArgs e)
		{
			RefreshCellWidth();	
		}

		private void ultraGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			if (this.ultraGrid.Selected.Rows.Count > 0)
				this.ultraButtonDelete.Enabled = true;
			else
				this.ultraButtonDelete.Enabled = false;
		}

		/// <summary>
		/// Yes with invalid data keeps the form open; No closes it and drops the edits.
		/// </summary>
		private void ScheduleForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (dataChanged)
			{
				DialogResult r = MessageBox.Show((string)dic.Definitions["ConfirmQuitMsg"],(string)dic.Definitions["ConfirmQuit"],MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
				
				if (r == DialogResult.Yes)
				{
					if (ValidateSchedules())
						Save();
					else
						e.Cancel = true;
				}
				else if (r == DialogResult.Cancel)
					e.Cancel = true;
			}
		}
		#region Validation

		/// <summary>
		/// Accepts an hour alone from 0 to 24 ("8"), or "h:m" with hours 0–24 and minutes 0–59
		/// ("7:5", "24:59"). More than one colon fails. &amp;&amp; short-circuits, so int.Parse
		/// runs only on text IsNumeric accepted.
		/// </summary>
		private bool ValidateHour(string hour)
		{
			if (hour.IndexOf(":") == -1)
				return (DataValidation.IsNumeric(hour) && int.Parse(hour) >= 0 && int.Parse(hour) <= 24);
			else
			{
				string[] temp = hour.Split(':');
				if (temp.Length != 2)
					return false;
				else
					return (DataValidation.IsNumeric(temp[0]) && int.Parse(temp[0]) >= 0 && int.Parse(temp[0]) <= 24 && DataValidation.IsNumeric(temp[1]) && int.Parse(temp[1]) >= 0 && int.Parse(temp[1]) <= 59);
			}
		}
		#endregion
		
		/// <summary>
		/// With several days or specialists the grid is filled only when
		/// ScheduleManager.CheckDaysSimilarity accepts the whole selection. Otherwise it shows a
		/// single blank row, disables the grid, shows the warning and returns at once. When
		/// accepted, the first specialist's ranges on the first day stand for the whole selection,
		/// with a blank entry row added.
		/// </summary>
		private void ShowDays()
		{
			ArrayList specialistsList = GetSelectedSpecialists();
			ArrayList daysList = GetSelectedDates();

			if (specialistsList.Count > 0 && daysList.Count > 0)
			{
				if (daysList.Count > 1 || specialistsList.Count > 1)
				{
					if (!ScheduleManager.CheckDaysSimilarity(specialistsList,daysList))
					{
						this.ultraGrid.DataSource = AddRow(GetEmptyDataSet());
						this.ultraGrid.Enabled = false;
						this.labelSelectionWarning.Visible = true;
						return;
					}
				}

				DataSet scheduleData = ScheduleManager.GetScheduleListDataSet((int)specialistsList[0],(DateTime)daysList[0]);
				AddRow(scheduleData);	
				this.ultraGrid.DataSource = scheduleData;	
			}
			else 
				this.ultraGrid.DataSource = GetEmptyDataSet();

			HideError();
			this.labelSelectionWarning.Visible = false;
			this.ultraGrid.Enabled = true;
			// Rebuilt from the data set now bound to the grid, which keeps the index alignment
			// with grid rows.
			schedules = ScheduleManager.CreateScheduleList((DataSet)this.ultraGrid.DataSource);
		}

		/// <summary>
		/// The 2-pixel top padding on both side panels opens a gap under the error label docked at
		/// the top.
		/// </summary>
		private void ShowError(string error)
		{
			this.labelError.Text = "   *** " + error;
			this.labelError.Visible = true;
			this.panelMarge.DockPadding.Top = 2;
			this.panelSchedules.DockPadding.Top = 2;
		}

		private void HideError()
		{	
			this.labelError.Text = "";
			this.labelError.Visible = false;
			this.panelMarge.DockPadding.Top = 0;
			this.panelSchedules.DockPadding.Top = 0;
		}

		/// <summary>
		/// Columns.Add with only a name creates string columns; the names must match those that the
		/// constructor, SetLanguage and the validation code look up.
		/// </summary>
		private DataSet GetEmptyDataSet()
		{
			DataSet data = new DataSet();
			data.Tables.Add("PlageHoraire");
			data.Tables[0].Columns.Add("Heure de début");
			data.Tables[0].Columns.Add("Heure de fin");
			data.Tables[0].Columns.Add("Type de rendez-vous");
			data.Tables[0].Columns.Add("Date");
			data.Tables[0].Columns.Add("CodeSpecialiste");
			data.Tables[0].Columns.Add("CodeTypeRendezVous");
			return data;
		}

		/// <summary>
		/// Flattens all selected ranges into single dates in range order; ranges 1–3 and 10 of a
		/// month give four dates.
		/// </summary>
		private ArrayList GetSelectedDates()
		{
			ArrayList datesList = new ArrayList();
			
			for (int i = 0;i<this.ultraMonthView.CalendarInfo.SelectedDateRanges.Count;i++)
			{
				for (int j = 0;j<this.ultraMonthView.CalendarInfo.SelectedDateRanges[i].Days.Count;j++)
				{
					datesList.Add(ultraMonthView.CalendarInfo.SelectedDateRanges[i].Days[j].Date);
				}
			}
			return datesList;
		}

		/// <summary>
		/// Returns the CodeSpecialist numbers of the selected specialists, not the Specialist
		/// objects.
		/// </summary>
		private ArrayList GetSelectedSpecialists()
		{
			ArrayList specsList = new ArrayList();

			for (int i = 0;i<specialistControl.SelectedSpecialists.Count;i++)
				specsList.Add(((Specialist)specialistControl.SelectedSpecialists[i]).CodeSpecialist);

			return specsList;
		}

		/// <summary>
		/// Appends a row of six empty values. This trailing row is where a new range is typed, and
		/// Save, Delete and the validators treat the grid's last row as that entry row.
		/// </summary>
		private DataSet AddRow(DataSet data)
		{
			System.Data.DataRowCollection rows = data.Tables[0].Rows;
			rows.Add(new object[6]);
			return data;
		}

		/// <summary>
		/// Row by row: a type text that appTypeManager cannot find is collected and that row is not
		/// saved. Every other stored row is written through EditSchedule, from its old values in
		/// `schedules` to its new values. A filled entry row is written through AddSchedule. Each
		/// write is repeated for every day × specialist pair, so 3 days and 2 specialists give 6
		/// calls per row.
		/// </summary>
		private void Save()
		{
			this.Cursor = Cursors.WaitCursor;

			ArrayList daysList = GetSelectedDates();
			ArrayList specialistsList = GetSelectedSpecialists();
			ArrayList concurrentStatesList = new ArrayList();

			foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in this.ultraGrid.Rows)
			{
				if (row.Cells["Type de rendez-vous"].Text != "" && appTypeManager.GetAppointmentType(row.Cells["Type de rendez-vous"].Text) == null)
				{
					if (!concurrentStatesList.Contains(row.Cells["Type de rendez-vous"].Text))
						concurrentStatesList.Add(row.Cells["Type de rendez-vous"].Text);
				}
				else if (row.Index != this.ultraGrid.Rows.Count - 1)
				{
					for (int i = 0;i<daysList.Count;i++)
					{
						for (int j = 0;j<specialistsList.Count;j++)
						{
							int index = 0;
							DateTime endHour = DateTime.Parse(row.Cells["Heure de fin"].Value.ToString());
							// Times are placed on one fixed date so that only hour and minute
							// matter when schedules are compared.
							DateTime endHourTime = new DateTime(2001,1,1,endHour.Hour,endHour.Minute,0);
							DateTime beginHour = DateTime.Parse(row.Cells["Heure de début"].Value.ToString());
							DateTime beginHourTime = new DateTime(2001,1,1,beginHour.Hour,beginHour.Minute,0);
							AppointmentType type = (AppointmentType)row.Cells["Type de rendez-vous"].Column.ValueList.GetValue(row.Cells["Type de rendez-vous"].Text,ref index);

							// Relies on row.Index matching `schedules`, which ShowDays built from
							// this same grid content.
							Schedule oldSchedule = (Schedule)schedules[row.Index];
							ScheduleManager.EditSchedule(
								new Jalterio.Meltetec.BusinessRules.Schedule((DateTime)daysList[i],(int)specialistsList[j],oldSchedule.BeginHour,oldSchedule.EndHour,oldSchedule.AppointmentType),
								new Jalterio.Meltetec.BusinessRules.Schedule((DateTime)daysList[i],(int)specialistsList[j],beginHourTime,endHourTime,type));
						}
					}
				}
				else if (!CheckLastColumnIsEmpty())
				{
					for (int i = 0;i<daysList.Count;i++)
					{
						for (int j = 0;j<specialistsList.Count;j++)
						{
							int index = 0;
							DateTime endHour = DateTime.Parse(row.Cells["Heure de fin"].Value.ToString());
							DateTime endHourTime = new DateTime(2001,1,1,endHour.Hour,endHour.Minute,0);
							DateTime beginHour = DateTime.Parse(row.Cells["Heure de début"].Value.ToString());
							DateTime beginHourTime = new DateTime(2001,1,1,beginHour.Hour,beginHour.Minute,0);
							AppointmentType type = (AppointmentType)row.Cells["Type de rendez-vous"].Column.ValueList.GetValue(row.Cells["Type de rendez-vous"].Text,ref index);
							ScheduleManager.AddSchedule(
								new Jalterio.Meltetec.BusinessRules.Schedule((DateTime)daysList[i],(int)specialistsList[j],beginHourTime,endHourTime,type));
						}
					}
				}
			}
			// One unknown type uses the Concur1 message; several are joined as "A", "B" into the
			// Concur2 message.
			if (concurrentStatesList.Count > 0)
			{
				if (concurrentStatesList.Count == 1)
					MessageBox.Show(String.Format((string)dic.Definitions["Concur1"],(string)concurrentStatesList[0]),(string)dic.Definitions["NoSave"],MessageBoxButtons.OK,MessageBoxIcon.Warning);
				else
				{
					string concurrentStatesName = "";
					for (int i = 0; i < concurrentStatesList.Count; i++)
					{
						if (i != 0)
							concurrentStatesName += ", ";
						concurrentStatesName += "\"" + ((string)concurrentStatesList[i]) + "\"";
					}
					MessageBox.Show(String.Format((string)dic.Definitions["Concur2"],concurrentStatesName),(string)dic.Definitions["NoSave"],MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
			}
			// ShowDays comes first so `schedules` already holds the saved ranges that
			// MoveAppointments copies to every selected day and specialist.
			ShowDays();
			MoveAppointments(daysList,specialistsList);
			dataChanged = false;
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Asks for confirmation, then sets deleteMode so the row deletions below pass through
		/// ultraGrid_BeforeRowsDeleted. Each selected stored row adds one Schedule per day ×
		/// specialist pair to the batch given to DeleteSchedules. A selected entry row is only
		/// cleared.
		/// </summary>
		private void Delete()
		{
			if (MessageBox.Show((string)dic.Definitions["ConfirmDeleteMsg"],(string)dic.Definitions["ConfirmDelete"],MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
				return;
			deleteMode = true;
			this.Cursor = Cursors.WaitCursor;
			ArrayList scheduleList = new ArrayList(1);
			ArrayList indexList = new ArrayList();
			ArrayList daysList = GetSelectedDates();
			ArrayList specialistsList = GetSelectedSpecialists();

			foreach (UltraGridRow row in this.ultraGrid.Selected.Rows)
			{
				if (row.Index != ultraGrid.Rows.Count - 1)
				{
					for (int i = 0;i<daysList.Count;i++)
					{
						for (int j = 0;j<specialistsList.Count;j++)
						{
							scheduleList.Add(new Jalterio.Meltetec.BusinessRules.Schedule( ((DateTime)daysList[i]).Date,(int)specialistsList[j],((Schedule)schedules[row.Index]).BeginHour,((Schedule)schedules[row.Index]).EndHour,((Schedule)schedules[row.Index]).AppointmentType));
							// Called once per day × specialist pair with the same stored Schedule
							// object for this row.
							AppointmentManager.MoveAppointment(((Schedule)schedules[row.Index]));
						}
					}
					indexList.Add(row.Index);
				}
				else
				{
					foreach (UltraGridCell cell in row.Cells)
						cell.Value = System.DBNull.Value;
				}
			}
			if (scheduleList.Count > 0)
				ScheduleManager.DeleteSchedules(scheduleList);
			
			// Removes from the highest index down so earlier removals don't shift later ones:
			// indexes 1 and 3 are removed as 3, then 1, from both `schedules` and the grid.
			indexList.Sort();
			for (int i = indexList.Count - 1;i>=0;i--)
			{
				schedules.RemoveAt((int)indexList[i]);
				ultraGrid.Rows[(int)indexList[i]].Delete(false);
			}
			
			if (scheduleList.Count > 0)
				MoveAppointments(daysList,specialistsList);
	
			HideError();
			deleteMode = false;
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// When ranges remain, it makes one call per day holding every remaining range for every
		/// selected specialist; 2 days, 3 specialists and 4 ranges give two calls of 12 schedules
		/// each. When none remain, it calls the specialist-and-date overload for each pair.
		/// </summary>
		private void MoveAppointments(ArrayList daysList,ArrayList specialistsList)
		{
			if (schedules.Count > 0)
			{
				for (int i = 0;i<daysList.Count;i++)
				{
					ArrayList scheduleList = new ArrayList();

					for (int j=0;j<specialistsList.Count;j++)
					{
						for (int k=0;k<schedules.Count;k++)
							scheduleList.Add(new Jalterio.Meltetec.BusinessRules.Schedule((((DateTime)daysList[i]).Date),(int)specialistsList[j],((Schedule)schedules[k]).BeginHour,((Schedule)schedules[k]).EndHour,((Schedule)schedules[k]).AppointmentType));
					}
					AppointmentManager.MoveAppointment(scheduleList);
				}
			}
			else
			{
				for (int i = 0;i<daysList.Count;i++)
				{
					for (int j = 0;j<specialistsList.Count;j++)
						AppointmentManager.MoveAppointment((int)specialistsList[j],(DateTime)daysList[i]);
				}
			}
		}

		/// <summary>
		/// Tests the grid's last row, the blank entry row, with CheckEmptyRow.
		/// </summary>
		private bool CheckLastColumnIsEmpty()
		{
			UltraGridRow row = this.ultraGrid.Rows[this.ultraGrid.Rows.Count - 1];
			return CheckEmptyRow(row);
		}

		/// <summary>
		/// UpdateData commits the cell being edited to the data source before any check. The checks
		/// run in order, and the first failure shows its message and stops. Later checks parse the
		/// time texts, so they rely on the earlier ones having passed.
		/// </summary>
		private bool ValidateSchedules()
		{
			this.ultraGrid.UpdateData();
			
			if (!ValidateRequiredValues())
			{
				ShowError((string)dic.Definitions["TousChamps"]);
				return false;
			}

			if (!ValidateHours())
			{
				ShowError((string)dic.Definitions["HeureInvalide"]);
				return false;
			}

			if (!ValidateDateOrder())
			{
				ShowError((string)dic.Definitions["HeureFinSupp"]);
				return false;
			}

			if (DuplicateSchedule())
			{
				ShowError((string)dic.Definitions["MemeTypeRv"]);
				return false;
			}
			HideError();
			return true;
		}

		private bool ValidateHours()
		{
			foreach (UltraGridRow row in this.ultraGrid.Rows)
			{
				// A row is checked when it has a Date (it came from storage), or when the entry
				// row has been filled in, in which case every row is checked; an empty entry row
				// is skipped.
				if (row.Cells["Date"].Value != System.DBNull.Value || !CheckLastColumnIsEmpty())
				{
					if (!ValidateHour(row.Cells["Heure de début"].Text) || !ValidateHour(row.Cells["Heure de fin"].Text))
						return false;
				}
			}
			return true;
		}

		private bool ValidateDateOrder()
		{
			foreach (UltraGridRow row in this.ultraGrid.Rows)
			{
				if (row.Cells["Date"].Value != System.DBNull.Value || !CheckLastColumnIsEmpty())
				{
					// The end time must pass DataValidation.IsBiggerTime2 against the begin time.
					if (!DataValidation.IsBiggerTime2(DateTime.Parse(row.Cells["Heure de fin"].Text),DateTime.Parse(row.Cells["Heure de début"].Text)))
						return false;
				}
			}
			return true;
		}

		private bool ValidateRequiredValues()
		{
			foreach (UltraGridRow row in this.ultraGrid.Rows)
			{
				if (row.Cells["Date"].Value != System.DBNull.Value || !CheckLastColumnIsEmpty())
				{
					// All three visible fields are required on every checked row.
					if (row.Cells["Heure de début"].Text == "" || row.Cells["Heure de fin"].Text == "" || row.Cells["Type de rendez-vous"].Text == "")
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Splits the grid width evenly among the visible columns, less 20 pixels shared among
		/// them, and gives the last column what is left less 21. Example: width 768 with 3 visible
		/// columns gives the first two (int)(256 − 6.67) = 249 each and the last 768 − 498 − 21 =
		/// 249.
		/// </summary>
		protected void ResetCellWidth()
		{
			ArrayList visibleColumns = new ArrayList();
			for (int i = 0; i < this.ultraGrid.DisplayLayout.Bands[0].Columns.Count; i++)
			{
				if (!this.ultraGrid.DisplayLayout.Bands[0].Columns[i].Hidden)
					visibleColumns.Add(i);
			}

			if (visibleColumns.Count > 0)
			{
				int totalWidth = 0;
				for (int i = 0; i < visibleColumns.Count - 1; i++)
				{
					if (!this.ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[i]].Hidden)
					{
						this.ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[i]].Width = (int)((float)this.ultraGrid.Width / (float)visibleColumns.Count - 20f / visibleColumns.Count);
						totalWidth += this.ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[i]].Width;
					}
				}
				if (this.ultraGrid.Width - totalWidth - 21 > 0)
					this.ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[visibleColumns.Count - 1]].Width = this.ultraGrid.Width - totalWidth - 21;
			}
		}

		/// <summary>
		/// Scales each visible column except the last by the new width / gridSize and gives the
		/// last column the rest less 21. Example: 768 → 1024 turns 249 into 332, so the last column
		/// is 1024 − 664 − 21 = 339. The width is then stored for the next resize.
		/// </summary>
		private void RefreshCellWidth()
		{
			ArrayList visibleColumns = new ArrayList();
			for (int i = 0;i<this.ultraGrid.DisplayLayout.Bands[0].Columns.Count;i++)
			{
				if (!this.ultraGrid.DisplayLayout.Bands[0].Columns[i].Hidden)
				 visibleColumns.Add(i);
			}

			if (visibleColumns.Count > 0)
			{
				int totalWidth = 0;
				for (int i = 0; i < visibleColumns.Count - 1; i++)
				{
					if (!this.ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[i]].Hidden)
					{
						this.ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[i]].Width = Convert.ToInt32(((float)this.ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[i]].Width / (float)gridSize) * this.ultraGrid.Width);
						totalWidth += this.ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[i]].Width;
					}
				}
				if (this.ultraGrid.Width - totalWidth - 21 > 0)
					this.ultraGrid.DisplayLayout.Bands[0].Columns[(int)visibleColumns[visibleColumns.Count - 1]].Width = this.ultraGrid.Width - totalWidth - 21;
			}

			gridSize = ultraGrid.Width;
		}

		/// <summary>
		/// Empty means all three visible text cells are blank; the hidden columns are not looked
		/// at.
		/// </summary>
		private bool CheckEmptyRow(UltraGridRow row)
		{
			return (row.Cells["Heure de début"].Text == "" && row.Cells["Heure de fin"].Text == "" && row.Cells["Type de rendez-vous"].Text == "");
		}

		/// <summary>
		/// Compares every pair of non-empty rows with the same type text. Each time text is split
		/// on ':' and must already be in "HH:mm" form, which ultraGrid_AfterCellUpdate and the
		/// earlier validators provide. When the first row begins later (per IsBiggerTime), the pair
		/// clashes if the second row ends later than the first begins; otherwise it clashes on
		/// equal start times or when the first row ends later than the second begins.
		/// </summary>
		public bool DuplicateSchedule()
		{
			for (int i = 0;i<this.ultraGrid.Rows.Count;i++)
			{
				for (int j = i+1; j<this.ultraGrid.Rows.Count;j++)
				{
					if (!CheckEmptyRow(this.ultraGrid.Rows[i]) && !CheckEmptyRow(this.ultraGrid.Rows[j]))
					{
				
						if (this.ultraGrid.Rows[i].Cells["Type de rendez-vous"].Text == this.ultraGrid.Rows[j].Cells["Type de rendez-vous"].Text)
						{
							DateTime firstBeginTime = new DateTime(2001,1,1,int.Parse(this.ultraGrid.Rows[i].Cells["Heure de début"].Text.Split(':')[0]),int.Parse(this.ultraGrid.Rows[i].Cells["Heure de début"].Text.Split(':')[1]),0);
							DateTime secondBeginTime = new DateTime(2001,1,1,int.Parse(this.ultraGrid.Rows[j].Cells["Heure de début"].Text.Split(':')[0]),int.Parse(this.ultraGrid.Rows[j].Cells["Heure de début"].Text.Split(':')[1]),0);
							DateTime firstEndTime = new DateTime(2001,1,1,int.Parse(this.ultraGrid.Rows[i].Cells["Heure de fin"].Text.Split(':')[0]),int.Parse(this.ultraGrid.Rows[i].Cells["Heure de fin"].Text.Split(':')[1]),0);
							DateTime secondEndTime = new DateTime(2001,1,1,int.Parse(this.ultraGrid.Rows[j].Cells["Heure de fin"].Text.Split(':')[0]),int.Parse(this.ultraGrid.Rows[j].Cells["Heure de fin"].Text.Split(':')[1]),0);

							if (DataValidation.IsBiggerTime(firstBeginTime,secondBeginTime,false))
							{
								if (DataValidation.IsBiggerTime(secondEndTime,firstBeginTime))
									return true;
							}
							else
							{
								if (DataValidation.IsEqualTime(firstBeginTime,secondBeginTime))
									return true;
								if (DataValidation.IsBiggerTime(firstEndTime,secondBeginTime))
									return true;
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Rewrites a valid time to "HH:mm". Text already in that form, or blank, returns at once,
		/// which also stops the Value assignments below from repeating through this handler.
		/// Invalid text is left as typed for ValidateSchedules to report.
		/// </summary>
		private void ultraGrid_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			if (e.Cell.Column.Key == "Heure de début" || e.Cell.Column.Key == "Heure de fin")
			{
				if (ValidateHour(e.Cell.Text))
				{
					string text = e.Cell.Text;
					if ((text.Length == 5 && text.IndexOf(":") == 2) || text.Trim() == "")
						return;
					
					if (text.IndexOf(":") == -1)
					{
						// Without a colon: a begin of "24" becomes "00:00", an end of 0 or 24
						// becomes "23:59", and anything else is padded, so "8" becomes "08:00".
						if (e.Cell.Column.Key == "Heure de début" && text == "24")
							text = "00:00"; 
						else if (e.Cell.Column.Key == "Heure de fin" && (int.Parse(text) == 0 || int.Parse(text) == 24))
							text = "23:59";
						else
						{
							text = String.Format("{0:00}",int.Parse(text));
							text = text + ":00";
						}
						e.Cell.Value = text;
					}
					else
					{
						string[] splitString = text.Split(':');

						// With a colon: a begin hour of 24, or an end of 0:mm or 24:mm with mm ≠
						// 0, becomes "00:mm". An end of 0:00 or 24:00 becomes "23:59". Anything
						// else is padded, so "7:5" becomes "07:05".
						if ((e.Cell.Column.Key == "Heure de début" && splitString[0] == "24")
							||
							(e.Cell.Column.Key == "Heure de fin" && int.Parse(splitString[0]) == 0
							&&int.Parse(splitString[1])!=0)
							||
							(e.Cell.Column.Key == "Heure de fin" && int.Parse(splitString[0]) == 24
							&&int.Parse(splitString[1])!=0))
						{
							splitString[0] = "00";
							splitString[1] = String.Format("{0:00}",int.Parse(splitString[1]));
						}
						else if ((e.Cell.Column.Key == "Heure de fin" && int.Parse(splitString[0]) == 0
							&&int.Parse(splitString[1])==0)
							||
							(e.Cell.Column.Key == "Heure de fin" && int.Parse(splitString[0]) == 24
							&&int.Parse(splitString[1])==0))
						{
							splitString[0] = "23";
							splitString[1] = "59";
						}
						else
						{
							splitString[0] = String.Format("{0:00}",int.Parse(splitString[0]));
							splitString[1] = String.Format("{0:00}",int.Parse(splitString[1]));
						}
						e.Cell.Value = splitString[0] + ":" + splitString[1];	
					}
				}
			}
		}

		/// <summary>
		/// Turns off the grid's own prompt. A user deletion of selected rows goes through Delete,
		/// which asks its own question and keeps `schedules` aligned, and the grid's own deletion
		/// is cancelled. While deleteMode is set, Delete's own row removals go ahead.
		/// </summary>
		private void ultraGrid_BeforeRowsDeleted(object sender, Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventArgs e)
		{
			e.DisplayPromptMsg = false;
			if (this.ultraGrid.Selected.Rows.Count > 0 && !deleteMode)
			{
				Delete();
				deleteMode = false;
				e.Cancel = true;
			}
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance(4690641);
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridLayout ultraGridLayout1 = new Infragistics.Win.UltraWinGrid.UltraGridLayout();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScheduleForm));
			this.panelContents = new System.Windows.Forms.Panel();
			this.panelSchedules = new System.Windows.Forms.Panel();
			this.panelMarge = new System.Windows.Forms.Panel();
			this.panelSpecialists = new System.Windows.Forms.Panel();
			this.ultraMonthView = new Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti();
			this.ultraGrid = new Jalterio.Meltetec.Win.Utils.Grid(this.components);
			this.labelError = new System.Windows.Forms.Label();
			this.labelSelectionWarning = new System.Windows.Forms.Label();
			this.panelContents.SuspendLayout();
			this.panelSchedules.SuspendLayout();
			this.panelMarge.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraMonthView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// userHeader
			// 
			this.userHeader.Name = "userHeader";
			this.userHeader.Size = new System.Drawing.Size(1012, 109);
			// 
			// userBottom
			// 
			this.userBottom.Location = new System.Drawing.Point(2, 693);
			this.userBottom.Name = "userBottom";
			this.userBottom.Size = new System.Drawing.Size(1013, 15);
			// 
			// panButtons
			// 
			this.panButtons.Location = new System.Drawing.Point(2, 676);
			this.panButtons.Name = "panButtons";
			this.panButtons.Size = new System.Drawing.Size(1012, 32);
			// 
			// panelComments
			// 
			this.panelComments.Location = new System.Drawing.Point(2, 570);
			this.panelComments.Name = "panelComments";
			this.panelComments.Size = new System.Drawing.Size(1012, 104);
			// 
			// labelComment
			// 
			this.labelComment.Name = "labelComment";
			// 
			// panelContents
			// 
			this.panelContents.Controls.Add(this.panelSchedules);
			this.panelContents.Controls.Add(this.panelMarge);
			this.panelContents.Controls.Add(this.labelError);
			this.panelContents.DockPadding.Top = 2;
			this.panelContents.Location = new System.Drawing.Point(2, 111);
			this.panelContents.Name = "panelContents";
			this.panelContents.Size = new System.Drawing.Size(1012, 568);
			this.panelContents.TabIndex = 18;

			// 
			// panelSchedules
			// 
			this.panelSchedules.Controls.Add(this.ultraGrid);
			this.panelSchedules.DockPadding.Bottom = 2;
			this.panelSchedules.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSchedules.Location = new System.Drawing.Point(244, 26);
			this.panelSchedules.Name = "panelSchedules";
			this.panelSchedules.Size = new System.Drawing.Size(768, 542);
			this.panelSchedules.TabIndex = 19;
			// 
			// textBoxComment
			// 
			this.textBoxComment.Name = "textBoxComment";
			this.textBoxComment.Size = new System.Drawing.Size(996, 64);
			// 
			// panelMarge
			// 
			this.panelMarge.Controls.Add(this.panelSpecialists);
			this.panelMarge.Controls.Add(this.ultraMonthView);
			this.panelMarge.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelMarge.DockPadding.Bottom = 2;
			this.panelMarge.DockPadding.Right = 2;
			this.panelMarge.Location = new System.Drawing.Point(0, 26);
			this.panelMarge.Name = "panelMarge";
			this.panelMarge.Size = new System.Drawing.Size(244, 542);
			this.panelMarge.TabIndex = 7;
			// 
			// panelSpecialists
			// 
			this.panelSpecialists.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSpecialists.DockPadding.Top = 2;
			this.panelSpecialists.Location = new System.Drawing.Point(0, 128);
			this.panelSpecialists.Name = "panelSpecialists";
			this.panelSpecialists.Size = new System.Drawing.Size(242, 412);
			this.panelSpecialists.TabIndex = 8;
			// 
			// ultraMonthView
			// 
			this.ultraMonthView.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.ultraMonthView.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraMonthView.DayOfWeekCaptionStyle = Infragistics.Win.UltraWinSchedule.DayOfWeekCaptionStyle.SingleLetter;
			this.ultraMonthView.Dock = System.Windows.Forms.DockStyle.Top;
			this.ultraMonthView.Location = new System.Drawing.Point(0, 0);
			this.ultraMonthView.Name = "ultraMonthView";
			appearance8.ForeColor = System.Drawing.Color.White;
			this.ultraMonthView.ScrollButtonAppearance = appearance8;
			this.ultraMonthView.Size = new System.Drawing.Size(242, 128);
			this.ultraMonthView.SupportThemes = false;
			this.ultraMonthView.TabIndex = 7;
			// 
			// ultraGrid
			// 
			this.ultraGrid.Cursor = System.Windows.Forms.Cursors.Default;
			appearance1.BackColor = System.Drawing.Color.White;
			this.ultraGrid.DisplayLayout.Appearance = appearance1;
			appearance2.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
			this.ultraGrid.DisplayLayout.Appearances.Add(appearance2);
			appearance7.BackColor = System.Drawing.Color.FromArgb(122,150,223);
			appearance7.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			appearance7.ForeColor = System.Drawing.Color.White;
			this.ultraGrid.DisplayLayout.CaptionAppearance = appearance7;
			appearance3.BackColor = System.Drawing.Color.White;
			appearance3.BackColor2 = System.Drawing.Color.FromArgb(216, 228, 248);
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.ultraGrid.DisplayLayout.Override.HeaderAppearance = appearance3;
			appearance4.BackColor = System.Drawing.Color.FromArgb(216, 228, 248);
			this.ultraGrid.DisplayLayout.Override.RowSelectorAppearance = appearance4;
			this.ultraGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Free;
			appearance5.BackColor = System.Drawing.Color.FromArgb(49, 106, 197);
			appearance5.ForeColor = System.Drawing.Color.White;
			this.ultraGrid.DisplayLayout.Override.SelectedRowAppearance = appearance5;
			this.ultraGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			appearance6.BackColor = System.Drawing.Color.FromArgb(255,128,128);
			ultraGridLayout1.Appearance = appearance6;
			this.ultraGrid.Layouts.Add(ultraGridLayout1);
			this.ultraGrid.Location = new System.Drawing.Point(0, 0);
			this.ultraGrid.Name = "ultraGrid";
			this.ultraGrid.RowUpdateCancelAction = Infragistics.Win.UltraWinGrid.RowUpdateCancelAction.DoNotCancelUpdate;
			this.ultraGrid.Size = new System.Drawing.Size(768, 540);
			this.ultraGrid.SupportThemes = false;
			this.ultraGrid.TabIndex = 3;
			this.ultraGrid.Text = "Horaire de travail";
			this.ultraGrid.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid_AfterCellUpdate);
			this.ultraGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGrid_AfterSelectChange);
			// 
			// labelError
			// 
			this.labelError.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.labelError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelError.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelError.ForeColor = System.Drawing.Color.Red;
			this.labelError.Location = new System.Drawing.Point(0, 2);
			this.labelError.Name = "labelError";
			this.labelError.Size = new System.Drawing.Size(1012, 24);
			this.labelError.TabIndex = 5;
			this.labelError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelError.Visible = false;
			// 
			// labelSelectionWarning
			// 
			this.labelSelectionWarning.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.labelSelectionWarning.ForeColor = System.Drawing.Color.Red;
			this.labelSelectionWarning.Location = new System.Drawing.Point(258, 186);
			this.labelSelectionWarning.Name = "labelSelectionWarning";
			this.labelSelectionWarning.Size = new System.Drawing.Size(528, 32);
			this.labelSelectionWarning.TabIndex = 19;
			this.labelSelectionWarning.Text = "Il est impossible de définir cet horaire de travail, car la sélection englobe des plages horaires différentes.";
			this.labelSelectionWarning.Visible = false;
			// 
			// ScheduleForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(212, 208, 200);
			this.ClientSize = new System.Drawing.Size(1016, 710);
			this.Controls.Add(this.labelSelectionWarning);
			this.Controls.Add(this.panelContents);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ScheduleForm";
			this.ShowInTaskbar = false;
			this.Text = "Gestion des disponibilités";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ScheduleForm_Closing);
			this.Controls.SetChildIndex(this.panelContents, 0);
			this.Controls.SetChildIndex(this.labelSelectionWarning, 0);
			this.Controls.SetChildIndex(this.userBottom, 0);
			this.Controls.SetChildIndex(this.userHeader, 0);
			this.Controls.SetChildIndex(this.panButtons, 0);
			this.Controls.SetChildIndex(this.panelComments, 0);
			this.panelContents.ResumeLayout(false);
			this.panelSchedules.ResumeLayout(false);
			this.panelMarge.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraMonthView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The container holds the designer components, including ultraGrid, which was
				// created with it.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
