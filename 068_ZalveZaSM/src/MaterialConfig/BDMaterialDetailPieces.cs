// The profile material list (page 30030, BDMaterialDetail_q, and the profile tab of 30029/30063): the page's (StringDict)
// constructor, the result's (grid, series tree, item-company pane) constructor joining its handlers, and the lost
// fields its query, result, item-company pane and that pane's settings result use, typed from their use.
using System;
using System.Threading;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.SM.MaterialConfig;
using ZalveZa.SM.Presentation;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;

namespace ZalveZa.SM.MaterialConfig
{
    public partial class BDMaterialDetail_q
    {
        public BDMaterialDetail_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            this.Load += new EventHandler(q_Load);
            dockContainer.FormClosing += q_DockableFormClosing;
        }
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class BDMaterialDetail_Query
    {
        /// <summary>The series ids ("5,7,8") whose materials are listed, set by the result when a series is chosen;
        /// none ("0") before.</summary>
        internal string mstrMeterialSeriesNCodeID = "0";
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class BDMaterialDetail_Result
    {
        private BDNCodePage_tv mcapNTVNCodeList;
        private TreeView mTVNCodeList;
        private BDMaterialDetail_Query mMaterialQuery;
        private ItemCompanyQuery mItemCompanyQuery;
        private int mioldRow = -1;
        private Thread mThreadDealData;
        private bool mblnPurchasePriceRight;
        private bool mblnCostPriceRight;

        public BDMaterialDetail_Result(TSDataGridViewExt dataGrid, BDNCodePage_tv tvList, ItemCompanyQuery itemCompanyQuery)
            : this(dataGrid)
        {
            mcapNTVNCodeList = tvList;
            mTVNCodeList = tvList.tvList;
            mItemCompanyQuery = itemCompanyQuery;
            mblnPurchasePriceRight = PerformVerifyPermission.VerifyHasPermissionByOptCode("A4100_SetMeterialCost");
            mblnCostPriceRight = PerformVerifyPermission.VerifyHasPermissionByOptCode("A4100_QueryMeterialCost");
            grdMain.CellPromptBizObjCreated += grdMain_CellPromptBizObjCreated;
            grdMain.CellBeginEdit += grdMain_CellBeginEdit;
            grdMain.CellValueChanged += (s, e) => { if (!IsWriteBack(e)) grdMain_CellValueChanged(s, e); };
            // the current row's settings pane is refreshed by the page's own current-cell handler (GetItemCostSetting)
            tvList.DeleteNCodeEventHandler += NCodeTreeView_DeleteNCodeEventHandler;
            tvList.AddChildNCodeEventHandler += NCodeTreeView_AddChildNCodeEventHandler;
            tvList.tvList.AfterSelect += mcapNTVNCodeList_AfterSelect;
        }

        /// <summary>Editing a saved material needs the page's save right.</summary>
        private bool mblnModifyRight
        {
            get { return MaterialRights.HasSaveRight(PageParms); }
        }

        /// <summary>Entering a new material needs the page's save right.</summary>
        private bool mblnAddRight
        {
            get { return MaterialRights.HasSaveRight(PageParms); }
        }

        /// <summary>The list's item-company pane (its settings are checked before the material configuration saves).</summary>
        internal ItemCompanyQuery ItemSetting
        {
            get { return mItemCompanyQuery; }
        }
    }
}
