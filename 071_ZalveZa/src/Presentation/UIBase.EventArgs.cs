/*
 * Defines the delegates and event-argument classes a page passes to its handlers. They cover where
 * a control is placed in a layout grid, what a prompt lookup returned into a grid, imported rows,
 * status and title changes, permission checks, continuous-print progress, and reading or setting a
 * field row. Most classes take their values in the constructor and expose them read-only. A few
 * settable members (AffectRows, IsContinue, PermissionType, CurrentBillIndex, Canceled,
 * PassValidation, ReadFieldsValueEventArgs.DataRecord) let a handler hand a result back, so the
 * raiser must read them after the handler returns. The extra alias properties only forward to the
 * primary ones, so both names always show the same stored value.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using ZalveZa.BaseType;
using System.Collections.Generic;
using ZalveZa.UIControl;
using ZalveZa.Controls;

namespace ZalveZa.Presentation
{
    /// <summary>The page's own handling that a plug-in may run or replace.</summary>
    public delegate void PlaceControlMethod(PlaceControlEventArgs e);

    /// <summary>
    /// Fixed snapshot of one control's placement: the control, its field name, whether it goes to
    /// the editor, its group, and its grid cell with spans. Nothing is validated, so zero or
    /// negative spans and a null control pass through unchanged.
    /// </summary>
    public class PlaceControlEventArgs
    {
        private Control _Control;

        public Control Control
        {
            get
            {
                return _Control;
            }
        }

        private string _FieldName;

        public string FieldName
        {
            get
            {
                return _FieldName;
            }
        }

        private bool _IsToEditor;

        public bool IsToEditor
        {
            get
            {
                return _IsToEditor;
            }
        }

        private int _GroupIndex;

        public int GroupIndex
        {
            get { return _GroupIndex; }
        }

        private int _Column;

        public int Column
        {
            get
            { return _Column; }
        }

        private int _Row;

        public int Row
        {
            get
            { return _Row; }
        }

        private int _ColumnSpan;

        public int ColumnSpan
        {
            get
            { return _ColumnSpan; }
        }

        private int _RowSpan;

        public int RowSpan
        {
            get
            { return _RowSpan; }
        }

        /// <summary>
        /// Column and row come before the spans, and all four are ints. Swapping two arguments
        /// still compiles but places the control in the wrong cell.
        /// </summary>
        public PlaceControlEventArgs(Control control, string fieldName, bool isToEditor, int groupIndex, int column, int row, int columnSpan, int rowSpan)
        {
            _Control = control;
            _FieldName = fieldName;
            _IsToEditor = isToEditor;
            _GroupIndex = groupIndex;
            _Column = column;
            _Row = row;
            _ColumnSpan = columnSpan;
            _RowSpan = rowSpan;
        }
    }

    /// <summary>The page's own handling that a plug-in may run or replace.</summary>
    public delegate void AdapterResultPromptReturnMethod(AdapterResultPromptReturnArgs e);

    /// <summary>
    /// Bundles what a prompt callback needs to copy a looked-up result into the grid: the grid, the
    /// prompt's return data, two DataViews, the fields to skip and the result configuration table.
    /// Apart from AffectRows, every value is fixed at construction.
    /// </summary>
    public class AdapterResultPromptReturnArgs
    {
        private TSDataGridViewExt _DataGridView;

        public TSDataGridViewExt DataGridView
        {
            get
            {
                return _DataGridView;
            }
        }

        private CellPromptReturnArgs _CellPromptReturnArgs;

        public CellPromptReturnArgs CellPromptReturnArgs
        {
            get
            {
                return _CellPromptReturnArgs;
            }
        }

        private DataView _PromptFieldRelation;

        public DataView PromptFieldRelation
        {
            get
            {
                return _PromptFieldRelation;
            }
        }

        private DataView _PromptDestination;

        public DataView PromptDestination
        {
            get
            {
                return _PromptDestination;
            }
        }

        private List<string> _NotCopyFields;

        public List<string> NotCopyFields
        {
            get
            {
                return _NotCopyFields;
            }
        }

        private DataTable _ResultConfig;

        public DataTable ResultConfig
        {
            get
            {
                return _ResultConfig;
            }
        }

        /// <summary>
        /// The constructor never assigns this, so it stays null until a handler sets a list. Code
        /// reading it afterwards has to handle null.
        /// </summary>
        private List<DataGridViewRow> _AffectRows;

        public List<DataGridViewRow> AffectRows
        {
            get
            {
                return _AffectRows;
            }
            set
            {
                _AffectRows = value;
            }
        }

        /// <summary>
        /// 提示回调事件参数
        /// </summary>
        public AdapterResultPromptReturnArgs(TSDataGridViewExt grdMain, CellPromptReturnArgs e, DataView dvPromptFieldRelation, DataView dvPromptDst, List<string> lstNotCopyFields, DataTable dtResultConfig)
        {
            _DataGridView = grdMain;
            _CellPromptReturnArgs = e;
            _PromptFieldRelation = dvPromptFieldRelation;
            _PromptDestination = dvPromptDst;
            _NotCopyFields = lstNotCopyFields;
            _ResultConfig = dtResultConfig;
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public TSDataGridViewExt DataGrid { get { return this.DataGridView; } }
        /// <summary>
        /// Read-only forwards: PromptConfigType0 maps to PromptFieldRelation and PromptConfigType1
        /// to PromptDestination. DataGrid, PromptReturnArgs and ResultTable likewise forward to
        /// DataGridView, CellPromptReturnArgs and ResultConfig. No separate fields exist, so the
        /// two names cannot drift apart.
        /// </summary>
        public CellPromptReturnArgs PromptReturnArgs { get { return this.CellPromptReturnArgs; } }
        public DataView PromptConfigType0 { get { return this.PromptFieldRelation; } }
        public DataView PromptConfigType1 { get { return this.PromptDestination; } }
        public DataTable ResultTable { get { return this.ResultConfig; } }
    }

    /// <summary>The page's own handling that a plug-in may run or replace.</summary>
    public delegate void ImportMultiInputDataMethod(ImportMultiInputDataEventArgs e);

    /// <summary>
    /// Carries a table of rows to import. AffectRows lets a handler report which grid rows it
    /// touched, and it is null until assigned.
    /// </summary>
    public class ImportMultiInputDataEventArgs
    {
        private DataTable _ImportDataTable;

        public DataTable ImportDataTable
        {
            get
            {
                return _ImportDataTable;
            }
        }

        private List<DataGridViewRow> _AffectRows;

        public List<DataGridViewRow> AffectRows
        {
            get
            {
                return _AffectRows;
            }
            set
            {
                _AffectRows = value;
            }
        }


        /// <summary>
        /// Only the reference is stored. Changes a handler makes to the table's rows are therefore
        /// visible to whoever created these arguments. ImportTable below returns this same table.
        /// </summary>
        public ImportMultiInputDataEventArgs(DataTable dtImport)
        {
            _ImportDataTable = dtImport;
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public DataTable ImportTable { get { return this.ImportDataTable; } }
    }

    /// <summary>The page's own handling that a plug-in may run or replace.</summary>
    public delegate void ChangeStatusByParentMethod(ChangeStatusByParentEventArgs e);

    /// <summary>
    /// Holds the status string a parent pushes to a page. It is stored as given, including null,
    /// and cannot be changed afterwards.
    /// </summary>
    public class ChangeStatusByParentEventArgs
    {


        private string _PageStatusType;

        /// <summary>
        /// Tab页显示的状态
        /// </summary>
        public string PageStatusType
        {
            get
            {
                return _PageStatusType;
            }
        }

        public ChangeStatusByParentEventArgs(string pageStatusType)
        {
            _PageStatusType = pageStatusType;
        }
    }

    /// <summary>
    /// 取到GridView末选种的行集
    /// </summary>
    public class TSGetSelectedRowCollectionArgs
    {


        private DataGridViewSelectedRowCollection _SelectedRows;

        public DataGridViewSelectedRowCollection SelectedRows
        {
            get
            {
                return _SelectedRows;
            }
        }

        /// <summary>
        /// Keeps the collection reference it is handed. Nothing is copied or filtered here.
        /// </summary>
        public TSGetSelectedRowCollectionArgs(DataGridViewSelectedRowCollection SelectedRows)
        {
            _SelectedRows = SelectedRows;
        }
    }


    public class UICriteriaOnLoadArgs
    {
        /// <summary>
        /// Explicit values keep the numbers stable. Because tpOrder is 0, it is the value an
        /// enTabPageType field holds before any assignment.
        /// </summary>
        public enum enTabPageType
        {


            tpOrder = 0,
            tpQuery = 1,
            tpResult = 2,
        }

        private enTabPageType _TabPageType;

        public enTabPageType TabPageType
        {
            get
            {
                return _TabPageType;
            }
            set
            {
                _TabPageType = value;
            }
        }

        /// <summary>
        /// After construction TabPageType is the passed value. It stays settable, and TypeOfUILoad
        /// reads the current field, so a later change shows under both names.
        /// </summary>
        public UICriteriaOnLoadArgs(enTabPageType selectTabPageType)
        {
            _TabPageType = enTabPageType.tpQuery;

            _TabPageType = selectTabPageType;
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public enTabPageType TypeOfUILoad { get { return this.TabPageType; } }
    }

    /// <summary>
    /// Works as a request and a reply. The page fills in the rows and the page kind, and the
    /// handler answers through IsContinue and PermissionType.
    /// </summary>
    public class UINeedDataPermissionEventArgs
    {


        private List<DataRow> _SelectedLine;

        /// <summary>
        /// 返回取到的数据行
        /// </summary>
        public List<DataRow> SelectedLine
        {
            get
            {
                return _SelectedLine;
            }
            set
            {
                _SelectedLine = value;
            }
        }

        private bool _IsQueryPage;

        /// <summary>
        /// 标识是列表页还是单页面  true 单页面 ；false 列表页。
        /// </summary>
        public bool IsQueryPage
        {
            get
            {
                return _IsQueryPage;
            }
            set
            {
                _IsQueryPage = value;
            }
        }

        private bool _IsContinue;

        /// <summary>
        /// 标识权限处理完毕后，继续下一处理
        /// </summary>
        public bool IsContinue
        {
            get
            {
                return _IsContinue;
            }
            set
            {
                _IsContinue = value;
            }
        }

        private int _PermissionType;

        /// <summary>
        /// 权限处理类型
        /// </summary>
        public int PermissionType
        {
            get
            {
                return _PermissionType;
            }
            set
            {
                _PermissionType = value;
            }
        }



        /// <summary>
        /// Only IsContinue is set here, to true, so proceeding is the default. SelectedLine stays
        /// null, IsQueryPage false, PermissionType 0 and AllRights false until something assigns
        /// them.
        /// </summary>
        public UINeedDataPermissionEventArgs()
        {
            _IsContinue = true;
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public int DataPermType { get { return this.PermissionType; } set { this.PermissionType = value; } }
        /// <summary>
        /// DataPermType and INeedOpPermission both read and write the single PermissionType field,
        /// so setting one overwrites the other. BeginPerformAction is IsContinue under another
        /// name. IsCancel is its negation: IsContinue false gives IsCancel true.
        /// </summary>
        public int INeedOpPermission { get { return this.PermissionType; } set { this.PermissionType = value; } }
        public bool BeginPerformAction { get { return this.IsContinue; } set { this.IsContinue = value; } }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public bool IsCancel { get { return !this.IsContinue; } }
        /// <summary>Set by the page before asking: whether every right is granted without a check.</summary>
        public bool AllRights { get; set; }
        /// <summary>
        /// Sets only IsQueryPage. On a reused instance, earlier values of IsContinue,
        /// PermissionType, SelectedLine and AllRights stay as they were.
        /// </summary>
        public void Init(bool bIsQueryPage) { this.IsQueryPage = bIsQueryPage; }
    }

    /// <summary>
    /// 控制连续打印消息传递
    /// </summary>
    public class UIPrintContinuouslyMsgEventArgs
    {
        /// <summary>
        /// Steps of a continuous print run. Non is what the constructor starts with.
        /// </summary>
        public enum enActionType
        {
            Non = 0,
            Start = 1,
            Process = 2,
            Complete = 3
        }
        /// <summary>
        /// 操作类型
        /// </summary>
        private enActionType _Action;
        /// <summary>
        /// 打印单据总行数
        /// </summary>
        private int _BillTotalCount;
        /// <summary>
        /// 当前行
        /// </summary>
        private int _CurrentBillIndex;
        /// <summary>
        /// 是否已取消
        /// </summary>
        private bool _Canceled;

        /// <summary>
        /// Together with _DirectFax, this is assigned only in the constructor and has no setter, so
        /// the output mode is fixed per instance.
        /// </summary>
        private bool _DirectPrint;

        private bool _DirectFax;


        #region Public Properties

        public enActionType Action
        {
            get
            {
                return _Action;
            }
            set
            {
                _Action = value;
            }
        }
        public int BillTotalCount
        {
            get
            {
                return _BillTotalCount;
            }
        }
        public int CurrentBillIndex
        {
            get
            {
                return _CurrentBillIndex;
            }
            set
            {
                _CurrentBillIndex = value;
            }
        }
        /// <summary>
        /// IsCancel below reads and writes this same field, so a handler can use either name to
        /// mark the run as cancelled.
        /// </summary>
        public bool Canceled
        {
            get
            {
                return _Canceled;
            }
            set
            {
                _Canceled = value;
            }
        }

        public bool DirectPrint
        {
            get
            {
                return _DirectPrint;
            }
        }

        public bool DirectFax
        {
            get
            {
                return _DirectFax;
            }
        }

        #endregion Public Properties


        /// <summary>
        /// CurrentBillIndex starts at -1 until a caller assigns a position. The switch sets the
        /// output mode: 批量打印 gives DirectPrint only, 批量传真 gives DirectFax only, and any other
        /// action leaves both false. The two are never true at once.
        /// </summary>
        public UIPrintContinuouslyMsgEventArgs(int billTotalCount, enRequestReportActionType actionType)
        {
            _Action = UIPrintContinuouslyMsgEventArgs.enActionType.Non;
            _BillTotalCount = -1;
            _CurrentBillIndex = -1;

            _DirectPrint = false;
            _DirectFax = false;
            switch (actionType)
            {
                case enRequestReportActionType.批量打印:
                    _DirectPrint = true;
                    _DirectFax = false;
                    break;
                case enRequestReportActionType.批量传真:
                    _DirectPrint = false;
                    _DirectFax = true;
                    break;
                default:
                    _DirectPrint = false;
                    _DirectFax = false;
                    break;
            }
            // The earlier -1 is overwritten here, so BillTotalCount always equals the argument.
            // Zero or negative counts are accepted without a check, and this property has no
            // setter.
            _BillTotalCount = billTotalCount; 
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public bool IsCancel { get { return this.Canceled; } set { this.Canceled = value; } }
    }
    /// <summary>
    /// ++SET_UITITLE 设置窗体标题
    /// </summary>
    public class UISetPageTitleEventArgs
    {
        private string _PageTitle = "";

        public string PageTitle
        {
            get
            { return _PageTitle; }
        }

        /// <summary>
        /// Stores the given title as is, including null, and PageTitle is read-only afterwards.
        /// </summary>
        public UISetPageTitleEventArgs(string strPageTitle)
        {
            _PageTitle = strPageTitle;
        }
    }
    /// <summary>
    /// ++VALIDATEFIELDS
    /// </summary>
    public class ValidateFieldsEventArgs
    {
        private bool iPassValidation = true;
        /// <summary>
        /// 属性值如果为True，则认为校核字段名通过校核，否则不通过校核。
        /// </summary>
        public bool PassValidation
        {
            // The setter lets a handler overturn the result it received. The raiser sees the final
            // verdict only by reading this after all handlers have run.
            get
            {
                return iPassValidation;
            }
            set
            {
                iPassValidation = value;
            }
        }
        /// <summary>
        /// 设置事件侦听器通过字段校核的合法性
        /// </summary>
        /// <param name="passValidation">校核结果</param>
        public ValidateFieldsEventArgs(bool passValidation)
        {
            // Whatever the field initializer held, the constructor overwrites it, so the starting
            // verdict is always the argument.
            iPassValidation = passValidation;
        }
    }
    /// <summary>
    /// ++READFIELDVALUE
    /// </summary>
    public class ReadFieldsValueEventArgs
    {
        private DataRow iFieldsValue;
        /// <summary>
        /// 返回一个数据行，它的各个数据值是存储在数据表editTable中的相应各个字段的值。
        /// </summary>
        public DataRow DataRecord
        {
            get { return iFieldsValue; }
            set { iFieldsValue = value; }
        }
        /// <summary>
        /// Internal, so only code in this assembly creates these arguments. DataRecord has a public
        /// setter, so a handler can swap in a different row rather than just editing the one passed
        /// in.
        /// </summary>
        internal ReadFieldsValueEventArgs(DataRow drRecord)
        {
            DataRecord = drRecord;
        }
    }
    /// <summary>
    /// ++SETFIELDVALUE
    /// </summary>
    public class SetFieldsValueEventArgs
    {
        private DataRow iFieldsValue;
        /// <summary>
        /// 返回一个数据行，它的各个数据值是存储在数据表editTable中的相应各个字段的值。
        /// </summary>
        public DataRow DataRecord
        {
            get { return iFieldsValue; }
        }
        /// <summary>
        /// Unlike the read variant, DataRecord has no setter. A handler can change the row's column
        /// values but cannot replace the row.
        /// </summary>
        internal SetFieldsValueEventArgs(DataRow drRecord)
        {
            iFieldsValue = drRecord;
        }
    }
}
