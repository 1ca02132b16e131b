/*
 * Holds the state of a door-series parameter editor: its display panel, the parameter DataView,
 * the limit helper, the caller's editor and checkbox dictionaries, and several key-indexed
 * lookups. It relays four events to outside subscribers through private On methods. The
 * constructor stores what the caller passes, makes a fallback panel if none is given, then runs
 * InitParmKeyData. That method scans every row of the view's underlying table. It sorts each
 * parameter key of the form "DoorParm_" plus BOMDoorParmID into multi-select, line-type,
 * item-attribute and decimal-digits lookups. Both the view and the limit helper must be non-null
 * when constructing, because InitParmKeyData dereferences them immediately.
 */
namespace ZalveZa.PageCommon
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using ZalveZa.UIControl;
    using ZalveZa.Controls;

    using ZalveZa.BaseType;
    using ZENROVIO.Base;
    using System.Data;
    using ZalveZa.GA;

    #endregion

    /// <summary>
    /// 门系列参数控件
    /// </summary>
    public partial class BillDoorParmEdit
    {

        #region --变量定义--

        /// <summary>
        /// 参数内容显示区
        /// </summary>
        private TSAutoPanel pnlGroupParm;
        /// <summary>
        /// 用于显示的内容数据
        /// </summary>
        private DataView dvDoorParm;

        /// <summary>
        /// Limit helper passed to the constructor; InitParmKeyData points its mBillDoorParmEdit
        /// back at this instance, so the two objects hold references to each other.
        /// </summary>
        private ParmLimitBillHelper _ParmLimitBillHeader;

        private DataRow mdrCurrentParm;

        private int miCurrentRowIndex;

        /// <summary>
        /// Public flag that starts true; nothing in this class changes it.
        /// </summary>
        public bool mIsFirstCreateCol = true;
        /// <summary>
        ///全部显示完毕的标志
        /// </summary>
        public bool M_IsEndShowPanel = false;
        /// <summary>
        /// 记录所有的参数Lable
        /// </summary>
        public Dictionary<string, ParmPictureBox> mdicParmPicBox = new Dictionary<string, ParmPictureBox>();

        /// <summary>
        /// 属性行,用于判定尺寸计算是那种类型的窗
        /// </summary>
        public DataRow mdrItemUseAttrib;
        /// <summary>
        /// 退货数据    计算的时候会使用到
        /// </summary>
        public DataRow mdrItemReturn;


        /// <summary>
        /// 页面状态
        /// </summary>
        public string EditPageStatus = "_Edit";
        /// <summary>
        /// 用于外部窗体依赖使用的控件
        /// </summary>
        private Dictionary<string, TSEditor> dicEditor = new Dictionary<string, TSEditor>();
        /// <summary>
        /// 用于外部窗体依赖使用的复选框
        /// </summary>
        private Dictionary<string, TSCheckBox> dicCheckBox = new Dictionary<string, TSCheckBox>();

        private TSPicture mpicParm;
        /// <summary>
        /// 当前功能编辑的非只读控件的个数
        /// </summary>
        public int miMaxEditColumn;

        /// <summary>
        /// Public control-name fields that start as empty strings; nothing in this class assigns
        /// them.
        /// </summary>
        public string mstrFirstParmControlName = "";
        public string mstrLastParmControlName = "";

        /// <summary>
        /// 记录当前行保存标识
        /// </summary>
        public bool mbRowHasSave = false;

        /// <summary>
        /// 用于根据零件或者补件等类型存储对应的编辑框
        /// </summary>
        public Dictionary<int, Dictionary<string, TSEditor>> DicEditor4ReplenishOrRepair
        {
            get { return mDicEditor4ReplenishOrRepair; } 
        }
        /// <summary>
        /// The DicEditor4ReplenishOrRepair property returns this same instance and has no setter,
        /// so callers can change its contents but not replace it.
        /// </summary>
        private Dictionary<int, Dictionary<string, TSEditor>> mDicEditor4ReplenishOrRepair = new Dictionary<int,Dictionary<string,TSEditor>>(0);


        /// <summary>
        /// Write-only: the value is kept in mBOMDoorHeaderID and cannot be read back through the
        /// property.
        /// </summary>
        public long BOMDoorHeaderID { set { mBOMDoorHeaderID = value; } }
        private long mBOMDoorHeaderID;

        /// <summary>
        /// Write-only like BOMDoorHeaderID; the value lands in mDoorParmGroupHeaderID.
        /// </summary>
        public long DoorParmGroupHeaderID { set { mDoorParmGroupHeaderID = value; } }
        private long mDoorParmGroupHeaderID;

        /// <summary>
        /// 用于控件显示，0是订单主体，1是补件，2是零件。
        /// </summary>
        public int ItemType
        {
            // The setter accepts any int without checking it against the 0, 1 and 2 meanings in
            // the summary.
            set { mItemType = value; }
            get { return mItemType; }
        }
        /// <summary>
        /// Starts at 0, which the summary gives as the order-body type.
        /// </summary>
        private int mItemType = 0;

        /// <summary>
        /// 1代表补件      2代表零件维修
        /// </summary>
        private Dictionary<long, Dictionary<long, Dictionary<string, DataView>>> mDicLimitData = new Dictionary<long, Dictionary<long, Dictionary<string, DataView>>>();

        /// <summary>
        /// 用于判定整体数量变化否，存储的是修改前的值
        /// </summary>
        private int mioldWholeQuantity = -1;

        /// <summary>
        /// 用于存储所有的限制参数
        /// </summary>
        private List<string> mlistAllLimitParm;
        /// <summary>
        /// Limit parameter keys grouped by a long key; it has no initializer, so it stays null
        /// until something assigns it.
        /// </summary>
        private Dictionary<long, List<string>> mdicLimitParmByParmGroupType;

        /// <summary>
        /// 存储参数的属性值
        /// </summary>
        private string mstrItemName = "";

        /// <summary>
        /// 用于存储放样名是否必填
        /// </summary>
        private Dictionary<string, long> mdicIsNotDropDownRequried = new Dictionary<string, long>();

        private Dictionary<string, TSEditor> mdicEditor = new Dictionary<string, TSEditor>();
        /// <summary>
        /// Maps a parameter key to its ParmDigitsType; InitParmKeyData only records values greater
        /// than 0.
        /// </summary>
        private Dictionary<string, int> mdicParmDigitsType;
        /// <summary>
        /// 可复选的参数key
        /// </summary>
        private List<string> mlstMultiSelectKey;
        /// <summary>
        /// 参数key对应的属性名
        /// </summary>
        private Dictionary<string, string> mdicItemAttribKey;
        /// <summary>
        /// 线条类型的参数key
        /// </summary>
        private List<string> mlstLineTypeParmKey;
        List<string> mlstIsMustControls = new List<string>();

        private List<string> mlsstrMinIsZeroControl = new List<string>();

        private List<string> mlstControlKeys = new List<string>();

        private Dictionary<string, string> mdicControlIDMap = new Dictionary<string, string>(0);

        Dictionary<string, string> mdicDependControls = new Dictionary<string, string>(0);

        /// <summary>
        /// Created empty with capacity 0; this class adds nothing to it.
        /// </summary>
        private List<int> mlstDepParmGroupAttrib = new List<int>(0);
        #endregion

        #region -- 事件构造--

        /// <summary>
        /// 属性变化事件
        /// </summary>
        public event AttribParmChangeHandler AttribParmChangeEvent;
        /// <summary>
        /// 参数行中的右键按钮事件
        /// </summary>
        public event ParmEditorPromptClickHandler ParmEditorPromptClickEvent;
        /// <summary>
        /// 参数行控件焦点移除事件
        /// </summary>
        public event ParmEditorLostFocusHandler ParmEditorLostFocusEvent;
        /// <summary>
        /// 门系列参数窗口计算事件
        /// </summary>
        public event GetPriceParm4WinCalHandler GetPriceParm4WinCalEvent;

        private void OnAttribParmChange(object sender, AttribParmChangeArgs e)
        {
            // The null check keeps raising the event from throwing NullReferenceException when
            // nothing has subscribed; sender and args pass through unchanged.
            if (AttribParmChangeEvent != null)
                AttribParmChangeEvent(sender, e);
        }
        /// <summary>
        /// -委托-
        /// 切换属性时改变参数对应内容显示的委托事件
        /// </summary>
        /// <param name="target">目标对象</param>
        /// <param name="e">事件参数</param>
        public delegate void AttribParmChangeHandler(object target, AttribParmChangeArgs e);

        /// <summary>
        /// -委托-
        /// 参数行中的右键按钮事件
        /// </summary>
        /// <param name="target">目标对象</param>
        /// <param name="pea">事件参数</param>
        public delegate void ParmEditorPromptClickHandler(object target, PromptClickEventArgs pea);

        /// <summary>
        /// -委托-
        /// 参数行控件焦点移除事件
        /// </summary>
        /// <param name="target">目标对象</param>
        /// <param name="e">事件参数</param>
        public delegate void ParmEditorLostFocusHandler(object target, EventArgs e);

        /// <summary>
        /// -委托-
        /// 门系列参数控件计算委托事件
        /// </summary>
        /// <param name="target">目标对象</param>
        /// <param name="e">事件参数</param>
        public delegate void GetPriceParm4WinCalHandler(object target, GetPriceParm4WinCalArgs e);

        private void OnPromptClick(object sender, PromptClickEventArgs e)
        {
            // Forwards the prompt click only if a handler is attached.
            if (ParmEditorPromptClickEvent != null)
                ParmEditorPromptClickEvent(sender, e);
        }
        private void OnParmLostFocus(object sender, EventArgs e)
        {
            // Forwards the lost-focus notification only if a handler is attached.
            if (ParmEditorLostFocusEvent != null)
                ParmEditorLostFocusEvent(sender, e);
        }
        private void OnGetPriceParm4WinCalEventHandler(object sender, GetPriceParm4WinCalArgs e)
        {
            // Forwards the window-calculation request only if a handler is attached.
            if (GetPriceParm4WinCalEvent != null)
                GetPriceParm4WinCalEvent(sender, e);
        }

        #endregion

        #region -- 初始化 -- 

        /// <summary>
        /// 构造函数 / Constructor
        /// </summary>
        /// <param name="_dvDoorParm">获得参数信息</param>
        /// <param name="_mdicEditor">窗体中所有的编辑框</param>
        /// <param name="_mdicCheckBox">窗体中所有的复选框</param>
        /// <param name="_EditPageStatus">用于复制使用的页面传输 _Edit或_Copy</param>
        /// <param name="_ParmLimitBillHeader">参数限制字段</param>
        public BillDoorParmEdit(
            TSAutoPanel _pnlGroupParm,
            System.Data.DataView _dvDoorParm,
            ParmLimitBillHelper _ParmLimitBillHeader,
            String _EditPageStatus,  //存储页面功能是新增还是复制_Copy or _Edit
            Dictionary<string, TSEditor> _mdicEditor, //在主页面中存储所有的编辑框到dic中，临时使用
            Dictionary<string, TSCheckBox> _mdicCheckBox)//在主页面中存储所有的复选框到dic中，临时使用
        {
            // These are plain reference assignments, so the panel, view and both dictionaries are
            // the caller's own objects, and later changes are visible on both sides.
            pnlGroupParm = _pnlGroupParm;
            dvDoorParm = _dvDoorParm;
            this._ParmLimitBillHeader = _ParmLimitBillHeader;
            EditPageStatus = _EditPageStatus;
            dicEditor = _mdicEditor;
            dicCheckBox = _mdicCheckBox;

            // When no panel is passed, a new one named pnlParmContainer is created; it is not
            // added to any parent here.
            if (pnlGroupParm == null)
            {
                pnlGroupParm = new TSAutoPanel();
                pnlGroupParm.Name = "pnlParmContainer";
            }

            //初始化参数信息
            InitParmKeyData();
        }


        /// <summary>
        /// 读取参数的复选、线条类型、属性类型及小数取值方式
        /// </summary>
        private void InitParmKeyData()
        {
            // Links the helper back to this instance before any lookup is built.
            _ParmLimitBillHeader.mBillDoorParmEdit = this;
            // All four lookups are recreated on each call, so running this again rebuilds them
            // from scratch instead of appending to them.
            mlstMultiSelectKey = new List<string>();
            mdicItemAttribKey = new Dictionary<string, string>();
            mlstLineTypeParmKey = new List<string>();
            mdicParmDigitsType = new Dictionary<string, int>();

            // Clearing RowFilter changes the caller's view as well. The loop below reads the
            // underlying table directly, so it covers every row whatever filter was set.
            dvDoorParm.RowFilter = "";
            DataTable dtSource = (DataTable) dvDoorParm.Table;

            //针对所使用的参数进行行赋值操作
            foreach (DataRow dr in dtSource.Rows)
            {
                // The same key format is used for all four lookups; for example, BOMDoorParmID 15
                // gives "DoorParm_15". A DBNull ID gives just "DoorParm_".
                string key = "DoorParm_" + dr["BOMDoorParmID"].ToString();

                //属性类型类型
                int iItemAttribRefType = 0;
                // A DBNull attribute type counts as 0, which means no attribute mapping is
                // recorded for this row.
                if (dr["ItemAttribRefType"] != DBNull.Value)
                {
                    iItemAttribRefType = Convert.ToInt32(dr["ItemAttribRefType"]);
                }
                //是否允许多选
                bool bAllowMultiSelect = dr["AllowMultiSelect"] != DBNull.Value ? Convert.ToBoolean(dr["AllowMultiSelect"]) : false;

                //线条类型为0或null时均视为非控制参数，即1为控制，2为线条类型
                int DoorParmUseType = 0;
                // DBNull counts as 0; per the comment above, 1 means a control parameter and 2
                // means a line type, and only 2 is acted on below.
                if (dr["DoorParmUseType"] != DBNull.Value)
                {
                    DoorParmUseType = Convert.ToInt32(dr["DoorParmUseType"]);
                }

                // The Contains check means duplicate IDs are listed only once.
                if (DoorParmUseType == 2 && !mlstLineTypeParmKey.Contains(key))
                {
                    mlstLineTypeParmKey.Add(key);
                }

                // Only positive types are mapped; for example, ItemAttribRefType 3 gives
                // "ItemAttrib3". If a key repeats, the first mapping is kept.
                if (iItemAttribRefType > 0 && !mdicItemAttribKey.ContainsKey(key))
                {
                    mdicItemAttribKey.Add(key, "ItemAttrib" + iItemAttribRefType.ToString());
                }
                //获得参数小数点取值方式
                int iDigitsType = 0;
                if (dr["ParmDigitsType"] != DBNull.Value)
                {
                    iDigitsType = Convert.ToInt32(dr["ParmDigitsType"]);
                }
                // A digits type of 0 or DBNull is not stored; if a key repeats, the first row's
                // value wins.
                if (iDigitsType > 0 && !mdicParmDigitsType.ContainsKey(key))
                {
                    mdicParmDigitsType.Add(key, iDigitsType);
                }

                // A DBNull AllowMultiSelect was already read as false above, so such rows never
                // get here.
                if (bAllowMultiSelect && !mlstMultiSelectKey.Contains(key))//如果遇到可复选的参数时，将key值保存到list中
                {
                    mlstMultiSelectKey.Add(key);
                }
            }
        }
        #endregion
    }
}
