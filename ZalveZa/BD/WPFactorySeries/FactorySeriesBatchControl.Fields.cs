// Field of FactorySeriesBatchControl (page 31041) that its file uses and no piece declares: the query of the
// serial-number formula page it embeds (31043), which the series tree's checks re-run.
using ZalveZa.BD.Presentation;

namespace ZalveZa.BD.WPFactorySeries
{
    public partial class FactorySeriesBatchControl
    {
        private BatchEditSNFormula4FactorySeries_Query m_PerformQuery;
    }
}
