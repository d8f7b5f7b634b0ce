/*
 * Groups TableCell controls into one row of a Table and derives the row's geometry from them.
 * Height, Top and Bottom are the largest cell values, Width is the sum of cell widths, and Left
 * and Right come from the first and last cells. For cells at left 0 and 80 with widths 80 and 120,
 * tops 40 and heights 20 and 25, Rectangle is (0, 40, 200, 25). Activation and focus fan out to
 * the cells, while the parent Table records which row is active or focused.
 */
using System.Collections;
using System.Drawing;

namespace Jalterio.Meltetec.Win.Utils
{
	public class TableRow
	{
		private Table parent;
		private ArrayList cells = new ArrayList();
		private object tag;
		private Color verticalGradientColor;

		public TableRow()
		{
		}

		public Color VerticalGradientColor
		{
			get{return this.verticalGradientColor;}
			set{this.verticalGradientColor = value;}
		}

		/// <summary>
		/// Sets the cell's back-reference, which its painting uses for the gradient and the
		/// full-row focus outline. Returns the cell's list index.
		/// </summary>
		public int AddCell(TableCell cell)
		{
			cell.ParentRow = this;
			return cells.Add(cell);
		}

		public TableCell GetCell(int index)
		{
			return (TableCell)cells[index];
		}

		public int Count()
		{
			return cells.Count;
		}

		/// <summary>
		/// The cells leave the list, but each one keeps its ParentRow pointing here.
		/// </summary>
		public void Clear()
		{
			cells.Clear();
		}

		public int Height
		{
			get
			{
				int max = 0;
				for(int i = 0; i < this.cells.Count; i++)
				{
					if(((TableCell)this.cells[i]).Height > max)
					{
						max = ((TableCell)this.cells[i]).Height;
					}
				}
				return max;
			}
			// Gives every cell the same height; an empty row ignores the value.
			set
			{
				for(int i = 0; i < this.cells.Count; i++)
				{
					((TableCell)this.cells[i]).Height = value;
				}
			}
		}

		public int Width
		{
			get
			{
				int total = 0;
				for(int i = 0; i < this.cells.Count; i++)
				{
					total += ((TableCell)this.cells[i]).Width;
				}
				return total;
			}
		}

		public int Top
		{
			get
			{
				int max = 0;
				for(int i = 0; i < this.cells.Count; i++)
				{
					if(((TableCell)this.cells[i]).Top > max)
					{
						max = ((TableCell)this.cells[i]).Top;
					}
				}
				return max;
			}
		}

		public int Bottom
		{
			get
			{
				int max = 0;
				for(int i = 0; i < this.cells.Count; i++)
				{
					if(((TableCell)this.cells[i]).Bottom > max)
					{
						max = ((TableCell)this.cells[i]).Bottom;
					}
				}
				return max;
			}
		}

		public int Left
		{
			get
			{
				if(this.cells.Count > 0)
				{
					return ((TableCell)this.cells[0]).Left;
				}
				else
				{
					return 0;
				}
			}
		}

		public int Right
		{
			get
			{
				if(this.cells.Count > 0)
				{
					return ((TableCell)this.cells[this.cells.Count - 1]).Right;
				}
				else
				{
					return 0;
				}
			}
		}

		public Size Size
		{
			get{return new Size(this.Width, this.Height);}
		}

		public Point Location
		{
			get
			{
				return new Point(this.Left, this.Top);
			}
		}

		public Rectangle Rectangle
		{
			get
			{
				return new Rectangle(this.Location, this.Size);
			}
		}

		/// <summary>
		/// Needs ParentTable to be set, unlike Focused below, which returns false without a parent.
		/// </summary>
		public bool Activated
		{
			get
			{
				return(this.parent.ActivateTableRow == this);
			}
		}

		public bool Focused
		{
			get
			{
				if(this.parent == null)
				{
					return false;
				}
				else
				{
					return (this.parent.FocusedTableRow == this);
				}
			}
		}

		public object Tag
		{
			get{return this.tag;}
			set{this.tag = value;}
		}

		public Table ParentTable
		{
			get{return this.parent;}
			set{this.parent = value;}
		}

		/// <summary>
		/// Passes false so the cells update their look without raising ActivateBegin.
		/// </summary>
		public void Activate()
		{
			for(int i = 0; i < this.cells.Count; i++)
			{
				((TableCell)this.cells[i]).Activate(false);
			}
		}

		public void DeActivate()
		{
			for(int i = 0; i < this.cells.Count; i++)
			{
				((TableCell)this.cells[i]).DeActivate(false);
			}
		}

		/// <summary>
		/// Focus state lives in the parent table's FocusedTableRow; invalidating makes each cell
		/// repaint and read that value when it paints, drawing or dropping the dashed row outline.
		/// </summary>
		public void Focus()
		{
			foreach(TableCell cell in cells)
			{
				cell.Invalidate();
			}
		}

		public void UnDoFocus()
		{
			foreach(TableCell cell in cells)
			{
				cell.Invalidate();
			}
		}

		/// <summary>
		/// The new font sets only Italic, so a bold or underlined cell loses those styles;
		/// UnCutCells likewise sets Regular.
		/// </summary>
		public void CutCells()
		{
			foreach(TableCell cell in cells)
			{
				cell.Font = new Font(cell.Font.FontFamily,cell.Font.Size, FontStyle.Italic);
			}
		}
		public void UnCutCells()
		{
			foreach(TableCell cell in cells)
			{
				cell.Font = new Font(cell.Font.FontFamily,cell.Font.Size, FontStyle.Regular);
			}
		}
	}
}
