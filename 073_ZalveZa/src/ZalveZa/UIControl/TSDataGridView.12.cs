/*
 * Adds row copying and column check-marking to the grid. Three menu handlers collect the selected
 * rows and pass them to CopyRow or CopyRowToIndex, which fill new rows from those sources while
 * column-sum computation is suspended. The handlers raise before, copy and after events around
 * that work. OnMouseDown stops the user leaving an invalid cell or clicking past the first empty
 * row, and moves focus to InputValidateField. On a right-click over an eligible
 * TSDataGridViewTextBoxColumn it shows five context-menu buttons, and selectedColumnIndex, set by
 * that right-click, is the state the marking handlers share; OnSelectAllClick,
 * SelectChosenColumnCells and DeselectChosenColumnCells each let a subscriber cancel through the
 * Handled flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;

namespace ZalveZa.UIControl
{
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        #region 复制行到选择行
        /// <summary>
        /// Copies every selected row into the row after the last non-empty row through CopyRow. The
        /// after event is raised from finally, so it still fires on the early return when
        /// AllowUserToAddRows is false, and when the empty-selection exception skips the before
        /// event; subscribers cannot count on a matching before call.
        /// </summary>
        private void CopySelectedRows(object sender, EventArgs e)
        {
            try
            {
                // Copying needs room for new rows, so a grid that forbids adding rows silently
                // does nothing.
                if (!AllowUserToAddRows) return;
                // The exception is thrown so that its message reaches InvokeCommonFunction through
                // the catch below.
                if (SelectedRows.Count == 0) throw new Exception("请先选择行，再执行复制操作。");
                OnBeforeCopyRowEvent(EventArgs.Empty);
                List<DataGridViewRow> lstToCopyRows = new List<DataGridViewRow>();
                Dictionary<DataGridViewRow, DataGridViewRow> dictNewRowsSource;
                for (int i = 0; i < SelectedRows.Count; i++) lstToCopyRows.Add(SelectedRows[i]);
                // CopyRow fills rows from the end of the list backwards, and the mapping it
                // returns pairs each new row with its source row for the copy event.
                List<DataGridViewRow> lstNewRow = CopyRow(lstToCopyRows, out  dictNewRowsSource);
                OnCopyRowEvent(new TSDataGridViewCopyRowEventArgs(lstNewRow, dictNewRowsSource));
            }
            catch (Exception err)
            {
                InvokeCommonFunction(this, err);
            }
            finally
            {
                OnAfterCopyRowEvent(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Inserts the copies at the smallest selected index, so they land above the selection and
        /// the original rows move down. For example, with rows 3 and 7 selected, rowIndex is 3.
        /// </summary>
        private void CopySelectedRowsAtIndex(object sender, EventArgs e)
        {
            try
            {
                if (!AllowUserToAddRows) return;
                if (SelectedRows.Count == 0) throw new Exception("请先选择行，再执行复制操作。");
                OnBeforeCopyRowEvent(EventArgs.Empty);
                List<DataGridViewRow> lstToCopyRows = new List<DataGridViewRow>();
                Dictionary<DataGridViewRow, DataGridViewRow> dictNewRowsSource;
                for (int i = 0; i < SelectedRows.Count; i++) lstToCopyRows.Add(SelectedRows[i]);
                // Selection order is not index order, so the minimum is found by scanning every
                // selected row.
                int minRowIndex = SelectedRows[0].Index;
                for (int i = 1; i < SelectedRows.Count; i++) minRowIndex = Math.Min(minRowIndex, SelectedRows[i].Index);
                List<DataGridViewRow> lstNewRow = CopyRowToIndex(lstToCopyRows, minRowIndex, out  dictNewRowsSource);
                OnCopyRowEvent(new TSDataGridViewCopyRowEventArgs(lstNewRow, dictNewRowsSource));
            }
            catch (Exception err)
            {
                InvokeCommonFunction(this, err);
            }
            finally
            {
                OnAfterCopyRowEvent(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Inserts the copies directly after the largest selected index. With rows 3 and 7
        /// selected, the insertion point is 8.
        /// </summary>
        private void CopySelectedRowsAfterIndex(object sender, EventArgs e)
        {
            try
            {
                if (!AllowUserToAddRows) return;
                if (SelectedRows.Count == 0) throw new Exception("请先选择行，再执行复制操作。");
                OnBeforeCopyRowEvent(EventArgs.Empty);
                List<DataGridViewRow> lstToCopyRows = new List<DataGridViewRow>();
                Dictionary<DataGridViewRow, DataGridViewRow> dictNewRowsSource;
                for (int i = 0; i < SelectedRows.Count; i++) lstToCopyRows.Add(SelectedRows[i]);
                int maxRowIndex = SelectedRows[0].Index;
                for (int i = 1; i < SelectedRows.Count; i++) maxRowIndex = Math.Max(maxRowIndex, SelectedRows[i].Index);
                List<DataGridViewRow> lstNewRow = CopyRowToIndex(lstToCopyRows, maxRowIndex + 1, out  dictNewRowsSource);
                OnCopyRowEvent(new TSDataGridViewCopyRowEventArgs(lstNewRow, dictNewRowsSource));
            }
            catch (Exception err)
            {
                InvokeCommonFunction(this, err);
            }
            finally
            {
                OnAfterCopyRowEvent(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Each of these raisers invokes its delegate only when a handler is attached.
        /// </summary>
        protected virtual void OnBeforeCopyRowEvent(EventArgs e)
        {
            if (beforeCopyRowHandler != null)
            {
                beforeCopyRowHandler(this, e);
            }
        }
        protected virtual void OnAfterCopyRowEvent(EventArgs e)
        {
            if (afterCopyRowHandler != null)
            {
                afterCopyRowHandler(this, e);
            }
        }
        protected virtual void OnCopyRowEvent(TSDataGridViewCopyRowEventArgs e)
        {
            if (copyRowHandler != null)
            {
                copyRowHandler(this, e);
            }
        }
        /// <summary>
        /// This overload works like the one below but discards the mapping from each new row to its
        /// source row.
        /// </summary>
        public List<DataGridViewRow> CopyRow(List<DataGridViewRow> lstToCopyRows)
        {
            Dictionary<DataGridViewRow, DataGridViewRow> dictNewRowsSource;
            return CopyRow(lstToCopyRows, out dictNewRowsSource);
        }
        /// <summary>
        /// Writes each source row into the row just after the last non-empty row, walking the list
        /// from its last item to its first, and returns the filled rows in that order. Column-sum
        /// computation is suspended for the whole loop and resumed in finally, so an exception
        /// partway through still resumes it.
        /// </summary>
        public List<DataGridViewRow> CopyRow(List<DataGridViewRow> lstToCopyRows,
            out Dictionary<DataGridViewRow, DataGridViewRow> dictNewRowsSource)//覆盖
        {
            try
            {
                SuspendComputeColumnSumValue();
                List<DataGridViewRow> lstRow = new List<DataGridViewRow>();
                dictNewRowsSource = new Dictionary<DataGridViewRow, DataGridViewRow>();
                // DataSource.Table is read to find out which bound columns are read-only.
                DataTable dataTable = DataSource.Table;
                for (int i = lstToCopyRows.Count - 1; i >= 0; i--)
                {
                    DataGridViewRow oRowToCopy = lstToCopyRows[i];
                    // GetLastNotEmptyRowIndex is read again on each pass, so once a copied row
                    // holds data, the next copy goes one row lower.
                    DataGridViewRow oRowAdd = this.Rows[GetLastNotEmptyRowIndex() + 1]; //增加一行空行
                    // If the same target row comes back twice, it is overwritten but listed and
                    // mapped only once; the check also keeps Dictionary.Add from throwing on a
                    // duplicate key.
                    if (!lstRow.Contains(oRowAdd))
                    {
                        lstRow.Add(oRowAdd);
                        dictNewRowsSource.Add(oRowAdd, oRowToCopy);
                    }
                    for (int j = 0; j < this.ColumnCount; j++)
                     {
                        string fieldName = this.Columns[j].Name;
                        // A column is written when it has no matching DataTable column or when its
                        // DataTable column is writable. Read-only bound columns keep the new row's
                        // existing values.
                        if (!dataTable.Columns.Contains(fieldName) || !dataTable.Columns[fieldName].ReadOnly)
                        {
                            // Fields named in CopyToNewClearFields are reset to DBNull instead of
                            // being copied.
                            if (CopyToNewClearFields.Contains(fieldName))
                            {
                                 oRowAdd.Cells[j].Value = DBNull.Value;
                            }
                            else
                            {
                                 oRowAdd.Cells[j].Value = oRowToCopy.Cells[j].Value;
                            }
                        }
                     }
                    // Scrolls the new row into view and repaints at once, so each copy is visible
                    // as it is made.
                    if (!oRowAdd.Displayed) this.FirstDisplayedScrollingRowIndex = oRowAdd.Index;
                    this.Update();
                }
                return lstRow;
            }
            finally
            {
                ResumeComputeColumnSumValue(true);
            }
        }
        /// <summary>
        /// Inserts an empty row at rowIndex for each source row and fills it. Because the list is
        /// walked backwards and rowIndex moves down one after each insert, the new rows appear in
        /// reverse list order. Example: with list [A, B] and rowIndex 5, B is written to row 5,
        /// rowIndex becomes 6, then A is written to row 6.
        /// </summary>
        public List<DataGridViewRow> CopyRowToIndex(List<DataGridViewRow> lstToCopyRows, int rowIndex,
            out Dictionary<DataGridViewRow, DataGridViewRow> dictNewRowsSource)//覆盖
        {
            try
            {
                SuspendComputeColumnSumValue();
                List<DataGridViewRow> lstRow = new List<DataGridViewRow>();
                dictNewRowsSource = new Dictionary<DataGridViewRow, DataGridViewRow>();
                DataTable dataTable = DataSource.Table;
                for (int i = lstToCopyRows.Count - 1; i >= 0; i--)//倒排时采用
                {
                    // The empty row must exist before Rows[rowIndex] is read as the target.
                    this.InsertRow(rowIndex);//先插入空行
                    DataGridViewRow oRowToCopy = lstToCopyRows[i];
                    DataGridViewRow oRowAdd = this.Rows[rowIndex]; //增加一行空行
                    if (!lstRow.Contains(oRowAdd))
                    {
                        lstRow.Add(oRowAdd);
                        dictNewRowsSource.Add(oRowAdd, oRowToCopy);
                    }
                    for (int j = 0; j < this.ColumnCount; j++)
                     {
                        string fieldName = this.Columns[j].Name;
                        if (!dataTable.Columns.Contains(fieldName) || !dataTable.Columns[fieldName].ReadOnly)
                        {
                            if (CopyToNewClearFields.Contains(fieldName))
                            {
                                 oRowAdd.Cells[j].Value = DBNull.Value;
                            }
                            else
                            {
                                 oRowAdd.Cells[j].Value = oRowToCopy.Cells[j].Value;
                            }
                        }
                     }
                    rowIndex = rowIndex + 1; //rowIndex始终指向最后一个复制行。
                    if (!oRowAdd.Displayed) this.FirstDisplayedScrollingRowIndex = oRowAdd.Index;
                    this.Update();
                }
                return lstRow;
            }
            finally
            {
                ResumeComputeColumnSumValue(true);
            }
        }
        #endregion

        #region DataGridView 事件
        /// <summary>
        /// Before the base handler runs, a left click is checked in an editable grid whose
        /// InputValidateField is bound and writable. Leaving an invalid current cell is refused,
        /// and a click below the first row after the last non-empty row is redirected.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            bool blnFocusInputField = false; //是否聚焦到验证字段
            int dNotEmptyIndex; //非空行行索引
            HitTestInfo hti;
            Point curCell;
            string strMsg;
            try
            {
                if (!this.ReadOnly
                    && this.AllowUserToAddRows
                    && e.Button == MouseButtons.Left
                    && this.InputValidateField != ""
                    && this.DataSource != null
                    && this.DataSource.Table.Columns.Contains(this.InputValidateField)
                    && !this.Columns[this.InputValidateField].ReadOnly)
                {
                    dNotEmptyIndex = GetLastNotEmptyRowIndex();
                    hti = this.HitTest(e.X, e.Y);
                    curCell = this.CurrentCellAddress;
                    // Validation runs only when the click targets a different cell from the
                    // current one and a current cell exists, meaning both of its coordinates are
                    // non-negative.
                    if ((hti.ColumnIndex != curCell.X || hti.RowIndex != curCell.Y) && curCell.X >= 0 && curCell.Y >= 0)
                    {
                        //验证当前单元格
                        if (!ValidateCellValue(curCell.X, curCell.Y, this[curCell.X, curCell.Y].Value, out strMsg))
                        {
                            // The invalid value is cleared and the method returns before
                            // base.OnMouseDown, so the click does not move the selection.
                            this[curCell.X, curCell.Y].Value = DBNull.Value;
                            MessageBox.Show(strMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    // Example: with the last non-empty row at 4, clicking row 5 is allowed, while
                    // clicking row 7 (7 > 5) shows the prompt and focus goes to row 5.
                    if (hti.RowIndex > dNotEmptyIndex + 1)
                    {
                        anchorRowIndex = dNotEmptyIndex;
                        strMsg = "请输入<{0}>。".Gf(this.Columns[this.InputValidateField].HeaderText);
                        MessageBox.Show(strMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Replacing the coordinates with -1,-1 makes the base handler's hit test
                        // miss every cell, so the click selects nothing. The replaced event is
                        // also what sets lastMouseLocation below.
                        e = new MouseEventArgs(e.Button, e.Clicks, -1, -1, e.Delta);
                        blnFocusInputField = true;
                    }
                }
            }
            catch (Exception ex)
            {
                InvokeCommonFunction(this, ex);
            }
            // The base handler runs even if the validation block threw, because that exception is
            // caught above.
            lastMouseLocation = e.Location;
            base.OnMouseDown(e);
            try
            {
                UpdateDragBox(e);
                // All five buttons are created together, so checking selectAllButton covers the
                // rest. They are hidden on every mouse down and shown again only for a qualifying
                // right-click.
                if (selectAllButton != null)
                {
                    selectAllButton.Visible = false;
                    invertSelectButton.Visible = false;
                    clearSelectionButton.Visible = false;
                    printButton.Visible = false;
                    columnChooserButton.Visible = false;
                }
                if (e.Button == MouseButtons.Right && !this.ReadOnly)
                {
                    HitTestInfo hit = this.HitTest(e.X, e.Y);
                    // Stored for the menu handlers; it is -1 when the click is not over a column.
                    selectedColumnIndex = hit.ColumnIndex;
                    if (selectedColumnIndex > -1)
                    {
                        TSDataGridViewTextBoxColumn tsColumn = this.Columns[selectedColumnIndex] as TSDataGridViewTextBoxColumn;
                        if (tsColumn != null && tsColumn.ShowCheckBoxOfHear && !tsColumn.ReadOnly)
                        {
                            // The buttons are built and added to ContextMenuStrip only once; later
                            // right-clicks just make them visible.
                            if (selectAllButton == null)
                            {
                                selectAllButton = new ToolStripButton("全选", null, new EventHandler(OnSelectAllClick));
                                clearSelectionButton = new ToolStripButton("全不选", null, new EventHandler(SelectAllColumnCells));
                                invertSelectButton = new ToolStripButton("反选", null, new EventHandler(ConvertColumnValues));

                                printButton = new ToolStripButton("选中选择行", null, new EventHandler(SelectChosenColumnCells));
                                columnChooserButton = new ToolStripButton("不选选择行", null, new EventHandler(DeselectChosenColumnCells));

                                this.ContextMenuStrip.Items.Add(selectAllButton);
                                this.ContextMenuStrip.Items.Add(clearSelectionButton);
                                this.ContextMenuStrip.Items.Add(invertSelectButton);

                                this.ContextMenuStrip.Items.Add(printButton);
                                this.ContextMenuStrip.Items.Add(columnChooserButton);
                            }
                            else
                            {
                                selectAllButton.Visible = true;
                                clearSelectionButton.Visible = true;
                                invertSelectButton.Visible = true;

                                printButton.Visible = true;
                                columnChooserButton.Visible = true;
                            }

                        }
                    }
                }

                // After base processing, a Tab key and a CurrentCell assignment move focus to
                // InputValidateField on the row after anchorRowIndex; any failure here is ignored.
                if (blnFocusInputField)
                {
                    try
                    {
                        this.ProcessDialogKey(Keys.Tab);
                        this.CurrentCell = this[this.InputValidateField, anchorRowIndex + 1];
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                InvokeCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// Writes 1 into the stored column's cell in every row, skipping read-only cells, unless a
        /// TSColumnSelectAll subscriber sets Handled. The guards repeat the right-click conditions
        /// because the grid or column may have changed since the menu opened.
        /// </summary>
        private void OnSelectAllClick(object sender, EventArgs e)
        {
            TSDataGridViewTextBoxColumn tsColumn;
            DataGridViewColumnHandledEventArgs GH;
            try
            {
                if (selectedColumnIndex >= 0)
                {
                    if (this.ReadOnly) return;
                    tsColumn = this.Columns[selectedColumnIndex] as TSDataGridViewTextBoxColumn;
                    if (tsColumn == null) return;
                    if (!tsColumn.ShowCheckBoxOfHear) return;
                    else if (tsColumn.ReadOnly) return;
                    GH = new DataGridViewColumnHandledEventArgs(tsColumn, false);
                    OnTSColumnSelectAll(GH);//先验证
                    if (!GH.Handled)
                    {
                        int i = 0;
                        TSDataGridViewTextBoxCell cellTemp;
                        for (i = 0; i < this.Rows.Count; i++)
                        {
                            // This cast throws if a cell in the column is not a
                            // TSDataGridViewTextBoxCell. The catch passes the exception to
                            // InvokeCommonFunction, and rows already processed keep their new
                            // value.
                            cellTemp = (TSDataGridViewTextBoxCell)this.Rows[i].Cells[selectedColumnIndex];
                            if (cellTemp.ReadOnly) continue;
                            cellTemp.Value = 1;
                        }
                    }
                }
            }
            catch (Exception err) { InvokeCommonFunction(this, err); }
        }

        /// <summary>
        /// Writes 1 into the stored column for the current selection. Whole selected rows take
        /// priority; only when no row is selected are individually selected cells used, and then
        /// only those in the stored column.
        /// </summary>
        private void SelectChosenColumnCells(object sender, EventArgs e)
        {
            TSDataGridViewTextBoxColumn tsColumn;
            DataGridViewColumnHandledEventArgs GH;
            int intRowCount;
            TSDataGridViewTextBoxCell cellTemp;
            DataGridViewCell cell_s;
            int i;
            try
            {
                if (selectedColumnIndex >= 0)
                {
                    if (this.ReadOnly) return;
                    tsColumn = this.Columns[selectedColumnIndex] as TSDataGridViewTextBoxColumn;
                    if (tsColumn == null) return;
                    if (!tsColumn.ShowCheckBoxOfHear) return;
                    if (tsColumn.ReadOnly) return;
                    GH = new DataGridViewColumnHandledEventArgs(tsColumn, false);
                    OnTSColumnSelectSelection(GH);//先验证
                    if (!GH.Handled)
                    {
                        if (this.SelectedRows != null && this.SelectedRows.Count > 0)
                        {
                            intRowCount = this.SelectedRows.Count;
                            for (i = 0; i < intRowCount; i++)
                            {
                                cellTemp = (TSDataGridViewTextBoxCell)this.SelectedRows[i].Cells[selectedColumnIndex];
                                if (cellTemp.ReadOnly) continue;
                                else cellTemp.Value = 1;
                            }
                        }
                        else if (this.SelectedCells != null && this.SelectedCells.Count > 0)
                        {
                            intRowCount = this.SelectedCells.Count;
                            for (i = 0; i < intRowCount; i++)
                            {
                                cell_s = this.SelectedCells[i];
                                // Cells in other columns are skipped, so a block selected across
                                // several columns marks only this column.
                                if (cell_s.ColumnIndex != selectedColumnIndex || cell_s.ReadOnly) continue;
                                else cell_s.Value = 1;
                            }
                        }
                    }
                }
            }
            catch (Exception err) { InvokeCommonFunction(this, err); }
        }

        /// <summary>
        /// Mirrors SelectChosenColumnCells but writes 0 instead of 1, and cancellation goes through
        /// OnTSColumnDisSelectSelection.
        /// </summary>
        private void DeselectChosenColumnCells(object sender, EventArgs e)
        {
            TSDataGridViewTextBoxColumn tsColumn;
            DataGridViewColumnHandledEventArgs GH;
            int intRowCount;
            TSDataGridViewTextBoxCell cellTemp;
            DataGridViewCell cell_s;
            int i;
            try
            {
                if (selectedColumnIndex >= 0)
                {
                    if (this.ReadOnly) return;
                    tsColumn = this.Columns[selectedColumnIndex] as TSDataGridViewTextBoxColumn;
                    if (tsColumn == null) return;
                    if (!tsColumn.ShowCheckBoxOfHear) return;
                    if (tsColumn.ReadOnly) return;
                    // The true flag is IsDisabled, marking a deselect as in the deselect-all
                    // path; Handled still starts false, so the cells are cleared unless a handler
                    // of OnTSColumnDisSelectSelection sets it to true.
                    GH = new DataGridViewColumnHandledEventArgs(tsColumn, true);
                    OnTSColumnDisSelectSelection(GH);//先验证
                    if (!GH.Handled)
                    {
                        if (this.SelectedRows != null && this.SelectedRows.Count > 0)
                        {
                            intRowCount = this.SelectedRows.Count;
                            for (i = 0; i < intRowCount; i++)
                            {
                                cellTemp = (TSDataGridViewTextBoxCell)this.SelectedRows[i].Cells[selectedColumnIndex];
                                if (cellTemp.ReadOnly) continue;
                                else cellTemp.Value = 0;
                            }
                        }
                        else if (this.SelectedCells != null && this.SelectedCells.Count > 0)
                        {
                            intRowCount = this.SelectedCells.Count;
                            for (i = 0; i < intRowCount; i++)
                            {
                                cell_s = this.SelectedCells[i];
                                if (cell_s.ColumnIndex != selectedColumnIndex || cell_s.ReadOnly) continue;
                                else cell_s.Value = 0;
                            }
                        }
                    }
                }
            }
            catch (Exception err) { InvokeCommonFunction(this, err); }
        }
        #endregion

        #region 自定义事件

        /// <summary>
        /// Each of these raises its event only when a subscriber is attached. A subscriber can set
        /// Handled on the arguments to stop the caller's default work.
        /// </summary>
        protected void OnTSColumnSelectAll(DataGridViewColumnHandledEventArgs e)
        {
            if (TSColumnSelectAll != null)
                this.TSColumnSelectAll(this, e);
        }
        protected void OnTSColumnDisSelectAll(DataGridViewColumnHandledEventArgs e)
        {
            if (TSColumnDisSelectAll != null)
                this.TSColumnDisSelectAll(this, e);
        }
        protected void OnTSColumnSelectConvert(DataGridViewColumnHandledEventArgs e)
        {
            if (TSColumnSelectConvert != null)
                this.TSColumnSelectConvert(this, e);
        }
        #endregion
    }

}
