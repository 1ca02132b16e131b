/*
 * Cancels planning for one production-order detail or for all details of an order, builds the
 * printed coding text for a detail, and creates or removes a detail's production tasks. Each
 * public method reads rows through data-access members and runs permission and state checks that
 * throw on refusal. It then fills a context or state object and passes one of its methods to
 * args.ExecuteInTrans, so the writes run in one transaction. The context receives this instance as
 * its owner. The checks run before ExecuteInTrans, so a refusal stops the method before the
 * transactional step.
 */
using System;
using System.Collections.Generic;
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSM;

namespace ZENROVIO.BLLSM
{
	public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSMInvoiceDetail
	{
        #region BLLSMInvoiceDetail类 补充方法
        #region 取消计划
        /// <summary>
        /// 取消计划
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID">工序节点ID</param>
        /// <param name="LoginName">登陆工号</param>
        /// <param name="LockerID">操作人</param>
        /// <param name="InvoiceDetailID">生产单明细ID</param>
        public void UnPlanned(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID InvoiceDetailID)
        {
            // The context is filled from the arguments as assigned here, with SessionID going to
            // InvoiceNo and LockerID to ImageId. BillId starts empty until the detail row supplies
            // the order number.
            BomImageSaveContext context = new BomImageSaveContext();
            context.InvoiceDetailOwner = this;
            context.InvoiceNo = SessionID;
            context.InvoiceDetailId = InvoiceDetailID;
            context.OperatorId = LoginName;
            context.ImageId = LockerID;
            context.BillId = new t_BigID();

            t_Bool isPlanned = new t_Bool();
            // Only the first row is used. When no row is found, the permission check is skipped,
            // BillId stays empty and isPlanned keeps its freshly constructed value.
            DataTable invoiceDetailData = mSMInvoiceDetail.GetInvoiceDetailByInvoiceDetailID(args, new t_BigID(), InvoiceDetailID);
            if (invoiceDetailData.Rows.Count > 0)
            {
                DataRow invoiceDetailRow = invoiceDetailData.Rows[0];

                //检查客户权限
                mSBPermissionCustomerData.IsValid(args, new t_nUser(args.LoginName), new t_BigID(invoiceDetailRow["CustomerNCodeID"]), new t_Status((byte)e_Status.Normal));

                context.BillId.SetValueWithObject(invoiceDetailRow["InvoiceNo"]);
                isPlanned.SetValueWithObject(invoiceDetailRow["IsPlanned"]);
            }

            //检查该生产单是否已经产生出货单(或锁库单)，这类的生产单将不允许取消计划
            using (DataTable invoiceOutStockDetail = mSMInvoiceOutStockDetail.GetInvoiceOutStocksByInvoiceDetailID(args, SessionID, InvoiceDetailID))
            {
                // Any out-stock or stock-lock row blocks the cancel. Error 90014 carries the first
                // row's trimmed bill code, or an empty string when that column is null.
                if (invoiceOutStockDetail.Rows.Count > 0)
                {
                    object temp = invoiceOutStockDetail.Rows[0]["BillCoding"] == DBNull.Value ? "" : invoiceOutStockDetail.Rows[0]["BillCoding"].ToString().Trim();
                    string errorString = (string)temp;
                    throw new TSDbException(90014, errorString);
                }
            }
            // These checks run before the IsPlanned test, so their refusals come ahead of the
            // not-dispatched error.
            mIBLLSMModifyBillHeader.VerifyBillIsModify(args, InvoiceDetailID);
            //检查结案
            VerifyBillIsClosed(args, InvoiceDetailID);

            // An IsPlanned value of 0 means the detail was never dispatched, so there is nothing
            // to undo.
            if (isPlanned.Value == 0)
            {
                throw new Exception("该生产单未派单，不可以取消派单");
            }
            // The unarrange work runs inside the transaction delegate. The close/open refresh with
            // Cancel status is called only after ExecuteInTrans returns.
            DBHelper.ExecInTransDelegate UnPlannedExecTrans = new DBHelper.ExecInTransDelegate(context.RunUnarrangeBill);
            args.ExecuteInTrans(UnPlannedExecTrans);
            //取消
            mBLLAutoFlesh.AutoFleshInvoiceDetailCloseOrOpen(args, new t_BigID(), InvoiceDetailID, new t_Status((byte)e_Status.Cancel));
            return;
        }

        #endregion
        
        #region 根据生产单号取消计划(在生产单明细接收中按生产单号插入出货单用)
        /// <summary>
        /// 根据生产单号取消计划(在生产单明细接收中按生产单号插入出货单用)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID">工序节点ID</param>
        /// <param name="LoginName">登陆工号</param>
        /// <param name="LockerID">操作人</param>
        /// <param name="InvoiceNo">生产单号</param>
        public void UnPlannedByInvoiceNo(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID InvoiceNo)
        {
            // The context fields take the arguments as assigned here, with InvoiceNo stored as
            // BillId. ProcessDetailRows reads them later.
            DetailRowsContext context = new DetailRowsContext();
            context.InvoiceDetailOwner = this;
            context.InvoiceNo = SessionID;
            context.OperatorId = LoginName;
            context.InvoiceDetailId = LockerID;
            context.BillId = InvoiceNo;

            DataTable invoiceHeader = (DataTable)QueryInvoiceHeader(mSMInvoiceHeader, args, InvoiceNo);
            // Permission is checked only when the header exists. A missing header falls through to
            // the detail lookup, which throws if there are no details.
            if (invoiceHeader.Rows.Count > 0)
            {
                DataRow dr = invoiceHeader.Rows[0];
                //检查客户权限
                mSBPermissionCustomerData.IsValid(args, new t_nUser(args.LoginName), new t_BigID(dr["CustomerNCodeID"]), new t_Status((byte)e_Status.Normal));
            }

            context.DetailTable = mSMInvoiceDetail.GetInvoiceDetailByInvoiceNo(args, SessionID, InvoiceNo);//明细
            // An order without detail rows is refused before any transaction starts. Otherwise the
            // whole DetailTable is handed to ProcessDetailRows in one transaction.
            if (context.DetailTable.Rows.Count <= 0)
            {
                throw new Exception("找不到该订单的明细，请重新查询！");
            }
            else
            {
                DBHelper.ExecInTransDelegate UnPlannedExecTrans = new DBHelper.ExecInTransDelegate(context.ProcessDetailRows);
                args.ExecuteInTrans(UnPlannedExecTrans);
            }
        }
        #endregion

        #region 打印生产单明细中获取对应工序的备注内容
        /// <summary>
        /// 打印生产单明细中获取对应工序的备注内容
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID">生产单ID</param>
        /// <param name="CustomBrand">返回工序备注</param>
        public void BuildCustomBrand(DALExecuteArgs args, ref t_BigID InvoiceDetailID, out t_nDesc CustomBrand)
        {
            // GenerateDetailCoding reads this state. InvoiceDetailId is built from the argument's
            // value, so the ref parameter is not assigned by this method.
            CustomBrandState state = new CustomBrandState();
            state.InvoiceDetailOwner = this;
            CustomBrand = new t_nDesc();
            state.InvoiceDetailId = new t_BigID(InvoiceDetailID.Value);
            state.Coding = new t_nDesc();
            state.DetailIndexId = new t_BigID();
            state.CodingPrefix = new t_nDesc();

            DataTable dt = mSMInvoiceDetail.GetInvoiceDetailByInvoiceDetailID(args, InvoiceDetailID);
            
            // With no matching row, DetailIndexId and CodingPrefix keep their fresh values, and
            // the rule still runs with them.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                CustomBrand.Value = dr["CustomBrand"].ToString().TrimEnd();
                state.DetailIndexId.Value = Convert.ToInt64(dr["InvoiceNo"]);
                state.CodingPrefix.Value = dr["BillCoding"].ToString().TrimEnd();
            }
            //编码规则
            DataTable dtt = mBDBillCoding.GetBillCodingByID(args, new t_ID((int)e_SBCBillType.SBC_InvoiceDetail_Print));
            // The print coding-rule table and the detail rows are both given to the state for use
            // during generation.
            state.PrimaryTable = new t_Table(dtt);
            state.SecondaryTable = new t_Table(dt);
            state.CodingDescription = new t_Desc("InvoiceNo");

            //编码规则 默认的参数是当前正在打印的生产单的数据
            Dictionary<string, ITSDbType> ps = new Dictionary<string, ITSDbType>();
            // The rule builder receives the parameters by name: the order number and detail id
            // read above, and the coding held in state.Coding.
            ps.Add("InvoiceNo", state.DetailIndexId);
            ps.Add("InvoiceDetailID", state.InvoiceDetailId);
            ps.Add("BillCoding", state.Coding);
            t_Desc outNewCode = new t_Desc();
            mBDBillCodingRule.BuildSpecRule(args, new t_Desc("SBC_InvoiceDetail_Print"), new t_Object(ps), out outNewCode);
            // A blank rule result leaves Coding unchanged. A non-blank one becomes the starting
            // coding for GenerateDetailCoding.
            if (outNewCode.Value.TrimEnd() != "")
            {
                state.Coding.Value = outNewCode.Value;
            }
            DBHelper.ExecInTransDelegate BuildCustomBrandInTrans = new DBHelper.ExecInTransDelegate(state.GenerateDetailCoding);
            args.ExecuteInTrans(BuildCustomBrandInTrans);
            // The caller receives whatever Coding holds after the transaction, and this replaces
            // the value read from the CustomBrand column.
            CustomBrand.Value = state.Coding.Value;
        }
        #endregion

