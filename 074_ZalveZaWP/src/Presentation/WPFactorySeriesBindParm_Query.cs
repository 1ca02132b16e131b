/*
 * Derives a query from PresentationQuery and overrides the perform step with a body that executes
 * no statements.
 */
using ZalveZa.BaseType;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    public partial class WPFactorySeriesBindParm_Query : PresentationQuery
    {
        #region 执行方法


        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            #region 重绑工艺系列
            #endregion
        }

        #endregion


    }

}
