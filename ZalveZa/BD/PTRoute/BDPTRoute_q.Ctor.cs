// Page 31028 (production routes: the route tree on the left, the route's work procedures in the grid, the list of
// work procedures to add from below): the constructor lost with a piece of the page, the route result's constructor
// and fields lost with a piece of it, and the work-procedure device page the page opens (written from its caller as
// the framework's query page over BDWorkProcedureDevice_Query).
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.BD.Controls;
using ZalveZa.BD.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.BD.PTRoute
{
    partial class BDPTRoute_q
    {
        public BDPTRoute_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            InitQuery();
        }
    }

    public class BDWorkProcedureDevice : UIQuery
    {
        public BDWorkProcedureDevice()
            : base(new StringDict())
        {
        }

        protected override System.Type PresentationQueryType
        {
            get { return typeof(BDWorkProcedureDevice_Query); }
        }
    }
}

namespace ZalveZa.BD.Adapter
{
    partial class BDPTRoute_Result
    {
        /// <summary>The route tree beside the grid: its selected route is the parent of the grid's rows.</summary>
        private TSLeftNCodePage TreeOption;
        private BDPTRoute_Query qpQuery;

        public BDPTRoute_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid, TSLeftNCodePage tree)
            : base(dataGrid)
        {
            this.TreeOption = tree;
            tree.TSTreeViewAfterSelect += new TSLeftNCodePage.TSTreeViewEventHandler(BDPTRoute_Result_TSGridCellButtonClick);
            tree.TSTreeViewAfterDelete += new System.EventHandler(BDPTRoute_Result_TSTreeViewAfterDelete);
            this.grdMain.TSGridCellButtonClick += new DataGridViewCellEventHandler(BDPTRoute_Result_ClickButton);
            this.grdMain.CellFormatting += new DataGridViewCellFormattingEventHandler(BDPTRoute_Result_CellFormatting);
            this.grdMain.UserDeletingRow += new DataGridViewRowCancelEventHandler(BDPTRoute_Result_UserDeletingRow);
            this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(BDPTRoute_Result_CellValueChanged);
        }
    }
}
