/*
 * Supplies hover tooltips for the stock-status result grid. After the base class binds a page of
 * results, the grid's presentation is cached as the stock-status query, and the cell-enter handler
 * reads that query's description dictionary. Entering a cell of a column whose data property
 * contains "Current" looks up a text keyed by the row's InvoiceDetailID plus a category suffix,
 * then places it in the cell's tooltip.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using FastReport;
using ZalveZa.Helper;
using ZalveZa.Adapter;

using ZalveZa.SM.Presentation;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4CurrentStockStatus_Result : ItemAttribQueryPage_PermResult
    {
        public SMInvoiceHeader4CurrentStockStatus_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        #region "Events: Custom"
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // Cached once, after the base binding. The "as" cast leaves it null when the
            // presentation is another type, and the cell-enter handler then does nothing.
            if (smSummary == null)
                smSummary = Presentation as SMInvoiceHeader4CurrentStockStatus_Query;
        }
        #endregion
        #region "Events: Custom Toolbar"
        #region "Events: Custom Cell Mouse Enter"
        private void headerResult_grdMain_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                Dictionary<string, string> dic;
                var strColumnPropertyName = string.Empty;
                var strRowID = string.Empty;
                if (smSummary == null)
                    return;
                dic = smSummary.DictSNDesc;
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    strColumnPropertyName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    if (strColumnPropertyName.Contains("Current"))
                    {
                        // Re-entering the same cell skips the lookup. The remembered position is
                        // set only for "Current" columns.
                        if (iRow_Pre == e.RowIndex && iCol_Pre == e.ColumnIndex)
                            return;
                        // Keys are the row ID, a dash, then a category index. For ID 57 in a
                        // column "CurrentFanQty", "Fram" fails and "Fan" matches, so the key
                        // "57-1" is used.
                        strRowID = grdMain["InvoiceDetailID", e.RowIndex].Value.ToString();
                        // Branches are tested in order, and the first whose word and key both
                        // match wins. A column matching none keeps its existing tooltip.
                        if (strColumnPropertyName.Contains("Fram") && dic.ContainsKey(strRowID + "-0"))
                            grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = dic[strRowID + "-0"];
                        else if (strColumnPropertyName.Contains("Fan") && dic.ContainsKey(strRowID + "-1"))
                            grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = dic[strRowID + "-1"];
                        else if (strColumnPropertyName.Contains("Glass") && dic.ContainsKey(strRowID + "-2"))
                            grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = dic[strRowID + "-2"];
                        else if (strColumnPropertyName.Contains("Waist") && dic.ContainsKey(strRowID + "-3"))
                            grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = dic[strRowID + "-3"];
                        else if (strColumnPropertyName.Contains("Board") && dic.ContainsKey(strRowID + "-4"))
                            grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = dic[strRowID + "-4"];
                        else if (strColumnPropertyName.Contains("Fitting") && dic.ContainsKey(strRowID + "-5"))
                            grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = dic[strRowID + "-5"];
                        else if (strColumnPropertyName.Contains("Other") && dic.ContainsKey(strRowID + "-6"))
                            grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = dic[strRowID + "-6"];

                        // Recorded even when no tooltip was set, so this cell is not looked up
                        // again until another "Current" cell is entered.
                        iRow_Pre = e.RowIndex;
                        iCol_Pre = e.ColumnIndex;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing InvoiceDetailID column or a null cell value, goes
                // to the shared error handler instead of escaping the event.
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
        #endregion
    }
}
