/*
 * Lays out and prints the first table of a DataSet as a paged grid with borders, through a
 * PrintDocument. The first page carries a logo, company name, date and title; later pages carry
 * only the title. Rows come either from a DataSet or from a grid's displayed cell text, and only
 * columns added through AddColumn that exist in the table are printed, each given a percentage of
 * the page width. Print makes the PrintDocument raise PrintPage once per page: the handler sizes
 * the page and row counts on the first page, DrawPage draws one page, and DrawGrid advances the
 * shared row cursor nextPrint. The cursor and page counter are reset after the last page.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Jalterio.Meltetec.BusinessRules;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Summary description for Printing.
	/// </summary>
	public class Printing
	{
		protected PrintDocument pd = new PrintDocument();
		protected System.Data.DataSet data = null;

		/// <summary>
		/// Printable area in page units, set from the page bounds only when the first page of a
		/// print run is drawn; every layout offset is measured inside it.
		/// </summary>
		protected int pageWidth;
		protected int pageHeight;

		/// <summary>
		/// The first-page title band starts at marginHeader and is marginTitle high, so the first
		/// grid starts at 110 while later grids start at marginTitle; marginCell pads cell text on
		/// both sides.
		/// </summary>
		protected int marginBottom = 20;
		protected int marginHeader = 80;
		protected int marginLeft = 25;
		protected int marginTitle = 30;
		protected int marginCell = 5;

		/// <summary>
		/// Initial value only, since DefineParams recomputes it from the standard font before
		/// anything is drawn.
		/// </summary>
		protected int rowHeight = 20;
		protected int nbPages = 0;
		protected int nbResultsFirstPage = 0;
		protected int nbResultsPerPage = 0;
		/// <summary>
		/// Zero-based index of the next data row to draw; DrawGrid advances it by one per row, so
		/// it carries the position from page to page, while currentPage counts from one.
		/// </summary>
		protected int nextPrint = 0;
		protected int currentPage = 1;

		protected string title = "";

		protected Image appLogo = null;

		protected SolidBrush brush = new SolidBrush(Color.Black);
		protected SolidBrush headerBrush = new SolidBrush(Color.LightGray);
		protected Pen penPageBorder = new Pen(new SolidBrush(Color.Red), 2);
		protected Pen penStandardBorder = new Pen(new SolidBrush(Color.Black), 1);
		protected Font standardFont = new Font("Verdana", 10);
		protected Font headerCellFont = new Font("Verdana", 10, FontStyle.Bold);
		protected Font headerPageFont = new Font("Verdana", 12, FontStyle.Bold);
		protected Font headerTitleFont = new Font("Verdana", 12);

		/// <summary>
		/// PrintingColumn entries in print order, filled only through AddColumn.
		/// </summary>
		protected ArrayList columns = new ArrayList();
		private TextDictionary dic;

		/// <summary>
		/// Printing constructor. DataSet is mandatory and title is used as title for the doc
		/// </summary>
		public Printing(System.Data.DataSet data, string title, bool landscape, PrintFontSize size)
		{
			// The dictionary supplies the DataCount and PageCount footer formats used by DrawPage.
			dic = new TextDictionary("Jalterio.Meltetec.Win.Utils.Printing");
			dic.LoadFromFile();

			pd.DefaultPageSettings.Landscape = landscape;
			ImagesContainer container = new ImagesContainer();

			this.data = data;
			this.title = title;
			appLogo = container.ImageHeaderLeft.Image;

			InitializeFonts(size);

			// Every page of a print run is drawn by pd_PrintPage.
			pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);

		}

		/// <summary>
		/// Printing constructor with an Infragistics grid as data
		/// </summary>
		public Printing(Infragistics.Win.UltraWinGrid.UltraGrid grid,  string title, bool landscape, PrintFontSize size)
		{
			dic = new TextDictionary("Jalterio.Meltetec.Win.Utils.Printing");
			dic.LoadFromFile();

			pd.DefaultPageSettings.Landscape = landscape;
			ImagesContainer container = new ImagesContainer();

			// Grid data becomes a table of display strings whose column names are the header
			// captions, so columns added later must be named by caption.
			this.data = TransformToDataSet(grid);
			this.title = title;
			appLogo = container.ImageHeaderLeft.Image;

			InitializeFonts(size);

			pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);

		}


		public PrintDocument PrintDocument
		{
			get{return pd;}
			set{pd = value;}
		}


		/// <summary>
		/// Function to send doc to printer
		/// </summary>
		public void Print()
		{
			// The PrintDocument calls pd_PrintPage again and again until HasMorePages is left
			// false.
			this.pd.Print();
		}

		/// <summary>
		/// Draw the complete page
		/// </summary>
		public bool DrawPage(Graphics g)
		{
		
			int tableHeight = 0;
			int nbResults = 0;

			DrawHeader(g);
			// Taken before DrawGrid advances nextPrint, so it is the one-based number of this
			// page's first row, e.g. 49 on page 2 when 48 rows fit on page 1.
			int firstResult = nextPrint + 1;

			if(currentPage == 1)
			{
				// tableHeight covers the header row plus the rows actually shown: 30 rows with
				// room for 48 gives 31 row heights.
				if(data.Tables[0].Rows.Count >= nbResultsFirstPage)
				{
					tableHeight = ((nbResultsFirstPage+1) * rowHeight);
					nbResults = nbResultsFirstPage;
				}
				else
				{
					tableHeight = ((data.Tables[0].Rows.Count+1) * rowHeight);
					nbResults = data.Tables[0].Rows.Count;
	
				}
				// The full capacity is passed, but DrawGrid also stops at the end of the table.
				DrawGrid(g, tableHeight, marginHeader + marginTitle, nbResultsFirstPage);
			}
			else
			{
				// Rows left are the total minus the first page and the full pages between; with
				// 100 rows, 48 first and 53 per page, page 2 leaves 52, so the table is 53 row
				// heights high.
				if((data.Tables[0].Rows.Count - nbResultsFirstPage) - ((currentPage - 2) * nbResultsPerPage) >= nbResultsPerPage)
				{
					tableHeight = ((nbResultsPerPage+1) * rowHeight);
					nbResults = nbResultsPerPage;
				}
				else
				{
					tableHeight = (((data.Tables[0].Rows.Count+1) - nbResultsFirstPage - ((currentPage - 2) * nbResultsPerPage)) * rowHeight);
					nbResults = data.Tables[0].Rows.Count - nbResultsFirstPage - ((currentPage - 2) * nbResultsPerPage);
				}
				// Later pages put the grid right under the title drawn at the top.
				DrawGrid(g, tableHeight, marginTitle, nbResultsPerPage);
			}		
		
			// Footer shows first row, last row and total, e.g. 49, 100 and 100 on page 2; an empty
			// table shows 0 as the first number.
			string pageTitle = string.Format((string)this.dic.Definitions["DataCount"], (data.Tables[0].Rows.Count > 0 ? firstResult.ToString() : "0"), (nbResults + firstResult - 1), data.Tables[0].Rows.Count);
			g.DrawString(pageTitle, standardFont, brush, 10+marginLeft, pageHeight - 10);

			// An empty table has zero pages, so the counter shows 1 for the single page still
			// printed.
			pageTitle = string.Format((string)this.dic.Definitions["PageCount"], currentPage, (data.Tables[0].Rows.Count > 0 ? nbPages.ToString() : "1"));
			SizeF textSize = g.MeasureString(pageTitle, standardFont);
			// Right-aligns the page counter 10 units inside the grid's right edge.
			int xpos =  pageWidth - (int)textSize.Width  - 10 + marginLeft;
			g.DrawString(pageTitle, standardFont, brush, xpos, pageHeight - 10);

			// True makes pd_PrintPage request another page; with nbPages 0 or 1 this is false on
			// page 1.
			return (currentPage < nbPages);
		}

		/// <summary>
		/// Draw the top of the printed page including App. logo, client name and page title
		/// </summary>
		private void DrawHeader(Graphics g)
		{
			StringFormat strFormat = new StringFormat();
			strFormat.LineAlignment = StringAlignment.Center;
			strFormat.Alignment = StringAlignment.Center;
			strFormat.Trimming=StringTrimming.EllipsisCharacter;

			RectangleF r;

			if(currentPage == 1)
			{
				// The logo's right side lines up with the grid's right edge.
				g.DrawImage(appLogo, pageWidth - appLogo.Width + marginLeft, 15, appLogo.Width, appLogo.Height);
				r = new RectangleF(marginLeft, marginHeader, pageWidth, marginTitle);
				g.DrawString(title, headerPageFont, brush, r, strFormat);

				// Date and company name are confined to this width, keeping them clear of the logo
				// on the right.
				int titleMaxWidth= pageWidth-500;

				strFormat.Alignment = StringAlignment.Near;
				
				r = new RectangleF(marginLeft, 65, titleMaxWidth , 25);
				g.DrawString(System.DateTime.Today.ToString("dd MMMM yyyy"), headerCellFont, brush, r, strFormat);

				
				r = new RectangleF(marginLeft, 35, titleMaxWidth , 40);
				// Requires a SystemParameters object stored in Session under this key.
				g.DrawString(((SystemParameters)Session.getItem("SystemParameters")).EnterpriseName, headerTitleFont, brush, r, strFormat);
			}
			else
			{
				r = new RectangleF(marginLeft, 0, pageWidth , marginTitle);
				g.DrawString(title, headerPageFont, brush, r, strFormat);
			}
		}

		/// <summary>
		/// Draw the table containing the data on the right position
		/// </summary>
		protected virtual void DrawGrid(Graphics g, int tableHeight, int top, int nbResults)
		{

			// Top of the page for the header
			g.FillRectangle(headerBrush, marginLeft, top, pageWidth , rowHeight);

			// Table drawing
			g.DrawRectangle(penStandardBorder, marginLeft, top,  pageWidth, tableHeight);

			int xCursor = marginLeft;

			for(int i=0; i<this.columns.Count; i++)
			{
				int cellWidth = this.GetCellWidth(i);
				DrawStringIntoCell(g, ((PrintingColumn)columns[i]).ColumnCaption, new Point(xCursor, top), cellWidth, HorizontalAlignment.Center, this.headerCellFont);
				xCursor += cellWidth;
			}

			// lastPrint is fixed on entry, so lastPrint - nbResults stays the starting row while
			// nextPrint grows, and yCursor puts the page's first row one row below top.
			int lastPrint = nbResults + this.nextPrint;
			for(int i=this.nextPrint; i<this.data.Tables[0].Rows.Count && i<lastPrint; i++)
			{
				int yCursor = rowHeight + top + ((i - (lastPrint - nbResults)) * rowHeight);
				
				// Separation between rows
				g.DrawLine(penStandardBorder, marginLeft, yCursor, pageWidth+marginLeft, yCursor);

				// Column separators are drawn once per page, on the first row, across the full
				// table height including the header; Count - 1 lines suffice because the outer
				// rectangle closes the right side.
				if (i - (lastPrint - nbResults) == 0)
				{
					int vCellBorder = marginLeft;
					for (int k=0; k<this.columns.Count-1; k++)
					{
						vCellBorder+=this.GetCellWidth(k);
						g.DrawLine(penStandardBorder, vCellBorder, top, vCellBorder, tableHeight+top);
					}
				}

				xCursor = marginLeft;

				for(int j=0; j<this.columns.Count; j++)
				{
					int cellWidth  = this.GetCellWidth(j);

					// A null date leaves the cell empty.
					if (((PrintingColumn)columns[j]).Type == PrintingColumnType.Date && !this.data.Tables[0].Rows[i].IsNull(((PrintingColumn)columns[j]).ColumnName))
					{
						// Data copied from a grid holds the displayed text, which is printed as is.
						object date = this.data.Tables[0].Rows[i][((PrintingColumn)columns[j]).ColumnName];
						DrawStringIntoCell(g, (date is DateTime ? ((DateTime)date).ToString("dd MMMM yyyy") : date.ToString()), new Point(xCursor, yCursor), cellWidth, HorizontalAlignment.Left, standardFont);
					}
					else if (((PrintingColumn)columns[j]).Type == PrintingColumnType.Numeric)
					{
						DrawStringIntoCell(g, (this.data.Tables[0].Rows[i][((PrintingColumn)columns[j]).ColumnName].ToString()), new Point(xCursor, yCursor), cellWidth, HorizontalAlignment.Right, standardFont);
					}
					else if (((PrintingColumn)columns[j]).Type == PrintingColumnType.PhoneNumber)
					{
						// Needs a UserParameters object in Session for the regional and country
						// codes used to rearrange the number.
						DrawStringIntoCell(g, (DataFormating.ReArrangeTelephone(this.data.Tables[0].Rows[i][((PrintingColumn)columns[j]).ColumnName].ToString(), ((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode, ((UserParameters)Session.getItem("UserParameters")).DefaultCountryCode)), new Point(xCursor, yCursor), cellWidth, HorizontalAlignment.Left, standardFont);
					}
					else if (((PrintingColumn)columns[j]).Type == PrintingColumnType.Text)
					{
						DrawStringIntoCell(g, (this.data.Tables[0].Rows[i][((PrintingColumn)columns[j]).ColumnName].ToString()), new Point(xCursor, yCursor), cellWidth, HorizontalAlignment.Left, standardFont);
					}

					xCursor += cellWidth;
				}
				// Advancing here makes the next page start right after the last row drawn.
				this.nextPrint++;
			}
		}

		/// <summary>
		/// Function that print a string in a graphics object given a cell size, alignent and font.
		/// </summary>
		protected void DrawStringIntoCell(Graphics g, string text, Point point, int cellWidth, HorizontalAlignment hAlign, Font font)
		{
			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			format.Trimming=StringTrimming.EllipsisCharacter;
			format.FormatFlags=StringFormatFlags.NoWrap;

			// The text box is inset by marginCell on each side and is one row high; NoWrap and
			// ellipsis trimming cut long text instead of letting it run into the next cell.
			RectangleF r = new RectangleF(point.X + marginCell, point.Y, cellWidth - (marginCell*2), rowHeight);

			switch(hAlign)
			{
				case HorizontalAlignment.Left:
				{
					format.Alignment = StringAlignment.Near;
					break;
				}
				case HorizontalAlignment.Right:
				{
					format.Alignment = StringAlignment.Far;
					break;
				}
				case HorizontalAlignment.Center:
				{
					format.Alignment = StringAlignment.Center;
					break;
				}
			}

			g.DrawString(text, font, brush, r, format);
		}

		/// <summary>
		/// Function to add a column to the document if the data contains it.
		/// </summary>
		public void AddColumn(PrintingColumn column)
		{

			// A column the table lacks is dropped silently.
			if (this.data.Tables[0].Columns.Contains(column.ColumnName))
			{
				this.columns.Add(column);
			}
		}

		/// <summary>
		/// Calculation of the amount of rows for each page
		/// </summary>
		private void DefineParams()
		{
			// E.g. a 16-unit font gives rowHeight 18; with pageHeight 1025 the first page holds
			// (1025-80-30-20)/18 - 1 = 48 rows and later pages (1025-30-20)/18 - 1 = 53, the -1
			// leaving room for the header row.
			this.rowHeight = this.standardFont.Height + 2;
			this.nbResultsFirstPage = (int)((pageHeight-marginHeader-marginTitle-marginBottom)/rowHeight)-1;
			this.nbResultsPerPage = (int)((pageHeight-marginTitle-marginBottom)/rowHeight)-1;

			// One page for what fits first, plus the remainder divided by rows per page, rounded
			// up: 100 rows leave 52, giving 2 pages; 101 leave exactly 53, giving 2; 102 give 3.
			if (this.data.Tables[0].Rows.Count == 0)
				nbPages = 0;
			else if (this.data.Tables[0].Rows.Count <= nbResultsFirstPage)
				nbPages = 1;
			else if ((this.data.Tables[0].Rows.Count - nbResultsFirstPage) % nbResultsPerPage == 0)
				nbPages = (this.data.Tables[0].Rows.Count - nbResultsFirstPage) / nbResultsPerPage  + 1;
			else
				nbPages = ((int)((this.data.Tables[0].Rows.Count - nbResultsFirstPage) / nbResultsPerPage) + 1) + 1;

		}

		/// <summary>
		/// Widths are ColumnSize percent of pageWidth, truncated; the last column takes what
		/// remains so the columns fill the grid exactly. With pageWidth 750 and 33, 33 and 34
		/// percent, the widths are 247, 247 and 256.
		/// </summary>
		protected virtual int GetCellWidth(int index)
		{
			if (index == this.columns.Count - 1)
			{
				int prevColumnsWidth = 0;
					
				for(int j=0; j<this.columns.Count-1; j++)
				{
					prevColumnsWidth +=(int)(((PrintingColumn)columns[j]).ColumnSize / 100d * pageWidth);
				}

			    return	pageWidth - prevColumnsWidth;
			}
			else
			{
				return (int)(((PrintingColumn)columns[index]).ColumnSize / 100d * pageWidth);
			}
		}

		private System.Data.DataSet TransformToDataSet(UltraGrid grid)
		{
			System.Data.DataSet data = new System.Data.DataSet();
			data.Tables.Add("Liste");

			foreach(UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
			{
				// Columns are named by header caption, so a duplicate caption makes Add throw.
				data.Tables[0].Columns.Add(column.Header.Caption);
			}
		
			// Each top-level row is stored as its cells' displayed text, so Date and Numeric
			// columns later print exactly what the grid showed.
			foreach(UltraGridRow row in grid.Rows)
			{
				string[] rowData = new string[data.Tables[0].Columns.Count];
				for(int i=0; i<row.Cells.Count; i++)
				{
					rowData[i] = row.Cells[i].Text;
				}
				data.Tables[0].Rows.Add(rowData);
			}
			return data;
		}

		private void InitializeFonts(PrintFontSize size)
		{
			// Only the cell fonts change; any other size keeps the 10-point field defaults, and
			// the page header fonts stay fixed.
			if (size == PrintFontSize.Small)
			{
				this.standardFont = new Font("Verdana", 8);
				this.headerCellFont = new Font("Verdana", 8, FontStyle.Bold);
			}
			else if (size == PrintFontSize.Medium)
			{
				this.standardFont = new Font("Verdana", 10);
				this.headerCellFont = new Font("Verdana", 10, FontStyle.Bold);
			}
			else if (size == PrintFontSize.Large)
			{
				this.standardFont = new Font("Verdana", 12);
				this.headerCellFont = new Font("Verdana", 12, FontStyle.Bold);
			}
		}

		private void pd_PrintPage(object sender, PrintPageEventArgs ev)
		{
			if(currentPage == 1)
			{
				// Page size is read once per run, from the first page's bounds less 75 units, and
				// DefineParams fits the row counts to it; later pages reuse these values.
				pageWidth = ev.PageBounds.Width - 75;
				pageHeight = ev.PageBounds.Height - 75;
				DefineParams();
			}
			if(DrawPage(ev.Graphics))
			{
				this.currentPage ++;
				ev.HasMorePages = true;
			}
			else
			{
				// Resetting after the last page lets the same object print or preview again from
				// row one.
				this.currentPage = 1;
				this.nextPrint=0;
			}
		}
	}
}
