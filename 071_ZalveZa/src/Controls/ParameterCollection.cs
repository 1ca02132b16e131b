/*
 * Defines a Windows Forms button and a tool-strip button that both implement IERPButton and share
 * an operation lock through OperationEvent. Each constructor subscribes the instance to
 * OperationStart, which disables it, and to OperationEnd, which restores the enabled state the
 * caller last asked for. A click therefore grays out every constructed button until that click's
 * handlers finish. OnClick runs every click: it raises OperationStart, records the button text in
 * WinFunction.m_sControlsHistory and calls the handlers. It passes any exception to DealWithError,
 * then clears the history and raises OperationEnd.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;

namespace ZalveZa.Controls
{
    public class ERPButton : Button, IERPButton
    {
        /// <summary>
        /// These hold the state callers requested, kept apart from base.Enabled, which the
        /// operation lock overrides for a while.
        /// </summary>
        private bool visible;
        private bool enabled;
        public ERPButton()
        {
            OperationEvent.OperationStart += delegate(object sender,EventArgs e)
            {
                // Writes base.Enabled directly so the remembered enabled flag is untouched and can
                // be restored when the operation ends.
                base.Enabled=false;
            };
            OperationEvent.OperationEnd += delegate(object sender, EventArgs e)
            {
                // Goes through the new Enabled setter, so the caller's last requested value is
                // applied again.
                this.Enabled = enabled;
            };
            visible=true;
            enabled=true;
        }

        public new bool Enabled
        {
            get { return enabled; }
            set { enabled = value;base.Enabled=value; }
        }

        public new bool Visible
        {
            get { return visible; }
            set { visible = value; base.Visible = value; }
        }


        /// <summary>
        /// Calls the overridden OnClick, so a click made from code also runs under the lock and the
        /// error handling.
        /// </summary>
        public new void PerformClick()
        {
            OnClick(new EventArgs());
        }

        /// <summary>
        /// 在单击按钮时发生
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            OperationEvent.RaiseOperationStart();
            try
            {
                // Sets the history to the button text, with a comma in front when it was
                // non-empty: "" gives "Save", while "Open" gives ",Save".
                ZalveZa.Helper.WinFunction.m_sControlsHistory = ((string.Compare(ZalveZa.Helper.WinFunction.m_sControlsHistory,"")==0 ? "" : ",") + this.Text);
                base.OnClick(e);
            }
            catch (System.Exception ex)
            {
                Helper.WinFunction.DealWithError(ex);
            }
            finally
            {
                // This runs even when a handler threw, so the history is cleared and the buttons
                // are re-enabled.
                ZalveZa.Helper.WinFunction.m_sControlsHistory = "";
                OperationEvent.RaiseOperationEnd();
            }
        }

        #region IERPButton 成员

        /// <summary>
        /// A plain button keeps no separator here, so Separator is always null and SetSeparator
        /// ignores its argument.
        /// </summary>
        public ToolStripSeparator Separator
        {
            get
            {
                return null;
            }
        }

        public void SetSeparator(ToolStripSeparator sep)
        {
            
        }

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

        /// <summary>
        /// Reads true whatever is assigned, and the interface CheckedChanged accessors drop their
        /// subscribers.
        /// </summary>
        public new bool Checked
        {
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

        string IERPButton.Name
        {
            get
            {
                return Name;
            }
            set
            {
                Name = value;
            }
        }

        /// <summary>
        /// Forwards interface subscriptions to the control's own Click event, which base.OnClick
        /// raises inside the locked section.
        /// </summary>
        event EventHandler IERPButton.Click
        {
            add
            {
                base.Click += value;
            }
            remove
            {
                base.Click -= value;
            }
        }

        #endregion
    }

    public class ERPToolButton : System.Windows.Forms.ToolStripButton, IERPButton
    {
        private bool visible;
        private bool enabled;
        private ToolStripSeparator sep;
        public ERPToolButton()
        {
            OperationEvent.OperationStart += delegate(object sender,EventArgs e)
            {
                base.Enabled=false;
            };
            OperationEvent.OperationEnd += delegate(object sender, EventArgs e)
            {
                // Any exception from restoring Enabled is discarded, so this handler returns
                // normally and later OperationEnd subscribers still run.
                try
                {
                    this.Enabled = enabled;
                }
                catch { }
            };
            visible = true;
            enabled = true;
        }

        public new bool Enabled
        {
            get { return enabled; }
            set { enabled = value;base.Enabled=value; }
        }

        public new bool Visible
        {
            get { return visible; }
            set { visible = value; base.Visible = value; }
        }

        public new void PerformClick()
        {
            OnClick(new EventArgs());
        }

        /// <summary>
        /// 在单击按钮时发生
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            OperationEvent.RaiseOperationStart();
            try
            {
                Helper.WinFunction.m_sControlsHistory = ((string.Compare(Helper.WinFunction.m_sControlsHistory, "") == 0 ? "" : ",") + this.Text);
                    
                // Focuses the owning strip and selects this item before the handlers run; Owner is
                // null when the item is on no strip.
                if(Owner != null) Owner.Focus();
                this.Select();
                    
                base.OnClick(e);
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
            finally
            {
                Helper.WinFunction.m_sControlsHistory = "";
                OperationEvent.RaiseOperationEnd();
            }
        }
        #region IERPButton 成员

        public ToolStripSeparator Separator
        {
            get
            {
                return sep;
            }
        }

        /// <summary>
        /// Stores the separator paired with this item, which Separator returns.
        /// </summary>
        public void SetSeparator(ToolStripSeparator sep)
        {
            this.sep = sep;
        }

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

        /// <summary>
        /// Checked and CheckedChanged map straight onto the ToolStripButton's own check state and
        /// event.
        /// </summary>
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

        string IERPButton.Name
        {
            get
            {
                return Name;
            }
            set
            {
                Name = (string)value;
            }
        }

        event EventHandler IERPButton.Click
        {
            add
            {
                base.Click += value;
            }
            remove
            {
                base.Click -= value;
            }
        }

        event EventHandler IERPButton.CheckedChanged
        {
            add
            {
                CheckedChanged += value;
            }
            remove
            {
                CheckedChanged -= value;
            }
        }
        #endregion
    }
}