        #region 进行工作计划安排 生产单明细备注下工序名称按照名称字段排序
        /// <summary>
        /// 进行工作计划安排
        /// </summary>
        /// <param name="args"></param>
        /// <param name="PlanStartWorkingDate">计划启动生产时间</param>
        /// <param name="CustomBrand">工序备注</param>
        /// <param name="ItemNCodeID">品号（对照组）</param>
        /// <param name="InvoiceDetailID">生产单明细ID</param>
        /// <param name="InvoiceNo">生产单号</param>
        /// <param name="CustomerNCodeID">客户（对照组）</param>
        /// <param name="Description">摘要</param>
        /// <param name="InvoiceQty">生产单数量</param>
        /// <param name="BOMHeaderID">工艺BOM单（工艺BOMID）</param>
        public void PTProductionTask_Planned(DALExecuteArgs args, t_DTSmall PlanStartWorkingDate
            , t_nDesc CustomBrand
            , t_BigID ItemNCodeID
            , t_BigID InvoiceDetailID
            , t_BigID InvoiceNo
            , t_BigID CustomerNCodeID
            , t_nDesc Description
            , t_Qty InvoiceQty
            , t_BigID BOMHeaderID)
        {
            // The planning arguments map onto the context as follows: detail id to HeaderId,
            // process remark to LotDescription, customer to LocationId, start date to CreatedDate,
            // order number to ReferenceId and BOM header to ParentId. The task record id, index,
            // attribute fields and RouteId start fresh.
            InvoiceDetailContext context = new InvoiceDetailContext();
            context.InvoiceDetailOwner = this;
            context.HeaderId = InvoiceDetailID;
            context.LotDescription = CustomBrand;
            context.ProductionQuantity = InvoiceQty;
            context.LocationId = CustomerNCodeID;
            context.CreatedDate = PlanStartWorkingDate;
            context.Label = Description;
            context.ItemId = ItemNCodeID;
            context.ReferenceId = InvoiceNo;
            context.ParentId = BOMHeaderID;
            context.TaskRecordId = new t_BigID();
            context.IndexId = new t_ID();
            context.Attrib1Quantity = new t_Qty();
            context.Attrib2Quantity = new t_Qty();
            context.Attrib3Quantity = new t_Qty();
            context.Attrib4Description = new t_nDesc();
            context.Attrib5Description = new t_nDesc();
            context.Attrib6Description = new t_nDesc();
            context.RouteId = new t_BigID();

            // Both tables are read before the transaction: the child-BOM rows for the remark and
            // the production process rows. RunProductionRecords then works from them inside one
            // transaction.
            context.DetailsTable = mSMInvoiceDetail.GetInvoiceBychildbom(args, InvoiceDetailID);//根据生产单明细获取子BOM显示在备注里
            context.SourceTable = (DataTable)QueryProductionProcess(mSMInvoiceDetail, args, InvoiceDetailID);

            DBHelper.ExecInTransDelegate PTProductionTaskPlannedInTrans = new DBHelper.ExecInTransDelegate(context.RunProductionRecords);
            args.ExecuteInTrans(PTProductionTaskPlannedInTrans);
        }
        #endregion

