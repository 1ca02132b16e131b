/*
 * Handles the query result grid. Double-clicking a row opens that row's receive record in an edit
 * dialog, then runs the query again so the grid is refreshed. When the grid columns are built,
 * simple-bill mode hides a set of detail columns; otherwise only the invoice bill date column is
 * hidden.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.Report;
using ZalveZa.Helper;
using System.Linq;

namespace ZalveZa.SM.Adapter
{
    public class SMInvoiceReceiveAmountQuery_Result : ItemAttribQueryPage_PermResult
    {
        public SMInvoiceReceiveAmountQuery_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            // The handler is attached in the constructor, so each instance reacts to double-clicks
            // for its whole lifetime.
            grdMain.CellDoubleClick += grdMain_CellDoubleClick;
        }
        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clicks on the header row or the row headers give negative indices. They are
                // ignored so the cell lookups below never get an invalid index.
                if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
                string condCode = "0";
                string uiMenuID = "10010";
                string pageKey = "30009";
                object receiveTypeValue = grdMain["ReceiveType", e.RowIndex].Value;
                // A database null counts as type 0, which is handled like any other unlisted
                // value.
                int feeType = receiveTypeValue is DBNull ? 0 : Convert.ToInt32(receiveTypeValue);
                // The receive type picks the page and menu pair. Type 9 selects the first override
                // pair and type 2 selects the second. Any other value, such as 0, takes the
                // permission branch only when advance gathering is on and simple billing is off;
                // otherwise it keeps the defaults set above.
                if (feeType == 9)
                {
                    uiMenuID = "10252";
                    pageKey = "30044";
                }
                else if (feeType == 2)
                {
                    uiMenuID = "10104";
                    pageKey = "30025";
                }
                else if (ApplicationPermission.App_AdvanceGathering && !ApplicationPermission.App_SimpleBill)
                {
                    uiMenuID = "10102";
                    pageKey = "30024";
                }
                // When this page parameter is present, its value is passed on unchanged to the
                // opened page; otherwise "0" is sent.
                if (PageParms.ContainsKey("IsIngoreModify"))
                {
                    condCode = PageParms["IsIngoreModify"];
                }
                // The receive number serves both as the primary key value and as a separate
                // parameter of the opened page. If the cell value is null, the resulting exception
                // is reported by the catch below.
                string receiveNo = grdMain["ReceiveNo", e.RowIndex].Value.ToString();
                // After the dialog call returns, the query is performed again so the grid reflects
                // any edits.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(pageKey, "_BizObjID", uiMenuID, "_PKeyValue", receiveNo, "_PageStatus", "_Edit", "FunctionKeyItem", "订单完款", "ReceiveNo", receiveNo, "IsIngoreModify", condCode));
                ((PresentationQuery)Presentation).PerformQuery();
            }
            catch (Exception ex)
            {
                // Any exception from the type conversion, the cell lookups or the page calls goes
                // to the shared error handler instead of leaving the event handler.
                WinFunction.DealWithError(ex);
            }
        }

        protected override void OnGridColumnBuilt()
        {
            // The base class builds the columns first. Each Contains check lets the hiding work on
            // layouts that lack some of these columns.
            base.OnGridColumnBuilt();
            if (ApplicationPermission.App_SimpleBill)
            {
                if (grdMain.Columns.Contains("ReceiveType")) grdMain.Columns["ReceiveType"].Visible = false;
                if (grdMain.Columns.Contains("ShortName")) grdMain.Columns["ShortName"].Visible = false;
                if (grdMain.Columns.Contains("ReceiveName")) grdMain.Columns["ReceiveName"].Visible = false;
                if (grdMain.Columns.Contains("AccountNCodeName")) grdMain.Columns["AccountNCodeName"].Visible = false;
                if (grdMain.Columns.Contains("OriginalReceiveAmount")) grdMain.Columns["OriginalReceiveAmount"].Visible = false;
                if (grdMain.Columns.Contains("CurrentAdvanceAmount")) grdMain.Columns["CurrentAdvanceAmount"].Visible = false;
                if (grdMain.Columns.Contains("OriginalRefundAmount")) grdMain.Columns["OriginalRefundAmount"].Visible = false;
                if (grdMain.Columns.Contains("CustomerRegionNCodeName")) grdMain.Columns["CustomerRegionNCodeName"].Visible = false;
                if (grdMain.Columns.Contains("CustomerMarksNCodeName")) grdMain.Columns["CustomerMarksNCodeName"].Visible = false;
                if (grdMain.Columns.Contains("DepartmentNCodeName")) grdMain.Columns["DepartmentNCodeName"].Visible = false;
                if (grdMain.Columns.Contains("ApproveTime")) grdMain.Columns["ApproveTime"].Visible = false;
                if (grdMain.Columns.Contains("ApproveBy")) grdMain.Columns["ApproveBy"].Visible = false;
                if (grdMain.Columns.Contains("ReceiveDetailID")) grdMain.Columns["ReceiveDetailID"].Visible = false;
                if (grdMain.Columns.Contains("InvoiceNo")) grdMain.Columns["InvoiceNo"].Visible = false;
                if (grdMain.Columns.Contains("OtherReceiveNo")) grdMain.Columns["OtherReceiveNo"].Visible = false;
                if (grdMain.Columns.Contains("EngineeringAddress")) grdMain.Columns["EngineeringAddress"].Visible = false;
            }
            else
            {
                // Outside simple-bill mode, the invoice bill date column is hidden instead, while
                // the other columns stay visible.
                if (grdMain.Columns.Contains("InvoiceBillDate")) grdMain.Columns["InvoiceBillDate"].Visible = false;
            }
        }
    }
}
