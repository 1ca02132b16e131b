// The shared result-grid adapter RP's other-payment list (RPOtherPaymentHeaderDetail_q/_Query) names as its result
// type and reads the selected lines through: the framework's result grid as it stands. Written from its callers.
using ZalveZa.Controls;

namespace Common
{
    public class ResultGridHelper : ZalveZa.Adapter.AdapterResultGrid
    {
        public ResultGridHelper(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
