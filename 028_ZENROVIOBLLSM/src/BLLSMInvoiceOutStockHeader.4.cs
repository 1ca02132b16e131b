/*
 * Rolls invoice out-stock bills back and forth against their sales invoice detail lines, using
 * three nested helpers that each run their whole job on one shared DALEArgs. DeleteArgs.Revoke
 * removes a bill and hands its planned quantities back, SubmitArgs.Submit adds the bill's
 * quantities to the actually-shipped totals, and BillDateContext.ApplyBillDates undoes a submit.
 * Each helper walks the detail rows it was given and, for every row, calls the invoice-detail
 * layer with the seven category quantities: frame, fan, glass, board, waist, fitting and other.
 * The header's serial-code status is then set to 0 after revoke, 2 after submit and 1 after
 * unsubmit.
 */
using System;
using System.Linq;
using System.Data;
using System.Resources;
using System.Data.SqlClient;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using DALEArgs = ZENROVIO.DALProfile.DALExecuteArgs;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 销售管理 - 出库开单
    /// </summary>
    public partial class BLLSMInvoiceOutStockHeader : BLLObjectBase
    {
        /// <summary>
        /// 撤销出库单：回滚出库计划并删除出库单
        /// </summary>
        private sealed partial class DeleteArgs
        {
            /// <summary>
            /// Expects DetailRows to hold one row per bill detail with the id and seven quantity
            /// columns; a DBNull in any of them makes Convert.ToInt32 throw, so nothing after that
            /// row runs.
            /// </summary>
            internal void Revoke(DALEArgs o)
            {
                foreach (DataRow row in DetailRows.Rows)
                {
                    long InvoiceDetailID = Convert.ToInt32(row["InvoiceDetailID"]);
                    long OutStockDetailID = Convert.ToInt32(row["OutStockDetailID"]);
                    int outStcokFrame = Convert.ToInt32(row["OutStcokFrame"]);
                    int outStcokFan = Convert.ToInt32(row["OutStcokFan"]);
                    int outStcokGlass = Convert.ToInt32(row["OutStcokGlass"]);
                    int outStcokBoard = Convert.ToInt32(row["OutStcokBoard"]);
                    int outStcokWaist = Convert.ToInt32(row["OutStcokWaist"]);
                    int outStcokFitting = Convert.ToInt32(row["OutStcokFitting"]);
                    int outStcokOther = Convert.ToInt32(row["OutStcokOther"]);

                    // Each row gives its seven planned quantities back to its invoice detail line
                    // before any of the bill's own records are removed.
                    Owner.mSMInvoiceDetail.UnOutStockPlan(o, new t_BigID(InvoiceDetailID), new t_ID(outStcokFrame), new t_ID(outStcokFan),
                        new t_ID(outStcokGlass), new t_ID(outStcokBoard), new t_ID(outStcokWaist), new t_ID(outStcokFitting), new t_ID(outStcokOther));
                }

                // The serial-code status is reset to 0 before the serial-number rows, then the
                // detail rows, then the header are deleted, so child records go before the header.
                Owner.mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_UpdateSNCodeOutStockStatus(o, HeaderId, new t_Status((byte)0));
                Owner.mSMInvoiceOutStockDetailSN.DALSMInvoiceOutStockDetailSN_DeleteByHeaderNo(o, HeaderId);
                Owner.mSMInvoiceOutStockDetail.DALSMInvoiceOutStockDetail_DeleteByHeaderNo(o, BillNo, HeaderId);
                Owner.mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_Delete(o, BillNo, HeaderId);
            }
        }

        /// <summary>
        /// 提交出库单：登记实际出库数量
        /// </summary>
        private sealed class SubmitArgs
        {
            /// <summary>
            /// Every field must be set by the caller before Submit runs; Owner supplies the
            /// data-access members that the calls go through.
            /// </summary>
            public t_BigID BillId;
            public t_nUser Operator;
            public t_BigID HeaderId;
            public DataTable DetailRows;
            public t_DTSmall PlanTime;
            public BLLSMInvoiceOutStockHeader Owner;

            /// <summary>
            /// Submits the header first, then records each detail row against its invoice line, and
            /// sets the header's serial-code status to 2 at the end.
            /// </summary>
            internal void Submit(DALEArgs o)
            {
                Owner.mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_Submit(o, BillId, Operator, HeaderId);

                foreach (DataRow row in DetailRows.Rows)
                {
                    long InvoiceDetailID = Convert.ToInt32(row["InvoiceDetailID"]);
                    long OutStockDetailID = Convert.ToInt32(row["OutStockDetailID"]);
                    int outStcokFrame = Convert.ToInt32(row["OutStcokFrame"]);
                    int outStcokFan = Convert.ToInt32(row["OutStcokFan"]);
                    int outStcokGlass = Convert.ToInt32(row["OutStcokGlass"]);
                    int outStcokBoard = Convert.ToInt32(row["OutStcokBoard"]);
                    int outStcokWaist = Convert.ToInt32(row["OutStcokWaist"]);
                    int outStcokFitting = Convert.ToInt32(row["OutStcokFitting"]);
                    int outStcokOther = Convert.ToInt32(row["OutStcokOther"]);

                    // A fact-quantity cell that is DBNull counts as 0, so a line with nothing
                    // shipped yet starts from zero instead of throwing.
                    int framFactQty = row["FramOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(row["FramOutStockFactQty"]);
                    int fanFactQty = row["FanOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(row["FanOutStockFactQty"]);
                    int glassFactQty = row["GlassOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(row["GlassOutStockFactQty"]);
                    int boardFactQty = row["BoardOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(row["BoardOutStockFactQty"]);
                    int waistFactQty = row["WaistOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(row["WaistOutStockFactQty"]);
                    int fittingFactQty = row["FittingOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(row["FittingOutStockFactQty"]);
                    int otherFactQty = row["OtherOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(row["OtherOutStockFactQty"]);
                    int outStockFactQty = row["OutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(row["OutStockFactQty"]);
                    // The new shipped total is the prior total plus this bill's seven quantities;
                    // for example, a prior 5 with frame 2 and fan 1 gives 8.
                    outStockFactQty += outStcokFrame + outStcokFan + outStcokGlass + outStcokBoard + outStcokWaist + outStcokFitting + outStcokOther;

                    t_BigID invoiceDetailId = new t_BigID(InvoiceDetailID);

                    // The invoice line's planned out-stock time is set from PlanTime before the
                    // fact quantities are written.
                    Owner.mSMInvoiceDetail.UpdateOutStockPlanTimeByOutStockBillSubmit(o, invoiceDetailId, PlanTime);
                    // Each category is passed as its prior fact plus this bill's quantity, so a
                    // frame fact of 3 plus 2 on this bill is stored as 5, stamped with the current
                    // local time.
                    Owner.mSMInvoiceDetail.OutStockFact(o, BillId, invoiceDetailId,
                        new t_Qty((decimal)outStockFactQty),
                        new t_Qty((decimal)(outStcokFrame + framFactQty)),
                        new t_Qty((decimal)(outStcokFan + fanFactQty)),
                        new t_Qty((decimal)(outStcokGlass + glassFactQty)),
                        new t_Qty((decimal)(outStcokBoard + boardFactQty)),
                        new t_Qty((decimal)(outStcokWaist + waistFactQty)),
                        new t_Qty((decimal)(outStcokFitting + fittingFactQty)),
                        new t_Qty((decimal)(outStcokOther + otherFactQty)),
                        new t_DTSmall(DateTime.Now));
                }

                Owner.mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_UpdateSNCodeOutStockStatus(o, HeaderId, new t_Status((byte)2));
            }
        }

        /// <summary>
        /// 取消提交出库单：按开单日期还原出库计划时间并回滚实际出库数量
        /// </summary>
        private sealed partial class BillDateContext
        {
            public t_BigID BillId;
            public t_nUser Operator;
            public t_BigID HeaderId;
            public DataTable DetailRows;
            /// <summary>
            /// LookupRows supplies a BillDate per InvoiceDetailID and is used to restore the plan
            /// time of each invoice line.
            /// </summary>
            public DataTable LookupRows;
            public BLLSMInvoiceOutStockHeader Owner;

            /// <summary>
            /// Reverses a submit: unsubmits the header, then for each row restores the plan time
            /// and removes this bill's quantities from the line's facts, and sets the serial-code
            /// status to 1 at the end.
            /// </summary>
            internal void ApplyBillDates(DALEArgs o)
            {
                UnsubmitHeader(Owner.mSMInvoiceOutStockHeader, o, BillId, Operator, HeaderId);

                foreach (DataRow row in DetailRows.Rows)
                {
                    long InvoiceDetailID = ToInt(row["InvoiceDetailID"]);
                    long OutStockDetailID = ToInt(row["OutStockDetailID"]);
                    int outStcokFrame = ToInt(row["OutStcokFrame"]);
                    int outStcokFan = ToInt(row["OutStcokFan"]);
                    int outStcokGlass = ToInt(row["OutStcokGlass"]);
                    int outStcokBoard = ToInt(row["OutStcokBoard"]);
                    int outStcokWaist = ToInt(row["OutStcokWaist"]);
                    int outStcokFitting = ToInt(row["OutStcokFitting"]);
                    int outStcokOther = ToInt(row["OutStcokOther"]);

                    t_BigID invoiceDetailId = new t_BigID(InvoiceDetailID);

                    // The filter is built from the numeric id, so only rows whose InvoiceDetailID
                    // equals it match; when several match, the first one's BillDate is used.
                    DataRow[] billRows = LookupRows.Select("InvoiceDetailID=" + InvoiceDetailID);
                    // With no matching lookup row, billDate keeps its default value and that
                    // default is what goes into the plan-time update.
                    t_DTSmall billDate = default(t_DTSmall);
                    if (billRows.Length != 0)
                    {
                        billDate.SetValueWithObject(billRows[0]["BillDate"]);
                    }

                    UpdatePlanTimeOnUnsubmit(Owner.mSMInvoiceDetail, o, invoiceDetailId, billDate);
                    // The same seven quantities that submit added are passed here to be taken back
                    // off the invoice line's facts.
                    UndoOutStockFact(Owner.mSMInvoiceDetail, o, invoiceDetailId, new t_ID(outStcokFrame), new t_ID(outStcokFan),
                        new t_ID(outStcokGlass), new t_ID(outStcokBoard), new t_ID(outStcokWaist), new t_ID(outStcokFitting), new t_ID(outStcokOther));
                }

                UpdateSnStatus(Owner.mSMInvoiceOutStockHeader, o, HeaderId, new t_Status((byte)1));
            }
        }
    }
}
