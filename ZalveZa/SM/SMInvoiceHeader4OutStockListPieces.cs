// The stock-out list result (SMInvoiceHeader4OutStockList_Result): its lost customer list view, held as its sibling
// SMInvoiceHeader4InStock_Result holds it; and the namespace ZalveZa.Config that it and its query import and that
// holds nothing they use, declared empty so the using directives of the first commit stand.
namespace ZalveZa.Config { }

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4OutStockList_Result
    {
        private Controls.CustomerListView mCustomerListView = new Controls.CustomerListView();
    }
}
