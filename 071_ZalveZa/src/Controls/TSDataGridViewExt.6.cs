/*
 * Imports the rows of a DataTable into the grid, one table row per grid row, starting at a given
 * grid row and column. BatchImportWithRowParse moves itself onto the UI thread and reports
 * progress to an optional parser form. It passes each field to SetCellValue and raises
 * ExcelAfterRowPaste after each row. SetCellValue raises BeforeRowBatchImport, then skips
 * attribute columns whose Use flag is off (when isBuy is false) and cells whose row has an empty
 * key. It then puts the cell into edit mode and either writes the raw value or looks it up through
 * QueryOnLinkage. On a match it copies the found row's fields into the linked columns.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

using ZalveZa.UIControl;

namespace ZalveZa.Controls
{
    //suppress the warning.
#pragma warning disable 618
    public partial class TSDataGridViewExt : TSDataGridView
#pragma warning restore 618
    {
        /// <summary>
        /// The first field of each table row goes to column startCol. Each later field goes to the
        /// next column after the previous one that is displayed and not read-only, so hidden or
        /// locked columns are skipped rather than consuming a field. Table columns are taken in
        /// table order. When the grid runs out of such columns, the rest of that row's fields are
        /// dropped. AttribCol is passed unchanged to SetCellValue, and gridParser may be null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void BatchImportWithRowParse(System.Data.DataTable data, int startCol, int startRow, string AttribCol, frmGridParse gridParser)
        {
            DataGridViewColumn dgvc = null;

            if (this.InvokeRequired)
            {
                // Control.Invoke runs this same method on the UI thread with the same arguments
                // and blocks the caller until it finishes. The return stops the worker thread from
                // also running the body.
                this.Invoke(new ExcelImportWorkHandler(BatchImportWithRowParse), new object[] { data, startCol, startRow, AttribCol, gridParser });
                return;
            }

            try
            {
                // Layout stays suspended for the whole import, and the finally block resumes it
                // even when the row limit below returns early.
                this.SuspendLayout();
                Application.DoEvents();

                // Counts rows only when a parser form is given, producing the 1-based number shown
                // in its label and scroll position.
                int iRowData = 0;
                foreach (DataRow dtr in data.Rows)
                {
                    DataGridViewColumn lastColumn = null;
                    // Starts at -1 so the first field gets offset 0 and is written to startCol
                    // directly, without a column search.
                    int cOffset = -1;
                    int tCol = startCol;

                    if (gridParser != null)
                    {
                        iRowData++;
                        gridParser.InsertLabel(iRowData.ToString());
                        gridParser.ScrollPositionInt = iRowData;
                        Application.DoEvents();
                    }

                    Thread.Sleep(10);

                    foreach (DataColumn current_field in data.Columns)
                    {
                        dgvc = null;

                        // tCol holds the target column index, so once it passes the last index the
                        // remaining fields of this row are not imported.
                        if (this.Columns.Count - 1 < tCol)//go into non editiable area
                        {
                            break;
                        }

                        cOffset++;

                        if (cOffset == 0)
                        {
                            dgvc = this.Columns[tCol];
                        }
                        else
                        {
                            // Searches in display order after lastColumn, including only displayed
                            // columns and excluding read-only ones. It returns null when no such
                            // column remains.
                            dgvc = this.Columns.GetNextColumn(lastColumn, DataGridViewElementStates.Displayed, DataGridViewElementStates.ReadOnly);
                            if (dgvc == null)//go into non editiable area
                            {
                                break;
                            }
                            // tCol follows the found column's real index, which may jump past
                            // several skipped columns.
                            tCol = dgvc.Index;
                        }

                        lastColumn = dgvc;

                        // The field is read by column name, so the DataTable's column names decide
                        // nothing about where the value lands; only the column order does.
                        this.SetCellValue(startRow, tCol, dtr[current_field.ColumnName], AttribCol);
                    }

                    // fresh at each loop end
                    this.Refresh();
                    if (ExcelAfterRowPaste != null)
                    {
                        // tCol is the column index last reached in this row, so handlers get the
                        // row just written and the last column it touched.
                        DataGridViewCellEventArgs e = new DataGridViewCellEventArgs(tCol, startRow);
                        this.ExcelAfterRowPaste(this, e);
                    }

                    startRow++;

                    // Import stops when the next grid row would not exist. For example, with 3
                    // table rows, startRow 8 and 10 grid rows, rows 8 and 9 are filled, startRow
                    // becomes 10, and the third table row is never imported.
                    if (this.Rows.Count <= startRow)
                    {
                        return;
                    }
                }
            }
            finally
            {
                // Paired with SuspendLayout above so the grid lays out again once, after all rows
                // are written.
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// SetCellValueByAttrib
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCellValue(int rowIndex, int colIndex, object value, string cellAttribColName)
        {
            // BeforeRowBatchImport fires for every call, before any index or column check, so
            // handlers also see calls that end up writing nothing.
            if (this.BeforeRowBatchImport != null)
            {
                DataGridViewCellEventArgs importArgs = new DataGridViewCellEventArgs(colIndex, rowIndex);
                this.BeforeRowBatchImport(this, importArgs);
            }

            // A negative index only ends any edit in progress and writes nothing.
            if (rowIndex < 0 || colIndex < 0)
            {
                this.EndEdit();
                return;
            }

            TSDataGridViewTextBoxColumn col = this.Columns[colIndex] as TSDataGridViewTextBoxColumn;
            bool useAttrib = false;

            // When isBuy is false, the columns ItemAttrib1 to ItemAttrib6 are written only if the
            // matching UseItemAttribN cell of the row converts to true. The write is skipped if
            // that flag column is not used, holds DBNull, or is false.
            if (this.isBuy == false)
            {
                if (col.Name == "ItemAttrib1")
                {
                    if (this.AttribColIsUsed("UseItemAttrib1") && this.Rows[rowIndex].Cells["UseItemAttrib1"].Value != DBNull.Value)
                    {
                        useAttrib = Convert.ToBoolean(this.Rows[rowIndex].Cells["UseItemAttrib1"].Value);
                    }
                    if (!useAttrib)
                    {
                        return;
                    }
                }
                else if (col.Name == "ItemAttrib2")
                {
                    if (this.AttribColIsUsed("UseItemAttrib2") && this.Rows[rowIndex].Cells["UseItemAttrib2"].Value != DBNull.Value)
                    {
                        useAttrib = Convert.ToBoolean(this.Rows[rowIndex].Cells["UseItemAttrib2"].Value);
                    }
                    if (!useAttrib)
                    {
                        return;
                    }
                }
                else if (col.Name == "ItemAttrib3")
                {
                    if (this.AttribColIsUsed("UseItemAttrib3") && this.Rows[rowIndex].Cells["UseItemAttrib3"].Value != DBNull.Value)
                    {
                        useAttrib = Convert.ToBoolean(this.Rows[rowIndex].Cells["UseItemAttrib3"].Value);
                    }
                    if (!useAttrib)
                    {
                        return;
                    }
                }
                else if (col.Name == "ItemAttrib4")
                {
                    if (this.AttribColIsUsed("UseItemAttrib4") && this.Rows[rowIndex].Cells["UseItemAttrib4"].Value != DBNull.Value)
                    {
                        useAttrib = Convert.ToBoolean(this.Rows[rowIndex].Cells["UseItemAttrib4"].Value);
                    }
                    if (!useAttrib)
                    {
                        return;
                    }
                }
                else if (col.Name == "ItemAttrib5")
                {
                    if (this.AttribColIsUsed("UseItemAttrib5") && this.Rows[rowIndex].Cells["UseItemAttrib5"].Value != DBNull.Value)
                    {
                        useAttrib = Convert.ToBoolean(this.Rows[rowIndex].Cells["UseItemAttrib5"].Value);
                    }
                    if (!useAttrib)
                    {
                        return;
                    }
                }
                else if (col.Name == "ItemAttrib6")
                {
                    if (this.AttribColIsUsed("UseItemAttrib6") && this.Rows[rowIndex].Cells["UseItemAttrib6"].Value != DBNull.Value)
                    {
                        useAttrib = Convert.ToBoolean(this.Rows[rowIndex].Cells["UseItemAttrib6"].Value);
                    }
                    if (!useAttrib)
                    {
                        return;
                    }
                }
            }

            // other columns are only filled once the key column of the row holds a value
            string keyColumnName = this.KeyColumnName;
            // ItemMergerCode imports bypass this check. A null key cell value counts as empty.
            if (cellAttribColName != "ItemMergerCode"
                && keyColumnName != ""
                && col.Name != keyColumnName
                && this.AttribColIsUsed(keyColumnName)
                && Convert.ToString(this.Rows[rowIndex].Cells[keyColumnName].Value).Trim() == "")
            {
                return;
            }

            // BeginEdit acts on the current cell, so the target cell must be made current first.
            // If edit mode cannot start, nothing is written and EndEdit is not called.
            this.CurrentCell = this[colIndex, rowIndex];
            if (!this.BeginEdit(false))
            {
                return;
            }

            TSDataGridViewColumnInfoExt columnInfo = null;
            bool usePrompt = false;

            // A lookup is used only for columns registered in columnInfoExt whose prompt type is
            // one of the five listed. The column named Description is always written as plain
            // text.
            if (this.columnInfoExt.ContainsKey(col))
            {
                columnInfo = this.columnInfoExt[col];
                enPromptButtonType promptType = col.PromptButtonType;
                usePrompt = (promptType == enPromptButtonType.Cell ||
                    promptType == enPromptButtonType.CellEx ||
                    promptType == enPromptButtonType.List ||
                    promptType == enPromptButtonType.Dialog ||
                    promptType == enPromptButtonType.CellAndDialog)
                    && col.Name != "Description";
            }

            if (!usePrompt)
            {
                // Handlers of CellCopyDataFromExcel may set IsCancel to take over the write; the
                // default write runs only when they leave it unset.
                CellCopyDataFromExcelArgs cellCopyDataExcelArgs = new CellCopyDataFromExcelArgs(colIndex, rowIndex, null);
                this.OnCellCopyDataFromExcel(cellCopyDataExcelArgs);
                if (!cellCopyDataExcelArgs.IsCancel)
                {
                    this.SynchronizeToCurrentBo(rowIndex, colIndex, value);
                }
                this.EndEdit();
                return;
            }

            TSDataGridViewTextBoxCell cell = (TSDataGridViewTextBoxCell)this.Rows[rowIndex].Cells[colIndex];
            bool notMatched;
            // Looks the value's text up through the column's prompt business object and code
            // class. notMatched reports that the text matched no source record.
            DataView dataView = this.QueryOnLinkage(columnInfo.PromptBizObjID, columnInfo.NCodeClassID, cell, value.ToString(), out notMatched);

            // An unmatched value is still written as typed, unless the cell is read-only, through
            // the same cancelable event as plain columns.
            if (notMatched)
            {
                if (!cell.ReadOnly)
                {
                    CellCopyDataFromExcelArgs textCopyArgs = new CellCopyDataFromExcelArgs(colIndex, rowIndex, null);
                    this.OnCellCopyDataFromExcel(textCopyArgs);
                    if (!textCopyArgs.IsCancel)
                    {
                        this.SynchronizeToCurrentBo(rowIndex, colIndex, value);
                    }
                }
                this.EndEdit();
                return;
            }

            // A match query that returns no rows leaves the cell unchanged.
            if (dataView == null || dataView.Count <= 0)
            {
                this.EndEdit();
                return;
            }

            // Only the first matching row is used, even when the view holds several.
            DataRow srcRow = (DataRow)dataView[0].Row;
            CellCopyDataFromExcelArgs rowCopyArgs = new CellCopyDataFromExcelArgs(colIndex, rowIndex, srcRow);
            this.OnCellCopyDataFromExcel(rowCopyArgs);
            if (rowCopyArgs.IsCancel)
            {
                this.EndEdit();
                return;
            }

            string sourceColumn1 = cell.SourceColumn1;
            string sourceColumn2 = cell.SourceColumn2;
            string sourceColumn3 = cell.SourceColumn3;
            string targetColumn2 = cell.TargetColumn2;
            string targetColumn1 = cell.TargetColumn1;
            string targetColumn3 = cell.TargetColumn3;
            string displayColumn = cell.DisplayColumn;
            string valueColumn = "";
            string colName = col.Name;

            Dictionary<string, string> masterColumnValue = new Dictionary<string, string>();

            // With no target columns configured, the trimmed display-column text goes straight
            // into the cell value, not through SynchronizeToCurrentBo.
            if (targetColumn1 == "" && targetColumn2 == "" && targetColumn3 == "")
            {
                if (dataView.Table.Columns.Contains(displayColumn))
                {
                    this.Rows[rowIndex].Cells[colIndex].Value = srcRow[displayColumn].ToString().Trim();
                }
            }
            else
            {
                // Whichever target column this cell is, its own value comes from the paired source
                // column. The other configured pairs are collected as source to target. For
                // example, if the cell is targetColumn1 with sourceColumn1 "Code", and
                // sourceColumn2 "Name" pairs with targetColumn2 "ItemName", then valueColumn is
                // "Code" and masterColumnValue holds Name to ItemName.
                if (colName == targetColumn2)
                {
                    valueColumn = sourceColumn2;
                    if (sourceColumn1 != "" && targetColumn1 != "")
                    {
                        masterColumnValue.Add(sourceColumn1, targetColumn1);
                    }
                    if (sourceColumn3 != "" && targetColumn3 != "" && !masterColumnValue.ContainsKey(sourceColumn3))
                    {
                        masterColumnValue.Add(sourceColumn3, targetColumn3);
                    }
                }

                if (colName == targetColumn1)
                {
                    valueColumn = sourceColumn1;
                    if (sourceColumn2 != "" && targetColumn2 != "")
                    {
                        masterColumnValue.Add(sourceColumn2, targetColumn2);
                    }
                    if (sourceColumn3 != "" && targetColumn3 != "" && !masterColumnValue.ContainsKey(sourceColumn3))
                    {
                        masterColumnValue.Add(sourceColumn3, targetColumn3);
                    }
                }

                if (colName == targetColumn3)
                {
                    valueColumn = sourceColumn3;
                    if (sourceColumn1 != "" && targetColumn1 != "")
                    {
                        masterColumnValue.Add(sourceColumn1, targetColumn1);
                    }
                    if (sourceColumn2 != "" && targetColumn2 != "" && !masterColumnValue.ContainsKey(sourceColumn2))
                    {
                        masterColumnValue.Add(sourceColumn2, targetColumn2);
                    }
                }
            }

            // The cell's own value is written only when its source column exists in the result
            // table.
            if (valueColumn != "" && dataView.Table.Columns.Contains(valueColumn))
            {
                this.SynchronizeToCurrentBo(rowIndex, colIndex, srcRow[valueColumn]);
            }

            //获取表中DataPropertyName
            foreach (string key in masterColumnValue.Keys)
            {
                string value1 = masterColumnValue[key];
                if (srcRow.Table.Columns.Contains(key))
                {
                    try
                    {
                        // Linked target cells are set directly. Any exception, such as a target
                        // name with no grid column, is swallowed, so that pair is skipped and the
                        // rest still run.
                        this.Rows[rowIndex].Cells[value1].Value = srcRow[key];
                    }
                    catch
                    {
                    }
                }
            }

            // Raised after all copies so handlers see the matched source row and the row's updated
            // cells.
            CellPromptReturnArgs returnArgs = new CellPromptReturnArgs(colIndex, rowIndex, srcRow, (DataTable)null);
            this.OnCellPromptReturn(returnArgs);

            this.EndEdit();
        }
    }
}
