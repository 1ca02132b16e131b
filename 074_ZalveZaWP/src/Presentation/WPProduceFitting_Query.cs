/*
 * Gives the partial fitting query a settable ProduceFittingID property.
 */
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    internal partial class WPProduceFitting_Query : PresentationQuery
    {
        public long ProduceFittingID { get; set; }
    }
}
