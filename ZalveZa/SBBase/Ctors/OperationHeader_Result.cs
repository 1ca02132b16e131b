// OperationHeader_Result's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.SBBase.Adapter
{
    partial class OperationHeader_Result
    {
        public OperationHeader_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
