/*
 * Records and reverses shipments on one invoice detail line. OutStockFact and UnOutStock_Inner
 * follow one pattern: run the bill-modified and bill-closed checks, load the detail row by id, and
 * fail if it is absent. They then check the caller's customer permission against the row's
 * CustomerNCodeID, call the data layer, and finish with BillAutoComplete for the invoice id read
 * from the row's InvoiceNo. OutStockFact adds this call's component quantities to the stored
 * cumulative ones and writes the new totals. The plan and fact undo methods skip those checks and
 * pass their seven normalised quantities straight on.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceDetail 
    {
        #region 出库

        /// <summary>
        /// Adds one shipment to the line's running totals. Seven component quantities arrive as
        /// increments, where null counts as zero and negatives are allowed. Each increment is added
        /// to its own stored cumulative column. The grand total is the stored OutStockFactQty plus
        /// the sum of the increments. OutStockPlanTime is passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OutStockFact(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID, t_Qty CurrentOutStockFactQty, t_Qty CurrentFramOutStockFactQty, t_Qty CurrentFanOutStockFactQty, t_Qty CurrentGlassOutStockFactQty, t_Qty CurrentBoardOutStockFactQty, t_Qty CurrentWaistOutStockFactQty, t_Qty CurrentFittingOutStockFactQty, t_Qty CurrentOtherOutStockFactQty, t_DTSmall OutStockPlanTime)
        {

            // Both checks run before the row is read, so a rejected bill never reaches the query
            // or the permission check.
            VerifyBillNotModified(mIBLLSMModifyBillHeader, args, InvoiceDetailID);
            VerifyBillIsClosed(args, InvoiceDetailID);

            t_BigID InvoiceID = new t_BigID();
            DataTable dtSMInvoiceDetail = (DataTable)QueryInvoiceDetailsByIds(mSMInvoiceDetail, args, SessionID, InvoiceDetailID);
            try
            {
                // An id that matches no row stops here; only row 0 is used afterwards.
                if (dtSMInvoiceDetail.Rows.Count <= 0) { throw new Exception("找不到该明细行！"); }

                VerifyCustomerPermission(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(dtSMInvoiceDetail.Rows[0]["CustomerNCodeID"]), new t_Status((byte)4));

                // Captured now for BillAutoComplete at the end; a DBNull in InvoiceNo would make
                // Convert.ToInt64 throw.
                InvoiceID.Value = Convert.ToInt64(dtSMInvoiceDetail.Rows[0]["InvoiceNo"]);

                DataRow drInvoiceDetail = dtSMInvoiceDetail.Rows[0];
                // Reads a stored cumulative column. DBNull, or text that is empty after trimming
                // trailing spaces, gives 0; other text goes through Convert.ToDecimal, which
                // throws on non-numeric content.
                decimal ReadQty(string ColumnName)
                {
                    if (drInvoiceDetail[ColumnName] == DBNull.Value) { return decimal.Zero; }
                    string QtyText = drInvoiceDetail[ColumnName].ToString().TrimEnd();
                    return Convert.ToDecimal(QtyText == "" ? "0" : QtyText);
                }

                // A null increment counts as zero, so a caller may fill in only the components it
                // ships.
                decimal CurrentFramQty = CurrentFramOutStockFactQty.Value == null ? decimal.Zero : Convert.ToDecimal(CurrentFramOutStockFactQty.Value);
                decimal CurrentFanQty = CurrentFanOutStockFactQty.Value == null ? decimal.Zero : Convert.ToDecimal(CurrentFanOutStockFactQty.Value);
                decimal CurrentGlassQty = CurrentGlassOutStockFactQty.Value == null ? decimal.Zero : Convert.ToDecimal(CurrentGlassOutStockFactQty.Value);
                decimal CurrentBoardQty = CurrentBoardOutStockFactQty.Value == null ? decimal.Zero : Convert.ToDecimal(CurrentBoardOutStockFactQty.Value);
                decimal CurrentWaistQty = CurrentWaistOutStockFactQty.Value == null ? decimal.Zero : Convert.ToDecimal(CurrentWaistOutStockFactQty.Value);
                decimal CurrentFittingQty = CurrentFittingOutStockFactQty.Value == null ? decimal.Zero : Convert.ToDecimal(CurrentFittingOutStockFactQty.Value);
                decimal CurrentOtherQty = CurrentOtherOutStockFactQty.Value == null ? decimal.Zero : Convert.ToDecimal(CurrentOtherOutStockFactQty.Value);

                // Example: frame 2 and fan 3 with the other five null give 5.
                decimal CurrentTotalOutStockFactQty0 = CurrentFramQty + CurrentFanQty + CurrentGlassQty + CurrentBoardQty + CurrentWaistQty + CurrentFittingQty + CurrentOtherQty;

                decimal TotalOutStockFactQty0 = ReadQty("OutStockFactQty");
                decimal TotalSNQty0 = ReadQty("SNQty");
                // Only the grand total is capped, by SNQty. With stored OutStockFactQty 10 and
                // SNQty 14, an increment of 5 gives 15 and is rejected, while 4 gives exactly 14
                // and passes. The component totals get no upper cap in this method.
                if (CurrentTotalOutStockFactQty0 + TotalOutStockFactQty0 > TotalSNQty0) { throw new Exception("本次输入的实际发货数与累计实际发货数的和大于标签数，发货失败！"); }

                t_Qty NewOutStockFactQty = new t_Qty();
                t_Qty NewFramOutStockFactQty = new t_Qty();
                t_Qty NewFanOutStockFactQty = new t_Qty();
                t_Qty NewGlassOutStockFactQty = new t_Qty();
                t_Qty NewBoardOutStockFactQty = new t_Qty();
                t_Qty NewWaistOutStockFactQty = new t_Qty();
                t_Qty NewFittingOutStockFactQty = new t_Qty();
                t_Qty NewOtherOutStockFactQty = new t_Qty();

                // Negative increments act as corrections: stored 10 with an increment of -3 writes
                // 7, but -11 would give -1 and is rejected.
                if (CurrentTotalOutStockFactQty0 + TotalOutStockFactQty0 < 0) { throw new Exception("本次输入的实际发货数与累计实际发货数的和小于0，发货失败！"); }
                NewOutStockFactQty.Value = CurrentTotalOutStockFactQty0 + TotalOutStockFactQty0;

                // Each component gets its own floor check against its own stored column. One
                // component therefore can't go below zero even when the grand total stays
                // positive.
                decimal TotalFramOutStockFactQty0 = ReadQty("FramOutStockFactQty");
                if (TotalFramOutStockFactQty0 + CurrentFramQty < 0) { throw new Exception("本次输入的门框实际发货数与累计门框实际发货数的和小于0，发货失败！"); }
                NewFramOutStockFactQty.Value = TotalFramOutStockFactQty0 + CurrentFramQty;

                decimal TotalFanOutStockFactQty0 = ReadQty("FanOutStockFactQty");
                if (TotalFanOutStockFactQty0 + CurrentFanQty < 0) { throw new Exception("本次输入的门扇实际发货数与累计门扇实际发货数的和小于0，发货失败！"); }
                NewFanOutStockFactQty.Value = TotalFanOutStockFactQty0 + CurrentFanQty;

                decimal TotalGlassOutStockFactQty0 = ReadQty("GlassOutStockFactQty");
                if (TotalGlassOutStockFactQty0 + CurrentGlassQty < 0) { throw new Exception("本次输入的玻璃实际发货数与累计玻璃实际发货数的和小于0，发货失败！"); }
                NewGlassOutStockFactQty.Value = TotalGlassOutStockFactQty0 + CurrentGlassQty;

                decimal TotalBoardOutStockFactQty0 = ReadQty("BoardOutStockFactQty");
                if (TotalBoardOutStockFactQty0 + CurrentBoardQty < 0) { throw new Exception("本次输入的板材实际发货数与累计板材实际发货数的和小于0，发货失败！"); }
                NewBoardOutStockFactQty.Value = TotalBoardOutStockFactQty0 + CurrentBoardQty;

                decimal TotalWaistOutStockFactQty0 = ReadQty("WaistOutStockFactQty");
                if (TotalWaistOutStockFactQty0 + CurrentWaistQty < 0) { throw new Exception("本次输入的腰头实际发货数与累计腰头实际发货数的和小于0，发货失败！"); }
                NewWaistOutStockFactQty.Value = TotalWaistOutStockFactQty0 + CurrentWaistQty;

                decimal TotalFittingOutStockFactQty0 = ReadQty("FittingOutStockFactQty");
                if (TotalFittingOutStockFactQty0 + CurrentFittingQty < 0) { throw new Exception("本次输入的配件实际发货数与累计配件实际发货数的和小于0，发货失败！"); }
                NewFittingOutStockFactQty.Value = TotalFittingOutStockFactQty0 + CurrentFittingQty;

                decimal TotalOtherOutStockFactQty0 = ReadQty("OtherOutStockFactQty");
                if (TotalOtherOutStockFactQty0 + CurrentOtherQty < 0) { throw new Exception("本次输入的其他实际发货数与累计其他实际发货数的和小于0，发货失败！"); }
                NewOtherOutStockFactQty.Value = TotalOtherOutStockFactQty0 + CurrentOtherQty;

                // The values passed are the new cumulative totals computed above, not this call's
                // increments.
                ExecuteOutStockFact(mSMInvoiceDetail, args, SessionID, InvoiceDetailID, NewOutStockFactQty, NewFramOutStockFactQty, NewFanOutStockFactQty, NewGlassOutStockFactQty, NewBoardOutStockFactQty, NewWaistOutStockFactQty, NewFittingOutStockFactQty, NewOtherOutStockFactQty, OutStockPlanTime);

                // Runs only after the write returns; any throw above skips it.
                BillAutoComplete(args, InvoiceID);
            }
            finally
            {
                // The queried table is released on both the success and failure paths.
                if (dtSMInvoiceDetail != null)
                {
                    dtSMInvoiceDetail.Dispose();
                }
            }
        }

        /// <summary>
        /// Public entry that forwards its arguments unchanged to UnOutStock_Inner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnOutStock(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID)
        {
            UnOutStock_Inner(args, SessionID, InvoiceDetailID);
        }

        /// <summary>
        /// Reverses a shipment on one detail line after the same bill, existence and permission
        /// checks as OutStockFact. The row is read only for InvoiceNo and OutStockStatus. The undo,
        /// the invoice completion and StartAutoFlesh all run after the table has been disposed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnOutStock_Inner(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID)
        {

            VerifyBillNotModified(mIBLLSMModifyBillHeader, args, InvoiceDetailID);
            VerifyBillIsClosed(args, InvoiceDetailID);

            t_BigID InvoiceID = new t_BigID();
            DataTable dtSMInvoiceDetail = (DataTable)QueryInvoiceDetailsByIds(mSMInvoiceDetail, args, SessionID, InvoiceDetailID);
            try
            {
                if (dtSMInvoiceDetail.Rows.Count <= 0) { throw new Exception("找不到该订单，请重新查询！"); }

                VerifyCustomerPermission(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(dtSMInvoiceDetail.Rows[0]["CustomerNCodeID"]), new t_Status((byte)4));

                InvoiceID.Value = Convert.ToInt64(dtSMInvoiceDetail.Rows[0]["InvoiceNo"]);

                // Defaults to "0" when the column is DBNull or blank after trimming trailing
                // spaces.
                string OutStockStatus = "0";
                if (dtSMInvoiceDetail.Rows[0]["OutStockStatus"] != DBNull.Value)
                {
                    if (dtSMInvoiceDetail.Rows[0]["OutStockStatus"].ToString().TrimEnd() != "")
                    {
                        OutStockStatus = dtSMInvoiceDetail.Rows[0]["OutStockStatus"].ToString().TrimEnd();
                    }
                }
                Convert.ToInt32(OutStockStatus);

            }
            finally
            {
                if (dtSMInvoiceDetail != null)
                {
                    dtSMInvoiceDetail.Dispose();
                }
            }

            // Reached only if every check above passed, because a throw inside the try leaves the
            // method once the finally has run.
            UndoOutStock(mSMInvoiceDetail, args, SessionID, InvoiceDetailID);

            BillAutoComplete(args, InvoiceID);

            // Called last, with an empty t_BigID and status 0, after BillAutoComplete has handled
            // the invoice.
            StartAutoFlesh(mBLLAutoFlesh, args, new t_BigID(), InvoiceDetailID, new t_Status((byte)0));
        }
        #endregion

        #region 出库计划

        /// <summary>
        /// Unlike OutStockFact, no bill, existence or permission check runs here. The seven
        /// quantities are normalised and handed to UndoOutStockPlan, and then
        /// ChangeOutStockPlanStatus2 is called with a t_Bool of 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnOutStockPlan(DALExecuteArgs args, t_BigID InvoiceDetailID, t_ID CurrentFramOutStockQty, t_ID CurrentFanOutStockQty, t_ID CurrentGlassOutStockQty, t_ID CurrentBoardOutStockQty, t_ID CurrentWaistOutStockQty, t_ID CurrentFittingOutStockQty, t_ID CurrentOtherOutStockQty)
        {
            // All seven arguments go through IsNullToZero before the data-layer call.
            CurrentFramOutStockQty.IsNullToZero();
            CurrentFanOutStockQty.IsNullToZero();
            CurrentGlassOutStockQty.IsNullToZero();
            CurrentBoardOutStockQty.IsNullToZero();
            CurrentWaistOutStockQty.IsNullToZero();
            CurrentFittingOutStockQty.IsNullToZero();
            CurrentOtherOutStockQty.IsNullToZero();


            UndoOutStockPlan(mSMInvoiceDetail, args, InvoiceDetailID, CurrentFramOutStockQty, CurrentFanOutStockQty, CurrentGlassOutStockQty, CurrentBoardOutStockQty, CurrentWaistOutStockQty, CurrentFittingOutStockQty, CurrentOtherOutStockQty);
            // Runs after the undo, so an undo that throws leaves this status call unmade.
            ChangeOutStockPlanStatus2(mSMInvoiceDetail, args, InvoiceDetailID, new t_Bool((byte)0));
        }
        #endregion

        #region 出库计划

        /// <summary>
        /// Same shape as UnOutStockPlan, but calls UndoOutStockFact and changes no status
        /// afterwards. It also skips the checks that UnOutStock_Inner performs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnOutStockFact(DALExecuteArgs args, t_BigID InvoiceDetailID, t_ID CurrentFramOutStockQty, t_ID CurrentFanOutStockQty, t_ID CurrentGlassOutStockQty, t_ID CurrentBoardOutStockQty, t_ID CurrentWaistOutStockQty, t_ID CurrentFittingOutStockQty, t_ID CurrentOtherOutStockQty)
        {
            CurrentFramOutStockQty.IsNullToZero();
            CurrentFanOutStockQty.IsNullToZero();
            CurrentGlassOutStockQty.IsNullToZero();
            CurrentBoardOutStockQty.IsNullToZero();
            CurrentWaistOutStockQty.IsNullToZero();
            CurrentFittingOutStockQty.IsNullToZero();
            CurrentOtherOutStockQty.IsNullToZero();


            UndoOutStockFact(mSMInvoiceDetail, args, InvoiceDetailID, CurrentFramOutStockQty, CurrentFanOutStockQty, CurrentGlassOutStockQty, CurrentBoardOutStockQty, CurrentWaistOutStockQty, CurrentFittingOutStockQty, CurrentOtherOutStockQty);
        }
        #endregion

    }
}
