/*
 * Runs the query for a permission-checked page. It copies the incoming text criteria and paging
 * flags into a new PerformQueryEventArgs and hands that to the base query without changing any
 * value.
 */
using ZalveZa.Presentation;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// 配件规则设置 QueryPerm
    /// </summary>
    public class GTFittingSetting_Query : PresentationQueryPerm
    {
        public GTFittingSetting_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="e">包装查询条件</param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strFieldsCriteria = e.FieldsCriteria;
            string strGridCriteria = e.GridCriteria;
            int iToPageIndex = e.ToPageIndex;
            bool bToFirstPage = e.ToFirstPage;
            bool bToLastPage = e.ToLastPage;

            // The new arguments carry exactly what arrived in e, so paging and filtering behave as
            // if e had been passed straight through.
            base.OnPerformQuery(
                new PerformQueryEventArgs(
                    strFieldsCriteria, 
                    strGridCriteria, 
                    iToPageIndex, 
                    bToFirstPage, 
                    bToLastPage));
        }
    }
}
