/*
 * Subclasses PresentationQuery and overrides OnPerformQuery with a region that contains no
 * statements.
 */
using ZalveZa.BaseType;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    public partial class WPFactorySeriesMaterial_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            #region 重绑工艺系列
            #endregion
        }
    }

}
