/*
 * Defines a query presenter whose query and custom-action overrides have empty bodies, so neither
 * step does anything.
 */
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    /// <summary>
    /// FactorySeriesForbidden_Query 的查询器
    /// </summary>
    public partial class FactorySeriesForbidden_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
        }

        protected override void CustomAction(string strAction)
        {
        }
    }
}
