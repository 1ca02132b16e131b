/*
 * Declares the per-instance state and the events of the edit presentation, with no logic beyond
 * two pass-through properties. The other parts of this partial class read and write these fields,
 * so they act as state shared across those parts. The two public static fields are the exception:
 * they belong to the type and are shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.Common;
using ZalveZa.Constants;
using ZalveZa.Consts;
using ZalveZa.ConfigData;
using ZalveZa.ConfigData.General;
using ZalveZa.ConfigData.UIApp;
using ZalveZa.ConfigData.UIModel;
using ZalveZa.ExceptionHandling;
using ZalveZa.IAdapter;
using ZalveZa.Plugin;
using ZalveZa.Plugin.Contract;
using ZalveZa.PERef;
using ZalveZa.PNComponent;
using ZalveZa.ReportPreview;
using ZalveZa.UIBase;
using ZalveZa.UIBase.Command;
using ZalveZa.UIBase.DragServices;
using ZalveZa.UIBase.Reference;
using ZalveZa.UIControl;
using ZalveZa.UIData;
using CYSAREX.PublicInterface;
using System.Xml.Serialization;
namespace ZalveZa.Presentation
{
    public partial class PresentationEdit
    {
        #region 变理

        private StringDict _Caption;

        /// <summary>
        /// Being readonly, this reference can be assigned only in a field initializer or a
        /// constructor. The object it points to can still change.
        /// </summary>
        private readonly ERPBizObjBase _BizObject;

        //表达父子关系表名:B_User
        private string _MyTable;

        //表达界面关联关系的划分:author
        private string _MyType;

        //权限信息
        private string[] _MyOperations;

        //允许的最多行数
        private int _MyMaxRows;

        //Parent, 显示时连接用的,与关联关系一起形成子界面的过滤条件
        private string _MyParent;

        //Parent的类型，是用authorid还是authoridafter
        private bool _MyParentType;

        //Cancel时由PromptDialog返回,编辑中的表
        private long _myDataID;

        //返回前一个编辑中的表
        private long _myDataIDAfter;

        private bool _allowModified;

        private int _clickedCount;//按钮单击数

        /// <summary>
        /// A nullable count: null means no count has been set, and null is also the default for
        /// this type.
        /// </summary>
        private int? _endButtonCount = null;//隐藏页必须被点击的按钮数

        /// <summary>
        /// Declared as an int rather than a bool, so it can hold more than two states.
        /// </summary>
        private int _loadingChildData;//正在加载子表数据

        private ZalveZa.IAdapter.IAdapterButton _AdapterButton;

        private ZalveZa.IAdapter.IAdapterField _AdapterField;

        /// <summary>
        /// Public and static, so a single value is shared by every instance and any code can change
        /// it. It starts as true.
        /// </summary>
        public static bool _IsPromptSaveBeforePrint = true;//是否打印前提示保存

        /// <summary>
        /// Static and public, so a message stored here is seen by every instance until something
        /// overwrites it. It starts empty.
        /// </summary>
        public static string _LockErrorMsg="";            //解锁时报错处理

        #endregion
        #region 新加，表示UI的内容
        /// <summary>
        /// 界面退出事件
        /// </summary>
        public event EventHandler UIClose;

        /// <summary>
        /// 设置页面标题事件
        /// </summary>
        public event UISetPageTitleEventHandler UISetPageTitle;

        /// <summary>
        /// 子窗体打开事件
        /// </summary>
        public event UIOpenChildEventHandler UIOpenChild;

        /// <summary>
        /// 打开界面事件
        /// </summary>
        public event UIOpenButtonEventHandler UIOpenButton;

        /// <summary>
        /// 打开字段参照事件
        /// </summary>
        public event UIOpenFieldEventHandler UIOpenField;

        /// <summary>
        /// 界面加载完成事件
        /// </summary>
        public event UIReadyEventHandler UIReady;

        /// <summary>
        /// 数据脏事件
        /// </summary>
        public event EventHandler DataDirty;

        /// <summary>
        /// 快捷事件
        /// </summary>
        public event KeyEventHandler ShortcutEvent;

        /// <summary>
        /// 提示回传事件
        /// </summary>
        public event PromptReturnEventHandler UIPromptReturn;

        /// <summary>
        /// 需要数据权限事件
        /// </summary>
        public event UINeedDataPermissionEventHandler UINeedDataPermission;

        /// <summary>
        /// 子界面已增加事件
        /// </summary>

        #endregion

        #region 变量、委托、事件
        protected DataTable _AddableSameLevelDT;

        /// <summary>
        /// Protected fields like this one are also reachable from derived classes, not only from
        /// the other parts of this partial class.
        /// </summary>
        protected DataView _AddableSameLevelDV;

        protected string _SchemeNameInplantAddable;

        /// <summary>
        /// Only the type is given here; this part never assigns the field, so it stays null until
        /// other code sets it.
        /// </summary>
        private PluginEdit _Plugin;




        /// <summary>
        /// 单据按钮对象(key:按钮ID；value:DataView)
        /// </summary>
        private Dictionary<int, DataView> _BillButtonDVs;

        ///<summary>
        ///单据分界面字段对象(key:分界面ID；value:DataView)：
        ///</summary> 
        private Dictionary<int, DataView> _UIBillFieldDVs;

        /// <summary>
        /// 单据页签对象(key:分界面ID；value:DataView)
        /// </summary>
        private Dictionary<int, DataView> _BillPageTabDVs;

        /// <summary>
        /// 单据自动计算字段对象（key:分界面ID；value:DataView）
        /// </summary>
        private Dictionary<int, DataView> _BillCalFieldDVs;

        /// <summary>
        /// 界面查询配置Id
        /// </summary>
        private int _UIResultConfigId;

        /// <summary>
        /// 当前查询配置标题
        /// </summary>
        private int _CurrResultConfigTitleId;

        /// <summary>
        /// 当前查询结果配置显示列信息
        /// </summary>
        private int _CurrResultConfigColumnAreaId;

        /// <summary>
        /// 当前查询条件配置区域
        /// </summary>
        private int _CurrResultConfigConditionAreaId;

        /// <summary>
        /// 当前界面查询配置
        /// </summary>
        private List<PresentationQuery> _Queries;

        /// <summary>
        /// 每次进该界面时是否需要获取最新的界面查询配置信息
        /// </summary>
        private bool _IsResetUIResultConfig;

        /// <summary>
        /// 回车模式
        /// </summary>
        private int _EnterMode;

        /// <summary>
        /// 按字段回车
        /// </summary>
        private int _EnterModeByField;

        /// <summary>
        /// 按列回车
        /// </summary>
        private int _EnterModeByColumn;

        /// <summary>
        /// 当前查询状态（1=待查询，2=查询中，3=已查询）
        /// </summary>
        private byte _CurrentSearchState;

        /// <summary>
        /// 每次点击查询按钮查询全部数据
        /// </summary>
        private bool _IsSearchAllOnClick;

        /// <summary>
        /// 默认加载界面自动查询
        /// </summary>
        private bool _IsLoadSearching;

        /// <summary>
        /// 界面查询配置
        /// </summary>
        private UIResultConfigSeries _UIResultConfigSeries;

        /// <summary>
        /// 存储界面每个查询参数Query对应的查询DataView
        /// </summary>
        private Dictionary<PresentationQuery, QueryResultInfo> _QueryAllDataDict;

        /// <summary>
        /// Backing field for MyCurrentRow. It starts at 0 like any int field.
        /// </summary>
        private int myCurrentRow;
        /// <summary> 
        /// 当前数据索引
        /// </summary>
        public int MyCurrentRow
        {
            // Returns the stored index unchanged; nothing here compares it with MyRecordCount.
            get
            {
                return myCurrentRow;
            }
            // Stores any int as given, including negative values or values past MyRecordCount.
            // Callers must keep the index within range themselves.
            set
            {
                myCurrentRow = value;
            }
        }

        /// <summary>
        /// Backing field for MyRecordCount. It starts at 0 and is not derived from any DataView
        /// here.
        /// </summary>
        private int myRecordCount;
        /// <summary>
        /// 记录数
        /// </summary>
        public int MyRecordCount
        {
            get
            {
                return myRecordCount;
            }
            // Stores the value with no check. If the count drops, for example from 5 to 2,
            // MyCurrentRow is not adjusted and can still hold 4.
            set
            {
                myRecordCount = value ;
            }
        }

        #endregion 变量、委托、事件
    }
}
