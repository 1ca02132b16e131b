/*
 * Subclasses PresentationQuery with an empty OnPerformQuery override, so performing this query
 * runs no code of its own.
 */
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    public partial class WPFactorySeriesFittingProject_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {

        }
    }
}
