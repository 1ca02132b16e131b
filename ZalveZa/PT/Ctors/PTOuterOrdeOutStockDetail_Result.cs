// PTOuterOrdeOutStockDetail_Result's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Adapter
{
    partial class PTOuterOrdeOutStockDetail_Result
    {
        public PTOuterOrdeOutStockDetail_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
