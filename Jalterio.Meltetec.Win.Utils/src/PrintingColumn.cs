using System;
using Infragistics.Win.UltraWinGrid;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Summary description for PrintingColumn.
	/// </summary>
	public class PrintingColumn
	{
		private string columnName;
		private string columnCaption;
		/// <summary>
		/// A percentage of the printable page width, not a pixel value.
		/// </summary>
		private int columnSize;
		private PrintingColumnType columnType;

		/// <summary>
		/// Columns constructor used with a DataSet as data
		/// </summary>
		public PrintingColumn(string columnName, string columnCaption, int percentageSize, PrintingColumnType type)
		{
			this.columnName = columnName;
			this.columnCaption = columnCaption;
			this.columnType = type;
			this.columnSize = percentageSize;
		}

		/// <summary>
		/// Columns constructor used with a DataSet as data, for a text column
		/// </summary>
		public PrintingColumn(string columnName, string columnCaption, int percentageSize)
			: this(columnName, columnCaption, percentageSize, PrintingColumnType.Text)
		{
		}

		/// <summary>
		/// Get the column name in the DataSet
		/// </summary>
		public string ColumnName
		{
			get{return this.columnName;}
		}

		/// <summary>
		/// Get the column caption
		/// </summary>
		public string ColumnCaption
		{
			get{return this.columnCaption;}
		}

		/// <summary>
		/// Get the width in percentage occupied in the doc
		/// </summary>
		public int ColumnSize
		{
			get{return this.columnSize;}
		}

		/// <summary>
		/// Get the type of column
		/// </summary>
		public PrintingColumnType Type
		{
			get{return this.columnType;}
		}
	}
}
