/*
 * Extends ToolStrip so that subscribers hear when the strip goes from showing no items to showing
 * at least one, and back. It tracks this with one flag, isContainEmpty, which the add, remove and
 * visibility handlers all read and update. Adding an ERPToolButton hooks its VisibleChanged event,
 * and removing it unhooks it, so later show/hide changes trigger a rescan of all items. It also
 * overrides Tab and Shift+Tab to move the selection two items at a time, and sends any exception
 * to WinFunction.DealWithError.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalveZa.Helper;

namespace ZalveZa.Controls
{
	/// <summary>
	/// ToolStrip控件，扩展了当ToolStrip中无有效子控件（ToolStrip中的ToolStripItem的Visible都为False）触发空触发事件
	/// </summary>
	/// <remarks>
	/// 相关事件：EmptyToContain,ContainToEmpty
	/// </remarks>
	public class ERPToolStripPerm : ToolStrip
	{
		private EventHandler EmptyToContainEvent;
		private EventHandler ContainToEmptyEvent;

        /// <summary>
        /// ContainToEmpty换成EmptyToContain
        /// </summary>
        public event EventHandler EmptyToContain
        {
            add { EmptyToContainEvent = (EventHandler)Delegate.Combine(EmptyToContainEvent, value); }
            remove { EmptyToContainEvent = (EventHandler)Delegate.Remove(EmptyToContainEvent, value); }
        }
        /// <summary>
        /// EmptyToContain换成ContainToEmpty
        /// </summary>
        public event EventHandler ContainToEmpty
        {
            add { ContainToEmptyEvent = (EventHandler)Delegate.Combine(ContainToEmptyEvent, value); }
            remove { ContainToEmptyEvent = (EventHandler)Delegate.Remove(ContainToEmptyEvent, value); }
        }

		/// <summary>
		/// True means the last raised state was "no visible items". It starts true, so the first
		/// visible button raises EmptyToContain.
		/// </summary>
		private bool isContainEmpty=true;

        /// <summary>
        /// 重载添加OnItemAdded方法
        /// </summary>
        /// <param name="e"></param>
		protected override void OnItemAdded(ToolStripItemEventArgs e)
		{
			base.OnItemAdded(e);

			try
			{
				// Only ERPToolButton items are hooked for visibility changes. Other item types are
				// still counted when ItemVisibleChanged rescans.
				ERPToolButton btn=e.Item as ERPToolButton;
				if(btn==null)
					return;

				btn.VisibleChanged+=new EventHandler(ItemVisibleChanged);

				if(isContainEmpty && btn.Visible)
				{
					// The flag changes only when a handler is attached. With no subscriber the
					// state stays as it was, and the transition is raised later to whoever
					// subscribes.
					if(EmptyToContainEvent!=null)
					{
						isContainEmpty=false;
						EmptyToContainEvent(this,EventArgs.Empty);
					}
				}
			}
			catch(Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

        /// <summary>
        /// 重载添加OnItemRemoved方法
        /// </summary>
        /// <param name="e"></param>
		protected override void OnItemRemoved(ToolStripItemEventArgs e)
		{
			base.OnItemRemoved(e);

			try
			{
				ERPToolButton btn=e.Item as ERPToolButton;
				if(btn!=null)
					btn.VisibleChanged-=new EventHandler(ItemVisibleChanged);

				// This checks the item count, not visibility, so removing the last visible button
				// while hidden ones remain raises nothing here.
				if(this.Items.Count==0)
				{
					if(ContainToEmptyEvent!=null)
					{
						isContainEmpty=true;
						ContainToEmptyEvent(this,EventArgs.Empty);
					}
				}
			}
			catch(Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

		private void ItemVisibleChanged(object sender, EventArgs e)
		{
			try
			{
				// Scans every item and stops at the first visible one. Events are raised only when
				// the result differs from the stored flag, so repeated show/hide of the same state
				// raises nothing.
				bool isEmpty=true;
				foreach(ToolStripItem item in this.Items)
				{
					if(item.Visible)
					{
						isEmpty=false;
						break;
					}
				}
				if(isEmpty && !isContainEmpty)
				{
					if(ContainToEmptyEvent != null)
					{
						isContainEmpty = true;
						ContainToEmptyEvent(this, EventArgs.Empty);
					}
				}
				else if(!isEmpty && isContainEmpty)
				{
					if(EmptyToContainEvent!=null)
					{
						isContainEmpty=false;
						EmptyToContainEvent(this,EventArgs.Empty);
					}
				}
			}
			catch(Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

        /// <summary>
        /// ERPTollStrip中Tab键移动光标
        /// </summary>
        /// <param name="m"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message m, Keys keyData)
        {
            try
            {
                if (keyData == Keys.Tab)
                {
                    // Tab jumps from a selected non-separator item at index i to i+2. The bound
                    // Count-2 keeps i+2 in range. For example, with [A, sep, B, sep, C] and A
                    // selected, Count is 5, so i runs from 0 to 2 and B at index 2 is selected.
                    int nEnd = this.Items.Count - 2;
                    for (int i = 0; i < nEnd; i++)
                    {
                        if (!(this.Items[i] as ToolStripItem).Selected)
                            continue;

                        if (this.Items[i] is ToolStripSeparator)
                            continue;

                        (this.Items[i + 2] as ToolStripItem).Select();
                        return true;
                    }
                }
                else if (keyData == (Keys.Shift | Keys.Tab))
                {
                    int nEnd = this.Items.Count;
                    // Shift+Tab mirrors this: starting at 2 keeps i-2 at 0 or above. If no
                    // selected item matches, the key falls through to the base handling.
                    for (int i = 2; i < nEnd; i++)
                    {
                        if (!(this.Items[i] as ToolStripItem).Selected)
                            continue;

                        if (this.Items[i] is ToolStripSeparator)
                            continue;

                        (this.Items[i - 2] as ToolStripItem).Select();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            return base.ProcessCmdKey(ref m, keyData);
        }

		#region 释放资源
		/// <summary>
		/// 重载Dispose，释放
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region 组件设计器生成的代码

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		/// <summary>
		/// The flag is set again here before the designer container is created.
		/// </summary>
		public ERPToolStripPerm()
		{
			this.isContainEmpty=true;
			InitializeComponent();
		}
	}
}
