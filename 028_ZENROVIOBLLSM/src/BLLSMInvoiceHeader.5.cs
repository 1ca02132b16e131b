/*
 * Approves and un-approves a customer order header, checks its approval status, and marks it as
 * allowed to produce. Submit and UnSubmit follow the same path. Each reads the header row through
 * GetSMInvoiceHeaderFew, verifies the login's permission on the row's customer and rejects orders
 * whose state forbids the step. It then passes the row's bill-state columns to a bill-level check
 * on mBDBill, runs an ExecInTrans block and finally calls StartReFlesh for the invoice.
 * AllowProduce does its two writes inside one ExecInTrans call before the same refresh.
 * VerifyStatus hands straight to the data layer. Submit also sets the instance field
 * strOneKeyAllowProduce from a config value.
 */
using System;
using System.Data;
using System.Linq;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALFactoryIM;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IDALPM;
using ZENROVIO.DALFactoryPM;
using ZENROVIO.IBLLSL;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IBLLSN;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLPT;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceHeader : BLLObjectBase, IBLLSMInvoiceHeader
    {
        /// <summary>
        /// 客户订单审核处理
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceNo"></param>
        /// <param name="VersionDoneTime"></param>
        public void Submit(DALExecuteArgs args, t_BigID SessionID
            , t_BigID InvoiceNo
            , t_DTSmall VersionDoneTime)
        {
            // Receives the OneKeyAllowProduce config value, which is then copied as text into the
            // instance field strOneKeyAllowProduce. The field is set on every Submit call before
            // any order check runs, so it changes even when approval is later rejected.
            t_nDesc ApprovalStateText = new t_nDesc();

            //获取允许生产配置信息
            mSMInvoiceHeader.GetSBConfigValue(args, new t_nDesc("OneKeyAllowProduce"), out ApprovalStateText);
            //配置信息值
            strOneKeyAllowProduce = ApprovalStateText.Value.ToString();

            // These locals start at their constructor defaults. Any of them not filled from the
            // header row still flows on to SubmitVerify and CheckCreditLine with that default, for
            // example a zero TotalAmount.
            t_Amount TotalAmount = new t_Amount(0M);
            // Despite its name, SubmitVersionId ends up holding the row's CustomerNCodeID and is
            // the customer argument of CheckCreditLine.
            t_BigID SubmitVersionId = new t_BigID();
            t_nDesc NoteDesc = new t_nDesc();
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_ID BillCodingId = new t_ID();
            // The locals suffixed 2 carry the row's BDBillClassID, BillVersionDone, ApproveStatus,
            // IsCompleted and IsCanceled columns into SubmitVerify.
            t_Bool BillVersionDone2 = new t_Bool();
            t_Status ApproveStatus2 = new t_Status();
            t_Bool IsCompleted2 = new t_Bool();
            t_Bool IsCanceled2 = new t_Bool();
            t_nUser UpdateUserID = new t_nUser(args.LoginName);
            DataTable dtCoding = mBDBillCoding.GetBillClass(args, new t_ID(11));
            t_Table CodingTable = new t_Table(dtCoding);
            t_Desc BillName = new t_Desc("InvoiceNo");
            t_nDesc Remark = new t_nDesc("SMInvoiceHeader");
            t_Table ResultTable = new t_Table();

            // When the caller gives no approval time, it defaults to the server's local clock.
            if (VersionDoneTime.Value == null)
            {
                VersionDoneTime.Value = DateTime.Now;
            }

            // Only the first row is read. If the query returns no rows, every check below is
            // skipped and the default locals (amount 0, customer 0) go on to SubmitVerify and the
            // credit check.
            DataTable dtm = mSMInvoiceHeader.GetSMInvoiceHeaderFew(args, InvoiceNo);
            try
            {
                //获取该条订单数据信息
                if (dtm.Rows.Count > 0)
                {
                    ResultTable.SetValueWithObject(dtm.Clone());
                    DataRow r = dtm.Rows[0];

                    //判断客户是否被禁用
                    mSBPermissionCustomerData.PermissionVerify(args, new t_nUser(args.LoginName), new t_BigID(r["CustomerNCodeID"]), new t_Status(4));

                    NoteDesc.Value = r["BillCoding"].ToString().TrimEnd();

                    // A DBNull IsCanceled counts as 0, and only the exact value 1 blocks approval
                    // below; a value such as 2 passes.
                    int isCanceledFlag = r["IsCanceled"] != DBNull.Value ? Convert.ToInt32(r["IsCanceled"]) : 0;

                    // A DBNull or blank amount leaves TotalAmount at 0, so the credit-line check
                    // then sees no amount.
                    if (r["OriginalInvoiceAmount"] != DBNull.Value && r["OriginalInvoiceAmount"].ToString().TrimEnd() != "")
                    {
                        TotalAmount.Value = Convert.ToDecimal(r["OriginalInvoiceAmount"]);
                    }
                    SubmitVersionId.Value = r["CustomerNCodeID"] == DBNull.Value ? 0L : Convert.ToInt64(r["CustomerNCodeID"]);

                    //判断该订单状态是否为已审核
                    string billVersionDone = (r["BillVersionDone"] == DBNull.Value || r["BillVersionDone"].ToString().TrimEnd() == "") ? "0" : r["BillVersionDone"].ToString().TrimEnd();
                    // Blank or DBNull BillVersionDone counts as "0". Any other number, for example
                    // "1", means already approved, and non-numeric text makes Convert.ToInt32
                    // throw. This check runs after PermissionVerify, so a permission failure is
                    // reported first.
                    if (Convert.ToInt32(billVersionDone) != 0)
                    {
                        throw new Exception("该订单已审核，无法再次进行审核！");
                    }

                    //判断该订单是否被作废
                    if (isCanceledFlag == 1)
                    {
                        throw new Exception("该订单[" + InvoiceNo.Value + "]已作废，无法执行审核操作！");
                    }

                    ApproveStatus.Value = Convert.ToByte(r["PreferenceBill"]);
                    IsCompleted.Value = r["IsNeedSubscription"] == DBNull.Value ? (byte)0 : Convert.ToByte(r["IsNeedSubscription"]);

                    // Each bill-state column is copied only when it is not DBNull; otherwise the
                    // local keeps its default.
                    if (r["BDBillClassID"] != DBNull.Value)
                    {
                        BillCodingId.SetValueWithObject(r["BDBillClassID"]);
                    }
                    if (r["BillVersionDone"] != DBNull.Value)
                    {
                        BillVersionDone2.SetValueWithObject(r["BillVersionDone"]);
                    }
                    if (r["ApproveStatus"] != DBNull.Value)
                    {
                        ApproveStatus2.SetValueWithObject(r["ApproveStatus"]);
                    }
                    if (r["IsCompleted"] != DBNull.Value)
                    {
                        IsCompleted2.SetValueWithObject(r["IsCompleted"]);
                    }
                    if (r["IsCanceled"] != DBNull.Value)
                    {
                        IsCanceled2.SetValueWithObject(r["IsCanceled"]);
                    }
                }
            }
            finally
            {
                // The row table is disposed even when a check throws; every value needed later has
                // already been copied into locals.
                if (dtm != null) dtm.Dispose();
            }

            // The detail ids are loaded only to be counted, so an order with no detail lines
            // cannot be approved.
            DataTable dtDetails = mSMInvoiceDetail.GetInvoiceDetailId(args, SessionID, InvoiceNo);
            try
            {
                if (dtDetails.Rows.Count <= 0)
                {
                    throw new Exception("审核单据时未成功!请输入至少一条明细");
                }
            }
            finally
            {
                if (dtDetails != null) dtDetails.Dispose();
            }

            // The bill-level check runs outside the transaction and after the order's own checks.
            // Its return value, if any, is not used, so it stops the approval only by throwing.
            mBDBill.SubmitVerify(args, SessionID, UpdateUserID, BillCodingId, BillVersionDone2, ApproveStatus2, IsCompleted2, IsCanceled2);

            //数据操作
            DBHelper.ExecInTransDelegate execmethod = delegate(DALExecuteArgs transArgs)
            {
                //判断金额是否超信用额度
                mSMInvoiceHeader.CheckCreditLine(args, SubmitVersionId, TotalAmount);
                // CheckCreditLine runs first, so if it throws for an over-limit customer the
                // Approved log entry is never written.
                mSMInvoiceHeader.WriteLX(args, args.LoginName, t_ModifyAction.Approved, "SMInvoiceHeader", InvoiceNo.Value);
            };

            //准备事务
            DBHelper.ExecInTrans(args, execmethod);

            // The refresh is reached only when ExecInTrans returns without throwing, and gets an
            // empty t_BigID and status 0.
            mBLLAutoFlesh.StartReFlesh(args, InvoiceNo, new t_BigID(), new t_Status(0));
        }

        /// <summary>
        /// 客户订单反审核处理
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceNo"></param>
        public void UnSubmit(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            // As in Submit, these keep their defaults when no header row is found, and then go
            // unchecked to BillUnSubmitVerify.
            t_Amount OriginalInvoiceAmount = new t_Amount(0M);
            t_BigID CustomerNCodeID = new t_BigID();
            t_ID BDBillClassID = new t_ID();
            t_Bool BillVersionDone = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();

            t_nUser UpdateUserID = new t_nUser(args.LoginName);

            DataTable dtm = mSMInvoiceHeader.GetSMInvoiceHeaderFew(args, InvoiceNo);
            try
            {
                if (dtm.Rows.Count > 0)
                {
                    DataRow r = dtm.Rows[0];

                    //判断客户是否被禁用
                    mSBPermissionCustomerData.PermissionVerify(args, new t_nUser(args.LoginName), new t_BigID(r["CustomerNCodeID"]), new t_Status(4));

                    if (r["OriginalInvoiceAmount"] != DBNull.Value && r["OriginalInvoiceAmount"].ToString().TrimEnd() != "")
                    {
                        OriginalInvoiceAmount.Value = Convert.ToDecimal(r["OriginalInvoiceAmount"]);
                    }
                    CustomerNCodeID.Value = r["CustomerNCodeID"] == DBNull.Value ? 0L : Convert.ToInt64(r["CustomerNCodeID"]);

                    // Each flag treats DBNull or blank text as 0, and any nonzero number as set.
                    // Non-numeric text makes Convert.ToInt32 throw.
                    int allCanProduce = (r["IsAllowProduce"] != DBNull.Value && r["IsAllowProduce"].ToString().TrimEnd() != "") ? Convert.ToInt32(r["IsAllowProduce"]) : 0; //0:未生产 1:该订单已允许生产
                    int comFlag = (r["ApproveStatus"] != DBNull.Value && r["ApproveStatus"].ToString().TrimEnd() != "") ? Convert.ToInt32(r["ApproveStatus"].ToString().TrimEnd()) : 0; //0:未审核 1:审核通过 2: 审核不通过
                    int bdBillVersionDone = (r["BillVersionDone"] != DBNull.Value && r["BillVersionDone"].ToString().TrimEnd() != "") ? Convert.ToInt32(r["BillVersionDone"].ToString().TrimEnd()) : 0; //0:未复核时 1:已复核
                    int reApproved = (r["ReApproved"] != DBNull.Value && r["ReApproved"].ToString().TrimEnd() != "") ? Convert.ToInt32(r["ReApproved"].ToString().TrimEnd()) : 0;

                    //判断"回传确认"=True 不允许反审核
                    if (reApproved != 0)
                    {
                        // The checks run in a fixed order, and the first failing one is reported:
                        // returned-confirmation, not approved, allowed to produce, then reviewed.
                        throw new Exception("该订单已回传确认，无法进行反审核！");
                    }

                    //判断订单的“审核状态”=已审核时才允许反审核
                    if (comFlag == 0)
                    {
                        // Only comFlag 0 blocks here. A status of 2 (not passed) is let through
                        // just like 1.
                        throw new Exception("该订单未审核，无法进行发审核！");
                    }

                    // Once production has been allowed, the order can no longer be un-approved.
                    if (allCanProduce != 0)
                    {
                        throw new Exception("该订单已允许生产，无法进行反审核！");
                    }

                    if (bdBillVersionDone != 0)
                    {
                        throw new Exception("该订单已复核，无法进行反审核！");
                    }

                    // As in Submit, each bill-state column is copied only when not DBNull, and
                    // these values feed BillUnSubmitVerify.
                    if (r["BDBillClassID"] != DBNull.Value)
                    {
                        BDBillClassID.SetValueWithObject(r["BDBillClassID"]);
                    }
                    if (r["BillVersionDone"] != DBNull.Value)
                    {
                        BillVersionDone.SetValueWithObject(r["BillVersionDone"]);
                    }
                    if (r["ApproveStatus"] != DBNull.Value)
                    {
                        ApproveStatus.SetValueWithObject(r["ApproveStatus"]);
                    }
                    if (r["IsCompleted"] != DBNull.Value)
                    {
                        IsCompleted.SetValueWithObject(r["IsCompleted"]);
                    }

                    //判断是否作废
                    if (r["IsCanceled"] != DBNull.Value)
                    {
                        IsCanceled.SetValueWithObject(r["IsCanceled"]);
                    }
                }
            }
            finally
            {
                if (dtm != null) dtm.Dispose();
            }

            // The bill-level un-approve check runs after all the order checks above have passed,
            // outside the transaction.
            mBDBill.BillUnSubmitVerify(args, SessionID, UpdateUserID, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);

            t_nDesc ApprovalState = new t_nDesc();
            mSMInvoiceHeader.GetSBConfigValue(args, new t_nDesc("TSApproveOption"), out ApprovalState);

            //数据操作
            DBHelper.ExecInTransDelegate execmethod = delegate(DALExecuteArgs transArgs)
            {
            };
            //准备事务
            DBHelper.ExecInTrans(args, execmethod);

            // Reached only after the checks and ExecInTrans complete without throwing.
            mBLLAutoFlesh.StartReFlesh(args, InvoiceNo, new t_BigID(), new t_Status(0));
        }

        /// <summary>
        /// 客户订单是否审核处理
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceNo"></param>
        public void VerifyStatus(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            // No checks are made at this layer; the status check is done entirely by the
            // data-layer method of the same name.
            mSMInvoiceHeader.VerifyStatus(args, SessionID, InvoiceNo);
        }

        /// <summary>
        /// 允许生产
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceNo"></param>
        /// <param name="AllowProduceTime"></param>
        public void AllowProduce(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo,t_DTSmall AllowProduceTime)
        {
            //数据操作
            DBHelper.ExecInTransDelegate execmethod = delegate(DALExecuteArgs transArgs)
            {
                // The production flag is written before the bill timestamp in one ExecInTrans
                // call. If AllowProduce throws, UpdateBDBill is not reached. Unlike Submit, no
                // order-state checks run before these writes.
                mSMInvoiceHeader.AllowProduce(args, SessionID, InvoiceNo, AllowProduceTime);//允许生产
                mBDBill.UpdateBDBill(args, AllowProduceTime, InvoiceNo);    //更新依序处理单据表时间
            };

            //准备事务
            DBHelper.ExecInTrans(args, execmethod);

            //方法外请求动力执行动力项操作
            mBLLAutoFlesh.StartReFlesh(args, InvoiceNo, new t_BigID(), new t_Status(0));
        }
    }
}
