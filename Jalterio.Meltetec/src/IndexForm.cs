/*
 * Builds and wires the main calendar window. The constructor loads the form's text dictionary and,
 * when security is on, the interface tables. It then creates the day agenda, header and month
 * calendar inside panelCenter, runs InitializeControls, hooks Resize and applies the language.
 * InitializeControls adds the specialist panel, connects the child controls' events and the
 * toolbar popup menus, and sets tab order and the alert timer. It also opens or closes the alert
 * panes from the alert counts, adds a purchase button in demo sessions and finally runs one layout
 * pass. Session is the shared store read by key for "SystemParameters", "User", "UserParameters"
 * and "Demo".
 */
#region using
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSchedule;

using Jalterio.Meltetec.Win.Utils;
using Jalterio.Meltetec.BusinessRules;
#endregion

namespace Jalterio.Meltetec
{
	/// <summary>
	/// Summary description for IndexForm.
	/// </summary>
	public partial class IndexForm : System.Windows.Forms.Form{

		#region Private fields

		/// <summary>
		/// Number of active alerts read from doubleAlertControl when the controls are built; a
		/// nonzero value opens the new-alerts popup.
		/// </summary>
		private int lastAlertCount;
		private LastClick lastClick;

		private Jalterio.Meltetec.Win.Utils.TextDictionary dic;
		private System.ComponentModel.IContainer components;

		#region appointment copy/paste
		Jalterio.Meltetec.BusinessRules.Appointment clipBoard = null;
		#endregion

		/// <summary>
		/// Both tables start empty and stay empty unless SystemParameters.ApplySecurity is true, in
		/// which case the constructor replaces them with the SecurityManager results.
		/// </summary>
		private System.Collections.Hashtable appInterfaces = new System.Collections.Hashtable();
		private System.Collections.Hashtable permittedInterfaces = new System.Collections.Hashtable();

		#region Alert demo fields
		/// <summary>
		/// A Windows Forms timer, so Tick runs on the UI thread; its interval and handler are set
		/// in InitializeControls, but it is not started there.
		/// </summary>
		private System.Windows.Forms.Timer timer = new Timer();
		#endregion

		#region calendar fields
		private bool automaticResize = true;
		private System.Collections.ArrayList selectedDates = new ArrayList();
		bool clipBoardIsCutting = false;
		private System.Collections.ArrayList appTypes = new System.Collections.ArrayList();
		int codeAppointmentTypeNext = -1;
		bool increation = false;	
		bool bloquage= false;

		int maxAppDemo = 10;
		#endregion

		#region Look and Feel

		#region DaysofMonth
		Infragistics.Win.UltraWinSchedule.UltraCalendarLook calendarLook = new Infragistics.Win.UltraWinSchedule.UltraCalendarLook();
		
		System.Drawing.Color backGroundColor = System.Drawing.Color.FromArgb(104,161,212);
		#endregion

		#endregion
		#endregion

		#region Controls
		private System.Windows.Forms.Panel panelSpecialists;
		private Jalterio.Meltetec.Win.Utils.SpecialistControl specialistContol;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager;
        private System.Windows.Forms.ImageList imageListToolBar;
		private Jalterio.Meltetec.Win.Utils.GradientPanel panelTop;
		private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _IndexFormUnpinnedTabAreaLeft;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _IndexFormUnpinnedTabAreaRight;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _IndexFormUnpinnedTabAreaTop;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _IndexFormUnpinnedTabAreaBottom;
		private Infragistics.Win.UltraWinDock.AutoHideControl _IndexFormAutoHideControl;
		private System.Windows.Forms.Panel panelComment;
		private Jalterio.Meltetec.Win.Utils.DayAgenda dayAgenda;
		private Jalterio.Meltetec.Win.Utils.SingleMonthCalendar singleMonthCalendar;
		private Jalterio.Meltetec.Win.Utils.AppointmentToMove appointmentToMove;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBoxLeft;
		private System.Windows.Forms.Panel panelEnTete;
		private System.Windows.Forms.Splitter splitterCalendarDayAgenda;
		private System.Windows.Forms.Splitter splitterSpecialistsCalendar;
		private System.Windows.Forms.Panel panelCenter;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelComment;
		private System.Windows.Forms.LinkLabel linkLabelAlert;
		private System.Windows.Forms.Label labelSpecialistHeader;
		private DoubleAlertControl doubleAlertControl;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow5;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindowAlert;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow6;
		private System.Windows.Forms.Panel panelTop_Fill_Panel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelTop_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelTop_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelTop_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelTop_Toolbars_Dock_Area_Bottom;
		private System.Windows.Forms.HelpProvider helpProvider;
		#region fonctionnalité demo
		private Infragistics.Win.UltraWinToolbars.PopupMenuTool searchNext;
		private System.Windows.Forms.Panel panelAlertDown;
		private System.Windows.Forms.Button buttonBuyMeltetec;
		private System.Windows.Forms.ToolTip toolTip;
		#endregion

