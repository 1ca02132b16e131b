/*
 * Drives the result grid of a production-task process plan, where each work procedure has its own
 * "ACTBegin_<code>" and "ACTEnd_<code>" date columns. Column setup hides the per-procedure
 * columns, then shows the begin and end pairs in procedure order, each pair under the procedure
 * name. Cell events colour dates against their warning days and block edits on confirmed rows or
 * on procedures with no process record. Edited rows and procedure codes are recorded in two
 * dictionaries keyed by ProductionTaskNo, and these are emptied each time data is bound. Column
 * filters on procedure dates become plan-date conditions plus a procedure condition, and quick
 * filters become a set of InvoiceDetailID values that every filtered column must share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.PT.Presentation;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.PERef;
using ZalveZa.PageCommon.Controls;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.PT.Adapter
{
    public partial class PTProductionTaskProcessProject_Result : ItemAttribQueryPage_PermResult
    {
        /// <summary>
        /// Commits a value still in the cell editor, so a changed value passes through
        /// grdMain_CellValueChanged; callers reading DictRowsChanged or DictCellsValue should call
        /// this first so a pending edit is included.
        /// </summary>
        internal void CommitPendingEdit()
        {
            grdMain.EndEdit();
        }
        #region Fields
        /// <summary>
        /// Returns the live dictionary, not a copy: ProductionTaskNo mapped to the numeric
        /// procedure codes whose begin or end date was edited, each code listed once.
        /// </summary>
        public Dictionary<long, List<long>> DictCellsValue
        {
            get
            {
                return m_DictCellsValue;
            }
        }
        /// <summary>
        /// Returns the live dictionary of ProductionTaskNo to the grid row last edited in a
        /// procedure date column.
        /// </summary>
        public Dictionary<long, DataGridViewRow> DictRowsChanged
        {
            get
            {
                return m_DictRowsChanged;
            }
        }

        /// <summary>
        /// Filled lazily: while the cached value is null, empty or whitespace, it is re-read from
        /// the filter control on every access, and a non-blank value stored by the query event
        /// takes precedence.
        /// </summary>
        public string FixedFilter
        {
            get
            {
                if (String.IsNullOrWhiteSpace(m_FixedFilter))
                {
                    m_FixedFilter = m_CtlProductionTaskFilter.FixedFilter;
                }
                return m_FixedFilter;
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// The criteria are stored before PerformQuery, so FixedFilter returns them from then on,
        /// including while the query runs; any exception goes to DealWithError instead of the
        /// caller.
        /// </summary>
        private void CtlProductionTaskFilter_QueryFilterEvent(object Sender, ProductionCirterialArgs e)
        {
            try
            {
                this.m_FixedFilter = e.CirterialFilterString;
                (this.Presentation as PTProductionTaskProcessProject_Query).PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
        #region Protected Methods
        /// <summary>
        /// 工序开始、结束日期列按结束日期和预警天数上色：已逾期显示粉色，在预警天数以内显示橙色；工序任务未创建时显示灰色
        /// 计划开工日期列显示浅黄色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // 只处理数据行
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    string strColumnName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    // A null ProductionTaskNo becomes 0, so such rows skip all background
                    // colouring but still get the foreground rule below.
                    long lProductionTaskNo = grdMain.Rows[e.RowIndex].Cells["ProductionTaskNo"].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain.Rows[e.RowIndex].Cells["ProductionTaskNo"].Value);
                    if (lProductionTaskNo > 0)
                    {
                        if (strColumnName.StartsWith("PlanStartWorkingDate"))
                        {
                            e.CellStyle.BackColor = Color.LightYellow;
                        }
                        if (strColumnName.StartsWith("ACTBegin_") || strColumnName.StartsWith("ACTEnd_"))
                        {
                            // The procedure code is the text after the first underscore, e.g.
                            // "ACTBegin_12" gives "12"; both the begin and end cell of a procedure
                            // are coloured from the end date.
                            string strWorkProcedureCode = strColumnName.Split('_')[1].ToString();
                            if (grdMain.Rows[e.RowIndex].Cells["ACTEnd_" + strWorkProcedureCode].Value != DBNull.Value)
                            {
                                DateTime dtPlanEndWorkingDate = Convert.ToDateTime(grdMain.Rows[e.RowIndex].Cells["ACTEnd_" + strWorkProcedureCode].Value);
                                // Days left are the end value minus today's date, rounded to the
                                // nearest whole number by Convert.ToInt32; an end value at 18:00
                                // today gives 0.75 days, which becomes 1.
                                TimeSpan DateSpan = dtPlanEndWorkingDate.Subtract(DateTime.Now.Date);
                                int iTotalDays = Convert.ToInt32(DateSpan.TotalDays);
                                // Missing warning days count as 0, so only an end date of today
                                // turns orange.
                                int iWarningDays = grdMain.Rows[e.RowIndex].Cells["WarningDate_" + strWorkProcedureCode].Value == DBNull.Value ? 0 : Convert.ToInt32(grdMain.Rows[e.RowIndex].Cells["WarningDate_" + strWorkProcedureCode].Value);
                                // With 3 warning days: end 2 days ago gives -2 and pink, end in 2
                                // days gives orange, end in 5 days keeps the default colour.
                                if (iTotalDays < 0)
                                {
                                    e.CellStyle.BackColor = Color.LightPink;
                                }
                                else if (iTotalDays <= iWarningDays)
                                {
                                    e.CellStyle.BackColor = Color.Orange;
                                }
                            }
                            string strProcessColumnName = "ProductionProcessID_" + strWorkProcedureCode;
                            // Grey is set last, so a procedure with no process record shows grey
                            // even when it is overdue or inside the warning window.
                            if (grdMain.Columns.Contains(strProcessColumnName) && grdMain.Rows[e.RowIndex].Cells[strProcessColumnName].Value == DBNull.Value)
                            {
                                e.CellStyle.BackColor = Color.LightGray;
                            }
                        }
                    }
                    // This applies to every data cell, including rows with no task number.
                    if (m_CtlProductionTaskFilter.CanOperate)
                    {
                        e.CellStyle.ForeColor = Color.DarkGray;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);

            }
        }

        /// <summary>
        /// 已确认的行不能编辑；工序任务未创建时，该工序的开始、结束日期不能编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // 只处理数据行
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    string strColumnName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    // A confirmed row, IsMakeKnown equal to "1" as text, blocks editing of every
                    // column in that row.
                    if (grdMain.Rows[e.RowIndex].Cells["IsMakeKnown"].Value.ToString() == "1")
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (strColumnName.Contains("ACTBegin_") || strColumnName.Contains("ACTEnd_"))
                    {
                        // Both prefixes are stripped to leave the procedure code, e.g. "ACTEnd_12"
                        // gives "12".
                        string strWorkProcedureCode = strColumnName.Replace("ACTBegin_", "");
                        strWorkProcedureCode = strWorkProcedureCode.Replace("ACTEnd_", "");
                        // A DBNull value turns into an empty string here, so a procedure without a
                        // process record cannot have its dates edited.
                        if (grdMain.Rows[e.RowIndex].Cells["ProductionProcessID_" + strWorkProcedureCode].Value.ToString() == "")
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 记录修改过的行以及每行修改过的工序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // 只处理数据行
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    // A null task number becomes 0, so all such rows share the key 0 in both
                    // dictionaries.
                    long ProductionTaskNo = grdMain.Rows[e.RowIndex].Cells["ProductionTaskNo"].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain.Rows[e.RowIndex].Cells["ProductionTaskNo"].Value);
                    string columnName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    // Editing the planned start date ticks the row's Z_Select box unless it is
                    // already set to something other than "0".
                    if (columnName.Equals("PlanStartWorkingDate"))
                    {
                        object objSelect = grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value;
                        if (objSelect == DBNull.Value || objSelect.ToString() == "0")
                        {
                            grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value = "1";
                        }
                    }
                    // Only procedure date columns are recorded; other columns change nothing in
                    // the dictionaries.
                    if (columnName.Contains("ACTBegin_") || columnName.Contains("ACTEnd_"))
                    {
                        //判断这个是否已经保存过了
                        if (m_DictRowsChanged.ContainsKey(ProductionTaskNo))
                        {
                            // The row reference is overwritten, so the dictionary holds one row
                            // per task no matter how many cells change.
                            m_DictRowsChanged[ProductionTaskNo] = grdMain.Rows[e.RowIndex] as DataGridViewRow;
                        }
                        else
                        {
                            m_DictRowsChanged.Add(ProductionTaskNo, grdMain.Rows[e.RowIndex] as DataGridViewRow);
                        }
                        List<Int64> lstCell = null;
                        long lCell = 0;
                        if (m_DictCellsValue.ContainsKey(ProductionTaskNo))
                        {
                            lstCell = m_DictCellsValue[ProductionTaskNo];
                            // Codes are stored once per task: editing ACTBegin_12 and then
                            // ACTEnd_12 for task 5 leaves DictCellsValue[5] as [12].
                            lCell = Convert.ToInt64(columnName.Split('_')[1]);
                            if (!lstCell.Contains(lCell))
                            {
                                lstCell.Add(lCell);
                            }
                            m_DictCellsValue[ProductionTaskNo] = lstCell;
                        }
                        else
                        {
                            lstCell = new List<long>();
                            lCell = Convert.ToInt64(columnName.Split('_')[1]);
                            lstCell.Add(lCell);
                            m_DictCellsValue.Add(ProductionTaskNo, lstCell);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 判断列名是否为工序的开始日期、结束日期或工序任务列
        /// </summary>
        /// <param name="strWorkProcedureCode"></param>
        /// <returns></returns>
        private bool CheckFinishOrStart(string strWorkProcedureCode)
        {
            // Returns true for any name containing a begin, end or process-record marker;
            // OnGridColumnBuilt uses it to decide which columns to hide.
            if (strWorkProcedureCode.Contains("ACTBegin_") || strWorkProcedureCode.Contains("ACTEnd_"))
            {
                return true;
            }
            else if (strWorkProcedureCode.Contains("ProductionProcessID_"))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 隐藏工序相关列，再按工序顺序显示并设置工序的开始、结束日期列
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            DataTable dsWorkProcedures = null;
            int index = 0;
            int i = 0;
            TSDataGridViewTextBoxColumn curTextBoxColumn;
            string strWorkProcedureCode = string.Empty;
            string strWorkProcedureName = string.Empty;
            // The base call runs first so the grid columns exist before they are hidden and
            // reordered.
            base.OnGridColumnBuilt();
            // The presentation is cached on the first build and reused later, including by the
            // quick-filter handler.
            if (m_QueryPresentation == null)
            {
                m_QueryPresentation = this.Presentation as PTProductionTaskProcessProject_Query;
            }
            // Each row is read for WorkProcedureNCodeID and NCodeName, and row order sets the
            // order of the procedure columns.
            dsWorkProcedures = m_QueryPresentation.WorkProcedureCodes.ToTable();
            if (dsWorkProcedures != null)
            {
                int iColCount = grdMain.Columns.Count;
                for (int n = 0; n < iColCount; n++)
                {
                    // Every grid column must be a TSDataGridViewTextBoxColumn here, because the
                    // cast result is used without a check.
                    curTextBoxColumn = grdMain.Columns[n] as TSDataGridViewTextBoxColumn;
                    string columnName = curTextBoxColumn.DataPropertyName;
                    if (CheckFinishOrStart(columnName))
                    {
                        curTextBoxColumn.Visible = false;
                    }
                    else
                    {
                        // i counts the non-procedure columns, so the procedure columns get display
                        // positions after them.
                        i++;
                    }
                }
                // With 6 ordinary columns and procedures 10 and 20, ACTBegin_10 goes to 6,
                // ACTEnd_10 to 7, ACTBegin_20 to 8 and ACTEnd_20 to 9; ProductionProcessID_
                // columns stay hidden.
                index = i;
                foreach (DataRow dr in dsWorkProcedures.Rows)
                {
                    strWorkProcedureCode = dr["WorkProcedureNCodeID"].ToString();
                    strWorkProcedureName = dr["NCodeName"].ToString();
                    // The block runs only while the grid has no column named strUpperHeaderText.
                    if (!grdMain.Columns.Contains("strUpperHeaderText"))
                    {
                        List<string> colNames = new List<string>();
                        colNames.Add("ACTBegin_" + strWorkProcedureCode);
                        colNames.Add("ACTEnd_" + strWorkProcedureCode);
                        foreach (var item in colNames)
                        {
                            // A missing date column is skipped and does not use up a display
                            // position.
                            if (!grdMain.Columns.Contains(item))
                            {
                                continue;
                            }
                            TSDataGridViewTextBoxColumn curCol = grdMain.Columns[item] as TSDataGridViewTextBoxColumn;
                            curCol.DisplayIndex = index;
                            index++;
                            // A column that already has an upper header was set up by an earlier
                            // build, so it is only repositioned and shown again.
                            if (!string.IsNullOrWhiteSpace(curCol.UpperHeaderText))
                            {
                                curCol.Visible = true;
                                continue;
                            }
                            string strHeaderText = string.Empty;
                            // The prefix up to and including the first underscore selects the
                            // header: begin time for ACTBegin_ and end time for ACTEnd_.
                            string strColTime = item.Substring(0, item.IndexOf("_") + 1);
                            if (strColTime == "ACTBegin_")
                            {
                                strHeaderText = "开始时间";
                            }
                            else if (strColTime == "ACTEnd_")
                            {
                                strHeaderText = "结束时间";
                            }
                            // The column becomes an editable, nullable date with a picker, shown
                            // as month-day in a narrow cell, and grouped under the procedure name.
                            curCol.ReadOnly = false;
                            curCol.TSValueType = enTSTextBoxValueType.DateTime;
                            curCol.PromptButtonType = enPromptButtonType.DateTimePicker;
                            curCol.Width = 40;
                            curCol.Format = "MM-dd";
                            curCol.HeaderText = strHeaderText;
                            curCol.UpperHeaderText = strWorkProcedureName;
                            curCol.Visible = true;
                            curCol.CanBeEmpty = true;
                        }
                    }
                }
            }
            else
            {
                return;
            }
        }
        /// <summary>
        /// 绑定数据后清空已记录的修改
        /// </summary>
        /// <param name="dvResult"></param>
        /// <param name="iToPageIndex"></param>
        /// <param name="iPageTotalCount"></param>
        /// <param name="lstAggregateAddColumns"></param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // Recorded edits refer to the rows that were bound before, so both dictionaries are
            // emptied after the base call binds new data, which also drops anything recorded while
            // binding.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            m_DictRowsChanged.Clear();
            m_DictCellsValue.Clear();
        }
        /// <summary>
        /// 返回选择的行数据
        /// </summary>
        /// <param name="lstSelected"></param>
        public void ReadSelectRows(out List<long> lstSelected)
        {
            // The list is always new and is empty when nothing is ticked; ticked rows with a null
            // ProductionTaskNo are left out.
            lstSelected = new List<long>();
            List<DataRow> lstSelectedRows = ReadSelectedCheckBox();
            foreach (DataRow dr in lstSelectedRows)
            {
                if (dr["ProductionTaskNo"] != DBNull.Value)
                {
                    lstSelected.Add(Convert.ToInt64(dr["ProductionTaskNo"]));
                }
            }
        }
        /// <summary>
        /// 设置选择的行数据
        /// </summary>
        /// <param name="lstSelected"></param>
        public void SetOriginalRowsSelected(List<long> lstSelected)
        {
            // The grid's DataSource must be a DataView here; rows in the list get Z_Select set to
            // 1, and no other row is unticked.
            foreach (DataRowView dr in (grdMain.DataSource as DataView))
            {
                if (dr["ProductionTaskNo"] != DBNull.Value)
                {
                    long lProductionTaskNo = Convert.ToInt64(dr["ProductionTaskNo"]);
                    if (lstSelected.Contains(lProductionTaskNo))
                    {
                        dr["Z_Select"] = 1;
                    }
                }
            }
        }
        private void dgvController_ColumnBuildFilterString(object Sender, ColumnBuildFilterStringArgs e)
        {
            string strWorkProcedures = string.Empty;
            long lWorkProcedureCode;
            string strDateColName = string.Empty;
            string strDateCol = string.Empty;
            string[] strDataDate;
            // The do-while(false) is a block that can be left with break; every break leaves e
            // unchanged.
            do
            {
                if (e.FilterInfo == null)
                {
                    break;
                }
                if (e.FilterInfo.FilterMode == default(TSColumnFilterInfo.enFilterMode))
                {
                    break;
                }
                else
                {
                    // The column name is split on underscores and needs a numeric second part,
                    // e.g. "ACTEnd_12" gives procedure 12.
                    strDataDate = e.FilterInfo.ColumnName.Split('_');
                }
                if (strDataDate.Length < 2)
                {
                    break;
                }
                if (!long.TryParse(strDataDate[1], out lWorkProcedureCode))
                {
                    break;
                }
                // ACTBegin maps to PlanBeginDate and ACTEnd to PlanEndDate; any other prefix
                // leaves the date column name empty.
                strDateCol = string.Empty;
                //工序
                if (strDataDate[0] == "ACTBegin")
                {
                    strDateCol = "PlanBeginDate";
                }
                else if (strDataDate[0] == "ACTEnd")
                {
                    strDateCol = "PlanEndDate";
                }
                // When the date condition is not empty, the procedure test is joined to it with
                // "and".
                strDateColName = e.FilterInfo.BuildFilterString(strDateCol);
                if (!string.IsNullOrEmpty(strDateColName))
                {
                    strDateColName = strDateColName + " and ";
                }
                // For ACTEnd_12 the result is "<date condition on PlanEndDate> and
                // WorkProcedureNCodeID = 12", or just "WorkProcedureNCodeID = 12" when no date
                // condition is built.
                strWorkProcedures = strDateColName + string.Format("WorkProcedureNCodeID = {0}", lWorkProcedureCode);
                e.IsExtFilter = true;
                e.IsHandled = true;
                e.FilterString = strWorkProcedures;
            } while (false);
        }
        /// <summary>
        /// 按各工序列的快速筛选条件查询符合条件的明细ID，取交集后组合成筛选条件
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void dgvController_ApplyColumnGetQuickFilter(object Sender, ApplyColumnGetQuickFilterArgs e)
        {
            Dictionary<string, string> dictInvoiceDetails = null;
            int iCountKeys = 0;

            // When there are no extended column filters, e.FilterString is left as it was.
            if (e.FilterDictExt == null)
            {
                return;
            }

            if (e.FilterDictExt.Count <= 0)
            {
                return;
            }

            // The dictionary keys act as the running set of InvoiceDetailID values that match
            // every column processed so far.
            dictInvoiceDetails = new Dictionary<string, string>(0);
            foreach (string columnName in e.FilterDictExt.Keys)
            {
                string[] splitNames = columnName.Split('_');
                long lWorkProcedureNCodeID;

                // Keys need exactly two parts with a numeric second part; others are skipped and
                // not counted.
                if (splitNames.Length != 2 || !long.TryParse(splitNames[1], out lWorkProcedureNCodeID))
                {
                    continue;
                }
                // The first valid key seeds the set, and each later key narrows it.
                iCountKeys++;
                string strColumnFilter = e.FilterDictExt[columnName];
                // The base quick-filter criteria are added to each column's filter, so every
                // lookup respects them.
                if (!string.IsNullOrWhiteSpace(m_QueryPresentation.QuickFilterOriCriteria))
                {
                    strColumnFilter = string.Format("({0}) and ({1})", strColumnFilter, m_QueryPresentation.QuickFilterOriCriteria);
                }
                // ExecuteViewQuery is called with 210900, the column InvoiceDetailID and the
                // combined filter.
                DataView dvInvoiceDetails = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(210900, "InvoiceDetailID", strColumnFilter);

                //当列过滤的内容存在F_InvoiceDetail中的某些记录的时候
                Dictionary<string, string> dictCurrent = new Dictionary<string, string>(0);
                if (dvInvoiceDetails != null && dvInvoiceDetails.Count > 0)
                {
                    foreach (DataRowView dr in dvInvoiceDetails)
                    {
                        string strInvoicedetailId;

                        if (dr["InvoiceDetailID"] == DBNull.Value)
                        {
                            continue;
                        }

                        // IDs are trimmed and compared as text, and duplicates in one result are
                        // skipped.
                        strInvoicedetailId = dr["InvoiceDetailID"].ToString().TrimEnd();
                        if (dictCurrent.ContainsKey(strInvoicedetailId))
                        {
                            continue;
                        }

                        // After the first key, an ID is kept only if it was in the previous set,
                        // which gives the intersection.
                        if (iCountKeys == 1 || dictInvoiceDetails.ContainsKey(strInvoicedetailId))
                        {
                            dictCurrent.Add(strInvoicedetailId, string.Empty);
                        }
                    }
                }

                // An empty intersection stops the loop early, since later columns cannot add IDs
                // back.
                dictInvoiceDetails = dictCurrent;
                if (dictInvoiceDetails.Count == 0)
                {
                    break;
                }
            }

            // The list starts with 0 so the IN clause is never empty: IDs 7 and 9 give
            // "InvoiceDetailID in (0, 7, 9)", and with no match or no valid key it is
            // "InvoiceDetailID in (0)".
            StringBuilder sb = new StringBuilder("InvoiceDetailID in (0");
            foreach (string strInvoiceDetailId in dictInvoiceDetails.Keys)
            {
                sb.AppendFormat(", {0}", strInvoiceDetailId);
            }
            sb.Append(")");
            // An existing filter string is kept and combined with the ID list by "and".
            if (string.IsNullOrWhiteSpace(e.FilterString))
            {
                e.FilterString = sb.ToString();
            }
            else{
                e.FilterString = string.Format("({0}) and ({1})",e.FilterString,sb.ToString());
            }
        }
        #endregion
        #region Private Fields
        /// <summary>
        /// Keyed by ProductionTaskNo and filled only by grdMain_CellValueChanged.
        /// </summary>
        private Dictionary<long, DataGridViewRow> m_DictRowsChanged = new Dictionary<long, DataGridViewRow>();
        /// <summary>
        /// Keyed by ProductionTaskNo; each list holds numeric procedure codes with no repeats.
        /// </summary>
        private Dictionary<long, List<long>> m_DictCellsValue = new Dictionary<long, List<long>>();
        /// <summary>
        /// Stays null until the query event or the first FixedFilter read fills it.
        /// </summary>
        private string m_FixedFilter = null;
        /// <summary>
        /// Set in OnGridColumnBuilt, so the quick-filter handler needs the columns to be built
        /// before it runs.
        /// </summary>
        private PTProductionTaskProcessProject_Query m_QueryPresentation = null;
        /// <summary>
        /// Starts null, and both FixedFilter and grdMain_CellFormatting read it without a check, so
        /// it must be set before either runs.
        /// </summary>
        private CtlProductionTaskFilter m_CtlProductionTaskFilter = null;

        #endregion
    }
}
