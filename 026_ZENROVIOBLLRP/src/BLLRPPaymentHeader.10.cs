/*
 * Holds two helper objects for the payment header business class. Each takes its inputs as public
 * fields set by the caller, then runs one operation through the owner's data-access members using
 * the same execute arguments. One brings back a cancelled payment: it restores each detail row,
 * then uncancels the header. The other saves a payment: it validates the advance receipt, inserts
 * the header, updates bill coding, links stock bills for payment type 2 and approves. Owner must
 * be set before either method runs.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALCommon;
using ZENROVIO.DALFactoryRP;
using ZENROVIO.IDALRP;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.DOModel;
using ZENROVIO.IBLLRP;

namespace ZENROVIO.BLLRP
{
    public partial class BLLRPPaymentHeader : BLLObjectBase
    {
        /// <summary>
        /// Owner, DetailTable, HeaderId and PaymentHeaderId must all be filled in before
        /// RestoreDetails is called.
        /// </summary>
        private sealed class PaymentRowRestorer
        {
            public DataTable DetailTable;
            public t_BigID HeaderId;
            public t_BigID PaymentHeaderId;
            public BLLRPPaymentHeader Owner;

            internal void RestoreDetails(DALExecuteArgs argsp)
            {
                // The using block disposes DetailTable when the loop ends, so the table cannot be
                // read again after this call.
                using (DataTable dt = DetailTable)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Both type columns go through Convert.ToInt16, so their values must fit
                        // in a 16-bit integer or the conversion throws, and a DBNull cell throws
                        // as well.
                        int paymentType = Convert.ToInt16(dr["PaymentType"]);
                        int paymentDetailType = Convert.ToInt16(dr["PaymentDetailType"]);
                        long invoiceNo = Convert.ToInt64(dr["InvoiceNo"]);
                        decimal realPaymentAmount = Convert.ToDecimal(dr["RealPaymentAmount"]);
                        decimal detailPaymentedAmount = Convert.ToDecimal(dr["DetailPaymentedAmount"]);
                        long sourcePaymentDetailID = Convert.ToInt64(dr["SourcePaymentDetailID"]);

                        // Each row is restored against HeaderId. The real payment amount fills
                        // both of the first two amount arguments, and the paid detail amount fills
                        // both of the later two.
                        Owner.mRPPaymentDetail.UnDeleteRef(argsp, HeaderId,
                            new t_Status(paymentType), new t_BigID(invoiceNo),
                            new t_Amount(realPaymentAmount), new t_Amount(realPaymentAmount),
                            new t_Status(paymentDetailType),
                            new t_Amount(detailPaymentedAmount), new t_Amount(detailPaymentedAmount),
                            new t_BigID(sourcePaymentDetailID));
                    }
                }

                // The header is uncancelled only after every detail row has been restored, so an
                // exception inside the loop skips this step.
                Owner.mRPPaymentHeader.RPPaymentHeader_UnCancel(argsp, PaymentHeaderId);
            }
        }

        /// <summary>
        /// The caller sets the fields, then calls ApplyPayment.
        /// </summary>
        private sealed class PaymentHeaderSaver
        {
            public t_BigID DocumentId;
            public t_Amount RealAmount;
            public t_Amount BalanceAmount;
            public t_Amount DetailAmount;
            public t_BigID PaymentHeaderId;
            public t_Status PaymentType;
            public t_BigID InvoiceId;
            public t_BigID SourceId;
            public t_Amount ReceivedAmount;
            public t_Amount DiscountAmount;
            public t_Amount TaxAmount;
            public t_Amount ChangeAmount;
            public t_Float ExchangeRate;
            public t_ID CurrencyId;
            public t_nDesc Remark;
            public t_nUser UserId;
            public t_BigID BranchId;
            public t_DTSmall PaymentDate;
            public t_BigID ShiftId;
            public t_BigID CounterId;
            public t_BigID TerminalId;
            public t_nDesc Memo;
            public t_ID ReferenceType;
            public t_Float Rate;
            public t_Status DetailType;
            public t_ID CheckId;
            public t_nDesc BillCode;
            public t_BigID BillId;
            public t_Desc Coding;
            public t_nDesc CodingNote;
            public t_BigDesc DescriptionText;
            public t_BigID ApproverId;
            public BLLRPPaymentHeader Owner;

            internal void ApplyPayment(DALExecuteArgs argsp)
            {
                // Validation runs before anything is written, so a failing check leaves no header
                // row behind.
                Owner.ValidateAdvanceReceipt(argsp, DocumentId, RealAmount);

                // The balance is the detail amount minus the real amount; for example, detail 500
                // and real 300 give 200.
                BalanceAmount.Value = DetailAmount.Value - RealAmount.Value;
                // PaymentHeaderId is passed by ref, so the coding, stock-bill and approval steps
                // below use whatever id it holds after the insert.
                Owner.mRPPaymentHeader.Insert(argsp, ref PaymentHeaderId, PaymentType, DocumentId, InvoiceId, SourceId,
                    ReceivedAmount, DetailAmount, DiscountAmount, TaxAmount, ChangeAmount, ExchangeRate, CurrencyId,
                    Remark, UserId, BranchId, PaymentDate, ShiftId, CounterId, TerminalId, Memo, ReferenceType, Rate,
                    RealAmount, BalanceAmount, DetailType, CheckId, BillCode, BillId);

                Owner.mBDBill.UpdateBillCoding_New(argsp, BillCode, Coding, PaymentHeaderId, CodingNote, default(t_Desc));

                // Stock bills are linked only when the payment type is 2 and the description is
                // not null.
                if (DescriptionText.Value != null && PaymentType.Value == 2)
                {
                    // The description is a comma-separated list of stock bill numbers. For
                    // example, "12,,34" links 12 and 34 and skips the empty entry, while any
                    // non-numeric entry makes Convert.ToInt64 throw.
                    string[] stockBillIds = DescriptionText.Value.Split(new char[] { ',' });
                    for (int i = 0; i < stockBillIds.Length; i++)
                    {
                        string stockBillId = stockBillIds[i];
                        if (stockBillId == "")
                        {
                            continue;
                        }

                        long stockBillNo = Convert.ToInt64(stockBillId);
                        Owner.mRPPaymentHeader.DALRPPaymentHeader_UpdateStockBillAdvancePaymentNo(argsp,
                            PaymentHeaderId, new t_BigID(stockBillNo));
                    }
                }

                // Approval runs last, after the header and its links are written.
                Owner.Approve(argsp, ApproverId, PaymentHeaderId);
            }
        }
    }
}
