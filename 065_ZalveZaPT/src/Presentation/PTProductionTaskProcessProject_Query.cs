/*
 * Lists production tasks with one group of plan columns per work procedure, and runs batch actions
 * on the tasks selected or edited in the grid. OnPerformQuery joins the result grid's fixed filter
 * to the grid criteria and stores the route chosen in the criteria panel; GetAllWorkProcedure
 * later uses that route to choose which work procedures become columns. When schema or page data
 * arrives, CfmShowDataTable adds four columns per work procedure and ChangeDataTable fills them
 * from a stored procedure keyed by the loaded task numbers. CustomAction copies selected or edited
 * rows into small tables, passes them with an action code to ExecuteProgress.ExecuteNewLog, then
 * queries again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.PT.Adapter;
namespace ZalveZa.PT.Presentation
{
    public partial class PTProductionTaskProcessProject_Query : ZalveZa.Presentation.PresentationQueryPerm
    {
        /// <summary>
        /// Result grid, cast from AdapterResult on every query; CustomAction reads its
        /// multi-selection and its tracked cell edits.
        /// </summary>
        private PTProductionTaskProcessProject_Result processResult;
        /// <summary>
        /// Criteria panel, taken from AdapterCriteria only on the first query and kept after that.
        /// </summary>
        private PTProductionTaskProcessProject_Criteria processCriteria;
        /// <summary>
        /// Work procedures last loaded by CfmShowDataTable; ChangeDataTable checks each stored
        /// procedure row against it, so values for procedures without columns are skipped.
        /// </summary>
        private DataView workProcedureView;

        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            this.processResult = this.AdapterResult as PTProductionTaskProcessProject_Result;
            if (this.processCriteria == null)
                this.processCriteria = this.AdapterCriteria as PTProductionTaskProcessProject_Criteria;

            string fieldsCriteria = e.FieldsCriteria as string;
            string gridCriteria = e.GridCriteria as string;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            // " and " is added only when both parts are non-empty; grid "A=1" with fixed "B=2"
            // becomes "A=1 and B=2", while empty grid criteria leaves just the fixed filter.
            if (!string.IsNullOrWhiteSpace(gridCriteria) && !string.IsNullOrWhiteSpace(this.processResult.FixedFilter))
            { gridCriteria = (gridCriteria + " and "); }
            gridCriteria = gridCriteria + this.processResult.FixedFilter;

            // Stored as a string, empty when the editor holds null, and read by
            // GetAllWorkProcedure when the work procedure columns are built.
            this.mstrRouteNCodeID = this.processCriteria.GetEditorValue("RouteNCodeID") == null ? "" : this.processCriteria.GetEditorValue("RouteNCodeID").ToString();

            // New arguments carry the combined grid criteria, while the field criteria, page index
            // and first/last page flags pass through unchanged.
            base.OnPerformQuery(new ZalveZa.Presentation.PerformQueryEventArgs(fieldsCriteria, gridCriteria, toPageIndex, toFirstPage, toLastPage));
        }

        protected override void CustomAction(string strAction)
        {
            //按钮事件处理 
            base.CustomAction(strAction);
            DataTable tb = new DataTable();
            List<long> taskNoList = new List<long>();
            string tbname, tbpkey;
            DataView view = null;
            DataSet ds = null;
            DataTable tbSelect;
            DataRow dr;
            // The log table name comes from the _ModuleLog page parameter when present, otherwise
            // from a fixed default.
            if (this.PageParms.ContainsKey("_ModuleLog"))
                tbname = this.PageParms["_ModuleLog"];
            else
                tbname = "生产链_任务单生产计划";
            // The key stays empty for every action except btnIsMakeKnown, which builds it from the
            // page title.
            tbpkey = string.Empty;

            if (strAction == "btnMakeKnown")
            {
                this.processResult.CommitPendingEdit();
                if (this.processResult == null)
                {
                    return;
                }
                // ReadMultiSelect returns the chosen rows; a null or empty result stops with an
                // error message before anything is sent.
                tbSelect = this.processResult.ReadMultiSelect();
                if (tbSelect == null || tbSelect.Rows.Count <= 0)
                {
                    ZalveZa.Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                    return;
                }
                tb = new DataTable();
                tb.Columns.Add("ProductionTaskNo", typeof(long));
                tb.Columns.Add("PlanStartWorkingDate", typeof(DateTime));
                foreach (DataRow t in tbSelect.Rows)
                {
                    // Task numbers are kept so the same tasks can be selected again once the grid
                    // is rebuilt.
                    taskNoList.Add(Convert.ToInt64(t["ProductionTaskNo"]));
                    dr = tb.NewRow();
                    dr["ProductionTaskNo"] = t["ProductionTaskNo"];
                    dr["PlanStartWorkingDate"] = t["PlanStartWorkingDate"];
                    tb.Rows.Add(dr);
                    // Accepting after each added row leaves every row Unchanged.
                    tb.AcceptChanges();
                }
                // Each button passes its own action code with the same table name, key and result
                // configuration; the ds and view outputs are not read afterwards.
                ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(20080, 2008000, tb, "", "", tbname, tbpkey, this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out ds, out view);
                this.PerformQuery();
                // PerformQuery rebuilds the grid rows, so the earlier selection is restored by
                // task number.
                this.processResult.SetOriginalRowsSelected(taskNoList);
            }
            else if (strAction == "btnIsMakeKnown")
            {
                tbpkey = this.PageTitle + "_确认排产";
                tb.Columns.Add("ProductionTaskNo", typeof(long));
                if (this.processResult == null)
                {
                    return;
                }
                tbSelect = this.processResult.ReadMultiSelect();
                if (tbSelect == null || tbSelect.Rows.Count <= 0)
                {
                    ZalveZa.Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                    return;
                }
                foreach (DataRow t in tbSelect.Rows)
                {
                    dr = tb.NewRow();
                    dr["ProductionTaskNo"] = t["ProductionTaskNo"];
                    tb.Rows.Add(dr);
                    tb.AcceptChanges();
                }
                // Only task numbers are sent here, without the planned start date.
                ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(20080, 2008001, tb, "", "", tbname, tbpkey, this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out ds, out view);
                this.PerformQuery();
            }
            else if (strAction == "btnConfirmMakeKnown")
            {
                this.processResult.CommitPendingEdit();
                if (this.processResult == null)
                {
                    return;
                }
                tbSelect = this.processResult.ReadMultiSelect();
                if (tbSelect == null || tbSelect.Rows.Count <= 0)
                {
                    ZalveZa.Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                    return;
                }
                tb = new DataTable();
                tb.Columns.Add("ProductionTaskNo", typeof(long));
                tb.Columns.Add("PlanStartWorkingDate", typeof(DateTime));
                foreach (DataRow t in tbSelect.Rows)
                {
                    dr = tb.NewRow();
                    dr["ProductionTaskNo"] = t["ProductionTaskNo"];
                    dr["PlanStartWorkingDate"] = t["PlanStartWorkingDate"];
                    tb.Rows.Add(dr);
                    tb.AcceptChanges();
                }
                // Same columns as btnMakeKnown but a different action code, and the selection is
                // not restored after the query.
                ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(20080, 2008002, tb, "", "", tbname, tbpkey, this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out ds, out view);
                this.PerformQuery();
            }
            else if (strAction == "btnSaveProcessDate")
            {
                this.processResult.CommitPendingEdit();
                tb = new DataTable();
                tb.Columns.Add("ProductionTaskNo", typeof(long));
                tb.Columns.Add("WorkProcedureNCodeID", typeof(long));
                tb.Columns.Add("ProductionProcessID", typeof(long));
                tb.Columns.Add("PlanBeginDate", typeof(DateTime));
                tb.Columns.Add("PlanEndDate", typeof(DateTime));
                // DictCellsValue maps a task number to the work procedure IDs edited on that task,
                // and DictRowsChanged maps the same task number to its grid row; every key of the
                // first is looked up in the second.
                Dictionary<long, List<long>> taskValue = this.processResult.DictCellsValue;
                Dictionary<long, DataGridViewRow> dictRow = this.processResult.DictRowsChanged;
                foreach (KeyValuePair<long, List<long>> p in taskValue)
                {
                    DataGridViewRow dgvr = dictRow[p.Key];
                    foreach (long procevalue in p.Value)
                    {
                        dr = tb.NewRow();
                        dr["ProductionTaskNo"] = p.Key;
                        dr["WorkProcedureNCodeID"] = procevalue;
                        // Cells are read by the names CfmShowDataTable builds; procedure 12 reads
                        // ProductionProcessID_12, ACTBegin_12 and ACTEnd_12 from the task's row.
                        dr["ProductionProcessID"] = dgvr.Cells["ProductionProcessID_" + procevalue].Value;
                        dr["PlanBeginDate"] = dgvr.Cells["ACTBegin_" + procevalue].Value;
                        dr["PlanEndDate"] = dgvr.Cells["ACTEnd_" + procevalue].Value;
                        tb.Rows.Add(dr);
                        tb.AcceptChanges();
                    }
                }

                // With no tracked edits the table stays empty and the user is told nothing was
                // changed.
                if (tb.Rows.Count <= 0)
                {
                    ZalveZa.Helper.WinFunction.ShowErrorMessage("未对工序时间进行修改！");
                    return;
                }
                ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(20080, 2008003, tb, "", "", tbname, tbpkey, this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out ds, out view);
                // Both dictionaries are cleared only after the save, so the next save sends only
                // edits made after it.
                this.processResult.DictCellsValue.Clear();
                this.processResult.DictRowsChanged.Clear();
                this.PerformQuery();
            }
            else if (strAction == "btnLinkageMakeKnown")
            {
                if (this.processResult == null)
                {
                    return;
                }
                tbSelect = this.processResult.ReadMultiSelect();
                if (tbSelect == null || tbSelect.Rows.Count <= 0)
                {
                    ZalveZa.Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                    return;
                }
                // The dialog gets the selected rows, and the grid is queried again once it closes.
                ZalveZa.BaseType.RequestPage.ShowDialogPage(new ZalveZa.PT.ProductPlan.frmLinkageMakeKnown(tbSelect));
                this.PerformQuery();
            }
            else if (strAction == "btnPTProductProcessProjectNew")
            {
                ZalveZa.BaseType.RequestPage.ShowDialogPage(ZalveZa.BaseType.RequestPage.GetPageByURL("36021?_BizObjID=20082"));
            }
            else if (strAction == "btnSMInvoiceHeader4WorkProcess")
            {
                bool isShowDialogPage = true;
                // The dialog flag is passed as the text of a bool, here "True".
                ZalveZa.BaseType.RequestPage.ShowDialogPage(ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] { 30027.ToString(), "_BizObjID", "10123", "bIsShowDialogPage", isShowDialogPage.ToString() }));
            }
        }

        /// <summary>
        /// With a route, returns enabled procedures listed in that route's details, in no set
        /// order; without one, returns enabled procedures flagged IsShowInWorkProcess=1, ordered by
        /// ShowIndexInWorkProcess.
        /// </summary>
        public DataView GetAllWorkProcedure()
        {
           string sqlstr;

           if (mstrRouteNCodeID != "")
           {
               long routeNCodeID;
               // The result of TryParse is not checked; a non-numeric value leaves routeNCodeID at
               // 0, and that number is what goes into the query.
               long.TryParse(mstrRouteNCodeID, out routeNCodeID);
               sqlstr = string.Format(@"
            select  w.IsShowInWorkProcess, w.ShowIndexInWorkProcess, w.NCodeName, w.WorkProcedureNCodeID
            from dbo.PTWorkProcedure w 
				inner join dbo.BDNCode n on n.NCodeItemID = w.WorkProcedureNCodeID
				inner join dbo.PTRouteDetail rd on rd.WorkProcedureNCodeID = w.WorkProcedureNCodeID
			where n.NCodeForbidden=0 and rd.RouteNCodeID = {0}
"
, routeNCodeID);
           }
           else
               sqlstr = @"  
select  w.IsShowInWorkProcess, w.ShowIndexInWorkProcess, w.NCodeName, w.WorkProcedureNCodeID
from dbo.PTWorkProcedure w 
	inner join dbo.BDNCode n on n.NCodeItemID = w.WorkProcedureNCodeID
where n.NCodeForbidden=0 and IsShowInWorkProcess=1
order by w.ShowIndexInWorkProcess asc
";

            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(sqlstr);
        }

        /// <summary>
        /// Sends the task numbers as one list object in a single row to stored procedure 2008004,
        /// leaving the other two columns null; dt stays null when the list is empty or nothing is
        /// returned.
        /// </summary>
        private void InitSelectTaskInfo(List<string> taskNos, out DataTable dt)
        {
            dt = null;
            DataTable dtTask;
            DataRow dr;
            DataView dvresult = null;
            DataSet ds = null;
            if (taskNos.Count > 0)
            {
                dtTask = new DataTable();
                dtTask.Columns.Add("OBJProductionTaskNoList", typeof(object));
                dtTask.Columns.Add("DTAllWorkProcedure", typeof(DataTable));
                dtTask.Columns.Add("DTProcessValue", typeof(DataTable));
                dr = dtTask.NewRow();
                dr["OBJProductionTaskNoList"] = taskNos;
                dtTask.Rows.Add(dr);
                dtTask.AcceptChanges();
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(2008004, dtTask, ref dvresult, ref ds);
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    dt = ds.Tables[0].Rows[0]["@DTProcessValue"] as DataTable;
            }
        }

        /// <summary>
        /// Full data retrieval gets the same column filling as paged retrieval.
        /// </summary>
        protected override void OnRetrieveAllDataEvent(TSGetDataEventArgs e)
        {
            base.OnRetrieveAllDataEvent(e);
            DataTable tb = e.ReturnTable;

            ChangeDataTable(tb);
        }
        #region 数据检索
        /// <summary>
        /// Only columns are added for the schema; values are filled later by ChangeDataTable.
        /// </summary>
        protected override void OnRetrieveSchemaDataEvent(TSGetDataEventArgs e)
        {
            base.OnRetrieveSchemaDataEvent(e);
            DataTable tb = e.ReturnTable;
            if (tb == null)
            {
                return;
            }

            CfmShowDataTable(tb);
        }
        /// <summary>
        /// 方法重写，在标准方法中加入自己的逻辑
        /// </summary>
        protected override void OnRetrievePageDataEvent(TSGetPageDataEventArgs e)
        {
            base.OnRetrievePageDataEvent(e);
            DataTable tb = e.PageTable;

            ChangeDataTable(tb);
        }
        #endregion
        #region 内部方法
        /// <summary>
        /// Adds ProductionProcessID_, ACTBegin_, ACTEnd_ and WarningDate_ columns for each work
        /// procedure ID and returns the IDs comma-separated, such as "3,7"; the callers here ignore
        /// the returned string.
        /// </summary>
        private string CfmShowDataTable(DataTable tb)
        {
            string strSql = "";
            this.workProcedureView = GetAllWorkProcedure();
            foreach (DataRowView p in this.workProcedureView)
            {
                strSql = strSql + (strSql == "" ? "" : ",") + p["WorkProcedureNCodeID"].ToString().TrimEnd();
                string workid = p["WorkProcedureNCodeID"].ToString().TrimEnd();
                string processid = "ProductionProcessID_" + workid;
                string actbegin = "ACTBegin_" + workid;
                string actend = "ACTEnd_" + workid;
                string warningday = "WarningDate_" + workid;
                try
                {
                    tb.Columns.Add(processid, typeof(string));
                    tb.Columns.Add(actbegin, typeof(DateTime));
                    tb.Columns.Add(actend, typeof(DateTime));
                    tb.Columns.Add(warningday, typeof(decimal));
                }
                catch { }
            }
            return strSql;
        }

        #region 根据状态改变datatable的值
        /// <summary>
        /// Writes each task's stored process ID, plan dates and warning value into the
        /// per-procedure columns of its row.
        /// </summary>
        private void ChangeDataTable(DataTable tb)
        {
            List<string> lstTask = null;
            DataTable dtProcess;
            if (tb == null)
            {
                return;
            }
            if (tb.Rows.Count == 0)
            {
                return;
            }
            lstTask = new List<string>();
            //获取包含已维护过工序的生产任务单
            for (int i = 0; i < tb.Rows.Count; i++)
            {
                // Rows without a task number are neither sent to the stored procedure nor filled.
                if (tb.Rows[i]["ProductionTaskNo"] == DBNull.Value) continue;
                lstTask.Add(tb.Rows[i]["ProductionTaskNo"].ToString());
            }

            // Columns are added before filling so the row assignments below have a target.
            CfmShowDataTable(tb);
            //获得填充数据信息
            InitSelectTaskInfo(lstTask, out dtProcess);
            if (dtProcess == null)
            {
                return;
            }
            if (dtProcess.Rows.Count == 0)
            {
                return;
            }
            foreach (DataRow p in tb.Rows)
            {
                if (p["ProductionTaskNo"] == DBNull.Value) continue;
                long taskno = Convert.ToInt64(p["ProductionTaskNo"]);
                // The filter is built from the parsed long, such as " ProductionTaskNo=1001", and
                // returns every procedure row stored for that task.
                DataRow[] aResult = dtProcess.Select(" ProductionTaskNo=" + taskno);
                for (int index = 0; index < aResult.Length; index++)
                {
                    string processinstanceid = aResult[index]["ProductionProcessID"].ToString().TrimEnd();
                    string workid = aResult[index]["WorkProcedureNCodeID"].ToString().TrimEnd();
                    //工序开始时间
                    string actbegin = aResult[index]["PlanBeginDate"].ToString().TrimEnd();
                    //工序结束时间
                    string actend = aResult[index]["PlanEndDate"].ToString().TrimEnd();
                    string warningdate = aResult[index]["WarningDate"].ToString().TrimEnd();
                    // Procedures missing from the current column set are skipped, since their
                    // columns would not exist.
                    if (this.workProcedureView.Table.Select("WorkProcedureNCodeID=" + workid).Length == 0) continue;
                    // Empty text, as DBNull gives, leaves the cell as loaded; the date text is
                    // converted by DataRow to the column's DateTime type.
                    if (actend != "")
                        p["ACTEnd_" + workid] = actend;
                    if (actbegin != "")
                        p["ACTBegin_" + workid] = actbegin;
                    if (warningdate != "")
                        p["WarningDate_" + workid] = warningdate;
                    // The process ID is written for every matched procedure, even when all three
                    // other values are empty.
                    p["ProductionProcessID_" + workid] = processinstanceid;
                }
            }
        }
        #endregion
        #endregion
    }
}
