// The door scheme's item-list result (SMInvoiceDetailWPSubjectNew_Result, SM's SMInvoiceDetailWPSubjectNew page):
// the fields its code reads, lost with the constructor its (pending) page calls: its scheme price, price-quantity,
// discount and total boxes and the order line's id.
using System.Windows.Forms;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceDetailWPSubjectNew_Result
    {
        private Control txtBasePrice;
        private Control txtBasePriceQty;
        private Control txtBaseDiscount;
        private Control txtTotalAmount;
        private long gsHeadID;
    }
}
