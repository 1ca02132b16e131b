/*
 * Supplies the toolbar button adapter for this page. Its one override sets the business object ID
 * for continuous-list printing to 10000, after the base class has filled in the print arguments.
 */
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.Helper;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// SMInvoiceHeader4PriceApprove_Button
    /// </summary>
    public class SMInvoiceHeader4PriceApprove_Button : AdapterButtonToolStripPerm
    {
        public SMInvoiceHeader4PriceApprove_Button(global::ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }


        /// <summary>
        /// 取打印连续列表时的业务对象
        /// </summary>
        /// <param name="args"></param>
        protected override void OnGetPrintContinuouslyBizObjID(GetPrintContinuouslyBizObjIDArgs args)
        {
            // The base call runs first, so the fixed ID set next replaces whatever the base
            // assigned.
            base.OnGetPrintContinuouslyBizObjID(args);

            //返回当前业务对象ID（报表中绑定显示数据的类）
            args.BizObjID = 10000; //主表
        }
    }
}
