/*
 * Opens the receipt record behind a double-clicked grid row in a tab, choosing the target page
 * from the row's ReceiveType. The constructor hooks the double-click handler. The handler picks
 * page and business-object IDs and builds URL parameters in edit status with ReceiveNo as key. It
 * subscribes a dirty handler when the page is a UIDefine or UIBill, so the query refreshes after
 * changes. Exceptions in the handler go to WinFunction.DealWithError.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;

namespace ZalveZa.SM.Presentation
{
    public class SMInvoiceReceiveAmountFast_Result : ItemAttribQueryPage_PermResult
    {
        public SMInvoiceReceiveAmountFast_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            grdMain.CellDoubleClick += grdMain_CellDoubleClick;
        }
        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            string IngoreModify = "";
            string BizObjID = "", receiveNo = "";
            int ReceiveType = 0;
            int propertyId = 0;

            try
            {
                // Clicks on the column header or row header give negative indices and open
                // nothing.
                if (e.RowIndex < 0)
                {
                    return;
                }

                if (e.ColumnIndex < 0)
                {
                    return;
                }

                // Defaults kept when no branch below matches; e.g. a ReceiveType other than 9 or 2
                // with advance gathering on and simple bill off selects 30024/10102, otherwise it
                // stays 30009/10010.
                IngoreModify = "0";
                BizObjID = "10010";
                propertyId = 30009;

                ReceiveType = Convert.ToInt32(this.grdMain["ReceiveType", e.RowIndex].Value);

                if (ReceiveType == 9)
                {
                    BizObjID = "10252";
                    propertyId = 30044;
                }
                else if (ReceiveType == 2 /*应收款类型2 预收款*/)
                {
                    BizObjID = "10104";
                    propertyId = 30025;
                }
                else if (ZalveZa.AppShop.ApplicationPermission.App_AdvanceGathering && !ZalveZa.AppShop.ApplicationPermission.App_SimpleBill)
                {
                    propertyId = 30024;
                    BizObjID = "10102";
                }

                // A page parameter overrides the "0" default and is forwarded unchanged to the
                // opened page.
                if (((this.PageParms).ContainsKey("IsIngoreModify")))
                {
                    IngoreModify = this.PageParms["IsIngoreModify"];
                }

                receiveNo = this.grdMain["ReceiveNo", e.RowIndex].Value.ToString();

                IPageApp pageApp = (IPageApp)(RequestPage.GetPageByURLParams(new string[] { propertyId.ToString(), "_BizObjID", BizObjID, "_PKeyValue", receiveNo, "_PageStatus", "_Edit", "FunctionKeyItem", "订单完款", "ReceiveNo", receiveNo, "IsIngoreModify", IngoreModify }));
                // Only these two page kinds get the refresh subscription; any other kind opens
                // without triggering a requery.
                if (pageApp is UIDefine)
                {
                    ((UIDefine)pageApp).PageDataDirty += new EventHandler(grdMain_PageDataDirty);
                }
                else if (pageApp is UIBill)
                {
                    ((UIBill)pageApp).PageDataDirty += new EventHandler(grdMain_PageDataDirty);
                }
                SettingHelper.ShowPage4TabApp(pageApp);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Re-runs the owning presentation's query so the grid reflects edits saved in the opened
        /// page.
        /// </summary>
        private void grdMain_PageDataDirty(Object sender, EventArgs e)
        {
            this.Presentation.PerformQuery4Refresh();
        }

    }
}
