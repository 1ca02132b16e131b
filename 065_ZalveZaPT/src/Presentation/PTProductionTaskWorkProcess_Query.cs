/*
 * Loads production tasks into a result grid and widens each result table with one group of columns
 * per work procedure, named by a prefix plus the procedure code ID, such as "ACTEnd_101".
 * OnPerformQuery builds the grid filter and keeps the route chosen in the criteria. The schema,
 * full-data and page-data events then call SetInitOrderNumberData to add the columns and
 * SetFormatQuantityData to fill them from stored procedure 2008004. CustomAction reads edited
 * cells back out of the same suffixed columns to save them, or sends the selected task numbers for
 * un-confirm. Both actions re-run the query afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.PT.Adapter;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using ZalveZa.Plugin;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.PT.Presentation
{
    /// <summary>
    ///Description:生产链_任务单生产跟踪。
    ///</summary>
    public partial class PTProductionTaskWorkProcess_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Holds the procedures that currently have columns. SetInitOrderNumberData replaces it on
        /// every call, and SetFormatQuantityData uses it to skip process rows whose procedure has
        /// no column.
        /// </summary>
        private DataView workProcedureView;
        /// <summary>
        /// Assigned only in OnPerformQuery, so it stays null until the first query has run.
        /// </summary>
        private PTProductionTaskWorkProcess_Result adapterResult;
        /// <summary>
        /// Cached on the first query and reused after that, unlike adapterResult, which is re-read
        /// on every query.
        /// </summary>
        private PTProductionTaskWorkProcess_Criteria adapterCriteria;
        /// <summary>
        /// Maps a task number to whether its finished count has reached its required count; each
        /// formatting pass overwrites the entry for every task it sees.
        /// </summary>
        private Dictionary<long, bool> taskFinished = new Dictionary<long, bool>();
        /// <summary>
        /// Raw text of the RouteNCodeID criteria editor from the last query, or an empty string
        /// when the editor value is null; GetAllWorkProcedure parses it.
        /// </summary>
        private string mstrRouteNCodeID;

        /// <summary>
        ///Description:执行查询
        ///Input:e 
        ///Return:void 
        ///</summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            adapterResult = AdapterResult as PTProductionTaskWorkProcess_Result;
            if (adapterCriteria == null)
            {
                adapterCriteria = AdapterCriteria as PTProductionTaskWorkProcess_Criteria;
            }
            string strGridCriteria = e.GridCriteria;
            if (!string.IsNullOrWhiteSpace(strGridCriteria))
            {
                strGridCriteria += " and ";
            }
            // Each "and" join is only added when the part on its left and right is non-empty,
            // so an empty grid criteria or FixedFilter leaves no dangling "and".
            strGridCriteria += "IsMaKeKnown=1";
            // Example: grid criteria "A=1" and FixedFilter "B=2" give "A=1 and IsMaKeKnown=1 and
            // B=2"; with both empty only "IsMaKeKnown=1" remains.
            if (!string.IsNullOrWhiteSpace(adapterResult.FixedFilter))
            {
                strGridCriteria += " and " + adapterResult.FixedFilter;
            }
            // Captured before the base query so that columns built during the following retrieval
            // follow the route in these criteria.
            mstrRouteNCodeID = adapterCriteria.GetEditorValue("RouteNCodeID") == null ? "" : adapterCriteria.GetEditorValue("RouteNCodeID").ToString();
            // Only the grid criteria is replaced; the field criteria and paging flags pass through
            // unchanged.
            base.OnPerformQuery(new PerformQueryEventArgs(e.FieldsCriteria, strGridCriteria, e.ToPageIndex, e.ToFirstPage, e.ToLastPage));
        }


        /// <summary>
        ///Description:自定义执行动作
        ///Input:strAction 
        ///Return:void 
        ///</summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            DataTable DTExecTable = new DataTable();
            Dictionary<string, string> PageParmsData = (Dictionary<string, string>)this.PageParms;
            // Falls back to the page's default module name when the page parameters carry no
            // "_ModuleLog" entry.
            string ModuleLog = PageParmsData.ContainsKey("_ModuleLog") ? PageParmsData["_ModuleLog"] : "生产链_任务单生产跟踪";
            DataSet DSExec = null;
            DataView DVExec = null;

            if (strAction == "btnSave")
            {
                // Pushes any cell still in edit mode into the grid, so the cell reads below see
                // the last typed value.
                adapterResult.CommitGridEdit();
                DTExecTable.Columns.Add("ProductionTaskNo", typeof(Int64));//任务单编号
                DTExecTable.Columns.Add("ProductionTaskName", typeof(string));//任务单名称
                DTExecTable.Columns.Add("ProductionProcessID", typeof(Int64));//生产踩点明细ID
                DTExecTable.Columns.Add("ActualBeginDate", typeof(DateTime));//生产开始时间
                DTExecTable.Columns.Add("ActualEndDate", typeof(DateTime));//生产结束时间
                DTExecTable.Columns.Add("WorkProcedureNCodeID", typeof(Int64));//工序编码
                DTExecTable.Columns.Add("ProcedureCurrentQty", typeof(int));//当前数量
                DTExecTable.Columns.Add("Description", typeof(string));//备注

                // DictCellsValue maps a task number to the procedure code IDs whose cells changed,
                // and DictRowsChanged maps the same task number to its grid row. Every key in the
                // first must also exist in the second, or the indexer below throws.
                Dictionary<long, List<long>> DictCellsValue = adapterResult.DictCellsValue;
                Dictionary<long, DataGridViewRow> DictRowsChanged = adapterResult.DictRowsChanged;
                foreach (KeyValuePair<long, List<long>> dr in DictCellsValue)
                {
                    DataGridViewRow GridViewRowData = DictRowsChanged[dr.Key];
                    foreach (long lngData in dr.Value)
                    {
                        // Builds one row per changed task and procedure pair. For example, task 7
                        // with procedures 101 and 102 edited yields two rows, read from cells such
                        // as "ACTEnd_101" and "ACTEnd_102". This follows the same naming used by
                        // SetInitOrderNumberData.
                        DataRow NewRow = DTExecTable.NewRow();
                        NewRow["ActualEndDate"] = GridViewRowData.Cells["ACTEnd_" + lngData].Value;
                        NewRow["ProductionTaskNo"] = dr.Key;
                        NewRow["WorkProcedureNCodeID"] = lngData;
                        NewRow["ProductionProcessID"] = GridViewRowData.Cells["ProductionProcessID_" + lngData].Value;
                        NewRow["ProcedureCurrentQty"] = GridViewRowData.Cells["CurrentQty_" + lngData].Value;
                        NewRow["ProductionTaskName"] = GridViewRowData.Cells["ProductionTaskName"].Value;
                        NewRow["Description"] = GridViewRowData.Cells["Description_" + lngData].Value;
                        NewRow["ActualBeginDate"] = GridViewRowData.Cells["ACTBegin_" + lngData].Value;
                        DTExecTable.Rows.Add(NewRow);
                    }
                }
                DTExecTable.AcceptChanges();

                // Stops without calling the save when no cell was tracked as changed.
                if (DTExecTable.Rows.Count <= 0)
                {
                    WinFunction.ShowErrorMessage("未对工序列进行修改！");
                    return;
                }
                ExecuteProgress.ExecuteNewLog(20081, 2008005, DTExecTable,
                                                "",
                                                "",
                                                ModuleLog, string.Empty, (string)this.RecordLogKeyFieldName,
                                                (DataTable)this.GetResultConfigData(), (string)this.PKey,
                                                out DSExec, out DVExec);
                // Clears the change trackers after saving so a later save does not resend these
                // rows; the query that follows reloads the saved values.
                adapterResult.DictCellsValue.Clear();
                adapterResult.DictRowsChanged.Clear();
                //重新查询
                this.PerformQuery();
            }
            else if (strAction == "btnUnSubmit")//反确认排产
            {
                string LogName = this.PageTitle + "_反确认排产";

                DTExecTable.Columns.Add("ProductionTaskNo", typeof(Int64));//任务单编号

                // Returns without a message when no query has run yet, because adapterResult is
                // still unset.
                if (adapterResult == null)
                {
                    return;
                }
                // ReadMultiSelect returns an object, which is cast to a DataTable; a null or empty
                // selection is rejected just below.
                object OBJRetValueList = adapterResult.ReadMultiSelect();
                DataTable DTSelectData = (DataTable)OBJRetValueList;
                if (DTSelectData == null || DTSelectData.Rows.Count <= 0)
                {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                    return;
                }
                //将选择数据做一个添加
                foreach (DataRow drSel in DTSelectData.Rows)
                {
                    DataRow drNew = DTExecTable.NewRow();
                    drNew["ProductionTaskNo"] = drSel["ProductionTaskNo"];
                    DTExecTable.Rows.Add(drNew);
                    DTExecTable.AcceptChanges();
                }

                ExecuteProgress.ExecuteNewLog(20081, 2008007, DTExecTable,
                                                "",
                                                "",
                                                ModuleLog, LogName, (string)this.RecordLogKeyFieldName,
                                                (DataTable)this.GetResultConfigData(), (string)this.PKey,
                                                out DSExec, out DVExec);
                PerformQuery();//刷新列表
            }
        }


        /// <summary>
        ///Description:获取工艺路线下的工序，未选工艺路线时获取所有显示的工序
        ///Return:查询到的数据集 
        ///Tables:PTWorkProcedure 工序表
        ///</summary>
        public DataView GetAllWorkProcedure()
        {
            // Route branch: it returns every enabled procedure on the route, with no
            // IsShowInWorkProcess filter and no ordering. The {0} placeholder is filled with the
            // parsed route ID.
            string strSQL = @"
            select  w.IsShowInWorkProcess, w.ShowIndexInWorkProcess, w.NCodeName, w.WorkProcedureNCodeID
            from dbo.PTWorkProcedure w 
				inner join dbo.BDNCode n on n.NCodeItemID = w.WorkProcedureNCodeID
				inner join dbo.PTRouteDetail rd on rd.WorkProcedureNCodeID = w.WorkProcedureNCodeID
			where n.NCodeForbidden=0 and rd.RouteNCodeID = {0}
";
            long lngRouteNCodeID;
            // An empty or non-numeric route text falls through to the second query. For example,
            // "" lists all enabled procedures flagged for display, ordered by
            // ShowIndexInWorkProcess, while "15" lists the procedures of route 15.
            if (long.TryParse(mstrRouteNCodeID, out lngRouteNCodeID))
            {
                // The route text is formatted back from a parsed long, so only a number reaches
                // the SQL text.
                strSQL = string.Format(strSQL, lngRouteNCodeID);
            }
            else
            {
                strSQL = @"  
select  w.IsShowInWorkProcess, w.ShowIndexInWorkProcess, w.NCodeName, w.WorkProcedureNCodeID
from dbo.PTWorkProcedure w 
	inner join dbo.BDNCode n on n.NCodeItemID = w.WorkProcedureNCodeID
where n.NCodeForbidden=0 and IsShowInWorkProcess=1
order by w.ShowIndexInWorkProcess asc
";
            }

            // The result is cast directly to DataView; whatever rows come back become one column
            // group each in SetInitOrderNumberData.
            return (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(strSQL);
        }


        /// <summary>
        ///Description:查询生产踩点明细
        ///Input: listOBJTaskNoList 任务单编号列表
        ///Output: DTProcessValue 生产踩点gird值
        ///Return:void 
        ///</summary>
        private void QueryProductionProcess(List<string> listOBJTaskNoList, out DataTable DTProcessValue)
        {
            // Stays null when the task list is empty or the stored procedure returns no row, and
            // the caller stops in both cases.
            DTProcessValue = null;
            if (listOBJTaskNoList.Count > 0)
            {
                DataTable DTData = new DataTable();
                // A single-row parameter table. Only the task list is filled; the other two
                // columns are left DBNull as placeholders for the procedure's table parameters.
                DTData.Columns.Add("OBJProductionTaskNoList", typeof(object));
                DTData.Columns.Add("DTAllWorkProcedure", typeof(DataTable));
                DTData.Columns.Add("DTProcessValue", typeof(DataTable));

                DataRow DR_NewRow = DTData.NewRow();

                DR_NewRow["OBJProductionTaskNoList"] = listOBJTaskNoList;
                DTData.Rows.Add(DR_NewRow);
                DTData.AcceptChanges();
                DataView DVExec = null;
                DataSet DSExec = null;
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(2008004, DTData, ref DVExec, ref DSExec);
                if (DSExec.Tables.Count > 0 && DSExec.Tables[0].Rows.Count > 0)
                {
                    // The output table is read from the "@DTProcessValue" column of the first
                    // returned row; the as-cast yields null if that value is not a DataTable.
                    DTProcessValue = DSExec.Tables[0].Rows[0]["@DTProcessValue"] as DataTable;
                }
            }
        }

        /// <summary>
        ///Description:重写GetResultConfigData
        ///Input: args 引用传参
        ///Return:void 
        ///</summary>
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            // The base configuration is built first, and the helper then adjusts the same args
            // object.
            DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }

        /// <summary>
        ///Description:重写GetCriteriaConfigDataEvent
        ///Input: args 引用传参
        ///Return:void 
        ///</summary>
        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }
        protected override void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);
            // Same order as the two config overrides above: base first, then the helper.
            DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }

        /// <summary>
        ///Description:重写RetrieveAllData
        ///Input: e 引用传参
        ///Return:void 
        ///</summary>
        protected override void OnRetrieveAllDataEvent(TSGetDataEventArgs e)
        {
            base.OnRetrieveAllDataEvent(e); 
            // Full-data retrieval gets the same procedure columns and values as paged retrieval.
            SetFormatQuantityData(e.ReturnTable);
        }

        /// <summary>
        ///Description:重写RetrieveSchemaData
        ///Input: e 引用传参
        ///Return:void 
        ///</summary>
        protected override void OnRetrieveSchemaDataEvent(TSGetDataEventArgs e)
        {
            base.OnRetrieveSchemaDataEvent(e);
            // Adds the procedure columns to the schema table so the grid shows them even before
            // data arrives.
            if (e.ReturnTable != null)
            {
                SetInitOrderNumberData(e.ReturnTable);
            }
        }


        /// <summary>
        ///Description:重写OnRetrievePageDataEvent
        ///Input: e 引用传参
        ///Return:void 
        ///</summary>
        protected override void OnRetrievePageDataEvent(TSGetPageDataEventArgs e)
        {
            base.OnRetrievePageDataEvent(e);
            DataTable TableResult = (DataTable)e.PageTable;
            // Each fetched page is filled separately; a null page table is handled inside
            // SetFormatQuantityData.
            SetFormatQuantityData(TableResult);
        }

        /// <summary>
        ///Description:加载工序列
        ///Input: dtTotalData 结果数据
        ///Return:string 工序编码列表
        ///</summary>
        private string SetInitOrderNumberData(DataTable dtTotalData)
        {
            // Returns the procedure IDs joined by commas, for example "101,102"; the callers in
            // this class ignore the return value.
            string strWorkProcedureNCodeID = "";
            // FinishPercent holds text such as "3/5", and FinishPercentValue holds the matching
            // ratio as a decimal.
            if (!dtTotalData.Columns.Contains("FinishPercent"))
            {
                dtTotalData.Columns.Add("FinishPercent", typeof(string));
            }
            if (!dtTotalData.Columns.Contains("FinishPercentValue"))
            {
                dtTotalData.Columns.Add("FinishPercentValue", typeof(decimal));
            }
            // Re-queries the procedures on every call, so the column set always follows the route
            // captured by the latest query.
            workProcedureView = GetAllWorkProcedure();
            foreach (DataRowView DRWorkProcedure in workProcedureView)
            {
                strWorkProcedureNCodeID += (strWorkProcedureNCodeID == "" ? "" : ",") + DRWorkProcedure["WorkProcedureNCodeID"].ToString().TrimEnd();
                //ACTBegin_ ACTEnd_ NeedQty_ FinishQty_ CurrentQty_ Description_   WarningDate_ PlanEndDate_
                string strWorkEnd = DRWorkProcedure["WorkProcedureNCodeID"].ToString().TrimEnd();
                string lngProductionProcessID = "ProductionProcessID_" + strWorkEnd;
                string ACTBegin = "ACTBegin_" + strWorkEnd;
                string ACTEnd = "ACTEnd_" + strWorkEnd;
                string NeedQty = "NeedQty_" + strWorkEnd;
                string FinishQty = "FinishQty_" + strWorkEnd;
                string CurrentQty = "CurrentQty_" + strWorkEnd;
                string Description = "Description_" + strWorkEnd;
                string WarningDate = "WarningDate_" + strWorkEnd;
                string PlanEndDate = "PlanEndDate_" + strWorkEnd;
                // On a table that already has these columns, for example one that was formatted
                // twice, Columns.Add throws and the catch ignores it. Since all nine adds share
                // one try, the first existing name skips the rest for that procedure.
                try
                {
                    dtTotalData.Columns.Add(lngProductionProcessID, typeof(string));
                    dtTotalData.Columns.Add(ACTBegin, typeof(DateTime));
                    dtTotalData.Columns.Add(ACTEnd, typeof(DateTime));
                    dtTotalData.Columns.Add(NeedQty, typeof(int));
                    dtTotalData.Columns.Add(FinishQty, typeof(int));
                    dtTotalData.Columns.Add(CurrentQty, typeof(int));
                    dtTotalData.Columns.Add(Description, typeof(string));
                    dtTotalData.Columns.Add(WarningDate, typeof(decimal));
                    dtTotalData.Columns.Add(PlanEndDate, typeof(DateTime));
                }
                catch
                {
                }
            }

            return strWorkProcedureNCodeID;
        }

        /// <summary>
        ///Description:对数据添加工序map数据
        ///Input: dtTotalData 结果数据
        ///Return:void 
        ///</summary>
        private void SetFormatQuantityData(DataTable dtTotalData)
        {
            // A null or empty table returns before any columns are added or the stored procedure
            // is called.
            if (dtTotalData == null)
            {
                return;
            }
            if (dtTotalData.Rows.Count == 0)
            {
                return;
            }
            List<string> listOBJTaskNoList = new List<string>();
            // Collects the non-null task numbers as strings to pass to the stored procedure.
            for (int i = 0; i < dtTotalData.Rows.Count; i++)
            {
                if (dtTotalData.Rows[i]["ProductionTaskNo"] != DBNull.Value)
                {
                    //记录任务单单号列表
                    listOBJTaskNoList.Add(dtTotalData.Rows[i]["ProductionTaskNo"].ToString());
                }
            }
            // The columns must exist before the loop below writes into them by name.
            SetInitOrderNumberData(dtTotalData);
            DataTable DTProcessValue;
            QueryProductionProcess(listOBJTaskNoList, out DTProcessValue);
            if (DTProcessValue == null)
            {
                return;
            }
            if (DTProcessValue.Rows.Count == 0)
            {
                return;
            }

            foreach (DataRow drData in dtTotalData.Rows)
            {
                string FinishPercent = "FinishPercent";
                if (drData["ProductionTaskNo"] == DBNull.Value)
                {
                    continue;
                }
                long WorkProcedureQtyAll = 0;//每行所有工序数
                long FinishQtyAll = 0;//每行所有工序完工数
                long lngProductionTaskNo = Convert.ToInt64(drData["ProductionTaskNo"]);
                // Picks this task's process rows; the number is inserted unquoted into the filter
                // expression.
                DataRow[] drSomeRows = DTProcessValue.Select(" ProductionTaskNo=" + lngProductionTaskNo);
                for (int DataInex = 0; DataInex < drSomeRows.Length; DataInex++)
                {
                    DataRow drRowData = drSomeRows[DataInex];

                    // Values are read as trimmed strings, so DBNull becomes "" and the empty
                    // checks below leave those cells untouched.
                    string ReturnProductionProcessID = (drRowData["ProductionProcessID"].ToString()).TrimEnd();
                    string WorkProcedureNCodeID = (drRowData["WorkProcedureNCodeID"].ToString()).TrimEnd();
                    string ReturnDescription_ = (drRowData["Description"].ToString()).TrimEnd();
                    string ReturnActualBeginDate = (drRowData["ActualBeginDate"].ToString()).TrimEnd();
                    string ReturnActualEndDate = (drRowData["ActualEndDate"].ToString()).TrimEnd();
                    string ReturnWarningDate = (drRowData["WarningDate"].ToString()).TrimEnd();
                    string ReturnPlanEndDate = (drRowData["PlanEndDate"].ToString()).Trim();
                    // A null finished or required count counts as 0.
                    int ProcedureFinishQty = (drRowData["ProcedureFinishQty"] == DBNull.Value) ? 0 : Convert.ToInt32(drRowData["ProcedureFinishQty"]);
                    int WorkProcedureQty = (drRowData["WorkProcedureQty"] == DBNull.Value) ? 0 : Convert.ToInt32(drRowData["WorkProcedureQty"]);

                    string ACTBegin = "ACTBegin_" + WorkProcedureNCodeID;
                    string ACTEnd = "ACTEnd_" + WorkProcedureNCodeID;
                    string FinishQty = "FinishQty_" + WorkProcedureNCodeID;
                    string NeedQty = "NeedQty_" + WorkProcedureNCodeID;
                    string ProductionProcessID = "ProductionProcessID_" + WorkProcedureNCodeID;
                    string Description_ = "Description_" + WorkProcedureNCodeID;
                    string WarningDate_ = "WarningDate_" + WorkProcedureNCodeID;
                    string PlanEndDate_ = "PlanEndDate_" + WorkProcedureNCodeID;

                    // Totals are added before the column check below, so procedures without a
                    // column still count toward the task's FinishPercent.
                    WorkProcedureQtyAll += WorkProcedureQty;
                    FinishQtyAll += ProcedureFinishQty;

                    // A procedure missing from workProcedureView has no columns in this table, so
                    // writing to it would fail; its row is skipped.
                    if (workProcedureView.Table.Select("WorkProcedureNCodeID=" + WorkProcedureNCodeID).Length == 0)
                    {
                        //已经屏蔽工序
                        continue;
                    }

                    if (ReturnActualEndDate != "")
                    {
                        drData[ACTEnd] = ReturnActualEndDate;//结束时间
                    }
                    if (ReturnActualBeginDate != "")
                    {
                        drData[ACTBegin] = ReturnActualBeginDate;//开始时间
                    }
                    if (ReturnWarningDate != "")
                    {
                        drData[WarningDate_] = ReturnWarningDate;
                    }
                    if (ReturnPlanEndDate != "")
                    {
                        drData[PlanEndDate_] = ReturnPlanEndDate;//计划结束时间
                    }

                    // Counts, description and process ID are always written; dates are written
                    // only when present.
                    drData[FinishQty] = ProcedureFinishQty; //数量
                    drData[NeedQty] = WorkProcedureQty; //数量
                    drData[Description_] = ReturnDescription_;
                    drData[ProductionProcessID] = ReturnProductionProcessID;
                }

                // Example: finished counts 1 and 2 against required counts 2 and 3 give "3/5" here
                // and 0.6 in FinishPercentValue.
                drData[FinishPercent] = FinishQtyAll + "/" + WorkProcedureQtyAll;

                // Updates the entry in place when the task number repeats within this pass or
                // across earlier passes.
                if (taskFinished.ContainsKey(lngProductionTaskNo))
                {
                    taskFinished[lngProductionTaskNo] = FinishQtyAll >= WorkProcedureQtyAll;
                }
                else
                {
                    taskFinished.Add(lngProductionTaskNo, FinishQtyAll >= WorkProcedureQtyAll);
                }

                // Guards the division. A task with no process rows gets "0/0", a value of 0, and
                // counts as finished, since 0 >= 0.
                if (WorkProcedureQtyAll > 0)
                {
                    drData["FinishPercentValue"] = (decimal)FinishQtyAll / (decimal)WorkProcedureQtyAll;
                }
                else
                {
                    drData["FinishPercentValue"] = 0;
                }
            }
        }

    }
}
