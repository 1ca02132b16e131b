/*
 * Opens the bill editor for an invoice when a row of the result grid is double-clicked. The
 * constructor hooks the handler, which reads the clicked row's invoice number and checks the
 * permission. It then collects every distinct invoice number in the grid, so the opened page can
 * step through them. After the modal page closes, the presentation's query runs again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CYSAREX.Data;
using ZalveZa.Helper;
using ZalveZa.Service;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.Adapter;
using ZalveZa.WP;
using ZalveZa.PageCommon;
using ZalveZa.SLDBAction;

using System.Data.SQLite;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 单据中心适配器（带权限验证）
    /// </summary>
    public class ModifyBillCenter_Result : ItemAttribQueryPage_PermResult
    {
        public ModifyBillCenter_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            // Hooking the event here routes every double-click on the grid through the handler
            // below.
            grdMain.CellDoubleClick += grdMain_CellDoubleClick;
        }
        void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clicks on header cells give negative indices, and those carry no invoice.
                if (e.ColumnIndex < 0)
                    return;

                if (e.RowIndex < 0)
                    return;

                IPageApp curPage;


                string InvoiceNos = "";
                string spKeyValueSeq = "";
                int spKeyValueSeqIndex = 0;
                List<string> CheckedInvoiceNos = new List<string>();
                int CheckRows = 0;
                string InvoiceNo;


                InvoiceNos = this.grdMain[("InvoiceNo"), e.RowIndex].Value.ToString().TrimEnd();
                if (InvoiceNos == "")
                    return;

                // The permission check runs before any page is built, and an exception it raises
                // lands in the catch below.
                PerformVerifyPermission.VerifyPermissionDirect(10000, "OpenView");

                var RowCount = grdMain.Rows.Count;

                // Builds a comma-separated list of distinct, non-blank invoice numbers in grid
                // order, and finds the clicked invoice's position in it. For example, rows A, A, B
                // with B clicked give "A,B" and index 1, because duplicates are skipped before
                // CheckRows counts.
                for (int i = 0; i < RowCount; i++)
                {
                    InvoiceNo = this.grdMain["InvoiceNo", i].Value.ToString().TrimEnd();
                    if (InvoiceNo == "" || CheckedInvoiceNos.Contains(InvoiceNo))
                        continue;

                    CheckedInvoiceNos.Add(InvoiceNo);

                    if (spKeyValueSeq != "") spKeyValueSeq += ",";
                    spKeyValueSeq += InvoiceNo;

                    if (InvoiceNos.Equals(InvoiceNo))
                        spKeyValueSeqIndex = CheckRows;

                    CheckRows++;
                }

                // The URL gives the clicked invoice as the key value, plus the whole sequence and
                // its index.
                curPage = (IPageApp)RequestPage.GetPageByURL("30002?_BizObjID=10099&_ModifyStatus=1&_PKeyValue=" + InvoiceNos + "&_PageStatus=_Edit&_MTPageStatus=_Edit&_PKeyValueSeq=" + spKeyValueSeq + "&_PKeyValueSeqIndex=" + spKeyValueSeqIndex.ToString());
                // The query is re-run only after the dialog call returns.
                RequestPage.ShowDialogPage(curPage);

                ((ZalveZa.Presentation.PresentationQuery)Presentation).PerformQuery();


                return;

            }



            catch (Exception e1)
            {
                // Any exception from the reads, the permission check or the page calls is handed
                // to DealWithError instead of propagating.
                ZalveZa.Helper.WinFunction.DealWithError(e1);
            }

        }



    }
}



#pragma warning restore 1591 // 缺少对公共可见类型或成员的 XML 注释
