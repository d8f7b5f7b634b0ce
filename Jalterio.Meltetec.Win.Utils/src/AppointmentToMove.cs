/*
 * Shows the appointments waiting to be moved as a table that the user can browse and select, and
 * lets a caller mark one as cut. InitializeAppointments fetches the list from AppointmentManager
 * and rebuilds the whole table, keeping the scroll position and any cut row. Activating a row
 * stores its Appointment as SelectedAppointment, then raises AppointmentClick. Cut and UnCut
 * toggle the cut look on the active row and remember that row in cutRow, so a rebuild can restore
 * it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Jalterio.Meltetec.BusinessRules;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Summary description for AppointmentToMove.
	/// </summary>
	public class AppointmentToMove : System.Windows.Forms.UserControl
	{
		//Datos que utiliza el control.
		ArrayList appointmentsToMove;
		/// <summary>
		/// Rebuilt from scratch by each InitializeAppointments call; the Tag of each data row holds
		/// its Appointment.
		/// </summary>
		Table table;
		/// <summary>
		/// Row whose cells are shown as cut; it is kept across rebuilds and moved to the matching
		/// new row, and it is null when nothing is cut.
		/// </summary>
		TableRow cutRow = null;
		/// <summary>
		/// Set by table_ActivateCellChange and cleared by a rebuild or by DeSelectAppointments.
		/// </summary>
		Appointment selectedAppointment;

		//Eventos
		public event System.EventHandler AppointmentClick;

		//Propiedades
		public Appointment SelectedAppointment
		{
			get { return selectedAppointment; }
		}
		public ArrayList AppointmentsToMove
		{
			get { return appointmentsToMove; } 
		}
			
		//Metodos
		public void DeSelectAppointments()
		{
			table.DeactivateActivateRow();
			selectedAppointment = null;
		}
		
		public Appointment Cut()
		{
			// Expects an active row; the value returned is the appointment recorded at the last
			// row activation, not one read again from the row.
			cutRow = table.ActivateTableRow;
			cutRow.CutCells();
			return selectedAppointment;
		}
		
		public void UnCut()
		{
			if (cutRow != null)
			{
				cutRow.UnCutCells();
			}
			// Cleared so a later rebuild does not cut again a row whose appointment has the same
			// key.
			cutRow = null;
		}

		//Se encarga de darle el focus a la celda que le corresponde
		public void SelectFocusCell()
		{
			if (null != table.FocusTableCell)
			{
				table.FocusTableCell.Activate(true);
			}
		}
		
		public void InitializeAppointments()
		{
			// Each call drops the previous table and builds a new one from a fresh list.
			appointmentsToMove = AppointmentManager.GetAppointmentToMove();
			this.SuspendLayout();
			
			Point realAutoScrollPosition = new Point(0,0);
			if (null != table)
			{
				table.CancelActivate = true;
				// The old table's scroll position is read before Controls.Clear, so the rebuilt
				// table can return to it.
				realAutoScrollPosition = table.RealAutoScrollPostion;
			}
			
			this.selectedAppointment = null;
			this.Controls.Clear();
			//Cols 
			int[] cols = new int[]{175,90,90,150,85,50,-100};
			
			//Crear la tabla
			table = new Table(cols, 20);			
            table.TabStop = true;
			// Activation changes on the new table drive SelectedAppointment and AppointmentClick.
			table.ActivateCellChange += new ActivateCellChangeEventHandler(table_ActivateCellChange);
			TableCell tableCell;
			
			//Crear la cabecera
			tableCell = this.newHeaderCell() ;
            // Captions come from dic, which the constructor loads before the first call to this
            // method.
            tableCell.Text = (string)dic.Definitions["Client"];
			table.Header.AddCell(tableCell);
			tableCell = this.newHeaderCell() ;
            tableCell.Text = (string)dic.Definitions["BirthDate"];
            table.Header.AddCell(tableCell);
			tableCell = this.newHeaderCell() ;
            tableCell.Text = (string)dic.Definitions["PhoneNumber"];
            table.Header.AddCell(tableCell);
			tableCell = this.newHeaderCell() ;
            tableCell.Text = (string)dic.Definitions["AppType"];
            table.Header.AddCell(tableCell);
			tableCell = this.newHeaderCell() ;
            tableCell.Text = (string)dic.Definitions["Date"];
            table.Header.AddCell(tableCell);
			tableCell = this.newHeaderCell() ;
            tableCell.Text = (string)dic.Definitions["Hour"];
            table.Header.AddCell(tableCell);
			tableCell = this.newHeaderCell() ;
            tableCell.Text = (string)dic.Definitions["Specialist"];
			table.Header.AddCell(tableCell);
			
			//Colores de segmento para las filas
			bool firstRowColor = true;
			//Crear las filas con los datos
			foreach(Appointment appointmentToMove in appointmentsToMove)
			{
				TableRow tableRow = new TableRow();
				tableRow.Tag = appointmentToMove;
                // A row with a non-empty Description shows it in one cell spanning the three
                // client columns. Every row still covers seven columns: a description row has 1 +
                // 4 cells covering 3 + 4 columns.
                if (appointmentToMove.Description == "")
                {
                    tableCell = newTableCell(firstRowColor);
                    tableCell.Text = appointmentToMove.Client.FullName;
                    tableRow.AddCell(tableCell);
                    tableCell = newTableCell(firstRowColor);
                    // Left blank when the birth date prints as 0001-01-01, the default DateTime
                    // value.
                    tableCell.Text = appointmentToMove.Client.BirthDate.ToShortDateString() != "0001-01-01" ? appointmentToMove.Client.BirthDate.ToShortDateString() : "";
                    tableRow.AddCell(tableCell);
                    tableCell = newTableCell(firstRowColor);
                    tableCell.Text = DataFormating.ReArrangeTelephone(appointmentToMove.Client.HomePhone, ((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode, appointmentToMove.Client.Country);
                    tableRow.AddCell(tableCell);
                }
                else
                {
                    tableCell = newTableCell(firstRowColor);
                    tableCell.Text = appointmentToMove.Description;
                    tableCell.ColSpan = 3;
                    tableRow.AddCell(tableCell);
                }
                tableCell = newTableCell(firstRowColor);
                tableCell.Text = appointmentToMove.CodeTypeAppointment.Description;
                tableRow.AddCell(tableCell);
                tableCell = newTableCell(firstRowColor);
                tableCell.Text = appointmentToMove.DateTimeAppointment.ToShortDateString();
                tableRow.AddCell(tableCell);
                tableCell = newTableCell(firstRowColor);
                tableCell.Text = appointmentToMove.DateTimeAppointment.ToShortTimeString();
                tableRow.AddCell(tableCell);
                tableCell = newTableCell(firstRowColor);
                tableCell.Text = appointmentToMove.Specialist.FullName;
                tableRow.AddCell(tableCell);

				//Ya estaba cortado.
				if (null != cutRow && appointmentToMove.HasSameKey((Appointment)cutRow.Tag))
				{
					// The appointment has the same key as the previously cut one, so this new row
					// takes over the cut look and becomes cutRow.
					tableRow.CutCells();
					cutRow = tableRow;
				}
				table.AddRow(tableRow);				
				// Flips after each row, so the background alternates between the two colors chosen
				// in newTableCell.
				firstRowColor = !firstRowColor;
			}
			
			//Seteo General
			table.Header.VerticalGradientColor = Color.FromArgb(192, 194, 194);
			table.FullRowSelect = true;
		
			//Genero la tabla
			table.Dock = DockStyle.Fill;
			table.GenerateTable();
			this.Controls.Add(table);
			// Restores the saved position as non-negative coordinates; on the first call it is
			// (0,0).
			table.RealAutoScrollPostion = new Point(Math.Abs(realAutoScrollPosition.X), Math.Abs(realAutoScrollPosition.Y));
			this.ResumeLayout(true);
		}
		
		/// <summary>
		/// Builds a data cell; firsColor picks one of the two row backgrounds, and every cell
		/// shares the same activated color and bottom border.
		/// </summary>
		private TableCell newTableCell(bool firsColor)
		{
			TableCell tableCell = new TableCell();
			// Keys pressed in any cell are passed on through cell_KeyPress as this control's
			// KeyPress.
			tableCell.KeyPress += new System.Windows.Forms.KeyEventHandler(this.cell_KeyPress);
			tableCell.TextAlign = ContentAlignment.MiddleLeft;
			tableCell.Trimming = StringTrimming.EllipsisCharacter;
			tableCell.CanReceiveFocus = true;
			tableCell.NormalAppearance.Borders = new Borders(new Border(Color.Gray), BorderSides.Bottom);
			tableCell.CanReceiveFocus = true;
			if (firsColor)
			{
				tableCell.NormalAppearance.BackColor = Color.White;
			}
			else
			{
				tableCell.NormalAppearance.BackColor = Color.FromArgb(250, 244, 202);
			}
			tableCell.AppearanceActivate.BackColor = Color.FromArgb(221, 105, 2);
			return tableCell;
		}
		
		private TableCell newHeaderCell()
		{
			TableCell tableCell = new TableCell();
			tableCell.Trimming=System.Drawing.StringTrimming.EllipsisCharacter;
			tableCell.TextAlign = ContentAlignment.MiddleCenter;
			tableCell.NormalAppearance.Borders = new Borders(new Border(Color.Black), BorderSides.Top, default(BorderSides), BorderSides.Bottom);
			tableCell.Height=20;
			tableCell.NormalAppearance.BackColor=Color.FromArgb(223, 223, 223);
			tableCell.BackColor=Color.FromArgb(223, 223, 223);
			return tableCell;
		}
		
		private System.ComponentModel.Container components = null;

		public AppointmentToMove()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
				//Inicializar el diccionario.
				dic = new TextDictionary(this.GetType().FullName);
				// The dictionary must be loaded before InitializeAppointments, which reads the
				// header captions from it.
				dic.LoadFromFile();
                InitializeAppointments();
			}
			catch
			{
			}
		}

		private void InitializeComponent()
		{
			// 
			// AppointmentToMove
			// 
			this.Name = "AppointmentToMove";
			this.Size = new System.Drawing.Size(600, 296);

		}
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
		
		private void table_ActivateCellChange(object sender, ActivateCellChangeEventArgs e)
		{
			// Stored before AppointmentClick is raised, so handlers can read SelectedAppointment.
			selectedAppointment = (Appointment)table.ActivateTableRow.Tag;
			if (null != this.AppointmentClick)
			{
				this.AppointmentClick(this, new EventArgs());
			}									
		}

		//Evento para cuando se apreta la tecla en la table cell.
		private void cell_KeyPress(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//Invocar al evento de la grilla.
			this.OnKeyPress(new KeyPressEventArgs((char)(int)e.KeyCode));
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			// Base painting runs only outside design mode.
			if (!base.DesignMode)
			{
				base.OnPaint(e);
			}
		}

		private TextDictionary dic;
	}
}
