/*
 * Extends the grid's editing behaviour in three ways. When a prompt-step or combo-step cell is
 * committed, the typed code is looked up through CellInputPromptGetData; the matched row's ID,
 * code and text are written into the bound row, and CellPromptPageReturn is raised. Keyboard
 * commands drive navigation: Enter walks to the next visible, editable cell in display order,
 * Ctrl+Enter and Ctrl+Tab jump to the next row, and the prompt shortcut raises a cancellable
 * prompt click. While the column popup is open, arrow keys and the mouse wheel move its selection
 * instead of the grid. The custom events keep their handlers in fields updated with lock-free
 * compare-and-swap loops.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// 类名：TSDataGridView
    /// 功能概要：个性化DataGridView控件
    /// 备注说明：扩展数据输入表格控件，DataGridView类为.NET框架预定义数据表格
    /// </summary>
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        /// <summary>
        /// 判断当前单元格是否是提示输入 单元格
        /// 如果是，执行提示输入功能
        /// </summary>
        /// <param name="cell">要判断的单元格</param>
        /// <param name="Msg">错误提示</param>
        /// <returns>如果输入单元格错误返回false， 成功返回true</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryCommitCellInput(TSDataGridViewTextBoxCell cell, out string Msg)
        {
            // Msg stays empty on every success path; only the error-return and no-match paths fill
            // it.
            Msg = "";
            // Only PromptStep and ComboStep cells are checked on commit; any other prompt type is
            // accepted as typed and returns true.
            if (cell.PromptButtonType != enPromptButtonType.PromptStep &&
                cell.PromptButtonType != enPromptButtonType.ComboStep)
            {
                return true;
            }
            // Cells that are read-only, or whose text box is read-only, are accepted without any
            // lookup.
            if (cell.ReadOnly || cell.TextBoxReadOnly)
            {
                return true;
            }
            // The typed text is read from the active text box editing control, not from
            // cell.Value; if the grid is not editing through such a control, there is nothing to
            // check.
            DataGridViewTextBoxEditingControl tebText = this.EditingControl as DataGridViewTextBoxEditingControl;
            if (tebText == null)
            {
                return true;
            }
            // Trimmed, so " A01 " and "A01" are treated as the same entry.
            string CellValue = tebText.Text.Trim();
            // Clearing the text writes DBNull into the row's ID, code and text values. It raises
            // CellPromptPageReturn with a null row so listeners can reset dependent columns, and
            // resets displayText so the next non-empty entry is looked up again.
            if (CellValue == "")
            {
                UpdateDataRowValue(cell, DBNull.Value, DBNull.Value, DBNull.Value);
                CellPromptReturnArgs enEvent = new CellPromptReturnArgs(
                    cell.ColumnIndex, cell.RowIndex, null, null);
                OnCellPromptPageReturn(enEvent);
                cell.displayText = "";
                return true;
            }
            // displayText holds the last text that was resolved. The comparison ignores case, so
            // typing "a01" after "A01" was resolved skips the lookup entirely.
            if (string.Compare(cell.displayText, CellValue, true) == 0)
            {
                return true;
            }

            // CellInputPromptGetData fills e with the matching rows or with an error. An error is
            // handed back to the caller through Msg, and the method returns false without touching
            // the row.
            TSEditorInputPromptGetDataEventArgs e = new TSEditorInputPromptGetDataEventArgs(CellValue);
            CellInputPromptGetData(e);
            if (e.HasError)
            {
                Msg = e.ErrorMsg;
                return false;
            }
            // No match clears the row, notifies listeners with a null row and resets displayText,
            // then returns false with a message so the caller can reject the input.
            if (e.PromptData == null || e.PromptData.Count == 0)
            {
                Msg = "输入的编码不存在或被禁止使用。";
                UpdateDataRowValue(cell, DBNull.Value, DBNull.Value, DBNull.Value);
                CellPromptReturnArgs cell1 = new CellPromptReturnArgs(
                    cell.ColumnIndex, cell.RowIndex, null, null);
                OnCellPromptPageReturn(cell1);
                cell.displayText = "";
                return false;
            }

            // Only the first matching row is used when the lookup returns several.
            DataRow dr = e.PromptData[0].Row;
            DataTable td = e.PromptData.Table;
            object commoncode = null;
            object commonid = null;
            object commonname = null;
            // Each value is read only when the cell names a column and the result table contains
            // it; otherwise it stays null. The text is converted to a string, while ID and code
            // keep their column types.
            if (cell.CodeColumnName != "" && td.Columns.Contains(cell.CodeColumnName))
            {
                commoncode = dr[cell.CodeColumnName];
            }
            if (cell.IDColumnName != "" && td.Columns.Contains(cell.IDColumnName))
            {
                commonid = dr[cell.IDColumnName];
            }
            if (cell.TextColumnName != "" && td.Columns.Contains(cell.TextColumnName))
            {
                commonname = dr[cell.TextColumnName].ToString();
            }

            // sources is the value this cell stores, chosen by ValueMember: ID, Code, or the text
            // for any other member.
            object sources;
            switch (cell.ValueMember)
            {
                case enTSTextBoxMemberType.ID:
                    sources = commonid;
                    break;
                case enTSTextBoxMemberType.Code:
                    sources = commoncode;
                    break;
                default:
                    sources = commonname;
                    break;
            }

            // Both null counts as equal and a single null as different. Otherwise the values are
            // compared as strings with trailing spaces removed and upper-cased, so "a01  " equals
            // "A01". The first check is against cachedValue, the value last resolved by this
            // method.
            bool isSame;
            if (sources == null || cell.cachedValue == null)
            {
                isSame = sources == null && cell.cachedValue == null;
            }
            else
            {
                isSame = sources.ToString().TrimEnd().ToUpper() == cell.cachedValue.ToString().TrimEnd().ToUpper();
            }
            if (!isSame)
            {
                // If it differs from the cached value, the cell's current Value is also tried, so
                // a value already present in the row does not trigger a rewrite.
                if (sources == null || cell.Value == null)
                {
                    isSame = sources == null && cell.Value == null;
                }
                else
                {
                    isSame = sources.ToString().TrimEnd().ToUpper() == cell.Value.ToString().TrimEnd().ToUpper();
                }
            }

            // The row is written, the editor text replaced and listeners notified only when the
            // resolved value differs from both the cached and the current value.
            if (!isSame)
            {
                UpdateDataRowValue(cell, commonid, commoncode, commonname);
                // ComboStep cells keep the typed text. Other cells show the GetFocusMember value,
                // falling back to the typed text when that column was missing: typed "a01" with
                // code column "A01" leaves the editor showing "A01".
                if (cell.PromptButtonType != enPromptButtonType.ComboStep)
                {
                    switch (cell.GetFocusMember)
                    {
                        case enTSTextBoxMemberType.ID:
                            tebText.Text = (commonid ?? CellValue).ToString().Trim();
                            break;
                        case enTSTextBoxMemberType.Text:
                            tebText.Text = (commonname ?? CellValue).ToString().Trim();
                            break;
                        default:
                            tebText.Text = (commoncode ?? CellValue).ToString().Trim();
                            break;
                    }
                    // Any exception from assigning Value is caught and ignored, so the row update
                    // above and the return event below still take place.
                    try
                    {
                        cell.Value = tebText.Text;
                    }
                    catch
                    {
                    }
                }
                // Listeners receive the matched DataRow, so they can copy further columns from it.
                CellPromptReturnArgs cell2 = new CellPromptReturnArgs(
                    cell.ColumnIndex, cell.RowIndex, dr, null);
                OnCellPromptPageReturn(cell2);
            }

            // Recording the typed text and resolved value lets the displayText check above skip
            // the next commit of the same text, and gives the next comparison its cached value.
            cell.displayText = CellValue;
            cell.cachedValue = sources;
            return true;
        }

        //增加提示输入事件
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void OnInputPromptSetValue(TSEditorSetValueEventArgs args)
        {
            // The handler is copied to a local first, so a handler removed by another thread
            // between the null check and the call cannot cause a null invocation.
            var DisposableInputPromptSetValueEvent = editorSetValueHandler;
            if (DisposableInputPromptSetValueEvent != null)
                DisposableInputPromptSetValueEvent(this, args);
        }


        //增加回车转Tab功能
        /// <summary>
        /// 回车转tab
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Any exception raised while handling a key is shown through ShowException, and the
            // key then goes to base processing at the end.
            try
            {
                // While the popup is open during editing, Up and Down move its selection, stop at
                // the first and last items, and consume the key. Return selects the current item
                // and Escape hides the popup, but both continue into the handling below, so Enter
                // still moves to the next cell.
                if (this.EditingControl != null && columnPopup != null && columnPopup.Visible)
                {
                    if (keyData == Keys.Down)
                    {
                        if (columnPopup.SelectedIndex < columnPopup.ItemList.Count - 1)
                        {
                            columnPopup.SelectedIndex += 1;
                        }
                        return true;
                    }
                    else if (keyData == Keys.Up)
                    {
                        if (columnPopup.SelectedIndex > 0)
                        {
                            columnPopup.SelectedIndex -= 1;
                        }
                        return true;
                    }
                    else if (keyData == Keys.Return)
                    {
                        columnPopup.OnSelected(columnPopup.SelectedIndex);
                    }
                    else if (keyData == Keys.Escape)
                    {
                        columnPopup.Hide();
                    }
                }

                if (keyData == Keys.Down)
                {
                    base.ProcessCmdKey(ref msg, keyData);
                }
                else if (keyData == (Keys.Control | Keys.Enter) ||
                    keyData == (Keys.Control | Keys.Tab))
                {
                    // Ctrl+Enter and Ctrl+Tab move to the next row only when one exists; on the
                    // last row the key falls through to base processing.
                    if (this.RowCount > this.CurrentRow.Index + 1)
                    {
                        //获取第一个可显示且非只读的列
                        DataGridViewColumn curCell =
                            this.Columns.GetFirstColumn(
                                 DataGridViewElementStates.Displayed | DataGridViewElementStates.Visible,
                                 DataGridViewElementStates.ReadOnly
                                 );
                        // The first displayed, visible, non-read-only column is preferred; if
                        // every such column is read-only, the first displayed column is used.
                        if (curCell == null)
                        {
                            curCell = this.Columns.GetFirstColumn(
                                 DataGridViewElementStates.Displayed);
                        }
                        int CurColumnIndex = curCell.Index;
                        try
                        {
                            // Assigning CurrentCell can throw when the grid cannot leave the
                            // current cell; the key is then reported as not handled.
                            this.CurrentCell = this[CurColumnIndex, this.CurrentRow.Index + 1];
                        }
                        catch
                        {
                            return false;
                        }
                        return true;
                    }
                }
                else if ((keyData == Keys.Return))
                {
                    // Enter moves in display order rather than collection order, so reordered
                    // columns are walked as the user sees them. A column with collection index 3
                    // dragged to the front has DisplayIndex 0 and is visited first.
                    int CurDisplayIndex = this.CurrentCell.OwningColumn.DisplayIndex;
                    int CurColumnIndex = GetColumnIndexByDisplayIndex(CurDisplayIndex);
                    int RowIndex = this.CurrentRow.Index;
                    DataGridViewCell cell = this[CurColumnIndex, RowIndex];


                    // InputValidateRow caps how far Enter may move down. It applies when the grid
                    // is editable and InputValidateField names a column of the bound table. If the
                    // last non-empty row is 4, the limit is 5, and wrapping past the last column
                    // of row 5 returns false.
                    int InputValidateRow = -1;
                    if (!this.ReadOnly && InputValidateField != "" && DataSource != null)
                    {
                        if (DataSource.Table.Columns.Contains(InputValidateField))
                        {
                            InputValidateRow = GetLastNotEmptyRowIndex() + 1;
                        }

                    }

                    // Each pass advances one display position. A -1 from
                    // GetColumnIndexByDisplayIndex means the end of the row, so the walk wraps to
                    // display index 0 of the next row. It repeats until it reaches a visible,
                    // non-read-only cell.
                    do
                    {
                        CurDisplayIndex += 1;
                        CurColumnIndex = GetColumnIndexByDisplayIndex(CurDisplayIndex);
                        //判断最后一列
                        if (CurColumnIndex == -1)
                        {
                            if (InputValidateRow > -1)
                            {
                                if (RowIndex < InputValidateRow)
                                {
                                    RowIndex += 1;
                                }
                                else
                                {
                                    return false;
                                }

                            }
                            else
                            {
                                RowIndex += 1;
                            }
                            CurDisplayIndex = 0;
                            CurColumnIndex = GetColumnIndexByDisplayIndex(CurDisplayIndex);

                        }
                        // Moving past the last row returns false, leaving Enter to the base grid.
                        if (RowIndex > (RowCount) - 1)
                        {
                            return false;
                        }
                        cell = this[CurColumnIndex, RowIndex];
                    } while (cell == null || !cell.Visible || cell.ReadOnly);

                    //跳过只读

                    if (CurColumnIndex >= 0)
                    {
                        try
                        {
                            CurrentCell = cell;
                            CurrentCell = cell;//多次赋值以避免enter后光标进入下一行某一列不会被选中的问题
                        }
                        catch
                        {
                            return false;
                        }
                    }
                    else if (this.RowCount > this.CurrentRow.Index + 1)
                    {
                        //获取单元格
                        int CurColumnIndex0 = GetColumnIndexByDisplayIndex(0);
                        // Used when the walk ends with a negative column index: the column at
                        // display index 0 in the row below the current row is selected.
                        CurrentCell = this[CurColumnIndex0, this.CurrentRow.Index + 1];
                        CurrentCell = this[CurColumnIndex0, this.CurrentRow.Index + 1];
                    }

                    // Enter is consumed here, so base processing does not move the selection a
                    // second time.
                    return true;
                }
                else if ((int)keyData == (int)CommonFuntion.TSPromptShortcut)  //添加系统的提示输入热键
                {
                    // CurrentCellAddress gives the column as X and the row as Y. Only the grid's
                    // own text box cells can raise a prompt.
                    TSDataGridViewTextBoxCell CurCell
                        = this[this.CurrentCellAddress.X, this.CurrentCellAddress.Y] as TSDataGridViewTextBoxCell;
                    if (CurCell != null)
                    {
                        // For editable Prompt and PromptStep cells, CellBeginEdit is raised first
                        // so a handler can cancel. If it is not cancelled, a Prompt-type click is
                        // raised and base processing decides the result.
                        if (CurCell.PromptButtonType == enPromptButtonType.Prompt ||
                            CurCell.PromptButtonType == enPromptButtonType.PromptStep)
                        {
                            if (!CurCell.ReadOnly)
                            {
                                DataGridViewCellCancelEventArgs TSCellPromptClickEventArgs = new DataGridViewCellCancelEventArgs(
                                  this.CurrentCellAddress.X, this.CurrentCellAddress.Y);
                                this.OnCellBeginEdit(TSCellPromptClickEventArgs);
                                if (TSCellPromptClickEventArgs.Cancel)
                                {
                                    return false;
                                }
                                CellPromptClickEventArgs CneArgs =
                                    new CellPromptClickEventArgs(
                                      this.CurrentCellAddress.X, this.CurrentCellAddress.Y,
                                      enPromptButtonClickType.Prompt, true, this);
                                this.OnCellPromptClick(CneArgs);
                                return base.ProcessCmdKey(ref msg, keyData);
                            }
                        }
                    }

                    // Reached by editable cells of any other non-None prompt type. They go through
                    // the same cancellable CellBeginEdit and then raise a click of Popup type.
                    if (CurCell != null && CurCell.PromptButtonType != enPromptButtonType.None && !CurCell.ReadOnly)
                    {
                        DataGridViewCellCancelEventArgs TSCellPromptClickEventArgs = new DataGridViewCellCancelEventArgs(
                            this.CurrentCellAddress.X, this.CurrentCellAddress.Y);
                        this.OnCellBeginEdit(TSCellPromptClickEventArgs);
                        if (TSCellPromptClickEventArgs.Cancel)
                        {
                            return false;
                        }
                        enPromptButtonClickType type = enPromptButtonClickType.Popup;
                        if (CurCell.PromptButtonType == enPromptButtonType.Prompt ||
                            CurCell.PromptButtonType == enPromptButtonType.PromptStep)
                        {
                            type = enPromptButtonClickType.Prompt;
                        }
                        CellPromptClickEventArgs Cpe =
                             new CellPromptClickEventArgs(
                              this.CurrentCellAddress.X, this.CurrentCellAddress.Y, type, true, this);
                        this.OnCellPromptClick(Cpe);
                    }

                }
            }
            catch (Exception exc)
            {
                ShowException(exc);
            }
            // Keys not consumed above, including those that fell through, get the standard
            // DataGridView handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        //增加根据Displayindex得到columnindex的方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetColumnIndexByDisplayIndex(int iDisplayIndex)
        {
            // A linear scan returns the collection index of the column at the given display
            // position, or -1 when no column has it. Enter navigation treats -1 as the end of a
            // row, for example when a display index one past the last column is requested.
            for (int i = 0; i < Columns.Count; i++)
            {
                if (Columns[i].DisplayIndex == iDisplayIndex)
                {
                    return i;
                }
            }
            return -1;
        }

        //增加滚动鼠标滚轮
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Paging is handled first, on every wheel event, whether or not the popup is open.
            HandleMouseWheelPaging(e);
            // tt is true only when the popup is visible and has at least one item; the wheel then
            // moves the popup selection instead of scrolling the grid.
            bool tt = false;
            try
            {
                if (columnPopup != null)
                {
                    if (columnPopup.Visible)
                    {
                        if (columnPopup.ItemList != null)
                        {
                            if (columnPopup.ItemList.Count > 0)
                            {
                                tt = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }

            // The base grid still receives the event, but with a delta of 0 while the popup takes
            // the wheel, so the rows do not scroll behind it.
            MouseEventArgs newE
                = new MouseEventArgs(
                e.Button,
                e.Clicks,
                e.X,
                e.Y,
                tt ? 0 : e.Delta);
            base.OnMouseWheel(newE);

            try
            {
                if (tt)
                {
                    // A standard notch of 120 moves 120 / 40 = 3 items, and wheeling up (positive
                    // delta) moves toward the top. The result is clamped to the item range:
                    // selection 1 with delta 120 gives -2, which becomes 0.
                    int Posiy = columnPopup.SelectedIndex - e.Delta / 40;
                    if (Posiy < 0)
                    {
                        columnPopup.SelectedIndex = 0;
                    }
                    else if (Posiy > columnPopup.ItemList.Count - 1)
                    {
                        columnPopup.SelectedIndex = columnPopup.ItemList.Count - 1;
                    }
                    else
                    {
                        columnPopup.SelectedIndex = Posiy;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        //当单元格为按钮单元格，并在单元格进行点击操作
        public event DataGridViewCellEventHandler TSGridCellButtonClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // The handler is combined with a snapshot of the field and stored only if the
                // field still holds that snapshot. If another thread changed it meanwhile, the
                // loop retries with the newer value, so no concurrent subscription is lost.
                DataGridViewCellEventHandler d = this.cellClickHandler;
                DataGridViewCellEventHandler dTemp;
                do
                {
                    dTemp = d;
                    DataGridViewCellEventHandler dTemp2 = dTemp;
                    d = Interlocked.CompareExchange<DataGridViewCellEventHandler>(ref this.cellClickHandler, (DataGridViewCellEventHandler)System.Delegate.Combine(dTemp2, value), dTemp);
                }
                while ((object)d != (object)dTemp);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Removal uses the same compare-and-swap retry as add.
                DataGridViewCellEventHandler d = this.cellClickHandler;
                DataGridViewCellEventHandler dTemp;
                do
                {
                    dTemp = d;
                    DataGridViewCellEventHandler dTemp2 = dTemp;
                    d = Interlocked.CompareExchange<DataGridViewCellEventHandler>(ref this.cellClickHandler, (DataGridViewCellEventHandler)System.Delegate.Remove(dTemp2, value), dTemp);
                }
                while ((object)d != (object)dTemp);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void OnTSGridCellButtonClick(DataGridViewCellEventArgs e)
        {
            // A local copy keeps the null check and the call on the same delegate even if handlers
            // change concurrently.
            var DisposableTSGridCellButtonClickEvent = cellClickHandler;
            if (DisposableTSGridCellButtonClickEvent != null)
                DisposableTSGridCellButtonClickEvent(this, e);
        }


        /// <summary>
        /// The add and remove bodies are empty, so handlers attached through ICreatePromptPageCell
        /// are not stored and never called.
        /// </summary>
        event PromptReturnEventHandler ICreatePromptPageCell.PromptReturn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
            }
        }

        public event TSNeedPagingEventHandler TSNeedPaging
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Same lock-free combine-and-retry pattern as TSGridCellButtonClick, applied to
                // the paging request handlers.
                TSNeedPagingEventHandler d = this.needPagingHandler;
                TSNeedPagingEventHandler dTemp;
                do
                {
                    dTemp = d;
                    d = Interlocked.CompareExchange<TSNeedPagingEventHandler>(ref this.needPagingHandler, (TSNeedPagingEventHandler)System.Delegate.Combine(dTemp, value), dTemp);
                }
                while ((object)d != (object)dTemp);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                TSNeedPagingEventHandler d = this.needPagingHandler;
                TSNeedPagingEventHandler dTemp;
                do
                {
                    dTemp = d;
                    d = Interlocked.CompareExchange<TSNeedPagingEventHandler>(ref this.needPagingHandler, (TSNeedPagingEventHandler)System.Delegate.Remove(dTemp, value), dTemp);
                }
                while ((object)d != (object)dTemp);
            }
        }

        public event TSGetPagingStatusEventHandler TSGetPagingStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Same lock-free pattern, here for the handlers queried for paging status.
                TSGetPagingStatusEventHandler d = this.getPagingStatusHandler;
                TSGetPagingStatusEventHandler dTemp;
                do
                {
                    dTemp = d;
                    d = Interlocked.CompareExchange<TSGetPagingStatusEventHandler>(ref this.getPagingStatusHandler, (TSGetPagingStatusEventHandler)System.Delegate.Combine(dTemp, value), dTemp);
                }
                while ((object)d != (object)dTemp);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                TSGetPagingStatusEventHandler d = this.getPagingStatusHandler;
                TSGetPagingStatusEventHandler dTemp;
                do
                {
                    dTemp = d;
                    d = Interlocked.CompareExchange<TSGetPagingStatusEventHandler>(ref this.getPagingStatusHandler, (TSGetPagingStatusEventHandler)System.Delegate.Remove(dTemp, value), dTemp);
                }
                while ((object)d != (object)dTemp);
            }
        }

        /// <summary>
        /// Read-only; it returns the current value of isToolTipShown.
        /// </summary>
        public bool ScrollPagingModeEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isToolTipShown;
            }
        }
    }



}
