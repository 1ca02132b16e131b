/*
 * Subclasses PresentationQuery. Its perform step runs no statements, and its list-page parameter
 * table builder returns null.
 */
using System.Data;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    public partial class WPFactorySeriesFitting_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            #region 重绑工艺系列
            #endregion
        }

        protected override DataTable MakeListPageBySPParmTable()
        {
            return null;
        }

    }
}
