/*
 * Enforces the business rules for bill modification requests on order lines. It checks that no
 * detail line is already under modification, creates and deletes request headers, moves a request
 * between statuses, records department approvals and marks modification notices as read. Most work
 * goes to the mSMModifyBillHeader data object. This class adds guards that read status columns
 * from the header row before any write. Approve validates the caller's role, the request status
 * and the per-department flags, then packs its arguments into an ApprovalContext whose RunApprove
 * runs through ExecuteInTransaction. Submitting a request also composes an approval notice after
 * the header is updated.
 */
using System;
using System.Data;
using System.Data.Common;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSM;
using ZENROVIO.DALFactorySM;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IDALSM;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// BLLSMModifyBillHeader:改单申请。
    /// </summary>
    public partial class BLLSMModifyBillHeader : BLLObjectBase, IBLLSMModifyBillHeader
    {
        #region Method
        /// <summary>
        /// 方法:VerifyIfExistsDetailModifing。
        /// </summary>
        /// <param name="args">执行参数。</param>
        /// <param name="InvoiceNo">运单编号。</param>
        public void VerifyIfExistsDetailModifing(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            // Loads the detail rows by invoice number alone, passing a default ID for the first
            // key. An invoice with no details yields an empty table, so the loop does nothing and
            // the check passes.
            DataTable dtDetails = CreateInvoiceDetailDal().GetSMInvoiceDetailByInvoiceNoFew(args, default(t_BigID), InvoiceNo);

            int detailModifyStatus;
            string customBrand;

            // Stops at the first row whose modify status is 1, 2 or 3, so the message names only
            // that row's CustomBrand, with trailing spaces trimmed.
            foreach (DataRow rowDetail in dtDetails.Rows)
            {
                customBrand = rowDetail["CustomBrand"].ToString().TrimEnd();

                // A null DetailModifyStatus counts as "not being modified" and never blocks the
                // operation.
                if (rowDetail["DetailModifyStatus"] != System.DBNull.Value)
                {
                    detailModifyStatus = Convert.ToInt16((rowDetail["DetailModifyStatus"]));

                    // Any value outside 1 to 3, such as 0 or 4, lets the row pass.
                    if (detailModifyStatus == 1 ||
                        detailModifyStatus == 2 ||
                        detailModifyStatus == 3)
                    {
                        throw new Exception("订单明细[" + customBrand + "]正处于改单状态，本次操作无效！");
                    }
                }
            }
        }
        /// <summary>
        /// 方法:GetHistoryValue。
        /// </summary>
        /// <param name="dtHistory">历史信息表。</param>
        /// <param name="strName">查询历史的名字。</param>
        /// <returns>修改后的值。</returns>
        public object GetHistoryValue(DataTable dtHistory, string strName)
        {
            // Builds a DataTable.Select filter expression on FieldName, so strName is matched as a
            // quoted string literal inside that expression.
            DataRow[] drRows = dtHistory.Select("FieldName='" + strName + "'");

            if (drRows.Length > 0)
            {
                // With several rows for the same field, the first row Select returns wins. The
                // value may be DBNull if the stored history value is null.
                return drRows[0]["HistoryFieldValue"];
            }

            // Returns null, not DBNull, when no row matches, so callers can tell "no history"
            // apart from "history with a null value".
            return null;
        }
        /// <summary>
        /// 方法:Insert。
        /// </summary>
        /// <param name="args">执行参数。</param>
        /// <param name="InvoiceDetailID">订单子表ID。</param>
        /// <param name="ModifyBillHeaderID">返回：改单申请ID。</param>
        public void Insert(DALExecuteArgs args, t_BigID InvoiceDetailID, out t_BigID ModifyBillHeaderID)
        {
            // The new header ID comes back through the out parameter. Note that the data call
            // takes the out ID before the detail ID.
            mSMModifyBillHeader.InsertHeader(args, out ModifyBillHeaderID, InvoiceDetailID);
        }
        /// <summary>
        /// 方法:Delete。
        /// </summary>
        /// <param name="args">执行参数。</param>
        /// <param name="ModifyBillHeaderID">编辑：改单申请ID。</param>
        public void Delete(DALExecuteArgs args, t_BigID ModifyBillHeaderID)
        {
            // Reads the header first so its BillModifyStatus can be checked before anything is
            // removed.
            DataTable dt = mSMModifyBillHeader.GetHeader(args, ModifyBillHeaderID);

            // An unknown header ID gives no rows, and the method returns silently without deleting
            // or raising an error.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                t_Status tBillModifyStatus = new t_Status(dr["BillModifyStatus"]);

                // Status 2 or 3 is treated as submitted, the same pair Approve requires. For
                // example, a header at status 1 is deleted, while one at status 2 raises the
                // error.
                if ((tBillModifyStatus.Value == 2) ||
                    (tBillModifyStatus.Value == 3))
                {
                    throw new Exception("该单据已提交改单申请，无法取消改单！");
                }

                // Deletion happens only after the status guard has passed.
                mSMModifyBillHeader.DeleteHeader(args, ModifyBillHeaderID);
            }
        }
        /// <summary>
        /// 方法:ChangeModifyStatus。
        /// </summary>
        /// <param name="args">执行参数。</param>
        /// <param name="ModifyBillHeaderID">编辑：改单申请ID。</param>
        /// <param name="BillModifyStatus">编辑：改单操作状态，申请/提交/通过/拒绝/终止/生效/执行/完结/已读(未对象)。</param>
        public void ChangeModifyStatus(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_Status BillModifyStatus)
        {
            // Passes the status straight through with no transition check in this method. Callers
            // are responsible for moving a request only along allowed steps.
            mSMModifyBillHeader.ChangeModifyStatus(args, ModifyBillHeaderID, BillModifyStatus);
        }
        /// <summary>
        /// 方法:ChangeModifyStatusToApply。
        /// </summary>
        /// <param name="args">执行参数。</param>
        /// <param name="ApplyerID">申请人ID。</param>
        /// <param name="ModifyBillHeaderID">编辑：改单申请ID。</param>
        /// <param name="ModifyApplyer">申请人。</param>
        /// <param name="IsNeedProducerApprove">生产需要审批。</param>
        /// <param name="IsNeedStockerApprove">仓管需要审批。</param>
        /// <param name="IsNeedReceiverApprove">财务需要审批。</param>
        public void ChangeModifyStatusToApply(DALExecuteArgs args, t_BigID ApplyerID, t_BigID ModifyBillHeaderID, t_nUser ModifyApplyer,
            t_Bool IsNeedProducerApprove, t_Bool IsNeedStockerApprove, t_Bool IsNeedReceiverApprove)
        {
            // The data call takes the header ID before the applicant ID, the reverse of this
            // method's parameter order.
            mSMModifyBillHeader.ChangeModifyStatusToApply(args, ModifyBillHeaderID, ApplyerID, ModifyApplyer, IsNeedProducerApprove, IsNeedStockerApprove, IsNeedReceiverApprove);

            // Runs after the header update so the notice reflects the applied state. It passes a
            // default status, stage 0 and a true flag built from byte 1.
            ComposeApprovalNotice(args, ModifyBillHeaderID, default(t_Status), (ApplyStage)0, new t_Bool(new byte?(1)));
        }
        /// <summary>
        /// 方法:Approve。
        /// </summary>
        /// <param name="args">执行参数。</param>
        /// <param name="ModifyBillHeaderID">编辑：改单申请ID。</param>
        /// <param name="UserID">用户ID。</param>
        /// <param name="ApproveExplain">编辑：审批说明。</param>
        /// <param name="ApproveDescription1">可选，审批意见字段1。</param>
        /// <param name="ApproveDescription2">可选，审批意见字段2。</param>
        /// <param name="ApproveDescription3">可选，审批意见字段3。</param>
        /// <param name="IsPass">编辑：标记该申请是否通过审批。</param>
        /// <param name="ApproverOjbect">可选，编辑：针对审批对象，未对象/生产/仓库/财务等属性。</param>
        public void Approve(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_BigID UserID, t_nDesc ApproveExplain, t_nDesc ApproveDescription1,
            t_nDesc ApproveDescription2, t_nDesc ApproveDescription3, t_Bool IsPass, t_Status ApproverOjbect)
        {
            // Collects every approval argument on one object so RunApprove can later run as a
            // parameterless transaction delegate. The fields are assigned exactly as listed.
            ApprovalContext context = new ApprovalContext();
            context.Owner = this;
            context.HeaderId = ModifyBillHeaderID;
            context.SourceBillId = UserID;
            context.ParmCode = ApproveExplain;
            context.ParmContent = ApproveDescription1;
            context.ColumnName = ApproveDescription2;
            context.DbTypeName = ApproveDescription3;
            context.ApproveFlag = IsPass;
            context.ApproveStatus = ApproverOjbect;

            // The header is read outside the transaction. The checks below rely on this snapshot,
            // not on a reread inside RunApprove.
            context.RowsTable = mSMModifyBillHeader.GetHeader(args, context.HeaderId);

            int billModifyStatus;
            bool hasApproveRight;

            int producerApproveStatus;
            bool isNeedProducerApprove;

            int stockerApproveStatus;
            bool isNeedStockerApprove;

            int receiverApproveStatus;
            bool isNeedReceiverApprove;

            // When the header is not found, all checks are skipped and execution goes straight to
            // the transactional approval.
            if (context.RowsTable.Rows.Count > 0)
            {
                DataRow dr = context.RowsTable.Rows[0];

                // A null BillModifyStatus becomes 0, which then fails the submitted check just
                // below.
                if (dr["BillModifyStatus"] != System.DBNull.Value)
                {
                    billModifyStatus = Convert.ToInt16(dr["BillModifyStatus"]);
                }
                else
                {
                    billModifyStatus = 0;
                }

                // Only requests at status 2 or 3 can be approved. For example, status 1 raises
                // "not submitted".
                if (billModifyStatus != 2 && billModifyStatus != 3)
                {
                    throw new Exception("该申请单未提交，无法进行审批！");
                }

                // The approver object selects the department: 0 is warehouse, 1 is production and
                // 2 is finance. A null value, or any other number, matches no branch and skips the
                // per-department checks.
                byte? approverObject = context.ApproveStatus.Value;

                if (approverObject == 0)
                {
                    // 仓库
                    hasApproveRight = VerifyApprovePermission(args, new t_nUser(GetLoginName(args)), (ApprovalRole)2);

                    // A null need flag counts as false, so that department is treated as not
                    // required and the branch raises the "no approval needed" error.
                    isNeedStockerApprove = (dr["IsNeedStockerApprove"] == System.DBNull.Value)
                        ? false : Convert.ToBoolean(dr["IsNeedStockerApprove"]);

                    if (dr["StockerApproveStatus"] != System.DBNull.Value)
                    {
                        stockerApproveStatus = Convert.ToInt16(dr["StockerApproveStatus"]);
                    }
                    else
                    {
                        stockerApproveStatus = 0;
                    }

                    // The checks run in a fixed order: permission, need, already approved, then
                    // prerequisite. The first failure decides the message.
                    if (!hasApproveRight)
                    {
                        throw new Exception("当前用户没有审批权限！");
                    }

                    if (!isNeedStockerApprove)
                    {
                        throw new Exception("当前申请单无需仓库进行审批！");
                    }

                    // Any positive stored status means this department has already acted, whether
                    // it passed or rejected.
                    if (stockerApproveStatus > 0)
                    {
                        throw new Exception("当前用户已对申请单进行审批！");
                    }
                }
                else if (approverObject == 1)
                {
                    // 生产
                    hasApproveRight = VerifyApprovePermission(args, new t_nUser(GetLoginName(args)), (ApprovalRole)0);

                    // Production uses approval role 0 and its own need and status columns. These
                    // read the same way as the warehouse columns, with null treated as false or 0.
                    isNeedProducerApprove = (dr["IsNeedProducerApprove"] == System.DBNull.Value)
                        ? false : Convert.ToBoolean(dr["IsNeedProducerApprove"]);

                    if (dr["ProducerApproveStatus"] != System.DBNull.Value)
                    {
                        producerApproveStatus = Convert.ToInt16(dr["ProducerApproveStatus"]);
                    }
                    else
                    {
                        producerApproveStatus = 0;
                    }

                    if (!hasApproveRight)
                    {
                        throw new Exception("当前用户没有审批权限！");
                    }

                    if (!isNeedProducerApprove)
                    {
                        throw new Exception("当前申请单无需生产进行审批！");
                    }

                    if (producerApproveStatus > 0)
                    {
                        throw new Exception("当前用户已对申请单进行审批！");
                    }

                    // The prerequisite check is delegated to CheckApprovalStatus. Its failure
                    // message says the warehouse has not yet approved.
                    if (!CheckApprovalStatus(dr, context.ApproveStatus))
                    {
                        throw new Exception("仓库未对申请单进行审批，生产部暂时无法执行审批操作！");
                    }
                }
                else if (approverObject == 2)
                {
                    // 财务
                    hasApproveRight = VerifyApprovePermission(args, new t_nUser(GetLoginName(args)), (ApprovalRole)1);

                    // Finance uses approval role 1, and its null handling matches the other
                    // branches.
                    isNeedReceiverApprove = (dr["IsNeedReceiverApprove"] == System.DBNull.Value)
                        ? false : Convert.ToBoolean(dr["IsNeedReceiverApprove"]);

                    if (dr["ReceiverApproveStatus"] != System.DBNull.Value)
                    {
                        receiverApproveStatus = Convert.ToInt16(dr["ReceiverApproveStatus"]);
                    }
                    else
                    {
                        receiverApproveStatus = 0;
                    }

                    if (!hasApproveRight)
                    {
                        throw new Exception("当前用户没有审批权限！");
                    }

                    if (!isNeedReceiverApprove)
                    {
                        throw new Exception("当前申请单无需财务进行审批！");
                    }

                    if (receiverApproveStatus > 0)
                    {
                        throw new Exception("当前用户已对申请单进行审批！");
                    }

                    // For finance, the same prerequisite check reports that production has not yet
                    // approved.
                    if (!CheckApprovalStatus(dr, context.ApproveStatus))
                    {
                        throw new Exception("生产未对申请单进行审批，财务部暂时无法执行审批操作！");
                    }
                }
            }

            // Wraps context.RunApprove so the approval write runs under the transaction supplied
            // by ExecuteInTransaction.
            DBHelper.ExecInTransDelegate delegateApprove = new DBHelper.ExecInTransDelegate(context.RunApprove);

            ExecuteInTransaction(args, delegateApprove);
        }
        /// <summary>
        /// 方法:SetModifyInformReaded。
        /// </summary>
        /// <param name="args">执行参数。</param>
        /// <param name="ModifyBillHeaderID">编辑：改单申请ID。</param>
        /// <param name="UserID">用户ID。</param>
        public void SetModifyInformReaded(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_BigID UserID)
        {
            mSMModifyBillHeader.SetModifyInformReaded(args, ModifyBillHeaderID, UserID);
        }
        /// <summary>
        /// 方法:SetAllModifyInformReaded。
        /// </summary>
        /// <param name="args">执行参数。</param>
        /// <param name="UserID">用户ID。</param>
        public void SetAllModifyInformReaded(DALExecuteArgs args, t_BigID UserID)
        {
            t_BigID modifyBillHeaderID;

            // Each notice row for the user is marked read through its own SetModifyInformReaded
            // call. No transaction is opened here, so a failure midway leaves the earlier rows
            // already marked.
            foreach (DataRow dr in mSMModifyBillHeader.GetModifyInformByUser(args, UserID).Rows)
            {
                modifyBillHeaderID = new t_BigID(dr["ModifyBillHeaderID"]);

                this.SetModifyInformReaded(args, modifyBillHeaderID, UserID);
            }
        }
        /// <summary>
        /// 方法:CanAdvanceApproval。
        /// </summary>
        /// <param name="dr">改单申请行。</param>
        /// <param name="ApproverOjbect">审批对象。</param>
        /// <returns>是否可进入下一步审批。</returns>
        private bool CanAdvanceApproval(DataRow dr, t_Status ApproverOjbect)
        {
            // Null need flags read as false, and null status columns read as 0 below. A row with
            // all nulls therefore returns false.
            bool isNeedProducerApprove = (dr["IsNeedProducerApprove"] == System.DBNull.Value)
                ? false : Convert.ToBoolean(dr["IsNeedProducerApprove"]);
            bool isNeedReceiverApprove = (dr["IsNeedReceiverApprove"] == System.DBNull.Value)
                ? false : Convert.ToBoolean(dr["IsNeedReceiverApprove"]);

            int receiverApproveStatus;
            if (dr["ReceiverApproveStatus"] != System.DBNull.Value)
            {
                receiverApproveStatus = Convert.ToInt16(dr["ReceiverApproveStatus"]);
            }
            else
            {
                receiverApproveStatus = 0;
            }

            int producerApproveStatus;
            if (dr["ProducerApproveStatus"] != System.DBNull.Value)
            {
                producerApproveStatus = Convert.ToInt16(dr["ProducerApproveStatus"]);
            }
            else
            {
                producerApproveStatus = 0;
            }

            // Warehouse stage 0 can advance once production is required and has recorded a
            // positive status. For example, IsNeedProducerApprove 1 and ProducerApproveStatus 2
            // returns true.
            if (ApproverOjbect.Value == 0 && isNeedProducerApprove && producerApproveStatus > 0)
            {
                return true;
            }

            // Production stage 1 can advance once finance is required and has recorded a positive
            // status.
            if (ApproverOjbect.Value == 1 && isNeedReceiverApprove && receiverApproveStatus > 0)
            {
                return true;
            }

            // Any other combination returns false, including a null approver value or stage 2, and
            // also the case where the next department is not required.
            return false;
        }
        #endregion
    }
}
