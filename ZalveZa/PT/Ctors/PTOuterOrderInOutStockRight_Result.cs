// PTOuterOrderInOutStockRight_Result's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Adapter
{
    partial class PTOuterOrderInOutStockRight_Result
    {
        public PTOuterOrderInOutStockRight_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        // The parent's callback DoSetChange hands a changed value of the chosen in-stock row to (none while unset).
        internal System.Action<long, string, object, System.Data.DataRow> SetChangeMethod;
    }
}
