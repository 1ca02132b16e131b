/*
 * Approves a receive-amount document by running a fixed sequence of data-layer writes from state
 * gathered beforehand. ApproveState2 holds the document's tables and amounts, and
 * ReceiveAmountScope holds the document, batch, operator, detail rows and the owning
 * BLLSMReceiveAmount, whose data objects do every write. ProcessReceiveAmount optionally inserts
 * detail rows, approves the header, spreads the advance over detail rows in row order, submits and
 * approves the batch, then updates invoices, credit and fund book. DeleteState holds the matching
 * inputs for deletion.
 */
using System;
using System.Data;
using ZENROVIO.IDALSM;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMReceiveAmount : BLLObjectBase
    {
        /// <summary>
        /// Fields are set before ProcessReceiveAmount is called; RemainingAmount is reduced in
        /// place, so one instance should drive a single approval.
        /// </summary>
        private sealed class ApproveState2
        {
            public t_Bool AllowAutoComplete;
            public t_Status HeaderStatus;
            public DataTable ReceiveDetails;
            public DataTable InvoiceDetails;
            public t_Amount RemainingAmount;
            public t_BigID OrderID;
            public t_Amount CreditUsed;
            public DataTable InvoiceHeaders;
            /// <summary>
            /// Supplies the keys shared by every call and the Owner whose data objects run them.
            /// </summary>
            public ReceiveAmountScope Context;

            /// <summary>
            /// 审核收预付款：生成明细，分摊预收，提交审核，更新发票、资信和资金流水。
            /// </summary>
            /// <param name="execArg"></param>
            internal void ProcessReceiveAmount(DALExecuteArgs execArg)
            {
                // Detail rows are inserted only when both values equal 1; otherwise the method
                // goes straight to header approval with rows already stored.
                if (this.AllowAutoComplete.Value == 1 && this.HeaderStatus.Value == 1)
                {
                    //收款明细
                    foreach (DataRow dr in this.ReceiveDetails.Rows)
                    {
                        // Both ref arguments start at default values for each row, and whatever
                        // the insert writes back is not read later.
                        t_ID detailIndex = default(t_ID);
                        t_BigID detailId = default(t_BigID);
                        this.Context.Owner.receiveDetailSource.Insert(execArg,
                            this.Context.DocumentNo,
                            default(t_nUser),
                            ref detailId,
                            new t_Status(dr["ReceiveDetailType"]),
                            new t_BigID(dr["InvoiceNo"]),
                            new t_BigID(dr["InvoiceDetailID"]),
                            this.Context.BatchNo,
                            new t_Amount(dr["RealReceiveAmount"]),
                            new t_Amount(dr["OriginalRealReceiveAmount"]),
                            default(t_BigID),
                            default(t_BigID),
                            ref detailIndex);
                    }

                    //发票明细
                    t_BigID invoiceDetailId = default(t_BigID);
                    // The out value is overwritten on each row and never read afterwards.
                    foreach (DataRow dr in this.InvoiceDetails.Rows)
                    {
                        this.Context.Owner.receiveAmountDetail.Insert(execArg,
                            this.Context.DocumentNo,
                            default(t_nUser),
                            out invoiceDetailId,
                            this.Context.BatchNo,
                            new t_BigID(dr["InvoiceNo"]),
                            new t_Status(dr["ReceiveDetailType"]),
                            new t_Amount(dr["OriginalRealReceiveAmount"]),
                            new t_Amount(dr["OriginalDetailReceivedAmount"]),
                            new t_nDesc(""),
                            new t_Amount(dr["OriginalDiscountAmount"]),
                            new t_BigID(dr["OtherReceiveNo"]));
                    }
                }

                this.Context.Owner.mSMReceiveAmount.HeaderApprove(execArg,
                    this.Context.DocumentNo, this.Context.OperatorID, this.Context.BatchNo);

                //按明细分摊预收金额
                foreach (DataRow dr in this.Context.DetailRows.Rows)
                {
                    t_BigID receiveDetailId = new t_BigID(dr["ReceiveDetailID"]);
                    t_Amount amount = new t_Amount(dr["OriginalRealReceiveAmount"]);
                    // A strict comparison sends an exact match to the else branch, which still
                    // apportions the full amount. With 100 remaining and rows of 30, 50 and 40,
                    // the rows get 30 and 50, the third gets the leftover 20, and any later row
                    // gets 0.
                    if (this.RemainingAmount.Value > amount.Value)
                    {
                        this.Context.Owner.mSMReceiveAmount.DetailAdvanceApportion(execArg, receiveDetailId, amount);
                        this.RemainingAmount.Value = this.RemainingAmount.Value - amount.Value;
                    }
                    else
                    {
                        // Once the remainder reaches zero, each later positive row also lands here
                        // and is apportioned zero.
                        this.Context.Owner.mSMReceiveAmount.DetailAdvanceApportion(execArg, receiveDetailId, this.RemainingAmount);
                        this.RemainingAmount.Value = 0m;
                    }
                }

                //提交
                this.Context.Owner.mSMReceiveAmount.SMReceiveAmount_Submit(execArg, this.Context.BatchNo);
                //审核
                this.Context.Owner.mSMReceiveAmount.SMReceiveAmount_Approve(execArg, this.Context.BatchNo);

                // Called only after submit and approve, with the order ID held in this state.
                this.Context.Owner.CheckAdvanceCoversPayments(execArg, this.OrderID);

                foreach (DataRow dr in this.Context.DetailRows.Rows)
                {
                    // Rows with no invoice are skipped, and only rows whose trimmed header type is
                    // "1" have their invoice header saved.
                    if (dr["InvoiceNo"] == DBNull.Value) continue;
                    //销售发票
                    if (!(dr["InvoiceHeaderType"].ToString().Trim() == "1"))
                        continue;

                    this.Context.Owner.SaveInvoiceHeader(execArg, new t_BigID(dr["InvoiceNo"]));
                }

                // This reads the scope's AutoCompleteFlag, not the AllowAutoComplete checked at
                // the top, so detail insertion and the credit update can differ.
                if (this.Context.AutoCompleteFlag.Value == 1 && this.HeaderStatus.Value == 1)
                {
                    this.Context.Owner.mBDCustomer.DALBDCustomer_UpdateOrderCreditUsed(execArg,
                        this.OrderID, new t_ID(-1), this.CreditUsed);
                }

                //重新生成资金流水，存在流水就更新流水，避免数据丢失。
                this.Context.Owner.mSMReceiveAmount.DALSMReceiveAmount_GenFundBook(execArg, this.Context.BatchNo);

                // Status 2 excludes the status 1 branches above, so this block never runs together
                // with detail insertion or the credit update.
                if (this.HeaderStatus.Value == 2)
                {
                    foreach (DataRow dr in this.InvoiceHeaders.Rows)
                    {
                        if (dr["InvoiceNo"] == DBNull.Value) continue;

                        t_BigID invoiceNo = new t_BigID(dr["InvoiceNo"]);
                        // Each invoice first gets out-stock allowed with the current time, and
                        // then auto-complete is set to 1.
                        this.Context.Owner.mSMInvoiceHeader.AllowOutStock(execArg,
                            this.Context.DocumentNo, invoiceNo, new t_DTSmall(DateTime.Now)
                        );
                        this.Context.Owner.mSMInvoiceHeader.AutoComplete(execArg, invoiceNo, new t_Bool(1));
                    }
                }
            }
        }

        /// <summary>
        /// One instance is shared through ApproveState2.Context, so its values are read by every
        /// call in the approval sequence.
        /// </summary>
        private sealed class ReceiveAmountScope
        {
            public t_BigID DocumentNo;
            public t_BigID BatchNo;
            public t_nUser OperatorID;
            public DataTable DetailRows;
            public t_Bool AutoCompleteFlag;
            public BLLSMReceiveAmount Owner;
        }

        private sealed partial class DeleteState
        {
            public DataTable DetailTable;
            public DataTable LineRows;
            public t_BigID DocumentKey;
            public decimal Amount;
            public t_Status DocStatus;
            public DataTable InvoiceTable;
            public DeleteScope Args;
        }
    }
}
