/*
 * Prints appointment rows like Printing, except for a column named Description. That column gets
 * no header cell and no width of its own; when it holds a value it is drawn across the space of
 * the three columns after it, which it replaces on that row. Pagination, the row cursor and the
 * footer still come from the base class; only grid drawing and width calculation change. Header
 * cells and separators are laid out from the other columns. Data rows draw a separator after each
 * cell they actually print.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jalterio.Meltetec.BusinessRules;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Summary description for PrintingAppointment.
	/// </summary>
	public class PrintingAppointment : Printing
	{
		/// <summary>
		/// Constructor with DataSet
		/// </summary>
		public PrintingAppointment(System.Data.DataSet data, string title, bool landscape, PrintFontSize size) : base(data, title, landscape, size)
		{
		}

		/// <summary>
		/// Constructor with Infragistics Grid
		/// </summary>
		public PrintingAppointment(Infragistics.Win.UltraWinGrid.UltraGrid grid, string title, bool landscape, PrintFontSize size) : base(grid, title, landscape, size)
		{
		}

		/// <summary>
		/// Draw the table containing the data on the right position
		/// </summary>
		protected override void DrawGrid(Graphics g, int tableHeight, int top, int nbResults)
		{

			// Top of the page for the header
			g.FillRectangle(this.headerBrush, this.marginLeft, top, pageWidth , this.rowHeight);
			// Table drawing
			g.DrawRectangle(this.penStandardBorder, marginLeft, top,  pageWidth, tableHeight);
			
			// Columns headers
			int xCursor = this.marginLeft;

			// Description has no caption cell, so the other headers sit side by side.
			for(int i=0; i<this.columns.Count; i++)
			{
				if (((PrintingColumn)this.columns[i]).ColumnName != "Description")
				{
					int cellWidth = this.GetCellWidth(i);
						DrawStringIntoCell(g, ((PrintingColumn)this.columns[i]).ColumnCaption, new Point(xCursor, top), cellWidth, HorizontalAlignment.Center, this.headerCellFont);
						xCursor += cellWidth;
				}
			}

			// Vertical columns separations
			int xColumnSeparation = this.marginLeft;
			// These separators span only the header row, because data rows draw their own
			// boundaries, which depend on whether the row's Description is filled.
			for (int j=0; j<this.columns.Count-1; j++)
			{
				if (((PrintingColumn)this.columns[j]).ColumnName != "Description")
				{
					xColumnSeparation+=this.GetCellWidth(j);

					g.DrawLine(this.penStandardBorder, xColumnSeparation, top, xColumnSeparation, top + this.rowHeight);
				}
			}

			int lastPrint = nbResults + this.nextPrint;
			for(int i=this.nextPrint; i<this.data.Tables[0].Rows.Count && i<lastPrint; i++)
			{
				int yCursor = this.rowHeight + top + ((i - (lastPrint - nbResults)) * this.rowHeight);
				
				// Separation between rows
				g.DrawLine(this.penStandardBorder, this.marginLeft, yCursor, pageWidth+this.marginLeft, yCursor);

				xCursor = this.marginLeft;

				for(int j=0; j<this.columns.Count; j++)
				{
					int cellWidth = 0;
					if (((PrintingColumn)this.columns[j]).ColumnName != "Description")
					{
						cellWidth  = this.GetCellWidth(j);
					}
					else
					{
						// A Description cell takes the summed width of the next three columns, so
						// at least three columns must follow it.
						cellWidth = GetCellWidth(j+1) + GetCellWidth(j+2) + GetCellWidth(j+3);
					}

					// Values are cast directly to DateTime, so Date columns need typed DataSet
					// values rather than a grid's text; null dates stay blank.
					if (((PrintingColumn)this.columns[j]).Type == PrintingColumnType.Date)
					{
						if(!this.data.Tables[0].Rows[i].IsNull(((PrintingColumn)this.columns[j]).ColumnName))
						{
							this.DrawStringIntoCell(g, (((DateTime)this.data.Tables[0].Rows[i][((PrintingColumn)this.columns[j]).ColumnName]).ToString("dd MMMM yyyy")), new Point(xCursor, yCursor), cellWidth, HorizontalAlignment.Left, this.standardFont);
						}
					}
					else if (((PrintingColumn)this.columns[j]).Type == PrintingColumnType.Numeric)
					{
						this.DrawStringIntoCell(g, (this.data.Tables[0].Rows[i][((PrintingColumn)this.columns[j]).ColumnName].ToString()), new Point(xCursor, yCursor), cellWidth, HorizontalAlignment.Right, this.standardFont);
					}
					else if (((PrintingColumn)this.columns[j]).Type == PrintingColumnType.PhoneNumber)
					{
						this.DrawStringIntoCell(g, (DataFormating.ReArrangeTelephone(this.data.Tables[0].Rows[i][((PrintingColumn)this.columns[j]).ColumnName].ToString(), ((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode, ((UserParameters)Session.getItem("UserParameters")).DefaultCountryCode)), new Point(xCursor, yCursor), cellWidth, HorizontalAlignment.Left, this.standardFont);
					}
					else if (((PrintingColumn)this.columns[j]).Type == PrintingColumnType.Text)
					{
						this.DrawStringIntoCell(g, (this.data.Tables[0].Rows[i][((PrintingColumn)this.columns[j]).ColumnName].ToString()), new Point(xCursor, yCursor), cellWidth, HorizontalAlignment.Left, this.standardFont);
					}

					g.DrawLine(this.penStandardBorder, xCursor + cellWidth, yCursor, xCursor + cellWidth, yCursor + this.rowHeight);
					xCursor+= cellWidth;

					// If the next column is an empty Description it is skipped and the following
					// columns print normally; after a printed Description the three columns it
					// covers are skipped. E.g. with Time, Description, Client, Phone and Room, a
					// row with a description prints Time and then the description over the other
					// three, and a row without one prints all four.
					if (j+1 < this.columns.Count)
					{
						if (((PrintingColumn)this.columns[j+1]).ColumnName == "Description" && this.data.Tables[0].Rows[i][((PrintingColumn)this.columns[j+1]).ColumnName].ToString() == "")
						{
							j++;
						}
						else if (((PrintingColumn)this.columns[j]).ColumnName == "Description")
						{
							j+=3;
						}
					}
				}

				this.nextPrint++;
			}
		}


		/// <summary>
		/// Description's percentage is left out of the remainder, since it takes no width of its
		/// own: pageWidth 800 with Time 20, Client 30 and Phone 25 percent leaves Room
		/// 800-160-240-200 = 200, whatever Description's percentage is.
		/// </summary>
		protected override int GetCellWidth(int index)
		{
			if (index == this.columns.Count - 1)
			{
				int prevColumnsWidth = 0;
					
				for(int j=0; j<this.columns.Count-1; j++)
				{
					if (((PrintingColumn)this.columns[j]).ColumnName != "Description")
					{
						prevColumnsWidth +=(int)(((PrintingColumn)columns[j]).ColumnSize / 100d * pageWidth);
					}
				}

				return	pageWidth - prevColumnsWidth;
			}
			else
			{
				return (int)(((PrintingColumn)columns[index]).ColumnSize / 100d * pageWidth);
			}
		}
	}
}
