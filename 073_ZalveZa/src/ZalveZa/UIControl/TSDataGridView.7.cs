/*
 * Switches the grid's edit mode as the row selection changes, asks for paging when the tooltip
 * flag is set, and custom-paints header cells, row header cells and an optional sum line.
 * Paging-related properties raise their change event only when the value really changes. Each
 * event keeps its handlers in a delegate field, updated with a lock-free compare-exchange loop.
 * Painting sends the column-header row to cellPainter and PaintCellForSumLine, row-header cells to
 * PaintRowHeaderCell, and every other cell to PaintAlternatingCell. Errors in the selection,
 * column-width and scroll handlers go to CommonFuntion.ShowError, while painting errors are
 * silently discarded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Drawing.Imaging;
using System.Threading;
namespace ZalveZa.UIControl
{
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        /// <summary>
        /// The base call runs before the try block, so SelectionChanged subscribers run first and
        /// their exceptions are not caught here. On an editable grid, selecting whole rows commits
        /// any pending edit and leaves editing programmatic. Clearing the row selection switches
        /// back to starting an edit when a cell is entered. The TSNeedPaging request follows only
        /// when isToolTipShown is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSelectionChanged(EventArgs e)
        {
            TSNeedPagingEventArgs em = null;
            base.OnSelectionChanged(e);
            try
            {
                // SelectedRows holds only fully selected rows, so selecting single cells takes the
                // else branch.
                if (this.SelectedRows.Count > 0)
                {
                    // A ReadOnly grid keeps whatever EditMode it already has; only editable grids
                    // are switched.
                    if (!this.ReadOnly)
                    {
                        this.EditMode = DataGridViewEditMode.EditProgrammatically;
                        this.CommitEdit(DataGridViewDataErrorContexts.LeaveControl);
                    }
                }
                else
                {
                    if (!this.ReadOnly)
                    {
                        this.EditMode = DataGridViewEditMode.EditOnEnter;
                    }
                }
                // Without the tooltip flag the method ends here, after the edit-mode handling, and
                // no paging request is raised.
                if (!this.isToolTipShown)
                {
                    return;
                }
                // FirstDisplayedScrollingRowIndex is -1 when no row is shown, for example on an
                // empty grid, so no paging request is made then.
                if (this.FirstDisplayedScrollingRowIndex > -1)
                {
                    em = new TSNeedPagingEventArgs(this.FirstDisplayedScrollingRowIndex);
                    this.OnTSNeedPaging(em);
                }
            }
            catch (Exception err)
            {
                // Failures from committing the edit or from TSNeedPaging handlers are shown to the
                // user and not rethrown.
                CommonFuntion.ShowError(this, err);
            }
        }
        /// <summary>ShowPagingHeader属性值更改时发生</summary>
        public event EventHandler ShowPagingHeaderChanged
        {
            // Lock-free subscribe: it combines the handler with the delegate it read, and stores
            // the result only if rowsChangedHandler still holds that delegate. If another thread
            // changed the field in between, the loop retries with the newer value.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler previous = null; EventHandler current = null; EventHandler combined = null;
                current = this.rowsChangedHandler;
                do
                {
                    previous = current;
                    combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref this.rowsChangedHandler, combined, previous);
                }
                while (current != previous);
            }
            // Delegate.Remove yields null once the last handler is gone, which lets
            // OnShowPagingHeaderChanged skip the call.
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler previous = null; EventHandler current = null; EventHandler combined = null;
                current = this.rowsChangedHandler;
                do
                {
                    previous = current;
                    combined = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref this.rowsChangedHandler, combined, previous);
                }
                while (current != previous);
            }
        }
        /// <summary>
        /// Invokes the handlers in rowsChangedHandler with this grid as sender; with no subscribers
        /// nothing happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnShowPagingHeaderChanged(EventArgs e)
        {
            if (this.rowsChangedHandler != null)
            {
                this.rowsChangedHandler(this, e);
            }
        }
        /// <summary>获取或设置分页控件是否可视
        /// </summary>
        [DefaultValue(false)]
        public bool ShowPagingHeader
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isPagingEnabled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning the current value raises nothing; for example, setting false twice
                // from the default raises no event.
                if (this.isPagingEnabled != value)
                {
                    this.isPagingEnabled = value;
                    OnShowPagingHeaderChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// 总记录数属性值更改时发生
        /// </summary>
        public event EventHandler PageTotalCountChanged
        {
            // Same compare-exchange subscription as above, stored in pageTotalCountChangedHandler.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler previous = null; EventHandler current = null; EventHandler combined = null;
                current = this.pageTotalCountChangedHandler;
                do
                {
                    previous = current;
                    combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref this.pageTotalCountChangedHandler, combined, previous);
                }
                while (current != previous);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler previous = null; EventHandler current = null; EventHandler combined = null;
                current = this.pageTotalCountChangedHandler;
                do
                {
                    previous = current;
                    combined = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref this.pageTotalCountChangedHandler, combined, previous);
                }
                while (current != previous);
            }
        }
        /// <summary>为总记录数属性の添加值引发PageTotalCountChanged事件.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnPageTotalCountChanged(EventArgs e)
        {
            // Called from the PageTotalCount setter only after the stored value has changed.
            if (this.pageTotalCountChangedHandler != null)
            {
                this.pageTotalCountChangedHandler(this, e);
            }
        }
        /// <summary>获取或设置总记录数属性
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PageTotalCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The value is kept in currentPageIndex; the Hidden serialization attribute keeps
                // the designer from writing it into generated code.
                return this.currentPageIndex;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Changing 100 to 120 raises PageTotalCountChanged once; assigning 120 again
                // raises nothing.
                if (this.currentPageIndex != value)
                {
                    this.currentPageIndex = value;
                    OnPageTotalCountChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// 分页时发生
        /// </summary>
        public event TSPagingEventHandler TSPaging
        {
            // Handlers are kept in pagingHandler with the same retry loop used by the other
            // events.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                TSPagingEventHandler previous = null; TSPagingEventHandler current = null; TSPagingEventHandler combined = null;
                current = this.pagingHandler;
                do
                {
                    previous = current;
                    combined = (TSPagingEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref this.pagingHandler, combined, previous);
                }
                while (current != previous);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                TSPagingEventHandler previous = null; TSPagingEventHandler current = null; TSPagingEventHandler combined = null;
                current = this.pagingHandler;
                do
                {
                    previous = current;
                    combined = (TSPagingEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref this.pagingHandler, combined, previous);
                }
                while (current != previous);
            }
        }
        /// <summary>
        /// Lets other types in the assembly raise TSPaging through the virtual OnTSPaging, so
        /// overrides in derived grids still run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RaiseTSPaging(TSPagingEventArgs e)
        {
            this.OnTSPaging(e);
        }
        /// <summary>引发TSPaging事件.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnTSPaging(TSPagingEventArgs e)
        {
            // No subscribers means paging requests are simply dropped.
            if (this.pagingHandler != null)
            {
                this.pagingHandler(this, e);
            }
        }
        /// <summary>当前页码属性值更改时发生
        /// </summary>
        public event EventHandler PageCurrentIndexChanged
        {
            // Handlers for this event live in filterChangedHandler.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler previous = null; EventHandler current = null; EventHandler combined = null;
                current = this.filterChangedHandler;
                do
                {
                    previous = current;
                    combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref this.filterChangedHandler, combined, previous);
                }
                while (current != previous);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler previous = null; EventHandler current = null; EventHandler combined = null;
                current = this.filterChangedHandler;
                do
                {
                    previous = current;
                    combined = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref this.filterChangedHandler, combined, previous);
                }
                while (current != previous);
            }
        }
        /// <summary>为当前页码属性值添加值引发PageCurrentIndexChanged事件.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPageCurrentIndexChanged(EventArgs e)
        {
            // Virtual, so a derived grid that overrides this without calling base stops the event
            // from reaching subscribers.
            if (this.filterChangedHandler != null)
            {
                this.filterChangedHandler(this, e);
            }
        }
        /// <summary>获取或设置当前页码属性
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PageCurrentIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Backed by currentRowIndex and, like PageTotalCount, hidden from designer
                // serialization.
                return this.currentRowIndex;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only a real change stores the value and raises PageCurrentIndexChanged.
                if (this.currentRowIndex != value)
                {
                    this.currentRowIndex = value;
                    OnPageCurrentIndexChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// 获取或设置行头列文本
        /// </summary>
        [DefaultValue("")]
        public string RowHeaderTextColumnName
        {
            // Backed by lastErrorMessage. When null or empty, GetRowHeaderText falls back to plain
            // row numbers.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.lastErrorMessage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // There is no change event and no check that the column exists; an unknown name
                // also results in row numbers.
                this.lastErrorMessage = value;
            }
        }


        /// <summary>
        /// 重写绘制事件,实现绘制单元格边框和一些功能按钮
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // The base call comes first so CellPainting subscribers still run. Header cells are
            // then marked Handled so the default header drawing is skipped. Data cells are left to
            // PaintAlternatingCell.
            base.OnCellPainting(e);
            // Any exception while painting is discarded, so nothing is shown and the paint pass
            // continues.
            try
            {
                // Row -1 is the column-header row, including the top-left corner cell, whose
                // column index is also -1.
                if (e.RowIndex == -1)
                {
                    this.cellPainter.PaintCell(e);
                    this.PaintCellForSumLine(e);
                    e.Handled = true;
                }
                else if (e.ColumnIndex == -1)
                {
                    this.PaintRowHeaderCell(e);
                    e.Handled = true;
                }
                else
                {
                    this.PaintAlternatingCell(e);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>获取垂直滚动条
        /// </summary>
        public ScrollBar VSBar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Exposes DataGridView's protected VerticalScrollBar for use outside the control.
                return this.VerticalScrollBar;
            }
        }
        /// <summary>获取或设置是否显示合计行
        /// </summary>
        [DefaultValue(false)]
        public bool ShowSumLine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isPrompting;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Turning the sum line on sets addRowCount to 2, and turning it off sets it back
                // to 1. The first change also creates statusLabel, which is kept afterwards.
                if (this.isPrompting != value)
                {
                    this.isPrompting = value;
                    if (value == true)
                    {
                        this.addRowCount = 2;
                    }
                    else
                    {
                        this.addRowCount = 1;
                    }
                    if (this.statusLabel == null)
                    {
                        // The label starts hidden, 21 px tall and as wide as the grid at that
                        // moment. It sits at x = 1 along the bottom edge; a 300 px tall grid puts
                        // it at y = 279. Its content is drawn by PaintSumLine.
                        this.statusLabel = new Label();
                        this.statusLabel.Text = "";
                        this.statusLabel.Visible = false;
                        this.statusLabel.Width = this.Width;
                        this.statusLabel.Height = 21;
                        this.statusLabel.Location = new Point(1, this.Height - this.statusLabel.Height);
                        this.statusLabel.BackColor = this.ColumnHeadersDefaultCellStyle.BackColor;
                        this.statusLabel.Paint += new PaintEventHandler(this.PaintSumLine);
                        this.Controls.Add(this.statusLabel);
                    }
                }
            }
        }
        /// <summary>重写列宽调整事件,实现对列头的自适应调整
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            // Only visible TSDataGridViewTextBoxColumn columns with a non-blank ColumnGroup have
            // their upper header cells redrawn after a width change. Other columns rely on the
            // base behaviour.
            base.OnColumnWidthChanged(e);
            try
            {
                TSDataGridViewTextBoxColumn column = e.Column as TSDataGridViewTextBoxColumn;
                if (column != null && column.Visible && column.ColumnGroup.Trim() != "")
                {
                    this.cellPainter.InvalidateUpperHeaderCells(column);
                }
            }
            catch (Exception err)
            {
                CommonFuntion.ShowError(this, err);
            }
        }
        /// <summary>
        /// Repaints only the column-header strip (full width, ColumnHeadersHeight tall) and only
        /// once scrolling ends, not on each scroll step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleScroll(object sender, ScrollEventArgs e)
        {
            try
            {
                if (e.Type == ScrollEventType.EndScroll)
                {
                    this.Invalidate(new Rectangle(0, 0, this.Width, this.ColumnHeadersHeight));
                }
            }
            catch (Exception err)
            {
                CommonFuntion.ShowError(this, err);
            }
        }
        /// <summary>
        /// Fills the whole cell with BackColorReadOnlyColumn, or with SystemColors.Control when
        /// that color is empty. Left, right and bottom grid lines are drawn 1 px inside the bounds;
        /// the top edge is not drawn here. A gray mark is added for rows with error text, and the
        /// text from GetRowHeaderText is centered.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PaintRowHeaderCell(DataGridViewCellPaintingEventArgs e)
        {
            Graphics graphics = e.Graphics;
            SolidBrush backBrush = new SolidBrush(BackColorReadOnlyColumn != Color.Empty ? BackColorReadOnlyColumn : SystemColors.Control);
            try
            {
                Pen pen = new Pen(this.GridColor);
                try
                {
                    Rectangle cellRect = this.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                    if (cellRect.Width == 0 && cellRect.Height == 0)
                    {
                        cellRect = e.CellBounds;
                    }
                    graphics.FillRectangle(backBrush, e.CellBounds);
                    // The right and bottom lines use Right - 1 and Bottom - 1 so they stay inside
                    // the cell's own bounds.
                    graphics.DrawLine(pen, e.CellBounds.X,
                        e.CellBounds.Y, e.CellBounds.X, e.CellBounds.Bottom - 1);
                    graphics.DrawLine(pen, e.CellBounds.Right - 1,
                        e.CellBounds.Y, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                    graphics.DrawLine(pen, e.CellBounds.X,
                        e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                    // Any non-empty ErrorText on the row adds the full-width exclamation mark.
                    if (this.Rows[e.RowIndex].ErrorText != "")
                    {
                        SolidBrush markBrush = new SolidBrush(Color.Gray);
                        try
                        {
                            SizeF markSize = graphics.MeasureString("！", this.Font);
                            // The mark's x is Right - markWidth + 4; with Right 40 and width 12 it
                            // starts at 32. It is vertically centered and nudged down 1 px.
                            graphics.DrawString("！", this.Font, markBrush, e.CellBounds.Right - markSize.Width + 4,
                                e.CellBounds.Top + ((e.CellBounds.Height - markSize.Height) / 2f) + 1);
                        }
                        finally
                        {
                            if (markBrush != null)
                            {
                                markBrush.Dispose();
                            }
                        }
                    }
                    // Text is centered both ways; a 40 px wide cell with 14 px wide text draws at
                    // X + 13.
                    string text = this.GetRowHeaderText(e);
                    SizeF textSize = graphics.MeasureString(text, this.Font);
                    using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
                    {
                        graphics.DrawString(text, this.Font, textBrush,
                            e.CellBounds.X + (e.CellBounds.Width - textSize.Width) / 2f,
                            e.CellBounds.Y + ((e.CellBounds.Height - textSize.Height) / 2f));
                    }
                }
                finally
                {
                    if (pen != null)
                    {
                        pen.Dispose();
                    }
                }
            }
            finally
            {
                if (backBrush != null)
                {
                    backBrush.Dispose();
                }
            }
        }
        //获取行头显示文本
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetRowHeaderText(DataGridViewCellPaintingEventArgs e)
        {
            // Defaults to the 1-based row number, so RowIndex 0 shows "1".
            string text = "";
            //行数从1开始
            int i = e.RowIndex + 1;
            text = i.ToString();
            if (string.IsNullOrEmpty(this.RowHeaderTextColumnName))
            {
                return (text);
            }
            if (DataSource == null)
            {
                return (text);
            }
            // When the bound table has the named column, the row's value is shown with trailing
            // spaces trimmed. A row with no DataRowView behind it shows empty text. A missing
            // column keeps the row number.
            if (DataSource.Table.Columns.Contains(RowHeaderTextColumnName))
            {
                DataRowView rowView = this.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (rowView != null)
                {
                    // A DBNull value becomes an empty string through ToString.
                    text = rowView[RowHeaderTextColumnName].ToString().TrimEnd();
                }
                else
                {
                    text = "";
                }
            }
            return (text);
        }
    #region 行列头事件
    /// <summary>
    /// 列头文本改变事件
    /// </summary>
    /// <param name="e"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected internal virtual void OnColumnUpperHeaderTextChanged(DataGridViewColumnEventArgs e)
    {
        // Protected internal so column types in the assembly can raise it when an upper header
        // text changes; handlers live in columnUpperHeaderTextChangedHandler.
        if (this.columnUpperHeaderTextChangedHandler != null)
        {
            this.columnUpperHeaderTextChangedHandler(this, e);
        }
    }
    #endregion
}
}
