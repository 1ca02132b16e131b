// The door scheme's item-list result (SMInvoiceDetailWPSubjectNew_Result, SM's SMInvoiceDetailWPSubjectNew page):
// the constructor its page calls with its grid, its scheme price, price-quantity, discount and total boxes and the
// order line's id, and the fields it keeps them in, lost with them; it flags copied rows as manual (its
// grid_CopyRowEvent handler) on the grid's copy event.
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

        public SMInvoiceDetailWPSubjectNew_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, Control basePrice,
            Control basePriceQty, Control baseDiscount, Control totalAmount, long invoiceDetailID)
            : this(dataGrid)
        {
            txtBasePrice = basePrice;
            txtBasePriceQty = basePriceQty;
            txtBaseDiscount = baseDiscount;
            txtTotalAmount = totalAmount;
            gsHeadID = invoiceDetailID;
            grdMain.CopyRowEvent += grid_CopyRowEvent;
        }
    }
}
