/*
 * Handles a save round-trip for the grid. GetChangedData copies the pending inserted, modified and
 * deleted rows from addedRowsView, dir and deleteView into named tables of a parameter DataSet.
 * When the results come back, each returned row is linked to a grid row through its RowIndexName
 * value, which is read as a position in the same view the rows were copied from.
 * TransactReturnData writes returned "@column" values into grid cells, accepts changes on rows
 * without errors, restores deleted rows that failed and gathers per-row error text. Because
 * positions are the only link, each view must keep the same rows in the same order between sending
 * and applying the returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;

namespace ZalveZa.UIControl
{
    public partial class TSDataGridView : System.Windows.Forms.DataGridView, ICreatePromptPageCell
    {
        /// <summary>
        /// Builds a DataView row filter that keeps only rows where InputValidateField has a value.
        /// It returns "" when there is no data source, the field name is empty, or the table lacks
        /// that column.
        /// </summary>
        public string GetRowFilter4InputValidateField()
        {
            string strRowFilter = "";
            DataTable dt;

            if (dataSource != null)
            {
                dt = (DataTable)dataSource.Table;
                if (!CommonFuntion.IsNullOrEmpty(InputValidateField))
                {
                    if (dt.Columns.Contains(InputValidateField))
                    {
                        // For string columns, null and '' both count as empty: iif maps null to ''
                        // and the filter then requires a value other than ''. Other types can only
                        // be tested for null.
                        if (dt.Columns[InputValidateField].DataType.Equals(typeof(string)))
                        {
                            strRowFilter = string.Format("iif({0} is null,'',{0})<>''", InputValidateField);
                        }
                        else
                        {
                            strRowFilter = string.Format("{0} is not null", InputValidateField);
                        }
                    }
                }
            }

            return strRowFilter;
        }

        /// <summary>
        /// Returns true when no table was added to dsParams, and false as soon as one category is
        /// added. An empty table name skips that category. A table name already present in dsParams
        /// is left untouched and does not count as added.
        /// </summary>
        public virtual bool GetChangedData(ref DataSet dsParams, string InsertTableName, string UpdateTableName, string DeleteTableName)
        {
            DataTable dtSource;
            bool bHasData = true;
            DataRowView drvCurrent;

            // Pending cell and row edits are ended first, so the value being typed is in its
            // DataRow before the views are copied; otherwise the last edit would be missing from
            // the tables sent.
            RenumberRowSequence();
            this.CommitEdit(DataGridViewDataErrorContexts.Commit);
            if (this.CurrentRow != null)
            {
                drvCurrent = this.CurrentRow.DataBoundItem as DataRowView;
                if (drvCurrent != null)
                {
                    drvCurrent.EndEdit();
                }
            }
            else if (this.DataSource != null)
            {
                // Under Mono, Tab out of the last shown column leaves the grid no current row; the row edited is still
                // the current item of the grid's currency manager, whose pending edit is ended there.
                this.BindingContext[this.DataSource].EndCurrentEdit();
            }

            if (InsertTableName != "" && addedRowsView != null && addedRowsView.Count > 0)
            {
                if (!dsParams.Tables.Contains(InsertTableName))
                {
                    // ToTable copies the view's rows in view order, so row k of this table matches
                    // addedRowsView[k]; FindGridRowFromMultiInputRow relies on that.
                    dtSource = addedRowsView.ToTable(InsertTableName);
                    dsParams.Tables.Add(dtSource);
                    bHasData = false;
                }
            }

            if (DeleteTableName != "" && deleteView != null && deleteView.Count > 0)
            {
                if (!dsParams.Tables.Contains(DeleteTableName))
                {
                    dtSource = deleteView.ToTable(DeleteTableName);
                    dsParams.Tables.Add(dtSource);
                    bHasData = false;
                }
            }

            if (UpdateTableName != "" && dir != null && dir.Count > 0)
            {
                if (!dsParams.Tables.Contains(UpdateTableName))
                {
                    dtSource = dir.ToTable(UpdateTableName);
                    dsParams.Tables.Add(dtSource);
                    bHasData = false;
                }
            }

            return bHasData;
        }

        /// <summary>
        /// Maps each grid-bound DataRow to the returned row that answers it. A null dsReturn gives
        /// an empty map. Tables are applied in insert, update, delete order, so a row named in more
        /// than one table keeps the later returned row.
        /// </summary>
        public Dictionary<DataRow, DataRow> GetOriginalAndReturnRelation(DataSet dsReturn, string ReturnInsertTableName, string ReturnUpdateTableName, string ReturnDeleteTableName)
        {
            Dictionary<DataRow, DataRow> dictRelation = new Dictionary<DataRow, DataRow>();

            if (dsReturn == null)
            {
                return dictRelation;
            }

            if (ReturnInsertTableName != null && ReturnInsertTableName != "" && dsReturn.Tables.Contains(ReturnInsertTableName))
            {
                AddReturnRelations(dictRelation, dsReturn.Tables[ReturnInsertTableName], addedRowsView);
            }

            if (ReturnUpdateTableName != null && ReturnUpdateTableName != "" && dsReturn.Tables.Contains(ReturnUpdateTableName))
            {
                AddReturnRelations(dictRelation, dsReturn.Tables[ReturnUpdateTableName], dir);
            }

            if (ReturnDeleteTableName != null && ReturnDeleteTableName != "" && dsReturn.Tables.Contains(ReturnDeleteTableName))
            {
                AddReturnRelations(dictRelation, dsReturn.Tables[ReturnDeleteTableName], deleteView);
            }

            return dictRelation;
        }

        /// <summary>
        /// Each returned row's RowIndexName value is a position in dvTarget. Rows with a null index
        /// or an index at or beyond dvTarget.Count are skipped. For example, index 3 with a view of
        /// 3 rows is skipped. The key is the DataRow behind the matching grid row, so view rows not
        /// shown in the grid get no entry.
        /// </summary>
        private void AddReturnRelations(Dictionary<DataRow, DataRow> dictRelation, DataTable dtReturn, DataView dvTarget)
        {
            DataRowView drvNow;
            int iIndex;

            foreach (DataRow drReturn in dtReturn.Rows)
            {
                if (drReturn[RowIndexName] != DBNull.Value)
                {
                    iIndex = Convert.ToInt32(drReturn[RowIndexName]);
                    if (dvTarget.Count > iIndex)
                    {
                        DataGridViewRow dgRow = FindGridRowFromDataRowView(dvTarget[iIndex]);
                        drvNow = null;
                        if (dgRow != null)
                        {
                            drvNow = dgRow.DataBoundItem as DataRowView;
                        }
                        if (drvNow != null)
                        {
                            DataRow drKey = drvNow.Row;
                            if (dictRelation.ContainsKey(drKey))
                            {
                                dictRelation[drKey] = drReturn;
                            }
                            else
                            {
                                dictRelation.Add(drKey, drReturn);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returned rows are applied in insert, update, delete order into one shared error map
        /// keyed by grid row index. A later message for the same grid row replaces an earlier one.
        /// </summary>
        public void TransactReturnData(DataSet dsReturn, string ReturnInsertTableName, string ReturnUpdateTableName, string ReturnDeleteTableName, bool bNotAcceptChanges, out bool bHasError, out string strErrorMsg)
        {
            Dictionary<int, string> dicErrorReturn;
            StringBuilder sbMsg;
            strErrorMsg = "";

            ClearAllCellValues();
            bHasError = false;

            dicErrorReturn = new Dictionary<int, string>();
            
            try
            {
                // Column sums are suspended while many cells change. The finally block resumes
                // them and recomputes even if applying a table throws.
                SuspendComputeColumnSumValue();
                if (ReturnInsertTableName != null && ReturnInsertTableName != "")
                {
                    if (dsReturn.Tables.Contains(ReturnInsertTableName))
                    {
                        // The call comes before "|| bHasError" so each table is applied even when
                        // an earlier one already reported an error; reversing the operands would
                        // short-circuit and skip it.
                        bHasError = ApplyReturnTable((DataTable)dsReturn.Tables[ReturnInsertTableName], addedRowsView, false, dicErrorReturn, bNotAcceptChanges) || bHasError;
                    }
                }

                if (ReturnUpdateTableName != null && ReturnUpdateTableName != "")
                {
                    if (dsReturn.Tables.Contains(ReturnUpdateTableName))
                    {
                        bHasError = ApplyReturnTable((DataTable)dsReturn.Tables[ReturnUpdateTableName], dir, false, dicErrorReturn, bNotAcceptChanges) || bHasError;
                    }
                }

                if (ReturnDeleteTableName != null && ReturnDeleteTableName != "")
                {
                    if (dsReturn.Tables.Contains(ReturnDeleteTableName))
                    {
                        bHasError = ApplyReturnTable((DataTable)dsReturn.Tables[ReturnDeleteTableName], deleteView, true, dicErrorReturn, bNotAcceptChanges) || bHasError;
                    }
                }

                if (bHasError)
                {
                    sbMsg = new StringBuilder();
                    foreach (KeyValuePair<int, string> kvItem in dicErrorReturn)
                    {
                        // Grid indexes are zero-based, so the row number is shifted by one and
                        // padded to width 3. For example, key 4 with message "x" gives "  5 行：x".
                        sbMsg.AppendLine(string.Format("{0} 行：{1}", (kvItem.Key + 1).ToString().PadLeft(3, ' '), kvItem.Value));
                    }

                    strErrorMsg = sbMsg.ToString();
                }
            }
            finally
            {
                ResumeComputeColumnSumValue(true);
            }
        }

        private bool ApplyReturnTable(DataTable dtReturn, DataView dvTarget, bool bIsDel, Dictionary<int, string> dicErrorReturn, bool bNotAcceptChanges)
        {
            bool bHasError = false;
            List<DataRow> lsKeepIndex = new List<DataRow>();
            Dictionary<DataRow, string> dictReject = new Dictionary<DataRow, string>();
            int iRowIndex;
            TSParseErrorEventArgs ee;
            string strMsg;

            foreach (DataRow drData in dtReturn.Rows)
            {
                if (drData[RowIndexName] != DBNull.Value)
                {
                    iRowIndex = Convert.ToInt32(drData[RowIndexName]);

                    // Rows whose index is out of range are ignored silently, so they produce
                    // neither values nor errors.
                    if (dvTarget.Count > iRowIndex)
                    {
                        DataRowView drvTarget = dvTarget[iRowIndex];
                        DataRow drTarget = drvTarget.Row;
                        // For deleted rows this is normally null because a deleted row is not
                        // shown. Values are then not written, and the row is looked up again after
                        // RejectChanges brings it back.
                        DataGridViewRow drGrid = this.FindGridRowFromDataRowView(drvTarget);

                        ee = new TSParseErrorEventArgs(drData);

                        RaiseParseError(ee);

                        if (!ee.ExistsError)
                        {
                            foreach (DataColumn dc in dtReturn.Columns)
                            {
                                string Name = dc.ColumnName;

                                if (Name.StartsWith("@"))
                                {
                                    string col = Name.Substring(1);
                                    if (Columns.Contains(col))
                                    {//有对应的列才处理
                                        if (DataSource != null && DataSource.Table.Columns.Contains(col))
                                        {
                                            // Columns that are read-only in the bound table are
                                            // skipped, since assigning them through the cell would
                                            // fail.
                                            if (DataSource.Table.Columns[col].ReadOnly)
                                            {
                                                continue;
                                            }
                                        }
                                        if (drGrid != null)
                                        {
                                            if (drData[Name] != DBNull.Value)
                                            {
                                                // The cell is only assigned when the value differs,
                                                // so unchanged cells are not written. A returned
                                                // null is always written as DBNull.
                                                if (!CommonFuntion.CompareValueObject(drGrid.Cells[col].Value, drData[Name]))
                                                {
                                                    drGrid.Cells[col].Value = drData[Name];
                                                }
                                            }
                                            else
                                            {
                                                drGrid.Cells[col].Value = DBNull.Value;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        strMsg = ee.ErrorMessage;
                        bHasError = ee.ExistsError || bHasError;

                        if (!ee.ExistsError)
                        {
                            // AcceptChanges is deferred until after the loop. It changes RowState,
                            // and a view filtered on row state would then drop the row and shift
                            // the positions later returned rows point to.
                            lsKeepIndex.Add(drTarget);
                        }
                        else
                        {
                            if (bIsDel)
                            {//删除的如果有错误，直接恢复原有数据
                                dictReject.Add(drTarget, strMsg);
                            }

                            if(drGrid!=null)
                            {
                                drGrid.ErrorText = strMsg;
                                if(dicErrorReturn.ContainsKey(drGrid.Index))
                                {
                                    dicErrorReturn[drGrid.Index] = strMsg;
                                }
                                else
                                {
                                    dicErrorReturn.Add(drGrid.Index, strMsg);
                                }
                            }
                        }
                    }
                }
            }

            // With bNotAcceptChanges set, successful rows keep their Added or Modified state and
            // stay in the views.
            if (!bNotAcceptChanges)
            {
                foreach (DataRow drKeep in lsKeepIndex)
                {
                    drKeep.AcceptChanges();
                }
            }

            foreach (KeyValuePair<DataRow,string> kvItem in dictReject)
            {
                // RejectChanges undoes the deletion so the row shows in the grid again. The grid
                // row is searched only now, after it has reappeared, so the error text can be
                // attached to it.
                kvItem.Key.RejectChanges();
                DataGridViewRow drGrid = FindGridRowFromDataRow(kvItem.Key);
                if (drGrid != null)
                {
                    drGrid.ErrorText = kvItem.Value;
                    if (dicErrorReturn.ContainsKey(drGrid.Index))
                    {
                        dicErrorReturn[drGrid.Index] = kvItem.Value;
                    }
                    else
                    {
                        dicErrorReturn.Add(drGrid.Index, kvItem.Value);
                    }
                }
            }

            return bHasError;
        }

        /// <summary>
        /// A subscribed handler sees the returned row first. If it sets Handled, the default
        /// reading of error columns is skipped. Otherwise FillParseError still runs and can
        /// override what the handler set.
        /// </summary>
        private void RaiseParseError(TSParseErrorEventArgs e)
        {
            if (parseErrorHandler != null)
            {
                parseErrorHandler(this, e);
            }
            if (e.Handled)
            {
                return;
            }
            FillParseError(e);
        }

        /// <summary>
        /// Both the sign column and the message column must exist; if either is missing, the
        /// arguments are left as they are. A null sign or message also leaves that value unchanged.
        /// The message is trimmed at the end to drop trailing padding.
        /// </summary>
        private void FillParseError(TSParseErrorEventArgs e)
        {
            DataTable dtReturn;

            if (e.CurrentDataRow == null)
            {
                return;
            }
            dtReturn = (DataTable)e.CurrentDataRow.Table;
            if (!dtReturn.Columns.Contains(DefaultErrorSignFieldName))
            {//没有错误	
                return;
            }
            if (!dtReturn.Columns.Contains(DefaultErrorMessageFieldName))
            {
                return;
            }
            if (e.CurrentDataRow[DefaultErrorSignFieldName] != DBNull.Value)
            {
                e.ExistsError = Convert.ToBoolean(e.CurrentDataRow[DefaultErrorSignFieldName]);
            }
            if (e.CurrentDataRow[DefaultErrorMessageFieldName] != DBNull.Value)
            {
                e.ErrorMessage = Convert.ToString(e.CurrentDataRow[DefaultErrorMessageFieldName]).TrimEnd();
            }
        }

        /// <summary>
        /// Linear scan over all grid rows, returning the first whose bound DataRowView wraps drOrg,
        /// or null. Rows with no bound item are skipped. Every bound item is cast to DataRowView.
        /// </summary>
        private DataGridViewRow FindGridRowFromDataRow(DataRow drOrg)
        {
            DataGridViewRow drGrid;
            for (int i = 0; i < this.Rows.Count; i++)
            {
                drGrid = this.Rows[i];
                if (drGrid.DataBoundItem == null)
                {
                    continue;
                }
                if(((DataRowView)drGrid.DataBoundItem).Row!=drOrg)
                {
                    continue;
                }
                return drGrid;
            }
            return null;
        }

        private DataGridViewRow FindGridRowFromDataRowView(DataRowView drvTarget)
        {
            DataGridViewRow drGrid;
            for (int i = 0; i < this.Rows.Count; i++)
            {
                drGrid = this.Rows[i];
                if (drGrid.DataBoundItem == null)
                {
                    continue;
                }
                // Compares the underlying DataRow, not the DataRowView, since the grid's view and
                // dvTarget give different DataRowView objects for the same row.
                if (((DataRowView)drGrid.DataBoundItem).Row != drvTarget.Row)
                {
                    continue;
                }
                return drGrid;
            }
            return null;
        }


        /// <summary>
        /// Finds drData's position in its own table and uses it as the position in the view chosen
        /// by rowType. For example, the third row of the returned insert table maps to
        /// addedRowsView[2]. Delete and any other value use deleteView.
        /// </summary>
        public DataGridViewRow FindGridRowFromMultiInputRow(DataRow drData, enMultiInputRowType rowType)
        {
            int index = -1;
            DataView dvTarget;
            int iRows;

            iRows = drData.Table.Rows.Count;

            for (int i = 0; i < iRows; i++)
            {
                // Rows are compared by reference, so only the exact row object counts. If drData
                // is not found, index stays -1 and null is returned.
                if (drData != drData.Table.Rows[i])
                {
                    continue;
                }

                index = i;
                break;
            }

            switch (rowType)
            {
                case enMultiInputRowType.Insert:
                    dvTarget = addedRowsView;
                    break;
                case enMultiInputRowType.Update:
                    dvTarget = dir;
                    break;
                case enMultiInputRowType.Delete:
                default:
                    dvTarget = deleteView;
                    break;
            }

            if (index < 0)
            {
                return null;
            }

            return FindGridRowFromDataRowView(dvTarget[index]);
        }
    }
}
