/*
 * Business logic for scheduling a production task's work procedures and recording their
 * completion, with every read and write going through the data-access objects. Scheduling walks
 * the procedures in sequence order and stores planned begin and end dates, guarded by the task's
 * confirmed-schedule flag. Completion entry adds quantities, checks them against a configuration
 * flag, then sets or clears actual end dates. It marks the task complete when the summed finish
 * quantity reaches the planned total. The WiFi entry points look up a procedure by task number and
 * call the completion update, or write back a reduced finish quantity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.DAL;
using CYSAREX.DWPUB.DEL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryPT;

namespace ZENROVIO.BLLPT
{
    /// <summary>
    /// Holds two data-access objects and one configuration object, all created in the constructor.
    /// Each is obtained with an "as" cast, so any of them is null if the factory or event returns
    /// something else.
    /// </summary>
    public class BLLPTProductionTask : BLLObjectBase
    {
        #region 变量和域

        /// <summary>
        /// Task-side data access used for the confirmed flag, the process list, date writes and
        /// completion writes.
        /// </summary>
        public IDALPT.IDALPTProductionTask mPTProductionTask;
        /// <summary>
        /// Process-side data access used for the finish-quantity configuration lookup and for the
        /// WiFi procedure lookups.
        /// </summary>
        public IDALPT.IDALPTProductionProcess mPTProductionProcess;
        /// <summary>
        /// System configuration object that supplies the work-process type setting to
        /// ProductionTaskWorkProcedure_Update.
        /// </summary>
        public IBLLSBBase.IBLLSBConfig mSBConfig;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLPTProductionTask()
        {
            mPTProductionTask = DataOpeartion.CreatePTProductionTask() as IDALPT.IDALPTProductionTask;
            mPTProductionProcess = DataOpeartion.CreatePTProductionProcess() as IDALPT.IDALPTProductionProcess;
            // This lookup can yield null, so ProductionTaskWorkProcedure_Update repeats it before
            // reading the work-process type.
            mSBConfig = BLLHelper.RaiseGetBLLObjectEvent(1009800) as IBLLSBBase.IBLLSBConfig;
        }

        #region 方法

        /// <summary>
        /// 获得存储过程类型
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sMethodName;
            // Maps each numeric code to the name of a public method of this class, and any
            // unlisted code to an empty string. UpdateWorkProcedureQty and ProductionProcessSort
            // have no code here.
            switch (iSPType)
            {
                case 2008001:
                    sMethodName = "IsMakeKnown_Update";
                    break;
                case 2008007:
                    sMethodName = "UnConfirmMakeKnown";
                    break;
                case 2008000:
                    sMethodName = "ProductionTaskProcess_Update";
                    break;
                case 2008009:
                    sMethodName = "WifiCancelEnteringTaskWorkProcedure";
                    break;
                case 2008006:
                    sMethodName = "WiFiTaskWorkProcedureQty";
                    break;
                case 2008005:
                    sMethodName = "ProductionTaskWorkProcedure_Update";
                    break;
                case 2008003:
                    sMethodName = "SaveProcessDate";
                    break;
                case 2008004:
                    sMethodName = "GetProductionTaskProcedureTable";
                    break;
                case 2008008:
                    sMethodName = "LinkageMakeKnown";
                    break;
                case 2008002:
                    sMethodName = "ConfirmMakeKnown";
                    break;
                default:
                    sMethodName = String.Empty;
                    break;
            }
            return sMethodName;
        }

        #region BLL All in one
        /// <summary>
        ///  任务单排产（按照排产需求创建生成排产任务单对应的工序）
        /// </summary>
        /// <param name="args">运行环境，必须包含数据库连接信息.</param>
        /// <param name="ProductionTaskNo">排产任务单号.</param>
        /// <param name="PlanStartWorkingDate">计划开工时间.</param>
        public void ProductionTaskProcess_Update(DALExecuteArgs args, t_BigID ProductionTaskNo, t_DTSmall PlanStartWorkingDate)
        {
            // The flag's text decides the check: any value other than "0" counts as confirmed, and
            // a missing or empty result counts as not confirmed.
            DataTable dt = mPTProductionTask.GetIsMakeKnown(args, ProductionTaskNo) as DataTable;
            bool IsMakeKnown = false;
            if (dt != null && dt.Rows.Count > 0)
            {
                IsMakeKnown = dt.Rows[0]["IsMakeKnown"].ToString() != "0";
            }
            //已经排产 不能再重新排产
            if (IsMakeKnown)
            {
                throw new Exception("任务单已确认排产");
            }

            // The delegate below captures the variable dtResult, not its current value. Because
            // dtResult is reassigned before ExecInTrans runs, the delegate sees the loaded process
            // table, so the load has to stay before the ExecInTrans call.
            DataTable dtResult = new DataTable();
            DBHelper.ExecInTransDelegate tempDelegate = delegate(DALExecuteArgs o)
            {
                // The task's start date is written first, and then every procedure is rescheduled
                // from it inside the same transaction.
                mPTProductionTask.PlanStartWorkingDate_Update(o, ProductionTaskNo, PlanStartWorkingDate);
                DataView dvWorkProcedure = new DataView(dtResult);
                // Ascending sequence order keeps rows that share a WorkProcedureSeq adjacent,
                // which the grouping in ProductionProcessSort depends on.
                dvWorkProcedure.Sort = "WorkProcedureSeq asc";
                ProductionProcessSort(o, PlanStartWorkingDate, dvWorkProcedure);
            };

            // The process list is read with the outer args, before the transaction begins.
            dtResult = mPTProductionTask.GetProductionTaskProcess(args, ProductionTaskNo) as DataTable;

            //排产
            DALProfile.DBHelper.ExecInTrans(args, tempDelegate);
        }

        /// <summary>
        /// 更改任务单确认排产标识（用于确认排产和反确认排产）.
        /// </summary>
        /// <param name="args">运行环境，必须包含数据库连接信息.</param>
        /// <param name="ProductionTaskNo">排产任务单号.</param>
        public void IsMakeKnown_Update(DALExecuteArgs args, t_BigID ProductionTaskNo)
        {
            //确认排产
            DataTable dt = mPTProductionTask.GetIsMakeKnown(args, ProductionTaskNo) as DataTable;
            bool IsMakeKnown = false;
            if (dt != null && dt.Rows.Count > 0)
            {
                IsMakeKnown = dt.Rows[0]["IsMakeKnown"].ToString() != "0";
            }
            //已经排产 不能再重新排产
            if (IsMakeKnown)
            {
                throw new Exception("任务单已排产");
            }
            //没有排产则确认排产
            mPTProductionTask.IsMakeKnown_Update(args, ProductionTaskNo);
        }

        /// <summary>
        /// 生成排产并确认排产
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProductionTaskNo"></param>
        /// <param name="PlanStartWorkingDate"></param>
        public void ConfirmMakeKnown(DALExecuteArgs args, t_BigID ProductionTaskNo, t_DTSmall PlanStartWorkingDate)
        {
          
                // Generates the schedule and sets the confirmed flag in one transaction. An
                // already confirmed task makes ProductionTaskProcess_Update throw before anything
                // is written. The flag is still unset when IsMakeKnown_Update runs its own check,
                // so that check passes.
                DBHelper.ExecInTransDelegate tempDelegate = delegate(DALExecuteArgs o)
                {
                    ProductionTaskProcess_Update(o, ProductionTaskNo, PlanStartWorkingDate);//生成
                    IsMakeKnown_Update(o, ProductionTaskNo);//确认
                };
                DBHelper.ExecInTrans(args, tempDelegate);
        }

        /// <summary>
        /// 保存任务单工序开始结束时间.
        /// </summary>
        /// <param name="args">运行环境，必须包含数据库连接信息.</param>
        /// <param name="ProductionProcessID">表ID.</param>
        /// <param name="PlanBeginDate">计划开始时间.</param>
        /// <param name="PlanEndDate">计划结束时间.</param>
        public void SaveProcessDate(DALExecuteArgs args, t_BigID ProductionProcessID, t_DT PlanBeginDate, t_DT PlanEndDate)
        {
            // Direct pass-through that writes a single procedure row's planned dates, with no
            // check of the confirmed flag.
            mPTProductionTask.SaveProcessDate(args, ProductionProcessID, PlanBeginDate, PlanEndDate);
        }

        /// <summary>
        /// 联动任务单排产
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProductionTaskNo"></param>
        /// <param name="PlanStartWorkingDate"></param>
        public void LinkageMakeKnown(DALExecuteArgs args, t_BigID ProductionTaskNo, t_nDesc ProductionTaskName, t_BigID WorkProcedureNCodeID, t_nDesc NCodeName, t_DTSmall PlanStartWorkingDate)
        {
            // Linkage is the reverse of normal scheduling: it works only on a task that is already
            // confirmed and refuses one that is not.
            DataTable dt = mPTProductionTask.GetIsMakeKnown(args, ProductionTaskNo) as DataTable;
            bool IsMakeKnown = false;
            if (dt != null && dt.Rows.Count > 0)
            {
                IsMakeKnown = dt.Rows[0]["IsMakeKnown"].ToString() != "0";
            }
            //未确认排产 无需联动排产
            if (!IsMakeKnown)
            {
                throw new Exception(string.Format("任务单【{0}】未确认排产，无需联动排产，可以使用常规排产", ProductionTaskName.Value));
            }

            // The procedure must exist on the task and must have no actual end date, because the
            // ActualEndDate text is non-empty only when a value is stored.
            DataTable dtFactComplete = mPTProductionTask.GetIsFactComplete(args, ProductionTaskNo, WorkProcedureNCodeID) as DataTable;
            if (dtFactComplete == null || dtFactComplete.Rows.Count <= 0)
            {
                throw new Exception(string.Format("任务单【{0}】不存在工序【{1}】，无法联动排产", ProductionTaskName.Value, NCodeName.Value));
            }
            if (dtFactComplete.Rows[0]["ActualEndDate"].ToString() != "")
            {
                throw new Exception(string.Format("任务单【{0}】工序【{1}】已完工，无法联动排产", ProductionTaskName.Value, NCodeName.Value));
            }

            DataTable dtResult = new DataTable();
            dtResult = mPTProductionTask.GetProductionTaskProcess(args, ProductionTaskNo) as DataTable;

            // Takes the sequence number of the first process row whose procedure ID matches the
            // given one.
            DataRow[] dr = dtResult.Select("WorkProcedureNCodeID=" + WorkProcedureNCodeID.Value);
            t_ID WorkProcedureSeq = new t_ID(dr[0]["WorkProcedureSeq"]);

            DataView dvWorkProcedure = new DataView(dtResult);
            dvWorkProcedure.Sort = "WorkProcedureSeq asc";
            //注意这个过滤
            dvWorkProcedure.RowFilter = " WorkProcedureSeq >=" + WorkProcedureSeq.Value;
            //联动排产
            ProductionProcessSort(args, PlanStartWorkingDate, dvWorkProcedure);
        }

        /// <summary>
        /// 重排产生任务单工序表信息.（同一工序顺序的工序同时开工，下一工序顺序在其中最长工序完工后开工.）
        /// </summary>
        /// <param name="args">Paramters.</param>
        /// <param name="PlanStartWorkingDate">任务单的计划开工期.</param>
        /// <param name="dvWorkProcedure">dataview.</param>
        public void ProductionProcessSort(DALExecuteArgs args, t_DTSmall PlanStartWorkingDate, DataView dvWorkProcedure)
        {
            // Assigns dates by walking the view in its sort order. Rows with the same
            // WorkProcedureSeq start together, and the next sequence starts when the longest of
            // them ends. Each row is written at once through PTProductionProcess_Update, and an
            // empty view writes nothing.
            t_BigID ProductionProcessID = default(t_BigID);

            // LastTaskDate holds the start shared by the current sequence group, and
            // CurrentTaskDate holds that group's latest end, which becomes the next group's start.
            DateTime LastTaskDate = DateTime.Now, CurrentTaskDate = DateTime.Now;
            DateTime WorkDate, BeginTaskDate;
            int i = 0;//记数
            int thisSeq = 0;
            int preSeq = 0;

            // Added to every row's WorkDays. It is never changed from zero here.
            double PauseDays = 0; //  double型

            foreach (DataRowView dr in dvWorkProcedure)
            {
                ProductionProcessID = new t_BigID(dr["ProductionProcessID"]);
                // A null sequence number is treated as 0, so such rows group with each other.
                thisSeq = dr["WorkProcedureSeq"] != DBNull.Value ? Convert.ToInt32(dr["WorkProcedureSeq"]) : 0;

                #region visit one data

                // Trace with start D and rows (seq 1, 2 days), (seq 2, 3 days), (seq 2, 5 days),
                // (seq 3, 1 day). The rows get D..D+2, D+2..D+5, D+2..D+7 and D+7..D+8, because
                // the group's latest end is max(D+5, D+7).
                if (i == 0)
                {
                    // The first row starts on the supplied date, and reading .Value.Value throws
                    // when that date is empty.
                    BeginTaskDate = PlanStartWorkingDate.Value.Value;
                    WorkDate = BeginTaskDate.AddDays(Convert.ToDouble(dr["WorkDays"]) + PauseDays);
                    preSeq = thisSeq;
                    LastTaskDate = BeginTaskDate;
                    CurrentTaskDate = WorkDate;
                }
                else if (thisSeq != preSeq)
                {
                    //下一工序顺序从上一顺序的最晚完工开始
                    BeginTaskDate = CurrentTaskDate;
                    WorkDate = BeginTaskDate.AddDays(Convert.ToDouble(dr["WorkDays"]) + PauseDays);
                    LastTaskDate = BeginTaskDate;
                    CurrentTaskDate = WorkDate;
                    preSeq = thisSeq;
                }
                else
                {
                    //同一工序顺序同时开工
                    BeginTaskDate = LastTaskDate;
                    WorkDate = BeginTaskDate.AddDays(Convert.ToDouble(dr["WorkDays"]) + PauseDays);
                    // Only the group's latest end advances here, while the shared start stays
                    // unchanged.
                    CurrentTaskDate = CurrentTaskDate < WorkDate ? WorkDate : CurrentTaskDate;
                }

                mPTProductionTask.PTProductionProcess_Update(args, ProductionProcessID, new t_DT(BeginTaskDate), new t_DT(WorkDate));

                #endregion

                i++;
            }
        }

        /// <summary>
        /// 得到任务单工序.
        /// </summary>
        /// <param name="args">Paramters.</param>
        /// <param name="OBJProductionTaskNoList">任务单号列表（以逗号连接）.</param>
        /// <param name="DTProcessValue">任务单工序信息.(DataTable.)</param>
        public void GetProductionTaskProcedureTable(DALExecuteArgs args, t_Object OBJProductionTaskNoList, out t_Table DTProcessValue)
        {
            DTProcessValue = default(t_Table);
            // Joins the task numbers with commas, so ["11","12"] becomes "11,12" and an empty list
            // becomes an empty string. A value that is not a List<string> gives null, and the
            // foreach then throws.
            List<string> ProductionTaskNoList = OBJProductionTaskNoList.Value as List<string>;
            string strList = "";
            foreach (string s in ProductionTaskNoList)
            {
                if (strList != "")
                {
                    strList += ",";
                }
                strList += s;
            }
            DTProcessValue.Value = mPTProductionTask.GetProductionTaskProcedureTable(args, new t_nDesc(strList)) as DataTable;
        }

        /// <summary>
        /// 更改任务单工序的投入数量.
        /// </summary>
        /// <param name="args">Paramters.</param>
        /// <param name="ProductionTaskNo">任务单号.</param>
        /// <param name="WorkProcedureNCodeID">工序号.</param>
        /// <param name="WorkProcedureQty">投入数量.</param>
        public void UpdateWorkProcedureQty(DALExecuteArgs args, t_BigID ProductionTaskNo, t_BigID WorkProcedureNCodeID, t_Qty WorkProcedureQty)
        {
            mPTProductionTask.UpdateWorkProcedureQty(args, ProductionTaskNo, WorkProcedureNCodeID, WorkProcedureQty);
        }

        /// <summary>
        /// 任务单工序信息更新.
        /// </summary>
        /// <param name="args">Paramters.</param>
        /// <param name="ProductionTaskNo">任务单号.</param>
        /// <param name="WorkProcedureNCodeID">工序号.</param>
        /// <param name="ActualBeginDate">实际开工.</param>
        /// <param name="ActualEndDate">实际完工.</param>
        /// <param name="ProcedureCurrentQty">本次完工.</param>
        /// <param name="Description">备注信息.</param>
        public void ProductionTaskWorkProcedure_Update(DALExecuteArgs args, t_BigID ProductionTaskNo, t_BigID WorkProcedureNCodeID, t_DTSmall ActualBeginDate, t_DTSmall ActualEndDate, t_ID ProcedureCurrentQty, t_nDesc Description, t_nDesc ProductionTaskName)
        {
            // Null inputs are normalised first, because the later arithmetic and the completion
            // test read ProcedureCurrentQty.Value directly.
            Description.IsNullToEmpty();
            ProcedureCurrentQty.IsNullToZero();

            t_ID ProcedureFinishQty = new t_ID(0);
            t_ID WorkProcedureQty = new t_ID(0);
            string sProductionTaskName = "";
            string sNCodeName = "";

            // Reads the procedure's current finish quantity and input quantity. If no row is
            // found, both stay 0 and the names used in error messages stay empty.
            DataTable dt = mPTProductionTask.GetWorkProcedureFew(args, ProductionTaskNo, WorkProcedureNCodeID) as DataTable;
            if (dt.Rows.Count > 0)
            {
                ProcedureFinishQty = new t_ID(dt.Rows[0]["ProcedureFinishQty"]);
                WorkProcedureQty = new t_ID(dt.Rows[0]["WorkProcedureQty"]);
                sProductionTaskName = dt.Rows[0]["ProductionTaskName"].ToString().Trim();
                sNCodeName = dt.Rows[0]["NCodeName"].ToString().Trim();
            }

            // A non-zero quantity is added to the running finish total, so a negative quantity
            // lowers it. Recording any quantity also fills in a missing actual begin date with the
            // current time.
            if (ProcedureCurrentQty.Value.HasValue && ProcedureCurrentQty.Value != 0)
            {
                if (!ActualBeginDate.Value.HasValue)
                {
                    ActualBeginDate.Value = DateTime.Now;
                }
                ProcedureFinishQty.Value = ProcedureFinishQty.Value + ProcedureCurrentQty.Value;
                // Example: finish 8, current 5 and input 10 give 13, which is over the input. If
                // the configuration value is neither empty nor "0", error 90007 is raised;
                // otherwise the input quantity is raised to 13 to match.
                if (ProcedureFinishQty.Value > WorkProcedureQty.Value)
                {
                    //完工数量是否允许大于工序的投入数量
                    t_nDesc ConfigValue = default(t_nDesc);
                    t_SmallID ConfigExists = default(t_SmallID);
                    mPTProductionProcess.SBConfig_Get(args, default(t_BigID), new t_Desc("PTFinishQtyCannotBiggerThenWorkProcedureQty"), out ConfigValue, out ConfigExists);
                    if (ConfigValue.Value != "" && ConfigValue.Value != "0")
                    {
                        throw new TSDbException(90007, sProductionTaskName, sNCodeName, ProcedureFinishQty.Value.ToString(), WorkProcedureQty.Value.ToString());
                    }
                    UpdateWorkProcedureQty(args, ProductionTaskNo, WorkProcedureNCodeID, new t_Qty((decimal?)ProcedureFinishQty.Value));
                    WorkProcedureQty.Value = ProcedureFinishQty.Value;
                }
            }

            t_BigID WorkProcessType;
            t_SmallID Exists;
            // Repeats the constructor's lookup in case it produced null there.
            if (mSBConfig == null)
            {
                mSBConfig = BLLHelper.RaiseGetBLLObjectEvent(1009800) as IBLLSBBase.IBLLSBConfig;
            }
            mSBConfig.GetBigint(args, default(t_BigID), new t_Desc("PTSysWorkProcessType"), out WorkProcessType, out Exists);
            // With work-process type 0, the quantities computed above are discarded. The finish
            // quantity becomes the full input quantity if an actual end date was supplied, or 0 if
            // none was.
            if (WorkProcessType.Value == 0)
            {
                ProcedureFinishQty = ActualEndDate.Value.ToString() != "" ? WorkProcedureQty : new t_ID(0);
            }
            else if (WorkProcedureQty.Value == ProcedureFinishQty.Value)
            {
                //完工数量达到投入数量则完工
                if (!ActualEndDate.Value.HasValue)
                {
                    ActualEndDate.Value = DateTime.Now;
                }
            }
            else if (ActualEndDate.Value.HasValue)
            {
                ActualEndDate.Value = null;
            }

            // These are summed totals across the task's procedures, read before this update is
            // written.
            int NumberFinished = 0;
            int PlanProductionQty = 0;
            DataTable dtPlanProcedure = mPTProductionTask.GetWorkProcedure(args, ProductionTaskNo) as DataTable;
            if (dtPlanProcedure != null && dtPlanProcedure.Rows.Count > 0)
            {
                NumberFinished = dtPlanProcedure.Rows[0]["iSumFinishQty"] == DBNull.Value ? 0 : Convert.ToInt32(dtPlanProcedure.Rows[0]["iSumFinishQty"]);//以前的
                PlanProductionQty = dtPlanProcedure.Rows[0]["iSumDureQty"] == DBNull.Value ? 0 : Convert.ToInt32(dtPlanProcedure.Rows[0]["iSumDureQty"]);
            }

            DBHelper.ExecInTransDelegate tempDelegate = delegate(DALExecuteArgs o)
            {
                mPTProductionTask.UpdateWorkProcedure(o, ProductionTaskNo, WorkProcedureNCodeID, ActualBeginDate, ActualEndDate, ProcedureFinishQty, Description);
                //全部完工后更新任务单实际完工
                if (NumberFinished + ProcedureCurrentQty.Value.Value == PlanProductionQty)
                {
                    mPTProductionTask.IsFactComplete(o, ProductionTaskNo);
                }
            };
            // The procedure write and the task completion write commit or fail together.
            DBHelper.ExecInTrans(args, tempDelegate);
        }

        /// <summary>
        /// 反向确认排产
        /// </summary>
        /// <param name="args">Paramters.</param>
        /// <param name="ProductionTaskNo">任务单号.</param>
        public void UnConfirmMakeKnown(DALExecuteArgs args, t_BigID ProductionTaskNo)
        {
            // Clears confirmation through the data layer only, with no check here of whether the
            // task is confirmed.
            mPTProductionTask.UnConfirmMakeKnown(args, ProductionTaskNo);
        }

        /// <summary>
        /// 投入入库的完工流水
        /// </summary>
        /// <param name="args">Paramters.</param>
        /// <param name="ProductionTaskNo">任务单号.</param>
        /// <param name="WorkProcedureNCodeID">工序.</param>
        /// <param name="ProcedureCurrentQty">本次完工数量.</param>
        public void WiFiTaskWorkProcedureQty(DALExecuteArgs args, t_nDesc ProductionTaskNo, t_BigID WorkProcedureNCodeID, t_ID ProcedureCurrentQty)
        {
            // The task number arrives as text for this lookup and is converted with
            // Convert.ToInt64 before the update, so non-numeric text throws there.
            DataTable dt = mPTProductionProcess.GetPTTaskWorkProcedure(args, ProductionTaskNo) as DataTable;
            if (dt.Rows.Count <= 0)
                throw new Exception("没有找到该任务单号");

            DataRow[] dr = dt.Select("WorkProcedureNCodeID=" + WorkProcedureNCodeID.Value);
            if (dr.Length == 0)
            {
                throw new Exception("该任务单没有此工序");
            }
            t_nDesc ProductionTaskName = new t_nDesc(dr[0]["ProductionTaskName"]);
            t_nDesc Description = new t_nDesc(dr[0]["Description"]);
            int WorkProcedureQty = dr[0]["WorkProcedureQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr[0]["WorkProcedureQty"]);
            int FinishQty = dr[0]["ProcedureFinishQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr[0]["ProcedureFinishQty"]);

            //没有录入本次完工数量时取剩余数量
            if (!ProcedureCurrentQty.Value.HasValue || ProcedureCurrentQty.Value == 0)
            {
                ProcedureCurrentQty.SetValueWithObject(WorkProcedureQty - FinishQty);
            }

            // Only procedures with a remaining quantity are updated. Both dates are passed empty,
            // so the begin date becomes the current time and the end date follows the work-process
            // type rule.
            if (WorkProcedureQty > FinishQty)
            {
                ProductionTaskWorkProcedure_Update(args, new t_BigID(Convert.ToInt64(ProductionTaskNo.Value)), WorkProcedureNCodeID, default(t_DTSmall), default(t_DTSmall), ProcedureCurrentQty, Description, ProductionTaskName);
            }
            else
            {
                // A fully finished procedure is rejected. The message includes the stored begin
                // time when one exists.
                t_DTSmall ActualBeginDate = new t_DTSmall(dr[0]["ActualBeginDate"]);
                if (ActualBeginDate.Value.HasValue)
                {
                    throw new Exception("工序已于" + ActualBeginDate.Value.Value.ToShortDateString() + " " + ActualBeginDate.Value.Value.ToShortTimeString() + "完成扫描");
                }
                throw new Exception("该工序已经完成,不需要再录入");
            }
        }

        /// <summary>
        /// WIFI 撤销录入操作.
        /// </summary> 
        /// <param name="args">Paramters.</param>
        ///  <param name="ProductionTaskNo">任务单.</param>
        /// <param name="WorkProcedureNCodeID">工序关联ID.</param>
        /// <param name="ProcedureCurrentQty">当前完工数量.</param>
        public void WifiCancelEnteringTaskWorkProcedure(DALExecuteArgs args, t_nDesc ProductionTaskNo, t_BigID WorkProcedureNCodeID, t_ID ProcedureCurrentQty)
        {
            DataTable dt = mPTProductionProcess.GetPTTaskWorkProcedure(args, ProductionTaskNo) as DataTable;
            if (dt.Rows.Count <= 0)
                throw new Exception("没有找到该任务单号");

            DataRow[] dr = dt.Select("WorkProcedureNCodeID=" + WorkProcedureNCodeID.Value);
            if (dr.Length == 0)
            {
                throw new Exception("该任务单没有此工序");
            }
            t_nDesc Description = new t_nDesc(dr[0]["Description"]);
            t_DTSmall ActualBeginDate = default(t_DTSmall);

            // A positive quantity is subtracted from the stored finish quantity: 7 finished and 3
            // cancelled writes 4. Any other value is written unchanged as the new finish quantity.
            if (ProcedureCurrentQty.Value > 0)
            {
                int Exists;
                if (dr[0].IsNull("ProcedureFinishQty"))
                {
                    Exists = 0;
                }
                else
                {
                    Exists = Convert.ToInt32(dr[0]["ProcedureFinishQty"]);
                }
                //撤销后的完工数量
                ProcedureCurrentQty.SetValueWithObject(Exists - ProcedureCurrentQty.Value.Value);
            }

            // Writes directly without the completion logic or a transaction, passing empty begin
            // and end dates together with the recalculated finish quantity.
            mPTProductionTask.UpdateWorkProcedure(args, new t_BigID(Convert.ToInt64(ProductionTaskNo.Value)), WorkProcedureNCodeID, ActualBeginDate, default(t_DTSmall), ProcedureCurrentQty, Description);
        }
        #endregion 
        #endregion
    }
}
