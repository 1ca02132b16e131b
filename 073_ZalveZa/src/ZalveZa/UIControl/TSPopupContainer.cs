/*
 * Shows a control as a drop-down popup at a screen point and closes it when the owner's form
 * moves, starts resizing, loses focus or closes. The constructor wraps the shown control in a
 * ToolStripControlHost and makes it the only item of a ToolStripDropDown, which can also close
 * itself through AutoClose. Show with two coordinates re-subscribes the close handlers on the
 * owner's form and then calls the Point overload. That overload sizes the drop-down from the host
 * while it is hidden and then displays it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public class TSPopupContainer
    {
        // 宿主控件,通过它找到所在的主窗口
        private Control panelCustomerListContainer = null;
        // 需要弹出显示的控件
        private Control panelShowContainer = null;
        // 包含弹出对象的 弹出窗口
        private ToolStripDropDown panelPopuContainer = new ToolStripDropDown();
        // 承载显示控件的宿主项
        private ToolStripControlHost controlHost = null;

        public TSPopupContainer(Control ownerControl, Control showControl)
        {
            this.panelCustomerListContainer = ownerControl;
            this.panelShowContainer = showControl;

            // AutoSize is turned off on the host, and Show(Point) later reads the host's Width and
            // Height to size the drop-down.
            controlHost = new ToolStripControlHost(this.panelShowContainer);
            controlHost.AutoSize = false;
            controlHost.BackColor = this.panelPopuContainer.BackColor;
            controlHost.Control.Location = new Point(0, 0);

            this.panelPopuContainer.BackColor = System.Drawing.Color.White;
            this.panelPopuContainer.AutoSize = false;
            // AutoClose lets the drop-down close on its own when a click or focus moves elsewhere,
            // apart from the form handlers registered below.
            this.panelPopuContainer.AutoClose = true;
            this.panelPopuContainer.Padding = System.Windows.Forms.Padding.Empty;
            this.panelPopuContainer.Margin = System.Windows.Forms.Padding.Empty;
            // Clearing first leaves the host as the single item, so the drop-down's content is
            // just the shown control.
            panelPopuContainer.Items.Clear();
            panelPopuContainer.Items.Add(controlHost);
        }

        #region 基本处理
        

        /// <summary>
        /// 弹出一个容器
        /// </summary>
        /// <param name="screenLeft">显示的位置</param>
        /// <param name="screenRight">显示位置的纵坐标</param>
        public void Show(int screenLeft, int screenRight)
        {
            // 重新注册事件
            this.RemoveMonitorShowContainerEvent(this.panelCustomerListContainer);
            // Removing first keeps one subscription per event across repeated calls instead of
            // stacking handlers. Delegate removal matches on target and method, so the new
            // delegate instances still detach the earlier ones.
            this.AddMonitorShowContainerEvent(this.panelCustomerListContainer);

            Point screenPoint = new System.Drawing.Point(screenLeft, screenRight);
            this.Show(screenPoint);
        }

        /// <summary>
        /// 弹出一个容器
        /// </summary>
        /// <param name="screenLocation"></param>
        public void Show(Point screenLocation)
        {
            // Size is recomputed only while hidden, so showing an already visible popup just moves
            // it; e.g. a 200x120 host gives a 201x121 drop-down.
            if (!this.panelPopuContainer.Visible)
            {
                controlHost.Control.Location = new Point(0, 0);
                panelPopuContainer.Size = new Size(controlHost.Width + 1, controlHost.Height + 1);
            }

            this.panelPopuContainer.Show(screenLocation);
        }
        

        /// <summary>
        /// 关闭页面
        /// </summary>
        public void Close()
        {
            this.panelPopuContainer.Close();
        }
        #endregion

        #region 一些事件监听


        /// <summary>
        /// 监听主窗体的事件: 主窗体移动、改变大小、关闭或失去焦点时关闭弹出窗口
        /// </summary>
        /// <param name="e"></param>
        void AddMonitorShowContainerEvent(System.Windows.Forms.Control e)
        {
            if (e != null)
            {
                // FindForm returns null while the owner is not on a form; then no handlers are
                // attached, and the popup closes only through AutoClose or an explicit Close.
                Form form = e.FindForm();
                if (form != null)
                {
                    form.LocationChanged += new EventHandler(ControlFormLocationChangeHandler);
                    // Moving, beginning a resize and, below, losing focus all share one handler
                    // that simply closes the popup.
                    form.ResizeBegin += new EventHandler(ControlFormLocationChangeHandler);
                    // 当窗体关闭时,我们的弹出窗口需要随着关闭
                    form.FormClosing += new FormClosingEventHandler(ControlFormCloseingDropHandler);
                    // 当窗体发生失去焦点时
                    form.LostFocus += new EventHandler(ControlFormLocationChangeHandler);
                }
            }
        }


        /// <summary>
        /// 取消对主窗体事件的监听
        /// </summary>
        /// <param name="e"></param>
        void RemoveMonitorShowContainerEvent(System.Windows.Forms.Control e)
        {
            if (e != null)
            {
                Form form = e.FindForm();
                if (form != null)
                {
                    form.LocationChanged -= new EventHandler(ControlFormLocationChangeHandler);
                    form.ResizeBegin -= new EventHandler(ControlFormLocationChangeHandler);
                    form.FormClosing -= new FormClosingEventHandler(ControlFormCloseingDropHandler);
                    form.LostFocus -= new EventHandler(ControlFormLocationChangeHandler);
                }
            }
        }


        /// <summary>
        /// 当主窗体移动、改变大小或失去焦点时 关闭弹出窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ControlFormLocationChangeHandler(object sender, EventArgs e)
        {
            // The handlers stay attached after the popup closes. Only the removal step at the
            // start of the two-coordinate Show detaches them, so each later move or focus loss
            // calls Close again.
            this.Close();
        }


        private void ControlFormCloseingDropHandler(object sender, FormClosingEventArgs e)
        {
            this.Close(); //主界面关闭则, 弹出菜单界面关闭
        }

        #endregion
    }
}
