/*
 * Wraps a month-view schedule grid and a header row of four navigation buttons and a date label
 * into one control for picking a single day or, in week mode, a whole Sunday-to-Saturday week. A
 * click, the Enter key or ShowAndSelectDate all go through OnActiveDayChange, which repaints the
 * old and new selection with named appearances, stores the new day in activateDay and raises
 * ActiveDayChange. Setting Specialists or scrolling calls InitializeDays, which asks
 * ScheduleManager for dates in the visible range and puts a placeholder appointment on each so
 * those days show the activity look. Mouse hover highlights days that have appointments, saving
 * and later restoring their previous appearance. SetCalendarLook must run before any repaint,
 * because every repaint looks up appearances by name.
 */
namespace Jalterio.Meltetec.Win.Utils
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections;
	using Infragistics.Win.UltraWinSchedule;
	using Jalterio.Meltetec.BusinessRules;
	using Color = System.Drawing.Color;

	/// <summary>
	/// Summary description for SingleMonthCalendar.
	/// </summary>
	public class SingleMonthCalendar : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Raised last in OnActiveDayChange, after activateDay is updated, so handlers that read
		/// ActiveDates see the new selection.
		/// </summary>
		public event EventHandler ActiveDayChange;
		public event EventHandler DeSelection;
		/// <summary>
		/// Day currently painted with the "dayOver" look, or null when no day is hovered.
		/// </summary>
		private Infragistics.Win.UltraWinSchedule.Day dayInMouseOver;
		/// <summary>
		/// Appearance the hovered day had before hover painting, put back when the pointer moves to
		/// another day or leaves the grid.
		/// </summary>
		private Infragistics.Win.AppearanceBase oldAppearenceOnMouseOver;
		private ArrayList tabIndex = new ArrayList();
		/// <summary>
		/// Last day committed as active; null until the first selection, and both ActiveDates and
		/// the repaint code key off it.
		/// </summary>
		private Infragistics.Win.UltraWinSchedule.Day activateDay;
		private bool weekSelectionMode = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Specialist[] specialists;

		/// <summary>
		/// Removes only the first key mapping bound to Tab; the break matters because Remove shifts
		/// later indices.
		/// </summary>
		public SingleMonthCalendar()
		{
			this.InitializeComponent();

			base.TabStop = true;
			ArrayList alTabStop = new ArrayList(2);
			for (int i=0;i<this.ultraMonthViewSingle1.KeyActionMappings.Count;i++)
			{
				if (this.ultraMonthViewSingle1.KeyActionMappings[i].KeyCode == Keys.Tab)
				{
					this.ultraMonthViewSingle1.KeyActionMappings.Remove(i);
					break;
				}
			}
			this.Resize += new EventHandler(SingleMonthCalendar_Resize);
			this.ultraMonthViewSingle1.CalendarInfo.BeforeAppointmentAdded += new CancelableAppointmentEventHandler(CalendarInfo_BeforeAppointmentAdded);
			this.ultraMonthViewSingle1.Click+=new EventHandler(ultraMonthViewSingle1_Click);
			this.ultraMonthViewSingle1.CalendarInfo.SelectTypeDay = Infragistics.Win.UltraWinSchedule.SelectType.Single;
			this.ultraMonthViewSingle1.AfterScroll+=new AfterScrollEventHandler(ultraMonthViewSingle1_AfterScroll);
			this.ultraMonthViewSingle1.CalendarInfo.BeforeAppointmentAdded+=new CancelableAppointmentEventHandler(CalendarInfo_BeforeAppointmentAdded);
			this.UltraMonthViewSingle1.KeyPress+=new KeyPressEventHandler(UltraMonthViewSingle1_KeyPress);
			this.ultraMonthViewSingle1.MouseMove+=new MouseEventHandler(ultraMonthViewSingle1_MouseMove);
			this.ultraMonthViewSingle1.MouseLeave+=new EventHandler(ultraMonthViewSingle1_MouseLeave);
			this.cmdPreviousYear.Click+=new EventHandler(cmdPreviousYear_Click);
			this.cmdPreviousMonth.Click+=new EventHandler(cmdPreviousMonth_Click);
			this.cmdNextMonth.Click+=new EventHandler(cmdNextMonth_Click);
			this.cmdNextYears.Click+=new EventHandler(cmdNextYears_Click);

			// Creates the named appearances ("activeDayAppearance", "normalAppearance", "dayOver")
			// that later repaint code indexes by name.
			SetCalendarLook();

			// activateDay is still null here, so SwitchView's repaint loops find no dates and only
			// layout and header are set.
			SwitchView(weekSelectionMode = false);
		}

		/// <summary>
		/// Returns null before any selection. In week mode it returns seven dates from the Sunday
		/// on or before the active day; otherwise it returns just the active day.
		/// </summary>
		public DateTime[] ActiveDates
		{
			get
			{
				if (activateDay == null)
					return null;
				DateTime[] activeDates;

				if(weekSelectionMode)
				{
					activeDates = new DateTime[7];
					// DayOfWeek counts Sunday as 0, so a Wednesday (3) goes back 3 days to its
					// Sunday, and a Sunday stays put.
					DateTime firstday = this.activateDay.Date.AddDays(-1*(int)this.activateDay.Date.DayOfWeek);
					for(int i=0; i<7; i++)
					{
						activeDates[i] = firstday.AddDays(i);
					}

					return activeDates;
				}
				else
				{
					activeDates = new DateTime[]{activateDay.Date};
				}

				
				return activeDates;
			}
		}

		/// <summary>
		/// Write-only; each assignment reloads the appointment markers and repaints the active
		/// days.
		/// </summary>
		public Specialist[] Specialists
		{
			set
			{
				this.specialists = value;
				this.InitializeDays();
			}
		}

		public void Today()
		{
			ShowAndSelectDate(DateTime.Today);
		}
		/// <summary>
		/// GetDay with true makes sure a Day object exists before it becomes active;
		/// OnActiveDayChange then repaints and raises the event.
		/// </summary>
		public void ShowAndSelectDate(DateTime date)
		{
			ultraMonthViewSingle1.ScrollDayIntoView(date,true);
			ultraMonthViewSingle1.CalendarInfo.ActiveDay = ultraMonthViewSingle1.CalendarInfo.GetDay(date,true);
			OnActiveDayChange();
		}

		public Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle UltraMonthViewSingle1
		{
			get{return ultraMonthViewSingle1;}
		}

		public void InitializeHolidays()
		{
		}

		/// <summary>
		/// Both formats use the first visible day, not the active day, so the label follows
		/// scrolling rather than selection.
		/// </summary>
		private void  setHeaderText()
		{
			if (this.weekSelectionMode)
			{
				 lblActualDate.Text = this.ultraMonthViewSingle1.FirstVisibleDay.Date.ToShortDateString();
			}
			else
			   lblActualDate.Text = this.ultraMonthViewSingle1.FirstVisibleDay.Date.ToString("dd MMMM yyyy");
		}

		/// <summary>
		/// Changes la couleurs du control
		/// </summary>
		private void SetCalendarLook()
		{
			this.ultraMonthViewSingle1.Appearance.FontData.SizeInPoints = 12;

			this.ultraMonthViewSingle1.CalendarLook.DayOfWeekHeaderAppearance.BackColor = Color.FromArgb(223,223,223);
			this.ultraMonthViewSingle1.CalendarLook.DayOfWeekHeaderAppearance.BackColor2 = Color.FromArgb(194,194,194);
			this.ultraMonthViewSingle1.CalendarLook.DayOfWeekHeaderAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.ultraMonthViewSingle1.CalendarLook.DayOfWeekHeaderAppearance.FontData.SizeInPoints=12;
			
			this.ultraMonthViewSingle1.CalendarLook.SelectedDayAppearance.BackColor = Color.FromArgb(66,104,117);
			this.ultraMonthViewSingle1.CalendarLook.SelectedDayAppearance.BackColor2 = Color.FromArgb(66,104,117);
			
			this.ultraMonthViewSingle1.CalendarLook.SelectedDayAppearance.ForeColor = Color.White ;


			this.ultraMonthViewSingle1.CalendarLook.AlternateMonthDayAppearance.BackColor = Color.FromArgb(226,226,226);
			this.ultraMonthViewSingle1.CalendarLook.AlternateMonthDayAppearance.ForeColor = Color.Gray;

			this.ultraMonthViewSingle1.CalendarLook.MonthDayAppearance.BackColor = Color.White;
			this.ultraMonthViewSingle1.CalendarLook.MonthDayAppearance.ForeColor = Color.Gray;

			//apparence per default
			Infragistics.Win.Appearance ap = this.ultraMonthViewSingle1.CalendarLook.Appearances.Add("normalAppearance");

			//apparence pour le jour actif
			ap = this.ultraMonthViewSingle1.CalendarLook.Appearances.Add("activeDayAppearance");
			ap.BackColor = Color.FromArgb(201,105,2);
			ap.BackColor2 = Color.FromArgb(201,105,2);

			// Needs imageListToday to hold at least one image.
			this.ultraMonthViewSingle1.CalendarLook.TodayAppearance.ImageBackground = this.imageListToday.Images[0] as Image;

			//apparence pour un jour ayant des rendez-vous
			this.ultraMonthViewSingle1.CalendarLook.DayWithActivityAppearance.BackColor = Color.FromArgb(209,197,173);
			this.ultraMonthViewSingle1.CalendarLook.DayWithActivityAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.ultraMonthViewSingle1.CalendarLook.DayWithActivityAppearance.ForegroundAlpha = Infragistics.Win.Alpha.Transparent;
			this.ultraMonthViewSingle1.CalendarLook.DayWithActivityAppearance.ForeColor = Color.Black ;
			this.ultraMonthViewSingle1.CalendarLook.DayWithActivityAppearance.ImageHAlign = Infragistics.Win.HAlign.Left;
			this.ultraMonthViewSingle1.CalendarLook.DayWithActivityAppearance.ImageVAlign = Infragistics.Win.VAlign.Top;
			this.ultraMonthViewSingle1.CalendarLook.DayWithActivityAppearance.TextTrimming = Infragistics.Win.TextTrimming.None;

			//apparence pour le jour en survol
			Infragistics.Win.Appearance dayOver = this.ultraMonthViewSingle1.CalendarLook.Appearances.Add("dayOver");
			dayOver.BackColor = Color.FromArgb(68,104,115);
			dayOver.BackColor2 = Color.FromArgb(68,104,115);
			dayOver.ForeColor = Color.White;
		}

		private void SetAppointments()
		{
		}
		/// <summary>
		/// Clean up any resources being used.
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

		private System.Windows.Forms.Panel panelModeSingle;
		private Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle ultraMonthViewSingle1;
		private System.Windows.Forms.ImageList imageList1;
		private Infragistics.Win.Misc.UltraButton cmdNextYears;
		private Infragistics.Win.Misc.UltraButton cmdNextMonth;
		private Infragistics.Win.Misc.UltraButton cmdPreviousYear;
		private Infragistics.Win.Misc.UltraButton cmdPreviousMonth;
		private System.Windows.Forms.ImageList imageListToday;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Panel panelBorder;
		private TableCell lblActualDate;

		/// <summary>
		/// A default DateTime stands for "no previous selection", so on the first call nothing is
		/// painted back to normal.
		/// </summary>
		private void OnActiveDayChange()
		{
			DateTime selectedDay = this.ultraMonthViewSingle1.CalendarInfo.ActiveDay.Date;
			DateTime otherDay =(this.activateDay!=null)?activateDay.Date:new DateTime();
			int iChanged = 0;

			// In week mode, each day of the previous week is painted normal before the same day
			// of the new week is painted active, so a day of the same week stays active.
			if (weekSelectionMode)
			{
				// Example: moving from a Tuesday to the next week's Friday paints last week's
				// Sunday..Saturday normal, then this week's Sunday..Saturday active, one day pair
				// per step.
				DateTime firstday = GetFirstDayOfWeek(selectedDay.Date);
				DateTime activeDay = new DateTime();
				if (otherDay != new DateTime())
					activeDay = GetFirstDayOfWeek(otherDay);
					
				for(int i=0; i<7; i++)
				{
					if(otherDay != new DateTime())
						this.setActiveDay(activeDay.AddDays(i), false);
					this.setActiveDay(firstday.AddDays(i), true);
				}
				iChanged = 1;

			}
			else
			{
				if(otherDay != new DateTime())
					setActiveDay(otherDay,false);
				setActiveDay(selectedDay, true);
				iChanged = 1;
			}
			this.activateDay = this.ultraMonthViewSingle1.CalendarInfo.ActiveDay;

			if (iChanged == 1 && ActiveDayChange!=null)
				ActiveDayChange(this,new EventArgs());
		}

		/// <summary>
		/// Subtracts the DayOfWeek number, so the result is always the Sunday on or before date,
		/// with its time of day kept.
		/// </summary>
		private DateTime GetFirstDayOfWeek(DateTime date)
		{
			return date.AddDays(-1*(int)date.DayOfWeek);
		}

		/// <summary>
		/// Paints one day with the active or the normal named appearance; "normalAppearance" has no
		/// properties of its own, so the day falls back to the grid's defaults.
		/// </summary>
		private void setActiveDay(DateTime date, bool actif)
		{
			if (actif == true)
			{
				// Dropping the hover reference keeps the next mouse move from restoring the saved
				// pre-hover look over the new active look.
				if (this.dayInMouseOver != null && date == dayInMouseOver.Date)
					dayInMouseOver = null;
				this.ultraMonthViewSingle1.CalendarLook.DaysOfYearLook[date.Date].Appearance=this.ultraMonthViewSingle1.CalendarLook.Appearances["activeDayAppearance"];
			}
			else
				this.ultraMonthViewSingle1.CalendarLook.DaysOfYearLook[date.Date].Appearance=this.ultraMonthViewSingle1.CalendarLook.Appearances["normalAppearance"];
		}

		/// <summary>
		/// Appointments are cleared first, so each call rebuilds markers only for the current
		/// visible range.
		/// </summary>
		public void InitializeDays()
		{
			this.ultraMonthViewSingle1.CalendarInfo.Appointments.Clear();
			if (specialists != null && specialists.Length != 0)
			{
				DateTime firstDay = this.ultraMonthViewSingle1.FirstVisibleDay.Date;
				// 5 visible weeks give 35 days; week mode's 20 weeks give 140.
				int visibleNumberOfDays = this.ultraMonthViewSingle1.VisibleWeeks*7;
			
				int[] specialistsCode = new int[specialists.Length];
				for (int i=0; i<specialists.Length;i++)
				{specialistsCode[i] = specialists[i].CodeSpecialist;}
				DateTime[] free = ScheduleManager.GetListMonth(specialistsCode, firstDay, firstDay.AddDays(visibleNumberOfDays));
			
				foreach(DateTime appointmentDay in free)
				{
					this.ultraMonthViewSingle1.CalendarInfo.GetDay(appointmentDay,true);
					// The subject is non-empty, so CalendarInfo_BeforeAppointmentAdded lets these
					// placeholders through.
					this.ultraMonthViewSingle1.CalendarInfo.Appointments.Add(appointmentDay,"empty");
				}
			}

			// Runs even with no specialists, so the active days are repainted after the clear.
			resetActivateDays();
		}

		/// <summary>
		/// Repaints the current active set after the visible range changes, with all of its days
		/// painted active or normal together.
		/// </summary>
		private void resetActivateDays()
		{
			if (this.activateDay !=  null)
			{
				DateTime[] days = this.ActiveDates;
				
				DateTime begin = this.ultraMonthViewSingle1.FirstVisibleDay.Date;
				DateTime end = this.ultraMonthViewSingle1.FirstVisibleDay.Date.AddDays(ultraMonthViewSingle1.VisibleWeeks*7);

				// Only the first active date decides: if it falls between the first visible day
				// and the end (inclusive), the whole set is painted active.
				bool visibility = (days[0] >= begin && days[0] <= end)? true: false;

				for (int i =0; i<days.Length;i++)
				{
					if (visibility == true)
						this.ultraMonthViewSingle1.CalendarLook.DaysOfYearLook[days[i]].Appearance=this.ultraMonthViewSingle1.CalendarLook.Appearances["activeDayAppearance"];
					else
						this.ultraMonthViewSingle1.CalendarLook.DaysOfYearLook[days[i]].Appearance=this.ultraMonthViewSingle1.CalendarLook.Appearances["normalAppearance"];
				}
			}
		}

		/// <summary>
		/// Splits the width into six equal columns, centres the buttons in columns 0, 1, 4 and 5,
		/// and centres the label. Example: width 528 gives space 88 and buttonHalfWidth 44 - 11 =
		/// 33, so lefts 33, 121, 385, 473.
		/// </summary>
		private void setHeaderSize()
		{
			this.lblActualDate.Left = this.ClientSize.Width/2 - this.lblActualDate.Width/2;
			int buttonHalfWidth = this.ClientSize.Width /6/2 - this.cmdPreviousYear.Width /2;
			int space = this.ClientSize.Width / 6;

			this.cmdPreviousYear.Left = buttonHalfWidth ;
			this.cmdPreviousMonth.Left = buttonHalfWidth  + space;
			this.cmdNextMonth.Left =buttonHalfWidth  + 4*space;
			this.cmdNextYears.Left = buttonHalfWidth  + 5*space;
		}

		public void SwitchView(bool week)
		{
			if (week == true)
			{
				// Set before reading ActiveDates so the full seven-day week comes back for
				// painting.
				this.weekSelectionMode = true;

				DateTime[] days = this.ActiveDates;
				if (days != null)
				foreach(DateTime d in days)
				{
					// The active day is skipped because it already has the active look.
					if (d != this.activateDay.Date)				
					  this.ultraMonthViewSingle1.CalendarLook.DaysOfYearLook[d].Appearance=this.ultraMonthViewSingle1.CalendarLook.Appearances["activeDayAppearance"];
					
				}

				// Week mode shows 20 weeks at a smaller font with compressed weekends to fit them.
				this.ultraMonthViewSingle1.VisibleWeeks = 20;
				this.ultraMonthViewSingle1.Appearance.FontData.SizeInPoints = 8.25f;
				this.ultraMonthViewSingle1.BorderStyleDay = Infragistics.Win.UIElementBorderStyle.Dashed;
				this.ultraMonthViewSingle1.WeekendDisplayStyle = WeekendDisplayStyleEnum.Compressed;
				this.lblActualDate.Width = 70;
			}
			else
			{
				//redonne la couleur du jour actif
				DateTime[] days = this.ActiveDates;
				// When leaving week mode, weekSelectionMode is still true here, so ActiveDates
				// still returns the week and the six other days go back to normal.
				if (days != null && week != true)
				foreach(DateTime d in days)
				{
					if (d != this.activateDay.Date)				
						this.ultraMonthViewSingle1.CalendarLook.DaysOfYearLook[d].Appearance=this.ultraMonthViewSingle1.CalendarLook.Appearances["normalAppearance"];
					
				}

				this.lblActualDate.Width = 150;
				this.ultraMonthViewSingle1.Appearance.FontData.SizeInPoints = 12;
				this.ultraMonthViewSingle1.VisibleWeeks = 5;
				this.ultraMonthViewSingle1.BorderStyleDay = Infragistics.Win.UIElementBorderStyle.Solid;
				this.ultraMonthViewSingle1.WeekendDisplayStyle = WeekendDisplayStyleEnum.Full;
			}
			// Assigned only after the repaint above, which depends on the old mode.
			this.weekSelectionMode = week;
			setHeaderText();
			setHeaderSize();
		}

		/// <summary>
		/// Builds the child controls; each button's image and hot-track image are indexes into
		/// imageList1.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SingleMonthCalendar));
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			this.panelModeSingle = new System.Windows.Forms.Panel();
			this.ultraMonthViewSingle1 = new Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle();
			this.panelTop = new System.Windows.Forms.Panel();
			this.panelBorder = new System.Windows.Forms.Panel();
			this.cmdNextYears = new Infragistics.Win.Misc.UltraButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.cmdNextMonth = new Infragistics.Win.Misc.UltraButton();
			this.cmdPreviousYear = new Infragistics.Win.Misc.UltraButton();
			this.cmdPreviousMonth = new Infragistics.Win.Misc.UltraButton();
			this.lblActualDate = new TableCell();
			this.imageListToday = new System.Windows.Forms.ImageList(this.components);
			this.panelModeSingle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraMonthViewSingle1)).BeginInit();
			this.panelTop.SuspendLayout();
			this.panelBorder.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelModeSingle
			// 
			this.panelModeSingle.Controls.Add(this.ultraMonthViewSingle1);
			this.panelModeSingle.Controls.Add(this.panelTop);
			this.panelModeSingle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelModeSingle.Location = new System.Drawing.Point(0, 0);
			this.panelModeSingle.Name = "panelModeSingle";
			this.panelModeSingle.Size = new System.Drawing.Size(528, 544);
			this.panelModeSingle.TabIndex = 0;
			// 
			// ultraMonthViewSingle1
			// 
			this.ultraMonthViewSingle1.ActivityDisplayStyle = Infragistics.Win.UltraWinSchedule.ActivityDisplayStyleEnum.Notes;
			this.ultraMonthViewSingle1.AutoAppointmentDialog = false;
			this.ultraMonthViewSingle1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraMonthViewSingle1.BorderStyleDayOfWeekHeader = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraMonthViewSingle1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraMonthViewSingle1.Location = new System.Drawing.Point(0, 24);
			this.ultraMonthViewSingle1.Name = "ultraMonthViewSingle1";
			this.ultraMonthViewSingle1.Size = new System.Drawing.Size(528, 520);
			this.ultraMonthViewSingle1.TabIndex = 3;
			this.ultraMonthViewSingle1.TimeDisplayStyle = Infragistics.Win.UltraWinSchedule.TimeDisplayStyleEnum.Regional;
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
			this.panelTop.Controls.Add(this.panelBorder);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(528, 24);
			this.panelTop.TabIndex = 2;
			// 
			// panelBorder
			// 
			this.panelBorder.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.panelBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelBorder.Controls.Add(this.cmdNextYears);
			this.panelBorder.Controls.Add(this.cmdNextMonth);
			this.panelBorder.Controls.Add(this.cmdPreviousYear);
			this.panelBorder.Controls.Add(this.cmdPreviousMonth);
			this.panelBorder.Controls.Add(this.lblActualDate);
			this.panelBorder.Location = new System.Drawing.Point(0, 0);
			this.panelBorder.Name = "panelBorder";
			this.panelBorder.Size = new System.Drawing.Size(528, 25);
			this.panelBorder.TabIndex = 0;
			// 
			// cmdNextYears
			// 
			appearance16.Image = 7;
			appearance16.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance16.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.cmdNextYears.Appearance = appearance16;
			this.cmdNextYears.BackColor = System.Drawing.Color.Transparent;
			this.cmdNextYears.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
			appearance17.BorderColor = System.Drawing.Color.Transparent;
			appearance17.Image = 6;
			this.cmdNextYears.HotTrackAppearance = appearance17;
			this.cmdNextYears.HotTracking = true;
			this.cmdNextYears.ImageList = this.imageList1;
			this.cmdNextYears.ImageSize = new System.Drawing.Size(19, 20);
			this.cmdNextYears.Location = new System.Drawing.Point(426, -1);
			this.cmdNextYears.Name = "cmdNextYears";
			this.cmdNextYears.Size = new System.Drawing.Size(23, 23);
			this.cmdNextYears.SupportThemes = false;
			this.cmdNextYears.TabIndex = 16;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(19, 20);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// cmdNextMonth
			// 
			appearance23.Image = 5;
			appearance23.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance23.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.cmdNextMonth.Appearance = appearance23;
			this.cmdNextMonth.BackColor = System.Drawing.Color.Transparent;
			this.cmdNextMonth.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
			appearance20.BorderColor = System.Drawing.Color.Transparent;
			appearance20.Image = 4;
			this.cmdNextMonth.HotTrackAppearance = appearance20;
			this.cmdNextMonth.HotTracking = true;
			this.cmdNextMonth.ImageList = this.imageList1;
			this.cmdNextMonth.ImageSize = new System.Drawing.Size(19, 20);
			this.cmdNextMonth.Location = new System.Drawing.Point(370, -1);
			this.cmdNextMonth.Name = "cmdNextMonth";
			this.cmdNextMonth.Size = new System.Drawing.Size(23, 23);
			this.cmdNextMonth.SupportThemes = false;
			this.cmdNextMonth.TabIndex = 14;
			// 
			// cmdPreviousYear
			// 
			appearance21.Image = 1;
			appearance21.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance21.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.cmdPreviousYear.Appearance = appearance21;
			this.cmdPreviousYear.BackColor = System.Drawing.Color.Transparent;
			this.cmdPreviousYear.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
			this.cmdPreviousYear.ForeColor = System.Drawing.Color.Transparent;
			appearance24.BorderColor = System.Drawing.Color.Transparent;
			appearance24.Image = 0;
			this.cmdPreviousYear.HotTrackAppearance = appearance24;
			this.cmdPreviousYear.HotTracking = true;
			this.cmdPreviousYear.ImageList = this.imageList1;
			this.cmdPreviousYear.ImageSize = new System.Drawing.Size(19, 20);
			this.cmdPreviousYear.Location = new System.Drawing.Point(78, -1);
			this.cmdPreviousYear.Name = "cmdPreviousYear";
			this.cmdPreviousYear.Size = new System.Drawing.Size(23, 23);
			this.cmdPreviousYear.SupportThemes = false;
			this.cmdPreviousYear.TabIndex = 12;
			// 
			// cmdPreviousMonth
			// 
			appearance18.Image = 3;
			appearance18.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance18.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.cmdPreviousMonth.Appearance = appearance18;
			this.cmdPreviousMonth.BackColor = System.Drawing.Color.Transparent;
			this.cmdPreviousMonth.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
			this.cmdPreviousMonth.ForeColor = System.Drawing.Color.Transparent;
			appearance19.BorderColor = System.Drawing.Color.Transparent;
			appearance19.Image = 2;
			this.cmdPreviousMonth.HotTrackAppearance = appearance19;
			this.cmdPreviousMonth.HotTracking = true;
			this.cmdPreviousMonth.ImageList = this.imageList1;
			this.cmdPreviousMonth.ImageSize = new System.Drawing.Size(19, 20);
			this.cmdPreviousMonth.Location = new System.Drawing.Point(126, -1);
			this.cmdPreviousMonth.Name = "cmdPreviousMonth";
			this.cmdPreviousMonth.Size = new System.Drawing.Size(23, 23);
			this.cmdPreviousMonth.SupportThemes = false;
			this.cmdPreviousMonth.TabIndex = 13;
			// 
			// lblActualDate
			// 
			this.lblActualDate.BackColor = System.Drawing.Color.Transparent;
			this.lblActualDate.CanReceiveFocus = false;
			this.lblActualDate.CellCoordinate = new System.Drawing.Point(0, 0);
			this.lblActualDate.ColSpan = 1;
			this.lblActualDate.Location = new System.Drawing.Point(208, 0);
			this.lblActualDate.Name = "lblActualDate";
			this.lblActualDate.ParentRow = null;
			this.lblActualDate.Resizable = false;
			this.lblActualDate.RowSpan = 1;
			this.lblActualDate.TabIndex = 15;
			this.lblActualDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblActualDate.Trimming = System.Drawing.StringTrimming.None;
			// 
			// imageListToday
			// 
			this.imageListToday.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListToday.ImageSize = new System.Drawing.Size(50, 50);
			this.imageListToday.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToday.ImageStream")));
			this.imageListToday.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// SingleMonthCalendar
			// 
			this.Controls.Add(this.panelModeSingle);
			this.Name = "SingleMonthCalendar";
			this.Size = new System.Drawing.Size(528, 544);
			this.panelModeSingle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraMonthViewSingle1)).EndInit();
			this.panelTop.ResumeLayout(false);
			this.panelBorder.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#region Fonctions de traitement sur Evenements
		/// <summary>
		/// A new visible range needs a new header and markers for the newly shown days.
		/// </summary>
		private void ultraMonthViewSingle1_AfterScroll(object sender, AfterScrollEventArgs e)
		{
			setHeaderText();
			this.InitializeDays();
		}

		/// <summary>
		/// Cancels any appointment whose subject is empty, whatever code adds it.
		/// </summary>
		private void CalendarInfo_BeforeAppointmentAdded(object sender, CancelableAppointmentEventArgs e)
		{
			if (e.Appointment.Subject == "")
				e.Cancel = true;
		}

		/// <summary>
		/// Clicking the grid commits its current active day as the selection.
		/// </summary>
		private void ultraMonthViewSingle1_Click(object sender, EventArgs e)
		{
			OnActiveDayChange();
		}
		private void SingleMonthCalendar_Resize(object sender, EventArgs e)
		{
			setHeaderSize();
		}

		/// <summary>
		/// Hover highlighting applies only to days with at least one appointment that are not in
		/// the active set.
		/// </summary>
		private void ultraMonthViewSingle1_MouseMove(object sender, MouseEventArgs e)
		{
			Infragistics.Win.UltraWinSchedule.Day oldDayInMouseOver = this.dayInMouseOver;
			this.dayInMouseOver = this.ultraMonthViewSingle1.GetDayFromPoint(e.X, e.Y);
			DateTime[] days = this.ActiveDates;
			bool unseltectCurrentDay = false;
			if (days != null)
			{foreach (DateTime d in days)
			{
				if (this.dayInMouseOver !=null && d == dayInMouseOver.Date){
					unseltectCurrentDay = true;
					break;}
			}}

			// && binds tighter than ||, so the hover is dropped when the day has no appointments
			// or when it belongs to the active set.
			if (this.dayInMouseOver != null && this.dayInMouseOver.Appointments.Count == 0 || unseltectCurrentDay == true)
			{
				this.dayInMouseOver = null;
			}

			// The saved look is restored before a new one is saved, so each save always holds the
			// look of the day about to be hovered.
			if (oldDayInMouseOver != null &&this.dayInMouseOver != oldDayInMouseOver)
			{
				this.ultraMonthViewSingle1.CalendarLook.DaysOfYearLook[oldDayInMouseOver.Date].Appearance = oldAppearenceOnMouseOver;
			}

			if (this.dayInMouseOver!=null && this.dayInMouseOver != oldDayInMouseOver)
			{
				// Saved before painting "dayOver" so the day can get its own look back later.
				oldAppearenceOnMouseOver = this.ultraMonthViewSingle1.CalendarLook.DaysOfYearLook[dayInMouseOver.Date].Appearance;
				this.ultraMonthViewSingle1.CalendarLook.DaysOfYearLook[dayInMouseOver.Date].Appearance =this.ultraMonthViewSingle1.CalendarLook.Appearances["dayOver"];
			}
		}

		/// <summary>
		/// Compares Day objects, so the active day keeps its look when the pointer leaves.
		/// </summary>
		private void ultraMonthViewSingle1_MouseLeave(object sender, EventArgs e)
		{
			//unSelect
			if (this.dayInMouseOver != null && this.dayInMouseOver != this.activateDay)
			{
				this.ultraMonthViewSingle1.CalendarLook.DaysOfYearLook[dayInMouseOver.Date].Appearance = oldAppearenceOnMouseOver;
			}

			this.dayInMouseOver = null;
		}

		private void UltraMonthViewSingle1_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Character 13 is carriage return, so Enter commits the selection like a click.
			if (e.KeyChar == 13)
			{
				OnActiveDayChange();
			}
		}
		#endregion

		/// <summary>
		/// All four buttons move from the first visible day by a year or month and scroll that date
		/// into view.
		/// </summary>
		private void cmdPreviousYear_Click(object sender, EventArgs e)
		{
			this.ultraMonthViewSingle1.ScrollDayIntoView(this.ultraMonthViewSingle1.FirstVisibleDay.Date.AddYears(-1),true);
		}

		private void cmdPreviousMonth_Click(object sender, EventArgs e)
		{
			this.ultraMonthViewSingle1.ScrollDayIntoView(this.ultraMonthViewSingle1.FirstVisibleDay.Date.AddMonths(-1),true);

		}

		private void cmdNextMonth_Click(object sender, EventArgs e)
		{
			this.ultraMonthViewSingle1.ScrollDayIntoView(this.ultraMonthViewSingle1.FirstVisibleDay.Date.AddMonths(1),true);
		}

		private void cmdNextYears_Click(object sender, EventArgs e)
		{
			this.ultraMonthViewSingle1.ScrollDayIntoView(this.ultraMonthViewSingle1.FirstVisibleDay.Date.AddYears(1),true);
		}
	}
}
