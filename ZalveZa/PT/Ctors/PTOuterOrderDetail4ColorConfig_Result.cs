// PTOuterOrderDetail4ColorConfig_Result's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Adapter
{
    partial class PTOuterOrderDetail4ColorConfig_Result
    {
        public PTOuterOrderDetail4ColorConfig_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
