/*
 * Sets up a fast query page that gives its base class a presentation query type and a button
 * adapter type. When results are requested, it feeds both the designer's checkbox tree and the
 * main grid to the result adapter.
 */
using System;
using System.Windows.Forms;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
    public partial class SMInvoiceMeterialListFast_q : UIQueryFast
    {
        #region 实例化页面对象

        protected override Type PresentationQueryType
        {
            get { return typeof(SMInvoiceMeterialList_Query); }
        }

        #endregion 实例化页面对象

        #region 返回第一步 界面查询结果

        /// <summary>
        /// 返回第一步 界面查询结果
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // The checkbox tree tvNCode, docked on the left beside the grid, goes to the result
            // adapter ahead of grdMain.
            return new SMInvoiceMeterialList_Result(tvNCode, grdMain);
        }
        #endregion 返回第一步 界面查询结果

        /// <summary>
        /// Like the other overrides, this returns a Type rather than an instance.
        /// </summary>
        protected override Type AdapterButtonType
        {
            get
            {
                return typeof(SMInvoiceMeterialList_Button);
            }
        }
    }
}
