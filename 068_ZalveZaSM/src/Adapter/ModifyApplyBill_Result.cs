/*
 * Adapts the result grid for modification application bills. Before the base class binds each
 * page, the encoded ModifyDiffValue column is rewritten in place into readable "field:old -> new"
 * text. The double-click handler opens the modification bill dialog for a data row whose
 * ModifyBillHeaderID is set, using that row's InvoiceDetailID, ModifyBillHeaderID and ItemType,
 * and then reruns the query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;



using NPOI.HSSF.Model;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using NPOI.DDF;
using NPOI.HSSF.Record;
using NPOI.Util;
using NPOI.HPSF;
using NPOI.SS.Formula;
using NPOI.SS.Formula.Eval;
using NPOI.HSSF.Record.CF;

using ZalveZa.BaseType;
using ZalveZa.SM.ModifyBill;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.Adapter;
using ZalveZa.WP;

namespace ZalveZa.SM.Adapter
{
    public partial class ModifyApplyBill_Result : AdapterResultGrid
    {
        public ModifyApplyBill_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        #region 事件
        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Negative indexes mean a header cell was clicked, so row and column headers are
                // both ignored before any cell value is read.
                if (e.ColumnIndex > -1)
                {
                    DataRowView drv = null;

                    if (e.RowIndex > -1)
                    {
                        drv = (DataRowView)grdMain.Rows[e.RowIndex].DataBoundItem;
                    }
                    else
                    {
                        return;
                    }
                    // Rows without a header ID have nothing to open, so the double-click does
                    // nothing for them.
                    if (grdMain["ModifyBillHeaderID", e.RowIndex].Value != DBNull.Value)
                    {
                        Int64 BillID = Convert.ToInt64(grdMain["InvoiceDetailID", e.RowIndex].Value);
                        Int64 ApplyBillID = Convert.ToInt64(grdMain["ModifyBillHeaderID", e.RowIndex].Value);
                        short ItemType = Convert.ToInt16(drv["ItemType"]);
                        RequestPage.ShowDialogPage(new ZalveZa.SM.ModifyBill.ModifyApplyBill(BillID, ApplyBillID, ItemType));
                        // The query runs again after the dialog call returns, so the grid is
                        // rebuilt from fresh data.
                        this.Presentation.PerformQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures, such as Convert.ToInt64 throwing on a DBNull InvoiceDetailID, go to
                // WinFunction.DealWithError instead of escaping the event handler.
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 重写事件
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            //拆分ModifyDiffValue
            foreach (DataRowView drv in dvResult)
            {
                // Trailing spaces, tabs and line breaks are trimmed first. A blank value is left untouched.
                string Content = drv["ModifyDiffValue"].ToString().TrimEnd(' ', '\t', '\r', '\n');
                if (Content != "")
                {
                    string NewContent = "";
                    // Entries are separated by carriage returns and each entry's parts by form
                    // feeds, and any entry that does not split into exactly three parts is
                    // dropped. For example, "Qty\f1\f2\rName\f\fA" becomes "Qty:1 -> 2   Name:(空)
                    // -> A".
                    foreach (string sArray in (Content.Split(new char[] { '\r' })))
                    {
                        string[] s = sArray.Split(new char[] { '\f' });
                        if (s.Length == 3)
                        {
                            string Field = s[0];
                            string OldValue = s[1];
                            string NewValue = s[2];
                            if (OldValue == "") OldValue = "(空)";
                            if (NewValue == "") NewValue = "(空)";
                            if (NewContent != "")
                            {
                                NewContent += "   ";
                            }
                            NewContent += Field + ":" + OldValue + " -> " + NewValue;
                        }
                    }
                    // Writing through the DataRowView changes the underlying row, and if no entry
                    // was valid the cell becomes empty.
                    drv["ModifyDiffValue"] = NewContent;
                }
            }
            // The base binding runs last, so the grid displays the rewritten text.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        #endregion
    }
}
