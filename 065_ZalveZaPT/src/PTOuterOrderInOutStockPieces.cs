// The outer order in/out stock page's pieces lost with their designer halves. The page (PTOuterOrderInOutStock_q)
// keeps its designer container, splitter and result, and the filter editors it creates its result over; the result
// hooks its grid (and the filter boxes and buttons it has, each of which its code allows to be absent: no file creates
// them) and keeps the refresh's fixed criteria, the selected rows, its change flag and refresh count; the query opens
// empty on its first query, takes the result's fixed criteria when the result's refresh asks for them (cny) and reads
// the item attribute captions as its criteria do.
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;

namespace ZalveZa.PT
{
    partial class PTOuterOrderInOutStock_q
    {
        private System.ComponentModel.IContainer components;
        private Splitter splitter;
        private ZalveZa.PT.Adapter.PTOuterOrderInOutStock_Result resultAdapter;
        private TSEditor ne_ProductGWBSTree;
        private TSEditor ne_ProjectGWBSTree;
        private TSEditor ne_Owners;
        private Label lblOwnersType;
        private ComboBox cbTemplate;
        private TSEditor ne_Warehouse;
        private TSEditor tsDateTimePicker1;
        private TSEditor tsDateTimePicker2;
        private TSEditor de_MarketDate;
        private TSEditor tsDateTimePicker13;

        public PTOuterOrderInOutStock_q(StringDict pageParms) : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.PT.Adapter
{
    partial class PTOuterOrderInOutStock_Result
    {
        private TSEditor txtSupplierID;
        private TSEditor txtSupplierNCodeID;
        private TSEditor dtpBillDate;
        private TSEditor dtpDueDate;
        private TSEditor txtOutOrderNo;
        private TSEditor txtBodyID;
        private TSEditor txtModelID;
        private TSEditor txtPartID;
        private Button m_btnRefresh;
        private Button btnFilter;
        internal string mstrFixCriteria = "";
        private System.Collections.Generic.Dictionary<long, System.Data.DataRow> selectList = new System.Collections.Generic.Dictionary<long, System.Data.DataRow>();
        private bool isCellChanged = true;
        private int instockWin;

        public PTOuterOrderInOutStock_Result(TSDataGridViewExt dataGrid, TSEditor ne_ProductGWBSTree, TSEditor ne_ProjectGWBSTree, TSEditor ne_Owners,
            Label lblOwnersType, ComboBox cbTemplate, TSEditor ne_Warehouse, TSEditor tsDateTimePicker1, TSEditor tsDateTimePicker2,
            TSEditor de_MarketDate, TSEditor tsDateTimePicker13)
            : this(dataGrid)
        {
            RealOnLoad();
        }
    }
}

namespace ZalveZa.PT.Presentation
{
    partial class PTOuterOrderInOutStock_Query
    {
        private ZalveZa.PT.Adapter.PTOuterOrderInOutStock_Result _MyAdapterResult;
        private bool _blnFirstQuery = true;
        private bool _blnNotQuery;
        private bool _blnUseFixCriteria;

        internal bool cny
        {
            get { return _blnUseFixCriteria; }
            set { _blnUseFixCriteria = value; }
        }

        private System.Collections.Generic.Dictionary<string, ZalveZa.PageCommon.ItemAttribConfig> _dicItemAttribConfig
        {
            get { return ZalveZa.PageCommon.CommonHelper.ReadItemAttribConfig(); }
        }
    }
}
