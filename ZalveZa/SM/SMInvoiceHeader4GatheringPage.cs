// Orders to collect payment for (page 30007, SMInvoiceHeader4Gathering_q): the page's (StringDict) constructor, its
// page-ready handler (OnUIReady: the helper menu, the "more" items and the report buttons) hooked as its siblings hook
// theirs, and the lost fields its code uses, typed from their use: its query, result and toolbar adapter, the report
// buttons under each print/preview/template button, the menu code its "more" and report menus log under (10008;
// nothing in the files sets it, so it starts empty), the log texts and the toolbar spacing (no value in the files: 0).
// Its result's (grid, parms, page) constructor keeps a customer list view of its own (as the manager-approval result
// does), set up as the collection list, whose filter re-runs the query; its query's (parms, controls, page) one.
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4Gathering_q
    {
        private Presentation.SMInvoiceHeader4Gathering_Query m_PresentationQuery;
        private Adapter.SMInvoiceHeader4Gathering_Result m_AdapterResult;
        private ZalveZa.Adapter.AdapterButtonToolStrip m_AdapterButton;
        private Dictionary<string, List<IERPButton>> m_DictChildButtons = new Dictionary<string, List<IERPButton>>();
        private StringDict m_PageParms;
        private string m_PageOperLog = "";
        private string m_tModelOper;
        private string m_tFunctionOper;
        private string m_tItemOper;
        private string m_tDetailSource;
        private int buttonPanelLocationWidth;
        private ContextMenuStrip _tableButtonPanelMenu;

        public SMInvoiceHeader4Gathering_q(StringDict pageParms)
            : base(pageParms)
        {
            m_PageParms = pageParms;
            InitializeComponent();
            this.PageReady += OnUIReady;
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4Gathering_Result
    {
        private Controls.CustomerListView customerListView = new Controls.CustomerListView();
        private ListView lsvCustomer;

        public SMInvoiceHeader4Gathering_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid, StringDict pageParms, SMInvoiceHeader4Gathering_q page)
            : this(dataGrid)
        {
            customerListView.BeginInitEditor(Controls.CustomerListViewModel.CustomerListViewType.Gathering);
            customerListView.QueryFilterEvent += customerListView_QueryFilterEvent;
        }
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4Gathering_Query
    {
        public SMInvoiceHeader4Gathering_Query(StringDict pageParms, Control.ControlCollection controls, SMInvoiceHeader4Gathering_q page)
            : this(pageParms, controls)
        {
        }
    }
}
