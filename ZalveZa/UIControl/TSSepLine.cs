// The group heading of a field panel (073 TSAutoPanel, 071 AdapterFieldPanel): a captioned separator line that
// folds its group on a click; a click flips IsExpanded and shows or hides the group's controls. Written from its callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public class TSSepLine : Control
    {
        private readonly List<Control> groupControls = new List<Control>();
        private bool isExpanded = true;

        public TSSepLine()
        {
            Height = 20;
            Cursor = Cursors.Hand;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>Controls of the group the heading folds.</summary>
        public List<Control> GroupControls { get { return groupControls; } }

        /// <summary>Set by the panel's expand/collapse, which then shows or hides the group itself.</summary>
        public bool IsExpanded { get { return isExpanded; } set { isExpanded = value; Invalidate(); } }

        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }

        protected override void OnClick(EventArgs e)
        {
            isExpanded = !isExpanded;
            foreach (Control c in groupControls)
                c.Visible = isExpanded;
            Invalidate();
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string caption = (isExpanded ? "- " : "+ ") + Text;
            SizeF size = e.Graphics.MeasureString(caption, Font);
            using (Brush brush = new SolidBrush(ForeColor))
                e.Graphics.DrawString(caption, Font, brush, 0, (Height - size.Height) / 2);
            int y = Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, size.Width + 4, y, Width, y);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }
}
