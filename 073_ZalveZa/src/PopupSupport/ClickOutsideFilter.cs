/*
 * Watches application-wide mouse-down messages and hides a form when a press lands outside both
 * that form and a second monitored control. PreFilterMessage picks out the six button-down
 * messages (left, right and middle, in client and non-client areas) and hands them to MouseMove.
 * MouseMove compares the screen cursor position with the form's bounds and then with the control's
 * bounds. The filter acts only while registered with Application, and it never consumes a message.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PopupSupport
{
    // 过滤器
    // 当鼠标在主窗体和监视控件的范围以外按下时, 隐藏主窗体。
    class ClickOutsideFilter : IMessageFilter
    {
        private Form form = null;
        private Control _monitorControl = null;

        /// <summary>
        /// Both references are kept for the filter's lifetime; the form can later be swapped
        /// through TargetForm, and a null form makes the filter do nothing.
        /// </summary>
        public ClickOutsideFilter(Form form, Control control)
        {
            this.form = form;
            this._monitorControl = control;
        }

#region IMessageFilter 成员

        //当鼠标在非工作区的地方，单击左键时，发出该消息。
        const int WM_NCLBUTTONDOWN = 0x00A1;
        //当鼠标在非工作区的地方，单击右键时，发出该消息。
        const int WM_NCRBUTTONDOWN = 0x00A4;
        //当鼠标在非工作区的地方，单击中键时，发出该消息。
        const int WM_NCMBUTTONDOWN = 0x00A7;

        //在工作区，单击鼠标左键时，发出该消息。
        const int WM_LBUTTONDOWN = 0x0201;
        //在工作区，单击鼠标右键时，发出该消息。
        const int WM_RBUTTONDOWN = 0x0204;
        //在工作区，单击鼠标中键时，发出该消息。
        const int WM_MBUTTONDOWN = 0x0207;

        public Form TargetForm
        {
            get { return form; }
            set { form = value; }
        }

    // 声明消息的过滤器类
    public bool PreFilterMessage(ref Message m)
        {
            // Any exception from the bounds checks or Hide is swallowed, so the message still
            // continues through the application's loop.
            try 
            {
                if(TargetForm != null)
                {
                    int msgId = m.Msg;
                    if (WM_NCLBUTTONDOWN == msgId || 
                        WM_NCRBUTTONDOWN == msgId || 
                        WM_NCMBUTTONDOWN == msgId || 
                        WM_LBUTTONDOWN == msgId || 
                        WM_RBUTTONDOWN == msgId || 
                        WM_MBUTTONDOWN == msgId)

                        {
                            this.MouseMove();
                        }
                }
            }
            catch (System.Exception)
            {
                return false;
            }

            // Returning false on every path lets the message reach its normal target, so the click
            // that hides the form still acts on whatever was clicked.
            return false;
        }

#endregion

        
        // 当鼠标 在相应的事件时 判断当前鼠标的位置。
        private void MouseMove()
        {
            Point point;
            Rectangle RectFormControl;

            // 如果当前的这个控件不存在或已经销毁了。
            if (this._monitorControl == null || this._monitorControl.IsDisposed)
            {
                // Removing the filter stops later messages, but the current press is still checked
                // against the form below.
                Application.RemoveMessageFilter(this);
            }

            //点位置相对于屏幕的坐标
            point = Cursor.Position;

            Rectangle rectowner = this.form.Bounds;
            if (rectowner.Contains(point))
            {
                return;
            }

            if (this._monitorControl != null && !this._monitorControl.IsDisposed && this._monitorControl.Parent != null)
            {
                // Bounds is relative to the parent, so the screen point is converted to the
                // parent's client coordinates first; e.g. a control at (10,20) sized 100x30
                // accepts points from (10,20) to (109,49).
                RectFormControl = this._monitorControl.Bounds;
                //坐标转换
                Control dd = this._monitorControl.Parent;
                if (RectFormControl.Contains(dd.PointToClient(point)))
                {
                    return;
                }
            }

            // 点击在范围以外
            this.form.Hide();
        }

    }
}
