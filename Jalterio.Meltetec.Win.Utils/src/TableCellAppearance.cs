/*
 * Holds one cell state's styling: Color.Empty for "no colour", -1 for "no image", and an optional
 * Borders object. Each setter raises ValueChangeAppearance, naming the aspect that changed, only
 * when the value differs and someone is subscribed; TableCell uses this to redraw.
 */
using System;
using System.Drawing;

namespace Jalterio.Meltetec.Win.Utils
{
	public class TableCellAppearance
	{
		#region Private Fields
		private Color backColor = Color.Empty;
		private Color foreColor = Color.Empty;
		private int imageIndex = -1;
		private Borders borders;
		#endregion
		#region Public Events
		public event ValueChangeAppearanceHandler ValueChangeAppearance;
		#endregion
		#region Public Properties
		public Color BackColor
		{
			get
			{
				return this.backColor;
			}
			set
			{
				if(value != this.backColor && this.ValueChangeAppearance != null)
				{
					this.backColor = value;
					//raise
					this.ValueChangeAppearance(this, new EventArgs(), AppearanceValueChanged.BackColor);
				}
				else
				{
					this.backColor = value;
				}
			}
		}

		public Color ForeColor
		{
			get
			{
				return this.foreColor;
			}
			set
			{
				if(value != this.foreColor && this.ValueChangeAppearance != null)
				{
					this.foreColor = value;
					//raise
					this.ValueChangeAppearance(this, new EventArgs(), AppearanceValueChanged.ForeColor);
				}
				else
				{
					this.foreColor = value;
				}
			}
		}

		public int ImageIndex
		{
			get
			{
				return this.imageIndex;
			}
			set
			{
				if(value != this.imageIndex && this.ValueChangeAppearance != null)
				{
					this.imageIndex = value;
					//raise
					this.ValueChangeAppearance(this, new EventArgs(), AppearanceValueChanged.ImageIndex);
				}
				else
				{
					this.imageIndex = value;
				}
			}
		}

		public Borders Borders
		{
			get
			{
				return this.borders;
			}
			set
			{
				// Borders are compared by reference. Changing the contents of the current Borders
				// object raises nothing, while assigning a different but equal object does raise
				// the event.
				if((object)value != (object)this.borders && this.ValueChangeAppearance != null)
				{
					this.borders = value;
					//raise
					this.ValueChangeAppearance(this, new EventArgs(), AppearanceValueChanged.Borders);
				}
				else
				{
					this.borders = value;
				}
			}
		}
		#endregion
		public TableCellAppearance()
		{
		}

		/// <summary>
		/// Fields are set directly, so this constructor raises no change events.
		/// </summary>
		public TableCellAppearance(Color backColor, Color foreColor, int imageIndex, Borders borders)
		{
			this.backColor = backColor;
			this.foreColor = foreColor;
			this.imageIndex = imageIndex;
			this.borders = borders;	
		}
	}
}
