/*
 * Adds rows chosen in a multi-select prompt to a result grid, below its last filled row, in the
 * column of the grid's current validate field. ValidateFieldBizObjID reads that field's
 * PromptBizObjID from ResultConfigTable. ApplyPromptReturn works out the target cell and filters
 * ResultPromptConfigTable into views. DgvRowsAddAll wraps these in a plugin argument object and
 * calls OnGridMultiSelectPromptReturn unless that object reports Handled.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.Plugin;
using ZalveZa;

namespace ZalveZa.Adapter
{
    public class AdapterResultGridMT : AdapterResultGrid
    {
        public AdapterResultGridMT(ZalveZa.Controls.TSDataGridViewExt dataGrid) : base(dataGrid) { }

        public int ValidateFieldBizObjID
        {
            get
            {
                int validateFieldBizObjID = 0;
                DataRow[] rows;
                string validateField = (string)grdMain.InputValidateField;
                // Only the first matching config row is read; with no match or a DBNull
                // PromptBizObjID the property returns 0.
                rows = ResultConfigTable.Select("FieldName = '" + EscapeFilterValue(validateField) + "'");
                if (rows.Length > 0 && rows[0]["PromptBizObjID"] != DBNull.Value)
                {
                    validateFieldBizObjID = Convert.ToInt32(rows[0]["PromptBizObjID"]);
                }
                return validateFieldBizObjID;
            }
        }

        internal void ApplyPromptReturn(PromptReturnArgs e)
        {
            string colName;
            int currRowIndex, colIndex;
            DataRow dr;
            CellPromptReturnArgs ep;
            colName = (string)grdMain.InputValidateField;
            // New rows start one past the last non-empty row: a last filled index of 4 gives 5,
            // and -1 (no filled rows) gives 0.
            currRowIndex = grdMain.GetLastNotEmptyRowIndex();
            colIndex = this.grdMain.Columns[colName] != null ? this.grdMain.Columns[colName].Index : -1;
            if (currRowIndex >= 0)
            {
                currRowIndex++;
            }
            else
            {
                currRowIndex = 0;
            }

            // A validate field with no matching column, or a prompt with no selection table,
            // applies nothing.
            if (colIndex < 0)
            {
                return;
            }
            if (e.DTMultiSelect == null)
            {
                return;
            }

            if (e.DTMultiSelect.Rows.Count > 0)
            {
                // The first selected row is passed on its own alongside the whole selection table;
                // an empty selection passes null here.
                dr = (DataRow)e.DTMultiSelect.Rows[0];
            }
            else
            {
                dr = null;
            }

            ep = new CellPromptReturnArgs(colIndex, currRowIndex, dr, e.DTMultiSelect);
            if ((ResultPromptConfigTable != null) && (ResultPromptConfigTable.Rows.Count > 0))
            {
                DataView dvPromptReturn = new DataView(ResultPromptConfigTable);
                try
                {
                    // Action type 0 rows for this field are the return mappings; only when some
                    // exist are the action type 1 rows (for all fields) also passed on as the
                    // start view.
                    dvPromptReturn.RowFilter = "FieldName='" + EscapeFilterValue(colName) + "' and PromptActionType = 0";
                    if (dvPromptReturn.Count > 0)
                    {
                        DataView dvPromptStart = new DataView(ResultPromptConfigTable);
                        try
                        {
                            dvPromptStart.RowFilter = "PromptActionType = 1";
                            DgvRowsAddAll(ep, dvPromptReturn, dvPromptStart, new List<string>());
                        }
                        finally
                        {
                            if (dvPromptStart != null) ((IDisposable)(dvPromptStart)).Dispose();
                        }
                    }
                    else if (ep.DTMultiSelect != null)
                    {
                        DgvRowsAddAll(ep, dvPromptReturn, null, new List<string>());
                    }
                }
                finally
                {
                    if (dvPromptReturn != null) ((IDisposable)(dvPromptReturn)).Dispose();
                }
            }
            return;
        }

        /// <summary>
        /// The returned AffectRows list is ignored by ApplyPromptReturn.
        /// </summary>
        private List<DataGridViewRow> DgvRowsAddAll(CellPromptReturnArgs ep, DataView dvPromptReturn, DataView dvPromptStart, List<string> removeNodeNamesInCells)
        {
            PlgAdapterResultPromptReturnArgs apraArgs = new PlgAdapterResultPromptReturnArgs(grdMain, ep, dvPromptReturn, dvPromptStart, removeNodeNamesInCells, ResultConfigTable, new AdapterResultPromptReturnMethod(this.OnGridMultiSelectPromptReturn));
            if (!apraArgs.Handled)
            {
                OnGridMultiSelectPromptReturn(apraArgs);
            }
            return apraArgs.AffectRows;
        }

        /// <summary>
        /// Doubling single quotes keeps a field name such as a'b (giving a''b) a valid string
        /// literal in Select and RowFilter expressions; null stays null.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
