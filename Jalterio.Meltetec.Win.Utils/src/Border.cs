/*
 * Describes one edge of a border as a color, a pixel width and a ButtonBorderStyle, with one
 * shared zero-width Empty instance. The IButtonControl members hold no state and do nothing. The
 * setters change the object in place, so editing Empty alters every holder of it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Summary description for Border.
	/// </summary>
	public class Border : IButtonControl
	{
		/// <summary>
		/// Color.Empty with width 0 marks a side that has no border.
		/// </summary>
		private static Border empty = new Border(Color.Empty, 0, ButtonBorderStyle.Solid);
		private Color color;
		private int width;
		private ButtonBorderStyle borderStyle;

		public static Border Empty
		{
			get
			{
				return empty;
			}
		}

		public Border ( Color color, int width, ButtonBorderStyle borderStyle )
		{
			this.color = color;
			this.width = width;
			this.borderStyle = borderStyle;
		}

		public Border ( Color color )
		{
			this.color = color;
			this.width = 1;
			this.borderStyle = ButtonBorderStyle.Solid;
		}

		public Color Color
		{
			get
			{
				return this.color;
			}
			set
			{
				color = value;
			}
		}

		public int Width
		{
			get
			{
				return this.width;
			}
			set
			{
				this.width = value;
			}
		}

		public ButtonBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				this.borderStyle = value;
			}
		}

		#region IButtonControl Members

		public DialogResult DialogResult
		{
			get
			{
				// The default enum value is DialogResult.None, and the setter discards whatever it
				// is given.
				return new DialogResult ();
			}
			set
			{
			}
		}

		public void PerformClick ()
		{
		}

		public void NotifyDefault ( bool value )
		{
		}

		#endregion
	}
}
