/*
 * Reverses the approval of an outbound stock slip, one step per call. Every call updates the
 * serial-code outbound status. Only the call whose CurrentIndex equals TotalCount unapproves the
 * header. That call then walks DetailTable, rolling back each invoice line's shipped quantity and
 * status and refreshing its invoice's completion. It applies the same rollback to any linked
 * finished-product invoice line. The Owner fills the fields before calling, and all reads and
 * writes go through the Owner's data objects with the shared args.
 */
using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceOutStockHeader : BLLObjectBase
    {
        private sealed class UnApproveStateMachine
        {
            public t_nDesc Description;
            public t_Status TargetStatus;
            /// <summary>
            /// Compared with TotalCount. For example, a call with index 3 and total 3 runs the
            /// header and detail rollback, while index 1 or 2 only updates serial-code status.
            /// </summary>
            public int CurrentIndex;
            public int TotalCount;
            public t_BigID HeaderId;
            public t_BigID RelatedId;
            /// <summary>
            /// Each row must supply InvoiceNo, InvoiceDetailID, InStockStatus, InStockedQty, SNQty,
            /// OutStockedQty and OutStockDetailTotalSNQty, because the loop converts these columns
            /// directly.
            /// </summary>
            public DataTable DetailTable;
            public BLLSMInvoiceOutStockHeader Owner;

            internal void ProcessUnApprove(DALExecuteArgs args)
            {
                // Runs on every call, before the index check, so each step updates serial-code
                // status even when no header work follows.
                this.Owner.mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_UpdateSNCodeOutStockStatus(args, this.Description, this.TargetStatus);
                if (this.CurrentIndex != this.TotalCount)
                {
                    return;
                }

                // The header is unapproved before any detail row is processed, with the current
                // login name recorded as the user.
                this.Owner.mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_UnApprove(args, this.HeaderId, new t_nUser(args.LoginName), this.RelatedId);

                foreach (DataRow dr in this.DetailTable.Rows)
                {
                    t_BigID invoiceNo = new t_BigID(dr["InvoiceNo"]);

                    t_BigID invoiceDetailID = new t_BigID(dr["InvoiceDetailID"]);
                    t_Status inStockStatus = new t_Status(dr["InStockStatus"]);
                    t_Qty inStockedQty = new t_Qty(dr["InStockedQty"]);
                    t_Status outStockStatus;
                    t_Qty outStockedQty;
                    int snQty = Convert.ToInt32(dr["SNQty"]);
                    int outStockedQty2 = Convert.ToInt32(dr["OutStockedQty"]);
                    int totalSNQty = Convert.ToInt32(dr["OutStockDetailTotalSNQty"]);

                    // A line cannot give back more labels than it shipped. For example,
                    // OutStockedQty 3 with 5 labels gives -2, and the method throws. Rows handled
                    // earlier in this loop have already been written through args.
                    if (outStockedQty2 - totalSNQty < 0)
                    {
                        throw new Exception("本次发货数与已发货数的和大于标签数，反审核失败！");
                    }

                    // When this slip's labels account for the line's whole shipped quantity,
                    // the line resets to status 0 with zero shipped. For example, with
                    // OutStockedQty 5 and this slip's labels 5, nothing remains shipped, so
                    // the line resets.
                    if (outStockedQty2 - totalSNQty == 0)
                    {
                        outStockStatus = new t_Status((byte)0);
                        outStockedQty = new t_Qty(0m);
                    }
                    else
                    {
                        // A partial rollback keeps status 1. For example, 8 shipped minus 5 labels
                        // leaves quantity 3.
                        outStockStatus = new t_Status((byte)1);
                        outStockedQty = new t_Qty((decimal)(outStockedQty2 - totalSNQty));
                    }

                    this.Owner.mSMInvoiceDetail.OutStock(args, this.HeaderId, invoiceDetailID, inStockStatus, inStockedQty, outStockStatus, outStockedQty);

                    t_Bool snRequired;
                    // The refresh reports through snRequired whether the invoice counts as
                    // complete, and AutoComplete uses that flag.
                    InvoiceCompletion.CompletionUpdater.RefreshInvoiceCompletion(args, invoiceNo, out snRequired);
                    this.Owner.mSMInvoiceHeader.AutoComplete(args, invoiceNo, snRequired);


                    // 更新
                    long finishProductInvoiceDetailID = 0;
                    long invoiceNo2 = 0;
                    decimal outStockedQty3 = 0;
                    // Looks up the extended detail to find a linked finished-product line. A
                    // DBNull or zero link leaves the id at 0, and the mirror step below is
                    // skipped.
                    using (DataTable invoice = (DataTable)this.Owner.mSMInvoiceDetailEX.GetSMInvoiceDetailEXFew(args, invoiceDetailID))
                    {
                        if (invoice.Rows.Count > 0)
                        {
                            DataRow rs = invoice.Rows[0];
                            if (rs["FinishProductInvoiceDetailID"] != System.DBNull.Value)
                            {
                                finishProductInvoiceDetailID = Convert.ToInt64(rs["FinishProductInvoiceDetailID"]);
                            }
                            if (finishProductInvoiceDetailID > 0)
                            {
                                DataTable dt = (DataTable)this.Owner.mSMInvoiceDetail.GetSMInvoiceDetailByInvoiceDetailIDFew(args, default(t_BigID), new t_BigID(finishProductInvoiceDetailID));
                                if (dt.Rows.Count > 0)
                                {
                                    if (dt.Rows[0]["OutStockedQty"] != System.DBNull.Value)
                                    {
                                        outStockedQty3 = Convert.ToDecimal(dt.Rows[0]["OutStockedQty"]);
                                    }
                                    else
                                    {
                                        outStockedQty3 = 0;
                                    }
                                    invoiceNo2 = Convert.ToInt64(dt.Rows[0]["InvoiceNo"]);
                                }
                            }
                        }
                    }
                    // Subtracts this line's labels from the linked line's shipped quantity. For
                    // example, 10 shipped minus 4 labels gives 6. The result is used only when the
                    // guard below passes.
                    outStockedQty3 = outStockedQty3 - totalSNQty;

                    if (finishProductInvoiceDetailID > 0 && invoiceNo2 > 0)
                    {
                        // The linked line receives this row's in-stock values and the status
                        // computed above, together with its own reduced quantity.
                        this.Owner.mSMInvoiceDetail.OutStock(args, this.HeaderId, new t_BigID(finishProductInvoiceDetailID), inStockStatus, inStockedQty, outStockStatus, new t_Qty(outStockedQty3));
                        t_Bool isComplete = new t_Bool(0);
                        DataTable dtInvoice = (DataTable)this.Owner.mSMInvoiceHeader.GetSMInvoiceHeaderFew(args, new t_BigID(invoiceNo2));
                        // The linked invoice counts as complete only when both its dispatch and
                        // in-stock statuses trim to "2". A missing header row or a DBNull status
                        // leaves it incomplete.
                        if (dtInvoice.Rows.Count > 0 &&
                                dtInvoice.Rows[0]["InvoiceDispatchStatus"] != System.DBNull.Value && dtInvoice.Rows[0]["InvoiceDispatchStatus"].ToString().Trim() == "2"
                                && dtInvoice.Rows[0]["InvoiceInStockStatus"] != System.DBNull.Value && dtInvoice.Rows[0]["InvoiceInStockStatus"].ToString().Trim() == "2"
                            )
                        {
                            isComplete = new t_Bool(1);
                        }

                        this.Owner.mSMInvoiceHeader.AutoComplete(args, new t_BigID(invoiceNo2), isComplete);

                    }
                }
            }
        }
    }
}
