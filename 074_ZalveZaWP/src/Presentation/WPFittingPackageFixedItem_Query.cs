/*
 * Presentation query that overrides its perform-query step with an empty body.
 */
namespace ZalveZa.WP.Presentation
{
    using ZalveZa.Presentation;
    using ZalveZa.UserService;

    public partial class WPFittingPackageFixedItem_Query : PresentationQuery
    {
        /// <summary>
        /// Skips the base implementation, so performing this query runs no code.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            
        }
    }
}
