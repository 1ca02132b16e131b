/*
 * Implements the approve, unapprove and complete actions for a payment header. Each action reads
 * the header row by payment number and copies its nullable bill-state columns into typed values.
 * It then passes them to the bill module's verification calls before anything is written. Approve
 * and UnApprove also read the TSReceiveNot4Invoice setting and prepare a detail table when that
 * setting and the payment type both equal 1. They finish by running a context object's method
 * inside DBHelper.ExecTrans. Complete needs no context and calls the header's completion procedure
 * directly after verification.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryRP;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLSBBase;

namespace ZENROVIO.BLLRP
{
    using BLL = CYSAREX.DWPUB.BLL;

    public partial class BLLRPPaymentHeader : ZENROVIO.BLLCommon.BLLObjectBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Approve(DALExecuteArgs args, BLL.t_BigID SessionID, BLL.t_BigID PaymentNo)
        {
            // ApproveContext carries the payment number, the SupplierNCodeID value and the source
            // table into ImportPaymentDetails, which runs later as the transaction body; owner
            // gives that method a reference back to this object.
            var context = new ApproveContext();
            context.owner = this;
            context.paymentNo = PaymentNo;
            context.headerId = new BLL.t_BigID();
            var userID = new BLL.t_nUser(args.UserID);

            // Each state value starts at its default and keeps it when its column is DBNull, so a
            // null column reaches verification as the default instead of failing the conversion.
            var billClassID = new BLL.t_ID();
            var isVersionDone = new BLL.t_Bool();
            var approveStatus = new BLL.t_Status();
            var isCompleted = new BLL.t_Bool();
            var isCanceled = new BLL.t_Bool();
            var billDate = new BLL.t_DTSmall();
            var originalPaymentAmount = new BLL.t_Amount();
            var paymentType = new BLL.t_Status();
            {
                // The DataTable is disposed in the finally block whether the read completes or
                // throws, including the not-found exception below.
                var oDataTable = mRPPaymentHeader.SelectForRowVersionByPaymentNo(args, context.paymentNo);
                try
                {
                    if (oDataTable.Rows.Count > 0)
                    {
                        // SupplierNCodeID is copied into headerId, which is later passed with the
                        // payment number and original amount to BLLRPPayment_AutoPaymentBill.
                        context.headerId.SetValueWithObject(oDataTable.Rows[0]["SupplierNCodeID"]);
                        var oDataRow = oDataTable.Rows[0];
                        if (oDataRow["BDBillClassID"] != DBNull.Value)
                            billClassID.SetValueWithObject(oDataRow["BDBillClassID"]);
                        if (oDataRow["IsCompleted"] != DBNull.Value)
                            isCompleted.SetValueWithObject(oDataRow["IsCompleted"]);
                        if (oDataRow["IsCanceled"] != DBNull.Value)
                            isCanceled.SetValueWithObject(oDataRow["IsCanceled"]);
                        if (oDataRow["BillVersionDone"] != DBNull.Value)
                            isVersionDone.SetValueWithObject(oDataRow["BillVersionDone"]);
                        if (oDataRow["ApproveStatus"] != DBNull.Value)
                            approveStatus.SetValueWithObject(oDataRow["ApproveStatus"]);
                        if (oDataRow["BillDate"] != DBNull.Value)
                            billDate.SetValueWithObject(oDataRow["BillDate"]);
                        if (oDataRow["OriginalPaymentAmount"] != DBNull.Value)
                            originalPaymentAmount.SetValueWithObject(oDataRow["OriginalPaymentAmount"]);
                        if (oDataRow["PaymentType"] != DBNull.Value)
                            paymentType.SetValueWithObject(oDataRow["PaymentType"]);
                    }
                    else
                    {
                        // An empty result means no header exists for this number; throwing here
                        // stops the method before any verification, setting lookup or transaction.
                        throw new Exception("单据已不存在");
                    }
                }
                finally { if (oDataTable != null) oDataTable.Dispose(); }
            }

            // Verification runs on the values exactly as read, before anything is written; if it
            // throws, the transaction at the end is never started.
            mBDBill.Bill_SubmitVerify(args, SessionID, userID, billClassID, isVersionDone, approveStatus, isCompleted, isCanceled);
            // The version flag is forced to 1 after Bill_SubmitVerify, so VerifyBillApprove
            // always sees a completed bill version whatever the row held.
            isVersionDone.SetValueWithObject(1);
            VerifyBillApprove(mBDBill, args, SessionID, userID, billClassID, isVersionDone, approveStatus, isCompleted, isCanceled, billDate);
            BLL.t_SmallID SysCategoryWarnID;
            BLL.t_Bool TSReceiveNot4Invoice;
            // GetBool returns the setting in TSReceiveNot4Invoice; SysCategoryWarnID is also
            // filled but not used by this method.
            mSBConfig.GetBool(args, SessionID, new BLL.t_Desc("TSReceiveNot4Invoice"), out TSReceiveNot4Invoice, out SysCategoryWarnID);
            // sourceTable starts as an empty table, so the context never carries a null table. For
            // example, a setting of 1 with PaymentType 2 skips the branch and keeps the empty
            // table.
            context.sourceTable = new DataTable();
            if (TSReceiveNot4Invoice.Value == 1 && paymentType.Value == 1)
            {
                // The auto payment bill is built only when both the setting and PaymentType equal
                // 1, and this call runs before and outside the transaction opened below.
                context.sourceTable = BLLRPPayment_AutoPaymentBill(args, context.paymentNo, context.headerId, originalPaymentAmount);
            }
            // ExecTrans invokes ImportPaymentDetails as the transaction body, so every context
            // field it reads must already be set at this point.
            DBHelper.ExecInTransDelegate ExecInTransMethod = new DBHelper.ExecInTransDelegate(context.ImportPaymentDetails);
            DBHelper.ExecTrans(args, ExecInTransMethod);
        }
        /// <summary>
        /// 取消审核单据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnApprove(DALExecuteArgs args, BLL.t_BigID SessionID, BLL.t_BigID PaymentNo)
        {
            // RevertContext plays the same role for the reverse path: headerNo, detailNo, status,
            // approvedFlag and detailRows are all filled here and read by RevertPayment inside the
            // transaction.
            var context = new RevertContext();
            context.owner = this;
            context.headerNo = PaymentNo;
            var userID = new BLL.t_nUser(args.UserID);

            ////内存变量
            var billClassID = new BLL.t_ID();
            var isVersionDone = new BLL.t_Bool();
            var approveStatus = new BLL.t_Status();
            var isCompleted = new BLL.t_Bool();
            var isCanceled = new BLL.t_Bool();
            var billDate = new BLL.t_DTSmall();
            context.detailNo = new BLL.t_BigID();
            context.status = new BLL.t_Status();

            //取当前原纪录
            {
                var oDataTable = mRPPaymentHeader.SelectForRowVersionByPaymentNo(args, context.headerNo);
                try
                {
                    if (oDataTable.Rows.Count > 0)
                    {
                        var oDataRow = oDataTable.Rows[0];
                        if (oDataRow["BDBillClassID"] != DBNull.Value)
                            billClassID.SetValueWithObject(oDataRow["BDBillClassID"]);
                        if (oDataRow["IsCompleted"] != DBNull.Value)
                            isCompleted.SetValueWithObject(oDataRow["IsCompleted"]);
                        if (oDataRow["IsCanceled"] != DBNull.Value)
                            isCanceled.SetValueWithObject(oDataRow["IsCanceled"]);
                        if (oDataRow["BillVersionDone"] != DBNull.Value)
                            isVersionDone.SetValueWithObject(oDataRow["BillVersionDone"]);
                        if (oDataRow["ApproveStatus"] != DBNull.Value)
                            approveStatus.SetValueWithObject(oDataRow["ApproveStatus"]);
                        if (oDataRow["BillDate"] != DBNull.Value)
                            billDate.SetValueWithObject(oDataRow["BillDate"]);
                        // detailNo receives SupplierNCodeID, and PaymentType goes into
                        // context.status, which the detail-table condition below tests for 1.
                        context.detailNo.SetValueWithObject(oDataTable.Rows[0]["SupplierNCodeID"]);
                        if (oDataRow["PaymentType"] != DBNull.Value)
                            context.status.SetValueWithObject(oDataRow["PaymentType"]);
                    }
                    else
                    {
                        throw new Exception("单据已不存在");
                    }
                }
                finally { if (oDataTable != null) oDataTable.Dispose(); }
            }
            // The approval is withdrawn first, with the payment number passed as its text
            // description; the status is then set to 0 so Bill_UnSubmitVerify tests the bill as
            // unapproved.
            mBDBill.Bill_UnApproveVerify(args, SessionID, userID, billClassID, isVersionDone, approveStatus, isCompleted, isCanceled, billDate, new BLL.t_Desc(PaymentNo.Value.ToString()));
            approveStatus.SetValueWithObject(0);
            mBDBill.Bill_UnSubmitVerify(args, SessionID, userID, billClassID, isVersionDone, approveStatus, isCompleted, isCanceled);

            BLL.t_SmallID SysCategoryWarnID;
            // Unlike Approve, the setting is written straight into context.approvedFlag, so the
            // flag remains available on the context after this method hands off to RevertPayment.
            mSBConfig.GetBool(args, SessionID, new BLL.t_Desc("TSReceiveNot4Invoice"), out context.approvedFlag, out SysCategoryWarnID);
            context.detailRows = new DataTable();
            // Example: a setting of 1 and PaymentType 1 load the payment detail rows for headerNo;
            // any other pair leaves detailRows as the empty table created just above.
            if (context.approvedFlag.Value == 1 && context.status.Value == 1)
            {
                context.detailRows = (DataTable)GetPaymentDetail(mRPPaymentHeader, args, context.headerNo);
            }
            // RevertPayment runs as the transaction body only after both the unapprove and
            // unsubmit verifications have passed.
            DBHelper.ExecInTransDelegate CommitInTransMethod = new DBHelper.ExecInTransDelegate(context.RevertPayment);
            DBHelper.ExecTrans(args, CommitInTransMethod);
        }
        /// <summary>
        ///  完成
        /// </summary>
        /// <param name="SessionID">会话token</param>
        /// <param name="PaymentNo">付款入账单号</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Complete(DALExecuteArgs args, BLL.t_BigID SessionID, BLL.t_BigID PaymentNo)
        {
            // Complete reads only the five state columns. Bill date, payment type and
            // SupplierNCodeID are not needed because no detail handling follows.
            var userID = new BLL.t_nUser(args.UserID);

            ////内存变量
            var billClassID = new BLL.t_ID();
            var isVersionDone = new BLL.t_Bool();
            var approveStatus = new BLL.t_Status();
            var isCompleted = new BLL.t_Bool();
            var isCanceled = new BLL.t_Bool();

            {
                var oDataTable = mRPPaymentHeader.SelectForRowVersionByPaymentNo(args, PaymentNo);
                try
                {
                    if (oDataTable.Rows.Count > 0)
                    {
                        var oDataRow = oDataTable.Rows[0];
                        if (oDataRow["BDBillClassID"] != DBNull.Value)
                            billClassID.SetValueWithObject(oDataRow["BDBillClassID"]);
                        if (oDataRow["IsCompleted"] != DBNull.Value)
                            isCompleted.SetValueWithObject(oDataRow["IsCompleted"]);
                        if (oDataRow["IsCanceled"] != DBNull.Value)
                            isCanceled.SetValueWithObject(oDataRow["IsCanceled"]);
                        if (oDataRow["BillVersionDone"] != DBNull.Value)
                            isVersionDone.SetValueWithObject(oDataRow["BillVersionDone"]);
                        if (oDataRow["ApproveStatus"] != DBNull.Value)
                            approveStatus.SetValueWithObject(oDataRow["ApproveStatus"]);
                    }
                    else
                    {
                        throw new Exception("单据已不存在");
                    }
                }
                finally { if (oDataTable != null) oDataTable.Dispose(); }
            }

            // Completion verification must pass before PaymentHeader_SC_Com_001 writes. That call
            // is made directly, without the ExecTrans wrapper used by Approve and UnApprove.
            mBDBill.Bill_CompleteVerify(args, SessionID, userID, billClassID, isVersionDone, approveStatus, isCompleted, isCanceled);
            mRPPaymentHeader.PaymentHeader_SC_Com_001(args, PaymentNo);
        }
    }
}
