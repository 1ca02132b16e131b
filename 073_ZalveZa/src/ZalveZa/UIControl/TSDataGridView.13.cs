/*
 * Extends the grid with column-wide checkbox actions, per-row required-field validation, Excel
 * export, bulk row filling and import, and lock-free subscription for the input-prompt event. The
 * checkbox actions and validation raise cancellable or inspectable events before or while they
 * change cell values, so handlers can take over or add rules. ImportData and InsertNewRowAndFill
 * write into the DataRow behind each grid row and wrap that work in suspend/resume pairs, so
 * column sums and the binding-complete notification are held back until the batch ends. Those
 * pairs use counters, so every suspend call must be matched by exactly one resume call.
 */
namespace  ZalveZa.UIControl
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        protected void OnTSColumnSelectSelection(DataGridViewColumnHandledEventArgs e)
        {
            if (this.TSColumnSelectSelection != null)
            {
                this.TSColumnSelectSelection(this, e);
            }
        }

        protected void OnTSColumnDisSelectSelection(DataGridViewColumnHandledEventArgs e)
        {
            if (this.TSColumnDisSelectSelection != null)
            {
                this.TSColumnDisSelectSelection(this, e);
            }
        }

        /// <summary>
        /// Context-menu style handler that sets every editable cell in the selected column to 0. It
        /// runs only for a column whose cells are checkboxes, on a grid and column that are both
        /// editable, and only if no OnTSColumnDisSelectAll handler marks the event as handled. Any
        /// exception goes to InvokeCommonFunction instead of propagating.
        /// </summary>
        private void SelectAllColumnCells(object sender, EventArgs e)
        {
            TSDataGridViewTextBoxColumn tsdataGridColumn = null;
            DataGridViewColumnHandledEventArgs args = null;
            int rowIndex = 0;
            int rowCount = 0;
            TSDataGridViewTextBoxCell cell = null;
            try
            {
                if (this.selectedColumnIndex < 0)
                {
                    return;
                }
                if (this.ReadOnly)
                {
                    return;
                }
                tsdataGridColumn = this.Columns[this.selectedColumnIndex] as TSDataGridViewTextBoxColumn;
                if (tsdataGridColumn == null || !UsesCheckBox(tsdataGridColumn) || tsdataGridColumn.ReadOnly)
                {
                    return;
                }
                args = new DataGridViewColumnHandledEventArgs(tsdataGridColumn, true);
                this.OnTSColumnDisSelectAll(args);
                if (IsColumnHandled(args))
                {
                    return;
                }
                rowCount = this.Rows.Count;
                // Cells are cast directly, so every cell in a column that passes the checks above
                // is expected to be a TSDataGridViewTextBoxCell.
                for (rowIndex = 0; rowIndex < rowCount; rowIndex++)
                {
                    cell = (TSDataGridViewTextBoxCell)this.Rows[rowIndex].Cells[this.selectedColumnIndex];
                    if (!cell.ReadOnly)
                    {
                        cell.Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                InvokeCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// Inverts each editable checkbox cell in the selected column after the same guards as
        /// SelectAllColumnCells, with OnTSColumnSelectConvert as the interception point.
        /// </summary>
        private void ConvertColumnValues(object sender, EventArgs e)
        {
            TSDataGridViewTextBoxColumn tsdataGridColumn = null;
            DataGridViewColumnHandledEventArgs args = null;
            int rowIndex = 0;
            int rowCount = 0;
            TSDataGridViewTextBoxCell cell = null;
            object objValue = null;
            bool flag = false;
            try
            {
                if (this.selectedColumnIndex < 0)
                {
                    return;
                }
                if (this.ReadOnly)
                {
                    return;
                }
                tsdataGridColumn = this.Columns[this.selectedColumnIndex] as TSDataGridViewTextBoxColumn;
                if (tsdataGridColumn == null || !UsesCheckBox(tsdataGridColumn) || tsdataGridColumn.ReadOnly)
                {
                    return;
                }
                args = new DataGridViewColumnHandledEventArgs(tsdataGridColumn, false);
                this.OnTSColumnSelectConvert(args);
                if (IsColumnHandled(args))
                {
                    return;
                }
                rowCount = this.Rows.Count;
                for (rowIndex = 0; rowIndex < rowCount; rowIndex++)
                {
                    cell = (TSDataGridViewTextBoxCell)this.Rows[rowIndex].Cells[this.selectedColumnIndex];
                    if (cell.ReadOnly)
                    {
                        continue;
                    }
                    objValue = cell.Value;
                    // Null and DBNull count as false, so an unset cell becomes true; for example 0
                    // or "False" becomes true, and 1 becomes false.
                    flag = false;
                    if (objValue != null && objValue != DBNull.Value)
                    {
                        flag = Convert.ToBoolean(objValue);
                    }
                    cell.Value = !flag;
                }
            }
            catch (Exception ex)
            {
                InvokeCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// Returns true when every checked row passes. It puts each failing row's messages in
        /// row.ErrorText and shows one combined message box. bInputNotEmpty reports whether at
        /// least one row was validated. A read-only or disabled grid passes immediately with
        /// bInputNotEmpty set to true.
        /// </summary>
        public bool Validation(out bool bInputNotEmpty)
        {
            string errorMessage;
            bool flag;
            bool bFoundInput;
            int rowIndex;
            int columnIndex;
            int columnCount;
            DataGridViewRow row;
            bool bRowValid;
            string rowMessage;
            TSDataGridViewTextBoxCell valueCell;
            bool bValueEmpty;
            TSDataGridViewTextBoxColumn tsColumn;
            TSDataGridViewTextBoxCell cell2;
            bool bCellValid;
            string text2;
            CellValidateEventArgs validateEvent;

            bInputNotEmpty = false;
            this.ClearAllCellValues();
            if (this.ReadOnly || !this.Enabled)
            {
                bInputNotEmpty = true;
                return true;
            }

            errorMessage = "";
            flag = true;
            bFoundInput = false;
            // Walks from the last row up. When InputValidateField names an existing column,
            // trailing rows with that field empty are skipped until the first filled one is found.
            // Every row above that point is then validated even if its own field is empty.
            for (rowIndex = this.Rows.Count - 1; rowIndex >= 0; rowIndex--)
            {
                row = this.Rows[rowIndex];
                if (row.IsNewRow)
                {
                    continue;
                }

                if (this.InputValidateField != "" && this.Columns.Contains(this.InputValidateField))
                {
                    valueCell = row.Cells[this.InputValidateField] as TSDataGridViewTextBoxCell;
                    bValueEmpty = valueCell.Value == null || valueCell.Value == DBNull.Value || valueCell.Value.ToString() == "";
                    if (!bFoundInput)
                    {
                        if (bValueEmpty)
                        {
                            continue;
                        }
                        bFoundInput = true;
                    }
                }

                bInputNotEmpty = true;
                bRowValid = true;
                rowMessage = "";
                columnCount = this.Columns.Count;
                for (columnIndex = 0; columnIndex < columnCount; columnIndex++)
                {
                    tsColumn = this.Columns[columnIndex] as TSDataGridViewTextBoxColumn;
                    // Only visible, editable TSDataGridViewTextBoxColumns that GetCanBeEmpty says
                    // may not be empty are checked. Every other column is ignored for this row.
                    if (tsColumn == null || !tsColumn.Visible || tsColumn.ReadOnly || GetCanBeEmpty(tsColumn))
                    {
                        continue;
                    }
                    cell2 = row.Cells[columnIndex] as TSDataGridViewTextBoxCell;
                    if (cell2 == null)
                    {
                        continue;
                    }

                    bCellValid = true;
                    text2 = "";
                    if (cell2.Value == null || cell2.Value == DBNull.Value || cell2.Value.ToString() == "")
                    {
                        text2 = string.Format("字段<{0}>不可为空。", tsColumn.HeaderText != "" ? tsColumn.HeaderText : tsColumn.DataPropertyName);
                        bCellValid = false;
                    }

                    // The TSCellValidate event runs even when the cell is already empty, so a
                    // handler can add its own message after the empty-field message, one per line.
                    validateEvent = new CellValidateEventArgs(cell2, tsColumn);
                    this.OnTSCellValidate(validateEvent);
                    bCellValid = bCellValid && IsValidationPassed(validateEvent);
                    if (!IsValidationPassed(validateEvent))
                    {
                        text2 = string.Concat(text2, text2 == "" ? "" : Environment.NewLine, GetValidateMessage(validateEvent));
                    }

                    // Non-short-circuit & keeps the row invalid once any cell fails, while the
                    // loop still collects messages from all remaining columns.
                    bRowValid = bCellValid & bRowValid;
                    if (!bCellValid)
                    {
                        rowMessage = string.Concat(rowMessage, rowMessage == "" ? "" : Environment.NewLine, text2);
                    }
                }

                if (!bRowValid)
                {
                    row.ErrorText = rowMessage;
                    // Each row's text is prepended because rows are visited bottom-up, so the
                    // final message lists rows top to bottom. The number is 1-based and padded to
                    // three characters (index 4 gives "  5"), and continuation lines are indented
                    // with a tab.
                    errorMessage = string.Concat(
                        string.Format("{0} 行：{1}", (rowIndex + 1).ToString().PadLeft(3, ' '), rowMessage.Replace(Environment.NewLine, Environment.NewLine + "\t")),
                        errorMessage == "" ? "" : Environment.NewLine,
                        errorMessage);
                }
                flag &= bRowValid;
            }

            if (!flag)
            {
                MessageBox.Show(errorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return flag;
        }

        /// <summary>
        /// The handler is copied to a local before the null check so a concurrent unsubscribe
        /// cannot leave a null delegate between the check and the call.
        /// </summary>
        protected virtual void OnTSCellValidate(CellValidateEventArgs e)
        {
            CellValidateEventHandler cellValidate = this.cellValidateHandler;
            if (cellValidate != null)
            {
                cellValidate(this, e);
            }
        }

        private void ExportClicked(object sender, EventArgs e)
        {
            try
            {
                this.Export();
            }
            catch (Exception ex)
            {
                InvokeCommonFunction(this, ex);
            }
        }

        /// <summary>
        /// Requires a DataSource, otherwise it throws. The user picks a target .xlsx path;
        /// OverwritePrompt is off, so an existing file is not confirmed here. The export itself
        /// runs inside the modal frmExportInfo, and only a DialogResult.OK from it shows the
        /// completion message. Cancelling the file dialog returns silently.
        /// </summary>
        public void Export()
        {
            SaveFileDialog saveFileDialog = null;
            string fileName = null;
            frmExportInfo exportInfo = null;
            if (this.DataSource == null)
            {
                throw new Exception("列表没有结果可导出。");
            }
            saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "xlsx";
            saveFileDialog.AddExtension = true;
            saveFileDialog.Filter = "Microsoft Excel files (*.xlsx)|*.xlsx|All files (*.*)|*.*";
            saveFileDialog.OverwritePrompt = false;
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                saveFileDialog.Dispose();
                return;
            }
            fileName = saveFileDialog.FileName;
            saveFileDialog.Dispose();
            exportInfo = new frmExportInfo(this, fileName);
            // The finally block disposes the export form even when ShowDialog or the message box
            // throws.
            try
            {
                if (exportInfo.ShowDialog() == DialogResult.OK)
                {
                    MessageBox.Show("导出 Excel 已完成。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            finally
            {
                if (exportInfo != null)
                {
                    exportInfo.Dispose();
                }
            }
        }

        /// <summary>
        /// Sets isExporting while exportNeedAllDataHandler runs, so code reading that flag can tell
        /// this call apart from normal activity. The finally block clears it even if a handler
        /// throws.
        /// </summary>
        internal void RaiseSelectionChanged(EventArgs e)
        {
            try
            {
                this.isExporting = true;
                if (this.exportNeedAllDataHandler != null)
                {
                    this.exportNeedAllDataHandler(this, e);
                }
            }
            finally
            {
                this.isExporting = false;
            }
        }

        /// <summary>
        /// 批量填充数据  第一列 列名 第二列 列值  后推
        /// </summary>
        public void InsertNewRowAndFill(params object[] objParms)
        {
            int num;
            int num2;
            string strColName;
            try
            {
                this.SuspendComputeColumnSumValue();
                DataRow row = ((DataRowView)base.Rows[this.GetLastNotEmptyRowIndex() + 1].DataBoundItem).Row;
                for (num = 0, num2 = objParms.Length; num < num2; num += 2)
                {
                    strColName = objParms[num].ToString().Trim();
                    if (row.Table.Columns.Contains(strColName) && !row.Table.Columns[strColName].ReadOnly)
                    {
                        row[strColName] = objParms[num + 1];
                    }
                }
            }
            finally
            {
                this.ResumeComputeColumnSumValue(true);
            }
        }

         /// <summary>
        /// 批量增加数据
        /// </summary>
        public virtual List<DataGridViewRow> ImportData(DataTable dtImport)
        {
            List<DataGridViewRow> listRelatedRow= new List<DataGridViewRow>();
            try
            {
                this.SuspendDataBindingComplete();//暂时停止数据绑定完成事件的触发
                this.SuspendComputeColumnSumValue();// 暂时停止计算合计值

               
                for (int i = 0,loopTo = dtImport.Rows.Count-1 ; i <= loopTo; i++)
                {
                    DataRow drDataToImport = dtImport.Rows[i];

                    int lastRowIndex = GetLastNotEmptyRowIndex();
                    if (lastRowIndex + 3 > RowCount  )  
                    {
                        this.AddNewRow();
                    }

                    DataGridViewRow dgrImport = this.Rows[lastRowIndex+1];
                    DataRow drTargetRow = ((DataRowView)dgrImport.DataBoundItem).Row;
                    if (!listRelatedRow.Contains(dgrImport))
                    {
                        listRelatedRow.Add(dgrImport);
                    }

                    for (int j = 0, loopTo1 = dtImport.Columns.Count-1 ; j <= loopTo1; j++)
                    {
                        string strColName = dtImport.Columns[j].ColumnName;
                        if (drTargetRow.Table.Columns.Contains(strColName) && !drTargetRow.Table.Columns[strColName].ReadOnly)
                        {
                            drTargetRow[strColName] = drDataToImport[j];
                        }
                    }
                }

            }
            finally
            {
                this.ResumeComputeColumnSumValue(true);  //恢复计算合计值
                this.ResumeDataBindingComplete(true);//恢复数据绑定完成事件的触发
            }

            return listRelatedRow;

        }

        /// <summary>
        /// lastClickedRowIndex acts as a suspend counter here. The base notification, and with it
        /// the DataBindingComplete event, is passed on only while no suspension is active.
        /// </summary>
        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            if (this.lastClickedRowIndex == 0)
            {
                base.OnDataBindingComplete(e);
            }
        }

        /// <summary>
        /// Calls nest; each call needs one matching ResumeDataBindingComplete, or the event stays
        /// blocked.
        /// </summary>
        public void SuspendDataBindingComplete()
        {
            this.lastClickedRowIndex++;
        }

        /// <summary>
        /// Only the resume that brings the counter back to zero can fire the deferred notification,
        /// and it reports it as ItemAdded whatever the actual change was.
        /// </summary>
        public void ResumeDataBindingComplete(bool bFireDataBindingComplete)
        {
            this.lastClickedRowIndex--;
            if (bFireDataBindingComplete && this.lastClickedRowIndex == 0)
            {
                base.OnDataBindingComplete(new DataGridViewBindingCompleteEventArgs(ListChangedType.ItemAdded));
            }
        }

        /// <summary>
        /// Sender must be the TSDataGridViewTextBoxColumn whose style changes. A column gets
        /// BackColorReadOnlyColumn when it or the whole grid is read-only and that color is set.
        /// Otherwise it falls back to the grid's default cell back color. Nothing changes unless
        /// ControlBackColorReadOnlyColumn is true.
        /// </summary>
        private void ApplyReadOnlyColumnBackColor(object sender, EventArgs e)
        {
            TSDataGridViewTextBoxColumn textBoxColumn = null;
            try
            {
                if (this.ControlBackColorReadOnlyColumn == true)
                {
                    textBoxColumn = (TSDataGridViewTextBoxColumn)sender;
                    if (textBoxColumn == null)
                    {
                        return;
                    }
                    if ((textBoxColumn.ReadOnly || this.ReadOnly) && this.BackColorReadOnlyColumn != Color.Empty)
                    {
                        textBoxColumn.DefaultCellStyle.BackColor = this.BackColorReadOnlyColumn;
                    }
                    else
                    {
                        textBoxColumn.DefaultCellStyle.BackColor = this.DefaultCellStyle.BackColor;
                    }
                }
            }
            catch (Exception Exp)
            {
                InvokeCommonFunction(this, Exp);
            }
        }

        /// <summary>
        /// Subscriptions use a compare-exchange retry loop instead of a lock. If another thread
        /// changes the handler field between the read and the exchange, CompareExchange returns a
        /// different delegate and the combine is redone against the new value, so no subscription
        /// is lost.
        /// </summary>
        public event TSEditorInputPromptGetDataEventHandler InputPromptGetData
        {
            add
            {
                TSEditorInputPromptGetDataEventHandler handler;
                TSEditorInputPromptGetDataEventHandler handler2;
                TSEditorInputPromptGetDataEventHandler handler3;
                handler = this.editorPromptGetDataHandler;
                do
                {
                    handler2 = handler;
                    handler3 = (TSEditorInputPromptGetDataEventHandler)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange<TSEditorInputPromptGetDataEventHandler>(ref this.editorPromptGetDataHandler, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                TSEditorInputPromptGetDataEventHandler handler;
                TSEditorInputPromptGetDataEventHandler handler2;
                TSEditorInputPromptGetDataEventHandler handler3;
                handler = this.editorPromptGetDataHandler;
                do
                {
                    handler2 = handler;
                    // Delegate.Remove leaves the list unchanged when value was never added, so
                    // removing an unknown handler is a no-op.
                    handler3 = (TSEditorInputPromptGetDataEventHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange<TSEditorInputPromptGetDataEventHandler>(ref this.editorPromptGetDataHandler, handler3, handler2);
                }
                while (handler != handler2);
            }
        }
    }
}
