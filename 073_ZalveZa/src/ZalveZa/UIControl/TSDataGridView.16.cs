/*
 * Adds a paging mode to a DataGridView in which scrolling, the mouse wheel and the paging keys
 * work out a target row index and raise a need-paging event through OnTSNeedPaging, so a handler
 * can load that part of the data. SetTSPageMode turns the mode on by taking the vertical scroll
 * bar's own Scroll handlers off by reflection, keeping them in pendingDelegate and putting
 * OnPagingScroll in their place; turning it off puts them back. The isToolTipShown field records
 * whether the mode is on and gates wheel and key paging. ProcessDataGridViewKey also handles
 * Ctrl+C copying and raises a copy event, and the quick-filter members store filter text in
 * fields.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;



namespace ZalveZa.UIControl
{
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        /// <summary>
        /// Returns at once if the grid is already in the requested state. Enabling reads Control's
        /// non-public Events list from the scroll bar and looks it up by the static EVENT_SCROLL
        /// key to get the combined Scroll delegate.
        /// </summary>
        public void SetTSPageMode(bool enabled)
        {
            if (isToolTipShown == enabled) return;
            if (enabled)
            {
                EventHandlerList events = (EventHandlerList)typeof(Control).GetProperty("Events", BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(this.VerticalScrollBar, null);
                FieldInfo fi = typeof(ScrollBar).GetField("EVENT_SCROLL", BindingFlags.NonPublic | BindingFlags.Static);
                pendingDelegate = events[fi.GetValue(this.VerticalScrollBar)];       //保存
                // With no Scroll handlers attached it returns before isToolTipShown is set, so the
                // mode stays off.
                if (pendingDelegate == null) return;
                EventInfo ei = this.VerticalScrollBar.GetType().GetEvent("Scroll");
                // GetInvocationList splits the multicast delegate so that each handler can be
                // removed on its own through the event's remove accessor.
                Delegate[] delegates = pendingDelegate.GetInvocationList();        //逐个拿出来
                for (int i = 0; i < delegates.Length; i++)
                {
                    ei.RemoveEventHandler(this.VerticalScrollBar, delegates[i]);
                }
                if (cellToolTip == null) cellToolTip = new System.Windows.Forms.ToolTip();
                // OnPagingScroll is now the scroll bar's only Scroll handler until the mode is
                // turned off.
                this.VerticalScrollBar.Scroll += new ScrollEventHandler(this.OnPagingScroll);   //重新绑定
            }
            else
            {   //从TS模式切换至普通模式
                // A null pendingDelegate means enabling never stored any handlers, so there is
                // nothing to reattach.
                if (pendingDelegate == null) throw new Exception("DataGridView 从翻页模式切换至普通模式发生错误。");
                EventInfo ei = this.VerticalScrollBar.GetType().GetEvent("Scroll");
                Delegate[] delegates = pendingDelegate.GetInvocationList();        //逐个拿出来
                for (int i = 0; i < delegates.Length; i++)
                {
                    ei.AddEventHandler(this.VerticalScrollBar, delegates[i]);     //再绑回去
                }
                // The -= works with a new delegate because delegates to the same method on the
                // same instance compare equal.
                this.VerticalScrollBar.Scroll -= new ScrollEventHandler(this.OnPagingScroll);
            }
            // Set only after the handlers were swapped, so a failed or early-returned enable
            // leaves the flag unchanged.
            isToolTipShown = enabled;
        }

        /// <summary>
        /// Acts only in paging mode. It ignores a wheel event that is already handled, one with
        /// Shift, Alt or Control held or a mouse button down, a hidden or disabled scroll bar, zero
        /// wheel scroll lines and a zero delta. Exceptions go to InvokeCommonFunction.
        /// </summary>
        private void HandleMouseWheelPaging(MouseEventArgs e)
        {
            try{
                if(isToolTipShown)
                {
                    HandledMouseEventArgs eHand = e as HandledMouseEventArgs;
                    if (eHand != null && eHand.Handled) return;
                    if ((Control.ModifierKeys & (Keys.Shift | Keys.Alt)) != 0) return;
                    if (Control.MouseButtons != MouseButtons.None) return;
                    if ((Control.ModifierKeys & Keys.Control) != 0) return;
                    if (this.VerticalScrollBar.Visible == false) return;
                    if (this.VerticalScrollBar.Enabled == false) return;
                    if (SystemInformation.MouseWheelScrollLines == 0) return;
                    if (e.Delta == 0) return;
                    int index;
                    // Moves by one screen of rows. With row 40 first and 15 rows shown, wheel up
                    // gives 25 and wheel down gives 55; with row 10 first, up gives -5, which is
                    // clamped to 0. Downward moves have no upper clamp.
                    if (e.Delta > 0)
                    {
                        index = this.FirstDisplayedScrollingRowIndex - this.DisplayedRowCount(true);
                        if (index < 0) index = 0;
                    }
                    else
                    {
                        index = this.FirstDisplayedScrollingRowIndex + this.DisplayedRowCount(true);
                    }
                    TSNeedPagingEventArgs args = new TSNeedPagingEventArgs(index);
                    OnTSNeedPaging(args);
                    return;
                }
            }
            catch (Exception ex)
            {
                InvokeCommonFunction(this, ex);
            }
        }
        /// <summary>
        /// exChanged means the key was handled here: the method then returns true without calling
        /// the base class.
        /// </summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            bool exChanged=false;
            try
            {
                // Insert or C with Control or Ctrl+Shift gets in, but only C copies.
                if ((e.KeyData & Keys.KeyCode) == Keys.Insert || (e.KeyData & Keys.KeyCode) == Keys.C)
                {
                    if ((e.KeyData & (Keys.Shift | Keys.Control | Keys.Alt)) == Keys.Control || (e.KeyData & (Keys.Shift | Keys.Control | Keys.Alt)) == (Keys.Shift | Keys.Control))
                    {
                        if ((e.KeyData & Keys.KeyCode) == Keys.C && this.ClipboardCopyMode != DataGridViewClipboardCopyMode.Disable)
                        {
                            if (AllowExport)
                            {
                                DataObject d = (DataObject)this.GetClipboardContent();
                                if (d != null)
                                {
                                    // If the first Clipboard.SetText throws, it is retried once
                                    // after Application.DoEvents runs pending messages; a second
                                    // failure reaches the outer catch.
                                    try { Clipboard.SetText(d.GetData(DataFormats.UnicodeText).ToString()); }
                                    catch { Application.DoEvents(); Clipboard.SetText(d.GetData(DataFormats.UnicodeText).ToString()); }
                                    OnCopySelectedRowsToClipboard(EventArgs.Empty);
                                }
                            }
                            // Set even when AllowExport is false, so Ctrl+C is consumed without
                            // copying.
                            exChanged = true;
                        }
                    }
                }
                // Prior/Up and Next/Down page by one screen, as in HandleMouseWheelPaging, but
                // they leave exChanged false, so the base key handling still runs after the paging
                // event.
                if ( isToolTipShown )
                {
                    int index = -1;
                    switch (e.KeyCode)
                    {
                        case Keys.Prior:
                        case Keys.Up:
                            index = this.FirstDisplayedScrollingRowIndex - this.DisplayedRowCount(true);
                            if (index < 0) index = 0;
                            if (index >= 0)
                            {
                                TSNeedPagingEventArgs args = new TSNeedPagingEventArgs(index);
                                this.OnTSNeedPaging(args);
                            }
                            break;
                        case Keys.Next:
                        case Keys.Down:
                            index = this.FirstDisplayedScrollingRowIndex + this.DisplayedRowCount(true);
                            if (index >= 0)
                            {
                                TSNeedPagingEventArgs args = new TSNeedPagingEventArgs(index);
                                this.OnTSNeedPaging(args);
                            }
                            break;
                        case Keys.Insert:
                        case Keys.C:
                            if ((e.KeyData & (Keys.Shift | Keys.Control | Keys.Alt)) == Keys.Control || (e.KeyData & (Keys.Shift | Keys.Control | Keys.Alt)) == (Keys.Shift | Keys.Control))
                            {
                                // The !exChanged check keeps this from copying a second time after
                                // the block above has already handled the same key.
                                if (!exChanged && (e.KeyData & Keys.KeyCode) == Keys.C && this.ClipboardCopyMode != DataGridViewClipboardCopyMode.Disable)
                                {
                                    if (AllowExport)
                                    {
                                        DataObject d = (DataObject)this.GetClipboardContent();
                                        if (d != null)
                                        {
                                            Clipboard.SetText(d.GetData(DataFormats.UnicodeText).ToString());
                                            OnCopySelectedRowsToClipboard(EventArgs.Empty);
                                        }
                                    }
                                    exChanged = true;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                InvokeCommonFunction(this, ex);
            }
            if (!exChanged) return base.ProcessDataGridViewKey(e);
            return true;
        }

        /// <summary>
        /// Raises the copy event only when a handler is attached.
        /// </summary>
        protected virtual void OnCopySelectedRowsToClipboard(EventArgs e)
        {
            if (this.copySelectedRowsHandler != null) 
                this.copySelectedRowsHandler(this, e);
        }
        protected virtual void OnTSNeedPaging(TSNeedPagingEventArgs args)
        {
            if (this.needPagingHandler != null)
                this.needPagingHandler(this, args);
        }
        /// <summary>
        /// Handlers are expected to write their answer into args.PageStatus.
        /// </summary>
        protected virtual void OnTSGetPagingStatus(TSGetPagingStatusEventArgs args)
        {
            if (this.getPagingStatusHandler != null)
                this.getPagingStatusHandler(this,args);
        }

        /// <summary>
        /// Arrow steps move by one row: they raise the paging event, sync SmallChange, set the
        /// first row, set isPagingActive and queue the tooltip hide. EndScroll maps the bar
        /// position onto a row. Any other scroll type only shows a one-based "第 n 行" tooltip 70
        /// pixels left of the bar, at half its height.
        /// </summary>
        private void OnPagingScroll(object sender, ScrollEventArgs e)
        {
            int _index;
            try
            {
                ScrollEventType scrollType = e.Type;
                if (scrollType == ScrollEventType.SmallDecrement)
                {
                    _index = this.FirstDisplayedScrollingRowIndex - 1;
                    if (_index < 0) _index = 0;
                    this.OnTSNeedPaging(new TSNeedPagingEventArgs(_index));
                    SynchronizeRowIndex();
                    this.FirstDisplayedScrollingRowIndex = _index;
                    isPagingActive = true;
                    // BeginInvoke queues the hide so that it runs after the current scroll message
                    // is done.
                    this.VerticalScrollBar.BeginInvoke(new SimpleHandler(UpdatePageTooltip));
                }
                else if (scrollType == ScrollEventType.SmallIncrement)
                {
                    _index = this.FirstDisplayedScrollingRowIndex + 1;
                    this.OnTSNeedPaging(new TSNeedPagingEventArgs(_index));
                    SynchronizeRowIndex();
                    this.FirstDisplayedScrollingRowIndex = _index;
                    isPagingActive = true;
                    this.VerticalScrollBar.BeginInvoke(new SimpleHandler(UpdatePageTooltip));
                }
                else if (scrollType == ScrollEventType.EndScroll)
                {
                    // The EndScroll that follows an arrow step is skipped here, so one click does
                    // not page twice.
                    if (isPagingActive)
                    {
                        isPagingActive = false;
                        return;
                    }
                    // Proportional mapping: NewValue 33, RowCount 100 and Maximum 70 give 3300/70
                    // = 47.14, rounded up to 48; a Maximum of 0 gives row 0.
                    if (this.VerticalScrollBar.Maximum != 0)
                        _index = (int)Math.Ceiling((decimal)e.NewValue * this.RowCount / this.VerticalScrollBar.Maximum);
                    else
                        _index = 0;
                    this.OnTSNeedPaging(new TSNeedPagingEventArgs(_index));
                    this.FirstDisplayedScrollingRowIndex = _index;
                    this.VerticalScrollBar.BeginInvoke(new SimpleHandler(UpdatePageTooltip));
                }
                else
                {
                    int _numIndex;
                    if (this.VerticalScrollBar.Maximum != 0)
                        _numIndex = (int)Math.Ceiling((decimal)e.NewValue * this.RowCount / this.VerticalScrollBar.Maximum);
                    else
                        _numIndex = 0;
                    cellToolTip.Show(String.Format("第 {0} 行", _numIndex + 1), this.VerticalScrollBar, -70, this.VerticalScrollBar.Height / 2);
                }
            }
            catch (Exception ex)
            {
                InvokeCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// Hides the tooltip unless the scroll bar has been disposed, and swallows any exception.
        /// </summary>
        private void UpdatePageTooltip()
        {
            try
            {
                if (cellToolTip != null)
                {
                    if (this.VerticalScrollBar.IsDisposed) return;
                    cellToolTip.Hide(this.VerticalScrollBar);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets SmallChange to Maximum divided by RowCount, with the fraction dropped: Maximum 1000
        /// and 300 rows give 3, and 0 rows give 0. It writes only when the value differs.
        /// </summary>
        private void SynchronizeRowIndex()
        {
            int smallChange;
            if (this.RowCount != 0)
            {
                smallChange = (int)((decimal)this.VerticalScrollBar.Maximum / this.RowCount);
            }
            else
            {
                smallChange = 0;
            }
            if (this.VerticalScrollBar.SmallChange != smallChange)
            {
                this.VerticalScrollBar.SmallChange = smallChange;
            }
        }

        /// <summary>
        /// When ScrollPagingModeEnabled is false it returns All without raising the event;
        /// otherwise All is the default, which a handler may overwrite.
        /// </summary>
        public TSDataPageRetrieve.enPageStatus GetPageStatus()
        {
            if (!ScrollPagingModeEnabled) return TSDataPageRetrieve.enPageStatus.All;
            TSGetPagingStatusEventArgs args = new TSGetPagingStatusEventArgs();
            args.PageStatus = TSDataPageRetrieve.enPageStatus.All;
            OnTSGetPagingStatus(args);
            return args.PageStatus;
        }

        #region 快速过滤功能
        /// <summary>
        /// Re-declared with new only to attach the designer default EditOnEnter; get and set pass
        /// straight through to the base property.
        /// </summary>
        [DefaultValue(DataGridViewEditMode.EditOnEnter)]
        public new DataGridViewEditMode EditMode
        {
            get
            {
                return base.EditMode;
            }
            set
            {
                base.EditMode = value;
            }
        }
        /// <summary>
        /// Stored in hasRowHeaderFilter.
        /// </summary>
        [DefaultValue(false)]
        public bool ColumnQuickFilterEnabled
        {
            get
            {
                return hasRowHeaderFilter;
            }
            set
            {
                hasRowHeaderFilter = value;
            }
        }
        /// <summary>
        /// Gives the same result as ColumnQuickFilterEnabled.
        /// </summary>
        internal bool IsColumnQuickFilterActive()
        {
            if (ColumnQuickFilterEnabled)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Backed by filterText, a different field from the column filter value read below.
        /// </summary>
        internal string GetQuickFilterText()
        {
            return this.filterText;
        }
        internal void SetQuickFilterText(string value)
        {
            this.filterText = value;
        }
        internal string GetColumnFilterValue()
        {
            return this.quickFilterText;
        }
        /// <summary>
        /// Stores the value as given in quickFilterText, with no checks.
        /// </summary>
        internal void SetColumnFilterValue(string value)
        {
            this.quickFilterText = value;
        }
        #endregion

    }
}
