/*
 * Declares the outward events and the private state of a parameter panel built on TSAutoPanel. The
 * designer half of the class lays out the link labels, list view, auto-param picker and move
 * helpers, and binds their handlers. Listeners subscribe here to parameter-value, height,
 * data-source, price-quantity and BOM-code change events. The dictionaries and flags keep editor
 * lookups and status between handler calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.SLDBAction;
using ZalveZa.SLDBAction.IArgs;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.SM.ModifyBill;
using ZalveZa.SM.Args;
using ZalveZa.StyleResource;
using ZalveZa.SM.Controls;

namespace ZalveZa.SM.ParmModule
{
    public partial class TSParmPanelEx : TSAutoPanel
    {
        #region TSPanelParmHeightChangedEventHandler
        public delegate void TSPanelParmHeightChangedEventHandler(Object sender, EventArgs e);
        public event TSPanelParmHeightChangedEventHandler TSPanelParmHeightChanged;
        #endregion

        #region ParmValueChangedEvent
        public delegate void ParmValueChangedEventHandler(Object sender, ZalveZa.SLDBAction.IArgs.TSSLDoorStructHeaderParamValueEventArgs e);
        public event ParmValueChangedEventHandler ParmValueChangedEvent;
        #endregion

        #region ParmAddPriceValueChangedEvent
        /// <summary>
        /// Unlike the other events, this delegate returns bool. When several handlers are
        /// subscribed, raising the event yields only the last handler's return value.
        /// </summary>
        public delegate bool ParmAddPriceValueChangedEventHandler(Object sender, TSSLDoorStructHeaderParamValueEventArgs e);
        public event ParmAddPriceValueChangedEventHandler ParmAddPriceValueChangedEvent;
        #endregion

        #region TSParmValueChangedEvent
        public delegate void ParamValueChangeEventHandler(Object sender, ZalveZa.SLDBAction.IArgs.TSSLDoorStructHeaderParamValueEventArgs e);
        public event ParamValueChangeEventHandler TSParmValueChangedEvent;
        #endregion

        #region TSParmDataSourceEvent
        public event TSParmDataSourceEventHandle TSParmDataSourceEvent;
        #endregion

        #region TSSLDoorPriceQtyChangedEvent
        /// <summary>
        /// 门价格数量改变事件增、删
        /// </summary>
        public event DoorPriceQtyChangedEventHandle TSDoorPriceQtyChangedEvent;
        #endregion

        #region TSSLDoorStructHeaderParamValueEventArgs
        public event TSSLDoorStructHeaderParamValueHandler TSSLDoorStructHeaderParamValueChanged;
        #endregion

        #region TSSelectedBOMParmCodeChanged
        public event TSSLDoorStructHeaderParamValueHandler TSSelectedBOMParmCodeChanged;
        #endregion

        private bool isAfterChecked = false;
        private bool isBeforeChecked = false;

        public StringDict mPageParam = new StringDict();

        private string mCurrentBOMParamCode = "";
        private DataView mQueryView;
        /// <summary>
        /// Editors are keyed by string. Calling Add with an existing key throws, while assigning
        /// through the indexer replaces the earlier editor.
        /// </summary>
        private Dictionary<string, ITSEditor> miParmItemList = new Dictionary<string, ITSEditor>();
        private Dictionary<string, TSParmEditor> solreLiaParmItemList = new Dictionary<string, TSParmEditor>();
        private List<Control> miFixItemList = new List<Control>();
        private EditorMode mEditorMode = EditorMode.None;
        private int mTreatureType = 0;
        private bool mbModified = false;
        private bool mbColorChanged = false;
        private ModifyStatus miAfterOper = ModifyStatus.None;
        private List<string> mForePartCode = new List<string>();//符合跳转的forexpr的字符

        private long miMoveToFlag = 0;// 0:表示不跳转,1:表示向前跳转,-1:表示向后跳转

        private Dictionary<string, ITSEditor> miAfterParmItemList = new Dictionary<string, ITSEditor>();

        /// <summary>
        /// Declared as Panel, yet the designer stores a TSPanelContainer here, so that type must
        /// derive from Panel. It docks to fill the whole control and holds groupBox1 and tsPanel8.
        /// </summary>
        private Panel import_panel_cnt;
        /// <summary>
        /// The designer wires Tick to timer1_Tick but sets neither Interval nor Enabled. The timer
        /// therefore starts stopped, with the WinForms default interval of 100 ms.
        /// </summary>
        private Timer timer1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel mUI_BOMParam_Detail;
        private System.Windows.Forms.LinkLabel linkLabel5;

        private Dictionary<string, ITSEditor> miBeforeParmItemList = new Dictionary<string, ITSEditor>();

        private System.Windows.Forms.LinkLabel mUI_BOMParam;
        private System.Windows.Forms.LinkLabel mUI_Audoor_Param;
        private System.Windows.Forms.LinkLabel mUI_Ador_Param;
        private System.Windows.Forms.LinkLabel mUI_Other_Param;
        private TSPanelMove import_panel_move;
        private System.Windows.Forms.LinkLabel mUI_Process_Param;
        private Panel tsPanel8;
        /// <summary>
        /// The designer sets ParmCode "MatchStr" and single selection on this picker, and hooks its
        /// NodeSelectedChanged, NodeEnter and NodeLeave events.
        /// </summary>
        private TSAutoParam tsAutoParamNameCri;
        private Label label2;
        private LinkLabel linkLabel4;
        private ListView tsListView1;
        private LinkLabel mUI_codeStruct;

        private string mCbomcode = "";//记录选中的胶条
        private int mCselectindex = 0;//记录胶条选中的位置
        private Dictionary<int, DataTable> dtPiish = new Dictionary<int, DataTable>();
        /// <summary>
        /// Configured unlike import_panel_move: m_UseParent and m_DoubleClickChangeSize are both
        /// false here, while import_panel_move sets both to true.
        /// </summary>
        private TSMovePanel matchparm_panelMove;
        private int flag = 0;
        private Dictionary<string, string> mMultiParmCode = new Dictionary<string, string>();
        private bool tmouseEnter;
    }
}
