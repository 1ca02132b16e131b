/*
 * Defines the argument objects that the query and criteria presentation code hands to event
 * handlers and plug-in delegates, together with the data each handler works on. Most are two-way:
 * the raiser fills the constructor values, a handler reads the get-only context and writes its
 * answer into the settable properties, and the raiser reads those back after the call. Every value
 * lives in a private field or public field set by a constructor or setter, and no setter validates
 * or copies what it receives. Several classes add second names that read and write the same
 * backing field, so a value written under either name is seen under both. The three delegates take
 * these argument objects, so a plug-in receives the same instance the page fills.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.UIControl;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// 获取查询条件配置信息数据路事件的EventArgs
    /// </summary>
    public class GetCriteriaConfigDataArgs
    {
        /// <summary>
        /// Starts null and stays null unless a handler assigns a table, so the raiser must treat
        /// null as "no configuration supplied".
        /// </summary>
        private DataTable _daCriteriaConfigData;
        /// <summary>
        /// 存放查询条件配置信息数据表
        /// </summary>
        public DataTable CriteriaConfigData
        {
            get
            {
                return _daCriteriaConfigData;
            }
            set
            {
                _daCriteriaConfigData = value;
            }
        }

        public GetCriteriaConfigDataArgs()
        {
            // Setting null here gives the same value as the field's default; a caller that reads
            // CriteriaConfigData after the event with no handler attached gets null.
            _daCriteriaConfigData = null;
        }
    }

    /// <summary>
    /// 组分隔线单击事件的事件参数
    /// </summary>
    public class FieldGroupClickEventArgs
    {
        /// <summary>
        /// The -1 initializer never shows, because the only constructor always overwrites it with
        /// the groupIndex argument.
        /// </summary>
        private int _iGroupIndex = -1;
        private TSSepLine _ssGroupSepLine;
        private bool _bIsExpanded;
        /// <summary>
        /// Holds the caller's list reference, not a copy: a handler that adds or removes controls
        /// through GroupControls changes the list the raiser still holds.
        /// </summary>
        private List<Control> _lstGroupControls;

        /// <summary>
        /// 获取组索引。
        /// </summary>
        public int GroupIndex
        {
            get
            {
                return _iGroupIndex;
            }
        }

        /// <summary>
        /// 获取组分隔线。
        /// </summary>
        public TSSepLine GroupSepLine
        {
            get
            {
                return _ssGroupSepLine;
            }
        }

        /// <summary>
        /// 获取组是否已展开。
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return _bIsExpanded;
            }
        }

        /// <summary>
        /// 获取组内的控件列表。
        /// </summary>
        public List<Control> GroupControls
        {
            get
            {
                return _lstGroupControls;
            }
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public FieldGroupClickEventArgs(int groupIndex, TSSepLine groupSepLine, bool isExpanded, List<Control> groupControls)
        {
            // All four values are set only here and exposed get-only, so a handler can read the
            // group's state but cannot report a new expanded state through this object.
            _iGroupIndex = groupIndex;
            _ssGroupSepLine = groupSepLine;
            _bIsExpanded = isExpanded;
            _lstGroupControls = groupControls;
        }
    }

    /// <summary>
    /// 获得汇总字段事件的EventArgs
    /// </summary>
    public class GetOverviewFieldsEventArgs
    {
        /// <summary>
        /// Get-only, but the DataTable is the raiser's own instance, so changes to its columns or
        /// rows reach the caller.
        /// </summary>
        private DataTable _dtSchema;
        /// <summary>
        /// 获取查询结果集的数据架构
        /// </summary>
        public DataTable SchemaDataTable
        {
            get
            {
                return _dtSchema;
            }
        }

        /// <summary>
        /// Like the schema, the list itself can be changed through NeedSumFields even though the
        /// property has no setter.
        /// </summary>
        private List<string> _lstNeedSumFields;
        /// <summary>
        /// 获取配置的需要合计的字段
        /// </summary>
        public List<string> NeedSumFields
        {
            get
            {
                return _lstNeedSumFields;
            }
        }

        /// <summary>
        /// The empty-string initializer is overwritten by the constructor, so passing null leaves
        /// OverviewFields null rather than "".
        /// </summary>
        private string _strOverviewFields = "";
        /// <summary>
        /// 获取或设置获得的汇总字段
        /// </summary>
        public string OverviewFields
        {
            get
            {
                return _strOverviewFields;
            }
            set
            {
                _strOverviewFields = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dtSchema">DataTable 类型。查询结果集的数据架构。</param>
        /// <param name="lstNeedSumFields">List 类型。需要合计的字段。</param>
        /// <param name="strOverviewFields">字符串类型。汇总字段。</param>
        public GetOverviewFieldsEventArgs(DataTable dtSchema, List<string> lstNeedSumFields, string strOverviewFields)
        {
            _dtSchema = dtSchema;
            _lstNeedSumFields = lstNeedSumFields;
            // OverviewFields is the only value a handler is expected to write back; the raiser
            // reads it after the event to get the chosen overview fields.
            _strOverviewFields = strOverviewFields;
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public DataTable DataTable { get { return this.SchemaDataTable; } }
        /// <summary>
        /// NeedQueryFields and SelectFields both forward to OverviewFields, so all three names
        /// share one string: after SelectFields = "A,B", OverviewFields and NeedQueryFields both
        /// return "A,B", and the last write under any name wins.
        /// </summary>
        public string NeedQueryFields { get { return this.OverviewFields; } set { this.OverviewFields = value; } }
        public string SelectFields { get { return this.OverviewFields; } set { this.OverviewFields = value; } }
    }

    /// <summary>
    /// 在需要获取某行数据的主键的值时，使用的事件参数。
    /// </summary>
    public class GetPKeyValueEventArgs
    {
        /// <summary>
        /// The row is exposed get-only, so a handler derives the key from it and reports the result
        /// through PKeyValue.
        /// </summary>
        private DataRow _drRecord;
        /// <summary>
        /// 获取当前行的数据。
        /// </summary>
        public DataRow DataRecord
        {
            get
            {
                return _drRecord;
            }
        }

        /// <summary>
        /// Starts from the constructor's value, so a handler that does nothing leaves the caller's
        /// original key value in place.
        /// </summary>
        private string _strPKeyValue;
        /// <summary>
        /// 获取或设置主键的值。
        /// </summary>
        public string PKeyValue
        {
            get
            {
                return _strPKeyValue;
            }
            set
            {
                _strPKeyValue = value;
            }
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public GetPKeyValueEventArgs(DataRow drRecord, string strPKeyValue)
        {
            _drRecord = drRecord;
            // A null strPKeyValue is stored as is; no default replaces it.
            _strPKeyValue = strPKeyValue;
        }
    }

    /// <summary>
    /// 获取连续打印功能所需的业务对象编号的事件所需的事件参数
    /// </summary>
    public class GetPrintContinuouslyBizObjIDArgs
    {
        /// <summary>
        /// The -1 initializer is always replaced by the constructor's argument, so BizObjID only
        /// returns -1 if the caller passed -1 or a handler set it.
        /// </summary>
        private int _iBizObjID = -1;
        /// <summary>
        /// 获取或设置业务对象编号
        /// </summary>
        public int BizObjID
        {
            get
            {
                return _iBizObjID;
            }
            set
            {
                _iBizObjID = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public GetPrintContinuouslyBizObjIDArgs(int iBizObjID)
        {
            _iBizObjID = iBizObjID;
        }
    }

    /// <summary>
    /// 查询前需要获取选择的查询及对应的存储过程类型
    /// </summary>
    public class GetQuerySelectOrSPTypeEventArgs
    {
        /// <summary>
        /// Get-only, fixed by the constructor, so a handler can branch on it but cannot switch
        /// between stored procedure and view through this object.
        /// </summary>
        private bool _bQueryBySP;
        /// <summary>
        /// 获取是使用存储过程还是视图。
        /// </summary>
        public bool QueryBySP
        {
            get
            {
                return _bQueryBySP;
            }
        }

        /// <summary>
        /// Settable so a handler can choose the stored procedure type; the raiser sees the
        /// constructor value if no handler changes it.
        /// </summary>
        private int _iSPType;
        /// <summary>
        /// 获取或设置存储过程类型
        /// </summary>
        public int SPType
        {
            get
            {
                return _iSPType;
            }
            set
            {
                _iSPType = value;
            }
        }

        /// <summary>
        /// Settable alongside SPType; the two ints are stored independently and nothing here checks
        /// that they agree.
        /// </summary>
        private int _iSelectType;
        /// <summary>
        /// 获取或设置选择项类型
        /// </summary>
        public int SelectType
        {
            get
            {
                return _iSelectType;
            }
            set
            {
                _iSelectType = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public GetQuerySelectOrSPTypeEventArgs(bool bQueryBySP, int spType, int selectType)
        {
            _bQueryBySP = bQueryBySP;
            _iSPType = spType;
            _iSelectType = selectType;
        }
    }

    /// <summary>
    /// 获取当前选择的活动查询的事件的事件参数。
    /// </summary>
    public class GetRecordSelectTypeEventArgs
    {
        /// <summary>
        /// The raiser supplies the current value; a handler may overwrite it, and the raiser reads
        /// SelectType back afterwards.
        /// </summary>
        private int _iSelectType;
        /// <summary>
        /// 获取或设置活动记录集的ID值。
        /// </summary>
        public int SelectType
        {
            get
            {
                return _iSelectType;
            }
            set
            {
                _iSelectType = value;
            }
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="selectType">要查询的记录集的编号。</param>
        public GetRecordSelectTypeEventArgs(int selectType)
        {
            // The stored number passes through unchanged; no range is enforced here.
            _iSelectType = selectType;
        }
    }

    /// <summary>
    /// 获取卡片配置的事件的EventArgs类型
    /// </summary>
    public class GetResultConfigDataArgs
    {
        /// <summary>
        /// Null until a handler assigns a table, the same pattern as GetCriteriaConfigDataArgs.
        /// </summary>
        private DataTable _daResultConfigData;
        /// <summary>
        /// 存放卡片配置的数据表
        /// </summary>
        public DataTable ResultConfigData
        {
            get
            {
                return _daResultConfigData;
            }
            set
            {
                _daResultConfigData = value;
            }
        }

        public GetResultConfigDataArgs()
        {
            // Assigns the field's default explicitly; null after the event means no handler
            // supplied card configuration.
            _daResultConfigData = null;
        }
    }

    /// <summary>
    /// 对查询结果进行界面显示前的处理的事件所需的EventArgs
    /// </summary>
    public class HandleQueryResultEventArgs
    {
        /// <summary>
        /// Settable, so a handler can replace the whole result view, for example with a filtered or
        /// re-sorted one, and the raiser displays whatever view is here afterwards.
        /// </summary>
        private DataView _dvResult;
        /// <summary>
        /// 获取或设置查询结果
        /// </summary>
        public DataView ResultData
        {
            get
            {
                return _dvResult;
            }
            set
            {
                _dvResult = value;
            }
        }

        /// <summary>
        /// Held separately from ResultData; either view can be replaced without affecting the other
        /// field.
        /// </summary>
        private DataView _dvSPOut;
        /// <summary>
        /// 获取或设置存储过程输出的数据
        /// </summary>
        public DataView SPOutData
        {
            get
            {
                return _dvSPOut;
            }
            set
            {
                _dvSPOut = value;
            }
        }

        /// <summary>
        /// The setter stores any int unchecked, so a handler can move to another page and range
        /// rules belong to the code that reads ToPageIndex.
        /// </summary>
        private int _iToPageIndex;
        /// <summary>
        /// 获取或设置要显示的当前页码
        /// </summary>
        public int ToPageIndex
        {
            get
            {
                return _iToPageIndex;
            }
            set
            {
                _iToPageIndex = value;
            }
        }

        /// <summary>
        /// Stored unchecked like ToPageIndex; zero or negative values pass through as given.
        /// </summary>
        private int _iPageTotalCount;
        /// <summary>
        /// 获取或设置分页后的总笔数
        /// </summary>
        public int PageTotalCount
        {
            get
            {
                return _iPageTotalCount;
            }
            set
            {
                _iPageTotalCount = value;
            }
        }

        /// <summary>
        /// Get-only reference to the caller's list, so a handler can add or remove columns in the
        /// list but not replace it.
        /// </summary>
        private List<DataColumn> _lstAggregateAddColumns;
        /// <summary>
        /// 获取需要显示到卡片上的汇总字段
        /// </summary>
        public List<DataColumn> AggregateAddColumns
        {
            get
            {
                return _lstAggregateAddColumns;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public HandleQueryResultEventArgs(DataView dvResult, DataView dvSPOut, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            _dvResult = dvResult;
            _dvSPOut = dvSPOut;
            _iToPageIndex = iToPageIndex;
            _iPageTotalCount = iPageTotalCount;
            _lstAggregateAddColumns = lstAggregateAddColumns;
        }
    }

    /// <summary>The page's own handling that a plug-in may run or replace.</summary>
    public delegate void DisplaySelectedProjectCriteriaMethod(DisplaySelectedProjectCriteriaEventArgs e);

    /// <summary>
    /// 窗体在显示已选中的方案时触发的事件的需要的参数。
    /// </summary>
    public class DisplaySelectedProjectCriteriaEventArgs
    {
        /// <summary>
        /// Every field in this class is set once by the constructor and exposed get-only, so
        /// handlers only read the project being displayed.
        /// </summary>
        private string _strCriteriaProject;
        /// <summary>
        /// 获取方案名称。
        /// </summary>
        public string CriteriaProject
        {
            get
            {
                return _strCriteriaProject;
            }
        }
        
        private DataView _dvProject;
        /// <summary>
        /// 获取方案数据。
        /// </summary>
        public DataView ProjectData
        {
            get
            {
                return _dvProject;
            }
        }

        private DataView _dvField;
        /// <summary>
        /// 获取方案查询条件字段的数据。
        /// </summary>
        public DataView ProjectFieldData
        {
            get
            {
                return _dvField;
            }
        }

        /// <summary>
        /// Kept apart from ProjectData and ProjectFieldData; each view is stored as the raiser
        /// passed it.
        /// </summary>
        private DataView _dvGrid;
        /// <summary>
        /// 获取方案查询条件表格的数据。
        /// </summary>
        public DataView ProjectGridData
        {
            get
            {
                return _dvGrid;
            }
        }

        private DataView _dvCSTResult;
        /// <summary>
        /// 获取方案查询结果的数据。
        /// </summary>
        public DataView CSTResultData
        {
            get
            {
                return _dvCSTResult;
            }
        }

        private string _strDefaultOrderBy;
        /// <summary>
        /// 获取执行查询时默认的排序方式。
        /// </summary>
        public string DefaultOrderBy
        {
            get
            {
                return _strDefaultOrderBy;
            }
        }

        /// <summary>
        /// Records which kind of display raised the event, as a value of AdapterCriteriaProject's
        /// enumeration, so one handler can react differently per trigger.
        /// </summary>
        private AdapterCriteriaProject.enDisplayCriteriaProjectEvent _enumDisplayEvent;
        /// <summary>
        /// 获取触发该事件类型。
        /// </summary>
        public AdapterCriteriaProject.enDisplayCriteriaProjectEvent DisplayEvent
        {
            get
            {
                return _enumDisplayEvent;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DisplaySelectedProjectCriteriaEventArgs(string strCriteriaProject, DataView dvProject, DataView dvField, DataView dvGrid, DataView dvCSTResult,
                string strDefaultOrderBy, AdapterCriteriaProject.enDisplayCriteriaProjectEvent displayEvent)
        {
            // The constructor's argument order differs from the alias names below, so a caller
            // must pass the grid view fourth and the result view fifth.
            _strCriteriaProject = strCriteriaProject;
            _dvProject = dvProject;
            _dvField = dvField;
            _dvGrid = dvGrid;
            _dvCSTResult = dvCSTResult;
            _strDefaultOrderBy = strDefaultOrderBy;
            _enumDisplayEvent = displayEvent;
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public string CriteriaProjectName { get { return this.CriteriaProject; } }
        /// <summary>
        /// CriteriaCases returns the grid view, not the project view; ProjectData itself has no
        /// second name in this class.
        /// </summary>
        public DataView CriteriaCases { get { return this.ProjectGridData; } }
        public DataView CriteriaFields { get { return this.ProjectFieldData; } }
        public DataView ResultFields { get { return this.CSTResultData; } }
        public string OrderBy { get { return this.DefaultOrderBy; } }
        public AdapterCriteriaProject.enDisplayCriteriaProjectEvent TypeOfEvent { get { return this.DisplayEvent; } }
    }

    /// <summary>The page's own handling that a plug-in may run or replace.</summary>
    public delegate void GetCriteriaProjectData4SaveMethod(GetCriteriaProjectData4SaveEventArgs e);

    /// <summary>
    /// 对方案执行保存时需要获取的相关参数。
    /// </summary>
    public class GetCriteriaProjectData4SaveEventArgs
    {
        /// <summary>
        /// The project name and the three local tables come from the constructor and are get-only;
        /// the three tables further down start null and are meant to be filled by a handler.
        /// </summary>
        private string _strCriteriaProject;
        /// <summary>
        /// 获取要保存的方案名。
        /// </summary>
        public string CriteriaProject
        {
            get
            {
                return _strCriteriaProject;
            }
        }

        private DataTable _dtCSTProjectLocal;
        /// <summary>
        /// 获取方案信息。
        /// </summary>
        public DataTable CSTProjectLocalData
        {
            get
            {
                return _dtCSTProjectLocal;
            }
        }

        private DataTable _dtCSTCriteriaLocal;
        /// <summary>
        /// 获取查询条件方案信息。
        /// </summary>
        public DataTable CSTCriteriaLocalData
        {
            get
            {
                return _dtCSTCriteriaLocal;
            }
        }

        private DataTable _dtCSTResultLocal;
        /// <summary>
        /// 获取查询结果方案信息。
        /// </summary>
        public DataTable CSTResultLocalData
        {
            get
            {
                return _dtCSTResultLocal;
            }
        }

        /// <summary>
        /// No constructor argument sets this, so it stays null until a handler assigns it, and the
        /// raiser must allow for null.
        /// </summary>
        private DataTable _dtProjectClearSPINTable;
        /// <summary>
        /// 获取或设置方案查询条件需要清除的对应的存储过程的输入参数名。
        /// </summary>
        public DataTable ProjectClearSPINTable
        {
            get
            {
                return _dtProjectClearSPINTable;
            }
            set
            {
                _dtProjectClearSPINTable = value;
            }
        }

        /// <summary>
        /// Also null by default; only a handler's assignment gives it a value.
        /// </summary>
        private DataTable _dtProjectCriteriaMultiInput;
        /// <summary>
        /// 获取或设置方案查询条件输入参数的多值控件上的数据。
        /// </summary>
        public DataTable ProjectCriteriaMultiInput
        {
            get
            {
                return _dtProjectCriteriaMultiInput;
            }
            set
            {
                _dtProjectCriteriaMultiInput = value;
            }
        }

        /// <summary>
        /// Null by default like the other two settable tables; the raiser reads all three after the
        /// event to save the project.
        /// </summary>
        private DataTable _dtProjectResultMultiInput;
        /// <summary>
        /// 获取或设置方案查询结果显示中的多值控件的数据。
        /// </summary>
        public DataTable ProjectResultMultiInput
        {
            get
            {
                return _dtProjectResultMultiInput;
            }
            set
            {
                _dtProjectResultMultiInput = value;
            }
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public GetCriteriaProjectData4SaveEventArgs(string strCriteriaProject, DataTable dtCSTProjectLocal, DataTable dtCSTCriteriaLocal, DataTable dtCSTResultLocal)
        {
            _strCriteriaProject = strCriteriaProject;
            _dtCSTProjectLocal = dtCSTProjectLocal;
            _dtCSTCriteriaLocal = dtCSTCriteriaLocal;
            // Only the four context values are assigned; the three output tables are left at their
            // null defaults.
            _dtCSTResultLocal = dtCSTResultLocal;
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public string CriteriaProjectName { get { return this.CriteriaProject; } }
        /// <summary>
        /// ProjectData, CriteriaData and ColumnData are get-only aliases of the three local tables
        /// passed to the constructor.
        /// </summary>
        public DataTable ProjectData { get { return this.CSTProjectLocalData; } }
        public DataTable CriteriaData { get { return this.CSTCriteriaLocalData; } }
        public DataTable ColumnData { get { return this.CSTResultLocalData; } }
        /// <summary>
        /// ProjectInput, CriteriaInput and ColumnInput forward both get and set, so a table
        /// assigned under either name lands in the same field: setting CriteriaInput makes
        /// ProjectCriteriaMultiInput return that same table.
        /// </summary>
        public DataTable ProjectInput { get { return this.ProjectClearSPINTable; } set { this.ProjectClearSPINTable = value; } }
        public DataTable CriteriaInput { get { return this.ProjectCriteriaMultiInput; } set { this.ProjectCriteriaMultiInput = value; } }
        public DataTable ColumnInput { get { return this.ProjectResultMultiInput; } set { this.ProjectResultMultiInput = value; } }
    }

    /// <summary>
    /// 当根据打印次数的配置值使指定次数时会触发该事件。该事件参数用于传递要展示数据的打印次数。
    /// </summary>
    public class PrintTimes4DisplayChangedEventArgs
    {
        /// <summary>
        /// Fixed by the constructor and get-only; a handler can only read the print count.
        /// </summary>
        private int _iPrintTimes;
        /// <summary>
        /// 获取打印次数。
        /// </summary>
        public int PrintTimes
        {
            get
            {
                return _iPrintTimes;
            }
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public PrintTimes4DisplayChangedEventArgs(int iPrintTimes)
        {
            _iPrintTimes = iPrintTimes;
        }
    }

    /// <summary>The page's own handling that a plug-in may run or replace.</summary>
    public delegate void ReadMultiInputMethod(ReadMultiInputArgs e);

    /// <summary>
    /// 读取多值的事件所需的事件参数
    /// </summary>
    public class ReadMultiInputArgs
    {
        /// <summary>
        /// A public field, not a property: the constructor assigns it, and any code holding the
        /// arguments can replace the whole DataSet.
        /// </summary>
        public DataSet DSMultiInput;

        /// <summary>
        /// The empty-string initializers on the three table names are always overwritten by the
        /// constructor, so null arguments stay null.
        /// </summary>
        private string _strInsertTableName = "";
        /// <summary>
        /// 获取或设置DataSet中用于插入的表的名字
        /// </summary>
        public string InsertTableName
        {
            get
            {
                return _strInsertTableName;
            }
            set
            {
                _strInsertTableName = value;
            }
        }

        private string _strUpdateTableName = "";
        /// <summary>
        /// 获取或设置DataSet中用于执行更新的表的名字
        /// </summary>
        public string UpdateTableName
        {
            get
            {
                return _strUpdateTableName;
            }
            set
            {
                _strUpdateTableName = value;
            }
        }

        private string _strDeleteTableName = "";
        /// <summary>
        /// 获取或设置用于执行删除的表的名字
        /// </summary>
        public string DeleteTableName
        {
            get
            {
                return _strDeleteTableName;
            }
            set
            {
                _strDeleteTableName = value;
            }
        }

        /// <summary>
        /// Get-only, fixed by the constructor, unlike the three settable table names.
        /// </summary>
        private int _iNCodeClassID;
        /// <summary>
        /// 获取多值的编码分类ID
        /// </summary>
        public int NCodeClassID
        {
            get
            {
                return _iNCodeClassID;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ReadMultiInputArgs(DataSet dsMultiInput, string strInsertTableName, string strUpdateTableName, string strDeleteTableName, int iNCodeClassID)
        {
            DSMultiInput = dsMultiInput;
            _strInsertTableName = strInsertTableName;
            _strUpdateTableName = strUpdateTableName;
            _strDeleteTableName = strDeleteTableName;
            // Only the DataSet, the three names and the class ID are set here; the public fields
            // at the end keep their defaults.
            _iNCodeClassID = iNCodeClassID;
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public string InsertSP { get { return this.InsertTableName; } }
        public string UpdateSP { get { return this.UpdateTableName; } }
        public string DeleteSP { get { return this.DeleteTableName; } }

        // The parameters, table, view and match flag 061's stock bill detail result (StockBillDetail_Result)
        // reads and sets while its multi-input is read.
        public object Params;
        public object Params1;
        public object Params2;
        public DataTable DataTable;
        public DataView DataView;
        public bool isMatch;
    }
}
