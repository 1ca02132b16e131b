// PTInvoiceHeader4ProcessList_Result's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Adapter
{
    partial class PTInvoiceHeader4ProcessList_Result
    {
        public PTInvoiceHeader4ProcessList_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
