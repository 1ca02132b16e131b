/*
 * Writes values from a returned DataSet back into the grid, maintains the enabled state of the
 * context-menu tool strip items, and deletes grid rows (one row, the selected rows, or all rows up
 * to the last non-empty one). The three delete methods follow one pattern. They suspend column-sum
 * computation and commit any pending edit. They then sort the targets into bound DataRows and
 * detached rows, and raise OnUserDeletingRow for each target so a handler can cancel it. After
 * removal they call EnsureMinimumRows and resume sums in a finally block. TransactMultiSelectData
 * filters the shared view dir, so row indexes in the returned table are positions in that filtered
 * view.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using System.ComponentModel.Design;
using NPOI.HPSF;

namespace ZalveZa.UIControl
{
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        /// <summary>
        /// 将返回数据集中以@开头的字段值回写到表格对应的行，并标记校验错误的行
        /// </summary>
        /// <param name="dsReturn">返回数据集</param>
        /// <param name="ReturnUpdateTableName">返回更新数据表的名称</param>
        /// <param name="strSelectFieldName">选择字段名称</param>
        public bool TransactMultiSelectData(DataSet dsReturn, string ReturnUpdateTableName, string strSelectFieldName)
        {
            DataRow dr;
            DataView dv;
            int i;
            int j;
            int k;
            int rowscount;
            int columnscount;
            TSParseErrorEventArgs arg;
            bool bHasError;
            string strErrorText;
            string strFieldName;
            string strColumnName;
            DataGridViewRow dgvr;

            // Only row ErrorText is reset here, so the grid shows just the errors found in this
            // return and none left from an earlier call.
            ClearAllCellValues();
            bHasError = false;

            try
            {
                // Suspends column-sum computation so that many cell writes do not recompute sums
                // one by one; the finally block resumes it with true even if an exception escapes.
                this.SuspendComputeColumnSumValue();
                DataTable dtReturnUpdateTable = dsReturn.Tables[ReturnUpdateTableName];
                dv = this.dir;
                // Keeps only view rows whose select field is non-zero. For a field "Sel" the
                // filter is "Sel<>0", and a returned RowIndexName value of 2 then addresses the
                // third selected row, not grid row 2.
                dv.RowFilter = strSelectFieldName + "<>0";
                // Without a RowIndexName column nothing is written back and the method returns
                // false.
                if (dtReturnUpdateTable.Columns.Contains(RowIndexName))
                {
                    rowscount = dtReturnUpdateTable.Rows.Count;
                    for (j = 0; j < rowscount; j++)
                    {
                        dr = dtReturnUpdateTable.Rows[j];
                        // Returned rows with a null index, or an index at or past the filtered
                        // view's count, are skipped without any error mark.
                        if (dr[RowIndexName] == System.DBNull.Value)
                        {
                            continue;
                        }
                        i = Convert.ToInt32(dr[RowIndexName]);
                        if (dv.Count <= i)
                        {
                            continue;
                        }
                        // The returned row is wrapped and passed to RaiseParseError, and the error
                        // text and the error test are then read from that same args object.
                        arg = new TSParseErrorEventArgs(dr);
                        RaiseParseError(arg);
                        strErrorText = (string)GetErrorMessage(arg);
                        // bHasError is set once any returned row that reached this check has an
                        // error, and later rows do not clear it.
                        if (IsErrorExists(arg))
                        {
                            bHasError = true;
                            // A row with an error gets only the error text: no values are written
                            // back and AcceptChanges is skipped, so its pending changes stay as
                            // they were.
                            dgvr = FindGridRowFromDataRowView((DataRowView)dv[i]);
                            if (dgvr != null)
                            {
                                dgvr.ErrorText = strErrorText;
                            }
                            continue;
                        }
                        columnscount = dtReturnUpdateTable.Columns.Count;
                        for (k = 0; k < columnscount; k++)
                        {
                            strFieldName = dtReturnUpdateTable.Columns[k].ColumnName;
                            // Only returned columns whose names begin with "@" carry values; for
                            // example "@Qty" is written to grid column "Qty". Names with no
                            // matching grid column are ignored.
                            if (!strFieldName.StartsWith("@"))
                            {
                                continue;
                            }
                            strColumnName = strFieldName.Substring(1);
                            if (!this.Columns.Contains(strColumnName))
                            {
                                continue;
                            }
                            dgvr = FindGridRowFromDataRowView((DataRowView)dv[i]);
                            if (dgvr == null)
                            {
                                continue;
                            }
                            dgvr.Cells[strColumnName].Value = dr[strFieldName];
                        }
                        // Accepts the changes on the underlying DataRow, so the written-back
                        // values count as unchanged. This also happens when no "@" column matched.
                        dv[i].Row.AcceptChanges();
                    }
                }
            }
            finally
            {
                this.ResumeComputeColumnSumValue(true);
            }
            // True if at least one returned row within range reported an error.
            return bHasError;
        }

        private void ClearAllCellValues()
        {
            int i;
            int rowCount;

            rowCount = this.Rows.Count;
            for (i = 0; i < rowCount; i++)
            {
                Rows[i].ErrorText = "";
            }
        }

        /// <summary>
        /// Rebuilds the tool strip whenever the context menu is replaced. Failures go to
        /// InvokeCommonFunction instead of propagating out of the property change.
        /// </summary>
        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            try
            {
                InitializeToolStrip();
            }
            catch(Exception ex)
            {
                InvokeCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// The signature matches a CancelEventHandler. Export and add-row are enabled only when
        /// adding and row sorting are both allowed; move up and move down also need a contiguous
        /// selection.
        /// </summary>
        private void UpdateToolStripButtons(object sender, CancelEventArgs e)
        {
            List<System.Windows.Forms.DataGridViewRow> lstSelectedRows;
            int rowindex;
            int rowscount;
            int firstRowIndex;
            int lastRowIndex;
            int previousRowIndex;
            int currentRowIndex;
            bool bContinuous;

            try
            {
                if (AllowUserToAddRows && AllowUserToSortGridRow)
                {
                    if (exportButton2 != null)
                    {
                        exportButton2.Enabled = true;
                    }
                    if (addRowButton != null)
                    {
                        addRowButton.Enabled = true;
                    }
                }
                else
                {
                    if (exportButton2 != null)
                    {
                        exportButton2.Enabled = false;
                    }
                    if (addRowButton != null)
                    {
                        addRowButton.Enabled = false;
                    }
                }

                // When sorting is off or nothing is selected, the method returns here and the move
                // buttons keep their previous state.
                if (!AllowUserToSortGridRow)
                {
                    return;
                }
                if (SelectedRows.Count == 0)
                {
                    return;
                }

                lstSelectedRows = new List<DataGridViewRow>();
                rowscount = SelectedRows.Count;
                for (rowindex = 0; rowindex < rowscount; rowindex++)
                {
                    lstSelectedRows.Add(SelectedRows[rowindex]);
                }

                // Entry 0 is taken as the first selected row and the last entry as the last one,
                // which relies on CompareRowIndex ordering the rows by ascending index.
                lstSelectedRows.Sort(CompareRowIndex);

                firstRowIndex = lstSelectedRows[0].Index;
                lastRowIndex = lstSelectedRows[lstSelectedRows.Count - 1].Index;
                bContinuous = true;
                previousRowIndex = lstSelectedRows[0].Index;
                if (lstSelectedRows.Count > 1)
                {
                    rowscount = lstSelectedRows.Count;
                    for (rowindex = 1; rowindex < rowscount; rowindex++)
                    {
                        currentRowIndex = lstSelectedRows[rowindex].Index;
                        // The selection counts as contiguous when neighbouring indexes differ by
                        // at most 1. Indexes 3,4,5 pass, but 3,5 differ by 2 and fail.
                        if (Math.Abs(previousRowIndex - currentRowIndex) > 1)
                        {
                            bContinuous = false;
                            break;
                        }
                        previousRowIndex = currentRowIndex;
                    }
                }

                if (ContextMenuStrip.Items.Contains(moveUpButton))
                {
                    // Moving up needs room above the selection and moving down needs room below
                    // it. In a 10-row grid, a selection ending at index 9 disables move down.
                    moveUpButton.Enabled = bContinuous && !ReadOnly && firstRowIndex > 0;
                }
                if (ContextMenuStrip.Items.Contains(moveDownButton))
                {
                    moveDownButton.Enabled = bContinuous && !ReadOnly && lastRowIndex < Rows.Count - 1;
                }
            }
            catch (Exception exSelectionChanged)
            {
                InvokeCommonFunction(this, exSelectionChanged);
            }
        }

        /// <summary>
        /// Recomputes button states from the Allow flags alone. Copy needs both add and copy
        /// allowed. Unlike UpdateToolStripButtons, the move buttons here ignore the selection and
        /// depend only on sorting being allowed and the grid not being ReadOnly.
        /// </summary>
        private void RefreshToolStripState()
        {
            if (copyRowsButton != null)
            {
                if (AllowUserToAddRows == true && AllowUserToCopyRows == true)
                {
                    copyRowsButton.Enabled = true;
                }
                else
                {
                    copyRowsButton.Enabled = false;
                }
            }

            if (AllowUserToAddRows && AllowUserToSortGridRow)
            {
                if (exportButton2 != null)
                {
                    exportButton2.Enabled = true;
                }
                if (addRowButton != null)
                {
                    addRowButton.Enabled = true;
                }
            }
            else
            {
                if (exportButton2 != null)
                {
                    exportButton2.Enabled = false;
                }
                if (addRowButton != null)
                {
                    addRowButton.Enabled = false;
                }
            }

            if (AllowUserToSortGridRow && !ReadOnly)
            {
                if (moveUpButton != null)
                {
                    moveUpButton.Enabled = true;
                }
                if (moveDownButton != null)
                {
                    moveDownButton.Enabled = true;
                }
            }
            else
            {
                if (moveUpButton != null)
                {
                    moveUpButton.Enabled = false;
                }
                if (moveDownButton != null)
                {
                    moveDownButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Keeps the delete-related button in step when AllowUserToDeleteRows changes; errors are
        /// reported through InvokeCommonFunction.
        /// </summary>
        protected override void OnAllowUserToDeleteRowsChanged(EventArgs e)
        {
            base.OnAllowUserToDeleteRowsChanged(e);
            try
            {
                UpdateDeleteRowButton();
            }
            catch(Exception ex)
            {
                InvokeCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// clearFilterButton's Enabled follows AllowUserToDeleteRows; if the button is null,
        /// nothing happens.
        /// </summary>
        private void UpdateDeleteRowButton()
        {
            if (clearFilterButton != null)
            {
                if (AllowUserToDeleteRows == true)
                {
                    clearFilterButton.Enabled = true;
                    return;
                }
                else
                {
                    clearFilterButton.Enabled = false;
                    return;
                }
            }
        }

        /// <summary>
        /// When deletion is not allowed the click does nothing. With no selection, a prompt to
        /// select rows first is thrown and caught at once, so it reaches the user through the same
        /// InvokeCommonFunction path as other failures.
        /// </summary>
        private void HandleDeleteClick(object sender, EventArgs e)
        {
            try
            {
                if (AllowUserToDeleteRows == true)
                {
                    if (SelectedRows.Count > 0)
                    {
                        DeleteSelectedRows();
                        return;
                    }
                    else
                    {
                        throw new Exception("请先选择行，再执行删除操作。");
                    }
                }
            }
            catch (Exception ex)
            {
                InvokeCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// Deletes one grid row. A row without a DataBoundItem is left in place, and the finally
        /// block still resumes sums. Unlike DeleteSelectedRows, it does not raise OnUserDeletedRow.
        /// </summary>
        public void DeleteRow(int rowIndex)
        {
            if ((rowIndex >= 0) & (rowIndex < this.RowCount))
            {
                try
                {
                    SuspendComputeColumnSumValue();
                    // Commits any cell edit in progress before rows are removed from under it.
                    EndEdit(DataGridViewDataErrorContexts.LeaveControl);
                    Dictionary<DataRow, DataGridViewRow> dictDelRows = new Dictionary<DataRow, DataGridViewRow>();
                    List<DataGridViewRow> lstDetachedRows = new List<DataGridViewRow>();
                    if (Rows[rowIndex].DataBoundItem == null)
                    {
                        return;
                    }
                    DataRow dr = (DataRow)((DataRowView)Rows[rowIndex].DataBoundItem).Row;
                    // A detached DataRow is not in the table, so its grid row is removed from the
                    // Rows collection directly; every other row is handled through its DataRow.
                    if (dr.RowState == DataRowState.Detached)
                    {
                        lstDetachedRows.Add(Rows[rowIndex]);
                    }
                    else
                    {
                        dictDelRows.Add(dr, Rows[rowIndex]);
                    }
                    foreach (KeyValuePair<DataRow, DataGridViewRow> delRow in dictDelRows)
                    {
                        DataGridViewRowCancelEventArgs e = new DataGridViewRowCancelEventArgs(delRow.Value);
                        OnUserDeletingRow(e);
                        if (e.Cancel)
                        {
                            continue;
                        }
                        // Rows already stored are marked Deleted so the deletion can still be seen
                        // as a change. Newly Added rows are removed from the table outright. This
                        // branch requires DataSource to be a DataView; otherwise the cast throws.
                        if (delRow.Key.RowState != DataRowState.Added)
                        {
                            delRow.Key.Delete();
                        }
                        else
                        {
                            ((DataTable)(((System.Data.DataView)DataSource).Table)).Rows.Remove(delRow.Key);
                        }
                    }
                    int c = lstDetachedRows.Count;
                    for (int i = 0; i < c; i++)
                    {
                        DataGridViewRow row = lstDetachedRows[i];
                        // Guards against the row having left the grid already, for example through
                        // handlers that ran earlier in this method.
                        if (Rows.Contains(row))
                        {
                            DataGridViewRowCancelEventArgs e = new DataGridViewRowCancelEventArgs(row);
                            OnUserDeletingRow(e);
                            if (!e.Cancel)
                            {
                                Rows.Remove(row);
                            }
                        }
                    }
                    // Called after every removal path, as in the other delete methods, including
                    // when a handler cancelled the deletion.
                    EnsureMinimumRows();
                }
                finally
                {
                    this.ResumeComputeColumnSumValue(true);
                }
            }
        }


        /// <summary>
        /// Deletes all selected rows. Targets are collected before anything is removed, because
        /// removing rows while looping over SelectedRows would change that collection during the
        /// loop.
        /// </summary>
        public void DeleteSelectedRows()
        {
            if (this.SelectedRows.Count <= 0)
            {
                return;
            }
            checked
            {
                try
                {
                    this.SuspendComputeColumnSumValue();
                    EndEdit(DataGridViewDataErrorContexts.LeaveControl);
                    Dictionary<DataRow, DataGridViewRow> dictDelRows = new Dictionary<DataRow, DataGridViewRow>();
                    List<DataGridViewRow> lstDetachedRows = new List<DataGridViewRow>();

                    for (int r = 0, loopTo = this.SelectedRows.Count; r < loopTo; r++)
                    {
                        // Selected rows without a DataBoundItem are skipped and stay in the grid.
                        if (this.SelectedRows[r].DataBoundItem != null)
                        {
                            DataRow dr = (DataRow)((DataRowView)this.SelectedRows[r].DataBoundItem).Row;
                            if (dr.RowState == DataRowState.Detached)
                            {
                                lstDetachedRows.Add(this.SelectedRows[r]);
                            }
                            else
                            {
                                dictDelRows.Add(dr, this.SelectedRows[r]);
                            }
                        }
                    }
                    foreach (KeyValuePair<DataRow, DataGridViewRow> dr in dictDelRows)
                    {
                        DataGridViewRowCancelEventArgs e = new DataGridViewRowCancelEventArgs(dr.Value);
                        OnUserDeletingRow(e);
                        if (e.Cancel)
                        {
                            continue;
                        }
                        if (dr.Key.RowState != DataRowState.Added)
                        {
                            dr.Key.Delete();
                        }
                        else
                        {
                            ((DataTable)(((System.Data.DataView)DataSource).Table)).Rows.Remove(dr.Key);
                        }
                        // Unlike DeleteRow and DeleteAllRows, OnUserDeletedRow is raised after
                        // each row that was not cancelled.
                        OnUserDeletedRow(new DataGridViewRowEventArgs(dr.Value));
                    }
                    int c = lstDetachedRows.Count;

                    for (int i = 0; i < c; i++)
                    {
                        DataGridViewRow row = lstDetachedRows[i];
                        if (this.Rows.Contains(row))
                        {
                            DataGridViewRowCancelEventArgs e = new DataGridViewRowCancelEventArgs(row);
                            OnUserDeletingRow(e);
                            if (!e.Cancel)
                            {
                                this.Rows.Remove(row);
                                OnUserDeletedRow(new DataGridViewRowEventArgs(row));
                            }
                        }
                    }
                    EnsureMinimumRows();

                }
                finally
                {
                    this.ResumeComputeColumnSumValue(true);
                }
            }
        }

        /// <summary>
        /// Deletes rows 0 through the index returned by GetLastNotEmptyRowIndex, inclusive. A
        /// result of -1 means there is nothing to delete. If it returns 4, rows 0–4 are considered
        /// and any later rows stay.
        /// </summary>
        public void DeleteAllRows()
        {
            int rowindex;
            rowindex = GetLastNotEmptyRowIndex();

            if (rowindex < 0)
            {
                return;
            }
            checked
            {
                try
                {
                    this.SuspendComputeColumnSumValue();
                    EndEdit(DataGridViewDataErrorContexts.LeaveControl);
                    Dictionary<DataRow, DataGridViewRow> dictDelRows = new Dictionary<DataRow, DataGridViewRow>();
                    List<DataGridViewRow> lstDetachedRows = new List<DataGridViewRow>();

                    // Row indexes stay stable during this pass, because nothing is removed until
                    // every target has been collected.
                    for (int r = 0, loopTo = rowindex; r <= loopTo; r++)
                    {
                        if (this.Rows[r].DataBoundItem != null)
                        {
                            DataRow dr = (DataRow)((DataRowView)this.Rows[r].DataBoundItem).Row;
                            if (dr.RowState == DataRowState.Detached)
                            {
                                lstDetachedRows.Add(this.Rows[r]);
                            }
                            else
                            {
                                dictDelRows.Add(dr, this.Rows[r]);
                            }
                        }
                    }
                    foreach (KeyValuePair<DataRow, DataGridViewRow> dr in dictDelRows)
                    {
                        DataGridViewRowCancelEventArgs e = new DataGridViewRowCancelEventArgs(dr.Value);
                        OnUserDeletingRow(e);
                        if (e.Cancel)
                        {
                            continue;
                        }
                        // As in DeleteRow, rows already stored are marked Deleted and Added rows
                        // are removed from the DataView's table.
                        if (dr.Key.RowState != DataRowState.Added)
                        {
                            dr.Key.Delete();
                        }
                        else
                        {
                            ((DataTable)(((System.Data.DataView)DataSource).Table)).Rows.Remove(dr.Key);
                        }
                    }
                    int c = lstDetachedRows.Count;

                    for (int i = 0; i < c; i++)
                    {
                        DataGridViewRow row = lstDetachedRows[i];
                        if (this.Rows.Contains(row))
                        {
                            DataGridViewRowCancelEventArgs e = new DataGridViewRowCancelEventArgs(row);
                            OnUserDeletingRow(e);
                            if (!e.Cancel)
                            {
                                this.Rows.Remove(row);
                            }
                        }
                    }
                    EnsureMinimumRows();

                }
                finally
                {
                    this.ResumeComputeColumnSumValue(true);
                }
            }
        }

        /// <summary>
        /// Returns the clearFieldNames list itself, so a caller who changes the returned list
        /// changes the grid's own list.
        /// </summary>
        public List<string> CopyToNewClearFields
        {
            get
            {
                return clearFieldNames;
            }
        }
    }

}
