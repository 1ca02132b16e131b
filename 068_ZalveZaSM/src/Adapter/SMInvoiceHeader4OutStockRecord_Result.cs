/*
 * Handles a double-click on a result row by opening an edit page for that row's out-stock header
 * number, then re-running the query. It also passes the ordered list of distinct numbers in the
 * grid, and the clicked number's position in it, so the opened page can step through them. Any
 * exception goes to WinFunction.DealWithError instead of reaching the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using ZalveZa.IAdapter;
using ZalveZa.Adapter;
using ZalveZa.IPresentation;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IUI;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// Desription:SMInvoiceHeader4OutStockRecord_Result
    /// </summary>

    public partial class SMInvoiceHeader4OutStockRecord_Result : ItemAttribQueryPage_PermResult
    {
        private void grdMain_CellDoubleClick(object e, DataGridViewCellEventArgs o)
        {
            try
            {
                // A negative row or column index means a header cell was clicked, so nothing is
                // opened.
                if (o.ColumnIndex >= 0 && o.RowIndex >= 0)
                {
                    string outStockHeaderNo = this.grdMain["OutStockHeaderNo", o.RowIndex].Value.ToString().TrimEnd();
                    if (outStockHeaderNo == "")
                    {
                        return;
                    }
                    string pKeyValueSeqStr = "";
                    int pKeyValueSeqIndex = 0;
                    List<string> items = new List<string>();
                    int distinctIndex = 0;
                    // Builds a comma-separated list of the distinct non-blank numbers in grid
                    // order and records where the clicked number sits in it. For example, rows A,
                    // A, B give "A,B", and a click on either B row gives index 1.
                    for (int i = 0; i < this.grdMain.Rows.Count; i++)
                    {
                        string tempStr = this.grdMain["OutStockHeaderNo", i].Value.ToString().TrimEnd();
                        if (tempStr != "" && !items.Contains(tempStr))
                        {
                            items.Add(tempStr);
                            if (pKeyValueSeqStr != "")
                            {
                                pKeyValueSeqStr += ",";
                            }
                            pKeyValueSeqStr += tempStr;
                            if (outStockHeaderNo.Equals(tempStr))
                            {
                                pKeyValueSeqIndex = distinctIndex;
                            }
                            distinctIndex++;
                        }
                    }
                    string bizObjId = "10222";//出库单
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURL("30037?_BizObjID=" + bizObjId + "&_PKeyValue=" + outStockHeaderNo + "&_PageStatus=_Edit&_MTPageStatus=_Edit&_PKeyValueSeq=" + pKeyValueSeqStr + "&_PKeyValueSeqIndex=" + pKeyValueSeqIndex.ToString()));
                    // This runs only after ShowDialogPage returns, so the grid is refreshed with
                    // whatever the page changed.
                    this.Presentation.PerformQuery();
                }
            }
            catch (Exception ex)
            {
               WinFunction.DealWithError(ex);
            }
        }
    }
			
}
