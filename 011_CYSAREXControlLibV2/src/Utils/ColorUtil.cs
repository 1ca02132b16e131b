using System.Windows.Media;

namespace CYSAREX.ControlLibV2.Utils
{
    public static class ColorUtil
    {
        /// <summary>
        /// "#RGB", "#ARGB", "#RRGGBB" or "#AARRGGBB" (the '#' may be left out) to a Color.
        /// </summary>
        public static Color HexToColor(string hex)
        {
            hex = hex.Trim();
            if (!hex.StartsWith("#"))
            {
                hex = "#" + hex;
            }
            return (Color)ColorConverter.ConvertFromString(hex);
        }
    }
}
