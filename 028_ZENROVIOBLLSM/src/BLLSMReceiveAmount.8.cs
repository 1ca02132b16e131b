/*
 * Nested helpers of BLLSMReceiveAmount delete and save receive-amount (advance receipt) documents
 * through the data-access objects on the owning instance. DeleteState removes the detail rows,
 * then the source-detail links, then the header. It then passes the negated amount to
 * CheckAdvanceSufficient and, for documents in status 2, clears the receive number on linked
 * invoices. CustomerAdvanceContext, for status 1, checks the requested total against the
 * customer's remaining advance before writing the header. DeleteScope, CustomerAdvanceContext and
 * DebugSwitch hold values in fields that their callers must fill before use, each with an Owner
 * back-reference to reach the data-access members.
 */
using System;
using System.Data;
using System.Xml.Serialization;

using ZENROVIO.IBLLSBBase;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSM;
using ZENROVIO.DALFactorySM;
using ZENROVIO.BLLCommon;


namespace ZENROVIO.BLLSM
{
    public partial class BLLSMReceiveAmount : BLLObjectBase
    {
        private sealed partial class DeleteState
        {
            /// <summary>
            /// 删除预收单明细、来源明细及主单，并回写客户预收款和发票信息
            /// </summary>
            internal void ApplyReceiveDetails(DALExecuteArgs e)
            {
                #region 删除预收单明细

                // The null and empty checks let a document without receive details skip straight
                // to the source-detail step.
                if (DetailTable != null && DetailTable.Rows.Count > 0)
                {
                    // The row count is read once, and each row's ReceiveDetailID is passed to
                    // Delete together with the document id and user from Args.
                    int count = DetailTable.Rows.Count;
                    for (int i = 0; i < count; i++)
                    {
                        DataRow row = DetailTable.Rows[i];
                        t_BigID receiveDetailID = new t_BigID(row["ReceiveDetailID"]);
                        Args.Owner.receiveAmountDetail.Delete(e, Args.ReceiveId, Args.UserId, receiveDetailID);
                    }
                }

                #endregion

                #region 删除来源明细

                // Unlike DetailTable, LineRows is not null-checked here, so it must be set before
                // this method runs.
                foreach (DataRow row in LineRows.Rows)
                {
                    t_BigID sourceDetailID = new t_BigID();
                    sourceDetailID.SetValueWithObject(row["ReceiveDetailSourceDetailID"]);
                    t_ID receiveDetailID = new t_ID();
                    // An empty t_BigID goes in the position after the user, and the
                    // receiveDetailID filled through ref is not read afterwards.
                    Args.Owner.receiveDetailSource.Delete(e, Args.ReceiveId, Args.UserId, new t_BigID(), sourceDetailID, Args.SourceId, ref receiveDetailID);
                }

                #endregion

                // The header is deleted only after its detail and source-detail rows.
                Args.Owner.mSMReceiveAmount.HeaderDelete(e, Args.ReceiveId, Args.UserId, Args.SourceId);
                // The amount is negated before the check, so a document of 500 is passed as -500
                // for DocumentKey.
                Args.Owner.CheckAdvanceSufficient(e, DocumentKey, new t_Amount(new decimal?(-Amount)));

                #region 更新发货单上的发票信息

                // Invoice links are cleared only when DocStatus is 2, and rows whose InvoiceNo is
                // DBNull are skipped.
                if (DocStatus.Value == 2)
                {
                    foreach (DataRow row in InvoiceTable.Rows)
                    {
                        if (row["InvoiceNo"] == DBNull.Value) continue;
                        // An empty t_BigID is written as the receive number of each listed
                        // invoice.
                        Args.Owner.mSMInvoiceHeaderEX.DALSMInvoiceHeaderEX_UpdateReceiveNo(e, new t_BigID(row["InvoiceNo"]), new t_BigID());
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// Groups the document id, user, source id and owning instance, the same four names the
        /// delete steps read through Args.
        /// </summary>
        private sealed class DeleteScope
        {
            public t_BigID ReceiveId;
            public t_nUser UserId;
            public t_BigID SourceId;
            public BLLSMReceiveAmount Owner;
        }

        /// <summary>
        /// The caller fills every field and then calls ApplyCustomerAdvance, which reads them and
        /// writes them back to the header.
        /// </summary>
        private sealed class CustomerAdvanceContext
        {
            public t_Status Status;
            /// <summary>
            /// The login name comes from this ExecuteArgs field, while the data calls use the e
            /// parameter.
            /// </summary>
            public DALExecuteArgs ExecuteArgs;
            public t_BigID CurrentReceiveId;
            public t_BigID CustomerId;
            public t_Amount TotalAmount;
            public t_Amount RemainingAmount;
            public t_Amount PaymentAmount;
            public t_BigID HeaderId;
            public t_nUser OperatorId;
            public t_nDesc Description;
            public t_BigID DetailId;
            public t_Amount OriginalAmount;
            public t_Float ExchangeRate;
            public t_BigID SourceId;
            public t_nDesc SourceDescription;
            public t_BigID TargetId;
            public t_DTSmall ShortText;
            public t_BigID RefId;
            public t_nDesc RefDescription;
            public t_Amount FirstAmount;
            public t_Amount SecondAmount;
            public t_Amount ThirdAmount;
            public t_Amount FourthAmount;
            public BLLSMReceiveAmount Owner;

            /// <summary>
            /// 校验预收款支付金额并保存预收款单主单
            /// </summary>
            internal void ApplyCustomerAdvance(DALExecuteArgs e)
            {
                #region 当客户是预存款客户时校验并修改客户的预存款信息

                // Only status 1 runs the advance check, and it is skipped without error when the
                // header or customer lookup returns no rows.
                if (Status.Value == 1)
                {
                    DataTable headerTable = Owner.mSMReceiveAmount.GetHeaderFew(e, new t_BigID(), new t_nUser(ExecuteArgs.LoginName), CurrentReceiveId);
                    if (headerTable.Rows.Count > 0)
                    {
                        DataRow headerRow = headerTable.Rows[0];
                        // The permission check runs before any amount is compared.
                        Owner.mSBPermissionCustomerData.VerifyPermissionDirect(e, new t_nUser(ExecuteArgs.LoginName), CustomerId, new t_Status(new byte?(4)));
                        // A null stored amount counts as 0.
                        decimal currentAdvanceAmount = headerRow["CurrentAdvanceAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(headerRow["CurrentAdvanceAmount"]);

                        DataTable customerTable = Owner.mSMReceiveAmount.GetCustomerFew(e, CustomerId);
                        if (customerTable.Rows.Count > 0)
                        {
                            DataRow customerRow = customerTable.Rows[0];
                            decimal advanceReceived = customerRow["CustomerAdvanceReceived"] == DBNull.Value ? 0m : Convert.ToDecimal(customerRow["CustomerAdvanceReceived"]);
                            decimal paymentAmount = customerRow["CustomerPaymentAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(customerRow["CustomerPaymentAmount"]);

                            // Only an increase is limited by the customer's free advance, received
                            // minus paid. Example: current 100, total 300, received 1000, paid 900
                            // leaves 100 free, and the increase of 200 throws.
                            if (currentAdvanceAmount < TotalAmount.Value)
                            {
                                if (TotalAmount.Value - currentAdvanceAmount > advanceReceived - paymentAmount)
                                {
                                    throw new Exception("预收支付金额超出预收金额，保存失败！");
                                }
                            }

                            // The difference is passed even when the total went down, so a drop
                            // from 300 to 200 sends -100.
                            Owner.CheckAdvanceSufficient(e, CustomerId, new t_Amount(TotalAmount.Value - currentAdvanceAmount));
                        }
                    }
                }

                #endregion

                // Remaining is set before any sign change. Payment 500 and total 300 give 200,
                // which stays 200 even if payment is later stored as -500.
                RemainingAmount.Value = PaymentAmount.Value - TotalAmount.Value;

                // For status 9, a positive payment is replaced with a new negated amount object,
                // and zero or negative payments are left as they are.
                if (Status.Value == 9 && PaymentAmount.Value > 0)
                {
                    PaymentAmount = new t_Amount(new decimal?(-Convert.ToDecimal(PaymentAmount.Value)));
                }

                // All values are passed positionally, so their order must match UpdateHeader's
                // parameter list.
                Owner.mSMReceiveAmount.UpdateHeader(e, HeaderId, OperatorId, CurrentReceiveId, Description, CustomerId, DetailId, PaymentAmount, OriginalAmount, ExchangeRate, SourceId, SourceDescription, TargetId, ShortText, RefId, RefDescription, Status, FirstAmount, SecondAmount, TotalAmount, RemainingAmount, ThirdAmount, FourthAmount);
            }
        }

        private sealed partial class DebugSwitch
        {
            /// <summary>
            /// Carries a header's ids, descriptions, rate, date, status, six amounts and a flag,
            /// plus the Owner back-reference.
            /// </summary>
            public t_BigID ReceiveId;
            public t_nUser UserId;
            public t_BigID HeaderId;
            public t_nDesc Remark;
            public t_BigID SourceId;
            public t_BigID TargetId;
            public t_Amount Amount;
            public t_Amount OriginalAmount;
            public t_Float Rate;
            public t_BigID RefId;
            public t_nDesc RefDescription;
            public t_BigID DetailId;
            public t_DTSmall DateSmall;
            public t_BigID ChildId;
            public t_nDesc ChildDescription;
            public t_Status Status;
            public t_Amount FirstAmount;
            public t_Amount SecondAmount;
            public t_Amount ThirdAmount;
            public t_Amount FourthAmount;
            public t_Amount FifthAmount;
            public t_Amount SixthAmount;
            public t_BigDesc Description;
            public t_Bool Flag;
            public BLLSMReceiveAmount Owner;
        }
    }
}
