/*
 * Defines an internal query presenter whose query, custom-action and show-edit overrides all have
 * empty bodies.
 */
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    /// <summary>
    /// InternalPage_Query 的查询器
    /// </summary>
    internal partial class InternalPage_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
        }

        protected override void CustomAction(string strAction)
        {
        }

        /// <summary>
        /// The base show-edit handler is not called.
        /// </summary>
        protected override void OnUIShowEdit(UIShowEditEventArgs e)
        {
        }
    }
}
