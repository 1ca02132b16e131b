// Manager approval of sales orders (page 30035, SMInvoiceHeader4ManagerApprove_q): its criteria's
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

namespace ZalveZa.SM.Adapter
{
    // The order-line result's (grid, parameter list) constructor the page calls: the list shows the cabinet
    // parameters of the selected line, refreshed as the line selection changes; and its line query, taken from
    // Presentation on first use. Lost with their fields.
    public partial class SMInvoiceDetail4ManagerApprove_Result
    {
        private System.Windows.Forms.ListView atdh;
        private Presentation.SMInvoiceDetail4ManagerApprove_Query atdi;

        public SMInvoiceDetail4ManagerApprove_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, System.Windows.Forms.ListView parmList)
            : base(dataGrid)
        {
            atdh = parmList;
            grdMain.SelectionChanged += new System.EventHandler(grdMain_SelectionChanged);
        }
    }
}
