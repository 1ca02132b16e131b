/*
 * Two nested helpers carry the state for out-stocking an invoice detail and run it through the
 * data-access objects held by their owning BLLSMInvoiceDetail. OutStockState records an out-stock
 * on the detail and triggers the bill's auto-complete. When a second plan and a header are given,
 * it also records a second out-stock and marks the header complete once both its dispatch and
 * in-stock statuses read "2". OutStockResult trims each category's plan quantity to what is still
 * open and posts the plan. It then re-reads the stored plan figures to derive fact quantities net
 * of deductions, posts those, and finally posts the stored fact total as the out-stock. Each step
 * reads back what the previous one wrote, so the call order matters.
 */
using System;
using System.Data;
using PUB = CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 详单
    /// </summary>
    public partial class BLLSMInvoiceDetail : BLLCommon.BLLObjectBase, IBLLSM.IBLLSMInvoiceDetail
    {
        /// <summary>
        /// Holds the ids, statuses and quantities for one out-stock run; RunOutStockFlow reads
        /// these fields directly, so Owner and the ids must be set first, and Owner supplies the
        /// data-access objects.
        /// </summary>
        private sealed class OutStockState
        {
            public PUB.t_BigID DetailId;
            public PUB.t_BigID PlanId;
            public PUB.t_Status DetailStatus;
            public PUB.t_Qty DetailQty;
            public PUB.t_Status PlanStatus;
            public PUB.t_Qty PlanQty;
            public PUB.t_BigID AutoCompleteId;
            /// <summary>
            /// Raw id of an optional second plan; zero or less ends the flow after the bill
            /// auto-complete, skipping the second out-stock and the header update.
            /// </summary>
            public long PlanIdValue;
            public long HeaderId;
            /// <summary>
            /// Quantity posted with the second plan, wrapped in a t_Qty only when PlanIdValue and
            /// HeaderId are both positive.
            /// </summary>
            public decimal PlanQtyValue;
            /// <summary>
            /// Used only by the final header AutoComplete call; every other call in the flow uses
            /// the eArgs passed to RunOutStockFlow, and the two can differ.
            /// </summary>
            public DALProfile.DALExecuteArgs ExecuteArgs;
            public BLLSMInvoiceDetail Owner;

            internal void RunOutStockFlow(DALProfile.DALExecuteArgs eArgs)
            {
                IDALSM.IDALSMInvoiceDetail detail = (IDALSM.IDALSMInvoiceDetail)Owner.mSMInvoiceDetail;
                detail.OutStock(eArgs, DetailId, PlanId, DetailStatus, DetailQty, PlanStatus, PlanQty);

                // Runs before the second-plan check, so the bill auto-complete happens even when
                // the flow stops early.
                Owner.BillAutoComplete(eArgs, AutoCompleteId);

                if (PlanIdValue <= 0 || HeaderId <= 0)
                    return;

                // Same detail, statuses and detail quantity as the first call; only the plan id
                // and plan quantity differ.
                detail.OutStock(eArgs, DetailId, new PUB.t_BigID(PlanIdValue), DetailStatus, DetailQty, PlanStatus, new PUB.t_Qty(PlanQtyValue));

                // Boxed 0 or 1 handed to the t_Bool constructor; stays 0 when the header row is
                // missing or either status is null or not "2".
                object complete = 0;
                IDALSM.IDALSMInvoiceHeader header = (IDALSM.IDALSMInvoiceHeader)Owner.mSMInvoiceHeader;
                DataTable headerTable = header.GetSMInvoiceHeaderFew(eArgs, new PUB.t_BigID(HeaderId));
                // Both statuses are compared as trimmed text, so a stored " 2" also counts, and a
                // null column short-circuits before ToString is reached.
                if (headerTable.Rows.Count > 0
                    && headerTable.Rows[0]["InvoiceDispatchStatus"] != DBNull.Value
                    && headerTable.Rows[0]["InvoiceDispatchStatus"].ToString().Trim() == "2"
                    && headerTable.Rows[0]["InvoiceInStockStatus"] != DBNull.Value
                    && headerTable.Rows[0]["InvoiceInStockStatus"].ToString().Trim() == "2")
                {
                    complete = 1;
                }

                header.AutoComplete(ExecuteArgs, new PUB.t_BigID(HeaderId), new PUB.t_Bool(complete));
            }
        }

        /// <summary>
        /// Requested quantities per category plus the bill id; ProcessPlanQuantities rewrites these
        /// in place, so after a run they hold fact quantities rather than the requested ones.
        /// </summary>
        private sealed class OutStockPlanParams
        {
            public PUB.t_Qty FramPlanQty;
            public PUB.t_Qty TotalPlanQty;
            public PUB.t_Qty FanPlanQty;
            public PUB.t_Qty GlassPlanQty;
            public PUB.t_Qty WaistPlanQty;
            public PUB.t_Qty BoardPlanQty;
            public PUB.t_Qty FittingPlanQty;
            public PUB.t_Qty OtherPlanQty;
            public PUB.t_BigID BillId;
            public BLLSMInvoiceDetail Owner;
        }

        /// <summary>
        /// Per category, Total is the overall quantity, OutPlan what is already planned, and
        /// Deduction what is subtracted from the stored plan to get the fact quantity.
        /// </summary>
        private sealed class OutStockResult
        {
            public decimal FramTotal;
            public decimal FramOutPlan;
            public decimal FanTotal;
            public decimal FanOutPlan;
            public decimal GlassTotal;
            public decimal GlassOutPlan;
            public decimal WaistTotal;
            public decimal WaistOutPlan;
            public decimal BoardTotal;
            public decimal BoardOutPlan;
            public decimal FittingTotal;
            public decimal FittingOutPlan;
            public decimal OtherTotal;
            public decimal OtherOutPlan;
            public decimal OutPlanTotal;
            public decimal FramDeduction;
            public decimal FanDeduction;
            public decimal GlassDeduction;
            public decimal BoardDeduction;
            public decimal WaistDeduction;
            public decimal FittingDeduction;
            /// <summary>
            /// Serves as the deduction for the Other category; it is an int, widened to decimal in
            /// the subtraction.
            /// </summary>
            public int OtherCount;
            public decimal OutStockDeduction;
            public OutStockPlanParams PlanState;

            /// <summary>
            /// Needs PlanState and its Owner set; the three posting calls go through the owner with
            /// a default first id and target the detail identified by BillId.
            /// </summary>
            internal void ProcessPlanQuantities(DALProfile.DALExecuteArgs eArgs)
            {
                // Clamps each category to its remaining room and keeps TotalPlanQty consistent by
                // removing the same excess from it.
                LimitPlanQty(ref PlanState.FramPlanQty, FramTotal - FramOutPlan);
                LimitPlanQty(ref PlanState.FanPlanQty, FanTotal - FanOutPlan);
                LimitPlanQty(ref PlanState.GlassPlanQty, GlassTotal - GlassOutPlan);
                LimitPlanQty(ref PlanState.WaistPlanQty, WaistTotal - WaistOutPlan);
                LimitPlanQty(ref PlanState.BoardPlanQty, BoardTotal - BoardOutPlan);
                LimitPlanQty(ref PlanState.FittingPlanQty, FittingTotal - FittingOutPlan);
                LimitPlanQty(ref PlanState.OtherPlanQty, OtherTotal - OtherOutPlan);

                // Posts the clamped plan, stamped with the current local time.
                PlanState.Owner.OutStockPlan(eArgs, default(PUB.t_BigID), PlanState.BillId, PlanState.TotalPlanQty, PlanState.FramPlanQty, PlanState.FanPlanQty, PlanState.GlassPlanQty, PlanState.BoardPlanQty, PlanState.WaistPlanQty, PlanState.FittingPlanQty, PlanState.OtherPlanQty, new PUB.t_DTSmall(DateTime.Now));

                IDALSM.IDALSMInvoiceDetail detail = (IDALSM.IDALSMInvoiceDetail)PlanState.Owner.mSMInvoiceDetail;

                // Re-reads the row so fact quantities start from the stored plan totals after
                // OutStockPlan; with no row, PlanState keeps the clamped plan values.
                using (DataTable detailTable = detail.GetSMInvoiceDetailByInvoiceDetailIDFew(eArgs, default(PUB.t_BigID), PlanState.BillId))
                {
                    if (detailTable.Rows.Count > 0)
                    {
                        DataRow row = detailTable.Rows[0];
                        FramOutPlan = ReadQty(row, "FramOutStockPlanQty");
                        FanOutPlan = ReadQty(row, "FanOutStockPlanQty");
                        GlassOutPlan = ReadQty(row, "GlassOutStockPlanQty");
                        BoardOutPlan = ReadQty(row, "BoardOutStockPlanQty");
                        WaistOutPlan = ReadQty(row, "WaistOutStockPlanQty");
                        FittingOutPlan = ReadQty(row, "FittingOutStockPlanQty");
                        OtherOutPlan = ReadQty(row, "OtherOutStockPlanQty");
                        OutPlanTotal = ReadQty(row, "OutStockPlanQty");

                        // Example: stored FramOutStockPlanQty 8 and FramDeduction 3 give a Fram
                        // fact quantity of 5.
                        PlanState.FramPlanQty.Value = FramOutPlan - FramDeduction;
                        PlanState.FanPlanQty.Value = FanOutPlan - FanDeduction;
                        PlanState.GlassPlanQty.Value = GlassOutPlan - GlassDeduction;
                        PlanState.BoardPlanQty.Value = BoardOutPlan - BoardDeduction;
                        PlanState.WaistPlanQty.Value = WaistOutPlan - WaistDeduction;
                        PlanState.FittingPlanQty.Value = FittingOutPlan - FittingDeduction;
                        PlanState.OtherPlanQty.Value = OtherOutPlan - OtherCount;
                        PlanState.TotalPlanQty.Value = OutPlanTotal - OutStockDeduction;
                    }
                }

                // Posts the derived fact quantities, stamped with the current local time.
                PlanState.Owner.OutStockFact(eArgs, default(PUB.t_BigID), PlanState.BillId, PlanState.TotalPlanQty, PlanState.FramPlanQty, PlanState.FanPlanQty, PlanState.GlassPlanQty, PlanState.BoardPlanQty, PlanState.WaistPlanQty, PlanState.FittingPlanQty, PlanState.OtherPlanQty, new PUB.t_DTSmall(DateTime.Now));

                // Third read: the stored OutStockFactQty, not the values just passed, becomes the
                // out-stock quantity, and nothing is posted when the row is missing.
                using (DataTable factTable = detail.GetSMInvoiceDetailByInvoiceDetailIDFew(eArgs, default(PUB.t_BigID), PlanState.BillId))
                {
                    if (factTable.Rows.Count > 0)
                    {
                        PUB.t_Qty factQty = new PUB.t_Qty(factTable.Rows[0]["OutStockFactQty"]);
                        PlanState.Owner.OutStock(eArgs, default(PUB.t_BigID), PlanState.BillId, new PUB.t_Bool((byte)0), new PUB.t_Bool((byte)0), new PUB.t_Bool((byte)0), factQty);
                    }
                }
            }

            /// <summary>
            /// Example: plan 10, available 6 and total 30 leave plan 6 and total 26; a plan at or
            /// under available is left unchanged.
            /// </summary>
            private void LimitPlanQty(ref PUB.t_Qty planQty, decimal available)
            {
                if (planQty.Value > available)
                {
                    PlanState.TotalPlanQty.Value = PlanState.TotalPlanQty.Value - (planQty.Value - available);
                    planQty.Value = available;
                }
            }

            private static decimal ReadQty(DataRow row, string column)
            {
                // DBNull counts as 0. Convert.ToDecimal keeps any fractional part.
                return row[column] == DBNull.Value ? 0 : Convert.ToDecimal(row[column]);
            }
        }
    }
}
