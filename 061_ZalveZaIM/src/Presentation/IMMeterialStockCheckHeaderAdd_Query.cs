/*
 * Runs the stock check page's query with the field criteria and paging kept as given, but with any
 * grid criteria dropped.
 */
using ZalveZa.Presentation;
using ZalveZa.IM.Adapter;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.Helper;



namespace ZalveZa.IM.Presentation
{
    /// <summary>
    /// 创建库存盘点表-生成盘点单页签
    /// </summary>
    public class IMMeterialStockCheckHeaderAdd_Query : PresentationQuery
    {
        public IMMeterialStockCheckHeaderAdd_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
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

            // Non-blank grid criteria are replaced by an empty string, so filters typed into the
            // grid never reach the base query; blank values pass through unchanged.
            if (!string.IsNullOrWhiteSpace(gridCriteriaValue))
            {
                gridCriteriaValue = "";
            }

            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteriaValue, gridCriteriaValue, pageIndex, toFirstPage, toLastPage));


        }

    }
}
