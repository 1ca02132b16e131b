// Price approval (page 30036, SMInvoiceHeader4PriceApprove_q): the page's (StringDict) constructor, the constructors
// its OnGetAdapterResult / OnGetPresentationQuery call (each also given the page, which the files never read), and the
// lost fields of its query and result, typed from their use. The result's customer list view is held as its sibling
// SMInvoiceHeader4InStock_Result holds it, its search area set up by the result.
using ZalveZa.BaseType;
using ZalveZa.SM.Controls;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4PriceApprove_q
    {
        public SMInvoiceHeader4PriceApprove_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4PriceApprove_Query
    {
        /// <summary>The customer filter set through CustomerCriterial.</summary>
        private string _customerCriterial = "";

        /// <summary>The page's result and criteria adapters, taken from AdapterResult / AdapterCriteria on first use.</summary>
        private Adapter.SMInvoiceHeader4PriceApprove_Result _adapterResult;
        private Adapter.SMInvoiceHeader4PriceApprove_Criteria _adapterCriteria;

        public SMInvoiceHeader4PriceApprove_Query(StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls, SMInvoiceHeader4PriceApprove_q page)
            : this(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4PriceApprove_Criteria
    {
        public SMInvoiceHeader4PriceApprove_Criteria(global::ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }

    public partial class SMInvoiceHeader4PriceApprove_Result
    {
        private CustomerListView customerListView = new CustomerListView();

        public SMInvoiceHeader4PriceApprove_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, SMInvoiceHeader4PriceApprove_Criteria criteria, SMInvoiceHeader4PriceApprove_q page)
            : base(dataGrid)
        {
            grdMain.CellDoubleClick += grdMain_CellDoubleClick;
            // The page's designer piece that set up its customer list is lost: the list gets the price-approval search
            // area (Bill4PriceApprove), which its filter string is read from.
            customerListView.BeginInitEditor(Controls.CustomerListViewModel.CustomerListViewType.Bill4PriceApprove);
        }
    }
}
