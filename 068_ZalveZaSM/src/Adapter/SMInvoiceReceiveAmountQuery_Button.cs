/*
 * Shows or hides the advance-gathering toolbar button whenever the page status changes. The button
 * is looked up once, after the base class has created the toolbar buttons, and its visibility
 * follows the application's permission flag.
 */
using System.Windows.Forms;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.AppShop;
using ZalveZa.Controls;
using ZalveZa.PageCommon.HelperCenter;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.Report;
using ZalveZa.UIControl;
using ZalveZa.StyleResource;
using ZalveZa.IUI;

namespace ZalveZa.SM.Adapter
{
    public class SMInvoiceReceiveAmountQuery_Button : AdapterButtonToolStripPerm
    {
        public SMInvoiceReceiveAmountQuery_Button(global::ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

        private IERPButton btnAdvanceGathering;

        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            btnAdvanceGathering = (IERPButton)GetButtonInAll("btnAdvanceGathering");//获取某个按钮
        }

        //改变页面状态，根据页面的不同状态，改变按钮的启用和可用
        public override void ChangeButtonStatus(string strPageStatus)
        {
            base.ChangeButtonStatus(strPageStatus);
            // If no button has that name, the null check keeps status changes from throwing.
            // Visibility ignores the page status that is passed in.
            if (btnAdvanceGathering != null)
            {
                btnAdvanceGathering.Visible = ApplicationPermission.App_AdvanceGathering;
            }
        }
    }
}
