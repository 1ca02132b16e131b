/*
 * Adds settable program type, fan type, factory series and unit program ID properties.
 */
using ZalveZa.Presentation;

namespace ZalveZa.WP.Presentation
{
    internal partial class WPProduceFanProgram_Query : PresentationQuery
    {
        public int ProduceProgramType { get; set; }
        public int FanType { get; set; }
        public long FactorySeriesID { get; set; }
        public long UnitProgramID { get; set; }
    }
}
