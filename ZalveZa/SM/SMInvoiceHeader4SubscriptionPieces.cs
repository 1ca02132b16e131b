// Reservation orders (SMInvoiceHeader4Subscription_Result, page 30004 SMInvoiceHeader4Subscription_q, still pending):
// the result's lost fields, typed from their use and held as its siblings hold them: the customer list view (as
// SMInvoiceHeader4OutStockList_Result), its enabled switch, the customer picked in the list (its ListView field as
// SMInvoiceHeader4InStock_Result declares it) and that customer's id.
using System.Windows.Forms;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4Subscription_Result
    {
        private Controls.CustomerListView customerListView = new Controls.CustomerListView();
        private bool m_CustomerListViewEnabled;
        private ListView lvCustomer;
        private string m_SelectedCustomerID = "";
    }
}
