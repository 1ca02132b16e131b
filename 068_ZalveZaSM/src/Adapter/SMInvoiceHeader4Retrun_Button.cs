/*
 * Gives a toolbar a fixed business object ID for continuous printing.
 */
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Presentation;

namespace ZalveZa.SM.Adapter
{
    public class SMInvoiceHeader4Retrun_Button : AdapterButtonToolStripPerm
    {
        /// <summary>
        /// Passes the tool strip straight to the base class with no other setup.
        /// </summary>
        public SMInvoiceHeader4Retrun_Button(global::ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

        #region 连续打印业务对象
        /// <summary>
        /// 连续打印使用的业务对象ID
        /// </summary>
        protected override void OnGetPrintContinuouslyBizObjID(GetPrintContinuouslyBizObjIDArgs args)
        {
            // Set before the base call so the base method runs with args.BizObjID already holding
            // 10000.
            args.BizObjID = 10000;
            base.OnGetPrintContinuouslyBizObjID(args);
        }
        #endregion
    }
}
