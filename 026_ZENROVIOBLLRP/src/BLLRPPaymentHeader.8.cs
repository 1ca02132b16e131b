/*
 * Three nested state holders each carry the arguments for one write step on a payment header and
 * run it through the owning business object's data-access members. Saving validates the advance,
 * derives the balance, inserts the header, assigns its bill code and, when the status is 2, links
 * the listed stock bills to the new header. Updating rewrites the header and regenerates the bill
 * code only when it is blank. The detail step deletes the detail references for each stock-bill
 * row, reverses the supplier advance by the negated balance, deletes the header and, when the
 * status is 2, clears the advance-payment number on stock bills. Each holder needs Owner and its
 * fields filled before its method is called.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLRP
{
    public partial class BLLRPPaymentHeader : BLLObjectBase
    {
        /// <summary>
        /// 保存付款单主表
        /// </summary>
        private sealed class HeaderSaveState
        {
            public t_BigID ParentBillId;
            public t_Amount PaidAmount;
            /// <summary>
            /// Anything the caller puts here is overwritten in SaveHeader before the insert reads
            /// it.
            /// </summary>
            public t_Amount BalanceAmount;
            public t_Amount TotalAmount;
            /// <summary>
            /// Passed by ref into Insert, so whatever the insert leaves here is what the
            /// bill-coding and stock-bill calls receive.
            /// </summary>
            public t_BigID HeaderId;
            public t_Status PaymentStatus;
            public t_BigID ReferenceId;
            public t_BigID SupplierId;
            public t_Amount DiscountAmount;
            public t_Amount TaxAmount;
            public t_Amount ChargeAmount;
            public t_Amount RoundingAmount;
            public t_Float ExchangeRate;
            public t_ID CurrencyId;
            public t_nDesc Remark;
            public t_nUser OperatorUser;
            public t_BigID BankAccountId;
            public t_DTSmall PaymentDate;
            public t_BigID ChequeId;
            public t_BigID CardId;
            public t_BigID ProjectId;
            public t_nDesc Memo;
            public t_ID BranchId;
            public t_Float InterestRate;
            public t_Status ApprovalStatus;
            public t_ID CashierId;
            public t_nDesc BillNo;
            public t_BigID StockBillId;
            public t_Desc Description;
            public t_nDesc Note;
            /// <summary>
            /// Comma-separated stock bill numbers, read only when PaymentStatus is 2.
            /// </summary>
            public t_BigDesc DelimitedText;
            /// <summary>
            /// Enclosing business object whose data-access members perform the writes; it must be
            /// assigned before SaveHeader runs.
            /// </summary>
            public BLLRPPaymentHeader Owner;

            internal void SaveHeader(DALExecuteArgs executeArgs)
            {
                // Validation runs first, on the parent bill and paid amount exactly as supplied,
                // ahead of any write.
                Owner.ValidateAdvanceReceipt(executeArgs, ParentBillId, PaidAmount);
                // The balance must be computed before Insert, which stores it; for example, a
                // total of 500 and a paid amount of 200 store a balance of 300.
                BalanceAmount.Value = TotalAmount.Value - PaidAmount.Value;
                Owner.mRPPaymentHeader.Insert(executeArgs, ref HeaderId, PaymentStatus, ParentBillId, ReferenceId,
                    SupplierId, DiscountAmount, TotalAmount, TaxAmount, ChargeAmount, RoundingAmount, ExchangeRate,
                    CurrencyId, Remark, OperatorUser, BankAccountId, PaymentDate, ChequeId, CardId, ProjectId, Memo,
                    BranchId, InterestRate, PaidAmount, BalanceAmount, ApprovalStatus, CashierId, BillNo, StockBillId);
                Owner.mBDBill.UpdateBillCoding_New(executeArgs, BillNo, Description, HeaderId, Note, default(t_Desc));

                // Stock bills are linked only when a list was supplied and the status is exactly
                // 2; otherwise the save ends after bill coding.
                if (DelimitedText.Value == null)
                    return;
                if (PaymentStatus.Value != 2)
                    return;

                //关联的库存单据编号
                string[] stockBillNos = DelimitedText.Value.Split(new char[] { ',' });
                // For example, "101,,205," splits into 101, "", 205 and "", so two bills are
                // linked; a non-numeric entry makes Convert.ToInt64 throw after the earlier
                // entries were already linked.
                for (int i = 0; i < stockBillNos.Length; i++)
                {
                    string stockBillNo = stockBillNos[i];
                    if (stockBillNo == "")
                        continue;
                    Owner.mRPPaymentHeader.DALRPPaymentHeader_UpdateStockBillAdvancePaymentNo(executeArgs, HeaderId,
                        new t_BigID(Convert.ToInt64(stockBillNo)));
                }
            }
        }

        /// <summary>
        /// 修改付款单主表
        /// </summary>
        private sealed class HeaderUpdateState
        {
            /// <summary>
            /// Only the header update reads this field; the bill-code step uses the argument passed
            /// to UpdateHeader, so both must carry the intended context.
            /// </summary>
            public DALExecuteArgs ExecuteArgs;
            public t_BigID HeaderId;
            public t_Status HeaderStatus;
            public t_BigID RelatedId;
            public t_BigID ParentId;
            public t_BigID StockId;
            public t_Amount CashAmount;
            public t_Amount CardAmount;
            public t_Amount ChequeAmount;
            public t_Amount TransferAmount;
            public t_Amount OtherAmount;
            public t_Float ExchangeRate;
            public t_ID CurrencyId;
            public t_nDesc Remark;
            public t_nUser OperatorUser;
            public t_BigID BankAccountId;
            public t_DTSmall PaymentDate;
            public t_BigID ChequeId;
            public t_nDesc Memo;
            public t_Amount AdvanceAmount;
            public t_Amount RefundAmount;
            public t_ID BranchId;
            public t_BigID CardId;
            public t_nDesc BillCode;
            public t_Desc Description;
            public t_nDesc Note;
            /// <summary>
            /// Must be assigned before UpdateHeader runs; its header and bill members do the
            /// writes.
            /// </summary>
            public BLLRPPaymentHeader Owner;

            internal void UpdateHeader(DALExecuteArgs executeArgs)
            {
                Owner.mRPPaymentHeader.Update(ExecuteArgs, HeaderId, HeaderStatus, RelatedId, ParentId, StockId,
                    CashAmount, CardAmount, ChequeAmount, TransferAmount, OtherAmount, ExchangeRate, CurrencyId,
                    Remark, OperatorUser, BankAccountId, PaymentDate, ChequeId, Memo, AdvanceAmount, RefundAmount,
                    BranchId, CardId);

                //单据编号为空时重新生成编码
                if (BillCode.Value == null || BillCode.Value.ToString() == "")
                    Owner.mBDBill.UpdateBillCoding_New(executeArgs, BillCode, Description, HeaderId, Note, default(t_Desc));
            }
        }

        /// <summary>
        /// 删除付款单明细并恢复预付款
        /// </summary>
        private sealed partial class DetailSaveState
        {
            /// <summary>
            /// Each row produces one DeleteRef call in the first loop.
            /// </summary>
            public DataTable StockBillTable;
            public t_BigID HeaderId;
            public t_Amount BalanceAmount;
            public t_BigID PaymentNo;
            public t_Status DetailStatus;
            /// <summary>
            /// Read only when DetailStatus is 2, and only for its StockBillNo column.
            /// </summary>
            public DataTable PaymentDetailTable;
            public BLLRPPaymentHeader Owner;

            internal void SaveDetails(DALExecuteArgs executeArgs)
            {
                // Every stock bill row has its payment detail reference deleted before the header
                // is touched; the paid amount is passed twice, the real amount with its stored original.
                foreach (DataRow row in StockBillTable.Rows)
                {
                    // PaymentType, PaymentDetailType, RealPaymentAmount and DetailPaymentedAmount
                    // are converted without a DBNull check, so every row must carry them;
                    // InvoiceNo, SourcePaymentDetailID and InvoiceCurrencyID fall back to 0 when
                    // empty.
                    short paymentType = Convert.ToInt16(row["PaymentType"]);
                    short paymentDetailType = Convert.ToInt16(row["PaymentDetailType"]);
                    long invoiceNo = row["InvoiceNo"] == DBNull.Value ? 0L : Convert.ToInt64(row["InvoiceNo"]);
                    decimal realPaymentAmount = Convert.ToDecimal(row["RealPaymentAmount"]);
                    decimal detailPaymentedAmount = Convert.ToDecimal(row["DetailPaymentedAmount"]);
                    long sourcePaymentDetailId = (row["SourcePaymentDetailID"] == DBNull.Value || row["SourcePaymentDetailID"] == null)
                        ? 0L : Convert.ToInt64(row["SourcePaymentDetailID"]);
                    int invoiceCurrencyId = (row["InvoiceCurrencyID"] == DBNull.Value || row["InvoiceCurrencyID"] == null)
                        ? 0 : Convert.ToInt32(row["InvoiceCurrencyID"]);
                    // SMInvoiceNo and OtherPaymentNo are wrapped as read, DBNull included, with no
                    // default substituted.
                    t_BigID smInvoiceNo = new t_BigID(row["SMInvoiceNo"]);
                    t_BigID otherPaymentNo = new t_BigID(row["OtherPaymentNo"]);

                    Owner.mRPPaymentDetail.DeleteRef(executeArgs, HeaderId,
                        new t_Status(paymentType), new t_BigID(invoiceNo),
                        new t_Amount(row["OriginalRealPaymentAmount"]), new t_Amount(realPaymentAmount),
                        new t_Status(paymentDetailType),
                        new t_Amount(detailPaymentedAmount), new t_Amount(detailPaymentedAmount),
                        new t_BigID(sourcePaymentDetailId), new t_ID(invoiceCurrencyId),
                        smInvoiceNo, otherPaymentNo);
                }

                //恢复供应商预付款余额
                InvokeDeductSupplierAdvance(Owner.mRPPaymentHeader, executeArgs, HeaderId, new t_Amount(-BalanceAmount.Value));
                // The advance call above receives the balance negated, so a stored balance of 300
                // goes in as -300; deletion is then keyed on PaymentNo rather than HeaderId, so
                // both fields must be set.
                InvokeDelete(Owner.mRPPaymentHeader, executeArgs, PaymentNo);

                // The same status value 2 that makes SaveHeader link stock bills gates the
                // unlinking here, which passes a default id in place of a header id.
                if (DetailStatus.Value != 2)
                    return;

                foreach (DataRow row in PaymentDetailTable.Rows)
                {
                    // Rows without a stock bill number are skipped; the others are wrapped as
                    // t_BigID from the raw column value.
                    if (row["StockBillNo"] == DBNull.Value)
                        continue;
                    InvokeUpdateStockBillAdvancePaymentNo(Owner.mRPPaymentHeader, executeArgs, default(t_BigID),
                        new t_BigID(row["StockBillNo"]));
                }
            }
        }
    }
}
