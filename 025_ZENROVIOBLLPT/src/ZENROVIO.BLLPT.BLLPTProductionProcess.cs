/*
 * Business layer for production-order process rows: it builds, updates and reports on the
 * operations each order line must pass through, and issues and syncs their barcodes. Public
 * methods pass their work through the IDALPTProductionProcess field, plus work-team and
 * route-detail DAL objects, while configuration values decide how reported quantities and
 * completion dates are stored. UpdateWorkProcedure is the shared reporting step: the WiFi entry
 * points resolve a scanned code to an order line and operation, then call it with a reported
 * quantity or -1. PTRouteChanged rebuilds process rows in one DBHelper.ExecInTrans call when a
 * route changes. The SN methods generate dated check-digit codes and record scan results to the
 * database and a temp log file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IBLLPT;
using ZENROVIO.IDALPT;

using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLMM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLPT
{
    /// <summary>
    /// Holds DAL objects created in the constructor and business objects obtained through
    /// BLLHelper; mMMBOMHeaderCal is not set in the constructor and is fetched on first use in
    /// PTRouteChanged, and mSBConfig is fetched again in UpdateWorkProcedure if it is null.
    /// </summary>
    public class BLLPTProductionProcess : BLLObjectBase, IBLLPTProductionProcess
    {
        /// <summary>
        /// 工艺路线明细表
        /// </summary>
        public IDALPTProductionProcess mPTProductionProcess;

        /// <summary>
        /// 派工班组
        /// </summary>
        public IDALPTProductionWorkTeam mPTProductionWorkTeam;

        /// <summary>
        /// Route-detail data access, used by PTRouteChanged to read the operations of the new
        /// route.
        /// </summary>
        public IDALPTRouteDetail mPTRouteDetail;

        /// <summary>
        /// ERP物料清单计算接口
        /// </summary>
        public IBLLMMBOMHeaderCal mMMBOMHeaderCal;

        /// <summary>
        /// 系统参数配置
        /// </summary>
        public IBLLSBConfig mSBConfig;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLPTProductionProcess()
        {
            // Each DAL object comes from the DataOpeartion factory as an untyped object and is
            // cast to its interface here, so a factory returning another type fails at
            // construction.
            mPTProductionProcess = (IDALPTProductionProcess)DataOpeartion.CreatePTProductionProcess();
            mPTProductionWorkTeam = (IDALPTProductionWorkTeam)DataOpeartion.CreatePTProductionWorkTeam();
            mPTRouteDetail = (IDALPTRouteDetail)DataOpeartion.CreatePTRouteDetail();

            // Configuration business object obtained through BLLHelper.RaiseGetBLLObjectEvent with
            // this code; UpdateWorkProcedure repeats the lookup if this left the field null.
            mSBConfig = (IBLLSBConfig)BLLHelper.RaiseGetBLLObjectEvent(1009800);
        }

        #region 重载方法
        /// <summary>
        /// 获得任务单/工艺路线存储过程类型
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Maps a stored-procedure type code to the name of the stored-procedure variant; any
            // code not listed falls through and returns the empty string.
            string strSPType = "";
            switch (iSPType)
            {
                //1012300  任务单/工艺路线存储过程类型 Insert
                case 1012300:
                    strSPType = "Insert";
                    break;
                case 1012301:
                    strSPType = "Update";
                    break;
                case 1012302:
                    strSPType = "GetWorkProcedureTable";
                    break;
                case 1012304:
                    strSPType = "UpdatePlanDate";
                    break;
                case 1012303:
                    strSPType = "UpdateWorkProcedure";
                    break;
                case 1012311:
                    strSPType = "GetLastScanTime";
                    break;
                case 1012306:
                    strSPType = "DeleteAllByInvoiceDetailID";
                    break;
                case 1012305:
                    strSPType = "ProcessIsAutoInStock";
                    break;
                case 1012308:
                    strSPType = "WiFiWorkProcedureQty";
                    break;
                case 1012309:
                    strSPType = "WiFiUnWorkProcedureQty";
                    break;
                case 1012307:
                    strSPType = "BatchSynchroSN";
                    break;
                case 1012312:
                    strSPType = "GetSNCodeByCustomBrand";
                    break;
                case 1012313:
                    strSPType = "UpdateWorkProcedure4Simple";
                    break;
                case 1012314:
                    strSPType = "AllWorkProcedureComplete";
                    break;
            }
            return strSPType;
        }
        #endregion

        #region PTProductionProcess
        /// <summary>
        /// 获取工序信息
        /// </summary>
        public void GetWorkProcedure(DALExecuteArgs args, t_BigID RouteNCodeID, out t_Table DTWorkProcedure)
        {
            // The out table is created before the DAL call, and the DAL result for RouteNCodeID is
            // cast to DataTable and stored in it.
            DTWorkProcedure = new t_Table();
            DTWorkProcedure.Value = (DataTable)mPTProductionProcess.GetWorkProcedure(args, RouteNCodeID);
        }

        /// <summary>
        /// 根据InvoiceDetailID删除明细数据
        /// </summary>
        public void DetailByInvoiceDetail(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            mPTProductionProcess.DetailByInvoiceDetail(args, InvoiceDetailID);
        }

        /// <summary>
        /// 插入
        /// </summary>
        public void Insert(DALExecuteArgs args
            , out t_BigID ProductionProcessID
            , t_BigID InvoiceDetailID
            , t_BigID WorkProcedureNCodeID
            , t_BigID DepartmentNCodeID
            , t_DTSmall PlanBeginDate
            , t_DTSmall PlanEndDate
            , t_DTSmall CurrentDate
            , t_ID ProcedureFinishQty
            , t_Bool ProcedureFinish
            , t_nDesc Description
            , t_Status DescriptionType
            , t_ID ProductionQty
            , t_nDesc ProductionProcessSN
            , t_Status WorkProcedureCheckType
            , t_ID DetailIndex
            , t_ID PrintCount
            , t_DTSmall PrintTime
            , t_ID ProcedureProductionQty
            , t_ID WorkProcedureQty
            , t_DTSmall ActualBeginDate
            , t_DTSmall ActualEndDate
            , t_ID ActualCompleteQty
            , t_ID ProcedureCancelQty
            , t_ID CancelQty
            , t_Status WorkProcedureType
            , t_BigID WorkTeamNCodeID
            )
        {
            // InvoiceQty starts at zero and is filled from the order line; it becomes the quantity
            // recorded on the work-team row.
            t_Qty InvoiceQty = new t_Qty(0m);
            // ProductionProcessID starts empty, so if the order line is not found the caller
            // receives an empty ID and nothing is written.
            ProductionProcessID = new t_BigID();

            // The order-line row supplies InvoiceQty, the quantity given to the work team.
            DataTable DTInvoiceDetail = (DataTable)mPTProductionProcess.GetInvoiceDetailByID(args, InvoiceDetailID);

            // Only an existing order line produces a process row; with no matching row the method
            // returns without writing.
            if (DTInvoiceDetail.Rows.Count > 0)
            {
                DataRow dr = DTInvoiceDetail.Rows[0];
                InvoiceQty.Value = Convert.ToDecimal(dr["InvoiceQty"]);

                // The process row is written with an empty t_BigID as its last argument; the work
                // team, when given, is recorded separately through mPTProductionWorkTeam below.
                mPTProductionProcess.Insert(args, out ProductionProcessID, InvoiceDetailID, WorkProcedureNCodeID, DepartmentNCodeID, PlanBeginDate
                , PlanEndDate, CurrentDate, ProcedureFinishQty, ProcedureFinish, Description, DescriptionType, ProductionQty, ProductionProcessSN, WorkProcedureCheckType
                , DetailIndex, PrintCount, PrintTime, ProcedureProductionQty, WorkProcedureQty, ActualBeginDate, ActualEndDate, ActualCompleteQty
                , ProcedureCancelQty, CancelQty, WorkProcedureType, new t_BigID());

                // A work-team row is added only when WorkTeamNCodeID carries a value, linking the
                // new ProductionProcessID to the operation with the full order-line quantity;
                // PTRouteChanged passes an empty ID, so it creates no team rows.
                if (WorkTeamNCodeID.Value != null)
                {
                    t_BigID ProductionWorkTeamID;
                    mPTProductionWorkTeam.Insert(args, out ProductionWorkTeamID, WorkProcedureNCodeID, WorkTeamNCodeID, ProductionProcessID, InvoiceQty);
                }
            }
        }

        /// <summary>
        /// 获取工序表
        /// </summary>
        public void GetWorkProcedureTable(DALExecuteArgs args, t_Object OBJInvoiceDetailList, out t_Table DTProcessValue)
        {
            DTProcessValue = new t_Table();

            t_nDesc InvoiceDetailIDList;
            // The object is expected to hold a List<string> of order-line IDs; the as-cast yields
            // null for any other type.
            List<string> lstInvoiceDetail = OBJInvoiceDetailList.Value as List<string>;//生产订单拆分生产工单需要操作的工序列表

            string InvoiceDetailStr = "";
            // Joins the IDs with commas and no spaces, e.g. ["15","22","31"] becomes "15,22,31";
            // an empty list gives an empty string.
            foreach (string id in lstInvoiceDetail)
            {
                if (InvoiceDetailStr != "")
                {
                    InvoiceDetailStr = InvoiceDetailStr + ",";
                }
                InvoiceDetailStr = InvoiceDetailStr + id;
            }
            InvoiceDetailIDList = new t_nDesc(InvoiceDetailStr);
            
            DTProcessValue.Value = (DataTable)mPTProductionProcess.GetPTProductionProcess(args, InvoiceDetailIDList);
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void UpdateWorkProcedure(DALExecuteArgs args
            , t_BigID InvoiceDetailID
            , t_BigID WorkProcedureNCodeID
            , t_DTSmall ActualBeginDate
            , t_DTSmall ActualEndDate
            , t_ID ProcedureCurrentQty
            , t_nDesc Description
            , t_nDesc CustomBrand)
        {
            // Description is normalised so a null value reaches the DAL as empty.
            Description.IsNullToEmpty();

            t_Qty InvoiceQty;
            InvoiceQty = new t_Qty(0m);
            t_ID TotalFinishQty = new t_ID(0);
            t_ID WorkProcedureQty = new t_ID(0);
            string CustomerBrand = "";
            string WorkProcedureName = "";
            // Reads the stored state of this operation on the order line; if no row is found, the
            // quantities stay zero and the brand and name used in the error message stay empty.
            DataTable dt = (DataTable)mPTProductionProcess.GetWorkProcedureFew(args, InvoiceDetailID, WorkProcedureNCodeID);
            if (dt.Rows.Count > 0)
            {
                DataRow drDetail = dt.Rows[0];
                InvoiceQty = new t_Qty(drDetail["InvoiceQty"]);
                TotalFinishQty = new t_ID(drDetail["ProcedureFinishQty"]);
                WorkProcedureQty = new t_ID(drDetail["WorkProcedureQty"]);
                CustomerBrand = drDetail["CustomBrand"].ToString().Trim();
                WorkProcedureName = drDetail["NCodeName"].ToString().Trim();
            }

            // A null or zero ProcedureCurrentQty leaves the finished total unchanged; a negative
            // value, such as the -1 from WiFiUnWorkProcedureQty, lowers it.
            if (ProcedureCurrentQty.Value != null && ProcedureCurrentQty.Value != 0)
            {
                // The actual start date is stamped with the current time when a quantity is
                // reported without an explicit start.
                if (ActualBeginDate.Value == null)
                {
                    ActualBeginDate.Value = DateTime.Now;
                }
                TotalFinishQty.Value = TotalFinishQty.Value + ProcedureCurrentQty.Value;

                //完工数量超过派工数量时，根据系统参数决定是否允许
                if (TotalFinishQty.Value > WorkProcedureQty.Value)
                {
                    t_nDesc ConfigValue;
                    t_SmallID ConfigType;
                    // When the new total exceeds the dispatched quantity, the
                    // PTFinishQtyCannotBiggerThenWorkProcedureQty setting decides: any value other
                    // than empty or "0" aborts with error 90002, carrying the brand, operation
                    // name, total and dispatched quantity.
                    mPTProductionProcess.SBConfig_Get(args, new t_BigID(), new t_Desc("PTFinishQtyCannotBiggerThenWorkProcedureQty"), out ConfigValue, out ConfigType);
                    if (ConfigValue.Value != "" && ConfigValue.Value != "0")
                    {
                        throw new TSDbException(90002, CustomerBrand, WorkProcedureName, TotalFinishQty.Value.ToString(), WorkProcedureQty.Value.ToString());
                    }
                    // Otherwise the dispatched quantity is raised to match the total; e.g. 10
                    // dispatched, 8 finished and 3 reported gives 11, so WorkProcedureQty becomes
                    // 11 before the row is saved.
                    UpdateWorkProcedureQty(args, InvoiceDetailID, WorkProcedureNCodeID, new t_Qty((decimal?)TotalFinishQty.Value));
                }
            }

            //工序报工方式
            t_BigID WorkProcessType;
            t_SmallID WorkProcessTypeKind;
            if (mSBConfig == null)
            {
                mSBConfig = (IBLLSBConfig)BLLHelper.RaiseGetBLLObjectEvent(1009800);
            }
            // PTSysWorkProcessType selects the reporting mode and is read on every call, so a
            // changed setting applies to the next report.
            mSBConfig.GetBigint(args, new t_BigID(), new t_Desc("PTSysWorkProcessType"), out WorkProcessType, out WorkProcessTypeKind);

            // Mode 0 is all-or-nothing: the accumulated total is discarded, and the row is saved
            // as fully finished when an end date is supplied, otherwise as zero finished.
            if (WorkProcessType.Value == 0)
            {
                if (ActualEndDate.Value != null)
                {
                    TotalFinishQty = WorkProcedureQty;
                }
                else
                {
                    TotalFinishQty = new t_ID(0);
                }
            }
            else
            {
                //完工数量等于订单数量时记录完工时间
                if (InvoiceQty.Value == (decimal?)TotalFinishQty.Value && ActualEndDate.Value == null)
                {
                    // In other modes the end date is stamped once the finished total equals the
                    // order-line quantity and no end date was given, e.g. order quantity 20 and
                    // total 20 with no end date.
                    ActualEndDate.Value = DateTime.Now;
                }
            }

            // The DAL receives the adjusted dates and the cumulative finished total, not the
            // reported increment.
            mPTProductionProcess.UpdateWorkProcedure(args, InvoiceDetailID, WorkProcedureNCodeID, ActualBeginDate, ActualEndDate, TotalFinishQty, Description);
        }

        /// <summary>
        /// Passes both order-line IDs straight to the DAL copy operation; no business checks run
        /// here.
        /// </summary>
        public void CopyProductionProcess(DALExecuteArgs args, t_BigID InvoiceDetailIDOld, t_BigID InvoiceDetailIDNew)
        {
            mPTProductionProcess.CopyProductionProcess(args, InvoiceDetailIDOld, InvoiceDetailIDNew);
        }

        /// <summary>
        /// 自动排工序计划日期，按工序号和工艺路线明细顺序依次排列
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        public void AutoPlanPruduceDate(DALExecuteArgs args, t_BigID InvoiceNo)
        {
      
            // Loads every line of the order and plans dates only for lines whose IsProcessPlanDate
            // flag is false; lines with the flag set keep their existing dates.
            DataTable dtP = (DataTable)mPTProductionProcess.GetInvoiceDetail(args, InvoiceNo);

            foreach (DataRow drP in dtP.Rows)
            {

                long InvoiceDetailID = Convert.ToInt64(drP["InvoiceDetailID"]);

                if (false == Convert.ToBoolean(drP["IsProcessPlanDate"]))
                {
                    // The line ID is passed as text to GetRouteDetail, which supplies each process
                    // row's sequence, WorkDays and ProductionProcessID.
                    DataTable dt = (DataTable)mPTProductionProcess.GetRouteDetail(args, new t_nDesc(InvoiceDetailID.ToString()));

                    DataView dv = new DataView(dt);
                    // Sorting by operation sequence and then route-detail ID fixes the order in
                    // which rows are chained; rows sharing a sequence number are planned in
                    // parallel.
                    dv.Sort = "WorkProcedureSeq asc,RouteDetailID asc";

                    // oldProc starts at 0 and both time markers at the current time, so the first
                    // row begins now whether or not its sequence differs from 0.
                    int oldProc = 0;
                    System.DateTime lastBeginTime = DateTime.Now;
                    System.DateTime lastEndTime = DateTime.Now;

                    foreach (DataRowView drv in dv)
                    {
                        long ProductionProcessID = Convert.ToInt64(drv["ProductionProcessID"]);

                        //工序号
                        int num = 0;
                        // A missing sequence is treated as 0, grouping such rows with each other.
                        if (drv["WorkProcedureSeq"] != DBNull.Value)
                            num = Convert.ToInt32(drv["WorkProcedureSeq"]);
                        else
                            num = 0;

                        // The WorkDays value is added as days, so fractional values give partial
                        // days.
                        double hours = Convert.ToDouble(drv["WorkDays"]);
                        System.DateTime beginTime;
                        System.DateTime endTime;
                        // A new sequence number starts at the latest end time so far; a repeated
                        // number starts with the previous row of its group.
                        if (num != oldProc)
                        {
                            beginTime = lastEndTime;
                            endTime = beginTime.AddDays(hours);
                        }
                        else
                        {
                            beginTime = lastBeginTime;
                            endTime = beginTime.AddDays(hours);
                        }

                        // lastEndTime only moves forward, so the next sequence waits for the
                        // longest row of the current group. Trace from start T: seq 10 with 2 days
                        // gives T..T+2, seq 10 with 3 days gives T..T+3, then seq 20 with 1 day
                        // gives T+3..T+4.
                        TimeSpan t = endTime.Subtract(lastEndTime);
                        if (t.TotalHours > 0)
                        {
                            lastEndTime = endTime;
                        }

                        lastBeginTime = beginTime;
                        oldProc = num;

                        // Each row is updated by its ProductionProcessID through the DAL overload
                        // taking an ID and two dates.
                        mPTProductionProcess.UpdatePlanDate(args, new t_BigID(ProductionProcessID)
                                    , new t_DTSmall(beginTime), new t_DTSmall(endTime));

                    }


                }

            }


            
        }
     
        /// <summary>
        /// 更新计划日期
        /// </summary>
        public void UpdatePlanDate(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_DTSmall PlanBeginDate, t_DTSmall PlanEndDate)
        {
            // Forwards to the DAL overload keyed by order line and operation rather than by
            // process ID.
            mPTProductionProcess.UpdatePlanDate(args, InvoiceDetailID, WorkProcedureNCodeID, PlanBeginDate, PlanEndDate);
        }

        /// <summary>
        /// 工序是否自动完工入库
        /// </summary>
        public void ProcessIsAutoInStock(DALExecuteArgs args, t_nDesc InvoiceDetailIDStr)
        {
            // An empty ID string skips the query and leaves args.SelectResult as it was.
            if (InvoiceDetailIDStr.Value != "")
            {
                args.SelectResult = (DataTable)mPTProductionProcess.ProcessIsAutoInStock(args, InvoiceDetailIDStr);
            }
        }

        /// <summary>
        /// 工艺路线变更,更新工作令
        /// </summary>
        public void PTRouteChanged(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigID RouteNCodeID)
        {
            //新的工艺路线上的工序
            DataTable DTNewRouteProcess = (DataTable)mPTRouteDetail.GetRouteDetail(args, RouteNCodeID);

            // A view over the new route's operations; its RowFilter is reset for each old
            // operation tested in the transaction below.
            DataView dvRouteDetail = new DataView(DTNewRouteProcess);

            //未入库的生产订单行工序信息
            DataTable dt = (DataTable)mPTProductionProcess.GetUnInStockInvoice(args, ItemNCodeID);

            //用于记录订单行对应的原有工序
            Dictionary<long, List<long>> dic = new Dictionary<long, List<long>>();

            //用于记录订单行对应的订单数量
            Dictionary<long, int> dicInvoiceQty = new Dictionary<long, int>();

            //用于记录订单行对应的物料清单
            Dictionary<long, long> dicInvoiceDetailBOM = new Dictionary<long, long>();

            //用于记录订单行对应的名称
            Dictionary<long, string> dicInvoiceDetailName = new Dictionary<long, string>();

            //物料清单ID列表
            System.Text.StringBuilder sb = new System.Text.StringBuilder(0);

            // The query returns one row per existing operation of each not-yet-stocked order line;
            // a line with a null WorkProcedureNCodeID maps to 0 and gets an empty list while still
            // being registered.
            foreach (DataRow dr in dt.Rows)
            {
                long InvoiceDetailID = Convert.ToInt64(dr["InvoiceDetailID"]);
                long OldWorkProcedureNCodeID = dr["WorkProcedureNCodeID"] == DBNull.Value ? 0 : Convert.ToInt64(dr["WorkProcedureNCodeID"]);
                int InvoiceQty = Convert.ToInt32(dr["InvoiceQty"]);
                long BOMHeaderID = dr["BOMHeaderID"] == DBNull.Value ? 0 : Convert.ToInt64(dr["BOMHeaderID"]);
                string NCodeName = dr["NCodeName"].ToString();

                if (dic.ContainsKey(InvoiceDetailID))
                {
                    if (OldWorkProcedureNCodeID > 0)
                    {
                        dic[InvoiceDetailID].Add(OldWorkProcedureNCodeID);
                    }
                }
                else
                {
                    List<long> WorkProcedureList = new List<long>();
                    if (OldWorkProcedureNCodeID > 0)
                    {
                        WorkProcedureList.Add(OldWorkProcedureNCodeID);
                    }
                    dic.Add(InvoiceDetailID, WorkProcedureList);
                }

                // Quantity, BOM ID and name are taken from the first row seen for each line, and
                // later rows for that line are ignored.
                if (dicInvoiceQty.ContainsKey(InvoiceDetailID) == false)
                {
                    dicInvoiceQty.Add(InvoiceDetailID, InvoiceQty);
                }

                if (dicInvoiceDetailBOM.ContainsKey(InvoiceDetailID) == false)
                {
                    dicInvoiceDetailBOM.Add(InvoiceDetailID, BOMHeaderID);
                    // Builds a comma list of BOM IDs, one per order line, e.g. "101,205"; a line
                    // without a BOM contributes 0, and duplicates across lines are kept.
                    if (sb.Length != 0)
                    {
                        sb.AppendFormat(",{0}", BOMHeaderID);
                    }
                    else
                    {
                        sb.AppendFormat("{0}", BOMHeaderID);
                    }
                }

                if (dicInvoiceDetailName.ContainsKey(InvoiceDetailID) == false)
                {
                    dicInvoiceDetailName.Add(InvoiceDetailID, NCodeName);
                }
            }

            //物料清单参数值
            DataTable DTBOMHeaderParm = (DataTable)mPTProductionProcess.GetBOMHeaderParmValueByBOMHeaderIDs(args, new t_BigDesc(sb.ToString()));

            // All deletions, insertions and the sequence renumbering run through TransArgs inside
            // DBHelper.ExecInTrans rather than through args.
            DBHelper.ExecInTrans(args, new DBHelper.ExecInTransDelegate(delegate(DALExecuteArgs TransArgs)
            {
                string InvoiceDetailIDs = "";
                foreach (long InvoiceDetailID in dic.Keys)
                {
                    List<long> WorkProcedureList = dic[InvoiceDetailID];
                    int InvoiceQty = dicInvoiceQty[InvoiceDetailID];

                    //删除新工艺路线上不存在的工序
                    foreach (long OldWorkProcedureNCodeID in WorkProcedureList)
                    {
                        // An old operation is deleted only when the new route has no row with its
                        // WorkProcedureNCodeID; operations present in both routes keep their
                        // existing rows and progress.
                        dvRouteDetail.RowFilter = "WorkProcedureNCodeID=" + OldWorkProcedureNCodeID;
                        if (dvRouteDetail.Count != 0)
                        {
                            continue;
                        }
                        mPTProductionProcess.Delete(TransArgs, new t_BigID(InvoiceDetailID), new t_BigID(OldWorkProcedureNCodeID));
                    }

                    //新增新工艺路线上的工序
                    foreach (DataRow drRoute in DTNewRouteProcess.Rows)
                    {
                        long NewWorkProcedureNCodeID = Convert.ToInt64(drRoute["WorkProcedureNCodeID"]);
                        t_Status WorkProcedureType = new t_Status(drRoute["WorkProcedureType"]);
                        t_ID DistributionQty = new t_ID(InvoiceQty);
                        string SNQtyFormula = drRoute["SNQtyFormula"].ToString();

                        // With a formula, the dispatched quantity is the per-unit result times the
                        // order quantity, e.g. a result of 2 with order quantity 5 gives 10;
                        // without one it equals the order quantity.
                        if (SNQtyFormula != "")
                        {
                            // The BOM calculation object is fetched only when a formula is first
                            // met, then kept in the field for later calls.
                            if (mMMBOMHeaderCal == null)
                            {
                                //ERP物料清单计算接口
                                mMMBOMHeaderCal = (IBLLMMBOMHeaderCal)BLLHelper.RaiseGetBLLObjectEvent(271511);
                            }
                            // Clone copies only the schema, so DTBOMParm receives just this line's
                            // BOM parameter rows.
                            DataTable DTBOMParm = DTBOMHeaderParm.Clone();
                            // Rows are selected by this line's BOM ID, which is 0 when the line
                            // had none.
                            DataRow[] dvs = DTBOMHeaderParm.Select(string.Format("BOMHeaderID = {0}", dicInvoiceDetailBOM[InvoiceDetailID]));
                            for (int i = 0; i < dvs.Length; i++)
                            {
                                DTBOMParm.ImportRow(dvs[i]);
                            }
                            DTBOMParm.AcceptChanges();

                            //按公式计算该工序单件数量
                            t_Qty tempQty;
                            mMMBOMHeaderCal.CalRouteSNQty(TransArgs, new t_Table(DTBOMParm), new t_Formula(SNQtyFormula)
                                                    , new t_nDesc(dicInvoiceDetailName[InvoiceDetailID]), out tempQty);
                            // A zero or negative per-unit result is replaced by 1, giving exactly
                            // the order quantity.
                            if (tempQty.Value <= 0)
                            {
                                tempQty.Value = 1;
                            }
                            DistributionQty = new t_ID((object)(tempQty.Value * InvoiceQty));
                        }

                        // The quantity is calculated before this check, but operations the line
                        // already has are skipped without changes.
                        if (WorkProcedureList.Contains(NewWorkProcedureNCodeID))
                        {
                            continue;
                        }

                        t_BigID lstProductionProcessID;
                        // New rows start unplanned and unfinished, with both production quantities
                        // equal to the order quantity, the calculated dispatched quantity, and an
                        // empty work team, so Insert adds no team row.
                        Insert(TransArgs, out lstProductionProcessID
                                    , new t_BigID(InvoiceDetailID)
                                    , new t_BigID(NewWorkProcedureNCodeID)
                                    , new t_BigID()
                                    , new t_DTSmall()
                                    , new t_DTSmall()
                                    , new t_DTSmall()
                                    , new t_ID(0)
                                    , new t_Bool((byte)0)
                                    , new t_nDesc()
                                    , new t_Status()
                                    , new t_ID(InvoiceQty)
                                    , new t_nDesc()
                                    , new t_Status((byte)0)
                                    , new t_ID(0)
                                    , new t_ID(0)
                                    , new t_DTSmall()
                                    , new t_ID(InvoiceQty)
                                    , DistributionQty
                                    , new t_DTSmall()
                                    , new t_DTSmall()
                                    , new t_ID(0)
                                    , new t_ID(0)
                                    , new t_ID(0)
                                    , WorkProcedureType
                                    , new t_BigID());
                    }

                    // Collects every processed order-line ID, including lines where nothing
                    // changed, for the renumbering below.
                    if (InvoiceDetailIDs != "")
                    {
                        InvoiceDetailIDs = InvoiceDetailIDs + ",";
                    }
                    InvoiceDetailIDs = InvoiceDetailIDs + InvoiceDetailID;
                }

                //重排工序号
                if (InvoiceDetailIDs != "")
                {
                    // Operation sequence numbers for all touched lines are recalculated in a
                    // single DAL call after every delete and insert.
                    mPTProductionProcess.BatchUpdateWorkProcedureSeq(TransArgs, new t_nLongDesc(InvoiceDetailIDs));
                }
            }));
        }

        /// <summary>
        /// 删除该订单行对应的工序数据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        public void DeleteAllByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            // Deletion of all operation rows of the line is left entirely to the DAL.
            mPTProductionProcess.DeleteAllByInvoiceDetailID(args, InvoiceDetailID);
        }

        #endregion

        #region PTProductionProcessSN
        /// <summary>
        /// 根据工序信息插入SN
        /// </summary>
        public void PTProductionProcessSN_Insert(DALExecuteArgs args
                    , t_BigID InvoiceDetailID
                    , t_BigID ProductionProcessID)
        {
            // Loads the process rows for ProductionProcessID and creates serial-number rows for
            // each row returned.
            DataTable dt = (DataTable)mPTProductionProcess.PTProductionProcess_Get(args, ProductionProcessID); //获取工序表
            foreach (DataRow dr in dt.Rows)
            {
                t_BigID RouteNCodeID = new t_BigID(dr["RouteNCodeID"]);
                t_BigID WorkProcedureNCodeID = new t_BigID(dr["WorkProcedureNCodeID"]);
                t_Qty WorkProcedureQty = new t_Qty(dr["WorkProcedureQty"]);
                // The cast truncates any fractional quantity; the integer is used only for the
                // count and naming of split codes.
                int WorkProcedureQtyInt = (int)WorkProcedureQty.Value;
                t_nDesc WorkProcedureName = new t_nDesc(dr["WorkProcedureNCodeName"]);
                t_Bool IsSplitSNCode = new t_Bool((byte)0);
                // IsSplitSNCode comes from the route detail for this route and operation; a
                // missing row or null value means no split.
                DataTable dtPTWorkProcedureRefDevice = (DataTable)mPTProductionProcess.PTRouteDetail_Get(args, RouteNCodeID, WorkProcedureNCodeID);//获取派单的工序是否设置过拆分条码
                if (dtPTWorkProcedureRefDevice.Rows.Count > 0)
                {
                    IsSplitSNCode.Value = dtPTWorkProcedureRefDevice.Rows[0]["IsSplitSNCode"] == System.DBNull.Value ? (byte)0 : Convert.ToByte(dtPTWorkProcedureRefDevice.Rows[0]["IsSplitSNCode"]);
                }
                
                // Only a flag value of 1 selects per-unit codes.
                if (IsSplitSNCode.Value == 1)
                {
                    //根据工序属性产生指订单生产号，如该工序生产订单行生产数量3个，那就拆分为激光打标-3-1 etc...
                    for (int m = 1; m <= WorkProcedureQtyInt; m++)
                    {
                        t_nDesc ProduceSNCode = new t_nDesc(WorkProcedureName.Value + "-" + WorkProcedureQtyInt + "-" + m);                        
                        t_nDesc HardwareCode;
                        // A new hardware code is generated right before each insert, since
                        // GetMaxCode derives the next serial from the highest code stored for the
                        // day.
                        GetMaxCode(args, out HardwareCode);//根据日期和流水号生成条码
                        mPTProductionProcess.PTProductionProcessSN_Insert(args, InvoiceDetailID
                            , ProductionProcessID, WorkProcedureNCodeID, new t_Qty(1)
                            , ProduceSNCode, HardwareCode);
                    }
                }
                else
                {
                    // Unsplit mode writes a single row suffixed -1-1 that carries the whole
                    // operation quantity.
                    t_nDesc ProduceSNCode = new t_nDesc(WorkProcedureName.Value + "-1-1");
                    t_nDesc HardwareCode;
                    GetMaxCode(args, out HardwareCode);//根据日期和流水号生成条码
                    mPTProductionProcess.PTProductionProcessSN_Insert(args, InvoiceDetailID
                    , ProductionProcessID, WorkProcedureNCodeID, WorkProcedureQty
                    , ProduceSNCode, HardwareCode);
                }
            }
        }

        /// <summary>
        /// 根据InvoiceDetailID（生产订单行ID）删除按工序拆分的条码
        /// </summary>
        /// <param name="args">DAO公用参数</param>
        /// <param name="InvoiceDetailID">生产订单行ID</param>
        public void PTProductioinProcessSN_DeleteByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            mPTProductionProcess.PTProductioinProcessSN_DeleteByInvoiceDetailID(args, InvoiceDetailID);
        }

        /// <summary>
        /// 生成13位条码：年-月-日 + 6位流水号 + 校验位
        /// </summary>
        /// <param name="o">DAO公用参数</param>
        /// <param name="ProductSN">生成的条码</param>
        private void GetMaxCode(DALExecuteArgs o, out t_nDesc ProductSN)
        {
            // The code is built from a yyMMdd prefix of the current date, a serial and one check
            // digit.
            ProductSN = new t_nDesc();

            DateTime now = DateTime.Now;
            string dateYear = now.ToString("yy");
            string dateMonth = now.ToString("MM");
            string dateDay = now.ToString("dd");
            string datePrefix = dateYear + dateMonth + dateDay;

            t_nDesc MaxCode;
            // The DAL returns the highest stored code with this prefix, or an empty string when
            // the day has none.
            mPTProductionProcess.GetMaxCode(o, new t_Desc(datePrefix), out MaxCode);

            // Serials start at 300001 each day; otherwise characters 6 to 11 of the stored maximum
            // are read as the serial and increased by one, e.g. 300041 becomes 300042.
            int SerialCode = 300001;
            if (MaxCode.Value != "")
            {
                SerialCode = Convert.ToInt32(MaxCode.Value.Substring(6, 6)) + 1;
            }

            string Code = datePrefix + SerialCode.ToString();

            //计算校验位：奇数位之和加偶数位之和的3倍
            int oddSum = 0;
            int evenSum = 0;
            // Walks the first 12 characters in pairs: indexes 0,2,..10 go to oddSum and 1,3,..11
            // to evenSum, which relies on a six-digit serial.
            for (int i = 0; i < 12; i += 2)
            {
                oddSum += Convert.ToInt32(Code.Substring(i, 1));
                evenSum += Convert.ToInt32(Code.Substring(i + 1, 1));
            }
            // The check digit is (10 - (oddSum + 3*evenSum) mod 10) mod 10; e.g. oddSum 20 and
            // evenSum 9 give 47, remainder 7, check digit 3, while a remainder of 0 gives 0.
            int checkSum = oddSum + evenSum * 3;
            checkSum -= checkSum / 10 * 10;
            int checkCode = 0;
            if (checkSum != 0)
            {
                checkCode = 10 - checkSum;
            }

            ProductSN.Value = Code + checkCode.ToString();
        }

        /// <summary>
        /// 根据选中的条码在WIFI扫描端同步生产派工绑定的条码数据
        /// </summary>
        public void BatchSynchroSN(DALExecuteArgs args, t_Object LstInvoiceSNCode, out t_Object LstSuccessInvoiceSNCode)
        {
            // INV collects the scanned strings that count as synchronised and is returned as
            // LstSuccessInvoiceSNCode.
            List<string> INV = new List<string>();
            foreach (var item in LstInvoiceSNCode.Value as List<string>)
            {
                string DeviceSNStr;
                string InvoiceSNCodeStr;
                // Each scan is split into a device part and a 13-character order code; scans of 13
                // characters or fewer have no device part and skip the device branch.
                SplitSNCodes(item, out DeviceSNStr, out InvoiceSNCodeStr);
                // The list size is recorded so the barcode step below adds the item only if the
                // device branch did not already add it.
                int INVCountBefore = INV.Count;

                if (DeviceSNStr != "" && InvoiceSNCodeStr != "")
                {
                    // The device row must exist and be linked to an operation; otherwise a failure
                    // is logged and only the barcode step below runs.
                    DataTable PTWorkProcedureRefDevice_DT = (DataTable)mPTProductionProcess.PTWorkProcedureRefDevice_Get(args, new t_nDesc(DeviceSNStr));
                    if (PTWorkProcedureRefDevice_DT.Rows.Count > 0)
                    {
                        DataRow PTWorkProcedureRefDevice_DR = PTWorkProcedureRefDevice_DT.Rows[0];
                        if (PTWorkProcedureRefDevice_DR["WorkProcedureNCodeID"] != DBNull.Value)
                        {
                            // Trailing spaces are trimmed from the names that go into the log
                            // text.
                            string WorkProcedureName = PTWorkProcedureRefDevice_DR["WorkProcedureNCodeName"].ToString().TrimEnd();
                            string CustomBrand = "";

                            t_BigID WorkProcedureNCodeID = new t_BigID(Convert.ToInt64(PTWorkProcedureRefDevice_DR["WorkProcedureNCodeID"]));

                            t_BigID InvoiceDetailID;
                            InvoiceDetailID = new t_BigID();

                            //获取订单行号
                            DataTable dt = (DataTable)mPTProductionProcess.SMInvoiceDetail_Get(args, new t_nDesc(InvoiceSNCodeStr));
                            // If the order code matches no order line, InvoiceDetailID stays empty
                            // and the failure branch logs an invalid code.
                            if (dt.Rows.Count > 0)
                            {
                                DataRow dr = dt.Rows[0];
                                InvoiceDetailID.Value = Convert.ToInt64(dr["InvoiceDetailID"]);

                                CustomBrand = dr["CustomBrand"].ToString().TrimEnd();
                            }

                            // On success the operation row is updated directly through the DAL
                            // with start and end set to now and a finished quantity of 0,
                            // bypassing the quantity and configuration rules of
                            // UpdateWorkProcedure.
                            if (WorkProcedureNCodeID.Value > 0 && InvoiceDetailID.Value > 0)
                            {
                                //更新生产派单数据
                                mPTProductionProcess.UpdateWorkProcedure(args, InvoiceDetailID, WorkProcedureNCodeID, new t_DTSmall(DateTime.Now), new t_DTSmall(DateTime.Now), new t_ID(0), new t_nDesc(""));

                                INV.Add(item);

                                string Content = "同步成功！" + "条码:" + item + "...工序:" + WorkProcedureName + "...生产单号:" + CustomBrand + "...时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                // Each outcome is logged through SetSynchroLog with its content
                                // text and a short status word.
                                SetSynchroLog(args, new t_nDesc(WorkProcedureName), new t_nDesc(DeviceSNStr), new t_nDesc(item), new t_nDesc(CustomBrand), new t_nDesc(Content), new t_nDesc("成功"));
                            }
                            else
                            {
                                string Content = "同步失败，生产单不存在！" + "条码:" + item + "...工序:" + WorkProcedureName + "...时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                SetSynchroLog(args, new t_nDesc(WorkProcedureName), new t_nDesc(DeviceSNStr), new t_nDesc(item), new t_nDesc(CustomBrand), new t_nDesc(Content), new t_nDesc("非法条码"));
                            }
                        }
                        else
                        {
                            string Content = "同步失败，工序不存在或者该条码枪未关联工序！" + "条码:" + item + "...时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            SetSynchroLog(args, new t_nDesc(""), new t_nDesc(DeviceSNStr), new t_nDesc(item), new t_nDesc(""), new t_nDesc(Content), new t_nDesc("设备未关联工序"));
                        }

                    }
                    else
                    {
                        string Content = "同步失败，该设备异常！" + "条码:" + item + "...时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        SetSynchroLog(args, new t_nDesc(""), new t_nDesc(DeviceSNStr), new t_nDesc(item), new t_nDesc(""), new t_nDesc(Content), new t_nDesc("设备异常"));
                    }

                }

                //更新派工条码数据
                DataTable dtSNCode = (DataTable)mPTProductionProcess.PTProductionProcessSN_GetByCode(args, new t_nDesc(InvoiceSNCodeStr));
                // Independently of the device result, a serial row matching the order code is
                // marked finished when its ProcessStatus is below 2, and the scan counts as a
                // success whenever such a row exists.
                if (dtSNCode.Rows.Count > 0)
                {
                    t_Status ProcessStatus = new t_Status(dtSNCode.Rows[0]["ProcessStatus"]);
                    t_BigID InvoiceDetailID = new t_BigID(dtSNCode.Rows[0]["InvoiceDetailID"]);
                    t_Qty WorkProcedureQty = new t_Qty(dtSNCode.Rows[0]["WorkProcedureQty"]);
                    if (ProcessStatus.Value < 2)
                    {
                        mPTProductionProcess.PTProductionProcessSN_Finish(args, new t_nDesc(InvoiceSNCodeStr), InvoiceDetailID, WorkProcedureQty);
                    }
                    if (INV.Count == INVCountBefore)
                    {
                        INV.Add(item);
                    }
                }
            }
            LstSuccessInvoiceSNCode = new t_Object(INV);
        }

        /// <summary>
        /// Writes the log entry through the DAL, then appends the same content line to
        /// TSSynchroSNCode.log in the user temp directory, creating the file empty first when it is
        /// missing.
        /// </summary>
        private void SetSynchroLog(DALExecuteArgs o, t_nDesc WorkProcedureName, t_nDesc DeviceSN, t_nDesc Invoice, t_nDesc SONumber, t_nDesc Content, t_nDesc Msg)
        {
            string TempFileName = "";
            FileStream TempFileStream;
            StreamWriter TempStreamWriter;

            // The database entry is written before the file is touched.
            mPTProductionProcess.SetSynchroLog(o, WorkProcedureName, DeviceSN, Invoice, SONumber, Content, Msg);

            TempFileName = Path.GetTempPath() + "\\TSSynchroSNCode.log";

            if (File.Exists(TempFileName) == false)
            {
                TempFileStream = new FileStream(TempFileName, FileMode.Create);
                using (TempStreamWriter = new StreamWriter(TempFileStream))
                {
                    TempStreamWriter.Write("");
                }
            }
            if (File.Exists(TempFileName))
            {
                #region
              
                using (TempStreamWriter = File.AppendText(TempFileName))
                {
                    TempStreamWriter.WriteLine(Content.Value);
                    TempStreamWriter.Flush();
                    TempStreamWriter.Close();
                }
                #endregion
            }
        }

        /// <summary>
        /// 根据扫描的条码拆分出条码枪和生产订单条码
        /// </summary>
        /// <param name="SNCode"></param>
        /// <param name="DeviceSNStr"></param>
        /// <param name="InvoiceSNCodeStr"></param>
        private void SplitSNCodes(string SNCode, out string DeviceSNStr, out string InvoiceSNCodeStr)
        {
            // Both outputs default to empty, which BatchSynchroSN tests to decide whether the
            // device branch runs.
            DeviceSNStr = "";
            InvoiceSNCodeStr = "";

            // Any scan containing "ID" anywhere loses its first four characters before splitting.
            if (SNCode.Contains(@"ID"))
            {
                SNCode = SNCode.Substring(4, SNCode.Length - 4);
            }

            // The last 13 characters are the order code, the length GetMaxCode produces with a
            // six-digit serial; any earlier characters form the device name after the 条码枪- prefix.
            // E.g. a 16-character scan gives a 3-character device suffix and a 13-character code.
            if (SNCode.Length <= 13)
            {
                InvoiceSNCodeStr = SNCode;
            }
            else
            {
                DeviceSNStr = "条码枪-" + SNCode.Substring(0, SNCode.Length - 13);
                InvoiceSNCodeStr = SNCode.Substring(SNCode.Length - 13, 13);
            }
        }
        #endregion

        /// <summary>
        /// 更新工序派工数量
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID">生产订单行ID</param>
        /// <param name="WorkProcedureNCodeID">工序ID</param>
        /// <param name="WorkProcedureQty">工序派工数量</param>
        public void UpdateWorkProcedureQty(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_Qty WorkProcedureQty)
        {
            mPTProductionProcess.UpdateWorkProcedureQty(args,InvoiceDetailID,WorkProcedureNCodeID,WorkProcedureQty);
        }

        /// <summary>
        /// WIFI端员工完成某个工序会调用此方法
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceSNCode">二维码拆分：生产订单条码</param>
        /// <param name="WorkProcedureNCodeID">工序ID</param>
        /// <param name="ProcedureCurrentQty">订单行派工数量</param>
        public void WiFiWorkProcedureQty(DALExecuteArgs args, t_nDesc InvoiceSNCode, t_BigID WorkProcedureNCodeID, t_ID ProcedureCurrentQty)
        {
            // The scan is first tried as an order barcode; if no line matches, it is treated as a
            // production order number and resolved to its barcode and line ID.
            DataTable dt = (DataTable)mPTProductionProcess.GetInvoiceDetailByInvoiceSNCode(args, InvoiceSNCode);

            t_BigID InvoiceDetailID = new t_BigID();
            if (dt.Rows.Count == 0)
            {
                //如果是二维码的话 根据生产单号查找条码
                GetSNCodeByCustomBrand(args, InvoiceSNCode, out InvoiceSNCode, out InvoiceDetailID);
                // An empty barcode from that lookup means neither form matched, and the call
                // aborts.
                if (string.IsNullOrEmpty(InvoiceSNCode.Value))
                {
                    throw new Exception("没有找到该条码/生产单号");
                }
                dt = (DataTable)mPTProductionProcess.GetInvoiceDetailByInvoiceSNCode(args, InvoiceSNCode);
            }

            // The order-line ID is taken from the first matching row.
            InvoiceDetailID.SetValueWithObject(dt.Rows[0]["InvoiceDetailID"]);

            // Finds this operation among the line's route rows; an operation not on the route
            // aborts the call.
            DataRow[] drs = ((DataTable)mPTProductionProcess.GetRouteDetail(args, new t_nDesc(InvoiceDetailID.Value.ToString()))).Select("WorkProcedureNCodeID=" + WorkProcedureNCodeID.Value);

            if (drs.Length == 0)
            {
                throw new Exception("该生产单没有此工序");
            }

            //派工数量
            int WorkProcedureQty = drs[0]["WorkProcedureQty"] == System.DBNull.Value ? 0 : Convert.ToInt32(drs[0]["WorkProcedureQty"]);

            //完成派工数量
            int TotalFinishQty = drs[0]["ProcedureFinishQty"] == System.DBNull.Value ? 0 : Convert.ToInt32(drs[0]["ProcedureFinishQty"]);

            // A missing or zero reported quantity defaults to the remainder, e.g. 10 dispatched
            // and 4 finished gives 6.
            if (ProcedureCurrentQty.Value == null || ProcedureCurrentQty.Value == 0)
            {
                ProcedureCurrentQty.SetValueWithObject((object)(WorkProcedureQty - TotalFinishQty));
            }

            // Reporting is allowed only while some quantity remains; with nothing remaining the
            // call throws, quoting the last scan time when one is recorded.
            if (WorkProcedureQty > TotalFinishQty)
            {
                UpdateWorkProcedure(args, InvoiceDetailID, WorkProcedureNCodeID, new t_DTSmall(), new t_DTSmall(), ProcedureCurrentQty, new t_nDesc(), new t_nDesc());
            }
            else
            {
                t_DTSmall LstScTime;
                GetLastScanTime(args, InvoiceSNCode, WorkProcedureNCodeID, out LstScTime);

                if (LstScTime.Value != null)
                {
                    throw new Exception("工序已于" + LstScTime.Value.Value.ToShortDateString() + " " + LstScTime.Value.Value.ToShortTimeString() + "完成扫描");
                }
                else
                {
                    throw new Exception("该工序已经完成,不需要再录入");
                }
            }
        }

        /// <summary>
        /// WIFI端员工撤销某个工序会调用此方法
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceSNCode">二维码拆分：生产订单条码</param>
        /// <param name="WorkProcedureNCodeID">工序ID</param>
        public void WiFiUnWorkProcedureQty(DALExecuteArgs args, t_nDesc InvoiceSNCode, t_BigID WorkProcedureNCodeID)
        {
            // Unlike WiFiWorkProcedureQty, no production-order-number fallback is tried here.
            DataTable dt = (DataTable)mPTProductionProcess.GetInvoiceDetailByInvoiceSNCode(args, InvoiceSNCode);
            if (dt.Rows.Count == 0)
            {
                throw new Exception("没有匹配的条码");
            }

            t_BigID InvoiceDetailID = new t_BigID();
            InvoiceDetailID.SetValueWithObject(dt.Rows[0]["InvoiceDetailID"]);

            DataRow[] drs = ((DataTable)mPTProductionProcess.GetRouteDetail(args, new t_nDesc(InvoiceDetailID.Value.ToString()))).Select("WorkProcedureNCodeID=" + WorkProcedureNCodeID.Value);

            if (drs.Length == 0)
            {
                throw new Exception("该生产单没有此工序");
            }

            // Passing -1 lowers the finished total by one in UpdateWorkProcedure, where the empty
            // start date is stamped with the current time; in reporting mode 0 the empty end date
            // saves the row as zero finished.
            UpdateWorkProcedure(args, InvoiceDetailID, WorkProcedureNCodeID, new t_DTSmall(), new t_DTSmall(), new t_ID(-1), new t_nDesc(), new t_nDesc());

            return;
        }

        /// <summary>
        /// WIFI端员工完成某个工序后会调用此方法
        /// </summary>
        /// <param name="args"></param>
        /// <param name="strSNCode">二维码拆分：生产订单条码</param>
        /// <param name="WorkProcedureNcodeID">工序ID</param>
        /// <param name="LstScTime">最后工序扫描时间</param>
        public void GetLastScanTime(DALExecuteArgs args, t_nDesc strSNCode, t_BigID WorkProcedureNcodeID, out t_DTSmall LstScTime)
        {
            DataTable dt;
            t_BigID InvoiceDetailID;

         
            // An unknown barcode returns an empty time instead of throwing, which
            // WiFiWorkProcedureQty treats as no recorded scan.
            dt = (DataTable)mPTProductionProcess.GetInvoiceDetailByInvoiceSNCode(args, strSNCode);
            if (dt.Rows.Count < 1)
            {
                LstScTime = new t_DTSmall();
                return;
            }
            else
            {
                InvoiceDetailID = new t_BigID();
                InvoiceDetailID.SetValueWithObject(dt.Rows[0]["InvoiceDetailID"]);
            }
  
            mPTProductionProcess.GetLastScanTime(args, InvoiceDetailID, WorkProcedureNcodeID, out LstScTime);
            return;
        }

        /// <summary>
        /// WIFI端操作的时候用生产单号查找ID
        /// </summary>
        /// <param name="args"></param>
        /// <param name="CustomBrand"></param>
        /// <param name="InvoiceSNCode"></param>
        /// <param name="InvoiceDetailID"></param>
        public void GetSNCodeByCustomBrand(DALExecuteArgs args, t_nDesc CustomBrand, out t_nDesc InvoiceSNCode, out t_BigID InvoiceDetailID)
        {
            mPTProductionProcess.GetSNCodeByCustomBrand(args, CustomBrand, out InvoiceSNCode, out InvoiceDetailID);
        }

        /// <summary>
        /// 简易的生产订单报工，别的工序不更新
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="WorkProcedureNCodeID"></param>
        /// <param name="isFinish"></param>
        public void UpdateWorkProcedure4Simple(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_Bool isFinish)
        {
            t_ID TotalFinishQty = new t_ID(0);
            t_ID WorkProcedureQty = new t_ID(0);
            t_DTSmall ActualBeginDate = new t_DTSmall();
            t_DTSmall ActualEndDate = new t_DTSmall();

            // Only the dispatched quantity is read; the reporting-mode and over-quantity rules of
            // UpdateWorkProcedure are not applied here.
            DataTable dt = (DataTable)mPTProductionProcess.GetWorkProcedureFew(args, InvoiceDetailID, WorkProcedureNCodeID);
            if (dt.Rows.Count > 0)
            {
                WorkProcedureQty = new t_ID(dt.Rows[0]["WorkProcedureQty"]);
            }

            // Finishing records the whole dispatched quantity and stamps both dates now; otherwise
            // zero and empty dates are written.
            TotalFinishQty.Value = (isFinish.Value == 1 ? WorkProcedureQty.Value : 0);

            if (isFinish.Value == 1)
            {
                ActualBeginDate.Value = DateTime.Now;
                ActualEndDate.Value = DateTime.Now;
            }

            mPTProductionProcess.UpdateWorkProcedure(args, InvoiceDetailID, WorkProcedureNCodeID, ActualBeginDate, ActualEndDate, TotalFinishQty, new t_nDesc(""));

            // AutoComplete runs on the order line after each simple report, whether it finished or
            // cleared the operation.
            mPTProductionProcess.AutoComplete(args, InvoiceDetailID);

            return;
        }

        /// <summary>
        /// 工序全部完工
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        public void AllWorkProcedureComplete(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            DataTable dt = (DataTable)mPTProductionProcess.GetRouteDetail(args, new t_nDesc(InvoiceDetailID.Value.ToString()));
            // Only the first route row's IsPlanned flag is checked; a line with no route rows is
            // also rejected.
            if (dt.Rows.Count == 0 || !Convert.ToBoolean(dt.Rows[0]["IsPlanned"]))
            {
                throw new Exception("该订单行尚未派单生产，无法完工");
            }

            // After all operations are marked complete, the line goes through the same
            // AutoComplete step as the simple report.
            mPTProductionProcess.AllWorkProcedureComplete(args, InvoiceDetailID);

            mPTProductionProcess.AutoComplete(args, InvoiceDetailID);
        }
    }
}
