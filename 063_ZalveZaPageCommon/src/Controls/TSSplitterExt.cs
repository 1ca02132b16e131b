/*
 * Paints a button band in the vertical middle of a WinForms splitter, and a click inside that band
 * toggles the visibility of the assigned control. After the toggle it repaints the splitter and
 * every control in its parent, then raises a parameterless event. The band's rectangle is rebuilt
 * when the splitter is constructed and on each size change. Mouse moves switch the cursor so the
 * band reads as a button rather than a drag handle. SetVisible takes the same repaint path for
 * changes made from code, without raising the event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

namespace ZalveZa.PageCommon.Controls
{
    public class TSSplitterExt : Splitter
    {
        public delegate void CtrlVisibleChanged();
        public event CtrlVisibleChanged CtrlVisibleChangedEven;
        private Control ctrl = null;
        private Rectangle rectButton = new Rectangle();
        /// <summary>
        /// Height of the button band in pixels; its width always follows the splitter's current
        /// width.
        /// </summary>
        private readonly int rectButtonHeight = 60;
        private Color _ButtonBackColor = SystemColors.Info;
        public Color ButtonBackColor
        {
            get { return _ButtonBackColor; }
            set { _ButtonBackColor = value; }
        }
        private Color _ButtonForeColor = Color.Black;
        public Color ButtonForeColor
        {
            get { return _ButtonForeColor; }
            set { _ButtonForeColor = value; }
        }
        private StringFormat strFmt = new StringFormat();
        private Font _ButtonFont = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point);
        public Font ButtonFont
        {
            get { return _ButtonFont; }
            set { _ButtonFont = value; }
        }

        public TSSplitterExt()
            : base()
        {
            strFmt.Alignment = StringAlignment.Center;
            strFmt.LineAlignment = StringAlignment.Center;
            // Uses the size the splitter has at construction; OnSizeChanged recomputes the band
            // once the real bounds are set.
            RefreshButtonBoundBox();
        }
        

        public Control ShowControl
        {
            get { return ctrl; }
            set { ctrl = value; }
        }

        private void RefreshButtonBoundBox()
        {
            this.rectButton.Size = new Size(this.Width, this.rectButtonHeight);
            // Centers the band vertically, e.g. Height 300 gives Y = (300 - 60) / 2 = 120; below
            // 60 pixels tall, Y turns negative and the band overhangs both edges.
            this.rectButton.Location = new Point(0, (this.Height - this.rectButtonHeight) / 2);   
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RefreshButtonBoundBox();
        }
        private string showedText = "<";  //控件显示，按钮上显示的文本
        private string hiddenedText = ">"; //控件隐藏，按钮上显示的文本
        public string ShowedText
        {
            get { return showedText; }
            set { showedText = value; }
        }

        public string HiddenedText
        {
            get { return hiddenedText; }
            set { hiddenedText = value; }
        }

        /// <summary>
        /// Gives ShowedText while the control is visible and HiddenedText while it is hidden; with
        /// no control assigned it is empty, so the band is drawn blank.
        /// </summary>
        protected string ButtonText
        {
            get
            {
                if (ctrl != null)
                {
                    if (ctrl.Visible) return ShowedText;
                    else return HiddenedText;
                }
                return "";
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            //画出button
            using (SolidBrush backBrush = new SolidBrush(_ButtonBackColor))
                e.Graphics.FillRectangle(backBrush, this.rectButton);
            //画出文本
            using (SolidBrush foreBrush = new SolidBrush(_ButtonForeColor))
                e.Graphics.DrawString(ButtonText, this.ButtonFont, foreBrush, (RectangleF)this.rectButton, this.strFmt);
            //画线
            Pen p = null;
            try
            {
                p = new Pen(_ButtonBackColor);
                // Draws a full-height line at x = Width - 1 in the button's back color, the
                // right-most column of the splitter.
                e.Graphics.DrawLine(p, new Point(rectButton.Width - 1, 0), new Point(rectButton.Width - 1, this.Height));
            }
            finally
            {
                if (p != null) p.Dispose();
            }
        }

        protected override void OnSplitterMoved(SplitterEventArgs sevent)
        {
            base.OnSplitterMoved(sevent);
            // After a drag, every control in the parent repaints at its new bounds; this relies on
            // Parent being non-null.
            foreach (Control c in this.Parent.Controls)
            {
                c.Invalidate();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Arrow over the band and VSplit elsewhere, so the band looks clickable while the rest
            // still drags.
            if (this.rectButton.Contains(e.Location))
            {
                this.Cursor = Cursors.Arrow;
            }
            else
            {
                this.Cursor = Cursors.VSplit;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Raises MouseClick through the base class before handling the button area.
            base.OnMouseClick(e);
            if (this.rectButton.Contains(e.Location))
            {
                if (ctrl != null)
                {
                    // Only clicks inside the band toggle; elsewhere the click just reaches
                    // MouseClick handlers.
                    ctrl.Visible = !ctrl.Visible;
                    this.Invalidate();
                    foreach (Control c in this.Parent.Controls)
                    {
                        c.Invalidate();
                    }
                    // Fires after the toggle and the invalidations, so handlers see the new
                    // Visible value.
                    if (CtrlVisibleChangedEven != null)
                        CtrlVisibleChangedEven();
                }
            }
        }
        /// <summary>
        /// Sets visibility and repaints as a click does, but does not raise CtrlVisibleChangedEven;
        /// does nothing if no control is assigned.
        /// </summary>
        public void SetVisible(bool bVisible)
        {
            if (ctrl != null)
            {
                ctrl.Visible = bVisible;
                this.Invalidate();
                foreach (Control c in this.Parent.Controls)
                {
                    c.Invalidate();
                }
            }
        }
    }
}
