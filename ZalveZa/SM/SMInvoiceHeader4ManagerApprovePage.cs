// Manager approval of sales orders (page 30035, SMInvoiceHeader4ManagerApprove_q): the page's (StringDict) constructor
// and its lost fields, typed from their use: the header query and result it keeps (IGPD piece), the order-line panel
// below the orders (its query over object 10221 and result, opened by InitializeData, the lines' grid and the
// parameter list), the header field panel the result fills for the current order (uInvoiceHeaderField: the result
// reads it and the line query from the page, ucHeaderPanelInvoiceMain), and the customer list view on the
// manager-approval search area whose filter the result reads. The designer piece's click hooks are lost with the
// rest: the constructor joins each button to the handler of its name. The files show no button spacing; it starts at 0.
using System.Windows.Forms;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4ManagerApprove_q
    {
        private System.ComponentModel.IContainer components;

        private Presentation.SMInvoiceHeader4ManagerApprove_Query headerQueryPage;
        private Adapter.SMInvoiceHeader4ManagerApprove_Result headerResultPage;

        /// <summary>The order lines of the current order, and their result.</summary>
        internal Presentation.SMInvoiceDetail4ManagerApprove_Query queryPage;
        private Adapter.SMInvoiceDetail4ManagerApprove_Result resultPage;

        private ZalveZa.Controls.TSDataGridViewExt detailGrid = new ZalveZa.Controls.TSDataGridViewExt();
        private ListView detailListView = new ListView();
        private Controls.CustomerListView dataListView = new Controls.CustomerListView();

        /// <summary>The current order's header fields.</summary>
        internal Controls.InvoiceHeaderField uInvoiceHeaderField = new Controls.InvoiceHeaderField();

        private int buttonSpacing;

        public SMInvoiceHeader4ManagerApprove_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            Panel pnlDetail = new Panel { Dock = DockStyle.Bottom, Height = 220 };
            detailGrid.Name = "detailGrid";
            detailGrid.Dock = DockStyle.Fill;
            detailListView.Dock = DockStyle.Right;
            uInvoiceHeaderField.Dock = DockStyle.Top;
            pnlDetail.Controls.AddRange(new Control[] { detailGrid, detailListView, uInvoiceHeaderField });
            this.Controls.Add(pnlDetail);

            this.btnRefreshNew.Click += tsbtnSearchKey_Click;
            this.btnFilterNew.Click += btnFilter_Click;
            this.btnBillTaxis.Click += tsbtnGenReportTemp_Click;
            this.btnFieldShow.Click += btnFieldShow_Click;
            this.btnApproveNew.Click += btnApproveNew_Click;
            this.btnUnApproveNew.Click += btnUnApproveNew_Click;
            this.btnFaxLogNew.Click += btnFaxLogNew_Click;
            this.pnlButtonNew.SizeChanged += pnlButton_SizeChanged;
            InitializeData();
        }
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4ManagerApprove_Query
    {
        public SMInvoiceHeader4ManagerApprove_Query(StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls, SMInvoiceHeader4ManagerApprove_q page)
            : this(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4ManagerApprove_Result
    {
        /// <summary>The page, whose header fields and line query the result fills for the current order.</summary>
        private SMInvoiceHeader4ManagerApprove_q ucHeaderPanelInvoiceMain;
        private Presentation.SMInvoiceDetail4ManagerApprove_Query _HeaderQueryPage;

        public SMInvoiceHeader4ManagerApprove_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, Controls.CustomerListView customerListView, SMInvoiceHeader4ManagerApprove_q page)
            : base(dataGrid)
        {
            ucHeaderPanelInvoiceMain = page;
            CustomerListView = customerListView;
            CustomerListView.BeginInitEditor(Controls.CustomerListViewModel.CustomerListViewType.Bill4ManagerApprove);
            OnAfterInit();
        }
    }
}

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    // The manager-approval search area the result's customer list view shows: its constructor, lost with the
    // designer piece's top, builds its controls as its siblings' do (QueryFilterField4PriceApproveBill).
    public partial class QueryFilterField4ManApproveBill
    {
        public QueryFilterField4ManApproveBill()
        {
            InitializeComponent();
        }
    }
}
