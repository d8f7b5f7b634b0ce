/*
 * Holds one Border reference for each side of a rectangle, and each side starts as Border.Empty.
 * SetBorders copies one template reference onto the chosen sides, so those sides share a single
 * object and later edits to it show on all of them. Draw passes the four sides to
 * ControlPaint.DrawBorder to paint them around a rectangle.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Summary description for Borders.
	/// </summary>
	public class Borders
	{
		Border borderLeft;
		Border borderRight;
		Border borderTop;
		Border borderBottom;

		public Borders ()
		{
			borderLeft = borderRight = borderTop = borderBottom = Border.Empty;
		}

		public Borders ( Border borderLeft, Border borderRight, Border borderTop, Border borderBottom )
		{
			// These Empty values are overwritten at once. The arguments are stored as given, so a
			// null side stays null and Draw will read properties from it.
			this.borderLeft = this.borderRight = this.borderTop = this.borderBottom = Border.Empty;

			this.borderLeft = borderLeft;
			this.borderRight = borderRight;
			this.borderTop = borderTop;
			this.borderBottom = borderBottom;
		}

		/// <summary>
		/// For example, new Borders(b, BorderSides.Left, BorderSides.Top) sets left and top to b
		/// and leaves right and bottom Empty.
		/// </summary>
		public Borders ( Border border, params BorderSides[] borderSides )
		{
			borderLeft = borderRight = borderTop = borderBottom = Border.Empty;
			SetBorders ( border, borderSides );
		}

		public Border BorderLeft
		{
			get
			{
				return borderLeft;
			}
			set
			{
				borderLeft = value;
			}
		}

		public Border BorderRight
		{
			get
			{
				return borderRight;
			}
			set
			{
				borderRight = value;
			}
		}

		public Border BorderTop
		{
			get
			{
				return borderTop;
			}
			set
			{
				borderTop = value;
			}
		}

		public Border BorderBottom
		{
			get
			{
				return borderBottom;
			}
			set
			{
				borderBottom = value;
			}
		}

		public void SetBorders ( Border borderTemplate, BorderSides[] borderSides )
		{
			// Entries are applied in order, so later ones win. For example, {All, None} leaves
			// every side Empty, and {None, Left} gives only a left border.
			for ( int i = 0; i < borderSides.Length; i++ )
			{
				SetBorders ( borderTemplate, borderSides[i] );
			}
		}

		public void SetBorders ( Border borderTemplate, BorderSides borderSide )
		{
			// A value that matches none of these cases changes nothing.
			switch ( borderSide )
			{
				case BorderSides.Left:
				{
					borderLeft = borderTemplate;
					break;
				}
				case BorderSides.Right:
				{
					borderRight = borderTemplate;
					break;
				}
				case BorderSides.Top:
				{
					borderTop = borderTemplate;
					break;
				}
				case BorderSides.Bottom:
				{
					borderBottom = borderTemplate;
					break;
				}
				// The template is ignored and every side is reset to Empty.
				case BorderSides.None:
				{
					borderLeft =borderRight = borderTop = borderBottom = Border.Empty;
					break;
				}
				case BorderSides.All:
				{
					borderLeft =borderRight = borderTop = borderBottom = borderTemplate;
					break;
				}
			}
		}


		public void Draw ( Graphics g, Rectangle rectangle )
		{
			// DrawBorder takes the sides in the order left, top, right, bottom, which differs from
			// the constructor's order of left, right, top, bottom.
			ControlPaint.DrawBorder(
					g, 
					rectangle, 
					this.BorderLeft.Color,			this.borderLeft.Width,		this.borderLeft.BorderStyle, 
					this.borderTop.Color,			this.borderTop.Width,		this.borderTop.BorderStyle, 
					this.borderRight.Color,			this.borderRight.Width,		this.borderRight.BorderStyle, 
					this.borderBottom.Color,		this.borderBottom.Width,	this.borderBottom.BorderStyle );
		}
	}
}
