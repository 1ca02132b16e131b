// The stock-out plan list (SMInvoiceHeader4OutStockPlan_Result, opened by the stock-out page SMInvoiceHeader4OutStock_q,
// still pending): its lost fields, typed from their use and held as its siblings hold them: the customer list view
// (as SMInvoiceHeader4OutStockList_Result), the customer filter set from the list's filter event ("" falls back to
// the list's filter), the stock-out switch, the customer picked in the list (its ListView field as
// SMInvoiceHeader4InStock_Result declares it) and the customer ids of one refresh.
using System.Windows.Forms;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4OutStockPlan_Result
    {
        private Controls.CustomerListView listViewCustomer = new Controls.CustomerListView();
        private string mstrCustomerListViewCriteria = "";
        private bool mbolIsOutStock;
        private ListView lvCustomer;
        private string mstrCustomerIDS = "";
    }
}
