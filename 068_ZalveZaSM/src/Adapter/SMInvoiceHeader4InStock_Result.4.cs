/*
 * Opens the invoice behind a double-clicked row in a modal edit page and requeries the result if
 * that page changed data. Before opening, it collects every distinct invoice number in the grid in
 * row order, so the page can step through them starting at the clicked one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 
    /// </summary>
    public partial class SMInvoiceHeader4InStock_Result : ItemAttribQueryPage_PermResult
    {
        #region 打开界面

        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks carry index -1 and open nothing; so does a row with a blank
                // InvoiceNo.
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }

                string invoiceNo = grdMain["InvoiceNo", e.RowIndex].Value.ToString().TrimEnd();
                if (invoiceNo == "")
                {
                    return;
                }
                // The permission check runs before any page is built.
                PerformVerifyPermission.VerifyPermissionDirect(10000, "OpenView");

                string sAllResult = "";
                int iInvoiceIndex = 0;
                List<string> a = new List<string>();
                int iDistinctCount = 0;
                // Blank and repeated numbers are skipped, and iInvoiceIndex is the clicked
                // invoice's position in the distinct list. Rows A, A, B, C, B clicked on a B row
                // give "A,B,C" and index 1.
                for (int i = 0; i < grdMain.Rows.Count; i++)
                {
                    string sInvioceNo = grdMain["InvoiceNo", i].Value.ToString().TrimEnd();
                    if (sInvioceNo == "" || a.Contains(sInvioceNo))
                    {
                        continue;
                    }
                    a.Add(sInvioceNo);
                    if (sAllResult != "")
                    {
                        sAllResult += ",";
                    }
                    sAllResult += sInvioceNo;
                    if (invoiceNo.Equals(sInvioceNo))
                    {
                        iInvoiceIndex = iDistinctCount;
                    }
                    iDistinctCount++;
                }

                Dictionary<string, string> pageParms = (Dictionary<string, string>)this.PageParms;
                // The module log parameter is passed through when present and sent empty
                // otherwise.
                string sModuleLog = pageParms.ContainsKey("_ModuleLog") ? pageParms["_ModuleLog"] : "";

                IPageApp ipage = RequestPage.GetPageByURL(string.Concat(new string[] {
                    "30002?_BizObjID=10000&_PKeyValue=" , invoiceNo ,
                    "&_PageStatus=_Edit&_MTPageStatus=_InStock&_PKeyValueSeq=" , sAllResult ,
                    "&_PKeyValueSeqIndex=" , iInvoiceIndex.ToString(),
                    "&_ModuleLog=" , sModuleLog}));

                RequestPage.ShowDialogPage(ipage);

                // Only a page that reports dirty data triggers a new query, which rebuilds the
                // grid.
                if (ipage.IsDataDirty)
                {
                    this.Presentation.PerformQuery();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
    }
}
