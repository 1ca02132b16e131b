/*
 * Inserts a receive-amount header, links each invoice id listed in a comma-separated description
 * to the new header, then approves it, with every call sharing one DALExecuteArgs.
 */
using System;
using System.Data.SqlClient;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.BLLSM;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// SMReceiveAmount Type Declaration
    /// </summary>
    public partial class BLLSMReceiveAmount : BLLObjectBase
    {
        /// <summary>
        /// Holds what one flow needs: Context carries the inputs and receives the new header id,
        /// while HeaderId is passed into the insert as an input.
        /// </summary>
        private sealed class ReceiveAmountFlowState
        {
            public t_ID HeaderId;
            public BLLSMReceiveAmount.DebugSwitch Context;

            internal void ProcessAmounts(DALExecuteArgs o)
            {
                // Must run first, because its out parameter sets Context.HeaderId, which the
                // invoice updates and the approval below both use.
                Context.Owner.mSMReceiveAmount.InsertHeader(o, Context.ReceiveId, Context.UserId, out Context.HeaderId, Context.Remark,
                    Context.SourceId, Context.TargetId, Context.Amount, Context.OriginalAmount, Context.Rate, Context.RefId,
                    Context.RefDescription, Context.DetailId, Context.DateSmall, Context.ChildId, Context.ChildDescription,
                    Context.Status, Context.FirstAmount, Context.SecondAmount, HeaderId, Context.ThirdAmount,
                    Context.FourthAmount, Context.FifthAmount, Context.SixthAmount);

                //X3 update source no
                if (Context.Description.Value != null)
                {
                    string[] tmpKey = Context.Description.Value.Split(',');
                    for (int i = 0; i < tmpKey.Length; i++)
                    {
                        // Empty pieces are skipped, so "12,,34," updates invoices 12 and 34 only;
                        // a non-numeric piece makes Convert.ToInt64 throw.
                        if (tmpKey[i] != "")
                        {
                            Context.Owner.mSMInvoiceHeaderEX.DALSMInvoiceHeaderEX_UpdateReceiveNo(o, new t_BigID(Convert.ToInt64(tmpKey[i])), Context.HeaderId);
                        }
                    }
                }

                //审核
                Context.Owner.Approve(o, Context.ReceiveId, Context.UserId, Context.HeaderId, default(t_Bool), Context.Flag);
            }
        }
    }//end class
}//end namespace
