// The stock-out list results (SMInvoiceHeader4OutStockList_Result, the leftover-material SMInvoiceHeader4OutStockFactNew_Result):
// their lost customer list views, held as their sibling SMInvoiceHeader4InStock_Result holds it, and the query's result
// field; and the namespace ZalveZa.Config that the list result and query import and that holds nothing they use,
// declared empty so the using directives of the first commit stand.
namespace ZalveZa.Config { }

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4OutStockList_Result
    {
        private Controls.CustomerListView mCustomerListView = new Controls.CustomerListView();
    }
}

namespace ZalveZa.SM.Adapter
{
    /// <summary>The leftover-material stock-out result: its customer list view, held as its siblings hold it.</summary>
    public partial class SMInvoiceHeader4OutStockFactNew_Result
    {
        private Controls.CustomerListView cstList = new Controls.CustomerListView();
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4OutStockFactNew_Query
    {
        /// <summary>The page's result adapter, taken from AdapterResult on first use.</summary>
        private Adapter.SMInvoiceHeader4OutStockFactNew_Result invoiceResult;
    }
}
