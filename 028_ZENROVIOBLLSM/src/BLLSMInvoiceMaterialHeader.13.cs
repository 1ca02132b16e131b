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
            internal void Run(DALExecuteArgs args)
            {
                // The header is released first, with the current time, and the credit update
                // follows in the same transaction, so a failure in either undoes both.
                Context.Header.mSMInvoiceHeader.AllowOutStock(args, Context.InvoiceId, Context.CustomerId, new t_DTSmall(DateTime.Now));
                // The credit changes only when both values are exactly 1; any other value leaves
                // the credit untouched.
                if (IsEnabled.Value == 1 && InvoiceId.Value == 1)
                {
                    // The IdValue of 1 raises the customer's used order credit by Amount; the
                    // withdrawal passes -1 with the same call, so the two stay mirror images.
                    Context.Header.mBDCustomer.DALBDCustomer_UpdateOrderCreditUsed(args, CustomerId, new IdValue(1), Amount);
                }
            }
        }

        /// <summary>
        /// Shared by the withdrawal so it can reach the owner's data access objects.
        /// </summary>
        private sealed class OutStockContext
        {
            public LargeIdValue InvoiceId;
            public LargeIdValue MaterialId;
            public BLLSMInvoiceMaterialHeader Owner;
        }

        /// <summary>
        /// 取消允许出库（事务内执行）
        /// </summary>
        private sealed class UnAllowOutStockArgs
        {
            public t_Bool StatusFlag;
            public LargeIdValue ReferenceId;
            public LargeIdValue HeaderId;
            public t_Amount CreditAmount;
            public OutStockContext Context;

            internal void Run(DALExecuteArgs args)
            {
                // The release is withdrawn before the credit is touched, inside the same
                // transaction.
                Context.Owner.mSMInvoiceHeader.UnAllowOutStock(args, Context.InvoiceId, Context.MaterialId);
                if (StatusFlag.Value == 1 && ReferenceId.Value == 1)
                {
                    // Lowers the used credit for HeaderId, reversing the raise made on release.
                    Context.Owner.mBDCustomer.DALBDCustomer_UpdateOrderCreditUsed(args, HeaderId, new IdValue(-1), CreditAmount);
                }
            }
        }

        private sealed partial class BillHelpers
        {
            public LargeIdValue HeaderId;
            public t_nDesc Description;
            public bool IsPosted;
            public LargeIdValue CustomerId;
            public LargeIdValue ItemId;
            public t_DTSmall DocumentDate;
            public LargeIdValue WarehouseId;
            public LargeIdValue LocationId;
            public DataTable Rows;
            public LargeIdValue StockId;
            public LargeIdValue BatchId;
            public LargeIdValue UnitId;
            public bool IsValid;
            public LargeIdValue TaxId;
            public LargeIdValue SupplierId;
            public LargeIdValue ParentId;
            public LargeIdValue LinkId;
            public BLLSMInvoiceMaterialHeader Owner;
        }
    }
}
