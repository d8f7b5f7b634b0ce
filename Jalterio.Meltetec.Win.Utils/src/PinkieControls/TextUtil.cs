/*
 * Measures the space a string takes when drawn with a given font inside a bounding size, and
 * returns the rounded width and height of the measured region.
 */
using System.Drawing;

namespace Jalterio.Meltetec.Win.Utils.PinkieControls
{
	/// <summary>
	/// Summary description for TextUtil.
	/// </summary>
	public class TextUtil
	{
		private TextUtil()
		{
		}

        public static Size GetTextSize(Graphics graphics, string text, Font font, Size size)
        {
            // Empty text returns Size.Empty without measuring.
            if (text.Length == 0)
            {
                return Size.Empty;
            }

            // Configure string format
            StringFormat stringFormat = new StringFormat();
            stringFormat.FormatFlags = StringFormatFlags.FitBlackBox;

            // Configure layout rectangle
            RectangleF layout = new RectangleF(0, 0, size.Width, size.Height);

            // Define ranges
            CharacterRange[] characterRanges = { new CharacterRange(0, text.Length), };
            // One range covers the whole string, so MeasureCharacterRanges returns a single
            // region.
            stringFormat.SetMeasurableCharacterRanges(characterRanges);

            // Call MeasureCharacterRanges
            Region[] regions = new Region[1];
            regions = graphics.MeasureCharacterRanges(text, font, layout, stringFormat);
            // Each bound is rounded separately; for example, 10.4 by 12.6 becomes 10 by 13.
            Rectangle rectangle = Rectangle.Round(regions[0].GetBounds(graphics));

            return new Size(rectangle.Width, rectangle.Height);
        }
	}
}
