// The advance-receipt bill's toolbar (SMInvoiceReceiveAdvance_Button): the bill's line result and source-detail
// result it takes from the bill's first and second child pages on first click, lost with their fields; and its
// constructor on the bill's tool strip, which the bill (SMInvoiceReceiveAdvance_b) creates it with by reflection, as
// its siblings' toolbars have it.
namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceReceiveAdvance_Button
    {
        private SMInvoiceReceiveAdvance_Result Result;
        private SMInvoiceReceiveDetailSourceDetail_Result detailresult;

        public SMInvoiceReceiveAdvance_Button(ZalveZa.Controls.ERPToolStrip tsCommand) : base(tsCommand) { }
    }
}
