/*
 * A menu item that takes part in a shared operation cycle. Each instance subscribes in its
 * constructor to the static OperationEvent start and end events, so the item is greyed out while
 * any operation runs and gets its own requested state back when the operation ends. A click raises
 * the start event, stores the item's text in WinFunction.eug, runs the normal click handlers, and
 * passes any exception to WinFunction.DealWithError. It then clears that value and raises the end
 * event. The IERPButton members forward to the matching base ToolStripMenuItem members.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.BaseType;

namespace ZalveZa.Controls
{
    /// <summary>
    /// 业务菜单项，操作进行中自动禁用
    /// </summary>
    public class ERPToolStripMenuItem : ToolStripMenuItem, IERPButton
    {
        private IERPButton _ParentButton;
        /// <summary>
        /// The state the caller asked for, kept apart from base.Enabled, which operations switch
        /// off for a time; it starts true so a new item is usable.
        /// </summary>
        private bool _Enabled = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ERPToolStripMenuItem()
            : this("")
        {
        }

        /// <summary>
        /// 初始化按钮
        /// </summary>
        /// <param name="text">按钮显示文本</param>
        public ERPToolStripMenuItem(string text)
        {
            // These handlers react to operations started by any control, this item's own OnClick
            // included, not only to clicks on this item.
            OperationEvent.OperationStart += new EventHandler(OperationEvent_OperationStart);
            OperationEvent.OperationEnd += new EventHandler(OperationEvent_OperationEnd);

            this.Text = text;
        }

        /// <summary>
        /// 响应操作开始事件，禁用按钮，操作完成后再启用。
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void OperationEvent_OperationStart(object sender, EventArgs e)
        {
            base.Enabled = false;
        }

        /// <summary>
        /// 响应操作完成事件，启用按钮
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void OperationEvent_OperationEnd(object sender, EventArgs e)
        {
            // If Enabled was set to false earlier, the item stays disabled after the operation
            // ends. Any exception from setting the base state is discarded here rather than
            // leaving this handler.
            try
            {
                base.Enabled = this.Enabled;
            }
            catch { }
        }

        /// <summary>
        /// 按钮有效
        /// </summary>
        public new bool Enabled
        {
            get { return _Enabled; }
            // Both values are written, so the change shows at once; setting true during a running
            // operation makes the item clickable again before the end event.
            set
            {
                _Enabled = value;
                base.Enabled = value;
            }
        }

        #region IERPButton 成员

        /// <summary>
        /// 按钮父指针
        /// </summary>
        public IERPButton ParentButton
        {
            get
            {
                return _ParentButton;
            }
            set
            {
                _ParentButton = value;
            }
        }

        /// <summary>按钮单击事件
        /// <para>★① 准备操作</para> 
        /// <para>触发操作开始事件</para> 
        /// <para>★② 取得并保存按钮路径</para> 
        /// <para>★④ 触发按钮单击时间</para> 
        /// <para>④ 记录异常并向客户显示</para> 
        /// <para>★⑤ 清除按钮路径，为下一次操作准备环境</para> 
        /// <para>清除按钮路径</para> 
        /// <para>★⑥ 触发操作完成事件</para>
        /// </summary>
        /// <param name="e">点击事件参数</param>
        protected override void OnClick(EventArgs e)
        {
            // ★① 在触发按钮单击事件前，发出“操作开始事件”
            OperationEvent.RaiseOperationStart();

            // The finally block clears the path and raises the end event even when a handler
            // throws, so items disabled by the start event are re-enabled.
            try
            {
                // ② 用当前按钮的显示文本（Text）生成按钮路径，然后触发本类父类的按钮单击事件
                WinFunction.eug = (WinFunction.eug == "" ? "" : ",") + (string)this.Text;

                // ★④ 触发按钮单击事件
                // Mono's ToolStripMenuItem.OnClick ignores a disabled item, and the operation start
                // above has just disabled this one, so its requested state is put back first.
                base.Enabled = _Enabled;
                base.OnClick(e);
            }
            catch (Exception ex)
            {
                // ⑥ 处理异常。
                WinFunction.DealWithError(ex);
            }
            finally
            {
                // 消除按钮路径。
                WinFunction.eug = "";

                // ★⑥ 发出“操作完成事件”
                OperationEvent.RaiseOperationEnd();
            }

        }
        #endregion

        /// <summary>
        /// 触发点击事件
        /// </summary>
        public new void PerformClick()
        {
            // Goes through OnClick, so a click from code gets the same start and end events, path
            // and error handling; this method hides the base one, so a caller holding a
            // ToolStripItem reference still gets the base behaviour.
            OnClick(EventArgs.Empty);
        }

        #region IERPButton 成员

        bool IERPButton.Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        #endregion

        #region IERPButton 成员

        bool IERPButton.Checked
        {
            get
            {
                return base.Checked;
            }
            set
            {
                base.Checked = value;
            }
        }

        #endregion

        #region IERPButton 成员

        string IERPButton.Name
        {
            get
            {
                return (string)base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        #endregion

        /// <summary>
        /// Handlers added through the interface go on the base event, so base.OnClick inside the
        /// wrapped click runs them.
        /// </summary>
        event EventHandler IERPButton.Click
        {
            add { base.Click += value; }
            remove { base.Click -= value; }
        }

        event EventHandler IERPButton.CheckedChanged
        {
            add { base.CheckedChanged += value; }
            remove { base.CheckedChanged -= value; }
        }
    }
}
