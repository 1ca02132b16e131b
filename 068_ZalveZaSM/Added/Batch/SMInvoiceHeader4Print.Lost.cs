// Order printing (page 30005, SMInvoiceHeader4Print_q, pending with its query on SMBatchCalculate): the page's (StringDict)
// constructor and the customer list view it hands its result (created by no piece), its result's (grid, customer
// list, page) constructor, which takes that list view as the result's own (print list type) and hooks the handlers
// the result holds (nothing else hooks them), and the result's lost fields, typed from their use as its siblings hold
// them (SMInvoiceHeader4InStockPage.cs); its query's constructor; the build-SN form's BizObjID/AbortMsg the query sets.
using System.Windows.Forms;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4Print_q
    {
        public SMInvoiceHeader4Print_q(StringDict pageParms)
            : base(pageParms)
        {
            plnCusTomerData = new Controls.CustomerListView();
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4Print_Result
    {
        private Controls.CustomerListView customerListView;
        private string customerListViewCriteria = "";
        private bool listViewPanelHidden;
        private string selectedNCode = "";
        private ListView lvCustomer;

        public SMInvoiceHeader4Print_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, Controls.CustomerListView customerListView, SMInvoiceHeader4Print_q page)
            : this(dataGrid)
        {
            this.customerListView = customerListView;
            this.customerListView.BeginInitEditor(Controls.CustomerListViewModel.CustomerListViewType.Print);
            this.customerListView.QueryFilterEvent += OnCustomerListViewQueryFilter;
            this.grdMain.TSGridCellButtonClick += new DataGridViewCellEventHandler(grdMain_TSGridCellButtonClick);
            this.grdMain.CurrentCellChanged += new System.EventHandler(grdMain_CurrentCellChanged);
            this.grdMain.CellFormatting += new DataGridViewCellFormattingEventHandler(grdMain_CellFormatting);
            this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            this.grdMain.CellBeginEdit += new DataGridViewCellCancelEventHandler(grdMain_CellBeginEdit);
            this.grdMain.CellDoubleClick += new DataGridViewCellEventHandler(grdMain_CellDoubleClick);
        }
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4Print_Query
    {
        public SMInvoiceHeader4Print_Query(StringDict pageParms, Control.ControlCollection controls, SMInvoiceHeader4Print_q page)
            : this(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.SM.SNForm
{
    public partial class frmBuildSNCodeProcess
    {
        /// <summary>The business object of the list that builds the codes.</summary>
        internal int BizObjID;

        internal string AbortMsg = "";
    }
}
