/*
 * Provides the result grid for a production-process planning page, where each invoice detail row
 * has a begin-date and end-date column for every work procedure. OnGridColumnBuilt hides all
 * procedure columns and then re-shows the ACTBegin_/ACTEnd_ pair for each procedure in the
 * presenter's dvWorkProcedure table, placed after the ordinary columns. While the user edits, the
 * cell events colour overdue or due-soon dates, block edits where a row has no production process,
 * and record the changed rows and procedure IDs in two dictionaries. Those dictionaries are
 * cleared on every new data binding. The two filter handlers turn per-procedure column filters
 * into an InvoiceDetailID IN list, using a server view query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.GA.BaseComponent;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Controls;
using ZalveZa.PT.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.PT.Adapter
{
    /// <summary>
    /// 任务状态处理结果列表
    /// </summary>
    public partial class PTProductProcessProjectNew_Result : ItemAttribQueryPage_PermResult
    {
        #region 成员变量
        /// <summary>
        /// 所有改变过的单元格，以InvoiceDetailID作为Key，值保存的是修改过的工序编号
        /// </summary>
        public Dictionary<Int64, List<Int64>> DictCellsValue
        {
            get
            {
                // The list for each InvoiceDetailID holds procedure IDs parsed from the suffix of
                // the edited column name, with no duplicates, so editing ACTBegin_7 and ACTEnd_7
                // on one row records 7 once.
                return m_dictCellsValue;
            }
        }
        /// <summary>
        /// 得到所有修改过的行
        /// </summary>
        public Dictionary<Int64, DataGridViewRow> DictRowsChanged
        {
            get
            {
                // Holds the most recent DataGridViewRow object for each edited InvoiceDetailID.
                // Only ACTBegin_/ACTEnd_ edits add entries.
                return m_dictRowsChanged;
            }
        }
        /// <summary>
        /// 固定过滤条件，为空时取筛选面板的固定过滤条件
        /// </summary>
        public string FixedFilter
        {
            get
            {
                // A blank cached value falls back to the filter panel's fixed filter, and that
                // value is then cached. After a search, the query event's criteria string is
                // returned instead, for as long as it is not blank.
                if (string.IsNullOrWhiteSpace(m_strFilter))
                {
                    m_strFilter = this.FilterPanelWithQuery.FixedFilter;
                }
                return m_strFilter;
            }
        }
        #endregion
        #region 事件

        /// <summary>
        /// 结束表格的编辑状态
        /// </summary>
        internal void CommitPendingEdits()
        {
            // Commits the cell being edited, so that its pending value reaches CellValueChanged
            // and the change dictionaries before a caller reads them.
            this.grdMain.EndEdit();
        }

        /// <summary>
        /// 查询条件点击搜索按钮引发的查询事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtQueryWaitingOuter_QueryFilterEvent(object sender, ProductionCirterialArgs e)
        {
            try
            {
                // The criteria are stored before PerformQuery runs, so FixedFilter already returns
                // them during that query.
                this.m_strFilter = e.CirterialFilterString;
                ((PTProductProcessProjectNew_Query)this.Presentation).PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 设置显示单元格的颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                //点击列头进行排序或调整列顺序
                if (e.ColumnIndex < 0) return;
                if (e.RowIndex < 0) return;

                // When the panel reports CanOperate, every data cell's text is greyed, including
                // rows that return early below.
                if (this.FilterPanelWithQuery.CanOperate)
                {
                    e.CellStyle.ForeColor = Color.DarkGray;
                }

                string eDataPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                Int64 invoiceDetailId;
                if (this.grdMain["InvoiceDetailID", e.RowIndex].Value != DBNull.Value)
                {
                    // A null InvoiceDetailID becomes 0, and such rows get no background colouring
                    // at all. This includes the PlanStartWorkingDate highlight, because the method
                    // returns early.
                    invoiceDetailId = Convert.ToInt64(this.grdMain["InvoiceDetailID", e.RowIndex].Value);
                }
                else
                {
                    invoiceDetailId = 0;
                }

                if (invoiceDetailId <= 0) return;

                if (eDataPropertyName.StartsWith("ACTBegin_") || eDataPropertyName.StartsWith("ACTEnd_"))
                {
                    // For the column "ACTEnd_12", the split gives "12". Both the begin and end
                    // columns of procedure 12 are then coloured from the same end date.
                    string strProcedureCode = eDataPropertyName.Split('_')[1].ToString();

                    if (this.grdMain["ACTEnd_" + strProcedureCode, e.RowIndex].Value != DBNull.Value)
                    {
                        DateTime timeEnd = Convert.ToDateTime(this.grdMain["ACTEnd_" + strProcedureCode, e.RowIndex].Value);
                        // TotalDays is measured from today's midnight, and Convert.ToInt32 rounds
                        // to the nearest whole number. An end date of yesterday gives -1, which is
                        // pink. An end date three days ahead with a warning of 5 gives 3, which is
                        // orange.
                        TimeSpan tsDay = timeEnd.Subtract(DateTime.Now.Date);
                        int intDay = Convert.ToInt32(tsDay.TotalDays);

                        int intWarningDate;
                        if (this.grdMain["WarningDate_" + strProcedureCode, e.RowIndex].Value == DBNull.Value)
                        {
                            // With no warning value the threshold is 0, so only an end date of
                            // today turns orange.
                            intWarningDate = 0;
                        }
                        else
                        {
                            intWarningDate = Convert.ToInt32(this.grdMain["WarningDate_" + strProcedureCode, e.RowIndex].Value);
                        }

                        if (intDay < 0)
                        {
                            //已超过结束时间
                            e.CellStyle.BackColor = Color.LightPink;
                        }
                        else if (intDay <= intWarningDate)
                        {
                            //进入提醒天数
                            e.CellStyle.BackColor = Color.Orange;
                        }
                    }

                    string strProcessColumn = "ProductionProcessID_" + strProcedureCode;
                    // The Contains check avoids indexing a column the query did not return. This
                    // grey is applied after the pink or orange, so it overrides them when the row
                    // has no production process for the procedure.
                    if (this.grdMain.Columns.Contains(strProcessColumn)
                        && this.grdMain[strProcessColumn, e.RowIndex].Value == DBNull.Value)
                    {
                        //没有对应的生产工序
                        e.CellStyle.BackColor = Color.LightGray;
                    }
                }

                // Uses StartsWith, so any column whose name begins with PlanStartWorkingDate is
                // shaded.
                if (eDataPropertyName.StartsWith("PlanStartWorkingDate"))
                {
                    e.CellStyle.BackColor = Color.LightYellow;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 正在编辑单位格引发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                //点击列头进行排序或调整列顺序
                if (e.ColumnIndex < 0) return;
                if (e.RowIndex < 0) return;

                string strColumnPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                if (strColumnPropertyName.Contains("ACTBegin_") || strColumnPropertyName.Contains("ACTEnd_"))
                {
                    string strHeadNo;
                    // Removing either prefix leaves the procedure code, for example "ACTBegin_12"
                    // becomes "12". It is used to look up that procedure's ProductionProcessID_
                    // column on the same row.
                    strHeadNo = strColumnPropertyName.Replace("ACTBegin_", "");
                    strHeadNo = strHeadNo.Replace("ACTEnd_", "");

                    // DBNull.Value.ToString() returns an empty string, so a null process ID
                    // cancels the edit before the editor opens.
                    if (this.grdMain["ProductionProcessID_" + strHeadNo, e.RowIndex].Value.ToString() == "")
                    {
                        //该步骤不可编辑
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 单元格结束引发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Int64 iInvoiceDetailID;
            string strColumnPropertyName;
            try
            {
                if (e.RowIndex < 0) return;
                if (e.ColumnIndex < 0) return;
                List<Int64> lstColumnIndex;
                // A null InvoiceDetailID becomes 0. Rows with an ID of 0 or less are never tracked
                // or auto-selected.
                iInvoiceDetailID = this.grdMain["InvoiceDetailID", e.RowIndex].Value != DBNull.Value ? Convert.ToInt64(this.grdMain["InvoiceDetailID", e.RowIndex].Value) : 0;
                strColumnPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                if (iInvoiceDetailID <= 0) return;

                if (strColumnPropertyName.Equals("PlanStartWorkingDate"))
                {
                    object objSelect = this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value;
                    // Editing the planned start date ticks the row's Z_Select checkbox when it is
                    // null or "0", so the edited row is included in ReadSelectRows.
                    if (objSelect == DBNull.Value || objSelect.ToString() == "0")
                    {
                        this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value = "1";
                    }
                }

                // Only procedure begin/end columns are recorded in the change dictionaries. Every
                // other column stops here.
                if (!strColumnPropertyName.StartsWith("ACTBegin_") && !strColumnPropertyName.StartsWith("ACTEnd_"))
                {
                    return;
                }

                if (this.DictRowsChanged.ContainsKey(iInvoiceDetailID))
                {
                    // The stored row reference is replaced on every edit, so the dictionary always
                    // holds the current row object for that InvoiceDetailID.
                    this.DictRowsChanged[iInvoiceDetailID] = this.grdMain.Rows[e.RowIndex];
                }
                else
                {
                    this.DictRowsChanged.Add(iInvoiceDetailID, this.grdMain.Rows[e.RowIndex]);
                }

                //查找此业务单的修改结果
                if (this.DictCellsValue.ContainsKey(iInvoiceDetailID))
                {
                    lstColumnIndex = this.DictCellsValue[iInvoiceDetailID];
                    // The text after the first underscore must parse as Int64. A non-numeric
                    // suffix throws, and the exception goes to WinFunction.DealWithError without
                    // recording that edit.
                    Int64 iStepId = Convert.ToInt64(strColumnPropertyName.Split('_')[1]);

                    //修改结果包含此次修改操作的工序，不添加
                    if (!lstColumnIndex.Contains(iStepId))
                    {
                        lstColumnIndex.Add(iStepId);
                    }
                    this.DictCellsValue[iInvoiceDetailID] = lstColumnIndex;
                }
                else
                {
                    lstColumnIndex = new List<Int64>();
                    Int64 iStepId = Convert.ToInt64(strColumnPropertyName.Split('_')[1]);
                    lstColumnIndex.Add(iStepId);
                    this.DictCellsValue.Add(iInvoiceDetailID, lstColumnIndex);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion
        #region 方法

        #region “IsProcedureColumn”是否工序列的判断方法
        /// <summary>
        /// 判断列是否为工序相关的列
        /// </summary>
        /// <param name="strColumnPropertyName">列名</param>
        /// <returns>[True]工序列、[False]其他列</returns>
        private bool IsProcedureColumn(string strColumnPropertyName)
        {
            // Matching uses Contains rather than StartsWith, so any column name holding one of
            // these three fragments counts as a procedure column and is hidden in
            // OnGridColumnBuilt.
            if (strColumnPropertyName.Contains("ACTBegin_"))
            {
                return true;
            }
            if (strColumnPropertyName.Contains("ACTEnd_"))
            {
                return true;
            }
            return strColumnPropertyName.Contains("ProductionProcessID_");
        }
        #endregion
        #region “GetList”获取选中工序列表方法
        /// <summary>
        /// 获取选中工序列表方法
        /// </summary>
        /// <param name="lstSelected"></param>
        public void ReadSelectRows(out List<Int64> lstSelected)
        {
            // The list is always new, and it is empty when nothing is checked. Checked rows with a
            // null InvoiceDetailID are left out.
            lstSelected = new List<Int64>();
            foreach (DataRow objRow in base.ReadSelectedCheckBox())
            {
                if (objRow["InvoiceDetailID"] != System.DBNull.Value)
                {
                    lstSelected.Add(Convert.ToInt64(objRow["InvoiceDetailID"]));
                }
            }
        }

        #endregion
        #region 重新抓取的时候需要重新赋值
        /// <summary>
        /// 重新抓取的时候需要重新赋值
        /// </summary>
        /// <param name="lstSelected"></param>
        public void SetOriginalRowsSelected(List<Int64> lstSelected)
        {
            // Only sets Z_Select to 1 for IDs in the list and never clears other rows. Together
            // with ReadSelectRows, this lets a caller save the checked IDs before a re-fetch and
            // tick them again after it.
            foreach (DataRowView drvRow in ((TSDataGridView)this.grdMain).DataSource)
            {
                if (drvRow["InvoiceDetailID"] != System.DBNull.Value)
                {
                    Int64 iInvoiceDetailID = Convert.ToInt64(drvRow["InvoiceDetailID"]);
                    if (lstSelected.Contains(iInvoiceDetailID))
                    {
                        drvRow["Z_Select"] = 1;
                    }
                }
            }
        }
        #endregion
        #endregion

        #region 基类方法重写

        /// <summary>
        /// DataGridView创建完表格头后，可以进行自定义的列头设置
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            #region 对列进行修改
            DataTable dtProcedure;
            //非工序列的数量
            int intTemp = -1;
            int i;
            int intColumnCount;
            int intDisplayIndex;
            TSDataGridViewTextBoxColumn selectColumn;
            string dataFieldName;
            //工序
            string strProcedureNCodeIDValue = string.Empty;
            string strNCodeNameValue = string.Empty;
            string strHeaderText;
            string strColumnPrefix;

            //工艺
            if (this.m_presentationQuery == null)
            {
                // The presenter is cached here on first use. ApplyColumnGetQuickFilter reads the
                // same field, so it relies on this method having run first.
                this.m_presentationQuery = this.Presentation as PTProductProcessProjectNew_Query;
            }
            // Each row of this table describes one procedure, giving the WorkProcedureNCodeID used
            // as a column suffix and the NCodeName shown above its date pair.
            dtProcedure = this.m_presentationQuery.dvWorkProcedure.ToTable();

            if (dtProcedure == null)
            {
                return;
            }

            intColumnCount = this.grdMain.Columns.Count;
            // First pass: hide every procedure column and count the others. intTemp starts at -1,
            // so with 5 non-procedure columns it ends at 4.
            for (i = 0; i < intColumnCount; i++)
            {
                selectColumn = this.grdMain.Columns[i] as TSDataGridViewTextBoxColumn;
                dataFieldName = selectColumn.DataPropertyName;

                //工序列先隐藏
                if (this.IsProcedureColumn(dataFieldName))
                {
                    selectColumn.Visible = false;
                }
                else
                {
                    intTemp++;
                }
            }

            //工序列排在其他列之后
            intDisplayIndex = intTemp + 1;

            foreach (DataRow drwProcedure in dtProcedure.Rows)
            {
                strProcedureNCodeIDValue = drwProcedure["WorkProcedureNCodeID"].ToString();
                strNCodeNameValue = drwProcedure["NCodeName"].ToString();

                if (!this.grdMain.Columns.Contains("strUpperHeaderText"))
                {
                    List<string> list = new List<string>();
                    list.Add("ACTBegin_" + strProcedureNCodeIDValue);
                    list.Add("ACTEnd_" + strProcedureNCodeIDValue);
                    // For each procedure the begin column is placed before the end column. A
                    // column missing from the grid is skipped and takes no display position.
                    foreach (string draw in list)
                    {
                        if (!this.grdMain.Columns.Contains(draw))
                        {
                            continue;
                        }

                        selectColumn = this.grdMain.Columns[draw] as TSDataGridViewTextBoxColumn;
                        selectColumn.DisplayIndex = intDisplayIndex;
                        intDisplayIndex++;

                        //已设置过的列只需显示
                        if (!string.IsNullOrWhiteSpace(selectColumn.UpperHeaderText))
                        {
                            selectColumn.Visible = true;
                            continue;
                        }

                        strHeaderText = string.Empty;
                        // The prefix runs through the first underscore, so "ACTEnd_12" gives
                        // "ACTEnd_".
                        strColumnPrefix = draw.Substring(0, draw.IndexOf("_") + 1);

                        if (strColumnPrefix == "ACTBegin_")
                        {
                            strHeaderText = "开始时间";
                            selectColumn.ReadOnly = false;
                            selectColumn.TSValueType = enTSTextBoxValueType.Date;
                            selectColumn.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Calendar;
                            selectColumn.Width = 40;
                            //只显示月日
                            selectColumn.Format = "MM-dd";
                        }
                        else if (strColumnPrefix == "ACTEnd_")
                        {
                            strHeaderText = "结束时间";
                            selectColumn.ReadOnly = false;
                            selectColumn.TSValueType = enTSTextBoxValueType.Date;
                            selectColumn.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Calendar;
                            selectColumn.Width = 40;
                            //只显示月日
                            selectColumn.Format = "MM-dd";
                        }

                        selectColumn.HeaderText = strHeaderText;
                        // The procedure name goes into the upper header, which is shared by the
                        // begin and end columns. The lower header only says start time or end
                        // time.
                        selectColumn.UpperHeaderText = strNCodeNameValue;
                        selectColumn.Visible = true;
                        selectColumn.CanBeEmpty = true;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 绑定数据后的事件
        /// </summary>
        /// <param name="dvResult">绑定的数据</param>
        /// <param name="iToPageIndex">现在的页码</param>
        /// <param name="iPageTotalCount">一共有多少条数据</param>
        /// <param name="lstAggregateAddColumns">有添加别的列</param>
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // Any rebind replaces the grid rows, so the tracked row references and procedure IDs
            // are discarded. They belong to the data that was just replaced.
            DictRowsChanged.Clear();
            DictCellsValue.Clear();
        }

        #endregion

        /// <summary>
        /// Turns a filter on a procedure date column into a filter on that procedure's planned
        /// date. "ACTBegin_12" maps to PlanBeginDate and "ACTEnd_12" maps to PlanEndDate, each
        /// joined with "WorkProcedureNCodeID = 12".
        /// </summary>
        private void grdMain_ColumnBuildFilterString(object sender, ColumnBuildFilterStringArgs e)
        {
            //工序开始、结束时间列转换为按工序的计划时间查找
            string[] strCol;
            long wfQuickFiterCriteria;
            string strFilter;
            string strColType;
            if (e.FilterInfo == null || e.FilterInfo.FilterMode == TSColumnFilterInfo.enFilterMode.None)
            {
                return;
            }

            strCol = e.FilterInfo.ColumnName.Split('_');

            // Only names with a numeric second part are rewritten. Names like PlanStartWorkingDate
            // pass through untouched.
            if (strCol.Length < 2)
            {
                return;
            }
            if (!long.TryParse(strCol[1], out wfQuickFiterCriteria))
            {
                return;
            }

            strColType = string.Empty;
            // Another prefix with a numeric suffix, such as WarningDate_12, leaves strColType
            // empty, and that empty name is passed to BuildFilterString.
            if (strCol[0] == "ACTBegin")
            {
                strColType = "PlanBeginDate";
            }
            else if (strCol[0] == "ACTEnd")
            {
                strColType = "PlanEndDate";
            }

            strFilter = e.FilterInfo.BuildFilterString(strColType);
            if (!string.IsNullOrEmpty(strFilter))
            {
                // The " and " is added only when the date part is non-empty, so a missing date
                // condition leaves just the procedure condition.
                strFilter = strFilter + " and ";
            }
            strFilter = strFilter + string.Format("WorkProcedureNCodeID = {0}", wfQuickFiterCriteria);
            // Marks the result as an extended filter and the event as handled, and returns the
            // built string in e.FilterString.
            e.IsExtFilter = true;
            e.IsHandled = true;
            e.FilterString = strFilter;
        }

        /// <summary>
        /// Intersects the InvoiceDetailIDs that match each procedure filter and adds them to the
        /// grid filter as an IN list. With filters A giving {5, 8} and B giving {8, 9}, the result
        /// is "InvoiceDetailID in (0, 8)".
        /// </summary>
        private void grdMain_ApplyColumnGetQuickFilter(object sender, ApplyColumnGetQuickFilterArgs e)
        {
            Dictionary<string, string> results;
            int iFilterCount = 0;
            //生成其他的inoviceDetailID过滤条件
            StringBuilder sbFilterString;
            if (e.FilterDictExt == null || e.FilterDictExt.Count <= 0)
            {
                return;
            }

            results = new Dictionary<string, string>(0);

            //匹配快速搜索的列
            foreach (string strKey in e.FilterDictExt.Keys)
            {
                string[] filter = strKey.Split('_');

                long stepiI;
                //Begin 或 end的情况
                if (filter.Length == 2 && long.TryParse(filter[1], out stepiI))
                {
                    iFilterCount++;
                    string strFilter = e.FilterDictExt[strKey];

                    //添加基本工序查询条件过滤
                    if (!string.IsNullOrWhiteSpace(this.m_presentationQuery.QuickFilterOriCriteria))
                    {
                        // Each procedure filter is combined with the presenter's base criteria, so
                        // the server query respects the same base conditions.
                        strFilter = string.Format("({0}) and ({1})", strFilter, this.m_presentationQuery.QuickFilterOriCriteria);
                    }

                    //根据工序查询条件[工序快速搜索]查询符合条件的inoviceDetailID
                    DataView dvResult = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(210900, "InvoiceDetailID", strFilter);
                    Dictionary<string, string> tempResults = new Dictionary<string, string>(0);

                    //查询得到结果
                    if (dvResult != null && dvResult.Count > 0)
                    {
                        //循环DataView
                        foreach (DataRowView item in dvResult)
                        {
                            if (item["InvoiceDetailID"] == DBNull.Value)
                            {
                                continue;
                            }
                            string record = item["InvoiceDetailID"].ToString().TrimEnd();
                            //是第一个条件，直接添加
                            if (iFilterCount == 1)
                            {
                                if (!tempResults.ContainsKey(record))
                                {
                                    tempResults.Add(record, string.Empty);
                                }
                            }
                            else //否则，只保留之前条件也符合的结果
                            {
                                if (!tempResults.ContainsKey(record) && results.ContainsKey(record))
                                {
                                    tempResults.Add(record, string.Empty);
                                }
                            }
                        }
                    }
                    results = tempResults;
                    if (0 == results.Count)
                    {
                        // Once the intersection is empty, no later filter can add IDs, so the
                        // remaining queries are skipped.
                        break;
                    }
                }
            }
            // The leading 0 keeps the IN list valid when no IDs remain. The IDs are inserted as
            // the trimmed text returned by the query.
            sbFilterString = new StringBuilder("InvoiceDetailID in (0");
            foreach (string strKey in results.Keys)
            {
                sbFilterString.AppendFormat(", {0}", strKey);
            }
            sbFilterString.Append(")");

            if (string.IsNullOrWhiteSpace(e.FilterString))
            {
                e.FilterString = sbFilterString.ToString();
            }
            else
            {
                // An existing filter is kept and combined with the IN list using AND, each side in
                // parentheses.
                e.FilterString = string.Format("({0}) and ({1})", e.FilterString, sbFilterString);
            }
        }
    }
}
