/*
 * Adapter for a query result grid whose double-click opens the record under the clicked row and
 * whose built columns hide two helper columns. A double-click collects the distinct non-empty
 * OutStockHeaderNo values of all rows into a comma-separated sequence and finds the clicked
 * number's position in it. It then opens page 30037 in edit mode with that key, sequence and
 * position, and re-runs the query once the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.IUI;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.AppShop;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.PE;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 适配器，对应的控件是：SMInvoiceHeader4PrintHeaderNo_Result
    /// </summary>
    public class SMInvoiceHeader4PrintHeaderNo_Result : ItemAttribQueryPage_PermResult
    {
        public SMInvoiceHeader4PrintHeaderNo_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            // The handler is attached in the constructor, so each adapter instance reacts to
            // double-clicks on its grid.
            grdMain.CellDoubleClick += grdMain_CellDoubleClick;
        }
        #region 私有自定义的方法

        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clicks on header cells report negative indices and open nothing.
                if (e.ColumnIndex < 0) { return; }
                if (e.RowIndex < 0) { return; }

                string outStockNoString = "";
                outStockNoString = this.grdMain["OutStockHeaderNo", e.RowIndex].Value.ToString().TrimEnd();
                // A blank number means the row has no record to open.
                if (outStockNoString == "") { return; }

                string outStockGuidString = "";
                int   outStockGuidCount = 0;
                List<string> lsOutStockNo = new List<string>();

                #region 将行集合列示 加到串中
                // This counts only kept, distinct numbers, so the index matches the position in
                // outStockGuidString, not the grid row. For rows A, A, B with B clicked, the
                // sequence is "A,B" and the index is 1.
                int tempCurCount = 0;
                for (int curRow = 0; curRow < this.grdMain.Rows.Count; curRow++)
                {
                    string newOutStockNo = this.grdMain["OutStockHeaderNo", curRow].Value.ToString();
                    if (newOutStockNo == "") continue;
                    // Duplicates are skipped, so each number appears in the sequence once.
                    if (lsOutStockNo.Contains(newOutStockNo)) continue;
                    lsOutStockNo.Add(newOutStockNo);
                    if (outStockGuidString != "")
                    {
                        outStockGuidString += ",";
                    }
                    outStockGuidString += newOutStockNo;
                    // The clicked number and each list entry are compared after trimming trailing
                    // spaces, while list entries themselves are kept untrimmed.
                    if (outStockNoString.Equals(newOutStockNo.TrimEnd()))
                    {
                        outStockGuidCount = tempCurCount;
                    }
                    tempCurCount++;
                }

                #endregion

                #region 打开销售明细表页面
                string bizObjID = "10222";
                // The page gets the clicked number as its key, plus the whole sequence and the
                // clicked number's position in it.
                IPageApp page = (IPageApp)RequestPage.GetPageByURL("30037?_BizObjID=" + bizObjID + "&_PKeyValue=" + outStockNoString + "&_PageStatus=_Edit&_MTPageStatus=_Edit&_PKeyValueSeq=" + outStockGuidString + "&_PKeyValueSeqIndex=" + outStockGuidCount);
                RequestPage.ShowDialogPage(page);
                // This runs after ShowDialogPage returns, so the grid is re-queried after the page
                // closes.
                this.Presentation.PerformQuery();
                #endregion

            }
            catch (Exception ex)
            {
                // Any exception in the handler goes to DealWithError instead of leaving the event.
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 适配器本身的事件方法

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            // Each column is hidden only when it exists, so grids without these columns are left
            // as they are.
            if (this.grdMain.Columns.Contains("ButtonAction"))
            {
                this.grdMain.Columns["ButtonAction"].Visible = false;
            }
            if (this.grdMain.Columns.Contains("Z_Select"))
            {
                this.grdMain.Columns["Z_Select"].Visible = false;
            }
        }
        #endregion
    }
}
