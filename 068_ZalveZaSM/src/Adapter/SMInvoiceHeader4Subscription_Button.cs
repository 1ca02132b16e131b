/*
 * Toolbar adapter that looks up the btnAdvanceReceive button after the buttons are created. On
 * every page status change it shows that button only when the App_AdvanceGathering permission is
 * set. It also supplies BizObjID 10000 for continuous printing.
 */
using System.Windows.Forms;
using ZalveZa.IUI;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.AppShop;
using ZalveZa.Helper;
using ZalveZa.Presentation;

namespace ZalveZa.SM.Adapter
{
    public class SMInvoiceHeader4Subscription_Button : AdapterButtonToolStripPerm
    {
        public SMInvoiceHeader4Subscription_Button(global::ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

        private IERPButton btnAdvanceReceive;

        #region 自定义方法

        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            // The lookup may yield null, so later uses check for it.
            btnAdvanceReceive = (IERPButton )GetButtonInAll("btnAdvanceReceive");
        }

        public override void ChangeButtonStatus(string strPageStatus)
        {
            base.ChangeButtonStatus(strPageStatus);
            // The button is hidden first, so each status change resets it and only the permission
            // check below can show it again.
            if (btnAdvanceReceive != null)
                btnAdvanceReceive.Visible = false;
            if (ApplicationPermission.App_AdvanceGathering)
            {
                if (btnAdvanceReceive != null) { btnAdvanceReceive.Visible = true; }
            }
        }
        #endregion

        #region 系统定义的方法/事件
        protected override void OnGetPrintContinuouslyBizObjID(GetPrintContinuouslyBizObjIDArgs args)
        {
            // The ID is set before the base call, so the base method sees 10000.
            args.BizObjID = 10000;
            base.OnGetPrintContinuouslyBizObjID(args);
        }
        #endregion
    }

}
