// Manager approval of sales orders (page 30035, SMInvoiceHeader4ManagerApprove_q, still pending): its criteria's
// constructor, as the framework creates criteria adapters (AdapterCriteriaCreatorArgs), and the order number its
// line query shows the lines of, which the header result sets when an order is picked (lost with its field; none
// at first: the query then reads nothing, 1=2).
namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4ManagerApprove_Criteria
    {
        public SMInvoiceHeader4ManagerApprove_Criteria(global::ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceDetail4ManagerApprove_Query
    {
        internal string InvoiceNo { get; set; }
    }
}
