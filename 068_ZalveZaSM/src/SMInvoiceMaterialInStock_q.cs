/*
 * Sets up a fast query page: it tells its base class which presentation query and adapter result
 * types to use. When results are requested, it hands the main grid and a material-sell filter to
 * the result adapter.
 */
using System;
using System.Windows.Forms;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon.Controls;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
    public partial class SMInvoiceMaterialInStock_q : UIQueryFast
    {
        private MaterialSellFilter _MSFilter;

        #region 实例化页面对象

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.SM.Presentation.SMInvoiceMaterialInStock_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.SM.Adapter.SMInvoiceMaterialInStock_Result); }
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
            // The filter passed is the one p_GetByFactory last created, which is the only shown
            // place that assigns _MSFilter.
            return new SMInvoiceMaterialInStock_Result(grdMain, _MSFilter);
        }
        #endregion 返回第一步 界面查询结果

        private void p_GetByFactory()
        {
            // Builds the filter for the invoice material-in-stock sell type, bound to the main
            // grid.
            _MSFilter = new MaterialSellFilter(MaterialSellType.InvoiceMaterialInStock,grdMain,7);
        }
    }
}
