/*
 * A Windows Forms user control that lays out an agenda grid with a title bar, a header row of
 * column captions, a time ruler on the left and one Table per column. The columns are either one
 * specialist across several dates or several specialists on a single date. CreateControl builds
 * the new header cells, day tables and ruler, places each day table beside the ruler cell for its
 * first worked hour, and only then disposes the previous set through resetControl. Activation
 * events from the day tables update activeTableIndex and selectedTimeSlot, which
 * SelectedSpecialist, SelectedDateTime and the SelecedTimeSlotChanged event expose. The checkbox
 * toggles the week or day mode and raises SwitchMode, and the Left and Right keys move focus
 * between columns at a comparable hour.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Jalterio.Meltetec.BusinessRules;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Summary description for DayAgenda.
	/// </summary>
	public partial class DayAgenda : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panelDateHeader;
		private System.Windows.Forms.Panel panelAgenda;
		private Jalterio.Meltetec.Win.Utils.TableCell lblTitre;
		private System.Windows.Forms.ImageList imageListOver;
		private System.Windows.Forms.ImageList imageListSwitch;
		private System.Windows.Forms.Panel panelPrincipal;
		private System.Windows.Forms.CheckBox checkBoxSwitchMode;
		
		/// <summary>
		/// Row whose cells were marked by Cut; UnCut restores them. CreateControl drops it because
		/// the rows it belonged to are rebuilt.
		/// </summary>
		private TableRow cutRow = null;
		/// <summary>
		/// Unlike cutRow, this survives a rebuild: CreateControl reloads it from AppointmentManager
		/// by specialist, date and move flag.
		/// </summary>
		private Appointment cutAppointment = null;
		private Table timeRule = null;
		/// <summary>
		/// One table per column; table i matches header cell i+1, because header cell 0 is the
		/// corner above the ruler.
		/// </summary>
		private Table[] dayTables = null;
		private Jalterio.Meltetec.Win.Utils.TableRow headerRow;
		private System.Windows.Forms.ToolTip toolTip;
		
		private TimeSlot selectedTimeSlot;
		
		private TextDictionary dic;
		
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Pixel height of one ruler row, which is one pgfc step; day tables scale their rows from
		/// it.
		/// </summary>
		private int rowHeight = 15;
		/// <summary>
		/// Index into dayTables of the table holding the active cell, or -1 when none is active.
		/// </summary>
		private int activeTableIndex = -1;
		
		#region Event
		
		public event System.EventHandler SelecedTimeSlotChanged;
		public event System.EventHandler SwitchMode;
		
		#endregion
		
		#region Constructeur

		/// <summary>
		/// The dictionary must be loaded before setDisplayWeek, which reads its Definitions. The
		/// header cell created here is never part of headerRow, so resetControl leaves it in
		/// panelDateHeader; cells added later are brought to front over it.
		/// </summary>
		public DayAgenda()
		{
			InitializeComponent();
			
			this.dic = new TextDictionary(this.GetType().FullName);
			this.dic.LoadFromFile();

			this.panelAgenda.AutoScroll = true;

			// la couleur de fond
			this.BackColor = Color.FromArgb(192, 192, 192);
			
			// Pour l'en-tête
			TableRow lineHeader = new TableRow();
			lineHeader.VerticalGradientColor = Color.FromArgb(194, 194, 194);
			TableCell headerCell = new TableCell();
			headerCell.NormalAppearance.Borders = new Borders(new Border(Color.Black), BorderSides.Top, BorderSides.Bottom);
			lineHeader.AddCell(headerCell);
			headerCell.BackColor = Color.FromArgb(223, 223, 223);
			headerCell.Dock = DockStyle.Fill;
			panelDateHeader.Controls.Add(headerCell);
			setDisplayWeek(this.checkBoxSwitchMode.Checked);
		}
		
		#endregion
		
		#region Propriétés

		#region SelectedTimeSlot
		public TimeSlot SelectedTimeSlot
		{
			get{return this.selectedTimeSlot;}
			set{this.selectedTimeSlot = value;}
		}
		#endregion
		
		#region ModeDisplayWeek
		/// <summary>
		/// Setting Checked fires CheckedChanged only when the value changes, which also raises
		/// SwitchMode. The explicit call refreshes the image, tooltip and title in either case.
		/// </summary>
		public bool ModeDisplayWeek
		{
			get
			{
				return this.checkBoxSwitchMode.Checked;
			}
			set
			{
				this.checkBoxSwitchMode.Checked = value;
				setDisplayWeek(this.checkBoxSwitchMode.Checked);
			}
		}
		#endregion
		
		#region SelectedSpecialist
		/// <summary>
		/// Reads the "Specialist" tag that CreateControl puts on each day table.
		/// </summary>
		public Specialist SelectedSpecialist
		{
			get
			{
				if(this.activeTableIndex != -1)
					return (Specialist)this.dayTables[this.activeTableIndex].Tags["Specialist"];
				else
					return null;
			}
		}
		#endregion
		
		#region SelectedDateTime
		/// <summary>
		/// Takes the calendar day from the active table's "Date" tag and the time of day from the
		/// selected slot. A 09:30 slot in a table for some day gives that day at 09:30:00. With no
		/// selection it returns default(DateTime).
		/// </summary>
		public DateTime SelectedDateTime
		{
			get
			{
				DateTime selDt;
				
				if(this.selectedTimeSlot != null && this.activeTableIndex != -1)
				{
					selDt = (DateTime)this.dayTables[this.activeTableIndex].Tags["Date"];

					return new DateTime(selDt.Year, selDt.Month, selDt.Day,
						this.selectedTimeSlot.Date.Hour, this.selectedTimeSlot.Date.Minute,
						this.selectedTimeSlot.Date.Second);
				}
				else
					return new DateTime();
			}
		}
		#endregion
		
		#region NbDays
		
		/// <summary>
		/// Counts columns, so in the several-specialist layout this is the number of specialists on
		/// one date.
		/// </summary>
		public int NbDays
		{
			get
			{
				if(this.dayTables == null)
					return 0;
				else
					return this.dayTables.Length;
			}
		}
		
		#endregion
		
		#endregion
		
		#region Méthodes
		
		#region CreateControl
		/// <summary>
		/// Expects non-empty specialists and dates arrays. With several specialists only dates[0]
		/// is used.
		/// </summary>
		public void CreateControl(Specialist[] specialists, DateTime[] dates)
		{
			Point scrollPosition = this.panelAgenda.AutoScrollPosition;

			// Supprime l'ensemble des contrôles en cours
			this.SuspendLayout();

			// désactive la fonction cancel dans les activatecellchange event pour eviter de rerentrer
			// dans des activateCellChange sur des tables que l'on supprime
			if(this.dayTables != null)
				for(int i=0; i<this.dayTables.Length; i++)
					this.dayTables[i].CancelActivate = true;
			
			// Clearing the selection raises the event so listeners stop relying on a slot from
			// tables that are about to be disposed.
			if(this.activeTableIndex != -1)
			{
				this.activeTableIndex = -1;
				this.selectedTimeSlot = null;
				
				if(SelecedTimeSlotChanged != null)
				{
					SelecedTimeSlotChanged(this, new EventArgs());
				}
			}
			this.cutRow = null;
			if(this.cutAppointment != null)
				this.cutAppointment = AppointmentManager.GetAppointment(this.cutAppointment.CodeSpecialist,
					this.cutAppointment.DateTimeAppointment, this.cutAppointment.IsToMove);

			// Mémorise les objets à supprimer
			Table[] exDayTable = this.dayTables;
			TableRow exTableRow = this.headerRow;
			Table exTimeRule = this.timeRule;

			// dimensions par défaut
			int[] width = new int[]{20, 20};
			// The ruler is 40 px wide, split into an hour column and a minute column of 20 px
			// each.
			int widthTimeRule = 40;

			// variables utilitaires
			int numberOfColumn;
			int[] specialistInterval;
			int pgfc;

			// si c'est pour un treeplaning
			if(specialists.Length > 1)
			{
				numberOfColumn = specialists.Length;
				specialistInterval = new int[specialists.Length];
				for(int i=0; i<specialists.Length; i++)
					specialistInterval[i] = specialists[i].ScheduleInterval;
				// The ruler step comes from PGFC.GetPGFC over every specialist's interval. Each
				// day table divides its own interval by this step to size its rows.
				pgfc = PGFC.GetPGFC(specialistInterval);
				
				this.lblTitre.Text = dates[0].ToString("dddd, dd MMMM yyyy");
			}
			else	// pour un spl ou une liste
			{
				// On construit le titre du spl
				string title;
			
				// The week title fills the dictionary template with the first and last dates.
				if(dates.Length > 1)	// semaine
				{
					title = specialists[0].FullName 
						+ string.Format((string)this.dic.Definitions["WeeksTitle"]
										, dates[0].ToString("dd MMMM"), dates[dates.Length-1].ToString("dd MMMM yyyy"));
				}
				else	// jour
				{
					title = this.dic.Definitions["GeneralTitre"] + specialists[0].FullName;
				}

				this.lblTitre.Text = title;

				numberOfColumn = dates.Length;
				pgfc = specialists[0].ScheduleInterval;
			}
			
			// The start bounds are inverted so the first column's hours replace them. Only
			// TimeOfDay is compared, so the fixed calendar date plays no part.
			DateTime minHour = new DateTime(2000, 1, 1, 23, 59, 59);	// Contient l'heure de début minimum de l'agenda
			DateTime maxHour = new DateTime(2000, 1, 1, 0, 0, 0);	// Contient l'heure de fin maximum de l'agenda
			DateTime endTime;	// Contient l'heure de fin de la journée
			DateTime[] beginHours = new DateTime[numberOfColumn];	// Heures de débuts travaillés

			// margin left dans le control panelAgenda
			int left = widthTimeRule;

			// valeurs utilisées pour dimensionner les tableaux
			int tableDayWidth;						// largeur des tables																
			
			// dimensions des tables
			Rectangle panelClientRectangle = this.panelAgenda.ClientRectangle;
			// Integer division: a client width of 280 with left 40 and 3 columns gives 80 px per
			// table. Leftover pixels stay unused at the right.
			tableDayWidth = (panelClientRectangle.Width - left) / numberOfColumn;
		
			#region Date Header

			// Créé une ligne d'en-tête qui contient le nom des dates
			this.headerRow = new TableRow();
			this.headerRow.VerticalGradientColor = Color.FromArgb(194, 194, 194);
			TableCell headerCell = new TableCell();
			headerCell.BackColor = Color.FromArgb(223, 223, 223);
			headerCell.NormalAppearance.Borders = new Borders(new Border(Color.Gray), BorderSides.Right);

			// Corner cell above the ruler, as wide as the ruler.
			headerCell.Width = left;
			headerCell.Height = this.panelDateHeader.Height - 2;
			headerCell.Location = new Point(0, 1);
			this.headerRow.AddCell(headerCell);
			this.panelDateHeader.Controls.Add(headerCell);
			headerCell.BringToFront();

			Size subHeaderSize = new Size(tableDayWidth, this.panelDateHeader.Height - 2);
			
			// Charge la cellule d'en-tête ainsi que ses apparences
			TableCellAppearance ca = new TableCellAppearance();
			// A single appearance instance is shared by every column header cell.
			ca.Borders = new Borders(new Border(Color.Gray), BorderSides.Right);
			
			#endregion
			
			// créé le tableau d'emploi du temps
			dayTables = new Table[numberOfColumn];
			
			for(int i = 0; i < numberOfColumn; i++)
			{
				// Contrôle la date pour les sous spl
				DateTime newDate;
				Specialist subSpl;
				
				string colHeaderText;
				
				// Every column shows the same date for a different specialist, captioned
				// "LastName, FirstName".
				if(specialists.Length > 1)
				{
					newDate = dates[0];
					subSpl = specialists[i];
					colHeaderText = specialists[i].LastName + ", " + specialists[i].FirstName;
				}
				else
				{
					newDate = dates[i];
					subSpl = specialists[0];
					
					if(dates.Length > 1)
						colHeaderText = dates[i].ToString("dddd, dd");
					else
						colHeaderText = dates[i].ToLongDateString();
				}
				TableCell  dateColumnCell = new TableCell(ca);
				toolTip.SetToolTip(dateColumnCell, subSpl.FullName + "\n" + newDate.ToString("dddd, dd MMMM yyyy"));

				dateColumnCell.Text = colHeaderText;
				dateColumnCell.BackColor = Color.FromArgb(223, 223, 223);
				dateColumnCell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				dateColumnCell.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
				dateColumnCell.Size = subHeaderSize;
				dateColumnCell.Location = new Point(left, 1);
				headerRow.AddCell(dateColumnCell);
				this.panelDateHeader.Controls.Add(dateColumnCell);
				dateColumnCell.BringToFront();

				// Rows stay aligned with the ruler. With rowHeight 15, pgfc 15 and an interval of
				// 30, each row is 30 px and covers two ruler rows.
				Table newTableDecalage = new Table(new int[]{-1}, this.rowHeight * (subSpl.ScheduleInterval/pgfc));
				this.dayTables[i] = newTableDecalage;

				// A false result marks the table with Top = -1, and the placement loop below skips
				// any table marked this way.
				bool tableContainAnyThing = createDay(this.dayTables[i], newDate, subSpl, subSpl.ScheduleInterval, out beginHours[i], out endTime);

				if(!tableContainAnyThing)
					this.dayTables[i].Top = -1;

				this.dayTables[i].TabStop = true;
				this.dayTables[i].Left = left;
				this.dayTables[i].Height = this.dayTables[i].RealHeight;
				this.dayTables[i].Width = tableDayWidth;
				this.dayTables[i].ActivateCellChange += new ActivateCellChangeEventHandler(ActivateCellChange);
				// These tags are read by SelectedSpecialist, SelectedDateTime, CheckConcurrency
				// and SelectTimeSlot.
				this.dayTables[i].Tags.Add("Date", newDate);
				this.dayTables[i].Tags.Add("Specialist", subSpl);
				this.panelAgenda.Controls.Add(this.dayTables[i]);
				
				// Widens the ruler range to the earliest start and latest end over all columns.
				if(beginHours[i].TimeOfDay < minHour.TimeOfDay)
					minHour = beginHours[i];
				if(endTime.TimeOfDay > maxHour.TimeOfDay)
					maxHour = endTime;

				left += this.dayTables[i].Width;
			}
			
			this.timeRule = new Table(width, this.rowHeight);
			Hashtable beginHourCells;
			// beginHourCells maps each column's start time to the ruler cell at that time, and the
			// placement loop uses it.
			createTimeRule(this.timeRule, pgfc, minHour, maxHour, beginHours, out beginHourCells);
			this.timeRule.Height = this.timeRule.RealHeight;
			this.timeRule.Width = widthTimeRule;
			this.timeRule.Location = new Point(0,0);

			// The ruler is generated before the tables are placed, because placement reads the Top
			// of its cells.
			this.timeRule.GenerateTable();
			
			// AutoScrollPosition.Y is zero or negative, which shifts the ruler into the panel's
			// current scroll offset.
			this.timeRule.Top = this.panelAgenda.AutoScrollPosition.Y;
			this.panelAgenda.Controls.Add(this.timeRule);
			
			for(int i = 0; i < this.dayTables.Length; i++)
			{
				this.dayTables[i].GenerateTable();
				this.panelAgenda.Controls.Add(this.dayTables[i]);
			}

			// place les tables au bon endroit
			for(int i = 0; i < beginHours.Length; i++)
				if(this.dayTables[i].Top != -1)
					this.dayTables[i].Top = ((TableCell)beginHourCells[beginHours[i].TimeOfDay]).Top + this.panelAgenda.AutoScrollPosition.Y;

			// Supprime les éléments devenus obsolètes
			if(exDayTable != null)
				resetControl(exDayTable, exTimeRule, exTableRow);

			setColumnSize();
			
			// The getter saved above returns negative offsets while the setter expects positive
			// ones, hence Math.Abs.
			this.panelAgenda.AutoScrollPosition = new Point(Math.Abs(scrollPosition.X), Math.Abs(scrollPosition.Y));

			this.ResumeLayout(false);
		}


		#endregion

		#region ResetControl
		/// <summary>
		/// Also clears the selection and cut row without raising SelecedTimeSlotChanged.
		/// cutAppointment is kept, and HasSchedule becomes false.
		/// </summary>
		public void ResetControl()
		{
			resetControl(this.dayTables, this.timeRule, this.headerRow);
			this.dayTables = null;
			this.timeRule = null;
			this.headerRow = null;
			this.cutRow = null;
			this.activeTableIndex = -1;
			this.selectedTimeSlot = null;
		}
		#endregion

		#region resetControl
		/// <summary>
		/// Removes the old tables and header cells from their panels and disposes the tables.
		/// Every header cell, including the corner cell 0, is removed and disposed as well.
		/// </summary>
		private void resetControl(Table[] exDayTable, Table exTimeRule, TableRow exTableRow)
		{
			if(exDayTable != null)
				for(int i=0; i < exDayTable.Length; i++)
				{
					this.panelAgenda.Controls.Remove(exDayTable[i]);
					exDayTable[i].Dispose();
				}
			if(exTableRow != null)
				for(int i=0; i < exTableRow.Count(); i++)
				{
					TableCell oldCell = exTableRow.GetCell(i);
					this.panelDateHeader.Controls.Remove(oldCell);
					oldCell.Dispose();
				}
			if(exTimeRule != null)
			{
				this.panelAgenda.Controls.Remove(exTimeRule);
				exTimeRule.Dispose();
			}

			GC.Collect();
		}

		#endregion

		#region createTimeRule
		/// <summary>
		/// Adds one hour block per loop pass. The hour cell spans that block's minute rows, and the
		/// first minute cell shares the hour's row. endTime is checked only between blocks, so the
		/// last block always runs to the hour's end.
		/// </summary>
		private void createTimeRule(Table timeRule, int interval, DateTime dayTime, DateTime endTime, DateTime[] beginHours, out Hashtable beginHourCells)
		{
			// Charge la télé horaire de l'agenda
			timeRule.BackColor = Color.FromArgb(226, 226, 226);
			timeRule.TabStop = false;
			
			beginHourCells = new Hashtable();

			// charge l'apparence type des cellules d'heure
			TableCellAppearance hourCellAppearance = new TableCellAppearance();
			hourCellAppearance.Borders = new Borders(new Border(Color.Gray), BorderSides.Left, BorderSides.Bottom);
			
			TableCellAppearance minCellAppearance = new TableCellAppearance();
			minCellAppearance.Borders = new Borders(new Border(Color.Gray), BorderSides.Bottom, BorderSides.Right);

			while(dayTime < endTime)
			{
				// calcule le nombre de cellules à créer
				int numberOfMinCell = (60-dayTime.Minute) % interval == 0 ? (59-dayTime.Minute) / interval + 1
					: (int)Math.Ceiling((double)((60-dayTime.Minute) / interval))+1;

				// créé l'heure
				TableRow row = new TableRow();
				TableCell hourCell = new TableCell(hourCellAppearance);
				hourCell.RowSpan = numberOfMinCell;
				hourCell.Text = dayTime.ToString("HH");
				row.AddCell(hourCell);

				// créé les cellules des minutes
				for(int i=0; i < numberOfMinCell; i++)
				{
					TableCell minCell = new TableCell(minCellAppearance);
					minCell.Text = dayTime.ToString("mm");
					if(i == 0)
					{
						row.AddCell(minCell);
						timeRule.AddRow(row);
					}
					else
						timeRule.AddRow(minCell);
					
					// Vérifie si l'heure correspond à une heure de début
					for(int j=0; j<beginHours.Length; j++)
						if(dayTime.TimeOfDay == beginHours[j].TimeOfDay)
							beginHourCells[beginHours[j].TimeOfDay] = minCell;
					
					dayTime = dayTime.AddMinutes(interval);
				}
			}
		}
		#endregion

		#region CheckConcurrency
		/// <summary>
		/// Reports true as soon as any table's stored "Schedules" list differs from
		/// ScheduleManager's current list, either in count or in any element compared in order with
		/// IsEqualWith. Reports false when there are no tables.
		/// </summary>
		public bool CheckConcurrency()
		{
			if(this.dayTables == null)
				return false;
			
			ArrayList al;
			ArrayList schedules;

			for(int i = 0; i < this.dayTables.Length; i++)
			{
				Table myTable = this.dayTables[i];
				
				// Récupère les créneaux pour le spécialiste et mois de la table
				al = ScheduleManager.GetScheduleList(((Specialist)myTable.Tags["Specialist"]).CodeSpecialist,
														(DateTime)myTable.Tags["Date"]);

				schedules = (ArrayList)myTable.Tags["Schedules"];

				if(al.Count != schedules.Count)
					return true;
				else
				{
					// vérifie l'ensemble des colonnes des créneaux
					for(int j = 0; j < al.Count; j++)
					{
						if(!((Schedule)schedules[j]).IsEqualWith((Schedule)al[j]))
							return true;
					}
				}
			}

			return false;
		}

		#endregion
		
		#region Couper/coller un rdv
		/// <summary>
		/// Requires a selected slot. It marks the slot's row through CutCells, remembers the
		/// appointment for CreateControl to reload, and returns it.
		/// </summary>
		public Appointment Cut()
		{
			this.cutRow = this.selectedTimeSlot.ParentRow;
			this.cutAppointment = this.selectedTimeSlot.Appointment;
			
 			this.cutRow.CutCells();
			
			return this.selectedTimeSlot.Appointment;
		}

		public void UnCut()
		{
			if(this.cutRow != null)
				this.cutRow.UnCutCells();
			
			this.cutRow = null;
			this.cutAppointment = null;
		}
		#endregion
		
		#region SelectTimeSlot

		/// <summary>
		/// Uses the first table whose specialist code and calendar date match. Inside it, a slot
		/// matches only on an exact DateTime, including the time. The selection is set directly
		/// before Activate.
		/// </summary>
		public bool SelectTimeSlot(Specialist specialist, DateTime dateTime)
		{			
			Table tableToWork= null;
			
			if(this.dayTables == null)
				return false;
				
			for(int i = 0; i < this.dayTables.Length; i++)
			{
				if(((Specialist)this.dayTables[i].Tags["Specialist"]).CodeSpecialist == specialist.CodeSpecialist)
				{
					if(((DateTime)this.dayTables[i].Tags["Date"]).Date == dateTime.Date)
					{
						tableToWork = this.dayTables[i];
						break;
					}
				}
			}
			if(tableToWork != null)
				foreach(TimeSlot ts in tableToWork)
				{
					if(ts.Date == dateTime)
					{
						this.selectedTimeSlot = ts;
						ts.Activate(true);
						return true;
					}
				}
			
			return false;
		}

		#endregion

		#region SelectFocusTimeSlot
		/// <summary>
		/// Activates the focused cell of the first table that holds keyboard focus.
		/// </summary>
		public void SelectFocusTimeSlot()
		{
			if(this.dayTables == null)
				return;

			for(int i = 0; i < this.dayTables.Length; i++)
			{
				if(this.dayTables[i].ContainsFocus)
				{
					this.dayTables[i].FocusTableCell.Activate(true);
					return;
				}
			}

		}
		#endregion

		#region SetTitle
		public void SetTitle(string title)
		{
			this.lblTitre.Text = title;
		}
		#endregion

		#region HasSchedule
		/// <summary>
		/// True from the first CreateControl until ResetControl clears the ruler.
		/// </summary>
		public bool HasSchedule()
		{
			return (this.timeRule != null);
		}
		#endregion

		#region setColumnSize
		/// <summary>
		/// Needs timeRule, dayTables and headerRow to exist. Using the width example above, the
		/// tables start at 40, 120 and 200, and header cell i+1 gets the same width and left.
		/// </summary>
		private void setColumnSize()
		{
			int currWidth = this.timeRule.Width;

			for(int i=0; i< this.dayTables.Length; i++)
			{
				this.dayTables[i].Width = (this.panelAgenda.ClientRectangle.Width - this.timeRule.Width)/this.dayTables.Length;
				this.dayTables[i].Left = currWidth;
				TableCell nc = this.headerRow.GetCell(i+1);
				nc.Width = this.dayTables[i].Width;
				nc.Left = currWidth;
					
				currWidth += this.dayTables[i].Width;
			}
		}
		#endregion

		#endregion
		
		#region Méthodes privées
		
		#region setDisplayMode
		/// <summary>
		/// Image index 1 shows week mode and 0 day mode. The tooltip names the other mode, and the
		/// title is overwritten until the next CreateControl.
		/// </summary>
		private void setDisplayWeek(bool displayWeek)
		{
			if(displayWeek == true)
			{
				this.checkBoxSwitchMode.ImageIndex = 1;
				this.toolTip.SetToolTip(this.checkBoxSwitchMode, (string)this.dic.Definitions["ToolTipDayMode"]);
				
				this.lblTitre.Text = (string)this.dic.Definitions["TitleHebdoMode"];
			}
			else
			{
				this.checkBoxSwitchMode.ImageIndex = 0;
				this.toolTip.SetToolTip(this.checkBoxSwitchMode, (string)this.dic.Definitions["ToolTipHebdoMode"]);
				
				this.lblTitre.Text = (string)this.dic.Definitions["TitleDayMode"];
			}
		}
		#endregion

		#region focusNextDay
		/// <summary>
		/// Builds a window from the focused slot's start to that start plus the column's interval,
		/// so 10:00 with 30 minutes gives 10:00–10:30. It then focuses a slot in the first later
		/// table that has one. With nothing focused, it searches from table 0 over the whole day.
		/// </summary>
		private bool focusNextDay()
		{
			if(this.dayTables == null)
				return false;
				
			TimeSpan timeSlotHourEnd;
			TimeSpan timeSlotHourMin = new TimeSpan(0, 0, 0);
			TimeSpan timeSlotHourMax = new TimeSpan(1, 0, 0, 0, 0);
			int currIndex = 0;
			for(int i=0; i < this.dayTables.Length; i++)
			{
				if(this.dayTables[i].ContainsFocus)
				{
					currIndex = i+1;
					timeSlotHourMin = ((TimeSlot)this.dayTables[i].FocusTableCell).Date.TimeOfDay;

					timeSlotHourEnd = (((TimeSlot)this.dayTables[i].FocusTableCell).Date).TimeOfDay
						.Add(new TimeSpan(0, ((Specialist)this.dayTables[i].Tags["Specialist"]).ScheduleInterval, 0));
					
					timeSlotHourMax = timeSlotHourEnd;
				}
			}
			
			for(int i = currIndex; i < this.dayTables.Length; i++)
			{
				TableCell firstInterring = GetCellByHours(this.dayTables[i], timeSlotHourMin, timeSlotHourMax);
				if(firstInterring != null)
				{
					firstInterring.Focus();
					return true;
				}
			}
			
			return false;
		}
		#endregion

		#region focusPreviousDay
		/// <summary>
		/// Mirrors focusNextDay, searching leftwards. With nothing focused, it starts from the last
		/// table.
		/// </summary>
		private bool focusPreviousDay()
		{
			if(this.dayTables == null)
				return false;

			TimeSpan timeSlotHourEnd;
			TimeSpan timeSlotHourMin = new TimeSpan(0, 0, 0);
			TimeSpan timeSlotHourMax = new TimeSpan(1, 0, 0, 0, 0);
			int currIndex = this.dayTables.Length-1;

			for(int i = this.dayTables.Length-1; i >= 0; i--)
			{
				if(this.dayTables[i].ContainsFocus)
				{
					currIndex = i-1;
					timeSlotHourMin = ((TimeSlot)this.dayTables[i].FocusTableCell).Date.TimeOfDay;

					timeSlotHourEnd = (((TimeSlot)this.dayTables[i].FocusTableCell).Date).TimeOfDay
						.Add(new TimeSpan(0, ((Specialist)this.dayTables[i].Tags["Specialist"]).ScheduleInterval, 0));
					
					timeSlotHourMax = timeSlotHourEnd;
				}
			}
			
			for(int i = currIndex; i >= 0; i--)
			{
				TableCell firstInterring = GetCellByHours(this.dayTables[i], timeSlotHourMin, timeSlotHourMax);
				if(firstInterring != null)
				{
					firstInterring.Focus();
					return true;
				}
			}
			
			return false;
		}
		#endregion
		
		#region GetCellByHours
		/// <summary>
		/// Both bounds are inclusive. When no slot starts in the window, the first slot is
		/// returned, and null only when the table has no TimeSlot.
		/// </summary>
		private TableCell GetCellByHours(Table table, TimeSpan hourMin, TimeSpan hourMax)
		{
			foreach(TimeSlot tr in table)
			{
				if(tr.Date.TimeOfDay >= hourMin && tr.Date.TimeOfDay <= hourMax)
					return tr;
			}
			
			// si on a encore pas trouvé, retourne la 1ière cellule
			foreach(TimeSlot tr in table)
			{
				return tr;
			}
		
			return null;
		}
		#endregion
		
		#endregion
		
		#region Gestionnaire d'événements
		
		#region ActivateCellChange
		/// <summary>
		/// A sender outside dayTables leaves newIndex at -1. A different previously active table is
		/// deactivated so only one column shows an active cell.
		/// </summary>
		private void ActivateCellChange(object sender, ActivateCellChangeEventArgs e)
		{
			int newIndex = -1;
			for(int i = 0; i < this.dayTables.Length; i++)
			{
				if(this.dayTables[i] == sender)
				{
					newIndex = i;
					break;
				}
			}
			
			if(newIndex != this.activeTableIndex && this.activeTableIndex != -1)
				this.dayTables[this.activeTableIndex].Deactivate();
			
			this.activeTableIndex = newIndex;
			this.selectedTimeSlot = (TimeSlot)e.NewCell;

			// envoie l'évenement de sélection d'une TimeSlot
			if(this.SelecedTimeSlotChanged != null)
				this.SelecedTimeSlotChanged(this, new EventArgs());
		}
		#endregion
		
		#region cell_KeyPress
		private void cell_KeyPress(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case System.Windows.Forms.Keys.Left:
					focusPreviousDay();
					break;
				case System.Windows.Forms.Keys.Right:
					focusNextDay();
					break;
			}
		}
		#endregion


		#region cell_DoubleClick
		/// <summary>
		/// Re-raises a cell double-click as this control's DoubleClick.
		/// </summary>
		private void cell_DoubleClick(object sender, EventArgs e)
		{
			this.OnDoubleClick(e);
		}
		#endregion

		#region checkBox1_CheckedChanged
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			setDisplayWeek(this.checkBoxSwitchMode.Checked);

			if(this.SwitchMode != null)
				this.SwitchMode(this, new EventArgs());
		}
		#endregion
		
		#region OnMouseDown
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
		}
		#endregion
		
		#region DayAgenda_Resize
		/// <summary>
		/// The agenda panel fills the height under the title and header, overlapping the header by
		/// one pixel. The checkbox sits just right of the title. Columns are resized only once
		/// tables exist.
		/// </summary>
		private void DayAgenda_Resize(object sender, System.EventArgs e)
		{
			this.panelAgenda.Height = this.Height - this.lblTitre.Height - this.panelDateHeader.Height;
			this.panelAgenda.Top = this.lblTitre.Height + this.panelDateHeader.Height - 1;
			this.panelDateHeader.Invalidate();
			this.lblTitre.Width = this.panelPrincipal.Width - this.checkBoxSwitchMode.Width;
			this.checkBoxSwitchMode.Left = this.lblTitre.Right;
			
			if(this.dayTables != null)
				setColumnSize();
		}
		#endregion
		
		#endregion
		
		#region Obsolete zone
		
		#region OnPaint
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
		}
		

		#endregion

		#region OnEnter
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter (e);
		}
		#endregion

		#region Select
		protected override void Select(bool directed, bool forward)
		{
			base.Select (directed, forward);
		}
		#endregion
		
		#endregion

		#region Dispose
		/// <summary>
		/// Disposes the components container, which owns the tooltip and both image lists.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region InitializeComponent
		/// <summary>
		/// Designer layout: the title, switch button, date header and agenda panel sit inside
		/// panelPrincipal, and the image lists load from resources.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DayAgenda));
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.checkBoxSwitchMode = new System.Windows.Forms.CheckBox();
			this.imageListSwitch = new System.Windows.Forms.ImageList(this.components);
			this.panelPrincipal = new System.Windows.Forms.Panel();
			this.panelDateHeader = new System.Windows.Forms.Panel();
			this.panelAgenda = new System.Windows.Forms.Panel();
			this.lblTitre = new Jalterio.Meltetec.Win.Utils.TableCell();
			this.imageListOver = new System.Windows.Forms.ImageList(this.components);
			this.panelPrincipal.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBoxSwitchMode
			// 
			this.checkBoxSwitchMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.checkBoxSwitchMode.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxSwitchMode.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
			this.checkBoxSwitchMode.ImageIndex = 0;
			this.checkBoxSwitchMode.ImageList = this.imageListSwitch;
			this.checkBoxSwitchMode.Location = new System.Drawing.Point(256, 0);
			this.checkBoxSwitchMode.Name = "checkBoxSwitchMode";
			this.checkBoxSwitchMode.Size = new System.Drawing.Size(24, 24);
			this.checkBoxSwitchMode.TabIndex = 6;
			this.toolTip.SetToolTip(this.checkBoxSwitchMode, "Aller en mode hebodmadaire");
			this.checkBoxSwitchMode.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// imageListSwitch
			// 
			this.imageListSwitch.ImageSize = new System.Drawing.Size(17, 17);
			this.imageListSwitch.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSwitch.ImageStream")));
			this.imageListSwitch.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panelPrincipal
			// 
			this.panelPrincipal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelPrincipal.Controls.Add(this.checkBoxSwitchMode);
			this.panelPrincipal.Controls.Add(this.panelDateHeader);
			this.panelPrincipal.Controls.Add(this.panelAgenda);
			this.panelPrincipal.Controls.Add(this.lblTitre);
			this.panelPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelPrincipal.Location = new System.Drawing.Point(0, 0);
			this.panelPrincipal.Name = "panelPrincipal";
			this.panelPrincipal.Size = new System.Drawing.Size(280, 312);
			this.panelPrincipal.TabIndex = 0;
			// 
			// panelDateHeader
			// 
			this.panelDateHeader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panelDateHeader.Location = new System.Drawing.Point(0, 23);
			this.panelDateHeader.Name = "panelDateHeader";
			this.panelDateHeader.Size = new System.Drawing.Size(280, 21);
			this.panelDateHeader.TabIndex = 5;
			// 
			// panelAgenda
			// 
			this.panelAgenda.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panelAgenda.Location = new System.Drawing.Point(0, 47);
			this.panelAgenda.Name = "panelAgenda";
			this.panelAgenda.Size = new System.Drawing.Size(280, 264);
			this.panelAgenda.TabIndex = 4;
			// 
			// lblTitre
			// 
			this.lblTitre.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblTitre.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
			this.lblTitre.CanReceiveFocus = false;
			this.lblTitre.CellCoordinate = new System.Drawing.Point(0, 0);
			this.lblTitre.ColSpan = 1;
			this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitre.Location = new System.Drawing.Point(0, -1);
			this.lblTitre.Name = "lblTitre";
			this.lblTitre.ParentRow = null;
			this.lblTitre.Resizable = false;
			this.lblTitre.RowSpan = 1;
			this.lblTitre.Size = new System.Drawing.Size(256, 24);
			this.lblTitre.TabIndex = 3;
			this.lblTitre.Text = "Emploi du temps";
			this.lblTitre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTitre.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			// 
			// imageListOver
			// 
			this.imageListOver.ImageSize = new System.Drawing.Size(15, 15);
			this.imageListOver.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListOver.ImageStream")));
			this.imageListOver.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// DayAgenda
			// 
			this.Controls.Add(this.panelPrincipal);
			this.Name = "DayAgenda";
			this.Size = new System.Drawing.Size(280, 312);
			this.Resize += new System.EventHandler(this.DayAgenda_Resize);
			this.panelPrincipal.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
