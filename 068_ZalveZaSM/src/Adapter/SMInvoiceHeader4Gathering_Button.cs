/*
 * Shows or hides the stock-release buttons on the invoice header toolbar, depending on one
 * configuration value. When the toolbar creates its buttons, the base class builds them first,
 * then the two buttons are looked up by name and made visible together only when that setting
 * equals 2.
 */
using System.Windows.Forms;
using ZalveZa.IUI;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.BaseType;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// SM_InvoiceHeader出库             ---共享件 
    /// </summary>

    public partial class SMInvoiceHeader4Gathering_Button : ZalveZa.Adapter.AdapterButtonToolStrip
    {
        public SMInvoiceHeader4Gathering_Button(ZalveZa.Controls.ERPToolStrip tsCommand) : base(tsCommand) { }

        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            btnAllowOutStock = (IERPButton)base.GetButton("btnAllowOutStock");
            btnUnAllowOutStock = (IERPButton)base.GetButton("btnUnAllowOutStock");
            // Starts at 0, so if the config call leaves it unchanged, the buttons end up hidden.
            long s_SMInvoiceDetailCompleteReceive = 0;//是否取自配置信息
            Settings.GetConfigValue("SMInvoiceDetailCompleteReceive", ref s_SMInvoiceDetailCompleteReceive);
            // Only the value 2 shows both buttons; every other value hides both, so they are
            // always visible or hidden as a pair.
            if (s_SMInvoiceDetailCompleteReceive == 2)
            {
                btnAllowOutStock.Visible = true;
                btnUnAllowOutStock.Visible = true;
            }
            else
            {
                btnAllowOutStock.Visible = false;
                btnUnAllowOutStock.Visible = false;
            }
        }
    }
}
