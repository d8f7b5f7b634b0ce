/*
 * Holds a color code and its description, converts the code into a System.Drawing.Color and orders
 * colors by description through IComparable.
 */
using System;

namespace Jalterio.Meltetec.BusinessRules
{
	/// <summary>
	/// Summary description for Color.
	/// </summary>
	public class Color : IComparable
	{
		private string codeColor;
		private string description;
		/// <summary>
		/// Color constructor
		/// </summary> 
		/// <param name="codeColor">code color</param>
		/// <param name="description">description</param>
		public Color(string codeColor, string description)
		{
			this.codeColor = codeColor;
			this.description = description;
		}
		/// <summary>
		/// Color constructor
		/// </summary> 
		/// <param name="codeColor">code color</param>
		public Color(string codeColor)
		{
			this.codeColor = codeColor;
		}
		/// <summary>
		///  Code color
		/// </summary>
		public string CodeColor
		{
			get 
			{
				return codeColor;			
			}
			set
			{
				codeColor=value;
			}
		}
		/// <summary>
		///  description
		/// </summary>
		public string Description
		{
			get 
			{
				return description;			
			}
			set
			{
				description=value;
			}
		}
		/// <summary>
		/// Convert color to "System.Drawing.Color"
		/// </summary>
		/// <returns>System.Drawing.Color</returns> 
		public System.Drawing.Color ToColor()
		{
			// codeColor must start with six hex digits in RRGGBB order, so "FF8000" gives red 255,
			// green 128 and blue 0. Fewer characters throw ArgumentOutOfRangeException and non-hex
			// characters throw FormatException. The result is fully opaque.
			int red = int.Parse(codeColor.Substring(0,2), System.Globalization.NumberStyles.HexNumber);
			int green = int.Parse(codeColor.Substring(2,2), System.Globalization.NumberStyles.HexNumber);
			int blue = int.Parse(codeColor.Substring(4,2), System.Globalization.NumberStyles.HexNumber);

			return System.Drawing.Color.FromArgb(red, green, blue);
		}

		public override string ToString()
		{
			// Null for colors built from the code alone.
			return description;
		}

		#region Triable
		public int CompareTo(object obj)
		{
			// Sorts by description. This throws NullReferenceException when this color's
			// description is null, as after the one-argument constructor, and InvalidCastException
			// when obj is not a Color.
			return this.Description.CompareTo(((Color) obj).Description);
		}
		

		#endregion
	}
}
