/*
 * A user-painted control that draws only one 2-pixel horizontal line through its vertical middle
 * in BorderColor, over a white default background; changing BorderColor repaints it.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZalveZa.CaptureImageTool
{
    public class ColorLabel : Control
    {
        private Color borderColor;
        public ColorLabel()
        {
            // ResizeRedraw repaints on every resize so the line stays centered, and double
            // buffering keeps redraws from flickering.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint, true);
            this.BackColor = Color.White;
            this.ForeColor = Color.FromArgb(65, 173, 236);
            this.borderColor = Color.FromArgb(65, 173, 236);
        }
        /// <summary>
        /// Matches the constructor's value, so the designer does not serialize an unchanged border
        /// color.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Color), "65, 173, 236")]
        public Color BorderColor
        {
            get
            {
                return this.borderColor;
            }
            set
            {
                // Skipping equal values avoids needless repaints.
                if (this.borderColor != value)
                {
                    this.borderColor = value;
                    Invalidate();
                }
            }
        }
        protected override Size DefaultSize
        {
            get
            {
                return new Size(90, 30);
            }
        }
        private void UpdateColors()
        {
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(BorderColor, 2f))
            {
                // At the default 90x30 size the line runs from (0,15) to (90,15). Integer division
                // rounds down for odd heights, so a height of 31 still draws at y=15.
                e.Graphics.DrawLine(pen, 0, base.Height / 2, base.Width, base.Height / 2);
            }
        }
    }
}
