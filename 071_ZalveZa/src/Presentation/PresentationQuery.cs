/*
 * Holds the state of a query presentation and the events through which a page takes part in each
 * stage of a query. The fields cover several concerns: the business object and request table, the
 * criteria and result adapters, request numbering, paging counters, and per-query and second-level
 * caches. The events cover title setting, opening the filter, the filter being ready, opening and
 * binding the result, creating and showing an edit page, printing, threaded queries and page
 * counts. Dispose releases nothing, so there is no cleanup order to keep.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.CommonClient;
using ZalveZa.Constants;
using ZalveZa.DBTool;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Util;
using ZalveZa.UIBase;
using ZalveZa;
using ZalveZa.Helper.UI;
using ZalveZa.IClient;
using static ZalveZa.Helper.WinFunction;
using ZalveZa.Report;
using ZalveZa.UIControl;
using ZalveZa.Plugin;
using ZalveZa.Helper.Pub;
namespace ZalveZa.Presentation
{
    public partial class PresentationQuery
    {
        #region 类属性

        /// <summary>
        /// Starts at zero, so no timeout is set for cached query results until something assigns
        /// one.
        /// </summary>
        private int _QueryResultCacheTimeout = 0;

        private StringDict _FilterFieldScale = null;//保存不同用户输入框的小数位设置

        /// <summary>
        /// Null until a business object is assigned to this presentation.
        /// </summary>
        private ERPBizObjBase _obj = null;
        // 综合查询状态下:不要修改request的值,
        private DataTable _request = null;
        private string _AppName = null;
        private string _AppKey = null;
        private string _realAppName = null;
        private string _realAppKey = null;
        private bool _ShowHelpButton = true;
         /// <summary>
         /// Zero until the first request is numbered.
         /// </summary>
         private int _lastRequestID = 0;
        private bool _enableLocalCache = false;
        private string _KeyFieldName = null;
        private string _KeyFieldName4DataSource = null; //数据源的主键名
        private string _RealKeyFieldName = null;
        private QueryMethodParms mvarQueryMethodParms = null;
        private bool _DefaultSortMode = false;
        private int _DefaultSelectedCount = 0;
        private bool _EnableUserGridView = false;
        /// <summary>
        /// Null until a paged retrieve object is assigned.
        /// </summary>
        private TSDataPageRetrieve dwpRD = null;
        private bool m_isQueryAll = false;
        private bool m_HadRequestQueryStatistics = false;
        private bool m_isNeedMapFiledName = false;//是否需要将查询命令字段转换为数据字典字段,如查询汇总不需要字段转换
        /// <summary>
        /// Counted apart from _lastRequestID, so a query-all request has its own number, starting
        /// at zero.
        /// </summary>
        private int m_RequestID4QueryAll = 0;
        private bool _IsQuering = false;
        private bool m_bReadOneRow = false;
        private int m_BatchRowCount = 0;        //每批次最多显示数据量
        private int  m_iCountDataRetrieved = 0;
        /// <summary>
        /// Nullable, so null can mean that no row index has been recorded yet. Zero could not mean
        /// this, because zero is a valid index.
        /// </summary>
        private System.Nullable<int> m_iLastRowIndex = null;
        private int m_iCountActualRetrieve = 0;//实际一共检索到的数据条数
        private DataRow m_CurrentRow = null;
        private IAdapterButton _DebugButtonAdapter = null;
        IAdapterCriteria _Criteria = null;
        IAdapterResult _Result = null;
        IPageCriteria _ResultFilterPage = null;
        PresentationEdit _PresentationEdit = null;
        IPageApp _app = null;
        PluginQuery _PluginQuery = null;
        private c.u m_QueryHelper = null;
        /// <summary>
        /// Internal, so other types in the same assembly can read and set it. It starts false.
        /// </summary>
        internal bool m_IsNotFindRight = false;          //已经没有用户权限
        internal bool m_HasFilterCondition = false;      //有过滤条件       
        private bool m_HadRequestQueryCount = false;//是否已经请求记录总数
        /// <summary>
        /// Static, so one value is shared by every PresentationQuery in the process. Setting it for
        /// one page changes it for all pages.
        /// </summary>
        public static bool _IsPromptSaveBeforePrint = false; //标记是否可以打印是否要提醒要求先保存!由配置项控制默认False!在Print的Method中使用!
        /// <summary>
        /// Public and nullable. Null means no business object id has been set for continuous
        /// printing.
        /// </summary>
        public System.Nullable<int> miBizObjID4PrintContinuously = null;
        protected bool mbReadSucessRows = false;
        //二级缓存
        private Dictionary<string, DataTable> m_SecondCacheResult = new Dictionary<string, DataTable>();
        /// <summary>
        /// Each of the three string-keyed second-level cache dictionaries is created along with the
        /// instance and starts empty. A lookup on them never meets a null dictionary.
        /// </summary>
        private Dictionary<string, bool> m_dicSecondDataPermission = new Dictionary<string, bool>();//客户缓存权限日志
        private Dictionary<string, string> m_DicSecondCacheSESSIONID = new Dictionary<string, string>();
        //查询数据缓存
        private bool m_Cacheable = false;               
        private string  m_strCacheName = null;
        private UICriteriaOnLoadArgs m_CriteriaOnLoadArgs = null;
        private Dictionary<GroupFieldType, int> m_dictionaryGroupField = null;
        /// <summary>
        /// Starts as an empty string rather than null, unlike m_strSort on the next line, which
        /// starts null.
        /// </summary>
        private string m_strRestriction = "";
        private string m_strSort = null;
        private bool m_bDelFields = false;
        private UIResultConfigSeries mUIResultConfigSeries = null;
        private QueryResultInfo mQueryResultInfo = null;
        private DataView mrddvByUserSort = null;
        private int m_iTotalCount;  //符合本次检索条件的数据行数，用于决定是否显示翻页按钮
        private int m_iPageSize = 100;          //每页显示多少行
        private int m_iOnPageCount;  //当前页顾客实际可见行数
        /// <summary>
        /// Starts at the same value as m_iPageSize above. The two limits are separate fields and
        /// can be changed independently.
        /// </summary>
        private int m_iMaxPageCount = 100;		//本次查询产生的最大页数
        private int m_CurrentPageIndex = 0;		//当前页码
               

        #endregion
        #region 类事件
        //---------------- 类事件 -----------------        
        #region OnUISetPageTitle
        /// <summary>
        /// 标题设置事件当前框Title标签首部显示的文案
        /// </summary>
        public event UISetPageTitleEventHandler UISetPageTitle;

       
        #endregion

        #region OnOpenButton
        
        /// <summary>
        /// Like every event here, this is null until a page attaches a handler, because a C# event
        /// with no subscribers holds no delegate.
        /// </summary>
        public event UIOpenButtonEventHandler UIOpenButton;
        #endregion

        #region OnOpenFilter
        /// <summary>
        ///  用于在TS.Win.UI.PageCriteria (查询条件框)即将_Visible=true 被显示之前，即为UISetPage依上下文环境设定用户输入界面内容
        /// </summary>
        public event UIOpenFilterEventHandler UIOpenFilter;
        #endregion

        #region OnFilterReady
        /// <summary>
        ///当查询条件框：用户输入界面完成之后，进行相应的处理工作
        /// </summary>
        public event UIFilterReadyEventHandler UIFilterReady;
        #endregion
        #region OnOpenResult
        /// <summary>
        ///  点击按钮查询按钮后，根据过滤条件查询出符合条件的结果记录集
        /// 　或者结果记录：指 标签 结果查询结果集、表单 左右2边的结果集、视图 左边的查询结果集
        /// </summary>
        public event UIOpenResultEventHandler UIOpenResult;
        #endregion
        #region OnResultBinded
        /// <summary>
        /// Declared as a plain EventHandler, so handlers receive only the sender and EventArgs and
        /// get no result data through the arguments.
        /// </summary>
        public event System.EventHandler UIResultBinded;

        #endregion
        #region OnAppReady
        /// <summary>
        /// ZalveZa.UI.PageApp对象打开后，就触发本事件，并且在本事件处理过程中输入执行通用数据查询一行的方法，之后再张显查询条件框和结果框界面
        /// </summary>
        public event UIReadyEventHandler UIReady;
        #endregion
        #region OnCreateEdit
        /// <summary>
        /// 在进入新增，编辑，复制，发布，审核，放弃审核，复核，作废，引用，扩展等操作之前触发这个事件，
        /// 调用TS.Win.UI.PageEdit来处理用户操作，实现数据的后续
        /// </summary>
        public event UIOpenEditEventHandler UICreateEdit;
        #endregion
        #region OnShowEdit
        /// <summary>
        /// 无论是新启TS.Win.UI.PageEdit，还是由内部调用方法SetActionTypeEx来切换操状态码的操作后，都触发本事件
        /// 由子类来实现此方法，实现修改PageEdit的布局与数据的相应
        /// </summary>
        public event UIShowEditEventHandler UIShowEdit;//用户进入编辑界面前二次处理界面的触发事件
        #endregion
        #region OnGlosaryEnter
        /// <summary>
        /// Also a plain EventHandler, so handlers get no print-specific arguments.
        /// </summary>
        public event EventHandler UIPrintButtonEnter;
        #endregion
        #region OnShowSubClassInIssueEvent
        public event PromptReturnEventHandler UIPromptInputValue;
        #endregion
        #region OnQueryPartlyShowMsg
        public event UIQueryPartlyShowMsgEventHandler UIQueryPartlyShowMsg;
        #endregion
        #region OnUIPrintContinuouslyMsg
        public event UIPrintContinuouslyMsgEventHandler UIPrintContinuouslyMsg;
        #endregion
        #region OnKeyResult
        /// <summary>
        /// Uses the Windows Forms KeyEventHandler, so handlers receive KeyEventArgs with the key
        /// code and modifiers of the keystroke.
        /// </summary>
        public event System.Windows.Forms.KeyEventHandler UIKeyResult;
        #endregion
        #region OnQueryInThread
        public event QueryInThreadEventHandler UIQueryInThread;
        #endregion
        #region OnNeedDataPermission
        public event UINeedDataPermissionEventHandler UINeedDataPermission;
        #endregion
        #region 异步消息
        public event UIPerformActionShowMsgEventHandler UIPerformActionShowMsg;
        #endregion
        #region UISetPageCount
        /// <summary>
        /// The last of the events. Like the others, it carries its data through its own handler
        /// delegate type.
        /// </summary>
        public event UISetPageCountEventHandler UISetPageCount;
        #endregion
        #endregion
    
        /// <summary>
        /// Called by a page that disposes its query presentation itself (RP's other-payment list); the
        /// presentation holds nothing that needs releasing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
