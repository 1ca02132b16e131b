/*
 * Sets which stock-out buttons the invoice header toolbar shows once its buttons exist. The choice
 * follows the SMInvoiceDetailInOutStockType setting: value 1 selects the planned stock-out path,
 * and any other value selects the single stock-out path.
 */
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.BaseType;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4OutStock_Button : AdapterButtonToolStripPerm
    {
        #region 界面显示控制

        //将界面的显示放到OnButtonCreated()中  需要等待页面对象创建完成
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            OutStockPlan = GetButton("OutStockPlan") as IERPButton;
            OutStockFact = GetButton("OutStockFact") as IERPButton;
            OutStock = GetButton("OutStock") as IERPButton;
            btnSendSMS = GetButton("btnSendSMS") as IERPButton;
            btnUnAllowOutStock = GetButton("btnUnAllowOutStock") as IERPButton;


            // Starts at 0, which the check below treats like any value other than 1.
            long lOutStockType = 0;
            //AppConfig - SMInvoiceDetailInOutStockType
            //                                       0不区分出入
            ZalveZa.AppConfig.Settings.GetConfigValue("SMInvoiceDetailInOutStockType", ref lOutStockType);

            long lOutStockCompleteReceive = 0;
            ZalveZa.AppConfig.Settings.GetConfigValue("SMInvoiceDetailCompleteReceive", ref lOutStockCompleteReceive);
            // Example: a setting of 0 or 2 shows OutStock, btnSendSMS and btnUnAllowOutStock,
            // hides both plan and fact buttons, and returns early.
            if (lOutStockType != 1)
            {
                OutStockPlan.Visible = false;
                OutStockFact.Visible = false;
                OutStock.Visible = true;
                btnSendSMS.Visible = true;
                btnUnAllowOutStock.Visible = true;
                return;
            }

            // Only a setting of 1 reaches here, and it shows just OutStockPlan and
            // btnUnAllowOutStock.
            OutStockPlan.Visible = true;
            OutStockFact.Visible = false;
            OutStock.Visible = false;
            btnSendSMS.Visible = false;
            btnUnAllowOutStock.Visible = true;
        }
        #endregion
    }
}
