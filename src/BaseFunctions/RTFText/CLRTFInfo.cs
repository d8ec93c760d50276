/*
 * Combines a font's bold, italic and underline flags into one FontStyle value. A null font gives
 * Regular, and strikeout is not carried over.
 */
using System.Drawing;
namespace BaseFunctions.RTFText
{
    /// <summary>
    /// Represents infomration RTF selectheFont Style using 
    /// FontStyle element in System.Drawing.
    /// </summary>
    public class CLRTFInfo
    {
        public static System.Drawing.FontStyle GetFontStyle(System.Drawing.Font selectedFont)
        {
            if (selectedFont == null)
            {
                return System.Drawing.FontStyle.Regular;
            }

            // Regular is zero, so OR-ing flags onto it builds the set; a bold italic font yields
            // Bold | Italic.
            FontStyle style = FontStyle.Regular;

            if (selectedFont.Bold)
            {
                style |= FontStyle.Bold;
            }

            if (selectedFont.Italic)
            {
                style |= FontStyle.Italic;
            }

            if (selectedFont.Underline)
            {
                style |= FontStyle.Underline;
            }

            return style;
        }
    }
}
