// PMC order management (page 30045, SMInvoiceHeader4PMCManager_q, pending with its query on SMBatchCalculate): the
// page's (StringDict) constructor (the files hold only a parameterless one) and the lost fields its code uses, typed
// from their use as its siblings hold them (SMInvoiceHeader4InStockPage.cs): the customer list view handed to its
// result (PMC list type), its query and result, the print buttons' report children, the button spacing (the files
// show no value; it starts at 0) and the designer's container; its result's (grid, list, page) constructor, which
// takes that list view as the result's own and hooks the grid handlers the result holds (nothing else hooks them),
// and the result's lost fields; its query's constructor.
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4PMCManager_q
    {
        private System.ComponentModel.IContainer components;

        /// <summary>The page's customer list view, handed to its result.</summary>
        private Controls.CustomerListView listView = new Controls.CustomerListView();

        private Presentation.SMInvoiceHeader4PMCManager_Query m_presentationQuery;

        private Adapter.SMInvoiceHeader4PMCManager_Result m_adapterResult;

        /// <summary>The report buttons under each print button, by that button's action name.</summary>
        private Dictionary<string, List<IERPButton>> m_MenuItemDictGenrPint = new Dictionary<string, List<IERPButton>>();

        /// <summary>The gap between the toolbar's buttons.</summary>
        private int iChildButtonSpan;

        public SMInvoiceHeader4PMCManager_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4PMCManager_Result
    {
        private Controls.CustomerListView CustomerListView_Result;
        private string customerListViewCriteria = "";
        private string customerListView_ComItemId = "";
        private ListView lvCustomer;

        public SMInvoiceHeader4PMCManager_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, Controls.CustomerListView customerListView, SMInvoiceHeader4PMCManager_q page)
            : this(dataGrid)
        {
            CustomerListView_Result = customerListView;
            CustomerListView_Result.BeginInitEditor(Controls.CustomerListViewModel.CustomerListViewType.PMCBill);
            CustomerListView_Result.QueryFilterEvent += CustomerListView_Result_QueryFilterEvent;
            this.grdMain.CellDoubleClick += new DataGridViewCellEventHandler(grdMain_CellDoubleClick_Custom);
            this.grdMain.CurrentCellChanged += new System.EventHandler(grdMain_CurrentCellChanged);
            this.grdMain.CellFormatting += new DataGridViewCellFormattingEventHandler(grdMain_CellFormatting_Custom);
            this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            this.grdMain.CellBeginEdit += new DataGridViewCellCancelEventHandler(grdMain_CellBeginEdit_Custom);
        }
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4PMCManager_Query
    {
        public SMInvoiceHeader4PMCManager_Query(StringDict pageParms, Control.ControlCollection controls, SMInvoiceHeader4PMCManager_q page)
            : this(pageParms, controls)
        {
        }
    }
}