		#endregion

		#region Contructor
		/// <summary>
		/// Order matters: the designer controls must exist before the code-built controls are added
		/// to them. dic must be loaded before InitializeControls and setLanguage read its
		/// Definitions. dayAgenda and singleMonthCalendar must exist before InitializeControls
		/// wires their events.
		/// </summary>
		public IndexForm()
		{
			InitializeComponent();
			
			// The dictionary is keyed by this form's full type name, so every text lookup in this
			// class reads the entries stored under that name.
			dic = new TextDictionary(this.GetType().FullName);
			dic.LoadFromFile();

			// Each Session value is cast directly; a missing entry or a value of another type
			// makes these casts throw instead of falling back to defaults.
			if (((SystemParameters)Session.getItem("SystemParameters")).ApplySecurity)
			{
				appInterfaces = SecurityManager.GetAllInterfaces();
				permittedInterfaces = SecurityManager.GetPermittedInterfaces(((User)Session.getItem("User")).CodeUserGroup);
			}

			// 
			// DayAgend
			// 
			this.dayAgenda = new Jalterio.Meltetec.Win.Utils.DayAgenda();
			// Docked to the right of panelCenter; the month calendar added later fills whatever
			// width is left between it and the specialist panel.
			this.dayAgenda.Dock = System.Windows.Forms.DockStyle.Right;
			// The event name is spelled SelecedTimeSlotChanged on DayAgenda, and this subscription
			// must match it.
			this.dayAgenda.SelecedTimeSlotChanged += new System.EventHandler(this.dayAgenda_SelecedTimeSlotChanged);
			this.panelCenter.Controls.Add(dayAgenda);

			Header header = new Header();
			header.Dock = System.Windows.Forms.DockStyle.Fill;
			header.ImageMeltetec = true;
			this.panelEnTete.Controls.Add(header);

			this.panelTop.BackColor2 = System.Drawing.Color.FromArgb(176,157,119);

			this.singleMonthCalendar = new SingleMonthCalendar();	
			this.singleMonthCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.singleMonthCalendar.Name = "singleMonthCalendar";
			this.singleMonthCalendar.TabIndex = 2;
			this.panelCenter.Controls.Add(this.singleMonthCalendar);
			// BringToFront moves the Fill control to the front of panelCenter's z-order, which
			// WinForms docks last. The Right and Left docked controls therefore claim their edges
			// first, and the calendar takes the remaining space.
			this.singleMonthCalendar.BringToFront();

			InitializeControls();

            this.Resize += new EventHandler(IndexForm_Resize);

			setLanguage();
            // Forces a full garbage collection once construction is done; it runs synchronously on
            // the UI thread.
            System.GC.Collect();
		}

		public void ShowQuickStartForm()
		{
			// The marker file is looked up relative to the current working directory. The
			// quick-start form opens only when that file is absent and the session is not a demo;
			// unboxing a missing "Demo" entry throws.
			if((!System.IO.File.Exists("QSF.gzl")) && (!(bool)Session.getItem("Demo")))
			{
				this.Qsf = new Jalterio.Meltetec.QuickStartForm();
				this.Qsf.LinkClicked +=new EventHandler(Qsf_LinkClicked);
				this.Qsf.Show();
				this.Qsf.BringToFront();
			}
		}
		#endregion

