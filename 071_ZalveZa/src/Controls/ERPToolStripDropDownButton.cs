/*
 * A drop-down tool strip button that disables itself for the length of any operation signalled
 * through OperationEvent and then restores the Enabled value last set on it. Each click is wrapped
 * in OperationStart and OperationEnd raises, and the button text is put in WinFunction.eug only
 * while the click runs. It also fulfils IERPButton with fixed or forwarding members.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using Microsoft.Win32;
using ZalveZa.Helper;

namespace ZalveZa.Controls
{
    public class ERPToolStripDropDownButton : ToolStripDropDownButton, IERPButton
    {
        private ToolStripSeparator TSSSeparator;

        public ERPToolStripDropDownButton()
            : base()
        {
            // The requested state starts as enabled, matching the base default, so OperationEnd
            // re-enables the button unless Enabled was set false.
            _buffEnabled = true;
            OperationEvent.OperationStart += new EventHandler(OperationEvent_OperationStart);
            OperationEvent.OperationEnd += new EventHandler(OperationEvent_OperationEnd);
        }

        void OperationEvent_OperationEnd(object sender, EventArgs e)
        {
            try
            {
                base.Enabled = this.Enabled;
            }
            catch { }
        }

        void OperationEvent_OperationStart(object sender, EventArgs e)
        {
            // Only the base state is turned off; _buffEnabled keeps the requested value so that
            // OperationEnd can put it back.
            base.Enabled = false;
        }

        private bool _buffEnabled;
        /// <summary>
        /// Hides the base property, so reads give the requested value even while an operation has
        /// the base control disabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return _buffEnabled;
            }
            set
            {
                _buffEnabled = value;
                base.Enabled = value;
            }
        }



        public ToolStripSeparator Separator
        {
            get
            {
                return TSSSeparator;
            }
        }

        public void SetSeparator(ToolStripSeparator sep)
        {
            TSSSeparator = sep;
        }

        #region IERPButton 成员

        /// <summary>
        /// Reports no parent button, and assignments are ignored.
        /// </summary>
        IERPButton IERPButton.ParentButton
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        protected override void OnClick(EventArgs e)
        {
            OperationEvent.RaiseOperationStart();
            try
            {
                // 菜单的专属逻辑：构造菜单名称数组，并传给后续处理对象
                // 空字符串存储在WinFunction类的变量中，所以无需判断是否为null或空，因为两种条件下，都可以用""来判断
                // 插入名称，可能有若干批次的插入，在外部有一次单独的赋空操作
                WinFunction.eug = ((WinFunction.eug == "") ? "" : ",");
                WinFunction.eug += this.Text;
                base.OnClick(e);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                // 清空，让后续菜单不受影响
                WinFunction.eug = "";
                // Raised in finally, so subscribed buttons are re-enabled even when the click
                // handler throws.
                OperationEvent.RaiseOperationEnd();
            }
        }

        public new void PerformClick()
        {
            // Routes through the overridden OnClick, so programmatic clicks get the same operation
            // wrapping and eug setting.
            this.OnClick(EventArgs.Empty);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // With TSToolStripAutoDropDown set, hovering opens the menu without a click.
            if (WinFunction.TSToolStripAutoDropDown)
            {
                this.ShowDropDown();
            }
        }

        #endregion
        /* IERPButton 成员*/

        public bool Checked
        {
            // Always reports checked and ignores writes; the explicit CheckedChanged below never
            // fires because its accessors drop handlers.
            get
            {
                return true;
            }
            set
            {

            }
        }

        event EventHandler IERPButton.CheckedChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        bool IERPButton.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        string IERPButton.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        event EventHandler IERPButton.Click
        {
            add
            {
                this.Click += value;
            }
            remove
            {
                this.Click -= value;
            }
        }
    }
}
