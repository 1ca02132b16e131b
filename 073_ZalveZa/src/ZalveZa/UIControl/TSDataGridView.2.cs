using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Drawing.Design;
using PagedGridExtensions;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// 客制DataGridView
    /// <para>1.點擊每個欄位標題，可以排序。</para>
    /// <para>2.客制快速查詢功能</para>
    /// <para>3.自動客制化關閉排序功能</para>
    /// <para>4.自動客制化一次性多欄位匯出excel</para>
    /// </summary>
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        /// <summary>
        /// 快速查詢時建立過濾字串的事件
        /// </summary>
        public event ColumnBuildFilterStringHandler ColumnBuildFilterString
        {
            // Handlers are combined into the private delegate field and run in the order they were
            // added; removing a handler that was never added leaves the field unchanged.
            add { columnBuildFilterStringHandler += value; }
            remove { columnBuildFilterStringHandler -= value; }
        }

        /// <summary>
        /// 套用欄位取得快速查詢條件的事件
        /// </summary>
        public event ApplyColumnGetQuickFilterHandler ApplyColumnGetQuickFilter
        {
            add { applyColumnGetQuickFilterHandler += value; }
            remove { applyColumnGetQuickFilterHandler -= value; }
        }

        public event DataGridViewColumnHandledEventHandler TSColumnSelectAll;

        public event DataGridViewColumnHandledEventHandler TSColumnDisSelectAll;

        public event DataGridViewColumnHandledEventHandler TSColumnSelectConvert;

        public event DataGridViewColumnHandledEventHandler TSColumnSelectSelection;

        public event DataGridViewColumnHandledEventHandler TSColumnDisSelectSelection;

        /// <summary>
        /// 初始化資料
        /// </summary>
        public TSDataGridView()
        {
            // Index fields start at -1, meaning no row or column is chosen yet, and text fields
            // start empty rather than null.
            anchorRowIndex = -1;
            addRowCount = 1;
            allowUserToCopyRows = true;
            columnSums = new Dictionary<string, decimal>();
            allowExport = true;
            filterText = "";
            quickFilterText = "";
            lastMouseLocation = Point.Empty;
            hiddenColumnNames = new List<string>(0);
            columnDataViews = new Dictionary<TSDataGridViewTextBoxColumn, DataView>();
            cellDataViews = new Dictionary<TSDataGridViewTextBoxCell, DataView>();
            promptForms = new List<ITSPromptForm>();
            dragStartPoint = Point.Empty;
            copiedRows = new List<DataGridViewRow>();
            currentRowIndex = -1;
            lastErrorMessage = "";
            alternatingColumnName = "";
            defaultFilterText = "_ErrorDataBase";
            defaultSortText = "_ErrorDescription";
            cellFormatText = "_RowIndex";
            exportFileName = "";
            selectedColumnIndex = -1;
            highlightColor = Color.Empty;
            clearFieldNames = new List<string>();
            editorBoxes = new List<TextBox>();
            cellValidatePass = true;
            dragRowIndex = -1;
            filterColumnIndex = -1;
            dragBoxRect = Rectangle.Empty;
            lastSearchText = "";

            // The tool strip and the cell painter are set up only after the fields are seeded.
            InitializeToolStrip();
            cellPainter = new PagedGridHelper(this);
            HorizontalScrollBar.Scroll += new ScrollEventHandler(HandleScroll);
            base.AllowUserToAddRows = false;
            this.AutoGenerateColumns = false;
            AllowUserToDeleteRows = false;
            ReadOnly = true;
            EditMode = DataGridViewEditMode.EditOnEnter;
            ShowRowErrors = true;

            // The timer starts disabled, so OnPromptTimerTick runs only after other code enables
            // it, and then roughly every 10 ms on the UI thread.
            refreshTimer = new Timer();
            refreshTimer.Enabled = false;
            refreshTimer.Interval = 10;
            refreshTimer.Tick += new EventHandler(OnPromptTimerTick);
            // Showing or hiding a scroll bar changes the space left for cells, so column or layout
            // handling runs again.
            HorizontalScrollBar.VisibleChanged += new EventHandler(HandleColumnChanged);
            VerticalScrollBar.VisibleChanged += new EventHandler(HandleLayoutChanged);
            // Column reordering and export follow shared settings rather than fixed values.
            AllowUserToOrderColumns = CommonFuntion.TSDataGridAllowOrderColumns;
            AllowExport = CommonFuntion.TSDataGridAllowExport;
        }
    }
}
