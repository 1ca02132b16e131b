/*
 * Defines nested argument holders whose Run methods change whether an invoice may go out of stock,
 * inside a transaction the caller has already opened. Allowing marks the invoice through the
 * owner's invoice-header DAL with the current time. Cancelling reverses the mark by invoice and
 * material id. Each path then adjusts the customer's used order credit, but only when both of its
 * flag fields equal 1.
 */
using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;

using ZENROVIO.IDALSM;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceMaterialHeader : BLLObjectBase
    {
        /// <summary>
        /// 允许出库（事务内执行）
        /// </summary>
        private sealed partial class AllowOutStockArgs
        {
            /// <summary>
            /// Both calls receive the same args, so the status change and the credit change run in
            /// the caller's single transaction.
            /// </summary>
            internal void Run(DALExecuteArgs args)
            {
                Context.Header.mSMInvoiceHeader.AllowOutStock(args, Context.InvoiceId, Context.CustomerId, new t_DTSmall(DateTime.Now));
                // Credit is charged only when both fields are exactly 1; a value of 0 in either
                // leaves credit untouched.
                if (IsEnabled.Value == 1 && InvoiceId.Value == 1)
                {
                    // The t_ID of 1 raises the customer's used order credit by Amount; the
                    // withdrawal passes -1 with the same call, so the two stay mirror images.
                    Context.Header.mBDCustomer.DALBDCustomer_UpdateOrderCreditUsed(args, CustomerId, new t_ID(1), Amount);
                }
            }
        }

        /// <summary>
        /// Bundles the invoice and material ids that UnAllowOutStock needs with the owning object,
        /// whose DAL members perform the calls.
        /// </summary>
        private sealed class OutStockContext
        {
            public t_BigID InvoiceId;
            public t_BigID MaterialId;
            public BLLSMInvoiceMaterialHeader Owner;
        }

        /// <summary>
        /// 取消允许出库（事务内执行）
        /// </summary>
        private sealed class UnAllowOutStockArgs
        {
            public t_Bool StatusFlag;
            public t_BigID ReferenceId;
            public t_BigID HeaderId;
            public t_Amount CreditAmount;
            public OutStockContext Context;

            internal void Run(DALExecuteArgs args)
            {
                Context.Owner.mSMInvoiceHeader.UnAllowOutStock(args, Context.InvoiceId, Context.MaterialId);
                // With both values 1 and CreditAmount 500, used credit drops by 500 through the -1
                // sign; HeaderId fills the slot where the allow path passes CustomerId.
                if (StatusFlag.Value == 1 && ReferenceId.Value == 1)
                {
                    Context.Owner.mBDCustomer.DALBDCustomer_UpdateOrderCreditUsed(args, HeaderId, new t_ID(-1), CreditAmount);
                }
            }
        }

        private sealed partial class BillHelpers
        {
            /// <summary>
            /// Plain field bag of ids, a date, a row table and two flags, with Owner giving access
            /// to the parent's members.
            /// </summary>
            public t_BigID HeaderId;
            public t_nDesc Description;
            public bool IsPosted;
            public t_BigID CustomerId;
            public t_BigID ItemId;
            public t_DTSmall DocumentDate;
            public t_BigID WarehouseId;
            public t_BigID LocationId;
            public DataTable Rows;
            public t_BigID StockId;
            public t_BigID BatchId;
            public t_BigID UnitId;
            public bool IsValid;
            public t_BigID TaxId;
            public t_BigID SupplierId;
            public t_BigID ParentId;
            public t_BigID LinkId;
            public BLLSMInvoiceMaterialHeader Owner;
        }
    }
}
