/*
 * Drives a production-plan query page: each search is narrowed to producible, open order details,
 * and one group of per-work-procedure columns is added to the schema, to every full result and to
 * every page. Those columns are filled from a stored procedure. The process route chosen in the
 * criteria is read on each query and decides which work procedures get columns. Two toolbar
 * actions act on the grid. Save sends the edited procedure dates to procedure 20082/2008200, and
 * scheduling sends the selected details to 20082/2008201; both then re-query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common ;
using ZalveZa.UIControl;
using ZalveZa.PT.Adapter;
using ZalveZa.Presentation;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
namespace ZalveZa.PT.Presentation
{
    public partial class PTProductProcessProjectNew_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Appended to every search. It keeps rows with IsAllowProduce = 1 whose InStockStatus is
        /// not 2 and which are not closed; a null InStockStatus counts as 0 and a null IsClosed
        /// counts as open.
        /// </summary>
        private static string Filter4ArrangeBill = "(IsAllowProduce = 1 and isnull(InStockStatus,0) <> 2 ) and isnull(IsClosed,0)=0";

        /// <summary>
        /// Re-read from AdapterResult on every query. The save and schedule actions assume at least
        /// one query has already set it.
        /// </summary>
        private PTProductProcessProjectNew_Result mAdapterResult = null;
        private PTProductProcessProjectNew_Criteria mAdapterCriteria = null;
        /// <summary>
        /// Text of the RouteNCodeID criteria editor, or "" when it is null. It is captured on each
        /// query and read by GetAllWorkProcedure.
        /// </summary>
        private string mstrRouteNCodeID;

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fixedFilter;
            string strFilter;
            int toPageIndex;
            bool toFirstPage;
            bool toLastPage;

            mAdapterResult = this.AdapterResult as PTProductProcessProjectNew_Result;
            if (mAdapterCriteria == null)
            {
                mAdapterCriteria = this.AdapterCriteria as PTProductProcessProjectNew_Criteria;
            }

            strFilter = e.FieldsCriteria;
            fixedFilter = e.GridCriteria;
            toPageIndex = e.ToPageIndex;
            toFirstPage = e.ToFirstPage;
            toLastPage = e.ToLastPage;
            // Only an exactly empty string skips the " and ". For example, "A=1" becomes "A=1 and
            // " followed by the fixed filter.
            if (strFilter == "")
            {
                strFilter = Filter4ArrangeBill;
            }
            else
            {
                strFilter = strFilter + " and " + Filter4ArrangeBill;
            }
            // " and " is inserted only when both parts are non-blank. For example, "" plus "X=1"
            // gives "X=1", while "Y=2" plus "X=1" gives "Y=2 and X=1".
            if (string.IsNullOrWhiteSpace(fixedFilter) || string.IsNullOrWhiteSpace(mAdapterResult.FixedFilter))
            {
                fixedFilter = fixedFilter + mAdapterResult.FixedFilter;
            }
            else
            {
                fixedFilter = fixedFilter + " and " + mAdapterResult.FixedFilter;
            }
            // Captured before the base query runs, so the dynamic-column code that runs while data
            // is retrieved uses the route from this search.
            mstrRouteNCodeID  =  mAdapterCriteria.GetEditorValue("RouteNCodeID")==null?"": mAdapterCriteria.GetEditorValue("RouteNCodeID").ToString();
            base.OnPerformQuery(new PerformQueryEventArgs(strFilter, fixedFilter, toPageIndex, toFirstPage, toLastPage));
        }


        protected override void CustomAction(string strAction)
        {
            string ModuleName;
            string ControlName;
            DataSet ds = null;
            DataView dv = null;

            base.CustomAction(strAction);
            // The "_ModuleLog" page parameter overrides the default module name passed to the log
            // call.
            if (PageParms.ContainsKey("_ModuleLog"))
            {
                ModuleName = PageParms["_ModuleLog"];
            }
            else
            {
                ModuleName = "生产链_订单生产计划";
            }
            ControlName = string.Empty;
            switch (strAction)
            {
                case "btnSave":
                    // Pushes any open cell edit into the grid first, so its value is picked up by
                    // the dictionaries and cells read below.
                    mAdapterResult.CommitPendingEdits();
                    ControlName = "生产计划_保存修改";
                    DataTable dt = new DataTable();
                    //订单明细ID
                    dt.Columns.Add("InvoiceDetailID",typeof(long));
                    dt.Columns.Add("WorkProcedureNCodeID",typeof(long));
                    dt.Columns.Add("ProductionProcessID",typeof(long));
                    dt.Columns.Add("PlanBeginDate",typeof(DateTime));
                    dt.Columns.Add("PlanEndDate",typeof(DateTime));

                    // DictCellsValue maps an order-detail id to the work-procedure ids edited in
                    // that row. Every key must also exist in DictRowsChanged, because the indexer
                    // below throws when a key is missing.
                    Dictionary<long,List<long>> dictChange = mAdapterResult.DictCellsValue;
                    Dictionary<long,DataGridViewRow> dictRowsChanged = mAdapterResult.DictRowsChanged;
                    foreach(KeyValuePair<long,List<long>> kvItem in dictChange)
                    {
                        DataGridViewRow row = dictRowsChanged[kvItem.Key];
                        foreach(long workID in kvItem.Value)
                        {
                            DataRow dr = dt.NewRow();
                            dr["InvoiceDetailID"] = kvItem.Key;
                            dr["WorkProcedureNCodeID"] = workID;
                            // The cell names use the same "ProductionProcessID_", "ACTBegin_" and
                            // "ACTEnd_" prefixes as the dynamic columns. For example, detail 7
                            // with procedure 15 yields one row built from ACTBegin_15 and
                            // ACTEnd_15.
                            dr["ProductionProcessID"] = row.Cells["ProductionProcessID_" + workID].Value;
                            dr["PlanBeginDate"] = row.Cells["ACTBegin_" + workID].Value;
                            dr["PlanEndDate"] = row.Cells["ACTEnd_" + workID].Value;
                            dt.Rows.Add(dr);
                            dt.AcceptChanges();
                        }

                    }

                    if(dt.Rows.Count <= 0)
                    {
                        WinFunction.ShowErrorMessage("未对工序时间进行修改！");
                        return;
                    }

                    // The change dictionaries are cleared only after the call returns, so a
                    // throwing call leaves the edits pending.
                    ExecuteProgress.ExecuteNewLog(20082, 2008200, dt, "", "", ModuleName, ControlName, RecordLogKeyFieldName, GetResultConfigData(), PKey, out ds, out dv);
                    mAdapterResult.DictCellsValue.Clear();
                    mAdapterResult.DictRowsChanged.Clear();
                    PerformQuery();
                    break;
                case "btnMakeKnown":
                    mAdapterResult.CommitPendingEdits();
                    if (mAdapterResult == null)
                    {
                        return;
                    }

                    DataTable dtFilter = mAdapterResult.ReadMultiSelect();
                    if (dtFilter == null || dtFilter.Rows.Count <= 0)
                    {
                        WinFunction.ShowErrorMessage("请选择有效的数据行！");
                        return;
                    }
                    ControlName = "生产计划_排产";
                    // The ids are remembered so the same rows can be re-selected after
                    // PerformQuery rebuilds the grid.
                    List<long> lstInvoiceDetailID = new List<long>();
                    DataTable dts = new DataTable();
                    //订单明细ID
                    dts.Columns.Add("InvoiceDetailID",typeof(long));
                    dts.Columns.Add("PlanStartWorkingDate", typeof(DateTime));
                    foreach (DataRow drInit in dtFilter.Rows)
                    {
                        lstInvoiceDetailID.Add(Convert.ToInt64(drInit["InvoiceDetailID"]));
                        DataRow dr = dts.NewRow();

                        dr["InvoiceDetailID"] = drInit["InvoiceDetailID"];
                        dr["PlanStartWorkingDate"] = drInit["PlanStartWorkingDate"];
                        dts.Rows.Add(dr);
                        dts.AcceptChanges();
                    }

                    ExecuteProgress.ExecuteNewLog(20082, 2008201, dts, "", "", ModuleName, ControlName, RecordLogKeyFieldName, GetResultConfigData(), PKey, out ds, out dv);
                    PerformQuery();
                    mAdapterResult.SetOriginalRowsSelected(lstInvoiceDetailID);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 获取工序列表
        /// </summary>
        public DataView GetAllWorkProcedure()
        {
            string strSql = "";
            long routeNCodeID;
            if (long.TryParse(mstrRouteNCodeID, out routeNCodeID))
            {
                // The route id has already been parsed as a long, so only a number is formatted
                // into the SQL. This branch lists the enabled procedures on that route's details,
                // with no IsShowInWorkProcess filter and no ordering.
                strSql = string.Format(@"
            select  w.IsShowInWorkProcess, w.ShowIndexInWorkProcess, w.NCodeName, w.WorkProcedureNCodeID
            from dbo.PTWorkProcedure w 
				inner join dbo.BDNCode n on n.NCodeItemID = w.WorkProcedureNCodeID
				inner join dbo.PTRouteDetail rd on rd.WorkProcedureNCodeID = w.WorkProcedureNCodeID
			where n.NCodeForbidden=0 and rd.RouteNCodeID = {0}
",routeNCodeID);
            }
            else//未传入工艺路线id时做特殊处理
            {
                // This branch runs when the route text is empty or not a number. It lists every
                // enabled procedure flagged IsShowInWorkProcess = 1, ordered by
                // ShowIndexInWorkProcess.
                strSql = @"  
select  w.IsShowInWorkProcess, w.ShowIndexInWorkProcess, w.NCodeName, w.WorkProcedureNCodeID
from dbo.PTWorkProcedure w 
	inner join dbo.BDNCode n on n.NCodeItemID = w.WorkProcedureNCodeID
where n.NCodeForbidden=0 and IsShowInWorkProcess=1
order by w.ShowIndexInWorkProcess asc
";
            }
            return PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(strSql);
        }

        /// <summary>
        /// 获取需要排产的数据
        /// </summary>
        /// <param name="InvoiceDetailids"></param>
        /// <param name="dt"></param>
        private void GetProcessValue(List<string> InvoiceDetailids, out DataTable dt)
        {
            // dt stays null for an empty id list, when no table or row comes back, or when the
            // result cell is not a DataTable. Callers treat null as "nothing to fill".
            dt = null;
            if (InvoiceDetailids.Count <= 0)
                return;
            DataTable dtParams = new DataTable();
            dtParams.Columns.Add("OBJInvoiceDetailList", typeof(object));
            dtParams.Columns.Add("DTAllWorkProcedure", typeof(System.Data.DataTable));
            dtParams.Columns.Add("DTProcessValue", typeof(System.Data.DataTable));
            //数据行
            DataRow drParam = dtParams.NewRow();
            // The whole id list goes into one parameter row. The two DataTable columns are left
            // unset, and the result is read back from the "@DTProcessValue" cell of the first
            // returned row.
            drParam["OBJInvoiceDetailList"] = InvoiceDetailids;
            dtParams.Rows.Add(drParam);
            dtParams.AcceptChanges();
            DataView dv = null;
            DataSet ds = null;

            PageCommonHelper.ClientExcuteSQL.ExecuteSP(2008202, dtParams, ref dv, ref ds);
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    dt = ds.Tables[0].Rows[0]["@DTProcessValue"] as DataTable;
                }
            }
        }


        /// <summary>
        /// The procedure list fetched by the last column build. FillWorkProcedureData checks it to
        /// skip procedures that have no column.
        /// </summary>
        private DataView mdvAllWorkProcedure = null;

        /// <summary>
        /// 提供重写OnRetrieveAllDataEvent
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRetrieveAllDataEvent(TSGetDataEventArgs e)
        {
            base.OnRetrieveAllDataEvent(e);
            DataTable dt = e.ReturnTable;
            FillWorkProcedureData(dt);
        }

        /// <summary>
        /// 返回的数据表中加入手工生成的字段
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string OnRetrieveAllDataEvent(DataTable dt)
        {
            // The procedure list is fetched again on every call, so the columns follow the route
            // captured by the latest query.
            mdvAllWorkProcedure = GetAllWorkProcedure();
            string strWorkProcedures = "";
            foreach (DataRowView drvwork in mdvAllWorkProcedure)
            {
                // The loop builds a comma-separated id list as well, so ids 12 and 15 give
                // "12,15".
                strWorkProcedures = strWorkProcedures + (strWorkProcedures == "" ? "" : ",") + drvwork["WorkProcedureNCodeID"].ToString().TrimEnd();
                string wpID = drvwork["WorkProcedureNCodeID"].ToString().TrimEnd();
                string pId = "ProductionProcessID_" + wpID;
                string ACTBegin= "ACTBegin_" + wpID;
                string ACTEnd = "ACTEnd_" + wpID;
                string WarningDate = "WarningDate_" + wpID;
                // When a column already exists, for example because the same table is built twice,
                // Add throws. The error goes to DealWithError, that procedure's remaining columns
                // are skipped, and the loop moves on.
                try
                {
                    dt.Columns.Add(pId, typeof(string));
                    dt.Columns.Add(ACTBegin, typeof(DateTime));
                    dt.Columns.Add(ACTEnd, typeof(DateTime));
                    dt.Columns.Add(WarningDate, typeof(decimal));
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            }
            return strWorkProcedures;
        }

        /// <summary>
        /// 加入动态列
        /// 加入预警时间列
        /// </summary>
        /// <param name="dt"></param>
        private void FillWorkProcedureData(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
                return;
            List<string> selDetailID = new List<string>();
            int rowCount = dt.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                if (dt.Rows[i]["InvoiceDetailID"] == DBNull.Value)
                    continue;
                selDetailID.Add(dt.Rows[i]["InvoiceDetailID"].ToString());
            }
            // The columns must be added before any values are written below. This call also
            // refreshes mdvAllWorkProcedure, which is used for the skip check.
            OnRetrieveAllDataEvent(dt);
            DataTable dtParam;
            GetProcessValue(selDetailID, out dtParam);
            if (dtParam == null || dtParam.Rows.Count == 0)
                return;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["InvoiceDetailID"] == DBNull.Value)
                    continue;
                // Converting the id to Int64 turns the filter into a numeric comparison, for
                // example " InvoiceDetailID=7".
                DataRow[] drs = dtParam.Select(" InvoiceDetailID=" + Convert.ToInt64(dr["InvoiceDetailID"]));
                for (int k = 0; k < drs.Length; k++)
                {
                    DataRow drInit = drs[k];
                    string strWork = drInit["WorkProcedureNCodeID"].ToString().TrimEnd();
                    string pId = "ProductionProcessID_" + strWork;
                    string ACTBegin = "ACTBegin_" + strWork;
                    string ACTEnd = "ACTEnd_" + strWork;
                    string WarningDate = "WarningDate_" + strWork;
                    // The check runs against the whole procedure table. A procedure returned by
                    // the stored procedure but not in the current list has no column, and writing
                    // to one would throw.
                    if (mdvAllWorkProcedure.Table.Select("WorkProcedureNCodeID=" + strWork).Length == 0)
                    {
                        continue;
                    }
                    #region 设置行数据
                    // A date is copied only when it is non-blank, so missing dates stay DBNull.
                    // The text is converted to the column's DateTime or decimal type when it is
                    // assigned.
                    if (drInit["PlanEndDate"].ToString().TrimEnd() != "")
                    {
                        dr[ACTEnd] = drInit["PlanEndDate"].ToString().TrimEnd();
                    }
                    if (drInit["PlanBeginDate"].ToString().TrimEnd() != "")
                    {
                        dr[ACTBegin] = drInit["PlanBeginDate"].ToString().TrimEnd();
                    }
                    if (drInit["WarningDate"].ToString().TrimEnd() != "")
                    {
                        dr[WarningDate] = drInit["WarningDate"].ToString().TrimEnd();
                    }
                    // Always written. A null ProductionProcessID becomes "" in this string column.
                    dr[pId] = drInit["ProductionProcessID"].ToString().TrimEnd();
                    #endregion
                }
            } 
        }

        protected override void OnRetrieveSchemaDataEvent(TSGetDataEventArgs e)
        {
            base.OnRetrieveSchemaDataEvent(e);
            DataTable dt = e.ReturnTable;
            if (dt != null)
            {
                // Adds only the empty dynamic columns, so the schema already has every procedure
                // column before any data arrives.
                OnRetrieveAllDataEvent(dt);
            }
        }

        protected override void OnRetrievePageDataEvent(TSGetPageDataEventArgs e)
        {
            base.OnRetrievePageDataEvent(e);
            DataTable dt = e.PageTable;
            // Each page gets the same column build and fill as the full result, so paged and
            // unpaged views show the same columns.
            FillWorkProcedureData(dt);
        }
    }
}
