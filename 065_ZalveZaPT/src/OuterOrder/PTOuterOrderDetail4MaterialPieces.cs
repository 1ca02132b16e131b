// The outer order material detail page's pieces lost with their designer halves. The page (PTOuterOrderDetail4Material_b)
// holds the colour configuration grid and its scheme list (dvMeterials, switched between list and large icons), the
// materials handed to its material query (mdvMeterials) and the editors its adapters are created over; the colour
// result (PTOuterOrderDetail4ColorConfig_Result) shows the schemes in that list (the framework's default scheme name
// first) and the chosen scheme's colours; the material grid (OuterOrderDetailGrid) shows the in-stock columns its
// check box asks for and its colour columns in its own grid; the material query keeps its edit page, grid, colour
// names, imported materials and state flag; the colour scheme query keeps its result. The split colour page the edit
// page opens (PTOuterOrderSplitColorConfig_q) is the shell of its query and result.
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;

namespace ZalveZa.PT.OuterOrder
{
    partial class PTOuterOrderDetail4Material_b
    {
        private TSDataGridViewExt grdColorConfig;
        private ListView dvMeterials;
        private System.Data.DataView mdvMeterials;
        private Label lblMaterialId;
        private ComboBox cbPaperMeterNo;
        private ComboBox cbPaperType;
        private TextBox tbPrice;
        private ComboBox cbColor;
        private string strMeterId = "";

        public PTOuterOrderDetail4Material_b(StringDict pageParms) : base(pageParms)
        {
            InitializeComponent();
            this.grdColorConfig = new TSDataGridViewExt();
            this.dvMeterials = new ListView();
            this.lblMaterialId = new Label();
            this.cbPaperMeterNo = new ComboBox();
            this.cbPaperType = new ComboBox();
            this.tbPrice = new TextBox();
            this.cbColor = new ComboBox();
            this.dvMeterials.Dock = DockStyle.Right;
            this.grdColorConfig.Dock = DockStyle.Bottom;
            this.pnlPage.Controls.Add(this.dvMeterials);
            this.pnlPage.Controls.Add(this.grdColorConfig);
        }
    }
}

namespace ZalveZa.PT.Adapter
{
    partial class PTOuterOrderDetail4ColorConfig_Result
    {
        private ListView lvwMain;
        private string key = "";
        private string defaultColorProject = "默认方案";
        private System.Data.DataView dataViewColorList;

        public PTOuterOrderDetail4ColorConfig_Result(TSDataGridViewExt dataGrid, ListView lvwMain, ComboBox cbPaperMeterNo, ComboBox cbPaperType,
            TextBox tbPrice, ComboBox cbColor, string strMeterId)
            : this(dataGrid)
        {
            this.lvwMain = lvwMain;
            this.lvwMain.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lvwMain_ItemSelectionChanged);
            this.lvwMain.LostFocus += new System.EventHandler(lvwMain_LostFocus);
            dataGrid.CellBeginEdit += new DataGridViewCellCancelEventHandler(grdMain_BoolCellBeginEdit);
        }
    }
}

namespace ZalveZa.PT.Presentation
{
    partial class PTOuterOrderDetail4ColorConfig_Query
    {
        private ZalveZa.PT.Adapter.PTOuterOrderDetail4ColorConfig_Result cbz;
    }

    partial class PTOuterOrderDetail4Material_Query
    {
        private bool stateFlag;
        internal System.Data.DataView dvImports;
        private System.Collections.Generic.Dictionary<long, string> nCodeNames;
        private OuterOrderEdit.OuterOrderEditPage outerOrderEditPage;
        private Grids.OuterOrderDetail.OuterOrderDetailGrid detailGrid;
        private bool PrintCustomerter;
    }
}

namespace Grids.OuterOrderDetail
{
    partial class OuterOrderDetailGrid
    {
        public OuterOrderDetailGrid(TSDataGridViewExt dataGrid, Label lblMaterialId, ZalveZa.UIControl.TSCheckBox chkShowInStockQty)
            : this(dataGrid)
        {
            this.chkShowInStockQty = chkShowInStockQty;
            this.chkShowInStockQty.CheckedChanged += new System.EventHandler(CheckBox_CheckedChanged);
            dataGrid.CellValueChanged += new DataGridViewCellEventHandler(Grid_CellValueChanged);
        }

        // The grid before and after its colours are split: the colour columns are built into the same grid.
        internal Control NormalGrid { get { return grdMain; } }
        internal Control SplitColorGrid { get { return grdMain; } }
    }
}

namespace ZalveZa.PT
{
    public partial class PTOuterOrderSplitColorConfig_q : ZalveZa.UIBase.UIQuery
    {
        public PTOuterOrderSplitColorConfig_q(StringDict pageParms) : base(pageParms) { }

        protected override System.Type PresentationQueryType
        {
            get { return typeof(ZalveZa.PT.Presentation.PTOuterOrderSplitColorConfig_Query); }
        }

        protected override System.Type AdapterResultType
        {
            get { return typeof(ZalveZa.PT.Adapter.PTOuterOrderSplitColorConfig_Result); }
        }
    }
}
