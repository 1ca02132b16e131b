// PTProductProcessProjectInvoice_Result's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Adapter
{
    partial class PTProductProcessProjectInvoice_Result
    {
        public PTProductProcessProjectInvoice_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
