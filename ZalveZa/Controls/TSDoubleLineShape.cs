// The separator the BD pages' designers place between toolbar groups: two parallel one-pixel lines, the first in
// Line1Color, the second in Line2Color, along the control's longer side. Written from its designer uses.
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.Controls
{
    public class TSDoubleLineShape : Control
    {
        private Color line1Color = Color.White;
        private Color line2Color = Color.Gray;

        public TSDoubleLineShape()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
        }

        public Color Line1Color
        {
            get { return line1Color; }
            set { line1Color = value; Invalidate(); }
        }

        public Color Line2Color
        {
            get { return line2Color; }
            set { line2Color = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            bool vertical = Height >= Width;
            using (Pen pen1 = new Pen(line1Color))
            using (Pen pen2 = new Pen(line2Color))
            {
                if (vertical)
                {
                    e.Graphics.DrawLine(pen1, 0, 0, 0, Height - 1);
                    e.Graphics.DrawLine(pen2, 1, 0, 1, Height - 1);
                }
                else
                {
                    e.Graphics.DrawLine(pen1, 0, 0, Width - 1, 0);
                    e.Graphics.DrawLine(pen2, 0, 1, Width - 1, 1);
                }
            }
        }
    }
}