        #region 取消工作计划
        /// <summary>
        /// Removes the production tasks of one detail. It refuses when the detail has out-stock or
        /// lock bills, or when any of its tasks is committed. Otherwise the comma-joined numbers of
        /// the uncommitted tasks go to ApplyTaskChanges in a transaction. CustomBrand only labels
        /// the error messages.
        /// </summary>
        public void PTProductionTask_UnPlanned(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nDesc CustomBrand)
        {
            TaskDeleteContext context = new TaskDeleteContext();
            context.Owner = this;
            context.TaskId = InvoiceDetailID;

            DataTable dt = mSMInvoiceDetail.SelectProductionTask(args, InvoiceDetailID);
            
            context.TaskCode = "";
            string ProductionTaskName = "";
            // This is the same out-stock guard as in UnPlanned, but it is queried with a zero
            // session id instead of a caller-supplied one.
            using (DataTable dtCur = mSMInvoiceOutStockDetail.GetInvoiceOutStocksByInvoiceDetailID(args, new t_BigID((long)e_DefaultInt.Zero), InvoiceDetailID))
            {
                if (dtCur.Rows.Count > 0)
                {
                    object temp = dtCur.Rows[0]["BillCoding"] == DBNull.Value ? "" : dtCur.Rows[0]["BillCoding"].ToString().Trim();
                    string errorString = (string)temp;
                    throw new TSDbException(90014, errorString);
                }
            }
            
            //遍历生产单明细对应的工序列表，已提交的任务单记录其工序名称，未提交的任务单收集其任务单号
            foreach (DataRow dr in dt.Rows)
            {
                // An IsMakeKnown value of "1" marks a committed task. Example: rows (committed,
                // Cut), (open, T2) and (committed, Sew) end with ProductionTaskName "Cut,Sew",
                // which is thrown after the loop.
                if (dr["IsMakeKnown"].ToString() == "1")
                {
                    // Any committed task whose name is empty or blank refuses the unplan at once,
                    // and the error carries that task's number instead of a name.
                    if (dr["ProductionTaskName"] == DBNull.Value || dr["ProductionTaskName"].ToString().Trim() == "")
                    {
                        throw new TSDbException(90006, CustomBrand.Value, dr["ProductionTaskNo"].ToString().Trim());
                    }
                    // A comma is added only before the second and later names, so the list has no
                    // leading separator.
                    if (ProductionTaskName != "")
                    {
                        ProductionTaskName += ",";
                    }
                    ProductionTaskName += dr["ProductionTaskName"].ToString().Trim();
                    continue;
                }
                else
                {
                    // Example: open tasks T1 and T3 give TaskCode "T1,T3".
                    if (context.TaskCode != "")
                    {
                        context.TaskCode += ",";
                    }
                    context.TaskCode += dr["ProductionTaskNo"];
                }
            }

            // Committed tasks refuse the whole unplan with error 90006 listing their names.
            // ApplyTaskChanges therefore runs only when no task row is committed.
            if (ProductionTaskName != "")
            {
                throw new TSDbException(90006, CustomBrand.Value, ProductionTaskName);
            }

            // When the detail has no task rows, ApplyTaskChanges still runs, with an empty
            // TaskCode.
            DBHelper.ExecInTransDelegate UnPlanned_PTProductionTaskInTrans = new DBHelper.ExecInTransDelegate(context.ApplyTaskChanges);
            args.ExecuteInTrans(UnPlanned_PTProductionTaskInTrans);
        }
        #endregion                            
        #endregion
    }
}
