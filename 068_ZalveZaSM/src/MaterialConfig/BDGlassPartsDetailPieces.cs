// The glass and fitting material lists (pages 30031 BDGlassDetail_q, 30032 BDPartsDetail_q, and the glass/fitting tabs
// of 30029): the pages' (StringDict) constructors, the glass page's lost designer fields, the results' (grid, series
// tree[, item-company pane]) constructors joining their handlers, the queries' series-id lists, and the item kind and
// default unit numbers the glass result writes (the profile result, BDMaterialDetail_Result, writes the same defaults
// as numbers: unit group 2, units 3, second unit 4, rate locked 1).
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.IAdapter;
using ZalveZa.Jalnelia.Public.Docking;
using ZalveZa.SM.Presentation;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;

namespace ZalveZa.SM.MaterialConfig
{
    public partial class BDGlassDetail_q
    {
        private IContainer components;
        internal SplitContainer splitContainer1;
        internal BDNCodePage_tv tvList;
        internal ItemCompanyQuery queryItemCompany;
        internal DockContainer dockContainer;
        private Form frmMain;
        private Form frmImage;
        private Form frmItemCompany;
        private ItemImageConfig itemImageConfig = new ItemImageConfig();
        internal BDGlassDetail_Query mBDGlassDetail_Query;
        private IAdapterResult adapterResutl;
        /// <summary>The codes of the rows moved ("G01、G02、"), for the move's log line.</summary>
        private string MaterialCodeValue;
        private string MaterialFunName;
        private string LogOperator;
        private string LogObject;
        private string LogContent;

        public BDGlassDetail_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            this.Load += new EventHandler(BDNCodePage_q_Load);
            dockContainer.FormClosing += dockContainer_FormClosing;
        }
    }

    public partial class BDPartsDetail_q
    {
        public BDPartsDetail_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            this.Load += new EventHandler(BDPartsCheck_Q_Load);
            dockContainer.FormClosing += m_Dock_FormClosing;
        }
    }

    public partial class ItemCompanyQuery
    {
        /// <summary>The glass list's current row: its settings listed.</summary>
        internal void SetDataSource(DataGridViewRow row)
        {
            RowDoubleClickedHandler(row, 2);
        }

        /// <summary>Lists the settings of the list's row; itemType 1 profiles, 2 glass, 3 fittings.</summary>
        internal void SetCurrentDataRow(DataGridViewRow row, int itemType)
        {
            RowDoubleClickedHandler(row, itemType);
        }
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class BDGlassDetail_Query
    {
        /// <summary>The series ids whose glass is listed, set by the result when a series is chosen; none ("0") before.</summary>
        internal string mstrMeterialSeriesNCodeID = "0";
    }

    public partial class BDPartsDetail_Query
    {
        /// <summary>The class ids whose fittings are listed, set by the result when a class is chosen; none ("0") before.</summary>
        internal string mstrMeterialSeriesNCodeID = "0";
    }
}

namespace ZalveZa.AppMeta
{
    /// <summary>The select types the material pages read: the series trees (as the pages' own InitTreeView reads them)
    /// and an item's code record after a save (as the profile result reads it).</summary>
    public enum BasePageTypeIndex
    {
        MaterialGlassSeriesTreeView = 1006601,
        MaterialItemQuery = 30800
    }
}

namespace ZalveZa.SM.Adapter
{
    /// <summary>MMItemBase.ItemType of the material kinds (1 profiles, 2 glass, 3 fittings).</summary>
    public enum ItemTypeIndex
    {
        MaterialGlassSeries = 2
    }

    /// <summary>The unit defaults a new material takes.</summary>
    public enum ItemDefaultIndex
    {
        PermantentUOMGroupDefault = 2,
        PermantentUOMDefault = 3,
        PermantentLockRateDefault = 3,
        PermantentLockRatePrintMarkDefault = 4,
        PermantentLockRateComputeDefault = 1
    }

    public partial class BDGlassDetail_Result
    {
        public BDGlassDetail_Result(TSDataGridViewExt dataGrid, BDNCodePage_tv tvList, ZalveZa.SM.MaterialConfig.ItemCompanyQuery itemCompanyQuery)
            : this(dataGrid)
        {
            _tsTreeNcode = tvList;
            _trvMenu = tvList.tvList;
            _entryData = itemCompanyQuery;
            grdMain.CellPromptBizObjCreated += dgvData_CellPromptBizObjCreated;
            // the rights are read as an edit begins (the page's object is known once the result is opened)
            grdMain.CellBeginEdit += delegate { _isAllowEditSavedItem = _isAllowEditNewItem = MaterialRights.HasSaveRight(PageParms); };
            grdMain.CellBeginEdit += grdMain_CellBeginEdit;
            grdMain.CellValueChanged += (s, e) => { if (!IsWriteBack(e)) _gridViewDetail_CellValueChanged(s, e); };
            // the current row's settings pane is refreshed by the page's own current-cell handler (SetDataSource)
            tvList.DeleteNCodeEventHandler += _trvMenu_DeleteNCodeEventHandler;
            tvList.AddChildNCodeEventHandler += _trvMenu_AddChildNCodeEventHandler;
            tvList.tvList.AfterSelect += _trvMenu_AfterSelect;
        }
    }

    public partial class BDPartsDetail_Result
    {
        private BDNCodePage_tv bdnCodePage_tvParent;
        private TreeView tvNCodeList;
        private BDPartsDetail_Query queryPresentation;
        private Thread ThreadRefresh;

        public BDPartsDetail_Result(TSDataGridViewExt dataGrid, BDNCodePage_tv tvList)
            : this(dataGrid)
        {
            bdnCodePage_tvParent = tvList;
            tvNCodeList = tvList.tvList;
            grdMain.CellPromptBizObjCreated += BDPartsDetail_Result_CellPromptBizObjCreated;
            grdMain.CellBeginEdit += BDPartsDetail_Result_CellBeginEdit;
            grdMain.CellValueChanged += (s, e) => { if (!IsWriteBack(e)) BDEvaluatePriceModel_Result_CellValueChanged(s, e); };
            tvList.AddChildNCodeEventHandler += bdnCodePage_tvParent_AddChildNCodeEventHandler;
            tvList.DeleteNCodeEventHandler += bdnCodePage_tvParent_DeleteNCodeEventHandler;
            tvList.tvList.AfterSelect += bdnCodePage_tvParent_AfterSelect;
        }

        /// <summary>Editing a saved fitting needs the page's save right.</summary>
        private bool hasEditPermission
        {
            get { return MaterialRights.HasSaveRight(PageParms); }
        }

        /// <summary>Entering a new fitting needs the page's save right.</summary>
        private bool hasAddPermission
        {
            get { return MaterialRights.HasSaveRight(PageParms); }
        }
    }

    internal static class MaterialRights
    {
        /// <summary>As the tool bar checks a button: the page object's save button's operation code; none guards nothing.</summary>
        internal static bool HasSaveRight(StringDict pageParms)
        {
            if (pageParms == null || !pageParms.ContainsKey("_BizObjID"))
                return true;
            string code = new PerformVerifyPermission().GetButtonOperationCode(Convert.ToInt32(pageParms["_BizObjID"]), "btnSave");
            return code == "" || PerformVerifyPermission.VerifyHasPermissionByOptCode(code);
        }
    }
}
