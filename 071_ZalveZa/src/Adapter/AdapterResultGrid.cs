/*
 * Binds a TSDataGridViewExt grid to a PresentationQuery. The constructor fixes the grid's
 * selection and editing options and attaches its event handlers. Init then stores the init
 * arguments that the properties read, adds default-query and paging hooks for table presentations,
 * sets up the row-number column, and applies the page status and result configuration. When the
 * grid raises its rows-changed event while paging, the selection is recorded, the data source is
 * detached through Invoke and the presentation is refreshed. The old view, scroll position,
 * current cell and selection are then put back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.Adapter
{
    public partial class AdapterResultGrid : IAdapterResult
    {
        /// <summary>
        /// 多选列的Name 
        /// </summary>
        protected internal const string MC_strMultiSelectColumnName = "Z_Select";

        /// <summary>
        /// 弹出自定义查询界面的条件列 json
        /// </summary>
        private string _gridCustomQueryFields = "";

        /// <summary>
        /// 弹出自定义查询界面的可输入列 json
        /// </summary>
        private string _gridCustomQueryFieldsInput = "";
        /// <summary>
        /// 弹出自定义查询界面的条件忽略值 json
        /// </summary>
        private string _gridCustomQueryFieldsIgnoreValue = "";


        /// <summary>
        /// 弹出自定义查询界面的条件列 解析
        /// </summary>
        private bool _hasCustomQueryFiflds;

        /// <summary>
        /// 弹出自定义查询界面的可输入列 解析
        /// </summary>
        private bool _hasCustomQueryFieldsInput;
        /// <summary>
        /// 弹出自定义查询界面的条件忽略值 解析
        /// </summary>
        private bool _hasCustomQueryFieldsIgnoreValue;

        /// <summary>
        /// 新建后是否忽略弹出自定义查询界面
        /// </summary>
        private bool _isIgnoreCustomQuery;


        #region 带参委派

        public event TSDisplayBathModifyStripEventHandler TSDisplayBathModifyStripEvent;  

        public event TSGetSelectedRowCollectionEventHandler TSGetSelectedRowCollection;

        #endregion

        #region 成员变量

        /// <summary>
        /// Assigned once in the constructor; every handler and method in this class works on this
        /// same grid instance.
        /// </summary>
        protected internal TSDataGridViewExt grdMain;
        /// <summary>
        /// Stays null until Init runs; BizObjID and the two config-table properties dereference it
        /// directly, while Presentation uses a null-conditional and returns null instead.
        /// </summary>
        private IAdapterResultInitArgs _args;
        private DataTable _dtConfig;
        private bool _aacquired = false;
        private int _iLastFixedBackupColumnIndex;

        /// <summary>
        /// 浏览场景和单据子表缓冲机制中，用于保存字段值设置不可编辑规则的动态特性
        /// </summary>
        private Dictionary<TSDataGridViewTextBoxColumn, string> _dicDynamicReadOnlyColumnAndRule = new Dictionary<TSDataGridViewTextBoxColumn, string>();

        /// <summary>
        /// 当前行索引改变时触发事件。
        /// </summary>
        public event EventHandler CurrentRowIndexChanged;
        /// <summary>
        /// 类似python其他语言的字典数据类型，用于保存头部过滤需要提示的字段数据
        /// </summary>
        private Dictionary<string, List<string>> _dicColumnFilterItemList;

        /// <summary>
        /// 保存字段所对应的父类业务对象ID
        /// </summary>
        private Dictionary<string, string> _dicColumnAndParentBizObject;

        public ToolStripMenuItem solreliaBatchUpdateItem = new ToolStripMenuItem();

        private ToolStripMenuItem solreliaFindReplaceItem = new ToolStripMenuItem();

        /// <summary>
        /// 是否是第一次点新增或复制按钮
        /// 解决新增或者复制时关闭了设计页面重新进入新增或者复制时默认复制上次复制或者新增的数据
        /// </summary>
        private bool _newButtonFirstClick = true;

        /// <summary>
        /// 当为单据体时，控制列可以显示多少行
        /// </summary>
        private int _showMaxRow;

        /// <summary>
        /// 当单据体批量通过时，是否是第一次创建进度条窗体
        /// </summary>
        private bool _isFirstCreateProgressBar = true;


        private int _autoCalcTotalColumnsResult;

        /// <summary>
        /// 当点击grdMain_CellValueChanged中title列时展示的窗口位置
        /// </summary>
        private Point _locationPoint = Point.Empty;

        private bool _isFristCreateLabelShowHeaderCellValue = true;

        #endregion

        #region 成员属性

        /// <summary>
        /// 业务对象ID
        /// </summary>
        protected int BizObjID
        {
            // Throws NullReferenceException if read before Init has assigned _args.
            get { return _args.BizObjID; }
        }

        /// <summary>
        /// 如果本表是某个父表的从表，则有值、否则0
        /// </summary>
        protected int ParentBizObjID
        {
            get
            {
                // A missing key gives 0; a stored value such as "15" gives 15, and a non-numeric
                // string makes Convert.ToInt32 throw FormatException.
                return PageParms.ContainsKey("_ParentBizObjID") ? Convert.ToInt32(PageParms["_ParentBizObjID"]) : 0;
            }
        }


        /// <summary>
        /// 控件表数据，对应has_control_context表
        /// Record中包含字段如下：
        ///  id	context_type_id	element_register_id	parent_context_id	binding_type	binding_info	binding_value_info	tag_string1	tag_string2	tag_string3	tag_string4	tag_string5	tag_string6	tag_string7	tag_string8	tag_string9	tag_string10	tag_numeric1	tag_numeric2	tag_numeric3line_no indent_level_count	creator_id	create_time	modifier_id	modify_time	tag_smallint1	tag_smallint2	tag_smallint3	tag_nvarcharmax	tag_text	format_code	status
        /// </summary>
        public DataTable ResultConfigTable => _args.Presentation.ControlContextConfigTable;

        /// <summary>
        /// 提示提示配置Table
        /// Record中包含字段如下：
        /// id, prompt_control_id, prompt_biz_obj_id, connect_value_biz_obj_id, prompt_priority_id, description, is_fuzzy_query, is_extend_other_qty_config, calc_language_text
        /// </summary>
        protected DataTable ResultPromptConfigTable => _args.ResultPromptConfig;

        /// <summary>
        /// 检索对象
        /// </summary>
        protected PresentationQuery Presentation => _args?.Presentation;

        #endregion

         /// <summary>
        /// 初始化Grid控件
        /// </summary>
        /// <param name="dataGrid"></param>
        public AdapterResultGrid(TSDataGridViewExt dataGrid)
        {
            grdMain = dataGrid;
            // MultiSelect with RowHeaderSelect lets several whole rows be selected by clicking row
            // headers, while clicking a cell selects just that cell.
            grdMain.MultiSelect = true;
            grdMain.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            grdMain.AllowUserToOrderColumns = true;
            // Turning off user-added rows removes the grid's blank new-row placeholder, so
            // RowCount counts only bound rows.
            grdMain.AllowUserToAddRows = false;

            // Events are multicast, so these handlers are added once per adapter instance; a
            // second adapter built on the same grid would attach a second set.
            this.grdMain.TSPagingEvent += new TSPagingEventHandler(pagMain_Paging);
            this.grdMain.UserAddedRow += new DataGridViewRowEventHandler(dataGridView_RowStateChanged);
            this.grdMain.CellPromptValueSelected += new CellPromptReturnEventHandler(gridView_SingleSelectPromptReturn);
            this.grdMain.CellPromptBizObjCreated += new CellPromptBizObjCreatedEventHandler(gridView_CellPromptBizObjCreated);
            this.grdMain.CellPromptParmsNeedEvent += new CellPromptParmsNeedEventHandler(gridView_CellPromptParmsNeed);
            grdMain.CellDoubleClick += new DataGridViewCellEventHandler(grdMain_CellDoubleClick);
            this.grdMain.CellEnter += new DataGridViewCellEventHandler(gridView_CellEnter);
            this.grdMain.SelectionChanged += new EventHandler(grdMain_SelectionChanged);
            grdMain.CellPainting += grdMain_DataCellPainting_AutoAddAggregateRow;
            grdMain.AlternatingRowNeeded += new TSDataGridViewAlternatingEventHandler(grdMain_CellPainting_AutoColorShow);
            grdMain.KeyDown += new KeyEventHandler(grdMain_KeyDown);

            BuilderContextMenuStrip();

            this.grdMain.CellValueChanged += grdMain_CellValueChanged;
            this.grdMain.CellValidating += grdMain_CellValidating;
            this.grdMain.ColumnSort += new DataGridViewColumnEventHandler(grdMain_ColumnSort);
            this.grdMain.ColumnResetSize += TSDataGridView_ColumnResetSize;
            this.grdMain.MouseDown += new MouseEventHandler(grdMain_MouseDown);
            grdMain.ApplyFilterEvent += new ApplyFilterEventHandler(ApplyFilter);
            grdMain.ApplySortEvent += new ApplySortEventHandler(grdMain_ApplySort);
            this.grdMain.CellBeginEdit += new DataGridViewCellCancelEventHandler(grdMain_CellBeginEdit);
            this.grdMain.CellLeave += new DataGridViewCellEventHandler(grdMain_CellEndEdit);
            // Both the cell-changed and the row-index-changed events go to the same handler, so a
            // move that raises both runs it twice.
            this.grdMain.CurrentCellChanged += grdMain_CurrentCellChanged;

            this.grdMain.CurrentRowIndexChanged += grdMain_CurrentCellChanged;
        }

        /// <summary>
        /// 初始化Grid控件
        /// </summary>
        /// <param name="args"></param>
        public virtual void Init(IAdapterResultInitArgs args)
        {
            // Start and End calls are paired by the same key string; the nested pair around
            // ChangeStatusByParent times that step separately inside the whole Init.
            TimeWatch.Start("AdapterResultGrid_Init");
            #region 初始化设置的变量
            _args = args;
            // A bill child starts with 20 default rows; any other grid starts with none.
            grdMain.DefaultRowCount = IsBillChild ? 20 : 0;
            // Row headers show only when QueryOption is positive; with RowHeaderSelect mode,
            // hidden headers mean rows cannot be picked through the header.
            grdMain.RowHeadersVisible = _args.Presentation.QueryOption > 0;
            grdMain.InputValidateField = _args.DGInputValidateField;
            #endregion

            // Only table presentations get default querying and the paging, status and filter
            // hooks; for other presentations grdMain_TSPaging and ResultGridPreSelectRow are never
            // reached through these events.
            if (args.Presentation.IsTable)
            {
                grdMain.QueryDefault = true;
                // These subscriptions live in Init rather than the constructor, so each call to
                // Init adds another copy of each handler.
                grdMain.TSNeedPaging += new TSNeedPagingEventHandler(grdMain_TSPaging);
                grdMain.TSGetPagingStatus += new TSGetPagingStatusEventHandler(grdMain_TSGetPagingStatus);
                grdMain.SelectListWhenRowsChanged += new EventHandler(grdMain_SelectListWhenRowsChanged);
                grdMain.QueryDefaultFinish += new EventHandler(grdMain_QueryDefaultFinish);
                grdMain.BeforeColumnHeaderFilterSortShow += new TSBeforeColumnHeaderFilterSortShowEventHandler(grdMain_BeforeColumnHeaderFilterSortShow);
            }

            UpdateQuickSort(_args.DGColumnQuickFilterEnabled);

            // Clearing before adding leaves exactly one entry, the primary key, even if Init runs
            // more than once.
            grdMain.CopyToNewClearFields.Clear();
            grdMain.CopyToNewClearFields.Add(_args.PKey);
            if (IsBillChild)
            {
                grdMain.IsDetailsCtrl = true;
            }

            //绑定行号列
            if (string.IsNullOrEmpty(args.DGRowSeqColumnName))
            {
                // A null or empty column name disables and hides the row-number column and blanks
                // its name; otherwise the given column is enabled and shown.
                grdMain.DGRowSeqEnabled = false;
                grdMain.DGRowSeqVisible = false;
                grdMain.DGRowSeqColumnName = "";
            }
            else
            {
                grdMain.DGRowSeqEnabled = true;
                grdMain.DGRowSeqVisible = true;
                grdMain.DGRowSeqColumnName = args.DGRowSeqColumnName;
            }

            TimeWatch.Start("AdapterResultGrid_Init_ChangeStatusByParent");
            // The page status is applied before SetResultConfigToGrid runs, and both run after the
            // grid options above are set.
            ChangeStatusByParent(_args.PageStatus);
            TimeWatch.End("AdapterResultGrid_Init_ChangeStatusByParent");

            SetResultConfigToGrid();
            TimeWatch.End("AdapterResultGrid_Init");
        }

        private void grdMain_SelectListWhenRowsChanged(object sender, EventArgs e)
        {
            // Rows-changed notifications raised outside a paging request are ignored here, so they
            // do not trigger a refresh.
            if (grdMain.IsInNeedPaging)
            {
                ResultGridPreSelectRow();
            }
        }

        /// <summary>
        /// 清空Grid数据源的委托
        /// </summary>
        private delegate void ClearDataSourceDelegate();

        /// <summary>
        /// 还原Grid数据源的委托
        /// </summary>
        private delegate void RestoreDataSourceDelegate(DataView dataView, int firstDisplayedRowIndex);

        /// <summary>
        /// 预选择Grid数据函数
        /// </summary>
        private void ResultGridPreSelectRow()
        {
            // The cast requires the grid's DataSource to be a DataView; a null source passes
            // through as null and is later restored as null.
            DataView dataView = (DataView)grdMain.DataSource;
            int firstDisplayedRowIndex = grdMain.FirstDisplayedScrollingRowIndex;
            // Captured before Refresh, so the finally block restores state according to whether
            // data existed before the refresh, not after it.
            bool isRetrieved = Presentation.IsRetrieved;
            List<int> arrSelectedIndex = null;
            Point currentCellAddress = grdMain.CurrentCellAddress;
            List<Point> arrSelectedPointIndex = null;
            try
            {
                if (isRetrieved)
                {
                    // Whole-row selection takes precedence; individual cells are recorded only
                    // when no full row is selected.
                    if (grdMain.SelectedRows != null && grdMain.SelectedRows.Count > 0)
                    {
                        // 记录当前选中行的行索引 等刷新后再选中
                        arrSelectedIndex = new List<int>();
                        foreach (DataGridViewRow currRow in grdMain.SelectedRows)
                        {
                            arrSelectedIndex.Add(currRow.Index);
                        }
                    }
                    else if (grdMain.SelectedCells != null && grdMain.SelectedCells.Count > 0)
                    {
                        // 记录当前选中行的行索引、列索引 等刷新后再选中
                        arrSelectedPointIndex = new List<Point>();
                        // Cells are stored as Points with X as the column index and Y as the row
                        // index, matching the grid[column, row] indexer used when restoring.
                        for (int i = grdMain.SelectedCells.Count - 1; i >= 0; i--)
                        {
                            arrSelectedPointIndex.Add(new Point(grdMain.SelectedCells[i].ColumnIndex, grdMain.SelectedCells[i].RowIndex));
                        }
                    }
                    // Invoke runs ClearDataSource on the grid's UI thread and waits for it to
                    // finish, so the grid is unbound while Refresh changes the data.
                    grdMain.Invoke(new ClearDataSourceDelegate(ClearDataSource));
                }
                // Refresh runs even when nothing was retrieved yet, but in that case no data
                // source was detached and nothing is restored.
                Presentation.Refresh();
            }
            finally
            {
                // Running the restore in finally rebinds the grid even if Refresh throws; the
                // exception still propagates after this block.
                if (isRetrieved)
                {
                    // Rebinds the same DataView captured at the start, so the grid shows whatever
                    // that view holds after the refresh.
                    grdMain.Invoke(new RestoreDataSourceDelegate(RestoreDataSource), new object[] { dataView, firstDisplayedRowIndex });
                    try
                    {
                        // The saved cell is reused only if it still fits; for example, a current
                        // cell at column 3, row 120 is skipped when only 100 rows remain.
                        if (currentCellAddress.X >= 0 && currentCellAddress.Y >= 0
                            && grdMain.RowCount > currentCellAddress.Y && grdMain.ColumnCount > currentCellAddress.X)
                        {
                            grdMain.CurrentCell = grdMain[currentCellAddress.X, currentCellAddress.Y];
                        }
                    }
                    catch
                    {
                    }
                    if (arrSelectedIndex != null && arrSelectedIndex.Count > 0)
                    {
                        // 选中
                        foreach (int iIndex in arrSelectedIndex)
                        {
                            // Selection is restored by position, not by record; a saved index of
                            // 57 is skipped when only 40 rows remain, and a changed row order
                            // selects different records.
                            if (iIndex < 0 || grdMain.RowCount <= iIndex)
                                continue;
                            grdMain.Rows[iIndex].Selected = true;
                        }
                    }
                    else if (arrSelectedPointIndex != null && arrSelectedPointIndex.Count > 0)
                    {
                        foreach (var point in arrSelectedPointIndex)
                        {
                            // Saved cells are checked against both the column count and the row
                            // count, since either may shrink after the refresh.
                            if (point.X < 0 || grdMain.Columns.Count <= point.X)
                                continue;
                            if (point.Y < 0 || grdMain.RowCount <= point.Y)
                                continue;
                            grdMain[point.X, point.Y].Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 清空Grid数据源
        /// </summary>
        private void ClearDataSource()
        {
            // Called only through ClearDataSourceDelegate, so the unbinding happens on the grid's
            // own thread.
            grdMain.DataSource = null;
        }

        /// <summary>
        /// 还原Grid数据源及首行显示位置
        /// </summary>
        private void RestoreDataSource(DataView dataView, int firstDisplayedRowIndex)
        {
            grdMain.DataSource = dataView;
            // The old scroll position is applied only while it is still in range; for example,
            // with 25 rows a saved first row of 30 leaves the grid's own position unchanged.
            if (firstDisplayedRowIndex >= 0 && firstDisplayedRowIndex < grdMain.RowCount)
            {
                grdMain.FirstDisplayedScrollingRowIndex = firstDisplayedRowIndex;
            }
        }

        /// <summary>
        /// 分页处理
        /// </summary>
        private void grdMain_TSPaging(object sender, TSNeedPagingEventArgs e)
        {
            // Forwards the row index the grid needs to reach, and the presentation loads pages
            // until that row is available.
            Presentation.LoadPageToRow(e.ToRowIndex);
        }

        /// <summary>
        /// Grid触发获取页签状态事件
        /// </summary>
        private void grdMain_TSGetPagingStatus(object sender, TSGetPagingStatusEventArgs e)
        {
            // Answers the grid's status query with the presentation's DataPageRetrieve value, read
            // through the one-line helper below.
            e.PageStatus = GetTSDataPageRetrievePageStatus();
        }

        /// <summary>
        /// Grid触发获取页签状态事件(简化版)
        /// </summary>
        private TSDataPageRetrieve.enPageStatus GetTSDataPageRetrievePageStatus() => Presentation.DataPageRetrieve;
    }
}
