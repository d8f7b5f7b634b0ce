/*
 * Lays out caller-supplied TableCell controls as a grid inside a user control. There is an
 * optional header panel above a scrolling body panel, and cells can span rows and columns. The
 * caller adds rows through AddRow and then calls GenerateTable once, which fixes each cell's
 * position and size and hooks its focus, activation and tooltip events. After that, Table_Resize
 * stretches only the cells marked Resizable, and Up/Down keys move focus between focusable cells.
 * Activation events update the shared focus/activate cell and row fields and notify
 * ActivateCellChange subscribers with the old and new cell.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Jalterio.Meltetec.Win.Utils {
	public class Table : System.Windows.Forms.UserControl,System.Collections.IEnumerable{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// When true, focus and activation apply to whole rows; navigation then moves row by row.
		/// </summary>
		private bool fullRowSelect=false;
		/// <summary>
		/// Body client width at the last layout, so Table_Resize can work out how much the width
		/// changed since then.
		/// </summary>
		private int actualWidth;
		private ArrayList rows=new ArrayList();
		/// <summary>
		/// Per-column widths as given; a negative entry marks the column that absorbs free space,
		/// and its absolute value is that column's minimum width.
		/// </summary>
		private int[] columnWidths;
		private int rowHeight;
		private TableCell focusTableCell=null;
		private TableCell activateTableCell=null;
		private TableRow focusTableRow=null;
		private TableRow activateTableRow=null;
		private TableRow header=null;
		private ActivateCellChangeEventHandler m = null;
		public event ActivateCellChangeEventHandler ActivateCellChange
		{
			// Synchronized accessors lock on the Table instance while combining or removing
			// handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m = (ActivateCellChangeEventHandler)Delegate.Combine(m, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m = (ActivateCellChangeEventHandler)Delegate.Remove(m, value);
			}
		}
		public TableRow Header
		{
			get
			{
				// The header is created on first read, so reading Header alone gives GenerateTable
				// a row to fill.
				if(header==null)
				{
					header=new TableRow();
					header.ParentTable=this;
				}
				return header;
			}
			set
			{
				if(value!=null)
				{
					value.ParentTable=this;
				}
				header=value;
			}
		}
		private Panel bodyPanel=new Panel();
		public Point RealAutoScrollPostion
		{
			get
			{
				return this.bodyPanel.AutoScrollPosition;
			}
			set
			{
				this.bodyPanel.AutoScrollPosition=value;
			}
		}

		public int RealHeight
		{
			// Counts plain rows only; the header and row spans are not added.
			get{return this.rowHeight*rows.Count;}
		}

		public bool FullRowSelect
		{
			get
			{
				return this.fullRowSelect;
			}
			set
			{
				this.fullRowSelect=value;
			}
		}
		private Hashtable tags=new Hashtable();
		public Hashtable Tags
		{
			get
			{
				return this.tags;
			}
		}
		private Panel headerPanel;
		private ToolTip toolTip;
		private bool cancelActivate;
		public bool CancelActivate
		{
			get{return this.cancelActivate;}
			set{this.cancelActivate=value;}
		}
		public TableCell FocusTableCell
		{
			get{return focusTableCell;}
		}
	
		public Table(int[] columnWidths, int rowHeight) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.columnWidths=columnWidths;
			this.rowHeight=rowHeight;
			this.Resize += new EventHandler(this.Table_Resize);
		}
		public TableRow ActivateTableRow
		{
			get{return activateTableRow;}
		}
		public TableRow FocusedTableRow
		{
			get{return focusTableRow;}
		}
		public ArrayList Rows
		{
			// A read-only wrapper; rows must be added through AddRow so ParentTable is set.
			get{return ArrayList.ReadOnly(rows);}
		}
		public int AddRow(TableRow row)
		{
			row.ParentTable=this;
			// Returns the new row's index, which later becomes its CellCoordinate.Y.
			return rows.Add(row);
		}
		public int AddRow(TableCell cell)
		{
			TableRow row=new TableRow();
			row.AddCell(cell);
			row.ParentTable=this;
			return rows.Add(row);
		}
		public void GenerateTable()
		{
			this.SuspendLayout();
			bodyPanel.Width=this.ClientRectangle.Width;
			this.Controls.Add(this.bodyPanel);
			actualWidth=this.bodyPanel.ClientRectangle.Width;
			
			// Column widths are worked out on a copy, so the negative marker in columnWidths stays
			// for Table_Resize.
			int[] realColumnWidths=(int[])columnWidths.Clone();
			int widthCalculated=0;
			int indexItemRectWidthEqual=-1;
			int i=0;
			for(;i<realColumnWidths.Length;i++)
			{
				if(columnWidths[i]>-1)
				{
					widthCalculated+=columnWidths[i];
				}
				else
				{
					// If several columns are negative, the last one becomes the flexible column.
					indexItemRectWidthEqual=i;
				}
			}
			int availableWidth;
			if(indexItemRectWidthEqual!=-1)
			{
				availableWidth=this.bodyPanel.ClientRectangle.Width-widthCalculated;
				// The flexible column gets the leftover width but never less than its minimum,
				// e.g. widths {50,-100,30} at client width 300: 80 is fixed, 220 is free, and 220
				// is at least 100, so the result is {50,220,30}.
				if(availableWidth<System.Math.Abs(realColumnWidths[indexItemRectWidthEqual]))
				{
					realColumnWidths[indexItemRectWidthEqual]=System.Math.Abs(realColumnWidths[indexItemRectWidthEqual]);
				}
				else
				{
					realColumnWidths[indexItemRectWidthEqual]=availableWidth;
				}
			}
			// Running left edges of the columns; for {50,220,30} this gives {0,50,270}.
			int[] columnTops=(int[])realColumnWidths.Clone();
			columnTops[0]=0;
			for(i=1;i<columnTops.Length;i++)
			{
				columnTops[i]=realColumnWidths[i-1]+columnTops[i-1];
			}
			int columnIndex=0;
			Hashtable rowSpanningControls=new Hashtable();
			Control.ControlCollection panelControls=this.bodyPanel.Controls;
			if(header!=null && header.Count()>0)
			{
				headerPanel=new Panel();
				// The body is placed under the header and loses its height.
				headerPanel.Height=header.Height;
				headerPanel.Location=new Point(0,0);
				this.Controls.Add(headerPanel);
				this.bodyPanel.Height=this.ClientRectangle.Height-headerPanel.Height;
				headerPanel.Width=0;
				for(int m=0;m<header.Count();m++)
				{
					TableCell headerCell=(TableCell)header.GetCell(m);
					
					headerCell.Left=columnTops[columnIndex];
					headerCell.Top=0;
					headerCell.Height=header.Height;
					headerCell.Width=0;
					for(int l=0;l<headerCell.ColSpan;l++)
					{
						if(columnIndex==indexItemRectWidthEqual)
						{
							headerCell.Resizable=true;
						}
						headerCell.Width+=realColumnWidths[columnIndex];
						// The header panel is as wide as the columns its cells span.
						headerPanel.Width+=realColumnWidths[columnIndex];
						columnIndex++;
					}
					headerCell.CellCoordinate=new Point(m,-1);
					headerPanel.Controls.Add(headerCell);
				}
				//Before autoscrll property 
				bodyPanel.Location=new Point(0,header.Height);
				this.bodyPanel.AutoScroll=true;
				// The first body cell moves whenever the body scrolls, so its Move event keeps the
				// header aligned horizontally (see Table_Move).
				if(rows.Count>0 && ((TableRow)rows[0]).Count()>0)
				{
					((TableRow)rows[0]).GetCell(0).Move+=new System.EventHandler(this.Table_Move);
				}
			}
			else
			{
				bodyPanel.Location=new Point(0,0);
				this.bodyPanel.Height=this.Height;
				this.bodyPanel.AutoScroll=true;
			}
			// Only the first cell placed gets TabStop, and only if the table itself is a tab stop.
			bool isFirstFocus=this.TabStop;
			int index;
			for(index=0;index<rows.Count;index++)
			{
				columnIndex=0;
				int rowIndex;
				for(rowIndex=0;rowIndex<((TableRow)rows[index]).Count();rowIndex++)
				{
					TableCell cellToAdd=((TableRow)rows[index]).GetCell(rowIndex);
					// Columns held by a row-spanning cell from a row above are skipped. Each skip
					// uses up one row of that span, e.g. RowSpan 3 stores 2, and the entry is
					// removed once it reaches 0.
					while(rowSpanningControls.Contains(columnIndex))
					{
						rowSpanningControls[columnIndex]=((int)rowSpanningControls[columnIndex])-1;
						if(((int)rowSpanningControls[columnIndex])==0)
						{
							rowSpanningControls.Remove(columnIndex);
						}
						columnIndex++;
					}
					if(cellToAdd.RowSpan>1)
					{
						rowSpanningControls[columnIndex]=cellToAdd.RowSpan-1;
					}
					cellToAdd.Left=columnTops[columnIndex];
					cellToAdd.Top=index*rowHeight;
					cellToAdd.Height=rowHeight*cellToAdd.RowSpan;
					cellToAdd.Width=0;
					for(int colSpanValue=0;colSpanValue<cellToAdd.ColSpan;colSpanValue++)
					{
						if(columnIndex==indexItemRectWidthEqual)
						{
							cellToAdd.Resizable=true;
						}
						cellToAdd.Width+=realColumnWidths[columnIndex];
						columnIndex++;
					}
					if(isFirstFocus)
					{
						cellToAdd.TabStop=true;
						isFirstFocus=false;
					}
					// X is the cell's position in its row's list, not its grid column, and Y is
					// the row index; header cells use Y = -1.
					cellToAdd.CellCoordinate=new Point(rowIndex,index);
					cellToAdd.ActivateBegin+=new System.EventHandler(this.cellToAdd_ActivateBegin);
					cellToAdd.Enter+=new System.EventHandler(this.cellToAdd_Enter);
					cellToAdd.MouseEnter+=new System.EventHandler(this.cellToAdd_MouseEnter);
					panelControls.Add(cellToAdd);
				}
			}
			this.ResumeLayout();
			System.GC.Collect();
			System.Windows.Forms.Application.DoEvents();
		}
		/// <summary>
		/// Looks forward from the focused cell for the next cell with CanReceiveFocus and focuses
		/// it. It returns false and leaves focus unchanged if none is found.
		/// </summary>
		private bool nextFocus()
		{
			Point focusCoor=new Point(0,0);
			if(focusTableCell!=null)
			{
				focusCoor=focusTableCell.CellCoordinate;
			}
			int columnIndex;
			if(fullRowSelect && focusTableCell!=null)
			{
				// Starting past the last cell skips the rest of the current row, so full-row mode
				// jumps to the next row.
				columnIndex=focusTableCell.ParentRow.Count();
			}
			else
			{
				columnIndex=focusCoor.X+1;
			}
			for(int coorY=focusCoor.Y;coorY<rows.Count;coorY++)
			{
				TableRow tableRow=(TableRow)rows[coorY];
				for(int coorX=columnIndex;coorX<tableRow.Count();coorX++)
				{
					TableCell realCell=tableRow.GetCell(coorX);
					if(realCell.CanReceiveFocus)
					{
						focusTableCell=realCell;
						focusTableCell.Focus();
						return true;
					}
				}
				columnIndex=0;
			}
			return false;
		}
		private bool previousFocus()
		{
			Point focusCoor=new Point(0,0);
			if(focusTableCell!=null)
			{
				focusCoor=focusTableCell.CellCoordinate;
			}
			int columnIndex;
			int coorY;
			// In full-row mode the search starts one row up from cell 0, so only the first cell of
			// each earlier row is checked.
			if(fullRowSelect)
			{
				columnIndex=0;
				coorY=focusCoor.Y-1;
			}
			else
			{
				columnIndex=focusCoor.X-1;
				coorY=focusCoor.Y;
			}
			for(int rowIndex=coorY;rowIndex>-1;rowIndex--)
			{
				if(rowIndex<focusCoor.Y && !fullRowSelect)
				{
					// Rows above the current one are searched from their last cell.
					columnIndex=((TableRow)rows[rowIndex]).Count()-1;
				}
				for(int columnIndexPrevioues=columnIndex;columnIndexPrevioues>-1;columnIndexPrevioues--)
				{
					TableCell realCell=((TableRow)rows[rowIndex]).GetCell(columnIndexPrevioues);
					if(realCell.CanReceiveFocus)
					{
						focusTableCell=realCell;
						focusTableCell.Focus();
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Moves focus forward or back. In full-row mode it also focuses the new cell's row and
		/// clears focus on the old row, which relies on focusTableCell being set after the search.
		/// </summary>
		public bool SetFocus(bool forward)
		{
			TableCell oldTableCell=focusTableCell;
			bool isFocused;
			if(forward)
			{
				isFocused=nextFocus();
			}
			else
			{
				isFocused=previousFocus();
			}
			if(fullRowSelect)
			{
				focusTableRow=(TableRow)rows[focusTableCell.CellCoordinate.Y];
				focusTableRow.Focus();
				if(oldTableCell!=null && oldTableCell!=focusTableCell)
				{
					oldTableCell.ParentRow.UnDoFocus();
				}
			}
			return isFocused;
		}
         
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.toolTip=new ToolTip(components);
			this.Name="Table";
		}
		#endregion
		/// <summary>
		/// Ends the current activation, including the whole row in full-row mode.
		/// </summary>
		public void Deactivate()
		{
			if(activateTableCell!=null)
			{
				if(fullRowSelect)
				{
					activateTableCell.ParentRow.DeActivate();
				}
				activateTableCell.DeActivate();
			}
		}
		public void DeactivateActivateRow()
		{
			if(this.ActivateTableRow!=null)
			{
				activateTableRow.DeActivate();
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if(this.focusTableCell!=null)
			{
				// Up/Down are consumed once a cell has focus, even when no further cell can take
				// it.
				if(keyData==System.Windows.Forms.Keys.Down)
				{
					SetFocus(true);
					return true;
				}
				else if(keyData==System.Windows.Forms.Keys.Up)
				{
					SetFocus(false);
					return true;
				}
			}
			return base.ProcessDialogKey(keyData);
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
		}

		private void Table_Resize(object sender, EventArgs e)
		{
			this.bodyPanel.Width=this.Width;
			if(header!=null && header.Count()>0 && headerPanel!=null)
			{
				this.bodyPanel.Height=this.ClientRectangle.Height-headerPanel.Height;
			}
			else
			{
				this.bodyPanel.Height=this.ClientRectangle.Height;
			}
			// Resizing works from the change in body width since the last layout, tracked through
			// actualWidth.
			int widthDelta=this.bodyPanel.ClientRectangle.Width-actualWidth;
			int widthCalculated=0;
			for(int a=0;a<columnWidths.Length;a++)
			{
				widthCalculated+=Math.Abs(columnWidths[a]);
			}

			// Free space is the width beyond the sum of the absolute column widths, floored at 0.
			// With {50,-100,30} the sum is 180: width 300 leaves 120, width 400 leaves 220, so
			// deltaResize is 100.
			int actualCalculatedWidth=actualWidth-widthCalculated;
			if(actualCalculatedWidth<0)
			{
				actualCalculatedWidth=0;
			}
			int newCalculatedWidth=this.bodyPanel.ClientRectangle.Width-widthCalculated;
			if(newCalculatedWidth<0)
			{
				newCalculatedWidth=0;
			}
			int deltaResize=newCalculatedWidth-actualCalculatedWidth;
			if(header!=null && header.Count()>0 && headerPanel!=null)
			{
				headerPanel.Width+=widthDelta;
				int controlDelta=0;
				for(int i=0;i<header.Count();i++)
				{
					TableCell headerCell=((TableCell)header.GetCell(i));
					if(headerCell.Resizable)
					{
						// Resizable cells grow by the delta, and cells after them in the row shift
						// right by the total grown so far. With the example above, the flexible
						// cell goes from 220 to 320 and the last cell's Left goes from 270 to 370.
						headerCell.Width+=deltaResize;
						controlDelta+=deltaResize;
					}
					else
					{
						headerCell.Left+=controlDelta;
					}
				}
			}
			for(int seletRowIndex=0;seletRowIndex<rows.Count;seletRowIndex++)
			{
				int deltaCeldas=0;
				TableRow tableRow=(TableRow)rows[seletRowIndex];
				for(int seletColumnIndex=0;seletColumnIndex<tableRow.Count();seletColumnIndex++)
				{
					TableCell cellToAdd=tableRow.GetCell(seletColumnIndex);
					if(cellToAdd.Resizable)
					{
						cellToAdd.Width+=deltaResize;
						deltaCeldas+=deltaResize;
					}
					else
					{
						cellToAdd.Left+=deltaCeldas;
					}
				}
			}
			// Saved so the next resize is measured from this width.
			actualWidth=this.bodyPanel.ClientRectangle.Width;
		}
		private void resize(int resize)
		{

		}
		/// <summary>
		/// Tracks the focused cell. In full-row mode a change of cell also moves row focus and
		/// clears focus on the previous row.
		/// </summary>
		private void cellToAdd_Enter(object sender, EventArgs e)
		{
			TableCell oldFocus=focusTableCell;
			focusTableCell=(TableCell)sender;
			if(fullRowSelect && oldFocus!=focusTableCell)
			{
				focusTableRow=(TableRow)rows[focusTableCell.CellCoordinate.Y];
				focusTableRow.Focus();
				if(oldFocus!=null)
				{
					oldFocus.ParentRow.UnDoFocus();
				}
			}
		}
		/// <summary>
		/// Runs when a cell starts activating. If CancelActivate is set, the cell is deactivated
		/// with false and no event is raised. Otherwise the previously active cell or row is
		/// deactivated, the new one is recorded, and subscribers get the old and new cell.
		/// </summary>
		private void cellToAdd_ActivateBegin(object sender, EventArgs e)
		{
			if(this.cancelActivate)
			{
				((TableCell)sender).DeActivate(false);
				return;
			}
			TableCell oldTableCell=activateTableCell;
			// In full-row mode the whole row is activated, and the cell is tracked as well.
			if(fullRowSelect)
			{
				if(activateTableRow!=null)
				{
					// In full-row mode the previous row is deactivated even when the same row is
					// activated again.
					activateTableRow.DeActivate();
				}
				activateTableRow=(TableRow)rows[((TableCell)sender).CellCoordinate.Y];
				activateTableRow.Activate();
				activateTableCell=(TableCell)sender;
			}
			else
			{
				if(activateTableCell!=null && activateTableCell!=(TableCell)sender)
				{
					activateTableCell.DeActivate();
				}
				activateTableCell=(TableCell)sender;
			}
			if (m!= null)
			{
				m(this,new ActivateCellChangeEventArgs(oldTableCell,activateTableCell));
			}
		}
		private void Table_Move(object sender, EventArgs e)
		{
			// AutoScrollPosition.X is zero or negative while scrolled, so the header slides left
			// in step with the body.
			this.headerPanel.Left=this.bodyPanel.AutoScrollPosition.X;
			System.Windows.Forms.Application.DoEvents();
			this.headerPanel.Invalidate();
		}
		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			// The enumerator reads the live row list, so rows added during enumeration are
			// visited.
			return new CellEnumerator(this.rows);
		}

		#endregion

		private void cellToAdd_MouseEnter(object sender, EventArgs e)
		{
			// Clearing first keeps only the hovered cell's tooltip registered.
			this.toolTip.RemoveAll();
			this.toolTip.SetToolTip((Control)sender,((TableCell)sender).ToolTip);
		}
	}
	/// <summary>
	/// Walks every cell row by row in list order, skipping empty rows. Current is valid only after
	/// MoveNext has returned true.
	/// </summary>
	public class CellEnumerator:IEnumerator
	{
		ArrayList tableRows;
		int currentCell=-1;
		int currentRow=0;
		public CellEnumerator(ArrayList tableRows)
		{
			this.tableRows=tableRows;
		}

		#region IEnumerator Members

		public void Reset()
		{
			currentCell=-1;
			currentRow=0;
		}

		public object Current
		{
			get
			{
				return ((TableRow)tableRows[currentRow]).GetCell(currentCell);
			}
		}

		/// <summary>
		/// Example: rows of 2, 0 and 1 cells yield (0,0), (0,1), (2,0), and then MoveNext returns
		/// false once currentRow reaches the row count.
		/// </summary>
		public bool MoveNext()
		{
			while(true)
			{
				currentCell++;
				if(this.currentRow==tableRows.Count)
				{
					return false;
				}
				if(currentCell!=((TableRow)tableRows[currentRow]).Count())
				{
					break;
				}
				currentCell=-1;
				currentRow++;
			}
			return true;
		}

		#endregion
	}
	/// <summary>
	/// OldCell is null when nothing was active before; NewCell is the cell now active.
	/// </summary>
	public class ActivateCellChangeEventArgs : System.EventArgs
	{
		private TableCell oldCell;
		private TableCell newCell;
		public ActivateCellChangeEventArgs(TableCell oldCell,TableCell newCell)
		{
			this.oldCell=oldCell;
			this.newCell=newCell;
		}
		public TableCell OldCell
		{
			get{return oldCell;}
		}
		public TableCell NewCell
		{
			get{return newCell;}
		}
	}
}
