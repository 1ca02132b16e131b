/*
 * A panel that draws its Text at a settable point, using its fore color and font, on top of the
 * normal panel painting. Changing either the text or the point invalidates the panel, so the next
 * paint redraws it. Errors thrown while painting go to a shared error display instead of
 * propagating.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace ZalveZa.UIControl
{
    public class TSTextPanel : Panel
    {
        public TSTextPanel()
            : base()
        {
        }

        private PointF _TextPoint;

        public PointF TextPoint
        {
            get { return _TextPoint; }
            set 
            {
                // Only a real change triggers a repaint, so setting the same point costs nothing.
                if (_TextPoint != value)
                {
                    _TextPoint = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// These attributes make the designer show Text and write it into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [DefaultValue(null)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                if (base.Text != value)
                {
                    base.Text = value;
                    this.Invalidate();
                }

            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            try
            {
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    // Drawing at a point rather than into a rectangle means the text is not
                    // wrapped to the panel's width.
                    e.Graphics.DrawString(this.Text, this.Font, brush, this.TextPoint);
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
    }
}
