// The controls and state of SM's fax result FCSendFax_Result that its pieces use and no piece declares, typed from
// their use: its page (FCInvoiceSendFax_q) creates the controls and hands them over with the tasks' grid; the result
// hooks them (its InitializeComponent) and builds the fax-box tree, whose report-fax node is chosen on the first load.
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.SM.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Adapter
{
    public partial class FCSendFax_Result
    {
        private TreeView tvFaxType;
        private Dictionary<string, TreeNode> dicNodes = new Dictionary<string, TreeNode>();
        private AccessoryListView lstFax;
        private TSDataGridViewExt grdReSendFax;
        // the resent copies' query, opened on the first task chosen, over the controls of the resend grid's panel
        private FCReSendFax_Query _reSendQuery;
        private bool _reSendQueryOpened;
        private Control.ControlCollection _paramsHQLAddon;
        private FCSendFax_Query _sqlQ;
        private bool NewQuery = true;

        public FCSendFax_Result(TSDataGridViewExt dataGrid, TreeView faxTypes, AccessoryListView faxDocuments,
            TSDataGridViewExt reSendGrid, Control.ControlCollection reSendControls)
            : this(dataGrid)
        {
            this.tvFaxType = faxTypes;
            this.lstFax = faxDocuments;
            this.grdReSendFax = reSendGrid;
            this._paramsHQLAddon = reSendControls;
            this.InitializeComponent();
            this._InitNodes();
        }
    }
}
