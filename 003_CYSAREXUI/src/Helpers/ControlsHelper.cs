using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace CYSAREX.UI.Helpers
{
    public static class ControlsHelper
    {
        /// <summary>
        /// The width text takes on one line in the given font.
        /// </summary>
        public static double GetTextDisplayWidth(string text, FontFamily fontFamily, FontStyle fontStyle,
            FontWeight fontWeight, FontStretch fontStretch, double fontSize)
        {
            var formattedText = new FormattedText(text ?? string.Empty, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                new Typeface(fontFamily, fontStyle, fontWeight, fontStretch), fontSize, Brushes.Black);
            return formattedText.WidthIncludingTrailingWhitespace;
        }
    }
}
