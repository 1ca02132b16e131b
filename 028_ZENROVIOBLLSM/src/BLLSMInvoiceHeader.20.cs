/*
 * Nested state holders for the invoice header logic, each bundling a header id, a profile id and a
 * reference back to the owning BLLSMInvoiceHeader so that a step can later run against a
 * DALExecuteArgs. ApprovalSteps runs Submit, then Approve, then AllowProduce, reading its ids
 * through a ConfirmSimpleState. RollbackSteps, UnConfirmSimpleState and
 * CancelOneKeyAllowProduceContext each reverse that chain as UnAllowProduce, UnApprove, UnSubmit.
 * OneKeyAllowProduceContext runs only the Submit step, with a caller-chosen date.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ZENROVIO.IDALSM;
using ZENROVIO.IBLLSM;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{
	/// <summary>
	///BLLSMInvoiceHeader
	/// </summary>
	public partial class BLLSMInvoiceHeader : BLLObjectBase, IBLLSMInvoiceHeader
	{
        private sealed class CalSessionContext
        {
            public t_BigID HeaderId;
            public t_BigID ProfileId;
            public t_Status Status;
            public DataTable Rows;
            public t_BigID ParentId;
            public BLLSMInvoiceHeader Owner;
        }

        private sealed class RollbackSteps
        {
            public t_BigID HeaderId;
            public t_BigID ProfileId;
            public BLLSMInvoiceHeader Owner;

            internal void ExecuteRollback(DALExecuteArgs o)
            {
                // Undoes the steps in the reverse of the order ApprovalSteps applies them.
                Owner.UnAllowProduce(o, HeaderId, ProfileId);
                Owner.UnApprove(o, HeaderId, ProfileId);
                Owner.UnSubmit(o, HeaderId, ProfileId);
            }
        }

        private sealed class ApprovalSteps
        {
            public int AllowProduce3;
            public t_Status Status;
            public ConfirmSimpleState Context;

            internal void ExecuteApproval(DALExecuteArgs o)
            {
                // A nonzero AllowProduce3 makes the whole approval a no-op, so a caller can preset
                // it to skip every step.
                if (AllowProduce3 != 0)
                {
                    return;
                }

                Context.Owner.Submit(o, Context.HeaderId, Context.ProfileId, new t_DTSmall(DateTime.Now));

                // Approve is skipped only when Status.Value is 4; Submit and the allow-produce
                // check still run.
                if (Status.Value != 4)
                {
                    Context.Owner.Approve(o, Context.HeaderId, Context.ProfileId, new t_DTSmall(DateTime.Now));
                }

                // The header is re-read by ProfileId after Submit and Approve, so the
                // allow-produce flag reflects the stored row rather than any earlier copy.
                using (DataTable dtt = (DataTable)Context.Owner.mSMInvoiceHeader.GetSMInvoiceHeaderFew(o, Context.ProfileId))
                {
                    // A null or blank IsAllowProduce counts as 0. TrimEnd with an empty array
                    // strips trailing whitespace, so "1  " gives 1 and AllowProduce is skipped.
                    // The field keeps the value read, so a second call returns at the top.
                    AllowProduce3 = Convert.ToInt32(dtt.Rows[0]["IsAllowProduce"] == DBNull.Value || dtt.Rows[0]["IsAllowProduce"].ToString().TrimEnd(new char[] { }) == "" ? "0" : dtt.Rows[0]["IsAllowProduce"].ToString().TrimEnd(new char[] { }));
                    if (AllowProduce3 == 0)
                    {
                        Context.Owner.AllowProduce(o, Context.HeaderId, Context.ProfileId, new t_DTSmall(DateTime.Now));
                    }
                }
            }
        }

        /// <summary>
        /// Supplies ids and owner to ApprovalSteps through its Context field.
        /// </summary>
        private sealed class ConfirmSimpleState
        {
            public t_BigID HeaderId;
            public t_BigID ProfileId;
            public BLLSMInvoiceHeader Owner;
        }

        private sealed class UnConfirmSimpleState
        {
            public t_BigID HeaderId;
            public t_BigID ProfileId;
            public BLLSMInvoiceHeader Owner;

            internal void ExecuteUndo(DALExecuteArgs o)
            {
                Owner.UnAllowProduce(o, HeaderId, ProfileId);
                Owner.UnApprove(o, HeaderId, ProfileId);
                Owner.UnSubmit(o, HeaderId, ProfileId);
            }
        }

        private sealed class OneKeyAllowProduceContext
        {
            public t_BigID HeaderId;
            public t_BigID ProfileId;
            public t_DTSmall SubmitDate;
            public BLLSMInvoiceHeader Owner;

            /// <summary>
            /// Uses the stored SubmitDate rather than the current time.
            /// </summary>
            internal void ExecuteSubmit(DALExecuteArgs o)
            {
                Owner.Submit(o, HeaderId, ProfileId, SubmitDate);
            }
        }

        private sealed class CancelOneKeyAllowProduceContext
        {
            public t_BigID HeaderId;
            public t_BigID ProfileId;
            public BLLSMInvoiceHeader Owner;

            internal void ExecuteCancel(DALExecuteArgs o)
            {
                Owner.UnAllowProduce(o, HeaderId, ProfileId);
                Owner.UnApprove(o, HeaderId, ProfileId);
                Owner.UnSubmit(o, HeaderId, ProfileId);
            }
        }
	}
}
