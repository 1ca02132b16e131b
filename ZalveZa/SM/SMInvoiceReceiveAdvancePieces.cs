// The advance-receipt bill's toolbar (SMInvoiceReceiveAdvance_Button): the bill's line result and source-detail
// result it takes from the bill's first and second child pages on first click, lost with their fields.
namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceReceiveAdvance_Button
    {
        private SMInvoiceReceiveAdvance_Result Result;
        private SMInvoiceReceiveDetailSourceDetail_Result detailresult;
    }
}
