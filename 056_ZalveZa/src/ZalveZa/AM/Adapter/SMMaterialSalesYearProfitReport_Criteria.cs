/*
 * Before each query, the base criteria are prepared and then the linked result grid is told to add
 * its monthly columns, which that grid adds only once.
 */
using ZalveZa.Adapter;


namespace ZalveZa.AM.Adapter
{
    /// <summary>
    /// 日期:2017-10-23
    /// 功能:物料销售利润月份分析准则类
    /// </summary>
    public partial class SMMaterialSalesYearProfitReport_Criteria : AdapterCriteriaGrid
    {
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);

            SMMaterialSalesYearProfitReport_Result result = this.Presentation.AdapterResult as SMMaterialSalesYearProfitReport_Result;
            result.ArrangeColumns();
        }
    }
}
