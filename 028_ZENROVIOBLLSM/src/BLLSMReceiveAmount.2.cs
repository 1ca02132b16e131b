/*
 * Reverses the approval of a receipt document, identified by ReceiveNo, in several stages. First
 * it re-reads the detail rows and, unless told to ignore it, checks the version of each linked
 * invoice header. Then it runs balance checks that can abort the reversal with an exception, and
 * permission and bill-state checks against the header. The actual data changes run in one
 * transaction through ApproveState.ProcessReceiveDetails, which reads everything it needs from the
 * shared UnApproveContext. Finally an auto-refresh is started for each detail's invoice.
 */
using System;
using System.Data;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IDALSM;
using ZENROVIO.IDALBD;
using System.Transactions ;

using ZENROVIO.DALProfile;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLSBBase;


namespace ZENROVIO.BLLSM
{
    public partial class BLLSMReceiveAmount : BLLObjectBase
    {

        /// <summary>
        /// 反审核预收款
        /// </summary>
        ///<param name="args">事务参数</param>
        ///<param name="SessionID">SessionID</param>
        ///<param name="LoginName">LoginName</param>
        ///<param name="ReceiveNo">ReceiveNo</param>
        ///<param name="IsIngoreModify">是否忽略版本检验</param>
        #region 反审核预收款
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnApprove(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID ReceiveNo, t_Bool IsIngoreModify)
        {

            // The context gathers the session, user, header id, owner and transaction arguments so
            // that the transactional delegate later sees the same values as these checks.
            UnApproveContext context = new UnApproveContext();
            context.CustomerId = SessionID;
            context.UserId = LoginName;
            context.HeaderId = ReceiveNo;
            context.Owner = this;
            context.ExecuteArgs = args;

            IsIngoreModify.IsNullToZero();
            // The detail rows are loaded with the current login name and a default id in place of
            // the session.
            context.DetailTable = (DataTable)FetchDetail(mSMReceiveAmount, context.ExecuteArgs, default(t_BigID), new t_nUser((string)GetLoginName(context.ExecuteArgs)), context.HeaderId);

            if (IsIngoreModify.Value == 0)
            {
                // Only rows with no OtherReceiveNo, or a value of 0, are version-checked against
                // their invoice header. Rows tied to another receipt are skipped here.
                foreach (DataRow detailRow in context.DetailTable.Rows)
                {
                    long otherReceiveId = detailRow["OtherReceiveNo"] == DBNull.Value ? 0L : Convert.ToInt64(detailRow["OtherReceiveNo"]);
                    if (otherReceiveId == 0L)
                    {
                        VerifyHeaderIsModify(context.ExecuteArgs, new t_BigID(detailRow["InvoiceNo"]));
                    }
                }
            }

            // The details are read a second time. These rows drive both the balance checks and the
            // auto-refresh loop at the end.
            DataTable receiveDetails = (DataTable)FetchDetail(mSMReceiveAmount, context.ExecuteArgs, default(t_BigID), new t_nUser((string)GetLoginName(context.ExecuteArgs)), context.HeaderId);
            foreach (DataRow receiveRow in receiveDetails.Rows)
            {
                decimal realReceiveAmount = 0;
                decimal receivedAmount = 0;
                decimal invoiceAmount = 0;
                // A null amount counts as zero, and so do the received and invoice amounts below
                // when no source header is linked.
                realReceiveAmount = receiveRow["OriginalRealReceiveAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(receiveRow["OriginalRealReceiveAmount"]);

                t_BigID invoiceNo = new t_BigID(receiveRow["InvoiceNo"]);
                if (invoiceNo.Value.HasValue)
                {
                    // Rows[0] is read without a row-count check, so a missing invoice header
                    // surfaces as an exception.
                    DataTable invoiceHeader = (DataTable)FetchInvoiceHeader(mSMInvoiceHeader, context.ExecuteArgs, invoiceNo);
                    receivedAmount = invoiceHeader.Rows[0]["OriginalReceivedAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(invoiceHeader.Rows[0]["OriginalReceivedAmount"]);
                    invoiceAmount = invoiceHeader.Rows[0]["OriginalInvoiceAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(invoiceHeader.Rows[0]["OriginalInvoiceAmount"]);
                }

                // When a row has both an invoice and another receipt, the other receipt's amounts
                // overwrite the invoice's.
                t_BigID otherReceiveNo = new t_BigID(receiveRow["OtherReceiveNo"]);
                if (otherReceiveNo.Value.HasValue)
                {
                    DataTable otherReceiveHeader = (DataTable)FetchOtherReceiveHeader(mSMReceiveAmount, context.ExecuteArgs, otherReceiveNo);
                    receivedAmount = otherReceiveHeader.Rows[0]["OriginalReceivedAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(otherReceiveHeader.Rows[0]["OriginalReceivedAmount"]);
                    invoiceAmount = otherReceiveHeader.Rows[0]["OriginalInvoiceAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(otherReceiveHeader.Rows[0]["OriginalInvoiceAmount"]);
                }

                int receiveType = receiveRow["ReceiveType"] == DBNull.Value ? 0 : Convert.ToInt32(receiveRow["ReceiveType"]);
                // Type 9 rejects a reversal that would leave more received than the document
                // amount. For example, with received 500, this row 100 and amount 300, 500 - 100 =
                // 400 > 300, so it throws.
                if (receiveType == 9)
                {
                    if (receivedAmount - realReceiveAmount > invoiceAmount)
                    {
                        throw new Exception("反审核后已收款金额将大于单订金额，无法反审核");
                    }
                }
                else if (receiveType == 1)
                {
                    // Type 1 compares magnitudes, so signed values still work. For example,
                    // received -200 and this row -250 become 200 < 250, so it throws.
                    receivedAmount = Math.Abs(receivedAmount);
                    realReceiveAmount = Math.Abs(realReceiveAmount);
                    if (receivedAmount < realReceiveAmount)
                    {
                        throw new Exception("反审该收款单后，已收款金额小于退款单金额，不能反审核");
                    }
                }
            }

            // ShouldApprove starts at 0 and changes only when the header verification passes and a
            // credit row is found.
            context.ShouldApprove = new t_Bool(new byte?((byte)0));
            bool headerVerified = VerifyMaterialHeader(mSMReceiveAmount, context.ExecuteArgs, context.HeaderId);

            DataTable headerTable = (DataTable)FetchHeader(mSMReceiveAmount, context.ExecuteArgs, context.CustomerId, context.UserId, context.HeaderId);
            // If no header row comes back, all permission, bill and transactional steps are
            // skipped, but the auto-refresh loop still runs.
            if (headerTable != null && headerTable.Rows.Count > 0)
            {
                #region   根据封装的内部类进行反核准 *****************
                ApproveState state = new ApproveState();
                state.Context = context;

                DataRow headerRow = headerTable.Rows[0];
                // The customer for the permission check comes from the header's CustomerNCodeID.
                VerifyCustomerPermission(mSBPermissionCustomerData, state.Context.ExecuteArgs, new t_nUser((string)GetLoginName(state.Context.ExecuteArgs)), new t_BigID(headerRow["CustomerNCodeID"]), new t_Status(new byte?((byte)4)));
                state.DetailStatus = new t_Status(headerRow["ReceiveType"]);
                // ReceiveHeaderId actually holds the customer id from CustomerNCodeID.
                // FetchCustomer and GetCustomerCreditInfo rely on this.
                state.ReceiveHeaderId = new t_BigID(headerRow["CustomerNCodeID"]);
                state.DetailAmount = new t_Amount(headerRow["OriginalReceiveAmount"]);

                // For type 2 headers, the customer's advance received, minus this document's
                // advance, must still cover the customer's payment amount. For example, 1000 - 300
                // = 700 < 800 throws. If no customer row is found, the check is skipped.
                if (state.DetailStatus.Value == 2)
                {
                    decimal currentAdvanceAmount = headerRow["CurrentAdvanceAmount"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(headerRow["CurrentAdvanceAmount"]);
                    DataTable customerTable = (DataTable)FetchCustomer(mSMReceiveAmount, state.Context.ExecuteArgs, state.ReceiveHeaderId);
                    if (customerTable.Rows.Count > 0)
                    {
                        DataRow customerRow = customerTable.Rows[0];
                        decimal customerAdvanceReceived = customerRow["CustomerAdvanceReceived"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(customerRow["CustomerAdvanceReceived"]);
                        decimal customerPaymentAmount = customerRow["CustomerPaymentAmount"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(customerRow["CustomerPaymentAmount"]);
                        if (customerAdvanceReceived - currentAdvanceAmount < customerPaymentAmount)
                        {
                            throw new Exception("该预收单金额已冲销，无法反审核！");
                        }
                    }
                }

                if (headerVerified)
                {
                    DataTable creditTable = (DataTable)GetCustomerCreditInfo(mBDCustomer, state.Context.ExecuteArgs, state.ReceiveHeaderId);
                    if (creditTable.Rows.Count > 0)
                    {
                        DataRow creditRow = creditTable.Rows[0];
                        // The customer's IsUseOrderCredit flag becomes ShouldApprove and is
                        // carried to the transactional step through the context.
                        state.Context.ShouldApprove = new t_Bool(new byte?(Convert.ToByte(creditRow["IsUseOrderCredit"])));
                    }
                }

                t_ID billClassId = default(t_ID);
                t_Bool billVersionDone = default(t_Bool);
                t_Status approveStatus = default(t_Status);
                t_Bool isCompleted = default(t_Bool);
                t_Bool isCanceled = default(t_Bool);
                t_DTSmall billDate = default(t_DTSmall);
                // Header columns that are DBNull leave the matching value at its default, so the
                // bill verifiers receive unset values instead of failing on conversion.
                if (headerRow["BDBillClassID"] != DBNull.Value)
                {
                    billClassId.SetValueWithObject(headerRow["BDBillClassID"]);
                }
                if (headerRow["BillVersionDone"] != DBNull.Value)
                {
                    billVersionDone.SetValueWithObject(headerRow["BillVersionDone"]);
                }
                if (headerRow["ApproveStatus"] != DBNull.Value)
                {
                    approveStatus.SetValueWithObject(headerRow["ApproveStatus"]);
                }
                if (headerRow["IsCompleted"] != DBNull.Value)
                {
                    isCompleted.SetValueWithObject(headerRow["IsCompleted"]);
                }
                if (headerRow["IsCanceled"] != DBNull.Value)
                {
                    isCanceled.SetValueWithObject(headerRow["IsCanceled"]);
                }
                if (headerRow["BillDate"] != DBNull.Value)
                {
                    billDate.SetValueWithObject(headerRow["BillDate"]);
                }

                // The unapprove check runs first, with the header's real approval status. The
                // status is then set to 0 so that the unsubmit check sees the bill as already
                // unapproved. Swapping these calls would change what each check sees.
                UnApproveBillVerify(billService, state.Context.ExecuteArgs, state.Context.CustomerId, state.Context.UserId, billClassId, billVersionDone, approveStatus, isCompleted, isCanceled, billDate, new t_Desc(state.Context.HeaderId.Value.ToString()));
                approveStatus.SetValueWithObject(0);
                UnSubmitBillVerify(billService, state.Context.ExecuteArgs, state.Context.CustomerId, state.Context.UserId, billClassId, billVersionDone, approveStatus, isCompleted, isCanceled);

                // SourceTable is loaded only for type 2 headers and is null otherwise, so the
                // transactional code must handle null. SourceDetailTable is always loaded.
                state.SourceTable = null;
                if (state.DetailStatus.Value == 2)
                {
                    state.SourceTable = (DataTable)GetInvoiceHeaderByReceiveNo(mSMInvoiceHeaderEX, state.Context.ExecuteArgs, state.Context.HeaderId);
                }
                state.SourceDetailTable = (DataTable)FetchReceiveDetailSourceDetail(receiveDetailSource, state.Context.ExecuteArgs, state.Context.HeaderId);

                // ProcessReceiveDetails runs inside ExecuteInTransaction, so its writes commit or
                // fail together. All the checks above run before it and outside the transaction.
                DBHelper.ExecInTransDelegate transDelegate = new DBHelper.ExecInTransDelegate(state.ProcessReceiveDetails);
                ExecuteInTransaction(state.Context.ExecuteArgs, transDelegate);
                #endregion ***************************
            }

            // The refresh runs after the transaction, once per detail row, using that row's
            // InvoiceNo even when the value is empty.
            foreach (DataRow receiveRow in receiveDetails.Rows)
            {
                t_BigID invoiceNo = new t_BigID(receiveRow["InvoiceNo"]);
                StartAutoRefresh(mBLLAutoFlesh, context.ExecuteArgs, invoiceNo, default(t_BigID), new t_Status(new byte?((byte)0)));
            }
            return;

        }
        #endregion
    }
}
