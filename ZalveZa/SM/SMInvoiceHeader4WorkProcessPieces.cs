// Work-process progress (page 30027, SMInvoiceHeader4WorkProcess_q, still pending): its criteria's constructor, as
// the framework creates criteria adapters (AdapterCriteriaCreatorArgs), and the editors found once they are created
// (finish-percent range, route); its query's route id read from the criteria before each query, and the work
// procedures it lays the result's columns out by; its result's customer list view (held as its sibling
// SMInvoiceHeader4ManagerApprove_Result holds it), the customer filter, the order picked in the list (its ListView
// field as SMInvoiceHeader4InStock_Result declares it), the changed-cell maps its saves read, the repaint flag and
// the query it reads the work procedures from. Lost with their fields; typed from their use.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4WorkProcess_Criteria
    {
        private ZalveZa.Controls.TSEditor txtFinishPercent;
        private ZalveZa.Controls.TSEditor txtFinishPercentTO;
        private ZalveZa.Controls.TSEditor txtRouteNCodeID;

        public SMInvoiceHeader4WorkProcess_Criteria(global::ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }

    public partial class SMInvoiceHeader4WorkProcess_Result
    {
        private Controls.CustomerListView CustomerListView = new Controls.CustomerListView();
        private string customerListViewCriteria = "";
        private ListView lvwCustomer;
        private string queryInvoiceHeadID = "";
        private Dictionary<long, List<long>> dict_Cells = new Dictionary<long, List<long>>();
        private Dictionary<long, DataGridViewRow> dict_CellRowChanged = new Dictionary<long, DataGridViewRow>();
        private Dictionary<long, DataGridViewRow> dict_InProcessRowChanged = new Dictionary<long, DataGridViewRow>();
        private bool bNeedRefresh;
        private Presentation.SMInvoiceHeader4WorkProcess_Query presentationData;
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4WorkProcess_Query
    {
        private string mstrRouteNCodeID = "";
        internal DataView mdvAllWorkProcedure;
    }
}
