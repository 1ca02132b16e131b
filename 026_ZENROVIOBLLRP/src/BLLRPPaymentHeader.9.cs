/*
 * Holds nested helpers that run the DAL steps for approving, reverting and cancelling a supplier
 * payment, each passing one DALExecuteArgs so all steps share one execution context. The caller
 * fills each context's fields, including the owning BLLRPPaymentHeader, whose mRPPaymentHeader and
 * mRPPaymentDetail objects do the work. Approval inserts each detail row and updates its source
 * bill, then submits, approves, checks the advance payment and generates the fund book. Revert
 * undoes the header state and deletes the fund book, then removes detail rows only for approved,
 * status-1 payments. DetailSaveState offers static forwarders that cast untyped arguments to the
 * DAL interface.
 */
using System;
using System.Data;
using ZENROVIO.BLLBD;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryRP;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLCommon;
using ZENROVIO.IBLLRP;
using ZENROVIO.IDALRP;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLRP
{
    /// <summary>
    ///     供应商付款单表头表
    /// </summary>
    public partial class BLLRPPaymentHeader : BLLObjectBase
    {
        private sealed partial class DetailSaveState
        {
            /// <summary>
            /// Flips the sign, so 5 becomes -5 and -5 becomes 5; zero stays zero.
            /// </summary>
            internal static decimal Negate(decimal value)
            {
                return -value;
            }

            /// <summary>
            /// These forwarders hard-cast their arguments, so a header that is not an
            /// IDALRPPaymentHeader or an e that is not a DALExecuteArgs throws
            /// InvalidCastException.
            /// </summary>
            internal static void InvokeDeductSupplierAdvance(object header, object e, t_BigID PaymentNo, t_Amount PaymentedAmount)
            {
                ((IDALRPPaymentHeader)header).DeductSupplierAdvanceAmount((DALExecuteArgs)e, PaymentNo, PaymentedAmount);
            }

            internal static void InvokeDelete(object header, object e, t_BigID SourceID)
            {
                ((IDALRPPaymentHeader)header).Delete((DALExecuteArgs)e, SourceID);
            }

            internal static void InvokeUpdateStockBillAdvancePaymentNo(object header, object e, t_BigID SourceID, t_BigID AdvancePaymentNo)
            {
                ((IDALRPPaymentHeader)header).DALRPPaymentHeader_UpdateStockBillAdvancePaymentNo((DALExecuteArgs)e, SourceID, AdvancePaymentNo);
            }
        }

        /// <summary>
        /// Carries what approval needs; nothing checks the fields for null, so the caller must set
        /// all four before ImportPaymentDetails runs.
        /// </summary>
        private sealed class ApproveContext
        {
            public DataTable sourceTable;
            public t_BigID paymentNo;
            /// <summary>
            /// Used only for the advance payment check, while paymentNo keys the inserted details
            /// and every header call.
            /// </summary>
            public t_BigID headerId;
            public BLLRPPaymentHeader owner;

            internal void ImportPaymentDetails(DALExecuteArgs e)
            {
                foreach (DataRow row in this.sourceTable.Rows)
                {
                    t_BigID SourceDetailID = default(t_BigID);
                    t_Status PaymentDetailType = new t_Status(row["PaymentDetailType"]);
                    t_BigID InvoiceNo = new t_BigID(row["InvoiceNo"]);
                    t_BigID OtherPaymentNo = new t_BigID(row["OtherPaymentNo"]);
                    t_Amount RealPaymentAmount = new t_Amount(row["RealPaymentAmount"]);
                    // Each row becomes a new detail under paymentNo; the new detail ID comes back
                    // in SourceDetailID but is not used afterwards.
                    this.owner.mRPPaymentDetail.Insert(e, out SourceDetailID, this.paymentNo, InvoiceNo, new t_Status(row["PaymentType"]), new t_Amount(row["OriginalRealPaymentAmount"]), RealPaymentAmount, new t_ID(row["InvoiceCurrencyID"]), new t_Float(row["InvoiceExchangeRate"]), new t_Status(row["InvoiceConvertMode"]), new t_Bool(row["IsNatural"]), new t_nDesc(row["Description"]), PaymentDetailType, new t_Amount(row["DetailPaymentedAmount"]), new t_Amount(row["OriginalDetailPaymentedAmount"]), new t_BigID(row["SourcePaymentDetailID"]), new t_BigID(row["SourcePaymentNo"]), OtherPaymentNo, new t_BigID(row["SMInvoiceNo"]));
                    // The source bill found by InvoiceNo or OtherPaymentNo is updated with the
                    // row's real payment amount, a zero second amount and an empty ID.
                    this.owner.mRPPaymentDetail.UpdateSourceBillAmount(e, PaymentDetailType, InvoiceNo, OtherPaymentNo, RealPaymentAmount, new t_Amount(new decimal?(0m)), default(t_BigID));
                }
                // Runs only after every detail is inserted, so submit and approval see the full
                // set; an exception in any step stops the steps after it.
                this.owner.mRPPaymentHeader.RPPaymentHeader_Submit(e, this.paymentNo);
                this.owner.mRPPaymentHeader.RPPaymentHeader_Approve(e, this.paymentNo);
                this.owner.mRPPaymentHeader.Approve(e, this.paymentNo);
                // The advance payment is checked after the header is approved and before the fund
                // book is generated.
                this.owner.ValidateAdvancePayment(e, this.headerId);
                this.owner.mRPPaymentHeader.DALRPPaymentHeader_GenFundBook(e, this.paymentNo);
            }
        }

        private sealed class RevertContext
        {
            public t_BigID headerNo;
            public t_BigID detailNo;
            public t_Bool approvedFlag;
            public t_Status status;
            public DataTable detailRows;
            public BLLRPPaymentHeader owner;

            /// <summary>
            /// Header state is undone and the fund book deleted before any detail row is touched.
            /// </summary>
            internal void RevertPayment(DALExecuteArgs e)
            {
                this.owner.mRPPaymentHeader.RPPaymentHeader_UnApprove(e, this.headerNo);
                this.owner.mRPPaymentHeader.RPPaymentHeader_UnSubmit(e, this.headerNo);
                this.owner.mRPPaymentHeader.UnApprove(e, this.headerNo);
                this.owner.ValidateAdvancePayment(e, this.detailNo);
                this.owner.mRPPaymentHeader.DALRPPaymentHeader_DeleteFundBook(e, this.headerNo);
                // Details are removed only when approvedFlag and status are both 1; otherwise the
                // header is unapproved but its details stay.
                if (this.approvedFlag.Value == 1 && this.status.Value == 1)
                {
                    foreach (DataRow row in this.detailRows.Rows)
                    {
                        t_BigID PaymentDetailID = new t_BigID(row["PaymentDetailID"]);
                        t_BigID InvoiceNo = new t_BigID(row["InvoiceNo"]);
                        // The stored original and local real payment amounts are passed; the
                        // paymented amount is passed for both its slots.
                        this.owner.mRPPaymentDetail.DeleteRef(e, this.detailNo, new t_Status(row["PaymentType"]), InvoiceNo, new t_Amount(row["OriginalRealPaymentAmount"]), new t_Amount(row["RealPaymentAmount"]), new t_Status(row["PaymentDetailType"]), new t_Amount(row["DetailPaymentedAmount"]), new t_Amount(row["DetailPaymentedAmount"]), new t_BigID(row["SourcePaymentDetailID"]), new t_ID(row["InvoiceCurrencyID"]), new t_BigID(row["SMInvoiceNo"]), new t_BigID(row["OtherPaymentNo"]));
                        // References are released through DeleteRef before the detail row itself
                        // is deleted.
                        this.owner.mRPPaymentDetail.Delete(e, PaymentDetailID);
                    }
                }
            }
        }

        private sealed partial class CancelContext
        {
            public t_BigID headerNo;
            public DataTable sourceRows;
            public t_BigID detailNo;
            public BLLRPPaymentHeader owner;

            /// <summary>
            /// Cancels the header, then walks sourceRows; the using block disposes sourceRows
            /// afterwards, so the caller must not reuse that table.
            /// </summary>
            internal void CancelPayment(DALExecuteArgs e)
            {
                this.owner.mRPPaymentHeader.RPPaymentHeader_Cancel(e, this.headerNo);
                using (this.sourceRows)
                {
                    foreach (DataRow row in this.sourceRows.Rows)
                    {
                        // PaymentType, PaymentDetailType and both amounts are not checked for
                        // DBNull, so a null in any of them makes Convert throw.
                        int PaymentType = Convert.ToInt16(row["PaymentType"]);
                        int PaymentDetailType = Convert.ToInt16(row["PaymentDetailType"]);
                        // A DBNull InvoiceNo reads as 0, which the filter below then skips.
                        long InvoiceNo = row["InvoiceNo"] == DBNull.Value ? 0L : Convert.ToInt64(row["InvoiceNo"]);
                        decimal RealPaymentAmount = Convert.ToDecimal(row["RealPaymentAmount"]);
                        decimal DetailPaymentedAmount = Convert.ToDecimal(row["DetailPaymentedAmount"]);
                        long SourcePaymentDetailID = row["SourcePaymentDetailID"] == DBNull.Value || row["SourcePaymentDetailID"] == null ? 0L : Convert.ToInt64(row["SourcePaymentDetailID"]);
                        int InvoiceCurrencyID = row["InvoiceCurrencyID"] == DBNull.Value || row["InvoiceCurrencyID"] == null ? 0 : Convert.ToInt32(row["InvoiceCurrencyID"]);
                        t_BigID SMInvoiceNo = new t_BigID(row["SMInvoiceNo"]);
                        t_BigID OtherPaymentNo = new t_BigID(row["OtherPaymentNo"]);
                        // Only rows with PaymentType 1, PaymentDetailType 8 and a positive invoice
                        // number have their references released; all other rows are left as they
                        // are.
                        if (PaymentType == 1 && PaymentDetailType == 8 && InvoiceNo > 0L)
                        {
                            // RealPaymentAmount fills both the original and local amount slots,
                            // and DetailPaymentedAmount both paymented slots; a row with a real
                            // amount of 100 passes 100 twice.
                            this.owner.mRPPaymentDetail.DeleteRef(e, this.detailNo, new t_Status(PaymentType), new t_BigID(InvoiceNo), new t_Amount(RealPaymentAmount), new t_Amount(RealPaymentAmount), new t_Status(PaymentDetailType), new t_Amount(DetailPaymentedAmount), new t_Amount(DetailPaymentedAmount), new t_BigID(SourcePaymentDetailID), new t_ID(InvoiceCurrencyID), SMInvoiceNo, OtherPaymentNo);
                        }
                    }
                }
            }
        }
    }
}
