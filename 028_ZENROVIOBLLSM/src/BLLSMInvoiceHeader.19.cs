/*
 * Bundles the arguments for several multi-step invoice operations into nested context objects,
 * each run through an Execute method that passes the same DALExecuteArgs to every step. Inserting
 * creates the header through Owner.Insert, then one detail row under the new header id, then the
 * detail's extended parameters. Updating runs those pieces in reverse: extended parameters first,
 * then the detail, then the header. Deleting removes the listed details, then the invoice's
 * serial-number codes, then the header. The approval runner submits, approves and allows
 * production of an invoice, guarded by a status flag it both reads and rewrites.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Resources;

using ZENROVIO.BLLCommon;

using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

using ZENROVIO.DALProfile;

using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLPT;
using ZENROVIO.IBLLSL;
using ZENROVIO.IBLLSN;

using ZENROVIO.IDALSM;

using ZENROVIO.BLLSM;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceHeader : BLLObjectBase, IBLLSMInvoiceHeader
    {
        private sealed partial class DescriptionContext
        {
            /// <summary>
            /// Details are unapproved before the header, and the bill's version is rolled back last
            /// using the description and note carried on this context.
            /// </summary>
            internal void Execute(DALExecuteArgs args)
            {
                Owner.mSMInvoiceDetail.UnApprove4CM(args, InvoiceId);
                Owner.mSMInvoiceHeader.UnApprove4CM(args, InvoiceId);
                Owner.mBDBill.Bill_UnVersion4CM(args, BillDescription, InvoiceId, BillNote);
            }
        }

        /// <summary>
        /// Callers fill the input fields, run Execute, then read NewHeaderId, DetailId, DetailNo,
        /// ListPrice, Amount and TaxAmount. Those fields are written by the out arguments of the
        /// inserts. RemainingQuantity, Reference and LinkId are passed by ref and may also be
        /// changed.
        /// </summary>
        private sealed class InsertInvoiceContext
        {
            /// <summary>
            /// Written by Owner.Insert and then passed as the parent id of the detail insert, so
            /// the detail can only be inserted after the header.
            /// </summary>
            public t_BigID NewHeaderId;
            public t_nDesc HeaderNote;
            public t_DTSmall HeaderDate;
            public t_BigID BillId;
            public t_nDesc Remarks;
            public t_nText Memo;
            /// <summary>
            /// Kept apart from the args parameter of Execute; only its LoginName is used, as the
            /// user name on the detail row.
            /// </summary>
            public DALExecuteArgs ExecuteArgs;
            public t_BigID DetailId;
            public t_BigID DetailNo;
            public t_BigID ProductId;
            public t_BigID StockId;
            public t_Qty Quantity;
            public t_Price UnitPrice;
            public t_Qty RemainingQuantity;
            public t_Price ListPrice;
            public t_Amount Amount;
            public t_Amount TaxAmount;
            public t_nDesc Note1;
            public t_nDesc Note2;
            public t_nDesc Note3;
            public t_nDesc Reference;
            public t_Table TargetTable;
            public t_BigID LinkId;
            public t_BigID HeaderRefId;
            public t_BigID SeqId;
            public t_BigID BatchId;
            public t_nDesc ExtraNote1;
            public t_nDesc ExtraNote2;
            public t_nDesc ExtraNote3;
            public BLLSMInvoiceHeader Owner;

            /// <summary>
            /// Header first, because the detail insert needs the header id it produces; the
            /// extended parameters come last, because they need the detail id.
            /// </summary>
            internal void Execute(DALExecuteArgs args)
            {
                t_nDesc detailDescription;
                t_ID detailIdValue;

                Owner.Insert(args,
                    default(t_BigID),
                    out NewHeaderId,
                    ref HeaderNote,
                    new t_Status((byte)0),
                    HeaderDate,
                    new t_Status((byte)1),
                    BillId,
                    default(t_BigID),
                    default(t_nUser),
                    default(t_BigID),
                    default(t_DTSmall),
                    default(t_BigDesc),
                    Remarks,
                    default(t_BigID),
                    default(t_nDesc),
                    default(t_nDesc),
                    default(t_nDesc),
                    default(t_DTSmall),
                    Memo,
                    default(t_nDesc),
                    default(t_Status),
                    default(t_nDesc),
                    default(t_BigID),
                    default(t_nDesc),
                    default(t_Status),
                    default(t_BigID),
                    default(t_BigID));

                // Passed by ref into the detail insert; whatever value comes back is not read
                // afterwards.
                detailIdValue = new t_ID(0);

                // ListPrice, Amount and TaxAmount come back as outputs onto this context. The
                // description output lands in a local and is discarded. The two t_Float(100m)
                // arguments are fixed values, not taken from the caller.
                Owner.mIBLLSMInvoiceDetail.Insert(args,
                    default(t_BigID),
                    new t_nUser(ExecuteArgs.LoginName),
                    NewHeaderId,
                    out DetailId,
                    out DetailNo,
                    ProductId,
                    StockId,
                    Quantity,
                    UnitPrice,
                    ref RemainingQuantity,
                    default(t_Price),
                    new t_Float(100m),
                    out ListPrice,
                    out Amount,
                    out TaxAmount,
                    new t_BigDesc(""),
                    default(t_BigDesc),
                    Note1,
                    Note2,
                    Note3,
                    default(t_Bool),
                    default(t_Bool),
                    default(t_Amount),
                    new t_Float(100m),
                    default(t_Qty),
                    default(t_Desc),
                    default(t_Price),
                    default(t_Price),
                    ref Reference,
                    default(t_nDesc),
                    default(t_Status),
                    default(t_BigID),
                    default(t_nDesc),
                    default(t_Price),
                    new t_Bool((byte)1),
                    out detailDescription,
                    default(t_BigID),
                    default(t_Status),
                    default(t_BigID),
                    TargetTable,
                    default(t_Object),
                    ref detailIdValue,
                    ref LinkId,
                    default(t_BigID),
                    default(t_BigID));

                // DetailId here is the value just returned by the detail insert, so this call must
                // stay after it.
                Owner.mSMInvoiceDetailEX.UpdateCMParmsID(args, DetailId, HeaderRefId, SeqId, BatchId, ExtraNote1, ExtraNote2, ExtraNote3);
            }
        }

        /// <summary>
        /// Unlike the insert, the detail id is already known, so the extended parameters are
        /// written before the detail and header updates.
        /// </summary>
        private sealed class UpdateInvoiceContext
        {
            public t_BigID DetailId;
            public t_BigID ParentId;
            public t_BigID RefId;
            public t_BigID SourceId;
            public t_nDesc Note1;
            public t_nDesc Note2;
            public t_nDesc Note3;
            public t_BigID HeaderId;
            public t_BigID ItemId;
            public t_BigID LocationId;
            public t_BigID LotId;
            public t_Qty Quantity;
            public t_Price UnitPrice;
            public t_Qty RemainingQuantity;
            public t_Price ListPrice;
            public t_Amount Amount;
            public t_Amount TaxAmount;
            public t_nDesc Reference1;
            public t_nDesc Reference2;
            public t_nDesc Reference3;
            public t_Qty ResultQuantity;
            public t_Table TargetTable;
            public t_BigID VersionId;
            public t_nDesc HeaderNote;
            public t_DTSmall HeaderDate;
            public t_BigID ApproverId;
            public t_nDesc ApprovalNote;
            public t_nText Memo;
            public BLLSMInvoiceHeader Owner;

            /// <summary>
            /// Order is extended parameters, then detail, then header; every call uses the same
            /// args.
            /// </summary>
            internal void Execute(DALExecuteArgs args)
            {
                Owner.mSMInvoiceDetailEX.UpdateCMParmsID(args, DetailId, ParentId, RefId, SourceId, Note1, Note2, Note3);

                // ItemId, RemainingQuantity, ListPrice, Amount and VersionId are passed by ref,
                // and TaxAmount and ResultQuantity are outputs, so all of them may hold new values
                // after Execute. The user name comes from args.LoginName, not from a separate
                // field.
                Owner.mIBLLSMInvoiceDetail.Update(args,
                    default(t_BigID),
                    new t_nUser(args.LoginName),
                    HeaderId,
                    DetailId,
                    ref ItemId,
                    LocationId,
                    LotId,
                    Quantity,
                    UnitPrice,
                    ref RemainingQuantity,
                    default(t_Price),
                    new t_Float(100m),
                    ref ListPrice,
                    ref Amount,
                    out TaxAmount,
                    new t_BigDesc(""),
                    default(t_BigDesc),
                    Reference1,
                    Reference2,
                    Reference3,
                    default(t_Bool),
                    default(t_Bool),
                    default(t_Amount),
                    out ResultQuantity,
                    new t_Float(100m),
                    default(t_Bool),
                    default(t_Qty),
                    default(t_Desc),
                    default(t_Price),
                    default(t_Price),
                    default(t_nDesc),
                    default(t_nDesc),
                    default(t_Status),
                    default(t_Price),
                    new t_Bool((byte)1),
                    default(t_Status),
                    default(t_Status),
                    default(t_BigID),
                    TargetTable,
                    default(t_Object),
                    default(t_ID),
                    ref VersionId);

                // The header is updated after its detail, with an empty user string and the
                // approval note and memo from this context.
                Owner.Update(args,
                    default(t_BigID),
                    HeaderId,
                    HeaderNote,
                    default(t_Status),
                    HeaderDate,
                    new t_Status((byte)1),
                    ApproverId,
                    default(t_BigID),
                    new t_nUser(""),
                    default(t_BigID),
                    default(t_DTSmall),
                    new t_BigDesc(""),
                    ApprovalNote,
                    default(t_BigID),
                    default(t_nDesc),
                    default(t_nDesc),
                    default(t_nDesc),
                    default(t_DTSmall),
                    Memo,
                    default(t_nDesc),
                    default(t_Status),
                    default(t_nDesc),
                    default(t_Status));
            }
        }

        /// <summary>
        /// Execute consumes DetailRows and disposes it, so the table should not be reused
        /// afterwards.
        /// </summary>
        private sealed class DeleteInvoiceContext
        {
            public DataTable DetailRows;
            public t_BigID InvoiceId;
            public BLLSMInvoiceHeader Owner;

            /// <summary>
            /// Order is each detail, then the serial-number codes for the invoice, then the header
            /// row itself.
            /// </summary>
            internal void Execute(DALExecuteArgs args)
            {
                t_BigID fInvoiceDetailID;

                DataTable dt = DetailRows;
                try
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Every row must carry an InvoiceDetailID column; its value is wrapped as
                        // the id to delete.
                        fInvoiceDetailID = new t_BigID(dr["InvoiceDetailID"]);

                        Owner.mIBLLSMInvoiceDetail.Delete(args, default(t_BigID), fInvoiceDetailID, new t_Bool((byte)0));
                    }
                }
                finally
                {
                    // Disposal sits in finally so the table is released even when a detail delete
                    // throws. The null check keeps the finally block itself from throwing.
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }

                ((IBLLInvoiceSN)BLLHelper.RaiseGetBLLObjectEvent((int)BLLObjectEventType.InvoiceSN)).DeleteSNCodeByInvoiceNo(args, InvoiceId);

                // Runs only after the detail loop and the serial-number cleanup have finished
                // without an exception.
                Owner.mSMInvoiceHeader.Delete(args, default(t_BigID), InvoiceId);
            }
        }

        /// <summary>
        /// Reads and writes the session context it shares with its caller. StatusFlag acts as both
        /// gate and result.
        /// </summary>
        private sealed class ApprovalRunner
        {
            /// <summary>
            /// A nonzero value on entry skips the whole run. On exit it holds the IsAllowProduce
            /// value of the first detail row, parsed as an integer.
            /// </summary>
            public int StatusFlag;
            public CalSessionContext Context;

            internal void Execute(DALExecuteArgs args)
            {
                // Already nonzero, so nothing is submitted or approved again.
                if (StatusFlag != 0)
                {
                    return;
                }

                // Submit always runs, but Approve is skipped when the context status equals 4.
                // Both calls use the current local time.
                Context.Owner.Submit(args, Context.HeaderId, Context.ProfileId, new t_DTSmall(DateTime.Now));

                if (Context.Status.Value != 4)
                {
                    Context.Owner.Approve(args, Context.HeaderId, Context.ProfileId, new t_DTSmall(DateTime.Now));
                }

                // Replaces Context.Rows, so the caller sees the freshly loaded details after
                // Execute.
                Context.Rows = Context.Owner.mSMInvoiceDetail.GetSMInvoiceHeaderDetailFew(args, Context.HeaderId, Context.ParentId);

                // Only the first row is read, so the query must return at least one row or the
                // indexer throws.
                object allowProduce = Context.Rows.Rows[0]["IsAllowProduce"];
                // DBNull or a blank value becomes "0" and then 0; " 1 " trims to "1" and gives 1.
                // Text that is not an integer makes Convert.ToInt32 throw.
                StatusFlag = Convert.ToInt32(allowProduce == DBNull.Value || allowProduce.ToString().TrimEnd() == ""
                    ? "0"
                    : allowProduce.ToString().TrimEnd());

                // AllowProduce runs only when the flag read from the row is 0, and StatusFlag
                // stays 0 afterwards.
                if (StatusFlag == 0)
                {
                    Context.Owner.AllowProduce(args, Context.HeaderId, Context.ProfileId, new t_DTSmall(DateTime.Now));
                }
            }
        }
    }
}
