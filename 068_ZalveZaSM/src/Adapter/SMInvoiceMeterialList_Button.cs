/*
 * Sets the visibility of two toolbar buttons on the material requisition list from application
 * permissions, settings and the page's Action parameter. Each button is handled only if the
 * toolbar actually contains it.
 */
using System;
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.AppConfig;

namespace ZalveZa.SM.Adapter
{
    public class SMInvoiceMeterialList_Button : AdapterButtonToolStripPerm
    {
        public SMInvoiceMeterialList_Button(global::ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

        /// <summary>
        /// 按钮创建事件
        /// </summary>
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();

            if (this.GetFastButtonItem("btnPurchaseBill") != null)
            {
                // The purchase button is shown only when purchase management permission is on and
                // Action is "btnGlassList" or "btnFittingList". A missing Action key hides it.
                if (ApplicationPermission.App_PurchaseManager
                    && this.PageParms.ContainsKey("Action")
                    && (this.PageParms["Action"].Equals("btnGlassList")
                        || this.PageParms["Action"].Equals("btnFittingList")))
                {
                    this.GetFastButtonItem("btnPurchaseBill").Visible = true;
                }
                else
                {
                    this.GetFastButtonItem("btnPurchaseBill").Visible = false;
                }
            }

            if (this.GetFastButtonItem("btnOutStockBill") != null)
            {
                // The out-stock button is shown when web registration is required, whatever the
                // permission. Otherwise it is shown only when the stock bill permission is on.
                if (Settings.NeedWebRegister)
                {
                    this.GetFastButtonItem("btnOutStockBill").Visible = true;
                }
                else if (ApplicationPermission.App_StockBillManager)
                {
                    this.GetFastButtonItem("btnOutStockBill").Visible = true;
                }
                else
                {
                    this.GetFastButtonItem("btnOutStockBill").Visible = false;
                }
            }
        }
    }
}
