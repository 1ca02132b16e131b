/*
 * Shows invoice detail rows in a grid with one group of generated columns per work procedure,
 * named by a prefix plus the procedure ID, such as NeedQty_15. CreateGridColumn and
 * OnGridColumnBuilt hide, order and label these columns from the presentation's procedure table.
 * The cell handlers grey out procedures a row lacks, block edits to them and colour finished or
 * overdue procedures. Edits are recorded in three dictionaries keyed by InvoiceDetailID, and
 * OnGridSetDataSource clears those dictionaries on every load. The filter handlers turn
 * per-procedure column filters into conditions on the underlying procedure fields and
 * InvoiceDetailID lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.SM.Presentation;
using CYSAREX.Data;
using CYSAREX.Data.Contants;
using ZalveZa.UIControl;
using ZalveZa.IAdapter;
using ZalveZa.UIBase_Perm;
using ZalveZa.Presentation;
using ZalveZa.Controls;
using ZalveZa.AppShop;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.AppConfig;
using ZalveZa.PageCommon;
using ZalveZa.SM.Controls;
using ZalveZa.IUI;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4WorkProcess_Result : ItemAttribQueryPage_PermResult
    {
        /// <summary>
        /// Attaches the double-click handler, which opens the clicked row's invoice in an edit
        /// dialog.
        /// </summary>
        public SMInvoiceHeader4WorkProcess_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            grdMain.CellDoubleClick += grdMain_CellDoubleClick;
        }

        /// <summary>
        /// Set on every data load to the negation of the customer list view's IsAllBill flag.
        /// </summary>
        private bool hadUpdated
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy. It maps each InvoiceDetailID to the IDs
        /// of the procedures whose cells were edited, and it is emptied on every data load.
        /// </summary>
        public Dictionary<long, List<long>> DictCellsValue
        {
            get
            {
                return this.dict_Cells;
            }
        }
        /// <summary>
        /// Holds the last grid row edited in a procedure column for each InvoiceDetailID. Because
        /// it stores row references, the values are read from the grid when used.
        /// </summary>
        public Dictionary<long, DataGridViewRow> DictRowsChanged
        {
            get
            {
                return this.dict_CellRowChanged;
            }
        }
        /// <summary>
        /// Works like DictRowsChanged, but only for edits to the InStockFrame, InStockFan,
        /// InStockGlass and InStockFitting CurrentQty columns.
        /// </summary>
        public Dictionary<long, DataGridViewRow> DictInProcessRowsChanged
        {
            get
            {
                return dict_InProcessRowChanged;
            }
        }

        /// <summary>
        /// Rewrites a filter on a generated procedure column as a filter on the per-procedure
        /// source field, limited to that procedure. For example, a filter on FinishQty_15 becomes
        /// the string BuildFilterString("ProcedureFinishQty") built, followed by " and
        /// WorkProcedureNCodeID = 15".
        /// </summary>
        private void WorkProcedureFilterString(object sender, ColumnBuildFilterStringArgs args)
        {
            #region 工序

            // Returning early leaves args untouched, so non-procedure columns and inactive filters
            // keep whatever handling the caller applies.
            if (args.FilterInfo == null)
                return;

            if (args.FilterInfo.FilterMode == default(TSColumnFilterInfo.enFilterMode))
                return;

            // A generated name such as "NeedQty_15" splits into the prefix and the procedure ID. A
            // name without an underscore is not a procedure column.
            string[] arrSplit = args.FilterInfo.ColumnName.Split('_');
            if (arrSplit.Length < 2)
                return;

            long nProcessID = 0;
            // The suffix must parse as a long, which keeps the ID that goes into the filter string
            // numeric.
            if (!long.TryParse(arrSplit[1], out nProcessID))
                return;

            // Only four prefixes map to source fields. Any other prefix, such as CurrentQty or
            // ACTBegin, leaves the name empty, and BuildFilterString receives that empty name.
            string strColumnName = string.Empty;
            if (arrSplit[0] == "NeedQty")
                strColumnName = "WorkProcedureQty";
            else if (arrSplit[0] == "FinishQty")
                strColumnName = "ProcedureFinishQty";
            else if (arrSplit[0] == "ACTEnd")
                strColumnName = "ActualEndDate";
            else if (arrSplit[0] == "Description")
                strColumnName = "Description";

            string strOldString = args.FilterInfo.BuildFilterString(strColumnName);

            // The " and " is added only when the built filter is non-empty, so a lone procedure
            // condition has no leading connector.
            if (!string.IsNullOrEmpty(strOldString))
                strOldString += " and ";
            strOldString += String.Format("WorkProcedureNCodeID = {0}", nProcessID);

            // The result is returned through args, so all three members are set together.
            args.IsExtFilter = true;
            args.IsHandled = true;
            args.FilterString = strOldString;

            #endregion
        }

        /// <summary>
        /// Intersects the InvoiceDetailIDs that match each procedure column's quick filter and ANDs
        /// an "InvoiceDetailID in (...)" list onto args.FilterString. For example, if key one
        /// matches IDs {5,7} and key two matches {7,9}, the result is "InvoiceDetailID in (0, 7)".
        /// </summary>
        private void QuickFilterGetfilter(object sender, ApplyColumnGetQuickFilterArgs args)
        {
            if (args.FilterDictExt == null || args.FilterDictExt.Count <= 0)
                return;

            // Holds the running intersection of InvoiceDetailID strings. It is replaced after each
            // matching key is processed.
            Dictionary<string, string> dict11 = new Dictionary<string, string>(0);
            // Counts only the keys that match the "name_number" pattern. The first match seeds the
            // set and later matches narrow it.
            int index = 0;

            foreach (string filterString in args.FilterDictExt.Keys)
            {
                string[] itemCount = filterString.Split('_');
                long processContentID = 0;

                // Keys that do not split into exactly two parts with a numeric second part are
                // skipped and do not affect the intersection.
                if (itemCount.Length == 2 && long.TryParse(itemCount[1], out processContentID))
                {
                    index++;
                    string curArgsFilter = args.FilterDictExt[filterString];

                    // The page's original quick-filter criteria are ANDed in so each lookup
                    // matches the rows the page already shows.
                    if (!string.IsNullOrWhiteSpace(this.presentationData.QuickFilterOriCriteria))
                    {
                        curArgsFilter = String.Format("({0}) and ({1})", curArgsFilter, this.presentationData.QuickFilterOriCriteria);
                    }
                    // Queries view 210900 for InvoiceDetailID under the combined condition. A null
                    // or empty result yields an empty set.
                    DataView dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(210900, "InvoiceDetailID", curArgsFilter) as DataView;

                    Dictionary<string, string> dict = new Dictionary<string, string>(0);
                    if (dv != null && dv.Count > 0)
                    {
                        foreach (DataRowView drv in dv)
                        {
                            if (drv["InvoiceDetailID"] == DBNull.Value)
                                continue;
                            // IDs are compared as trimmed strings, so the same ID from different
                            // keys matches.
                            string strHKey = drv["InvoiceDetailID"].ToString().TrimEnd();
                            // On the first matching key every ID is taken. After that, an ID is
                            // kept only if the previous set also held it.
                            if (index == 1)
                            {
                                if (!dict.ContainsKey(strHKey))
                                    dict.Add(strHKey, string.Empty);
                            }
                            else if (!dict.ContainsKey(strHKey) && dict11.ContainsKey(strHKey))
                            {
                                dict.Add(strHKey, string.Empty);
                            }
                        }
                    }
                    dict11 = dict;

                    // An empty intersection cannot grow again, so the remaining keys are not
                    // queried.
                    if (dict11.Count == 0)
                        break;
                }
            }

            // The leading 0 keeps the list syntactically complete when the set is empty. This
            // includes the case where no key matched the pattern, which produces "InvoiceDetailID
            // in (0)".
            StringBuilder sb = new StringBuilder("InvoiceDetailID in (0");
            foreach (string dic in dict11.Keys)
            {
                sb.AppendFormat(", {0}", dic);
            }
            sb.Append(")");
            // An existing filter string is wrapped in parentheses before the ID list is ANDed on,
            // so the precedence of its own or-clauses is kept.
            if (string.IsNullOrWhiteSpace(args.FilterString))
            {
                args.FilterString = sb.ToString();
            }
            else
            {
                args.FilterString = String.Format("({0}) and ({1})", args.FilterString, sb);
            }
        }

        /// <summary>
        /// Records which rows and procedures were edited so other code can read them through the
        /// public dictionary properties.
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                #region

                // Header cells report index -1 and are ignored.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    long lInvoiceDetailID = 0;
                    // A DBNull detail ID leaves the value at 0, and the check below then skips the
                    // edit.
                    if (this.grdMain["InvoiceDetailID", e.RowIndex].Value != DBNull.Value)
                        lInvoiceDetailID = Convert.ToInt64(this.grdMain["InvoiceDetailID", e.RowIndex].Value);
                    string strDataPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    if (lInvoiceDetailID <= 0)
                        return;

                    // These prefixes identify generated procedure columns. The ID after the
                    // underscore is recorded below.
                    if (strDataPropertyName.StartsWith("ACTBegin_")
                        || strDataPropertyName.StartsWith("ACTEnd_")
                        || strDataPropertyName.StartsWith("NeedQty_")
                        || strDataPropertyName.StartsWith("FinishQty_")
                        || strDataPropertyName.StartsWith("CurrentQty_")
                        || strDataPropertyName.StartsWith("Description_"))
                    {
                        // The entry is overwritten on each edit, so the dictionary keeps the
                        // latest row reference for that detail.
                        if (this.dict_CellRowChanged.ContainsKey(lInvoiceDetailID))
                            this.dict_CellRowChanged[lInvoiceDetailID] = this.grdMain.Rows[e.RowIndex];
                        else
                            this.dict_CellRowChanged.Add(lInvoiceDetailID, this.grdMain.Rows[e.RowIndex]);

                        // Each procedure ID appears once per detail. Editing CurrentQty_15 and
                        // then Description_15 on detail 42 leaves dict_Cells[42] = [15].
                        if (this.dict_Cells.ContainsKey(lInvoiceDetailID))
                        {
                            List<long> lstProcessID = this.dict_Cells[lInvoiceDetailID];
                            long lProcessID = Convert.ToInt64(strDataPropertyName.Split('_')[1]);
                            if (!lstProcessID.Contains(lProcessID))
                                lstProcessID.Add(lProcessID);
                            this.dict_Cells[lInvoiceDetailID] = lstProcessID;
                        }
                        else
                        {
                            List<long> lstProcessID = new List<long>();
                            long lProcessID = Convert.ToInt64(strDataPropertyName.Split('_')[1]);
                            lstProcessID.Add(lProcessID);
                            this.dict_Cells.Add(lInvoiceDetailID, lstProcessID);
                        }
                    }
                    else if (strDataPropertyName.StartsWith("InStockFrame_CurrentQty")
                        || strDataPropertyName.StartsWith("InStockFan_CurrentQty")
                        || strDataPropertyName.StartsWith("InStockGlass_CurrentQty")
                        || strDataPropertyName.StartsWith("InStockFitting_CurrentQty"))
                    {
                        // The InStock columns begin with "InStock", not with a procedure prefix,
                        // so edits to them land in this branch rather than in dict_Cells.
                        if (this.dict_InProcessRowChanged.ContainsKey(lInvoiceDetailID))
                            this.dict_InProcessRowChanged[lInvoiceDetailID] = this.grdMain.Rows[e.RowIndex];
                        else
                            this.dict_InProcessRowChanged.Add(lInvoiceDetailID, this.grdMain.Rows[e.RowIndex]);
                    }
                }

                #endregion
            }
            catch (System.Exception exp)
            {
                WinFunction.DealWithError(exp);
            }

        }

        /// <summary>
        /// Colours cells as they are painted and, while formatting the WorkProcedureNCodeIDLst
        /// cell, sets persistent styles on every procedure cell in that row.
        /// </summary>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                #region

                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    long lInvoiceDetailID = 0;
                    if (this.grdMain["InvoiceDetailID", e.RowIndex].Value != DBNull.Value)
                        lInvoiceDetailID = Convert.ToInt64(this.grdMain["InvoiceDetailID", e.RowIndex].Value);
                    string strColumnName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    if (lInvoiceDetailID > 0)
                    {
                        // A procedure whose ID_ cell is DBNull does not apply to this row, so its
                        // cells are greyed. CellBeginEdit blocks editing on the same condition.
                        if (strColumnName.StartsWith("ACTBegin_")
                            || strColumnName.StartsWith("ACTEnd_")
                            || strColumnName.StartsWith("NeedQty_")
                            || strColumnName.StartsWith("FinishQty_")
                            || strColumnName.StartsWith("CurrentQty_")
                            || strColumnName.StartsWith("Description_"))
                        {
                            long lProcessID = Convert.ToInt64(strColumnName.Split('_')[1]);
                            string strIDColumn = "ID_" + lProcessID;
                            if (this.grdMain.Columns.Contains(strIDColumn)
                                && this.grdMain[strIDColumn, e.RowIndex].Value == DBNull.Value)
                            {
                                e.CellStyle.BackColor = Color.LightGray;
                            }
                        }

                        // The InStock columns are tinted yellow for every row that has a detail
                        // ID.
                        if (strColumnName.StartsWith("InStockFrame_")
                            || strColumnName.StartsWith("InStockFan_")
                            || strColumnName.StartsWith("InStockGlass_")
                            || strColumnName.StartsWith("InStockFitting_"))
                        {
                            e.CellStyle.BackColor = Color.LightYellow;
                        }
                    }
                }

                // The cast relies on OnGridColumnBuilt having set TSDataGridViewProcessCell as
                // this column's template. The percentage is shown with no decimals.
                if (e.ColumnIndex > -1 && e.RowIndex > -1
                    && this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("FinishPercent"))
                {
                    TSDataGridViewProcessCell dgvpc = this.grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex]
                        as TSDataGridViewProcessCell;

                    if (dgvpc.Value != null)
                    {
                        dgvpc.IsDisplayProcess = true;
                        dgvpc.FormatString = "0";
                    }
                }

                // These helper columns are hidden again on every formatting call, so they stay
                // hidden after the columns are rebuilt.
                if (this.grdMain.Columns.Contains("WorkProcedureNCodeIDLst"))
                    this.grdMain.Columns["WorkProcedureNCodeIDLst"].Visible = false;

                if (this.grdMain.Columns.Contains("Marked"))
                    this.grdMain.Columns["Marked"].Visible = false;

                // The per-procedure colouring runs only when the WorkProcedureNCodeIDLst cell
                // itself is formatted. It writes to each cell's Style, which stays on the cell,
                // rather than to e.CellStyle.
                if (e.ColumnIndex > -1 && e.RowIndex > -1
                    && this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("WorkProcedureNCodeIDLst")
                    && !string.IsNullOrEmpty(this.grdMain["WorkProcedureNCodeIDLst", e.RowIndex].Value.ToString()))
                {
                    // The list holds procedure IDs separated by commas, for example "3,15,". Empty
                    // entries are skipped below.
                    string[] arrProcessStatusID = this.grdMain["WorkProcedureNCodeIDLst", e.RowIndex].Value.ToString().Split(',');

                    for (int n = 0; n < arrProcessStatusID.Length; n++)
                    {
                        string strProcessID = arrProcessStatusID[n];
                        if (string.IsNullOrEmpty(strProcessID))
                            continue;

                        string strACTEnd = "ACTEnd_" + strProcessID;
                        string strFinishQty = "FinishQty_" + strProcessID;
                        string strNeedQty = "NeedQty_" + strProcessID;
                        string strCurrentQty = "CurrentQty_" + strProcessID;
                        string strDescription = "Description_" + strProcessID;

                        // Procedures without both quantities are left uncoloured.
                        if (this.grdMain[strNeedQty, e.RowIndex].Value == DBNull.Value
                            || this.grdMain[strFinishQty, e.RowIndex].Value == DBNull.Value)
                            continue;

                        int iNeedQty = this.grdMain[strNeedQty, e.RowIndex].Value == DBNull.Value ? 0 : int.Parse(this.grdMain[strNeedQty, e.RowIndex].Value.ToString());
                        int iFinishQty = this.grdMain[strFinishQty, e.RowIndex].Value == DBNull.Value ? 0 : int.Parse(this.grdMain[strFinishQty, e.RowIndex].Value.ToString());
                        int iRemain = iNeedQty - iFinishQty;

                        // OverTime and Marked are read on every iteration, so setting Marked in
                        // one iteration affects the check for the next procedure.
                        int iOverTime = this.grdMain["OverTime", e.RowIndex].Value == DBNull.Value ? 0 : int.Parse(this.grdMain["OverTime", e.RowIndex].Value.ToString());

                        int iMarked = this.grdMain["Marked", e.RowIndex].Value == DBNull.Value ? 0 : int.Parse(this.grdMain["Marked", e.RowIndex].Value.ToString());

                        // Need 10 and finish 10 give a remainder of 0, so the cells turn green.
                        // Need 10, finish 6, OverTime 2 and Marked 0 turn them orange-red and set
                        // Marked to 1, after which later procedures in the same row fail the
                        // Marked == 0 check.
                        if (iRemain == 0)
                        {
                            //已完工
                            this.grdMain[strACTEnd, e.RowIndex].Style.BackColor = Color.LightGreen;
                            this.grdMain[strACTEnd, e.RowIndex].Style.BackColor = Color.LightGreen;
                            this.grdMain[strFinishQty, e.RowIndex].Style.BackColor = Color.LightGreen;
                            this.grdMain[strNeedQty, e.RowIndex].Style.BackColor = Color.LightGreen;
                            this.grdMain[strCurrentQty, e.RowIndex].Style.BackColor = Color.LightGreen;
                            this.grdMain[strDescription, e.RowIndex].Style.BackColor = Color.LightGreen;
                        }
                        else if (iRemain > 0 && iOverTime > 0 && iMarked == 0)
                        {
                            //未完工且已经超时
                            this.grdMain[strACTEnd, e.RowIndex].Style.BackColor = Color.OrangeRed;
                            this.grdMain[strACTEnd, e.RowIndex].Style.BackColor = Color.OrangeRed;
                            this.grdMain[strFinishQty, e.RowIndex].Style.BackColor = Color.OrangeRed;
                            this.grdMain[strNeedQty, e.RowIndex].Style.BackColor = Color.OrangeRed;
                            this.grdMain[strCurrentQty, e.RowIndex].Style.BackColor = Color.OrangeRed;
                            this.grdMain[strDescription, e.RowIndex].Style.BackColor = Color.OrangeRed;
                            this.grdMain["Marked", e.RowIndex].Value = 1;
                        }
                    }
                }

                // Set after each data load, this repaints the whole grid once so the Style colours
                // placed on other cells become visible.
                if (this.bNeedRefresh)
                {
                    this.grdMain.Invalidate();
                    this.bNeedRefresh = false;
                }
                #endregion
            }
            catch (System.Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// Reports whether a column belongs to a generated procedure group. It uses Contains, not
        /// StartsWith, so "NeedQty_15" matches and so does any name with one of these fragments in
        /// the middle, while "InvoiceNo" does not.
        /// </summary>
        private bool QuickFilter_CanBeCleaned(string strDataPropertyName)
        {

            if (strDataPropertyName.Contains("ACTBegin_")
                || strDataPropertyName.Contains("ACTEnd_")
                || strDataPropertyName.Contains("NeedQty_")
                || strDataPropertyName.Contains("FinishQty_")
                || strDataPropertyName.Contains("CurrentQty_")
                || strDataPropertyName.Contains("Description_")
                || strDataPropertyName.Contains("ID_")
                )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Hides every procedure column, then shows and positions the ones listed in the
        /// presentation's procedure table, in table order and after all other columns.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            // Process-bar cells let CellFormatting cast FinishPercent cells to
            // TSDataGridViewProcessCell.
            if (this.grdMain.Columns.Contains("FinishPercent"))
            {
                this.grdMain.Columns["FinishPercent"].CellTemplate = new TSDataGridViewProcessCell();
            }
            if (this.grdMain.Columns.Contains("FinishPercentValue"))
            {
                this.grdMain.Columns["FinishPercentValue"].CellTemplate = new TSDataGridViewTextBoxCell();
            }

            // The presentation is fetched and cached on first use, because the procedure table
            // comes from it.
            if (this.presentationData == null)
                this.presentationData = this.Presentation as SMInvoiceHeader4WorkProcess_Query;

            DataTable dtWorkProcedure = this.presentationData.mdvAllWorkProcedure.ToTable();
            if (dtWorkProcedure == null)
                return;

            /* 根据工序 动态生成表单头 */
            int index = 0;
            int iLastIndex = -1;
            // Procedure columns are hidden first, and every other column adds to iLastIndex. With
            // 8 other columns, iLastIndex ends at 7, so the first procedure column gets display
            // index 8.
            for (int I = 0, iCount = grdMain.Columns.Count; I < iCount; I++)
            {
                TSDataGridViewTextBoxColumn dgvc = grdMain.Columns[I] as TSDataGridViewTextBoxColumn;
                if (dgvc != null && QuickFilter_CanBeCleaned(dgvc.DataPropertyName))
                {
                    dgvc.Visible = false;
                }
                else
                {
                    iLastIndex++;
                }
            }
            index = iLastIndex + 1;

            #region 生成工序列表头

            string key = string.Empty;
            string keyName = string.Empty;

            // Each procedure contributes up to six columns in a fixed order. Columns missing from
            // the grid are skipped and do not use up a display index. ACTBegin columns are not
            // listed, so they stay hidden.
            foreach (DataRow dr in dtWorkProcedure.Rows)
            {
                key = dr["WorkProcedureNCodeID"].ToString(); /* 工序Key 也是字段*/
                keyName = dr["NCodeName"].ToString(); /* 工序名称*/

                #region 各列头 结束时间 需要数量 完成数量
                List<string> lstCurrentColumns = new List<string>();
                lstCurrentColumns.Add("ACTEnd_" + key);
                lstCurrentColumns.Add("NeedQty_" + key);
                lstCurrentColumns.Add("FinishQty_" + key);
                lstCurrentColumns.Add("CurrentQty_" + key);
                lstCurrentColumns.Add("Description_" + key);
                lstCurrentColumns.Add("ID_" + key);


                foreach (string strFieldKey in lstCurrentColumns)
                {
                    if (!this.grdMain.Columns.Contains(strFieldKey))
                        continue;

                    TSDataGridViewTextBoxColumn tsDgvc = this.grdMain.Columns[strFieldKey] as TSDataGridViewTextBoxColumn;
                    tsDgvc.DisplayIndex = index;
                    index++;

                    // A column that already has an upper header was configured on an earlier
                    // build, so it is only made visible again.
                    if (!string.IsNullOrWhiteSpace(tsDgvc.UpperHeaderText))
                    {
                        tsDgvc.Visible = true;
                        continue;
                    }

                    string strHeaderText = string.Empty;
                    // The prefix includes the underscore, so "NeedQty_15" yields "NeedQty_" for
                    // the switch.
                    string strName = strFieldKey.Substring(0, strFieldKey.IndexOf("_") + 1);
                    switch (strName)
                    {
                        // End time, current quantity and remarks are editable. Need, cumulative
                        // finish and procedure ID are read-only.
                        case "ACTEnd_":
                            strHeaderText = "结束时间";
                            tsDgvc.ReadOnly = false;
                            tsDgvc.TSValueType = enTSTextBoxValueType.DateTime;
                            tsDgvc.PromptButtonType = enPromptButtonType.Datetime;
                            tsDgvc.Width = 40;
                            break;
                        case "NeedQty_":
                            strHeaderText = "需完成数";
                            tsDgvc.ReadOnly = true;
                            tsDgvc.TSValueType = enTSTextBoxValueType.Integer;
                            tsDgvc.PromptButtonType = enPromptButtonType.None;
                            tsDgvc.Width = 30;
                            break;
                        case "FinishQty_":
                            strHeaderText = "累计完成数";
                            tsDgvc.ReadOnly = true;
                            tsDgvc.TSValueType = enTSTextBoxValueType.Integer;
                            tsDgvc.PromptButtonType = enPromptButtonType.None;
                            tsDgvc.Width = 30;
                            break;
                        case "CurrentQty_":
                            strHeaderText = "当前完成数";
                            tsDgvc.ReadOnly = false;
                            tsDgvc.TSValueType = enTSTextBoxValueType.Integer;
                            tsDgvc.PromptButtonType = enPromptButtonType.None;
                            tsDgvc.Width = 30;
                            break;
                        case "Description_":
                            strHeaderText = "备注";
                            tsDgvc.TSValueType = enTSTextBoxValueType.String;
                            tsDgvc.ReadOnly = false;
                            tsDgvc.PromptButtonType = enPromptButtonType.None;
                            tsDgvc.Width = 30;
                            break;
                        case "ID_":
                            strHeaderText = "工序ID";
                            tsDgvc.TSValueType = enTSTextBoxValueType.Integer;
                            tsDgvc.ReadOnly = true;
                            tsDgvc.PromptButtonType = enPromptButtonType.None;
                            tsDgvc.Width = 40;
                            break;
                        default:
                            break;
                    }

                    tsDgvc.HeaderText = strHeaderText;
                    // The procedure name becomes the upper header, which groups the procedure's
                    // columns under one heading.
                    tsDgvc.UpperHeaderText = keyName;
                    tsDgvc.Visible = true;
                    tsDgvc.CanBeEmpty = true;
                }

                #endregion
            }
            #endregion
        }

        /// <summary>
        /// 双击打开对应发票的编辑页面
        /// </summary>
        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Opens invoice 10000's editor for the clicked row and passes every distinct invoice
            // number in the grid, so the dialog can step through them.
            try
            {
                if (e.ColumnIndex < 0)
                    return;
                if (e.RowIndex < 0)
                    return;

                string strInvoiceNo = "";
                // A blank invoice number ends the handler before the permission check.
                strInvoiceNo = this.grdMain["InvoiceNo", e.RowIndex].Value.ToString().TrimEnd();
                if (strInvoiceNo == "")
                    return;

                PerformVerifyPermission.VerifyPermissionDirect(10000, "OpenView");

                string strKeyValueSeq = "";
                int iKeyValueSeqIndex = 0;
                List<string> lstInvoiceNo = new List<string>();
                int iSeq = 0;
                // Builds the distinct invoice numbers in grid order and the clicked invoice's
                // position among them. Rows A, A, B, C with B clicked give "A,B,C" and index 1.
                for (int i = 0, iCount = this.grdMain.Rows.Count; i < iCount; i++)
                {
                    string strRowInvoiceNo = this.grdMain["InvoiceNo", i].Value.ToString().TrimEnd();
                    if (strRowInvoiceNo == "" || lstInvoiceNo.Contains(strRowInvoiceNo))
                        continue;

                    lstInvoiceNo.Add(strRowInvoiceNo);
                    if (strKeyValueSeq != "")
                        strKeyValueSeq += ",";
                    strKeyValueSeq += strRowInvoiceNo;

                    if (strInvoiceNo.Equals(strRowInvoiceNo))
                        iKeyValueSeqIndex = iSeq;
                    iSeq++;
                }

                string strPreferenceBill = this.grdMain["PreferenceBill", e.RowIndex].Value.ToString().TrimEnd();
                string strBizObjID = "10000";

                // The page URL carries the business object, the key, edit status, the navigation
                // sequence and its index, and PreferenceBill.
                IPageApp pageApp = RequestPage.GetPageByURL("30002?_BizObjID=" + strBizObjID
                    + "&_PKeyValue=" + strInvoiceNo
                    + "&_PageStatus=_Edit&_MTPageStatus=_Edit&_PKeyValueSeq=" + strKeyValueSeq
                    + "&_PKeyValueSeqIndex=" + iKeyValueSeqIndex.ToString()
                    + "&PreferenceBill=" + strPreferenceBill);
                RequestPage.ShowDialogPage(pageApp);
                // The grid is queried again only if the dialog reports changed data.
                if (pageApp.IsDataDirty)
                {
                    this.Presentation.PerformQuery();
                }
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// Cancels editing for rows without a detail ID, and for procedure cells whose ID_ cell is
        /// DBNull. These are the same cells CellFormatting greys.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    long lInvoiceDetailID = 0;
                    if (this.grdMain["InvoiceDetailID", e.RowIndex].Value != DBNull.Value)
                        lInvoiceDetailID = Convert.ToInt64(this.grdMain["InvoiceDetailID", e.RowIndex].Value);
                    string strDataPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    if (lInvoiceDetailID <= 0)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (strDataPropertyName.StartsWith("ACTBegin_")
                        || strDataPropertyName.StartsWith("ACTEnd_")
                        || strDataPropertyName.StartsWith("NeedQty_")
                        || strDataPropertyName.StartsWith("FinishQty_")
                        || strDataPropertyName.StartsWith("CurrentQty_")
                        || strDataPropertyName.StartsWith("Description_"))
                    {
                        long lProcessID = Convert.ToInt64(strDataPropertyName.Split('_')[1]);
                        string strIDColumn = "ID_" + lProcessID;
                        if (this.grdMain.Columns.Contains(strIDColumn)
                            && this.grdMain[strIDColumn, e.RowIndex].Value == DBNull.Value)
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// Passes the customer filter to the presentation and re-queries. The second assignment
        /// stores the list view's own CriterialFilterString in the backing field.
        /// </summary>
        private void CustomerListView_QueryFilterEvent(object sender, Controls.CustomerListViewModel.CirterialArgs args)
        {
            try
            {
                ((SMInvoiceHeader4WorkProcess_Query)this.Presentation).CustomerCriterial = args.CirterialFilterString;
                this.CustomerListViewCriteria = args.CirterialFilterString;
                this.CustomerListViewCriteria = this.CustomerListView.CriterialFilterString;

                this.Presentation.PerformQuery();
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// The getter always reads the list view's CriterialFilterString. The setter writes only to
        /// customerListViewCriteria, so a value that is set is not what is read back.
        /// </summary>
        public string CustomerListViewCriteria
        {
            get
            {
                return this.CustomerListView.CriterialFilterString;
            }
            set
            {
                customerListViewCriteria = value;
            }
        }

        /// <summary>
        /// Uses the Tag of the first selected customer item as the query key. An empty selection
        /// is ignored.
        /// </summary>
        private void lvwCustomer_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.lvwCustomer.SelectedItems.Count == 0)
                    return;
                // The trimmed Tag is stored before PerformQuery runs.
                this.queryInvoiceHeadID = this.lvwCustomer.SelectedItems[0].Tag.ToString().TrimEnd();
                this.Presentation.PerformQuery();
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// Loads the selectable customers, meaning those not forbidden and restricted by data
        /// permissions when these are enabled, and returns the two columns for the customer list.
        /// </summary>
        private List<Controls.CustomerListViewModel.ListViewColumns> BulidCustomerListCol(out DataTable dtCustomer)
        {
            string strExtraFilter = "";
            if (System.Convert.ToBoolean(ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission) == true)
            {
                string strPermission = string.Empty;
                string strCustomerPermission = "";
                string strPermissionEmployee = "";
                bool b = false;
                bool b2 = false;
                // A true flag or an empty permission list adds no clause for that dimension.
                CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.CustomerForQuery, out strCustomerPermission, out b);

                EmployeeDataPermission.CDP4EmployeeData_Get(out strPermissionEmployee, out b2);

                if (b == false && strCustomerPermission != "")
                {
                    if (strPermission != "")
                        strPermission = "(" + strPermission + ") and ";
                    // With customers "1,2" and employees "7", the final condition is
                    // "NCodeForbidden = 0 and NCodeItemID in (1,2) and  CustomerEmpNCodeID in
                    // (7)".
                    strPermission = strPermission + "NCodeItemID in (" + strCustomerPermission + ")";
                }
                if (b2 == false && strPermissionEmployee != "")
                {
                    if (strPermission != "")
                    {
                        strPermission = strPermission + " and ";
                    }
                    strPermission = strPermission + " CustomerEmpNCodeID in (" + strPermissionEmployee + ")";
                }
                if (!string.IsNullOrWhiteSpace(strPermission))
                {
                    strExtraFilter = strPermission;
                }
            }


            int iMaxRow = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strErrorInfo = "";
            string strCanbeSelectCondition = "NCodeForbidden = 0";
            if (strExtraFilter != "")
            {
                if (strCanbeSelectCondition != "")
                    strCanbeSelectCondition += " and ";
                strCanbeSelectCondition += strExtraFilter;
            }
            // Fetches one page from data object 31100. The row count and error details go to
            // WinFunction.ParseDBReturn before the view is used.
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 31100, strCanbeSelectCondition,
                                                                        ref iMaxRow, ref enDataProxyError, ref strErrorInfo);
            WinFunction.ParseDBReturn(iMaxRow, enDataProxyError, strErrorInfo);
            dtCustomer = dv.ToTable();

            //创建"ListView"显示的列
            List<Controls.CustomerListViewModel.ListViewColumns> cols = new List<Controls.CustomerListViewModel.ListViewColumns>();
            // The first column shows the region and the second shows the customer name. Each is
            // bound to a field of the customer table.
            Controls.CustomerListViewModel.ListViewColumns col = new Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            col.ColumnName = "客户区域";
            col.Width = 75;
            col.Alignment = HorizontalAlignment.Left;
            cols.Add(col);
            col = new Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            col.ColumnName = "客户";
            col.Width = 100;
            col.Alignment = HorizontalAlignment.Left;
            cols.Add(col);
            return cols;
        }

        /// <summary>
        /// 选择发票头回传给业务单的选择子表的行
        /// </summary>
        /// <param name="lstSelected"></param>
        public void ReadSelectRows(out List<long> lstSelected)
        {
            lstSelected = new List<long>();
            foreach (DataRow dr in base.ReadSelectedCheckBox())
            {
                if (dr["InvoiceDetailID"] == DBNull.Value)
                    continue;
                lstSelected.Add(Convert.ToInt64(dr["InvoiceDetailID"]));
            }
        }
        /// <summary>
        /// Checks the rows whose InvoiceDetailID is in the list by setting Z_Select to 1. Rows not
        /// in the list keep their current Z_Select value.
        /// </summary>
        public void SetOriginalRowsSelected(List<long> lstSelected)
        {
            foreach (DataRowView drv in ((TSDataGridView)this.grdMain).DataSource)
            {
                if (drv["InvoiceDetailID"] != DBNull.Value)
                {
                    long InvoiceDetailID = System.Convert.ToInt64(drv["InvoiceDetailID"]);
                    if (lstSelected.Contains(InvoiceDetailID))
                    {
                        drv["Z_Select"] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Each load rebuilds the customer list from the result table and empties all three change
        /// dictionaries. Edits recorded before a re-query must therefore be read first. Setting
        /// bNeedRefresh makes the next formatting pass repaint the grid.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // Rows stay editable unless the list view counts all bills.
            this.hadUpdated = !this.CustomerListView.IsAllBill;
            this.CustomerListView.CustomerInfo = dvResult.Table;
            this.CustomerListView.BuildListView();
            this.dict_CellRowChanged.Clear();
            this.dict_Cells.Clear();
            this.dict_InProcessRowChanged.Clear();
            this.bNeedRefresh = true;
        }

        /// <summary>
        /// Hides the ID_ and FinishPercentValue columns. When the PTSysWorkProcessType setting
        /// reads 0, it also hides every CurrentQty_ and FinishQty_ column.
        /// </summary>
        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            base.CreateGridColumn(args);

            #region 创建列后 设置工序列的显示

            for (int i = 0, iUbound = this.grdMain.Columns.Count; i < iUbound; i++)
            {
                TSDataGridViewTextBoxColumn dvc = this.grdMain.Columns[i] as TSDataGridViewTextBoxColumn;
                if (dvc == null)
                    continue;

                string strDataPropertyName = dvc.DataPropertyName;
                if (strDataPropertyName.StartsWith("ID_"))
                    dvc.Visible = false;

                if (strDataPropertyName == "FinishPercentValue")
                    dvc.Visible = false;

                long lValue = 0;
                // The setting is read again for each column, into a value reset to 0 each time.
                ZalveZa.AppConfig.Settings.GetConfigValue("PTSysWorkProcessType", ref lValue);

                if (lValue == 0)
                {
                    if (strDataPropertyName.StartsWith("CurrentQty_"))
                        dvc.Visible = false;

                    if (strDataPropertyName.StartsWith("FinishQty_"))
                        dvc.Visible = false;
                }
            }

            #endregion
        }
    }
}
