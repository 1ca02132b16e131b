/*
 * Drives a results grid of production tasks in which each work procedure appears as a group of
 * columns named prefix_ID, such as ACTBegin_12 or CurrentQty_12. Column setup reads the procedure
 * list from the query presentation, hides every procedure column, then shows and styles up to six
 * per procedure after the ordinary columns. Cell edits are recorded per task number in two
 * dictionaries, which callers can read and which are emptied each time a new data source is bound.
 * Formatting shades cells by plan end date and warning days, edit start blocks finished tasks and
 * absent procedures, and column and quick filters are rewritten against the underlying procedure
 * fields and invoice detail IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using System.Data;
using ZalveZa.PageCommon.Controls;
using ZalveZa.PT.Presentation;
using System.Drawing;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.PT.Adapter
{
    public partial class PTProductionTaskWorkProcess_Result : ItemAttribQueryPage_PermResult
    {
        /// <summary>
        /// 临时存储Cell值
        /// </summary>
        Dictionary<long, List<long>> cellIdsByRow = new Dictionary<long, List<long>>();

        /// <summary>
        /// 临时存储Row的值
        /// </summary>
        Dictionary<long, DataGridViewRow> rowsChanged = new Dictionary<long, DataGridViewRow>();

        /// <summary>
        /// 临时存储Cell值
        /// </summary>
        public Dictionary<long, List<long>> DictCellsValue
        {
            // Maps each task number to the procedure IDs whose cells were edited in that row;
            // filled by grdMain_CellValueChanged and emptied in OnGridSetDataSource.
            get { return cellIdsByRow; }
        }

        /// <summary>
        /// 临时存储Row的值
        /// </summary>
        public Dictionary<long, DataGridViewRow> DictRowsChanged
        {
            // Maps each task number to the grid row last edited for it; filled alongside
            // DictCellsValue and cleared at the same point.
            get { return rowsChanged; }
        }

        /// <summary>
        /// 固定过滤器
        /// </summary>
        public string FixedFilter
        {
            get
            {
                // The value is read from filterControl only while the cache is null or blank; once
                // the production filter handler stores a non-blank string, that string is returned
                // instead.
                if (string.IsNullOrWhiteSpace(fixedFilterCache))
                {
                    fixedFilterCache = (string)filterControl.FixedFilter;
                }
                return fixedFilterCache;
            }
        }

        /// <summary>
        /// 查询界面
        /// </summary>
        private PTProductionTaskWorkProcess_Query queryPresentation = null;

        /// <summary>
        /// 生产进度过滤器的结果
        /// </summary>
        private string fixedFilterCache = null;

        /// <summary>
        /// 数据源变更后是否需要重绘表格
        /// </summary>
        private bool recolorPending = false;

        /// <summary>
        /// 结束表格编辑
        /// </summary>
        internal void CommitGridEdit()
        {
            // Committing the open edit raises CellValueChanged for a changed pending value, so it
            // reaches the change dictionaries before a caller reads them.
            grdMain.EndEdit();
        }

        #region 控件事件处理

        #region QueryFilterChanged
        /// <summary>
        /// 通过生产过滤器过滤时，保存过滤器条件
        /// </summary>
        /// <param name="b"></param>
        /// <param name="e"></param>
        private void CtlProductionTaskFilter_QueryFilterChanged(object b, ZalveZa.PageCommon.Controls.ProductionCirterialArgs e)
        {
            try
            {
                // The new criteria are cached before the query starts, so FixedFilter already
                // returns them while PerformQuery runs.
                fixedFilterCache = e.CirterialFilterString;
                ((PTProductionTaskWorkProcess_Query)this.Presentation).PerformQuery();
            }
            catch (Exception ex)
            {
                // Errors from the query are passed to WinFunction.DealWithError instead of
                // propagating out of the event handler.
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region CellValueChanged
        /// <summary>
        /// 将修改过的数据保存下来
        /// </summary>
        /// <param name="b"></param>
        /// <param name="e"></param>
        private void grdMain_CellValueChanged(object b, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header cells report index -1 and are skipped.
                if (e.RowIndex < 0) return;
                if (e.ColumnIndex < 0) return;
                long procedureID = 0;

                // procedureID holds the row's ProductionTaskNo value, which keys both
                // dictionaries; a DBNull value becomes 0 and the check below then ignores the row.
                procedureID = grdMain["ProductionTaskNo", e.RowIndex].Value != DBNull.Value ? Convert.ToInt64(grdMain["ProductionTaskNo", e.RowIndex].Value) : 0;
                // DataPropertyName, not the column Name, carries the prefix_ID pattern tested
                // below.
                string columnName = (string)grdMain.Columns[e.ColumnIndex].DataPropertyName;

                if (procedureID <= 0) return;

                //开始时间，完工时间，需完成数，完成数，备注的修改都记录下来
                if (columnName.StartsWith("ACTBegin_")
                    || columnName.StartsWith("ACTEnd_")
                    || columnName.StartsWith("NeedQty_")
                    || columnName.StartsWith("FinishQty_")
                    || columnName.StartsWith("CurrentQty_")
                    || columnName.StartsWith("Description_"))
                {
                    // Storing the row again replaces any earlier entry, so each task number maps
                    // to one row.
                    if (!rowsChanged.ContainsKey(procedureID))
                        rowsChanged.Add(procedureID, grdMain.Rows[e.RowIndex]);
                    else
                        rowsChanged[procedureID] = grdMain.Rows[e.RowIndex];

                    // The part after the first underscore is the procedure ID, e.g. FinishQty_12
                    // gives 12; a non-numeric suffix throws and lands in the catch below.
                    long VersionID = Convert.ToInt64(columnName.Split('_')[1]);

                    if (!cellIdsByRow.ContainsKey(procedureID))
                        cellIdsByRow.Add(procedureID, new List<long>());

                    // Repeated edits to the same procedure in a row leave one entry, so the list
                    // holds distinct IDs in first-edit order.
                    if (!cellIdsByRow[procedureID].Contains(VersionID))
                        cellIdsByRow[procedureID].Add(VersionID);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        } 
        #endregion

        #region CellFormatting
        /// <summary>
        /// 显示完工进度
        /// </summary>
        /// <param name="b"></param>
        /// <param name="e"></param>
        private void grdMain_CellFormatting(object b, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Row and column indexes of -1 denote headers and skip all styling below.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    string columnName = (string)grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    // While filterControl.CanOperate is true, text in every data cell is drawn
                    // dark gray.
                    if (filterControl.CanOperate)
                    {
                        e.CellStyle.ForeColor = Color.DarkGray;
                    }

                    if (columnName.StartsWith("ACTBegin_")
                        || columnName.StartsWith("ACTEnd_")
                        || columnName.StartsWith("NeedQty_")
                        || columnName.StartsWith("FinishQty_")
                        || columnName.StartsWith("CurrentQty_")
                        || columnName.StartsWith("Description_"))
                    {
                        // The ID suffix locates the sibling columns of the same procedure, e.g.
                        // NeedQty_12 reads ACTEnd_12, ProductionProcessID_12, PlanEndDate_12 and
                        // WarningDate_12.
                        string procedureNo = columnName.Split('_')[1].ToString();
                        // A DBNull completion date converts to an empty string, which the check
                        // below treats as not finished.
                        string value = grdMain["ACTEnd_" + procedureNo, e.RowIndex].Value.ToString();

                        //任务没有该工序时，背景置灰
                        string procTemplateColumn = "ProductionProcessID_" + procedureNo;
                        // The gray background is set before the early returns, so it stays on
                        // finished procedures and on those without a plan date.
                        if (grdMain.Columns.Contains(procTemplateColumn) && grdMain[procTemplateColumn, e.RowIndex].Value == DBNull.Value)
                        {
                            e.CellStyle.BackColor = Color.LightGray;
                        }

                        //已完工
                        if (value != "")
                        {
                            return;
                        }

                        //没有计划完成时间
                        if (grdMain["PlanEndDate_" + procedureNo, e.RowIndex].Value == DBNull.Value)
                        {
                            return;
                        }

                        // Days left until the plan end date, counted from today's midnight: a plan
                        // end three days ahead gives 3, one day past gives -1.
                        int days = Convert.ToInt32((Convert.ToDateTime(grdMain["PlanEndDate_" + procedureNo, e.RowIndex].Value) - DateTime.Now.Date).TotalDays);
                        // A missing warning value counts as 0, so only the plan end day itself
                        // still turns orange.
                        int warningDate = grdMain["WarningDate_" + procedureNo, e.RowIndex].Value != DBNull.Value ? Convert.ToInt32(grdMain["WarningDate_" + procedureNo, e.RowIndex].Value) : 0;

                        //已超期
                        if (days < 0)
                        {
                            // Any negative day count means the plan end date has passed.
                            e.CellStyle.BackColor = Color.LightPink;
                        }
                        //临近预警天数
                        else if (days <= warningDate)
                        {
                            // Example: plan end five days ahead with WarningDate 7 gives days 5,
                            // and 5 <= 7 turns the cell orange; with WarningDate 3 the cell keeps
                            // its default color.
                            e.CellStyle.BackColor = Color.Orange;
                        }
                    }
                }

                //完工进度
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("FinishPercent"))
                {
                    // FinishPercent columns get TSDataGridViewProcessCell templates in
                    // OnGridColumnBuilt, which this cast relies on.
                    TSDataGridViewProcessCell processCell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;

                    if (processCell.Value != null)
                    {
                        // A cell switches to progress display only once its Value is not null,
                        // using a format with no decimal places.
                        processCell.IsDisplayProcess = true;
                        processCell.FormatString = "0";
                    }
                }

                // OnGridSetDataSource raises this flag, so the first formatting pass after new
                // data repaints the whole grid once and then clears it.
                if (recolorPending)
                {
                    this.grdMain.Invalidate();
                    recolorPending = false;
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        } 
        #endregion

        #region CellBeginEdit
        /// <summary>
        /// 开始编辑时，任务完工或没有对应工序时，不可编辑
        /// </summary>
        /// <param name="b"></param>
        /// <param name="e"></param>
        private void grdMain_CellBeginEdit(object b, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // Header indexes of -1 never reach the edit checks.
                if (e.ColumnIndex <= -1) return;
                if (e.RowIndex <= -1) return;

                long procedureID = 0;
                procedureID = grdMain["ProductionTaskNo", e.RowIndex].Value != DBNull.Value ? Convert.ToInt64(grdMain["ProductionTaskNo", e.RowIndex].Value) : 0;
                string strColName = (string)grdMain.Columns[e.ColumnIndex].DataPropertyName;
                // The task's completion flag is read as text; only the exact string "1" counts as
                // finished and cancels the edit for every column in the row.
                string bForeStatus;

                //看任务完工状态
                bForeStatus = this.grdMain.Rows[e.RowIndex].Cells["IsFactComplete"].Value.ToString();

                //已完工，不能编辑
                if (bForeStatus == "1")
                {
                    e.Cancel = true;
                    return;
                }

                // Rows without a positive task number cannot be edited, matching CellValueChanged,
                // which would not record them.
                if (procedureID <= 0)
                {
                    e.Cancel = true;
                    return;
                }

                // Only procedure columns get the per-procedure check; other columns stay editable
                // once the row checks pass.
                if (strColName.StartsWith("ACTBegin_")
                    || strColName.StartsWith("ACTEnd_")
                    || strColName.StartsWith("NeedQty_")
                    || strColName.StartsWith("FinishQty_")
                    || strColName.StartsWith("CurrentQty_")
                    || strColName.StartsWith("Description_"))
                {
                    //任务没有该工序时，不能编辑
                    string tempProcTemplateCellColumn = "ProductionProcessID_" + Convert.ToInt64(strColName.Split('_')[1]);
                    // The suffix is parsed to a number and back, so Description_12 looks up
                    // ProductionProcessID_12; a DBNull there means the task lacks that procedure
                    // and the edit is cancelled, while a grid without that column allows it.
                    if (this.grdMain.Columns.Contains(tempProcTemplateCellColumn)
                        && grdMain[tempProcTemplateCellColumn, e.RowIndex].Value == DBNull.Value)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        } 
        #endregion

        #region 工序列判断
        /// <summary>
        /// 是否为工序相关的列
        /// </summary>
        /// <param name="strItem">列名</param>
        /// <returns></returns>
        private bool GetItem(string strItem)
        {
            // Unlike the StartsWith tests in the event handlers, this uses Contains and also
            // matches ProductionProcessID_ columns, so those are hidden during column setup and
            // this method never shows them again.
            if (strItem.Contains("ACTBegin_")
                || strItem.Contains("ACTEnd_")
                || strItem.Contains("ProductionProcessID_")
                || strItem.Contains("FinishQty_")
                || strItem.Contains("NeedQty_")
                || strItem.Contains("Description_")
                || strItem.Contains("CurrentQty_"))
            {
                return true;
            }
            return false;
        } 
        #endregion

        #endregion

        #region 定制界面 - 基本信息的显示

        /// <summary>
        /// 重载表格格式编辑
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            #region 设置完工进度列的单元格
            // Swapping the cell template makes FinishPercent cells TSDataGridViewProcessCell
            // instances, which grdMain_CellFormatting casts to.
            if (this.grdMain.Columns.Contains("FinishPercent"))
            {
                ((DataGridViewColumn)grdMain.Columns["FinishPercent"]).CellTemplate = new TSDataGridViewProcessCell();
            }

            if (this.grdMain.Columns.Contains("FinishPercentValue"))
            {
                ((DataGridViewColumn)grdMain.Columns["FinishPercentValue"]).CellTemplate = new TSDataGridViewTextBoxCell();
            }
            #endregion

            // The presentation reference is cached here; grdMain_ApplyColumnGetQuickFilter reads
            // QuickFilterOriCriteria through it, so it depends on this method having run first.
            if (this.queryPresentation == null)
            { this.queryPresentation = Presentation as PTProductionTaskWorkProcess_Query; }

            // Each row of this table describes one procedure through WorkProcedureNCodeID and
            // NCodeName; with no table the procedure columns are left as the base built them.
            DataTable dTable = this.queryPresentation.csi.ToTable();

            if (dTable == null) return;

            #region 设置列不可见
            //工序列先隐藏，其余列计数作为工序列的起始显示位置
            int displayIndex = 0;
            // Procedure columns are hidden and the rest counted; the count becomes the display
            // index of the first procedure column, so all procedure groups follow the ordinary
            // columns.
            for (int i = 0; i < this.grdMain.Columns.Count; i++)
            {
                TSDataGridViewTextBoxColumn column = this.grdMain.Columns[i] as TSDataGridViewTextBoxColumn;

                if (GetItem(column.DataPropertyName))
                {
                    column.Visible = false;
                }
                else
                {
                    displayIndex++;
                }
            }
            #endregion

            #region 设置工序列
            string strColumns = string.Empty;
            string strUpperHeadText = string.Empty;

            // Rows are handled in table order, so procedures appear left to right in that order;
            // e.g. with ten non-procedure columns and all six columns present, the first procedure
            // takes display indexes 10 to 15.
            foreach (DataRow item in dTable.Rows)
            {
                strColumns = item["WorkProcedureNCodeID"].ToString();
                strUpperHeadText = item["NCodeName"].ToString();

                if (!this.grdMain.Columns.Contains("strUpperHeaderText"))
                {
                    List<string> lstColumns = new List<string>();
                    lstColumns.Add("ACTBegin_" + strColumns);
                    lstColumns.Add("ACTEnd_" + strColumns);
                    lstColumns.Add("NeedQty_" + strColumns);
                    lstColumns.Add("FinishQty_" + strColumns);
                    lstColumns.Add("CurrentQty_" + strColumns);
                    lstColumns.Add("Description_" + strColumns);

                    foreach (string key in lstColumns)
                    {
                        // A prefix missing from the grid is skipped without consuming a display
                        // index.
                        if (!this.grdMain.Columns.Contains(key)) continue;

                        TSDataGridViewTextBoxColumn tcolumn = this.grdMain.Columns[key] as TSDataGridViewTextBoxColumn;
                        tcolumn.DisplayIndex = displayIndex;
                        displayIndex++;

                        //已设置过表头的列直接显示
                        if (!string.IsNullOrWhiteSpace(tcolumn.UpperHeaderText))
                        {
                            // A column that already has an upper header is only moved and shown;
                            // its header, type, width and format are left as they are.
                            tcolumn.Visible = true;
                            continue;
                        }

                        string strHeadText = string.Empty;
                        // The prefix is everything up to and including the first underscore, e.g.
                        // CurrentQty_9 yields CurrentQty_, which selects the block below.
                        string strPrefix = key.Substring(0, key.IndexOf("_") + 1);

                        // Date columns show month and day only and are editable with a date
                        // prompt, while NeedQty and FinishQty columns are read-only integers.
                        if (strPrefix == "ACTBegin_")
                        {
                            strHeadText = "实际开始时间";
                            tcolumn.ReadOnly = false;
                            tcolumn.TSValueType = enTSTextBoxValueType.DateTime;
                            tcolumn.PromptButtonType = enPromptButtonType.DateTime;
                            tcolumn.Width = 70;
                            tcolumn.Format = "MM-dd";
                        }
                        else if (strPrefix == "ACTEnd_")
                        {
                            strHeadText = "完工时间";
                            tcolumn.ReadOnly = false;
                            tcolumn.TSValueType = enTSTextBoxValueType.DateTime;
                            tcolumn.PromptButtonType = enPromptButtonType.DateTime;
                            tcolumn.Width = 70;
                            tcolumn.Format = "MM-dd";
                        }
                        else if (strPrefix == "NeedQty_")
                        {
                            strHeadText = "需完成数";
                            tcolumn.ReadOnly = true;
                            tcolumn.TSValueType = enTSTextBoxValueType.Int;
                            tcolumn.PromptButtonType = enPromptButtonType.None;
                            tcolumn.Width = 50;
                        }
                        else if (strPrefix == "FinishQty_")
                        {
                            strHeadText = "累计完成数";
                            tcolumn.ReadOnly = true;
                            tcolumn.TSValueType = enTSTextBoxValueType.Int;
                            tcolumn.PromptButtonType = enPromptButtonType.None;
                            tcolumn.Width = 50;
                        }
                        else if (strPrefix == "CurrentQty_")
                        {
                            strHeadText = "当前完成数";
                            tcolumn.ReadOnly = false;      //当前完成数字段可编辑
                            tcolumn.TSValueType = enTSTextBoxValueType.Int;
                            tcolumn.PromptButtonType = enPromptButtonType.None;
                            tcolumn.Width = 50;
                        }
                        else if (strPrefix == "Description_")
                        {
                            strHeadText = "备注";
                            tcolumn.TSValueType = enTSTextBoxValueType.String;
                            tcolumn.ReadOnly = false;      //备注字段可编辑
                            tcolumn.PromptButtonType = enPromptButtonType.None;
                            tcolumn.Width = 40;
                        }

                        tcolumn.HeaderText = strHeadText;
                        // The procedure's NCodeName becomes the upper header shared by its
                        // columns, which also lets the check above recognise them as already set
                        // up on a later pass.
                        tcolumn.UpperHeaderText = strUpperHeadText;
                        tcolumn.Visible = true;
                        tcolumn.CanBeEmpty = true;
                    }
                }
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Repaints the grid so CellFormatting runs again for the visible cells.
        /// </summary>
        public void page_TSItemChecked()
        {
            this.grdMain.Invalidate();
        }

        #region OnGridSetDataSource

        /// <summary>
        /// 重载获取数据，清空已修改的数据集
        /// </summary>
        /// <param name="dvResult"></param>
        /// <param name="iToPageIndex"></param>
        /// <param name="iPageTotalCount"></param>
        /// <param name="lstAggregateAddColumns"></param>
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            // Recorded rows belong to the previous data source, so both dictionaries are emptied
            // after the base binds the new one.
            rowsChanged.Clear();
            cellIdsByRow.Clear();

            // Requests one full repaint from the next CellFormatting call.
            recolorPending = true;
        }

        #endregion

        #region 过滤
        #region 设置过滤
        private void grdMain_ColumnBuildFilterString(object b, ColumnBuildFilterStringArgs e)
        {
            // A null filter or Normal mode returns with IsHandled still false, leaving the event
            // unchanged.
            if (e.FilterInfo == null) return;

            if (e.FilterInfo.FilterMode == TSColumnFilterInfo.enFilterMode.Normal) return;

            // Only names of the form prefix_number are rewritten, e.g. NeedQty_7 splits into
            // NeedQty and 7.
            string[] processID = e.FilterInfo.ColumnName.Split('_');

            if (processID.Length < 2) return;

            long ProcessID;
            if (!long.TryParse(processID[1], out ProcessID)) return;

            string columnNameString = string.Empty;
            string filterString = string.Empty;

            string columnPrefix = processID[0];

            //需完成数
            if (columnPrefix == "NeedQty")
            {
                // Each grid prefix maps to the field it is filtered on; a prefix not listed, such
                // as CurrentQty, passes an empty name to BuildFilterString.
                columnNameString = "WorkProcedureQty";
            }
            //累计完成数
            else if (columnPrefix == "FinishQty")
            {
                columnNameString = "ProcedureFinishQty";
            }
            //开始时间
            else if (columnPrefix == "ACTBegin")
            {
                columnNameString = "ActualBeginDate";
            }
            //实际完成时间
            else if (columnPrefix == "ACTEnd")
            {
                columnNameString = "ActualEndDate";
            }
            //备注
            else if (columnPrefix == "Description")
            {
                columnNameString = "Description";
            }

            filterString = e.FilterInfo.BuildFilterString(columnNameString);

            // The procedure condition is always appended, joined with and only when the column
            // condition is not empty.
            if (!string.IsNullOrEmpty(filterString))
            {
                filterString = filterString + " and ";
            }

            // Example: NeedQty_7 produces the condition built on WorkProcedureQty followed by and
            // WorkProcedureNCodeID = 7.
            filterString = filterString + string.Format("WorkProcedureNCodeID = {0}", ProcessID);

            // The result is handed back through e with IsExtFilter and IsHandled set.
            e.IsExtFilter = true;
            e.IsHandled = true;
            e.FilterString = filterString;
        }
        #endregion
        #region 应用动态搜索
        private void grdMain_ApplyColumnGetQuickFilter(object b, ApplyColumnGetQuickFilterArgs e)
        {
            // Without extended filters the existing FilterString is left untouched.
            if (e.FilterDictExt == null || e.FilterDictExt.Count <= 0) return;

            // Holds the invoice detail IDs that matched every procedure filter processed so far.
            Dictionary<string, string> dictGroupFilterExt = new Dictionary<string, string>(0);
            int ifilterCount = 0;

            foreach (var key in e.FilterDictExt.Keys)
            {
                string[] processID = key.Split('_');
                long bomVersionID;

                // Keys not shaped prefix_number are ignored and do not count toward ifilterCount.
                if (processID.Length == 2 && Int64.TryParse(processID[1], out bomVersionID))
                {
                    ifilterCount++;
                    string filterString = e.FilterDictExt[key];

                    // The page's original quick filter criteria are ANDed onto each procedure
                    // filter before it is executed.
                    if (!string.IsNullOrWhiteSpace(this.queryPresentation.QuickFilterOriCriteria))
                    {
                        filterString = string.Format("({0}) and ({1})", filterString, this.queryPresentation.QuickFilterOriCriteria);
                    }

                    // Each filter is run as a view query returning InvoiceDetailID values.
                    DataView dvInvoice = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(210900, "InvoiceDetailID", filterString);

                    Dictionary<string, string> dictInvoiceIDs = new Dictionary<string, string>(0);

                    if (dvInvoice != null && dvInvoice.Count > 0)
                    {
                        foreach (DataRowView item in dvInvoice)
                        {
                            if (item["InvoiceDetailID"] != DBNull.Value)
                            {
                                // IDs are compared as trimmed strings.
                                string billID = item["InvoiceDetailID"].ToString().TrimEnd();

                                // The first qualifying filter seeds the set; each later one keeps
                                // only IDs also in the previous set, so the result is the
                                // intersection, e.g. {101, 205, 330} then {205, 330, 412} leaves
                                // {205, 330}.
                                if (ifilterCount == 1)
                                {
                                    if (!dictInvoiceIDs.ContainsKey(billID))
                                    {
                                        dictInvoiceIDs.Add(billID, string.Empty);
                                    }
                                }
                                else
                                {
                                    if (!dictInvoiceIDs.ContainsKey(billID) && dictGroupFilterExt.ContainsKey(billID))
                                    {
                                        dictInvoiceIDs.Add(billID, string.Empty);
                                    }
                                }
                            }
                        }
                    }

                    dictGroupFilterExt = dictInvoiceIDs;

                    // Once the intersection is empty no later filter can add to it, so the loop
                    // stops.
                    if (dictGroupFilterExt.Count == 0) break;
                }
            }

            // The leading 0 keeps the IN list non-empty; with no matches, or no qualifying keys,
            // the clause is InvoiceDetailID in (0).
            StringBuilder sbResultFilter = new StringBuilder("InvoiceDetailID in (0");

            foreach (var key in dictGroupFilterExt.Keys)
            {
                // IDs are inserted without quotes, e.g. InvoiceDetailID in (0, 205, 330).
                sbResultFilter.AppendFormat(", {0}", key);
            }

            sbResultFilter.Append(")");

            if (string.IsNullOrWhiteSpace(e.FilterString))
            {
                e.FilterString = sbResultFilter.ToString();
            }
            else
            {
                // An existing filter is kept and ANDed with the invoice clause.
                e.FilterString = string.Format("({0}) and ({1})", e.FilterString, sbResultFilter);
            }
        }
        #endregion
        #endregion
    }
}
