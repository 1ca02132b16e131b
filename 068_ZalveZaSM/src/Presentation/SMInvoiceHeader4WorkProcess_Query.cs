/*
 * Drives a query page listing production invoice details with one group of grid columns per work
 * procedure, and runs the save, in-stock and per-number in-stock actions. When schema or data
 * arrives, InitPageColumns adds the procedure columns from GetAllWorkProcedure, and HandlePageData
 * fills them from a stored-procedure call. HandlePageData also records whether each invoice detail
 * has finished all its procedure quantities in dictInvoiceDetailFinished. PerformAction reads that
 * dictionary to block in-stock of unfinished details. OnPerformQuery builds the grid criteria and
 * stores the route editor value that GetAllWorkProcedure reads, and every action ends by
 * re-querying so the grid reflects the saved state.
 */
namespace ZalveZa.SM.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using ZENROVIO.Base;
    using ZalveZa.AppConfig;
    using ZalveZa.AppShop;
    using ZalveZa.BaseType;
    using ZalveZa.Helper;
    using ZalveZa.PageCommon;
    using ZalveZa.Adapter;
    using ZalveZa.Plugin;
    using ZalveZa.Presentation;
    using ZalveZa.SM.Adapter;
    using ZalveZa.SM.SNForm;
    using ZalveZa.SM.Controls;
    using ZalveZa.UIBase;
    using ZalveZa.UIControl;

    public partial class SMInvoiceHeader4WorkProcess_Query : ZalveZa.Presentation.PresentationQueryPerm
    {
        public SMInvoiceHeader4WorkProcess_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Extra customer filter set through CustomerCriterial; it is appended to the grid criteria
        /// only when strWP9Criterial is empty.
        /// </summary>
        private string strCustomerCriterial;
        /// <summary>
        /// When non-empty, this criterion and the process-bill list filter replace the list-view
        /// and customer criteria in OnPerformQuery.
        /// </summary>
        private string strWP9Criterial = "";
        /// <summary>
        /// Reset on every action; btnSaveProcess appends each saved row's CustomBrand followed by a
        /// "、" separator, once per saved procedure.
        /// </summary>
        private string strCustomBrands;
        /// <summary>
        /// Maps InvoiceDetailID to whether its summed finished quantity has reached its summed
        /// required quantity, rebuilt by HandlePageData on each data load. In-stock actions block
        /// only ids recorded as false; ids never loaded pass the check.
        /// </summary>
        private Dictionary<long, bool> dictInvoiceDetailFinished = new Dictionary<long, bool>();
        /// <summary>
        /// Lazily cast from AdapterResult on first use, because the adapter objects are available
        /// only after construction.
        /// </summary>
        private SMInvoiceHeader4WorkProcess_Result sMInvoiceHeader4WorkProcess_Result;
        /// <summary>
        /// Lazily cast from AdapterCriteria in OnPerformQuery, used to read the RouteNCodeID editor
        /// value.
        /// </summary>
        private SMInvoiceHeader4WorkProcess_Criteria objCriteria;

        #region Public Event

        /// <summary>
        /// Write-only; the value takes effect on the next query through OnPerformQuery.
        /// </summary>
        public string CustomerCriterial
        {
            set
            {
                this.strCustomerCriterial = value;
            }
        }
        #endregion

        #region Public Method

        /// <summary>
        /// Performs the specified STR action.
        /// </summary>
        /// <param name="strAction">The STR action.</param>
        public override void PerformAction(string strAction)
        {
            // Comma-joined InvoiceDetailIDs built per action; btnSaveProcess adds an id once per
            // saved procedure, so a detail with two changed procedures appears twice, as in "5,5".
            string strInvoiceDetailIDs;
            string strCustomBrand;
            // Starts at 0 and is filled by ref from settings; the automatic in-stock step after
            // saving runs only while it is 0.
            long lngPTSysWorkProcessType = 0;
            // Shared as out or ref by several server calls in turn, so each call's result replaces
            // the previous one.
            DataView dv = null;
            DataSet dsResult = null;
            string moduleLog;
            string logAdd = null;

            // Base handling runs first, before any case-specific work.
            base.PerformAction(strAction);

            strInvoiceDetailIDs = string.Empty;
            strCustomBrand = string.Empty;
            this.strCustomBrands = "";
            if (this.sMInvoiceHeader4WorkProcess_Result == null)
            {
                this.sMInvoiceHeader4WorkProcess_Result = this.AdapterResult as SMInvoiceHeader4WorkProcess_Result;
            }
            ZalveZa.AppConfig.Settings.GetConfigValue("PTSysWorkProcessType", ref lngPTSysWorkProcessType);
            // Checked rows are read for every action, but only the two in-stock cases use them.
            List<DataRow> resultRows = this.sMInvoiceHeader4WorkProcess_Result.ReadSelectedCheckBox();

            // A page parameter can override the log module name; otherwise a fixed default is
            // used.
            if (this.PageParms.ContainsKey("_ModuleLog"))
            {
                moduleLog = this.PageParms["_ModuleLog"];
            }
            else
            {
                moduleLog = "订单流程_生产入库";
            }

            switch (strAction)
            {
                case "btnSaveProcess":
                    strInvoiceDetailIDs = "";
                    // One row per (invoice detail, procedure) pair the user edited.
                    // ActualBeginDate is never filled here, so it stays DBNull.
                    DataTable dtProcessValue = new DataTable();
                    dtProcessValue.Columns.Add("InvoiceDetailID", typeof(long));
                    dtProcessValue.Columns.Add("ActualBeginDate", typeof(DateTime));
                    dtProcessValue.Columns.Add("ActualEndDate", typeof(DateTime));
                    dtProcessValue.Columns.Add("WorkProcedureNCodeID", typeof(long));
                    dtProcessValue.Columns.Add("ProcedureCurrentQty", typeof(int));
                    dtProcessValue.Columns.Add("Description", typeof(string));

                    // Keys are InvoiceDetailIDs and values are the procedure ids whose cells
                    // changed; DictRowsChanged must hold a grid row for every such key, or the
                    // indexer throws.
                    Dictionary<long, List<long>> dictCellsValue = this.sMInvoiceHeader4WorkProcess_Result.DictCellsValue;
                    Dictionary<long, DataGridViewRow> dictRowsChanged = this.sMInvoiceHeader4WorkProcess_Result.DictRowsChanged;
                    foreach (KeyValuePair<long, List<long>> cellsValue in dictCellsValue)
                    {
                        DataGridViewRow gridRow = dictRowsChanged[cellsValue.Key];
                        foreach (long workProcedureNCodeID in cellsValue.Value)
                        {
                            DataRow drProcess = dtProcessValue.NewRow();
                            drProcess["InvoiceDetailID"] = cellsValue.Key;
                            drProcess["WorkProcedureNCodeID"] = workProcedureNCodeID;
                            // Cell names follow the prefix_procedureId scheme created in
                            // InitPageColumns, so a procedure id without those columns makes the
                            // Cells lookup fail.
                            drProcess["ActualEndDate"] = gridRow.Cells["ACTEnd_" + workProcedureNCodeID].Value;
                            drProcess["ProcedureCurrentQty"] = gridRow.Cells["CurrentQty_" + workProcedureNCodeID].Value;
                            drProcess["Description"] = gridRow.Cells["Description_" + workProcedureNCodeID].Value;
                            dtProcessValue.Rows.Add(drProcess);

                            if (strInvoiceDetailIDs != "")
                            {
                                strInvoiceDetailIDs += ",";
                            }
                            strInvoiceDetailIDs += cellsValue.Key;
                            this.strCustomBrands = this.strCustomBrands + gridRow.Cells["CustomBrand"].Value.ToString() + "、";
                        }
                    }

                    // The module name is chosen again with a different default for the save log.
                    if (this.PageParms.ContainsKey("_ModuleLog"))
                    {
                        moduleLog = this.PageParms["_ModuleLog"];
                    }
                    else
                    {
                        moduleLog = "生产链_生产跟踪";
                    }
                    logAdd = this.PageTitle + "_保存";

                    // Saves the collected procedure values with logging; the out view is then
                    // replaced by the refresh call below.
                    ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(10123, 1012303, dtProcessValue, "", "", moduleLog, logAdd, this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out dsResult, out dv);

                    // Skipped when nothing was saved or when the settings value is non-zero; the
                    // page is still refreshed below.
                    if (lngPTSysWorkProcessType == 0 && strInvoiceDetailIDs != "")
                    {
                        // The refresh call takes the whole comma-joined id string in a single-row
                        // table.
                        DataTable dtInStockRefresh = new DataTable();
                        dtInStockRefresh.Columns.Add("InvoiceDetailIDStr", typeof(string));
                        DataRow drInStockRefresh = dtInStockRefresh.NewRow();
                        drInStockRefresh["InvoiceDetailIDStr"] = strInvoiceDetailIDs;
                        dtInStockRefresh.Rows.Add(drInStockRefresh);
                        dtInStockRefresh.AcceptChanges();

                        // The returned view is expected to list the details that finished a
                        // procedure, with InvoiceNo, InvoiceDetailID, CustomBrand and
                        // WorkProcedureNCodeName.
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1012305, dtInStockRefresh, ref dv, ref dsResult);

                        StringBuilder stbConfirm = new StringBuilder();
                        // Groups brands by procedure name for the confirmation text. Rows (P1,B1),
                        // (P1,B2), (P2,B3) give P1 → "[B1],[B2]" and P2 → "[B3]".
                        Dictionary<string, string> finishedBrands = new Dictionary<string, string>();
                        DataTable dtAutoInStock = new DataTable();
                        dtAutoInStock.Columns.Add("InvoiceNo", typeof(long));
                        dtAutoInStock.Columns.Add("InvoiceDetailID", typeof(long));

                        // Each returned row also becomes a row of the automatic in-stock table,
                        // with no de-duplication.
                        foreach (DataRowView rowView in dv)
                        {
                            DataRow drAutoInStock = dtAutoInStock.NewRow();
                            drAutoInStock["InvoiceNo"] = rowView["InvoiceNo"];
                            drAutoInStock["InvoiceDetailID"] = rowView["InvoiceDetailID"];
                            dtAutoInStock.Rows.Add(drAutoInStock);

                            strCustomBrand = rowView["CustomBrand"].ToString().TrimEnd();
                            string workProcedureName = rowView["WorkProcedureNCodeName"].ToString().TrimEnd();
                            if (finishedBrands.ContainsKey(workProcedureName))
                            {
                                if (finishedBrands[workProcedureName] != "")
                                {
                                    finishedBrands[workProcedureName] = finishedBrands[workProcedureName] + ",";
                                }
                                finishedBrands[workProcedureName] = finishedBrands[workProcedureName] + "[" + strCustomBrand + "]";
                            }
                            else
                            {
                                finishedBrands.Add(workProcedureName, "[" + strCustomBrand + "]");
                            }
                        }

                        // The confirmation is shown only when the refresh returned at least one
                        // row; it has one heading line and one brand line per procedure.
                        if (finishedBrands.Keys.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> finishedBrand in finishedBrands)
                            {
                                string msg = "以下生产单已完成工序[" + finishedBrand.Key + "],系统将进行自动入库：";
                                stbConfirm.AppendLine(msg);
                                stbConfirm.AppendLine("     " + finishedBrand.Value);
                            }
                            stbConfirm.AppendLine("");

                            // The automatic in-stock runs only on Yes. Its failure is shown as a
                            // message rather than propagated, so the refresh below still runs.
                            if (ZalveZa.Helper.WinFunction.ShowConfirmMessage(stbConfirm.ToString()) == DialogResult.Yes)
                            {
                                try
                                {
                                    ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(10123, 1011806, dtAutoInStock, "", "", moduleLog, logAdd, this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out dsResult, out dv);
                                }
                                catch (Exception ex)
                                {
                                    WinFunction.ShowNormalMessage(ex.Message);
                                }
                            }
                        }
                    }
                    // Re-queries so the grid, the procedure columns and dictInvoiceDetailFinished
                    // reflect the saved values.
                    this.PerformQuery4Refresh();
                    break;

                case "btnInStockAll":
                    if (resultRows.Count <= 0)
                    {
                        // 没有选中数据,提示
                        WinFunction.ShowErrorMessage("请选择有效的数据行！");
                        return;
                    }

                    List<long> detailids = new List<long>();
                    StringBuilder stbCustomBrands = new StringBuilder();
                    // Clone copies only the schema of the first checked row's table, so imported
                    // rows keep the grid's column set.
                    DataTable dtInStockAll = resultRows[0].Table.Clone();
                    foreach (DataRow row in resultRows)
                    {
                        dtInStockAll.ImportRow(row);
                        // Every checked row adds its brand to the log text, even when its
                        // InvoiceDetailID repeats.
                        stbCustomBrands.Append(row["CustomBrand"].ToString() + "、");
                        // Builds the distinct id list for the completion check.
                        if (detailids.Contains(Convert.ToInt64(row["InvoiceDetailID"])))
                        {
                            continue;
                        }
                        detailids.Add(Convert.ToInt64(row["InvoiceDetailID"]));
                    }

                    // One unfinished detail aborts the whole batch before anything is logged or
                    // executed; ids absent from the dictionary are treated as allowed.
                    foreach (long detailid in detailids)
                    {
                        if (!this.dictInvoiceDetailFinished.ContainsKey(detailid))
                        {
                            continue;
                        }
                        if (this.dictInvoiceDetailFinished[detailid])
                        {
                            continue;
                        }
                        WinFunction.ShowErrorMessage("当前选中单据未完工,不能进行入库操作。");
                        return;
                    }

                    // The trailing "、" separator is trimmed from the brand list before it goes
                    // into the log entry.
                    ZalveZa.PageCommon.CommonHelper.SysLog("生产入库", "操作", "订单流程_生产入库_确认整单入库", string.Format("订单流程生产入库界面选中【生产单号】为{0}的确认整单入库操作", stbCustomBrands.ToString().TrimEnd(new char[] { '、' })));

                    DataView dvInStockAll = null;
                    // All checked rows go to the server in one call; the returned view is not
                    // used.
                    ZalveZa.PageCommon.ExecuteProgress.Execute(1011806, dtInStockAll, "CustomBrand", "", out dsResult, out dvInStockAll);
                    this.PerformQuery4Refresh();
                    break;

                case "btnInStockByNo":
                    if (resultRows.Count <= 0)
                    {
                        // 没有选中数据,提示
                        WinFunction.ShowErrorMessage("请选择有效的数据行！");
                        return;
                    }

                    // Only the first checked row is used. A null id becomes "0", which leaves
                    // strCustomBrand empty and is looked up as detail 0 below.
                    if (resultRows[0]["InvoiceDetailID"] == DBNull.Value)
                    {
                        strInvoiceDetailIDs = "0";
                    }
                    else
                    {
                        strInvoiceDetailIDs = resultRows[0]["InvoiceDetailID"].ToString();
                        strCustomBrand = resultRows[0]["CustomBrand"].ToString();
                    }

                    // Blocks only when the detail is known to be unfinished; an id not yet loaded
                    // passes.
                    if (this.dictInvoiceDetailFinished.ContainsKey(Convert.ToInt64(strInvoiceDetailIDs))
                        && !this.dictInvoiceDetailFinished[Convert.ToInt64(strInvoiceDetailIDs)])
                    {
                        WinFunction.ShowErrorMessage("当前选中单据未完工,不能进行入库操作。");
                        return;
                    }

                    // The permission flag decides between opening a page by URL parameters with
                    // the detail id and the log name, and opening the in-stock bill form.
                    if (ZalveZa.AppShop.ApplicationPermission.App_SNManager)
                    {
                        ZalveZa.PageCommon.CommonHelper.SysLog("生产入库", "操作", "订单流程_生产入库_条码手工入库", string.Format("", strCustomBrand));
                        // The log name passed to the opened page gets a suffix naming this
                        // operation.
                        moduleLog = moduleLog + "_条码手工入库";
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { "37007", "_ModuleLog", moduleLog, "InvoiceDetailID", strInvoiceDetailIDs }));
                        this.PerformQuery4Refresh();
                    }
                    else
                    {
                        ZalveZa.PageCommon.CommonHelper.SysLog("生产入库", "操作", "订单流程_生产入库_条码手工入库", string.Format("", strCustomBrand));
                        SNInStockBillWithNo frmInStockBill = new SNInStockBillWithNo();
                        RequestPage.ShowDialogPage(frmInStockBill);
                        // The form reports whether an in-stock happened, so the grid is refreshed
                        // only then; the other branch always refreshes.
                        if (frmInStockBill.IsPerformInStock)
                        {
                            this.PerformQuery4Refresh();
                        }
                    }
                    break;
            }
        }


        /// <summary>
        /// 数据查询
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            // Lazy cast, as with the result adapter, because the criteria adapter is read only
            // when the page is queried.
            if (this.objCriteria == null)
            {
                this.objCriteria = this.AdapterCriteria as SMInvoiceHeader4WorkProcess_Criteria;
            }
            string fieldsCriteria = e.FieldsCriteria;
            string strCriteria = e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            // Criteria are joined with "and" only after the first non-empty part, so an empty grid
            // criterion yields no leading connector.
            if (this.strWP9Criterial != "")
            {
                string filterString = ZalveZa.SM.Controls.CustomerListViewModel.QueryFilterString.Filter4ProcessBill;
                if (string.IsNullOrEmpty(filterString) == false)
                {
                    if (strCriteria != "")
                        strCriteria += " And ";
                    strCriteria += filterString;
                }

                if (string.IsNullOrEmpty(this.strWP9Criterial) == false)
                {
                    if (strCriteria != "")
                        strCriteria += " and ";
                    strCriteria += this.strWP9Criterial;
                }
            }
            else
            {
                if (this.sMInvoiceHeader4WorkProcess_Result == null)
                {
                    this.sMInvoiceHeader4WorkProcess_Result = this.AdapterResult as SMInvoiceHeader4WorkProcess_Result;
                }

                // Prefers the criteria held by the result's customer list view and falls back to
                // the shared process-bill filter when that is empty.
                string listViewCriteria = this.sMInvoiceHeader4WorkProcess_Result.CustomerListViewCriteria;
                if (string.IsNullOrEmpty(listViewCriteria))
                {
                    listViewCriteria = ZalveZa.SM.Controls.CustomerListViewModel.QueryFilterString.Filter4ProcessBill;
                }

                if (string.IsNullOrEmpty(listViewCriteria) == false)
                {
                    if (strCriteria != "")
                        strCriteria += " and ";
                    strCriteria += listViewCriteria;
                }

                if (string.IsNullOrEmpty(listViewCriteria) == false)
                {
                    if (strCriteria != "")
                        strCriteria += " and ";
                    strCriteria += listViewCriteria;
                }

                if (string.IsNullOrEmpty(this.strCustomerCriterial) == false)
                {
                    if (strCriteria != "")
                        strCriteria += " And ";
                    strCriteria += this.strCustomerCriterial;
                }
            }

            // Stored before the base query runs; GetAllWorkProcedure reads this value, and a
            // missing editor value gives "".
            this.mstrRouteNCodeID = this.objCriteria.GetEditorValue("RouteNCodeID") == null ? "" : this.objCriteria.GetEditorValue("RouteNCodeID").ToString();

            // Rebuilt arguments carry the combined criteria while keeping the caller's field list
            // and paging values.
            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, strCriteria, toPageIndex, toFirstPage, toLastPage));
        }

        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            base.OnRequestReportArgsReady(args);
        }

        /// <summary>
        /// 获取工序流程
        /// </summary>
        /// <returns></returns>
        public DataView GetAllWorkProcedure()
        {
            // Lists procedures that are shown in the work-process grid and whose code is not
            // forbidden, ordered by their show index; this order sets the order of the dynamic
            // columns.
            string sql = "";
            sql = @"  
select  w.IsShowInWorkProcess, w.ShowIndexInWorkProcess, w.NCodeName, w.WorkProcedureNCodeID
from dbo.PTWorkProcedure w 
	inner join dbo.BDNCode n on n.NCodeItemID = w.WorkProcedureNCodeID
where n.NCodeForbidden=0 and IsShowInWorkProcess=1
order by w.ShowIndexInWorkProcess asc
";
            long routeNCodeID;
            // The route value is applied only when it parses as a long, so an empty or non-numeric
            // editor value leaves the text unchanged.
            if (this.mstrRouteNCodeID != "" && long.TryParse(this.mstrRouteNCodeID, out routeNCodeID))
            {

                sql = string.Format(sql, "", routeNCodeID);

            }
            // The "as" cast yields null when the query result is not a DataView.
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(sql) as DataView;
        }

        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            // Adds door-parameter columns to the result configuration after the base configuration
            // is built.
            DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }

        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }

        protected override void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);
            DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }

        protected override void OnRetrieveAllDataEvent(TSGetDataEventArgs e)
        {
            base.OnRetrieveAllDataEvent(e);
            // A full data load is post-processed the same way as a page load, so both get the
            // procedure columns and completion values.
            this.HandlePageData(e.ReturnTable);
        }

        protected override void OnRetrieveSchemaDataEvent(TSGetDataEventArgs e)
        {
            base.OnRetrieveSchemaDataEvent(e);
            // Adds the dynamic procedure columns to the schema table, so the grid knows them
            // before any data arrives.
            DataTable resTable = e.ReturnTable;

            if (resTable != null)
            {
                this.InitPageColumns(resTable);
            }
        }

        protected override void OnRetrievePageDataEvent(TSGetPageDataEventArgs e)
        {
            base.OnRetrievePageDataEvent(e);
            DataTable resTable = e.PageTable;
            this.HandlePageData(resTable);
        }

        protected override void OnRetrieveColumnDataEvent(TSGetColumnDataEventArgs e)
        {
            // Only names of the form prefix_number are handled here. "FinishQty_12" gives prefix
            // FinishQty and number 12, which is matched against WorkProcedureNCodeID.
            string[] names = e.ColumnName.Split(new char[] { '_' });
            long detailId = 0;
            if (names.Length == 2 && long.TryParse(names[1], out detailId))
            {
                string strCloName = string.Empty;
                string columnPrefix = names[0];
                // Maps the grid prefix to its source column; other prefixes such as ID or
                // CurrentQty leave the name empty and fall through to the base handler.
                if (columnPrefix == "NeedQty")
                {
                    strCloName = "WorkProcedureQty";
                }
                else if (columnPrefix == "FinishQty")
                {
                    strCloName = "ProcedureFinishQty";
                }
                else if (columnPrefix == "ACTEnd")
                {
                    strCloName = "ActualEndDate";
                }
                else if (columnPrefix == "Description")
                {
                    strCloName = "Description";
                }

                if (strCloName != string.Empty)
                {
                    string sQLSelect = string.Format("", strCloName);
                    // The caller's column criteria are wrapped in parentheses so that their own OR
                    // terms stay bound before the procedure filter is added.
                    string sQLWhere = string.Format("( {0} ) and WorkProcedureNCodeID = {1}", e.ColumnCriteria, detailId);
                    DataView dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(210900, sQLSelect, sQLWhere);
                    if (dv != null && dv.Table != null)
                    {
                        // The source column is renamed to the requested grid name, so the returned
                        // table lines up with the dynamic column.
                        dv.Table.Columns[strCloName].ColumnName = e.ColumnName;
                        e.ColumnTable = dv.Table;
                        return;
                    }
                }
            }

            // Reached for unhandled names and for empty query results.
            base.OnRetrieveColumnDataEvent(e);
        }

        protected override void OnGetOverviewFields(GetOverviewFieldsEventArgs e)
        {
            base.OnGetOverviewFields(e);

            // Appends CustomerNCodeID with a comma only when fields already exist: "A,B" becomes
            // "A,B,CustomerNCodeID" and "" becomes "CustomerNCodeID".
            e.OverviewFields = e.OverviewFields + (e.OverviewFields == "" ? "" : ",") + "CustomerNCodeID";
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Fills one column-configuration row and returns the same row. readOnly drives both
        /// ReadOnly and TextBoxReadOnly, while the status-specific read-only flags are always set
        /// to 1 and sums, freezing, grouping and printing are turned off.
        /// </summary>
        private DataRow SetColumnConfig(DataRow row, string fieldName, string upperHeaderText, string fieldCaption, int showSeq,
            string dataType, string formatString, int readOnly, int visible, int visibility, int width)
        {
            row["FieldName"] = fieldName;
            row["FieldCaption"] = fieldCaption;
            row["UpperHeaderText"] = upperHeaderText;
            row["ShowSeq"] = showSeq;
            row["Width"] = width;
            row["Visible"] = visible;
            row["Visibility"] = visibility;
            row["DataType"] = dataType;
            row["ColumnNeedSum"] = 0;
            row["Frozen"] = 0;
            row["CanBeEmpty"] = 1;
            row["ReadOnly"] = readOnly;
            row["ReadOnly_VersionDone"] = 1;
            row["ReadOnly_Approved"] = 1;
            row["ReadOnly_Completed"] = 1;
            row["ReadOnly_Canceled"] = 1;
            row["TextBoxReadOnly"] = readOnly;
            row["IsAlternatingColumn"] = 0;
            row["AlternatingSameHide"] = 0;
            row["PrintDisplay"] = 0;
            row["IsTotalTextField"] = 0;
            row["IsGroupField"] = 0;
            row["HasPrompt"] = 0;
            row["FormatString"] = formatString;
            return row;
        }

        /// <summary>
        /// Handles the page table.
        /// </summary>
        /// <param name="dtRes">The dt res.</param>
        private string InitPageColumns(DataTable dtRes)
        {
            // Collects the procedure ids in show order. Procedures 3 and 5 give "3,5".
            string widthString = "";
            // 处理共有数据
            if (dtRes.Columns.Contains("FinishPercent") == false)
            {
                dtRes.Columns.Add("FinishPercent", typeof(string));
            }
            if (dtRes.Columns.Contains("WorkProcedureNCodeIDLst") == false)
            {
                dtRes.Columns.Add("WorkProcedureNCodeIDLst", typeof(string));
            }
            if (dtRes.Columns.Contains("Marked") == false)
            {
                dtRes.Columns.Add("Marked", typeof(string));
            }
            if (dtRes.Columns.Contains("FinishPercentValue") == false)
            {
                dtRes.Columns.Add("FinishPercentValue", typeof(decimal));
            }
            if (dtRes.Columns.Contains("InStockTime") == false)
            {
                dtRes.Columns.Add("InStockTime", typeof(DateTime));
            }

            // Also kept in mdvAllWorkProcedure, which HandlePageData uses to skip values of
            // procedures not shown.
            mdvAllWorkProcedure = this.GetAllWorkProcedure();
            mdvAllWorkProcedure.Sort = "ShowIndexInWorkProcess asc";
            foreach (DataRowView rowOfMonoCell in mdvAllWorkProcedure)
            {
                widthString = widthString + (widthString == "" ? "" : ",") + rowOfMonoCell["WorkProcedureNCodeID"].ToString().TrimEnd();
                string sName = rowOfMonoCell["NCodeName"].ToString().TrimEnd();
                string sWorkProcedureNCodeID = (rowOfMonoCell["WorkProcedureNCodeID"].ToString().TrimEnd());
                // Six columns per procedure, named prefix_procedureId; the save action and the
                // column-data handler rely on these exact names.
                var colId_ = "ID_" + sWorkProcedureNCodeID;
                var colACTEnd_ = "ACTEnd_" + sWorkProcedureNCodeID;
                var colNeedQty_ = "NeedQty_" + sWorkProcedureNCodeID;
                var colFinishQty_ = "FinishQty_" + sWorkProcedureNCodeID;
                var colCurrentQty_ = "CurrentQty_" + sWorkProcedureNCodeID;
                var colDescription_ = "Description_" + sWorkProcedureNCodeID;
                try
                {
                    dtRes.Columns.Add(colId_, typeof(string));
                    dtRes.Columns.Add(colACTEnd_, typeof(DateTime));
                    dtRes.Columns.Add(colNeedQty_, typeof(int));
                    dtRes.Columns.Add(colFinishQty_, typeof(int));
                    dtRes.Columns.Add(colCurrentQty_, typeof(int));
                    dtRes.Columns.Add(colDescription_, typeof(string));
                }
                catch
                {
                }

            }

            return widthString;
        }

        #region 表数据处理

        /// <summary>
        /// Fills the work procedure values of the page rows.
        /// </summary>
        /// <param name="resTable">The res table.</param>
        private void HandlePageData(DataTable resTable)
        {
            if (resTable == null)
            {
                return;
            }
            if (resTable.Rows.Count == 0)
            {
                return;
            }

            // Rows without an InvoiceDetailID are left out of the fetch and skipped when filling.
            List<string> invoiceDetailIDList = new List<string>();
            for (int i = 0; i < resTable.Rows.Count; i++)
            {
                if (resTable.Rows[i]["InvoiceDetailID"] != DBNull.Value)
                {
                    invoiceDetailIDList.Add(resTable.Rows[i]["InvoiceDetailID"].ToString());
                }
            }

            // Ensures the dynamic columns exist before values are written, because full-data loads
            // do not pass through the schema handler.
            this.InitPageColumns(resTable);

            DataTable dtValue;
            this.GetInstockValue(invoiceDetailIDList, out dtValue);
            // With no values returned, rows keep empty procedure columns and
            // dictInvoiceDetailFinished is left unchanged.
            if (dtValue == null || dtValue.Rows.Count == 0)
                return;

            foreach (DataRow row in resTable.Rows)
            {
                if (row["InvoiceDetailID"] == DBNull.Value)
                {
                    continue;
                }

                long allWorkProcedureQty = 0;
                long allProductWorkFinishQty = 0;
                long invoiceDetailId = Convert.ToInt64(row["InvoiceDetailID"]);
                // The value table holds one row per procedure of each detail, so this selects that
                // detail's procedures.
                DataRow[] drTemps = dtValue.Select("InvoiceDetailID=" + invoiceDetailId);

                #region 处理各个工序信息
                for (int j = 0; j < drTemps.Length; j++)
                {
                    DataRow drTemp = drTemps[j];
                    string curWorkPrecessID = drTemp["ProductionProcessID"].ToString().TrimEnd();
                    string workProcedureNCodeID = drTemp["WorkProcedureNCodeID"].ToString().TrimEnd();
                    string strTmps = drTemp["Description"].ToString().TrimEnd();
                    string expressInDate = drTemp["ActualEndDate"].ToString().TrimEnd();

                    int orderWorkProcessFinishQty_tmp;
                    if (drTemp["ProcedureFinishQty"] != DBNull.Value)
                        orderWorkProcessFinishQty_tmp = Convert.ToInt32(drTemp["ProcedureFinishQty"]);
                    else
                        orderWorkProcessFinishQty_tmp = 0;

                    int workProcessQty_tmp;
                    if (drTemp["WorkProcedureQty"] != DBNull.Value)
                        workProcessQty_tmp = Convert.ToInt32(drTemp["WorkProcedureQty"]);
                    else
                        workProcessQty_tmp = 0;

                    var colID_ = "ID_" + workProcedureNCodeID;
                    var colACTEnd_ = "ACTEnd_" + workProcedureNCodeID;
                    var colFinishQty_ = "FinishQty_" + workProcedureNCodeID;
                    var colNeedQty_ = "NeedQty_" + workProcedureNCodeID;
                    var colName_ = "Description_" + workProcedureNCodeID;

                    // Totals are summed before the visibility check, so procedures hidden from the
                    // grid still count toward the completion ratio.
                    allWorkProcedureQty += workProcessQty_tmp;
                    allProductWorkFinishQty += orderWorkProcessFinishQty_tmp;

                    if (mdvAllWorkProcedure.Table.Select("WorkProcedureNCodeID=" + workProcedureNCodeID).Length == 0)
                    {
                        continue;
                    }

                    // An empty end date leaves the DateTime cell untouched; a non-empty string is
                    // converted by the column's type on assignment.
                    if (expressInDate != "")
                    {
                        row[colACTEnd_] = expressInDate;
                    }
                    row[colFinishQty_] = orderWorkProcessFinishQty_tmp;
                    row[colNeedQty_] = workProcessQty_tmp;
                    row[colID_] = curWorkPrecessID;
                    row[colName_] = strTmps;
                }
                #endregion

                #region 计算完成比例
                // Shows "finished/required". Procedures needing 10 and 10 with 10 and 4 finished
                // give "14/20", a FinishPercentValue of 0.7 and a finished flag of false.
                row["FinishPercent"] = allProductWorkFinishQty + "/" + allWorkProcedureQty;

                if (this.dictInvoiceDetailFinished.ContainsKey(invoiceDetailId))
                {
                    // A detail with no required quantity counts as finished, because 0 >= 0.
                    this.dictInvoiceDetailFinished[invoiceDetailId] = allProductWorkFinishQty >= allWorkProcedureQty;
                }
                else
                {
                    this.dictInvoiceDetailFinished.Add(invoiceDetailId, allProductWorkFinishQty >= allWorkProcedureQty);
                }

                // Guards the division; a zero total gives 0 instead of a divide-by-zero.
                if (allWorkProcedureQty <= 0)
                {
                    row["FinishPercentValue"] = 0;
                }
                else
                {
                    row["FinishPercentValue"] = (decimal)allProductWorkFinishQty / (decimal)allWorkProcedureQty;
                }
                #endregion
            }
        }

        #endregion

        #region 数据库交互方法
        /// <summary>
        /// 从数据库批量读取数据
        /// </summary>
        /// <param name="invoiceDetailIDList">The invoice detail id list.</param>
        /// <param name="instockValue">The process values.</param>
        private void GetInstockValue(List<string> invoiceDetailIDList, out DataTable instockValue)
        {
            instockValue = null;
            // An empty id list makes no server call and leaves the result null.
            if (invoiceDetailIDList.Count > 0)
            {
                DataTable dtFinishedValueRefresh = new DataTable();
                // The id list travels as a single object value in a one-row parameter table. The
                // two DataTable columns are left empty, and the procedure returns its output under
                // the "@DTProcessValue" name.
                dtFinishedValueRefresh.Columns.Add("OBJInvoiceDetailList", typeof(object));
                dtFinishedValueRefresh.Columns.Add("DTAllWorkProcedure", typeof(DataTable));
                dtFinishedValueRefresh.Columns.Add("DTProcessValue", typeof(DataTable));
                DataRow wprInstockRefresh = dtFinishedValueRefresh.NewRow();
                wprInstockRefresh["OBJInvoiceDetailList"] = invoiceDetailIDList;
                dtFinishedValueRefresh.Rows.Add(wprInstockRefresh);
                dtFinishedValueRefresh.AcceptChanges();

                DataSet dsResult = null;
                DataView dv = null;

                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1012302, dtFinishedValueRefresh, ref dv, ref dsResult);

                if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
                {
                    // The "as" cast yields null when the output is missing or is not a DataTable,
                    // which HandlePageData treats as no data.
                    instockValue = dsResult.Tables[0].Rows[0]["@DTProcessValue"] as DataTable;
                }
            }
        }
        #endregion

        #endregion

    }
}
