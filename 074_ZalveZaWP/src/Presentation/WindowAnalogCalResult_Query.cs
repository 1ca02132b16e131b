/*
 * Defines a query presenter whose only override, the query step, has an empty body.
 */
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    /// <summary>
    /// WindowAnalogCalResult_Query 的查询器
    /// </summary>
    public partial class WindowAnalogCalResult_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
        }
    }
}
