/*
 * Declares the state of a panel derived from TSAutoPanel. It exposes nine public events to
 * subscribers. It also holds fields for editors, expandable controls, layout settings, loaded data
 * views and child controls such as link labels, panels and a timer. Only declarations are present,
 * so the order and timing of calls cannot be traced from this code.
 */
namespace ZalveZa.CM.ParmModule
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using ZalveZa.BaseType;
    using ZalveZa.CM;
    using ZalveZa.CM.Args;
    using ZalveZa.CM.Controls;
    using ZalveZa.CM.PubData;
    using ZalveZa.PageCommon;
    using ZalveZa.SLDBAction;
    using ZalveZa.SLDBAction.IArgs;
    using ZalveZa.UIBase;
    using ZalveZa.UIControl;
    using ZalveZa.WP;

    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// As a field-like event, this stays null until a handler subscribes, and so do the other
        /// events below. Any code that raises one of them has to allow for there being no
        /// subscribers.
        /// </summary>
        public event TSPanelParmHeightChangedEventHandler TSPanelParmHeightChanged;

        public event ParmValueChangedEventHandler ParmValueChangedEvent;

        public event ParmAddPriceValueChangedEventHandler ParmAddPriceValueChangedEvent;

        public event ParamValueChangeEventHandler TSParmValueChangedEvent;

        public event TSParmDataSourceEventHandle TSParmDataSourceEvent;

        public event DoorPriceQtyChangedEventHandle TSDoorPriceQtyChangedEvent;

        /// <summary>
        /// This event uses the same delegate type as TSSelectedBOMParmCodeChanged, so a single
        /// handler method can subscribe to both.
        /// </summary>
        public event TSSLDoorStructHeaderParamValueHandler TSSLDoorStructHeaderParamValueChanged;

        public event TSSLDoorStructHeaderParamValueHandler TSSelectedBOMParmCodeChanged;

        public event TSDesignControlEventHandler TSDesignControlRemoved;

        private bool _DisplayExpandGridPanel;
        private bool _DisplayExpandPanelInvoker;
        /// <summary>
        /// This is a public field, so code outside the class can read it or assign a different
        /// instance at any time. The same holds for mdicNCodeClassAndNCode.
        /// </summary>
        public StringDict mPageParam;
        private string _PageTitle;
        private DataView _dataViewBillParms;
        private Dictionary<string, ITSEditor> _dic_Param_Editor;
        private Dictionary<string, Control> _dic_Param_ExpandControl;
        private List<Control> _cols_ExpandControl;
        private EditorMode _Mode;
        private bool _ScrollToTop;
        private int _ColumnCnt;
        private bool _ShowItemIndex;
        private ModifyBill.ModifyStatus _ModifyMode;
        private List<string> _liSLParamCode;
        private long mlSelectItemId;
        /// <summary>
        /// The integer keys each map to a whole DataView rather than a single row.
        /// </summary>
        public Dictionary<int, DataView> mdicNCodeClassAndNCode;
        private Dictionary<string, ITSEditor> mdicSLParam_Editor;
        private Dictionary<string, ITSEditor> mdicNCStructParam_Editor;
        private Dictionary<long, object> mdicNCodeID_Thickness;

        private Panel gpBillParm;
        private Timer timerDelayLoad;
        private GroupBox gpOriClassParms;
        private LinkLabel llSaveAsTemplet;
        private LinkLabel llLoadTemplet;
        private LinkLabel llCheckAll;
        private LinkLabel llCheckNone;
        private LinkLabel llRestoreParamDefault;
        private LinkLabel llClearParams;
        private TSAutoPanel panelEx_ParmsTop;
        private LinkLabel llViewParmSQL;
        private Panel panelEx_ParmGroups;
        private TSAutoParam billParamBase;
        private LinkLabel llSelect;
        private string mSavePath;
        private int miGroupPanelCount;
        private Dictionary<int, DataTable> mdic_NCodeGroup_Class_Dtable;
        private TSMovePanel movePanel;
        private Dictionary<string, string> mCurrentParamList;
        private bool DataBinded;
        private IContainer components;
        private ComponentResourceManager resources;
    }
}
