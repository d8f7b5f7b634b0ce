/*
 * Shows the session user's alerts in a one-column table, either those due now or future ones
 * depending on the constructor flag. It also offers a toolbar with a snooze popup and a delete
 * button that act on the selected row. Alerts are fetched with Alert.GetAlerts or GetFuturAlerts,
 * and InitializeAlerts rebuilds the whole table from the alerts list each time, restoring the
 * scroll position and clearing the selection. A ten-second timer calls CheckNewAlerts, which
 * rebuilds only when the count changed, and then raises NewAlerts. The selectedAlert field is set
 * by row activation, drives which tools setMenu enables, and is the target of snooze and delete.
 * Snooze menu items carry their lead time in minutes in their key after the "snooze" prefix, and
 * ToolClick parses it back out.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime;

using Infragistics.Win.UltraWinToolbars;

using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;

namespace Jalterio.Meltetec
{
	public class AlertControl : System.Windows.Forms.UserControl
	{
		#region Events
	    /// <summary>
	    /// Raised after a row is activated, once selectedAlert and the menu have been updated.
	    /// </summary>
	    public event EventHandler AlertClick;
		/// <summary>
		/// Raised on a double-click in any alert cell; listeners can read the alert through
		/// GetSelectedAlert.
		/// </summary>
		public event EventHandler AlertDoubleClick;
		/// <summary>
		/// Raised from the timer only when CheckNewAlerts found a different count and rebuilt the
		/// table.
		/// </summary>
		public event EventHandler NewAlerts;
		/// <summary>
		/// Raised after a confirmed delete, or after a snooze that moved an alert's date.
		/// </summary>
		public event EventHandler AlertsCountChange;
		#endregion
		#region Declarations
		#region Window admin & design vars

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Alert_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Alert_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Alert_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Alert_Toolbars_Dock_Area_Bottom;
		#endregion
		#region Var

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Fetched from the manager's Tools collection by key in the constructor; setMenu toggles
		/// both.
		/// </summary>
		private PopupMenuTool snooze;
		private ButtonTool delete;

		private Jalterio.Meltetec.Win.Utils.Table table;
		private Jalterio.Meltetec.BusinessRules.Alert selectedAlert;
		/// <summary>
		/// Holds Alert objects; rows are built from it in list order.
		/// </summary>
		private System.Collections.ArrayList alerts;
		private System.Windows.Forms.Timer  timer;


		/// <summary>
		/// True lists alerts due now, false lists future ones; this changes the fetch, the cell
		/// text, the starting row colour and whether selection survives a snooze.
		/// </summary>
		private bool   activeAlerts;
	    private TextDictionary dic;

		/// <summary>
		/// Set when the first load throws; then no rows are built and timer ticks do nothing.
		/// </summary>
		private bool designMode = false;

		#endregion
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor. Initialize the components and supplement properties
		/// </summary>
		/// <param name="activeAlerts"></param>
		public AlertControl(bool activeAlerts)
		{

			// Must come first, because setLanguage and the tool lookups below use
			// ultraToolbarsManager.
			InitializeComponent();

            setLanguage();
			// Created inside components, so disposing components also disposes the timer; 10000 ms
			// is ten seconds.
			timer = new System.Windows.Forms.Timer(this.components);
			timer.Interval = 10000;
			timer.Start();
			timer.Tick += new EventHandler(timer_Tick);

			ultraToolbarsManager.BeforeToolbarListDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventHandler(ultraToolbarsManager_BeforeToolbarListDropdown);
			ultraToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(ultraToolbarsManager_ToolClick);
			
			snooze = (PopupMenuTool) this.ultraToolbarsManager.Tools["Snooze"];
			delete = (ButtonTool) this.ultraToolbarsManager.Tools["Delete"];

			snooze.BeforeToolDropdown += new BeforeToolDropdownEventHandler(AlertControl_BeforeToolDropdown);

			this.activeAlerts = activeAlerts;

			// Any exception here, including a missing "User" in the session, leaves an empty list
			// and switches to designMode.
			try
			{
				if(activeAlerts)
				{	
					alerts = Jalterio.Meltetec.BusinessRules.Alert.GetAlerts(DateTime.Now, ((User)Session.getItem("User")).CodeUser);
				}
				else
				{
					alerts = Jalterio.Meltetec.BusinessRules.Alert.GetFuturAlerts(DateTime.Now, ((User)Session.getItem("User")).CodeUser);
				}
			}
			catch
			{
				alerts = new System.Collections.ArrayList();
				designMode = true;
			}

			if(!designMode)
				InitializeAlerts();
		
		}
		#endregion

		#region SetLanguage
		private void setLanguage()
		{
			// Dictionary is keyed by this type's full name; the captions set here replace the
			// literal captions from InitializeComponent.
			dic = new TextDictionary(this.GetType().FullName);
			dic.LoadFromFile();

			ultraToolbarsManager.Tools["Snooze"].SharedProps.Caption = (string) dic.Definitions["MeRappeler"];
			ultraToolbarsManager.Tools["Delete"].SharedProps.Caption = (string) dic.Definitions["Effacer"];
		}
		#endregion

		#region Interface functions
		#region InitiliazeAlerts
		/// <summary>
		/// Initialize : table, menus, style of the table....
		/// </summary>
		public void InitializeAlerts()
		{
			// Throws away any existing table and builds a new one from alerts, so every refresh
			// costs a full rebuild.
			this.SuspendLayout();

			Point rasp = new Point(0,0);
			
			// The old scroll position is saved before removal so the new table can be scrolled
			// back to the same place at the end.
			if(table != null)
			{
				table.CancelActivate = true;
				rasp = this.table.RealAutoScrollPostion;
				this.Controls.Remove(this.table);
			}
			// Rows are new objects, so the old selection is dropped and the tools are disabled.
			selectedAlert = null;
			setMenu();

			// Future alerts pass 53 instead of 40, since their cell text carries one extra
			// reminder line.
			if(activeAlerts)
				table = new Table(new int[] {-320}, 40);
			else
				table = new Table(new int[] {-320}, 53);

			this.table.TabStop = true;
			this.table.ActivateCellChange += new ActivateCellChangeEventHandler(table_ActivateCellChange);
			
			// Row colour alternates between white and pale yellow; the active list starts white
			// and the future list starts yellow, e.g. active rows 1, 2, 3 are white, yellow,
			// white.
			bool pair = activeAlerts;
			TableCellAppearance pairAppearance = new TableCellAppearance();
			pairAppearance.BackColor = Color.White;
			TableCellAppearance impairAppearance = new TableCellAppearance();
			impairAppearance.BackColor = Color.FromArgb(250, 244, 202);
			// One Borders object, a gray bottom line, is shared by both appearances.
			Borders borders = new Borders(new Border(System.Drawing.Color.Gray), new BorderSides[]{BorderSides.Bottom});
			pairAppearance.Borders = borders;
            impairAppearance.Borders = borders;

			TableCellAppearance activateAppearance = new TableCellAppearance();
			activateAppearance.BackColor = Color.FromArgb(221,105,02);

			foreach(Jalterio.Meltetec.BusinessRules.Alert a in alerts)
			{
				TableRow r = new TableRow();
				// Both row and cell carry the alert. Row tags are read on activation, and cell
				// tags are read by ActivateRowByAlert and snoozeAlert.
				r.Tag = a;
				TableCell c;
				if(pair)
				{
					c = new TableCell(pairAppearance);
					
				}
				else
				{
					c = new TableCell(impairAppearance);
				}
                (c).TextAlign = ContentAlignment.MiddleLeft;
				c.Text = this.getCellString(a);
				c.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
				c.CanReceiveFocus = true;
				c.AppearanceActivate = activateAppearance;
				c.Tag = a;
				c.DoubleClick += new EventHandler(cell_DoubleClick);
				r.AddCell(c);
				
				table.AddRow(r);
				pair = !pair;
			}

			table.FullRowSelect = true;
			table.Dock = DockStyle.Fill;
			table.GenerateTable();
			this.Controls.Add(this.table);
			// Restores the saved position using absolute values of both coordinates.
			table.RealAutoScrollPostion = new Point(Math.Abs(rasp.X), Math.Abs(rasp.Y));
            this.ResumeLayout(true);
		}
		#endregion
		#region GetSelectedAlert
		/// <summary>
		/// Used to return selected alert
		/// </summary>
		/// <returns>selected appointment</returns>
		public Jalterio.Meltetec.BusinessRules.Alert GetSelectedAlert()
		{
			return this.selectedAlert;
		}

		/// <summary>
		/// Matches on CodeAlert rather than on the object, because lists are refetched and hold new
		/// instances; every matching cell is activated.
		/// </summary>
		public void ActivateRowByAlert(Alert alert)
		{
			foreach(TableCell tc in table)
			{
				if(((Alert)tc.Tag).CodeAlert == alert.CodeAlert)
				{
					tc.Activate(true);
				}
			}
		}
		#endregion
		#endregion

		#region Internal functions

		#region DeleteAlert
		
		/// <summary>
		/// Relies on selectedAlert being non-null, which the enabled state of the tools reflects.
		/// Answering No changes nothing; Yes deletes, refetches and rebuilds, clears the table's
		/// active row, then notifies.
		/// </summary>
		private void deleteAlert()
		{	
					
			if(DialogResult.Yes == MessageBox.Show((string) dic.Definitions["ConfirmSupprMsg"],(string) dic.Definitions["ConfirmSuppr"], MessageBoxButtons.YesNo, MessageBoxIcon.Question ))
			{
				this.selectedAlert.Delete();
				UpdateAlerts();
				DeSelectAlert();
				if(AlertsCountChange != null)
					AlertsCountChange(this, new EventArgs());
			}
		}
		#endregion

		#region snoozeAlert

		
		/// <summary>
		/// time is minutes before the appointment; -1 comes from the "snooze-1" item and goes
		/// through the delete confirmation instead.
		/// </summary>
		private void snoozeAlert(int time)
		{
			if(time == -1)
			{
				deleteAlert();
			}
			else
			{
				Jalterio.Meltetec.BusinessRules.Alert alert = this.selectedAlert;
				// E.g. time 30 with an appointment at 14:00 sets the alert to 13:30.
				alert.DateAlert = alert.Appointment.DateTimeAppointment.AddMinutes(-1*time);
				alert.Update();

				foreach(TableCell c in this.table)
				{
					if(((Alert)c.Tag).CodeAlert == alert.CodeAlert)
					{
						c.Text = this.getCellString(alert);
					}
				}
				if(AlertsCountChange != null)
					AlertsCountChange(this, new EventArgs());
			}
			// Refetches and rebuilds in both branches, so the cell text patched above is replaced
			// by fresh rows.
			UpdateAlerts();
			if(activeAlerts || time == -1)
			{
				selectedAlert = null;
			}
			setMenu();
		}

		#endregion

		#region getCellstring
		/// <summary>
		/// Return the test of the cel
		/// </summary>
		/// <param name="alert"></param>
		/// <returns></returns>
		private string getCellString(Jalterio.Meltetec.BusinessRules.Alert alert)
		{
			// Future alerts get a first line with the reminder date. The rest shows the
			// appointment date and type, then either the client name and formatted home phone or
			// the description.
			string s  = "";
			if(!activeAlerts)
			{
				s = (string) dic.Definitions["Rappel"] + " : " + alert.DateAlert.ToString("dddd, dd MMMM yyyy, HH:mm") + "\n";
			}
			// Only an exactly empty string takes the client branch; a null description goes to the
			// else branch.
			if(alert.Appointment.Description == "")
			{
				s = s +  String.Format( dic.Definitions["RendezVous"] + " : {0}\n                        {1} \n" + dic.Definitions["Client"] + " : {2} {3}", 
				alert.Appointment.DateTimeAppointment.ToString("dddd, dd MMMM yyyy, HH:mm"),
				alert.Appointment.CodeTypeAppointment.Description,
				alert.Appointment.Client.LastName + ", " + alert.Appointment.Client.FirstName,
                DataFormating.ReArrangeTelephone(alert.Appointment.Client.HomePhone, ((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode, alert.Appointment.Client.Country));
			}
			else
			{
				s = s + String.Format( dic.Definitions["RendezVous"] + " : {0}\n                        {1}\n{2}", alert.Appointment.DateTimeAppointment.ToString("dddd, dd MMMM yyyy, HH:mm"),
				alert.Appointment.CodeTypeAppointment.Description,
				alert.Appointment.Description);
			}
			return s;
		}

		#endregion
		#region setMenu
		/// <summary>
		/// modify the menu following the selected alert
		/// </summary>
		public void setMenu()
		{
			// Both tools are enabled only while an alert is selected.
			bool isEnabled = (this.selectedAlert!=null);

			this.snooze.SharedProps.Enabled = isEnabled;
			this.delete.SharedProps.Enabled = isEnabled;
		}
		#endregion

		
		#endregion

		#region Interface function
		
		#region CheckNewAlerts
		/// <summary>
		/// Call by the mainform to detect new alert
		/// </summary>
		public bool CheckNewAlerts()
		{
			// Compares counts only, so a list where one alert replaced another at the same size,
			// e.g. 3 versus 3, returns false and is not redrawn.
			System.Collections.ArrayList newAlerts;

			if(activeAlerts)
			{
				newAlerts = Jalterio.Meltetec.BusinessRules.Alert.GetAlerts(DateTime.Now, ((User)Session.getItem("User")).CodeUser);
			}
			else
			{
				newAlerts = Jalterio.Meltetec.BusinessRules.Alert.GetFuturAlerts(DateTime.Now, ((User)Session.getItem("User")).CodeUser);
			}
			
			if(newAlerts.Count != this.alerts.Count)
			{
				this.alerts = newAlerts;
				InitializeAlerts();
				return true;
			}
			return false;
		}
		#endregion
		#region UpdateAlerts
		/// <summary>
		/// Used to refresh content od teh alert grid
		/// </summary>
		public void UpdateAlerts()
		{
			// Unlike CheckNewAlerts, always replaces the list and rebuilds, which also clears the
			// selection.
			System.Collections.ArrayList newAlerts;
			if(activeAlerts)
			{
				newAlerts = Jalterio.Meltetec.BusinessRules.Alert.GetAlerts(DateTime.Now, ((User)Session.getItem("User")).CodeUser);
			}
			else
			{
				newAlerts = Jalterio.Meltetec.BusinessRules.Alert.GetFuturAlerts(DateTime.Now, ((User)Session.getItem("User")).CodeUser);
			}
			this.alerts = newAlerts;
			InitializeAlerts();
		}
		#endregion

		#region DeSelectAlert

		/// <summary>
		/// Used for deselect alert
		/// </summary>
		public void DeSelectAlert()
		{
			
			table.DeactivateActivateRow();
			selectedAlert = null;
			setMenu();
		}
		#endregion

		#endregion
		#region Properties

		/// <summary>
		/// The setter does not rebuild the table; call InitializeAlerts to show the new list.
		/// </summary>
		public System.Collections.ArrayList Alerts
		{
			get
			{
				return alerts;
			}
			set
			{
				alerts = value;
			}
		}
		#endregion

		#region Events 
		#region table_SelectedRowsChange

		private void table_ActivateCellChange(object sender, ActivateCellChangeEventArgs e)
		{
			// Reads the alert from the activated row's tag, then updates the tools before
			// notifying listeners.
			selectedAlert = (Jalterio.Meltetec.BusinessRules.Alert) table.ActivateTableRow.Tag;
			setMenu();
			if(AlertClick != null)
				AlertClick(this, new EventArgs());
		}
		#endregion
		#region AlertControl_BeforeToolDropdown
		private void AlertControl_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
		{
			// Indices 0 and 1 are Snooze and Delete, in the order InitializeComponent added them
			// to the manager.
			if(selectedAlert == null)  //cancel the operation
			{
                this.ultraToolbarsManager.Tools[0].SharedProps.Enabled = false;
                this.ultraToolbarsManager.Tools[1].SharedProps.Enabled = false;
				e.Cancel = true;
			}
			else
			{
				//populate the menu...

				this.snooze.Tools.Clear();
				ButtonTool dynamicTool;
				int index = this.ultraToolbarsManager.Tools.IndexOf("snooze-1");
				dynamicTool = new ButtonTool("snooze-1");
				dynamicTool.SharedProps.Caption = (string) dic.Definitions["NePasMeRappeler"];			
				if(index == -1)
					this.ultraToolbarsManager.Tools.Add(dynamicTool);
				this.snooze.Tools.AddTool("snooze-1");

				// Lead times in minutes: 1440 is one day, 10080 one week, 20160 two weeks; the
				// list is ascending.
				int[] times = new int[]{5,10,15,20,30,60,120, 24*60, 2*24*60, 7*24*60, 2*7*24*60};
				for(int x = 0; x < times.Length; x ++)
				{
					// Stops at the first lead time whose reminder moment is already past, because
					// every later one is further back. E.g. an appointment in 25 minutes offers 5,
					// 10, 15 and 20.
					if(selectedAlert.Appointment.DateTimeAppointment.AddMinutes(-1*times[x]) <= DateTime.Now)
						return;
					int v = times[x];
					string unit = (string) dic.Definitions["minutes"];
					
					// Converts to the largest fitting unit with a singular or plural key, e.g.
					// 2880 gives 2 and "jours", 60 gives 1 and "heure", and 30 stays in minutes.
					if(v >= (7*24*60))
					{
						v /= (7*24*60);
						if(v == 1)
						{
							unit = (string) dic.Definitions["semaine"];
						}
						else
						{
							unit = (string) dic.Definitions["semaines"];
						}
					}
					else if(v >= 24*60)
					{
						v /= (24*60);
						if(v == 1)
						{
							unit = (string) dic.Definitions["jour"];
						}
						else
						{
							unit = (string) dic.Definitions["jours"];
						}
					}
					else if(v >= 60)
					{
						v /= 60;
						if(v == 1)
						{
							unit = (string) dic.Definitions["heure"];
						}
						else
						{
							unit = (string) dic.Definitions["heures"];
						}
					}
						
					// The key is "snooze" plus raw minutes, e.g. "snooze120", which ToolClick
					// decodes.
					index = this.ultraToolbarsManager.Tools.IndexOf("snooze" + times[x].ToString());
					dynamicTool = new ButtonTool("snooze" + times[x].ToString());
					if(index == -1)
						this.ultraToolbarsManager.Tools.Add(dynamicTool);
					this.snooze.Tools.AddTool("snooze" + times[x].ToString());
					dynamicTool.SharedProps.Caption = string.Format((string) dic.Definitions["AvantRendezVous"], v, unit);
				}
			}
		}		
		
		#endregion
		#region ultraToolbarsManager_ToolClick

		private void ultraToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
		{	
		    switch (e.Tool.Key)
			{
			case "Delete":
				deleteAlert();
				break;
			default:
				if(e.Tool.Key.StartsWith("snooze"))
				{
					// Substring(6) strips "snooze", so "snooze-1" yields -1 and "snooze120" yields
					// 120. The popup's own key "Snooze" differs in case and is not matched.
					snoozeAlert(int.Parse(e.Tool.Key.Substring(6)));
				}
				break;
			}
		}
		#endregion
		#region timer_Tick
		private void timer_Tick(object sender, EventArgs e)
		{			
			// The designMode check comes first so no fetch is attempted when the first load
			// failed.
			if(!this.designMode && CheckNewAlerts())
			{
				if(NewAlerts != null)
					NewAlerts(this, new EventArgs());
			}
		}
		#endregion

		#region ultraToolbarsManager_BeforeToolbarListDropdown
		private void ultraToolbarsManager_BeforeToolbarListDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventArgs e)
		{
			// Cancelling keeps the toolbar list dropdown from ever opening.
			e.Cancel = true;
		}
		#endregion
		#region cell_DoubleClick
		/// <summary>
		/// Return if the double-click is on a cell
		/// </summary>
		private void cell_DoubleClick(object sender, EventArgs e)
		{
			if(AlertDoubleClick != null)
				AlertDoubleClick(this, new EventArgs());
		}
		#endregion

		#endregion

		#region InitializeComponent

		/// <summary>
		/// The toolbar holds Delete and Snooze, and separate tools with the same keys go into the
		/// manager's Tools collection. Those are the ones the constructor fetches and setMenu
		/// enables.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			
			Infragistics.Win.UltraWinToolbars.UltraToolbar AlertCustomizer = new Infragistics.Win.UltraWinToolbars.UltraToolbar("AlertCustomizer");
			Infragistics.Win.UltraWinToolbars.ButtonTool delete = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool snooze = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Snooze");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Snooze");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();


			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AlertControl));

			this.ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._Alert_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._Alert_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._Alert_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._Alert_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraToolbarsManager
			// 
			this.ultraToolbarsManager.DockWithinContainer = this;
			this.ultraToolbarsManager.ShowFullMenusDelay = 500;
			// 
			// AlertCustomizer
			// 
			AlertCustomizer.DockedColumn = 0;
			AlertCustomizer.DockedRow = 0;
			AlertCustomizer.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			AlertCustomizer.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			AlertCustomizer.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			AlertCustomizer.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			AlertCustomizer.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
			AlertCustomizer.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			AlertCustomizer.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			AlertCustomizer.Settings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.Solid;
			AlertCustomizer.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			AlertCustomizer.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Standard;
			AlertCustomizer.Text = "AlertCustomizer";
			AlertCustomizer.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								delete,
																								snooze});
			this.ultraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
																												AlertCustomizer});
			// 
			// ultraToolbarsManager settings
			// 
			appearance2.BackColor2 = System.Drawing.Color.Silver;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.ultraToolbarsManager.ToolbarSettings.Appearance = appearance2;
			
			// 
			// popupMenuTool3
			// 
			popupMenuTool3.SharedProps.Caption = "Me rappeler :";
			popupMenuTool3.SharedProps.Enabled = false;
			// 
			// buttonTool1
			// 
			appearance1.Image = ((object)(resources.GetObject("appearance2.Image")));
			buttonTool1.SharedProps.AppearancesSmall.Appearance = appearance1;
			buttonTool1.SharedProps.Caption = "Effacer";
			buttonTool1.SharedProps.Enabled = false;
			// 
			// Tools
			// 
			this.ultraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																										  popupMenuTool3,
																										  buttonTool1});
			// 
			// _Alert_Toolbars_Dock_Area_Left
			// 
			this._Alert_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.White;
			this._Alert_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._Alert_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Alert_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 26);
			this._Alert_Toolbars_Dock_Area_Left.Name = "_Alert_Toolbars_Dock_Area_Left";
			this._Alert_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 206);
			this._Alert_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager;
			// 
			// _Alert_Toolbars_Dock_Area_Right
			// 
			this._Alert_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.White;
			this._Alert_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._Alert_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Alert_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(304, 26);
			this._Alert_Toolbars_Dock_Area_Right.Name = "_Alert_Toolbars_Dock_Area_Right";
			this._Alert_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 206);
			this._Alert_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager;
			// 
			// _Alert_Toolbars_Dock_Area_Top
			// 
			this._Alert_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.White;
			this._Alert_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._Alert_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Alert_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._Alert_Toolbars_Dock_Area_Top.Name = "_Alert_Toolbars_Dock_Area_Top";
			this._Alert_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(304, 26);
			this._Alert_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager;
			// 
			// _Alert_Toolbars_Dock_Area_Bottom
			// 
			this._Alert_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.White;
			this._Alert_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._Alert_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Alert_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 232);
			this._Alert_Toolbars_Dock_Area_Bottom.Name = "_Alert_Toolbars_Dock_Area_Bottom";
			this._Alert_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(304, 0);
			this._Alert_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager;
			// 
			// AlertControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this._Alert_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._Alert_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._Alert_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._Alert_Toolbars_Dock_Area_Bottom);
			this.Name = "AlertControl";
			this.Size = new System.Drawing.Size(304, 232);
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region Dispose
		protected override void Dispose( bool disposing )              
                     
		{
			// Disposing components also releases the timer and the toolbars manager created inside
			// it.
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