		/// <summary>
		/// Set only by ShowQuickStartForm; it stays null when the quick-start form was never shown.
		/// </summary>
		private QuickStartForm Qsf;

		#region Private Methods

		#region User Interface
		private void InitializeControls() 
		{
			//
			// panelSpecialists
			// 
			this.panelSpecialists = new System.Windows.Forms.Panel();
			this.panelSpecialists.Dock = DockStyle.Left;
			this.panelSpecialists.Name = "panelSpecialists";
			this.panelSpecialists.Location = new System.Drawing.Point(0,0);
			// 
			// labelSpecialistHeader
			// 
			this.labelSpecialistHeader = new System.Windows.Forms.Label();
			this.labelSpecialistHeader.Name = "labelSpecialistHeader";
			this.labelSpecialistHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.labelSpecialistHeader_Paint);
			this.labelSpecialistHeader.Location = new System.Drawing.Point(0, 0);
			this.labelSpecialistHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelSpecialistHeader.Size = new System.Drawing.Size(175, 24);
			this.labelSpecialistHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSpecialistHeader.TextAlign = ContentAlignment.MiddleCenter;
			this.labelSpecialistHeader.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);

			// Header text comes from the dictionary loaded in the constructor, so this must run
			// after dic.LoadFromFile.
			this.labelSpecialistHeader.Text = (string)dic.Definitions["labelSpecialistHeader"];



			// 
			// specialistContol
			// 
			this.specialistContol = new Jalterio.Meltetec.Win.Utils.SpecialistControl();
			this.specialistContol.Dock = System.Windows.Forms.DockStyle.Fill;
			this.specialistContol.Location = new System.Drawing.Point(0, 24);	
			this.specialistContol.Name = "specialistContol";
			this.specialistContol.Size = new System.Drawing.Size(175, 525);
			this.specialistContol.SelectedSpecialistsChanged += new EventHandler(specialistContol_SelectedSpecialistsChanged);
			this.specialistContol.BringToFront();

			// In a docking container the last-added control docks first. The Top label therefore
			// takes its 24 pixels before specialistContol fills the rest of the panel.
			this.panelSpecialists.Controls.AddRange(new System.Windows.Forms.Control[]{this.specialistContol,this.labelSpecialistHeader});

			// Added after the agenda and calendar, so it docks first and takes the left edge of
			// panelCenter.
			this.panelCenter.Controls.Add(panelSpecialists);

			this.singleMonthCalendar.ActiveDayChange += new EventHandler(singleMonthCalendar_ActiveDayChange);
			this.singleMonthCalendar.DeSelection +=new EventHandler(singleMonthCalendar_DeSelection);


			// Context menus are attached by tool key; the keys must exist in
			// ultraToolbarsManager's tool collection.
			ultraToolbarsManager.SetContextMenuUltra(this.singleMonthCalendar,"CalendarContext");
			ultraToolbarsManager.SetContextMenuUltra(this.dayAgenda,"Editor");

			this.dayAgenda.TabStop = true;

			this.dayAgenda.DoubleClick+=new EventHandler(dayAgenda_DoubleClick);
			this.dayAgenda.SwitchMode +=new EventHandler(dayAgenda_SwitchMode);

			// The "NextApp" tool is cast to PopupMenuTool; a tool of another type under that key
			// throws InvalidCastException here.
			searchNext = (PopupMenuTool)this.ultraToolbarsManager.Tools["NextApp"];
			searchNext.BeforeToolDropdown += new BeforeToolDropdownEventHandler(searchNext_BeforeToolDropdown);

			SetAppointmentTypes();

