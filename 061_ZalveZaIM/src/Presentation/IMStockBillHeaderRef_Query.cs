/*
 * Reference lookup query that forwards each query request to PresentationRefSourceQuery with its
 * values unchanged.
 */
using ZalveZa.Presentation;
using ZalveZa.IM.Adapter;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.Helper;

namespace ZalveZa.IM.Presentation
{
    /// <summary>
    /// 第三方相关单据参照查询
    /// </summary>
    public class IMStockBillHeaderRef_Query : PresentationRefSourceQuery
    {
        public IMStockBillHeaderRef_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldsCriteriaValue = (string)e.FieldsCriteria;
            string gridCriteriaValue = (string)e.GridCriteria;
            int pageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            // A new PerformQueryEventArgs is built from the same criteria and paging values, so
            // the base receives the request exactly as it arrived.
            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteriaValue, gridCriteriaValue, pageIndex, toFirstPage, toLastPage));
        }

    }
}
