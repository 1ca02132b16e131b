// The receipt bill's presentation (SMInvoiceReceiveAmount_Bill, page 30009): the page it reports its approval
// stamp to, lost with its field; its page (SMInvoiceReceiveAmount_b) sets it when it creates the presentation.
namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceReceiveAmount_Bill
    {
        internal ZalveZa.UIBase_Perm.UIBillPerm mPage;
    }
}
