/*
 * Nested helpers that package arguments for serial-number outstock calls on the owning
 * BLLInvoiceSN. FactStatusHelper casts untyped objects to their concrete data-layer types. The two
 * context classes hold their inputs in public fields, which must be set before their run method is
 * called. Each run method passes one DALExecuteArgs to every step.
 */
using System.Collections.Generic;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSN;
using ZENROVIO.IDALSN;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSN
{
    public partial class BLLInvoiceSN : BLLObjectBase, IBLLInvoiceSN
    {
        private sealed partial class FactStatusHelper
        {
            internal static int GetCollectionCount(object collection)
            {
                // Works for any InternalDataCollectionBase, such as DataRowCollection; any other
                // object throws InvalidCastException.
                return ((InternalDataCollectionBase)collection).Count;
            }

            internal static void ModifyOutStockFactStatus(object dal, object args, t_BigID id)
            {
                ((IDALInvoiceSN)dal).ModifySMInvoiceOutStockFactStatus((DALExecuteArgs)args, id);
            }
        }

        /// <summary>
        /// 条码销售出库确认
        /// </summary>
        private sealed class SNOutStockContext
        {
            public t_nDesc Description;
            public List<string> SNCodes;
            public t_DTSmall SmallData;
            public BLLInvoiceSN Owner;

            internal void RunOutStock(DALExecuteArgs args)
            {
                // Existing outstock is undone by Description first, then planned again from
                // SNCodes.
                Owner.UnOutStockBySNCode(args, Description);
                Owner.SNOutStockPlan(args, new t_Object((object)SNCodes), SmallData);
            }
        }

        private sealed class OutStockWorkflow
        {
            public t_Object Target;
            public t_DTSmall Plan;
            public BLLInvoiceSN Owner;

            internal void RunWorkflow(DALExecuteArgs args)
            {
                Owner.SNOutStockPlan(args, Target, Plan);
                // Plan, fact and affirm run in this order on Target, and the fact step is given an
                // empty DataTable.
                Owner.SNOutStockFact(args, Target, new DataTable());
                Owner.SNOutStockAffirm(args, Target);
            }
        }
    }
}
