/*
 * Supplies one fixed blue palette for border, foreground and normal, hover and pressed backgrounds
 * through virtual read-only properties. The values sit in static fields that the static
 * constructor fills once, so every instance returns the same colors. A subclass can override any
 * single property to swap in its own color.
 */
using System.Drawing;

namespace ZalveZa.CaptureImageTool
{
    public  class CaptureImageToolColorTable
    {
        private static readonly Color BorderColorColor;
        private static readonly Color BackColorNormalColor;
        private static readonly Color BackColorHoverColor;
        private static readonly Color BackColorPressedColor;
        private static readonly Color ForeColorColor;
        public CaptureImageToolColorTable()
        {
        }

        public virtual Color BorderColor
        {
            get { return BorderColorColor; }
        }
        public virtual Color BackColorNormal
        {
            get { return BackColorNormalColor; }
        }
        public virtual Color BackColorHover
        {
            get { return BackColorHoverColor; }
        }
        public virtual Color BackColorPressed
        {
            get { return BackColorPressedColor; }
        }
        public virtual Color ForeColor
        {
            get { return ForeColorColor; }
        }
        /// <summary>
        /// Runs once before the type is first used. The three-argument Color.FromArgb gives fully
        /// opaque colors, and border and hover share the same RGB value.
        /// </summary>
        static CaptureImageToolColorTable()
        {
            BorderColorColor = Color.FromArgb(65, 173, 236);
            BackColorNormalColor = Color.FromArgb(229, 243, 251);
            BackColorHoverColor = Color.FromArgb(65, 173, 236);
            BackColorPressedColor = Color.FromArgb(24, 142, 206);
            ForeColorColor = Color.FromArgb(12, 83, 124);
        }
    }
}
