/*
 * Watches application-wide mouse button presses and hides one control when a press lands outside
 * it, as a click-away dismissal. The constructor stores the control. While this object is
 * registered as a message filter, PreFilterMessage sees each queued message and calls MouseMassge
 * for any client-area or non-client-area button-down. MouseMassge maps the cursor into the
 * parent's client coordinates and compares it with the control's Bounds, setting Visible to false
 * when the cursor is outside.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ControlMouseFilters
{
    internal class MouseMessageFilter : IMessageFilter
    {
        /// <summary>
        /// The NC codes are button-downs over the non-client area, such as a title bar or border,
        /// and the others are over the client area, for the left, right and middle buttons.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int WM_NCRBUTTONDOWN = 0xA4;
        private const int WM_NCMBUTTONDOWN = 0xA7;
        private const int WM_LBUTTONDOWN = 0x201;
        private const int WM_RBUTTONDOWN = 0x204;
        private const int WM_MBUTTONDOWN = 0x207;

        private object _ctlOver;

        public MouseMessageFilter(Control tsComboBox)
        {
            _ctlOver = tsComboBox;
        }

        /// <summary>
        /// Any exception from the check is swallowed, and the result is always false, so the click
        /// is never consumed and still reaches its target.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            try
            {
                if (_ctlOver != null)
                {
                    int num = m.Msg;

                    if (num == WM_NCLBUTTONDOWN || num == WM_NCRBUTTONDOWN ||
                        num == WM_NCMBUTTONDOWN || num == WM_LBUTTONDOWN ||
                        num == WM_RBUTTONDOWN || num == WM_MBUTTONDOWN)
                    {
                        MouseMassge();
                    }
                }
            }
            catch { }
            return false;
        }

        private void MouseMassge()
        {
            Point ptCur = new Point();
            Rectangle rDrawArea = new Rectangle();

            // Unregisters this filter once the control is gone so it stops receiving messages.
            if (_ctlOver == null || ((Control)_ctlOver).IsDisposed)
            {
                Application.RemoveMessageFilter(this);
            }

            ptCur = Cursor.Position;
            rDrawArea = ((Control)_ctlOver).Bounds;
            // Cursor.Position is in screen coordinates while Bounds is relative to the parent, so
            // the point is mapped into the parent's client space before the test.
            if (rDrawArea.Contains(((Control)_ctlOver).Parent != null ? ((Control)_ctlOver).Parent.PointToClient(ptCur) : ptCur))
                return;

            //判断当前光标是否在父控件的显示显示区域
            rDrawArea = ((Control)_ctlOver).Bounds;
            // With no parent nothing is hidden, so a top-level control stays visible here.
            if (((Control)_ctlOver).Parent != null)
            {
                //如果父控件光标相对于父控件时不显示
                if (!rDrawArea.Contains(((Control)_ctlOver).Parent.PointToClient(ptCur)))
                {
                    ((Control)_ctlOver).Visible = false;
                }
            }
        }
    }
}
