/*
 * Copies the values chosen in a grid prompt back into a TSDataGridViewExt. It handles one selected
 * record written into the current row, or several selected records spread over consecutive rows.
 * Both copy paths read field pairs (PromptOrgField to PromptDstField) from a relation view and
 * take a value from TryGetSysVarValue when it resolves the source name. They also clear a
 * destination cell's DataSource when the destination view lists that field with PromptActionType
 * 1, and write through to the bound DataRowView when the column is bound to a different property.
 * Both paths suspend the grid's column-sum and data-binding-complete handling, then resume them in
 * a finally block. The class also exposes two static events backed by euh and eui, and both
 * constructors call LoadPromptInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CYSAREX.Data.Contants;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using System.Data;
using ZalveZa.BizObj;
using ZalveZa.Data;
using System.Data.SqlClient;
using ZalveZa.Controls;
using ZalveZa.ConfigData;
using ZalveZa.Plugin;

namespace ZalveZa.Helper
{
    public partial class WinFunction
    {
        /// <summary>
        /// Subscriptions are stored in the static field euh, so handlers are shared by every caller
        /// of the class.
        /// </summary>
        public static event ParsePredefineDefaultValueEventHandler ParsePredefineDefaultValueEvent
        {
            add
            {
                euh += value;
            }
            remove
            {
                euh -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseParsePredefineDefaultValueEvent(object e)
        {
            if (euh != null)
            {
                euh((ParsePredefineDefaultValueEventArgs)e);
            }
        }

        /// <summary>
        /// Writes every mapped field into the row at e.RowIndex and returns that same row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataGridViewRow GridSingleSelectPromptReturn(TSDataGridViewExt grdMain, CellPromptReturnArgs e, DataView dvPromptFieldRelation, DataView dvPromptDst, List<string> lstNotCopyFields)
        {
            DataGridViewRow dvRow = grdMain.Rows[e.RowIndex];
            DataGridViewRow dvPromptTargetableRow = dvRow;

            try
            {
                // Suspending here stops the grid from recomputing column sums and running
                // binding-complete logic after every single cell write. The finally block resumes
                // both with true even if a write throws.
                grdMain.SuspendComputeColumnSumValue();
                grdMain.SuspendDataBindingComplete();

                for (int i = 0, j = dvPromptFieldRelation.Count; i < j; i++)
                {
                    // Trailing spaces are trimmed so the configured names can be matched against
                    // grid column names.
                    string leftFieldName = dvPromptFieldRelation[i]["PromptOrgField"].ToString().TrimEnd();
                    string rightFieldName = dvPromptFieldRelation[i]["PromptDstField"].ToString().TrimEnd();
                    // Pairs whose destination is not a grid column are skipped without writing
                    // anything.
                    if (!grdMain.ColumnsContains(rightFieldName))
                    {
                        continue;
                    }
                    object dstValue = null;
                    string dstStaticValue;
                    // The value is chosen in this order: a system variable, then the selected
                    // record, then DBNull. So a prompt that returns no row blanks every mapped
                    // destination field.
                    if (TryGetSysVarValue(leftFieldName, out dstStaticValue))
                    {
                        dstValue = dstStaticValue;
                    }
                    else if (e.SelectedDataRow != null)
                    {
                        // The DataRow indexer throws if leftFieldName is not a column of the
                        // selected record's table.
                        dstValue = e.SelectedDataRow[leftFieldName];
                    }
                    else
                    {
                        dstValue = DBNull.Value;
                    }

                    //判断是否需要重置下级Prompt 800990
                    TSDataGridViewTextBoxCell dstCell = dvPromptTargetableRow.Cells[rightFieldName] as TSDataGridViewTextBoxCell;
                    if (dstCell != null)
                    {
                        // Only cells with a common-grid prompt or no prompt button are checked for
                        // a reset.
                        if (dstCell.PromptButtonType == enPromptButtonType.PromptCommonGrid
                            || dstCell.PromptButtonType == enPromptButtonType.None)
                        {
                            if (dstCell.DataSource != null)
                            {
                                // This filter stays applied to dvPromptDst after the method
                                // returns, so the caller's view is left filtered on the last field
                                // examined.
                                dvPromptDst.RowFilter = "FieldName='" + rightFieldName + "' and PromptActionType = 1";

                                if (dvPromptDst.Count > 0)
                                {
                                    // The cell's data source is dropped only when the destination
                                    // config has a PromptActionType 1 entry for this field.
                                    dstCell.DataSource = null;
                                }
                            }
                        }
                    }

                    dvRow.Cells[rightFieldName].Value = dstValue;

                    // When the cell's column is bound to another property, or to none, the cell
                    // write does not reach a data field named rightFieldName. That field is then
                    // set directly on the bound DataRowView, but only if its table has such a
                    // column.
                    if (!dvRow.Cells[rightFieldName].OwningColumn.DataPropertyName.Equals(rightFieldName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        DataRowView drv = dvRow.DataBoundItem as DataRowView;
                        if (drv != null && drv.Row.Table.Columns.Contains(rightFieldName))
                        {
                            drv[rightFieldName] = dstValue;
                        }
                    }
                }
            }
            finally
            {
                grdMain.ResumeComputeColumnSumValue(true);
                grdMain.ResumeDataBindingComplete(true);
            }

            return dvRow;
        }

        /// <summary>
        /// 返回所有影响的行，为了重算金额
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<DataGridViewRow> GridMultiSelectPromptReturn(TSDataGridViewExt grdMain, CellPromptReturnArgs e, DataView dvPromptFieldRelation, DataView dvPromptDst, List<string> lstNotCopyFields, DataTable dtResultConfig)
        {
            // Only text-box prompt columns are handled; for any other column this returns null
            // rather than an empty list, so callers must check for null.
            TSDataGridViewTextBoxColumn col = grdMain.Columns[e.ColumnIndex] as TSDataGridViewTextBoxColumn;
            if (col == null)
            {
                return null;
            }

            List<DataGridViewRow> lstRows = new List<DataGridViewRow>();

            try
            {
                grdMain.SuspendComputeColumnSumValue();
                grdMain.SuspendDataBindingComplete();

                // dvRow is the row the prompt was opened from; from the second record on it serves
                // as the template whose remaining cells are copied.
                DataGridViewRow dvRow = grdMain.Rows[e.RowIndex];
                List<string> lstAlreadyCopyedFields = new List<string>();

                int len = e.DTMultiSelect.Rows.Count;

                // When the prompt column is not the grid's InputValidateField, a blank row is
                // appended whenever a filled row is the grid's last row.
                bool isNeed1 = grdMain.Columns[e.ColumnIndex].DataPropertyName != grdMain.InputValidateField;

                bool needNewBlank = false;
                // Row choice, for example: the prompt is opened on row 3 of 4 rows with 3 records
                // selected and isNeed1 true. Record 0 fills row 3, which is last, so a row is
                // added and needNewBlank is set. Record 1 then takes row 4, adds row 5, and record
                // 2 takes row 5. Without an appended row, the row after the last non-empty row is
                // used.
                for (int i = 0; i < len; i++)
                {
                    DataRow dr = e.DTMultiSelect.Rows[i];
                    DataGridViewRow dgvRow = null;
                    if (i == 0)
                    {
                        dgvRow = grdMain.Rows[e.RowIndex];
                    }
                    else
                    {
                        if (needNewBlank)
                        {
                            dgvRow = grdMain.Rows[grdMain.RowCount - 1];
                        }
                        else
                        {
                            int intLastNotEmptyRowIndex = grdMain.GetLastNotEmptyRowIndex();

                            dgvRow = grdMain.Rows[intLastNotEmptyRowIndex + 1];
                        }
                    }


                    // A row is listed once even if it is reached again, so callers do not
                    // recompute it twice.
                    if (!lstRows.Contains(dgvRow))
                    {
                        lstRows.Add(dgvRow);
                    }

                    // The prompt column gets the record's PromptReturnField value first and is
                    // recorded so the template copy will not overwrite it.
                    dgvRow.Cells[col.DataPropertyName].Value = dr[col.PromptReturnField];
                    // The list is rebuilt for each record, because each row tracks its own written
                    // fields.
                    lstAlreadyCopyedFields.Clear();
                    lstAlreadyCopyedFields.Add(col.DataPropertyName);

                    for (int j = 0, j1 = dvPromptFieldRelation.Count; j < j1; j++)
                    {
                        string leftFieldName = dvPromptFieldRelation[j]["PromptOrgField"].ToString().TrimEnd();
                        string rightFieldName = dvPromptFieldRelation[j]["PromptDstField"].ToString().TrimEnd();

                        if (!grdMain.ColumnsContains(rightFieldName))
                        {
                            continue;
                        }
                        object dstValue = null;
                        string dstStaticValue;
                        if (TryGetSysVarValue(leftFieldName, out dstStaticValue))
                        {
                            dstValue = dstStaticValue;
                        }
                        else
                        {
                            // Unlike the single-select path there is no DBNull fallback: each
                            // record must contain every mapped source column, or the indexer
                            // throws.
                            dstValue = dr[leftFieldName];
                        }

                        //判断是否需要重置下级Prompt 800990
                        TSDataGridViewTextBoxCell dstCell = dgvRow.Cells[rightFieldName] as TSDataGridViewTextBoxCell;
                        if (dstCell != null)
                        {
                            if (dstCell.PromptButtonType == enPromptButtonType.PromptCommonGrid
                                || dstCell.PromptButtonType == enPromptButtonType.None)
                            {
                                // Here dvPromptDst may be null, and then no destination cell is
                                // reset.
                                if (dstCell.DataSource != null && dvPromptDst != null)
                                {
                                    dvPromptDst.RowFilter = "FieldName='" + rightFieldName + "' and PromptActionType = 1";

                                    if (dvPromptDst.Count > 0)
                                    {
                                        dstCell.DataSource = null;
                                    }
                                }
                            }
                        }

                        dgvRow.Cells[rightFieldName].Value = dstValue;

                        if (!dgvRow.Cells[rightFieldName].OwningColumn.DataPropertyName.Equals(rightFieldName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            DataRowView drv = dgvRow.DataBoundItem as DataRowView;
                            if (drv != null && drv.Row.Table.Columns.Contains(rightFieldName))
                            {
                                drv[rightFieldName] = dstValue;
                            }
                        }

                        // Recording the destination keeps the template copy below from replacing
                        // the value just taken from the record.
                        lstAlreadyCopyedFields.Add(rightFieldName);
                    }

                    // Only rows after the first are filled from the template; the first row is the
                    // template itself.
                    if (i > 0)
                    {
                        // Without destination config, table-read-only columns are left as they
                        // are. Columns in CopyToNewClearFields or lstNotCopyFields are set to
                        // DBNull. Every other column not yet written takes the template row's
                        // value.
                        if (dvPromptDst == null)
                        {
                            for (int pi = 0, pj = grdMain.ColumnCount; pi < pj; pi++)
                            {
                                string strColumnName = grdMain.Columns[pi].Name;

                                //列只读则不Copy
                                if (grdMain.DataSource.Table.Columns.Contains(strColumnName) && grdMain.DataSource.Table.Columns[strColumnName].ReadOnly)
                                {
                                    continue;
                                }

                                if (grdMain.CopyToNewClearFields.Contains(strColumnName) || (lstNotCopyFields != null && lstNotCopyFields.Contains(strColumnName)))//800787
                                {
                                    dgvRow.Cells[pi].Value = DBNull.Value;
                                    continue;
                                }

                                if (!lstAlreadyCopyedFields.Contains(strColumnName))
                                {
                                    dgvRow.Cells[pi].Value = dvRow.Cells[pi].Value;
                                }
                            }
                        }
                        else
                        {
                            // With config, a column that is read-only in the table, or hidden or
                            // read-only in the grid, is still copied when dtResultConfig names it
                            // as the TSInitIDColumn, TSInitCodeColumn or TSInitTextColumn of a
                            // field other than the prompt column. For example, a hidden column X
                            // is copied only if such a row lists X. Columns missing from the table
                            // are always copied.
                            using (DataView dvPromptValid = new DataView(dtResultConfig))
                            {
                                for (int pi = 0, pj = grdMain.ColumnCount; pi < pj; pi++)
                                {
                                    bool needCopy = false;
                                    string strColumnName = grdMain.Columns[pi].Name;
                                    if (grdMain.DataSource.Table.Columns.Contains(strColumnName))
                                    {
                                        if (grdMain.DataSource.Table.Columns[strColumnName].ReadOnly
                                            || (grdMain.ColumnsContains(strColumnName)
                                            && (!grdMain.Columns[strColumnName].Visible
                                                || grdMain.Columns[strColumnName].ReadOnly)))
                                        {
                                            dvPromptValid.RowFilter = string.Format("FieldName<>'{0}' and ( TSInitIDColumn = '{1}' or TSInitCodeColumn = '{1}' or TSInitTextColumn = '{1}' )", col.DataPropertyName, strColumnName);

                                            if (dvPromptValid.Count > 0)
                                            {
                                                needCopy = true;
                                            }
                                            else
                                            {
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            needCopy = true;
                                        }
                                    }
                                    else
                                    {
                                        needCopy = true;
                                    }

                                    if (needCopy)
                                    {
                                        // Clearing is applied before the copy check, so a listed
                                        // column is blanked even if the record already wrote a
                                        // value into it.
                                        if (grdMain.CopyToNewClearFields.Contains(strColumnName) || (lstNotCopyFields != null && lstNotCopyFields.Contains(strColumnName)))//800787
                                        {
                                            dgvRow.Cells[pi].Value = DBNull.Value;
                                            continue;
                                        }

                                        if (!lstAlreadyCopyedFields.Contains(strColumnName))
                                        {
                                            dgvRow.Cells[pi].Value = dvRow.Cells[pi].Value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // needNewBlank is only updated when isNeed1 is true; otherwise it stays false
                    // and rows are located by the last non-empty index.
                    if (isNeed1)
                    {
                        if (dgvRow.Index + 1 == grdMain.RowCount)
                        {
                            needNewBlank = true;
                            grdMain.AddNewRow();
                        }
                        else
                        {
                            needNewBlank = false;
                        }
                    }
                }

                // Moves the current cell to the prompt column of the last non-empty row and starts
                // editing. Any exception is swallowed so a focus failure does not stop the finally
                // block from resuming the grid.
                try
                {
                    grdMain.CurrentCell = grdMain[e.ColumnIndex, grdMain.GetLastNotEmptyRowIndex()];
                    grdMain.Focus();
                    grdMain.BeginEdit(true);
                }
                catch { }
            }
            finally
            {
                grdMain.ResumeComputeColumnSumValue(true);
                grdMain.ResumeDataBindingComplete(true);
            }
            return lstRows;
        }

        /// <summary>
        /// Subscriptions are stored in the static field eui and receive the sender together with
        /// the event arguments.
        /// </summary>
        public static event RequestDevMenuEventHandler RequestDevMenuEvent
        {
            add
            {
                eui += value;
            }
            remove
            {
                eui -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RaiseRequestDevMenuEvent(object sender, RequestDevMenuEventArgs e)
        {
            // With no subscribers the call does nothing.
            if (eui != null)
            {
                eui(sender, e);
            }
        }

        /// <summary>
        /// Runs once before the type is first used, so the prompt information is loaded before any
        /// static method runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static WinFunction()
        {
            LoadPromptInfo();
        }

        #region 公共方法

        /// <summary>
        /// Every new instance loads the prompt information again and adds its own handler to the
        /// shared listener of DataBindingLogicalLayer.Instance, so several instances mean several
        /// subscriptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WinFunction()
        {
            LoadPromptInfo();

            DataBindingLogicalLayer.Instance.PredefinedDefaultValueListener.PreParsePredefineDefaultValue += new PreParsePredefineDefaultValueEventHandler(PredefinedDefaultValueListener_PreParsePredefineDefaultValue);
        }

        /// <summary>
        /// Ignores both arguments and returns whatever euj returns.
        /// </summary>
        private object PredefinedDefaultValueListener_PreParsePredefineDefaultValue(string initID, PreParsePredefineDefaultValueEventArgs e)
        {
            return euj();
        }
        #endregion
    }
}