			((PopupMenuTool)ultraToolbarsManager.Tools["Editor"]).BeforeToolDropdown += new BeforeToolDropdownEventHandler(Editor_BeforeToolDropdown);
			((PopupMenuTool)ultraToolbarsManager.Tools["AppointmentToMoveEditor"]).BeforeToolDropdown+=new BeforeToolDropdownEventHandler(AppointmentToMoveEditor_BeforeToolDropdown);
			
			setMenu();
			this.appointmentToMove.AppointmentClick+=new EventHandler(appointmentToMove_AppointmentClick);
			this.appointmentToMove.KeyPress+=new KeyPressEventHandler(appointmentToMove_KeyPress);
			this.appointmentToMove.TabStop = true;
			// Tab order runs specialists, month calendar, day agenda, then the appointments to
			// move.
			this.specialistContol.TabIndex = 1;
			this.singleMonthCalendar.TabIndex = 2;
			this.dayAgenda.TabIndex = 3;
			this.appointmentToMove.TabIndex = 4;

			// focus on singleMonthCalendar to activate right toolbar actions
			this.singleMonthCalendar.TabStop = true;			

			// 6000 ms, so each tick comes six seconds after the previous one once the timer is
			// started.
			this.timer.Interval = 6000;
			this.timer.Tick += new EventHandler(timer_Tick);						
		
			// The lower alert pane is always closed at startup, whatever the alert state.
			DockableControlPane dcp = ultraDockManager.PaneFromControl (panelAlertDown);
			(dcp).Close();

			// When the user has not asked for alerts on load, the double alert pane is closed too;
			// the counts below still decide whether the popup shows.
			if(!((UserParameters)Session.getItem("UserParameters")).AlertOnLoad)
			{
				dcp=ultraDockManager.PaneFromControl (doubleAlertControl);
				dcp.Close();
			}

			lastAlertCount = doubleAlertControl.ActivesAlerts.Count;

			// Three cases: with 3 active alerts the popup shows for 3. With 0 active and 0 future
			// alerts the alert control is closed. With 0 active but some future alerts neither
			// happens.
			if(lastAlertCount!=0)
			{
                showNewAlertsPopup(lastAlertCount);
			}
			else if(lastAlertCount==0 && doubleAlertControl.FutursAlerts.Count==0)
			{
				this.closeDoubleAlertControl();
			}			

			// The purchase button exists only in demo sessions; outside demo mode buttonBuyMeltetec
			// stays null.
			if((bool)Session.getItem("Demo"))
			{
				buttonBuyMeltetec = new Button();
				buttonBuyMeltetec.Name = "buttonBuyMeltetec";
				buttonBuyMeltetec.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				// The button sits at the top right, aligned with the day agenda: for a form 1024
				// wide and an agenda 250 wide, x is 1024 - 250 - 14 = 760, and it is 250 by 23.
				buttonBuyMeltetec.Location = new System.Drawing.Point(this.Width-dayAgenda.Width-14, 0);
				buttonBuyMeltetec.Size = new Size(dayAgenda.Width,23);
				buttonBuyMeltetec.FlatStyle = FlatStyle.Flat;
				buttonBuyMeltetec.TextAlign = ContentAlignment.MiddleCenter;
				buttonBuyMeltetec.BackColor = System.Drawing.Color.FromArgb(221, 105, 2);
				buttonBuyMeltetec.ForeColor = System.Drawing.Color.White;
				buttonBuyMeltetec.Text=@"Acheter Meltetec maintenant";
				buttonBuyMeltetec.Click+=new EventHandler(buttonBuyMeltetec_Click);
				this.panelTop.Controls.Add(buttonBuyMeltetec);
				// The tooltip text comes from the form's dictionary under "toolTipBuyMeltetec",
				// while the button caption is fixed in French.
				toolTip.SetToolTip(buttonBuyMeltetec,(string)dic.Definitions["toolTipBuyMeltetec"]);
			}
            // Resize is only hooked after InitializeControls returns, so this direct call runs the
            // initial layout pass during construction.
            IndexForm_Resize(this, new EventArgs());
		}

		#endregion

		#endregion
	}
}
