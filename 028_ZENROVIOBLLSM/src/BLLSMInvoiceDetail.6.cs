/*
 * Records and cancels sales out-stock for invoice lines, as one part of a partial business class
 * that reaches data through mSMInvoiceDetail, mSMInvoiceHeader and mSBPermissionCustomerData.
 * DirectOutStock loads one invoice line and, inside a transaction opened by ExecInTrans, first
 * calls AdjustOutStockQuantities to reconcile the line's stored plan and fact totals, then writes
 * the new per-category out-stock plan quantities and time. UnOutStockByInvoiceNo checks the
 * invoice header, the user's customer permission, the dispatch status and the presence of detail
 * lines. Only after these checks pass does it revert the out-stock of the whole invoice in a
 * transaction. All of these checks run on args before any transaction opens.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLBD;
using ZENROVIO.BLLCommon;
using ZENROVIO.BLLMM;
using ZENROVIO.BLLPM;
using ZENROVIO.BLLIM;
using ZENROVIO.BLLPT;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactoryPM;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLIM;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLPT;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALBD;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 表[SMInvoiceDetail]的业务逻辑层 
    /// </summary>
    public partial class BLLSMInvoiceDetail : BLLCommon.BLLObjectBase, ZENROVIO.IBLLSM.IBLLSMInvoiceDetail
    {
        #region"成员函数"
        /// <summary>
        /// 销售出库
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="CurrentOutStockPlanQty"></param>
        /// <param name="CurrentFramOutStockPlanQty"></param>
        /// <param name="CurrentFanOutStockPlanQty"></param>
        /// <param name="CurrentGlassOutStockPlanQty"></param>
        /// <param name="CurrentBoardOutStockPlanQty"></param>
        /// <param name="CurrentWaistOutStockPlanQty"></param>
        /// <param name="CurrentFittingOutStockPlanQty"></param>
        /// <param name="CurrentOtherOutStockPlanQty"></param>
        /// <param name="OutStockPlanTime"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DirectOutStock(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Qty CurrentOutStockPlanQty, t_Qty CurrentFramOutStockPlanQty, t_Qty CurrentFanOutStockPlanQty, t_Qty CurrentGlassOutStockPlanQty, t_Qty CurrentBoardOutStockPlanQty, t_Qty CurrentWaistOutStockPlanQty, t_Qty CurrentFittingOutStockPlanQty, t_Qty CurrentOtherOutStockPlanQty, CYSAREX.DWPUB.BLL.t_DTSmall OutStockPlanTime)
        {
            // Loads the invoice line by ID alone, passing a default session ID; ExecInTrans is
            // called inside this using block, so the table is disposed only after the transaction
            // call returns.
            using (var v1 = mSMInvoiceDetail.SMInvoiceDetail_Get(args, default(t_BigID), InvoiceDetailID))
            {
                // When no line matches, the method returns without error and nothing is written.
                if (v1.Rows.Count > 0)
                {
                    #region"回填出库数量"
                    var drOutStockItem = v1.Rows[0];
                    // Each column reads DBNull as 0; any other value goes through Convert.ToInt32,
                    // which rounds to a whole number under banker's rounding (2.5 becomes 2, 3.5
                    // becomes 4) before widening back to decimal.
                    decimal FramOutStockPlanQty = drOutStockItem["FramOutStockPlanQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["FramOutStockPlanQty"]);
                    decimal FanOutStockPlanQty = drOutStockItem["FanOutStockPlanQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["FanOutStockPlanQty"]);
                    decimal GlassOutStockPlanQty = drOutStockItem["GlassOutStockPlanQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["GlassOutStockPlanQty"]);
                    decimal OtherOutStockPlanQty = drOutStockItem["OtherOutStockPlanQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["OtherOutStockPlanQty"]);
                    decimal BoardOutStockPlanQty = drOutStockItem["BoardOutStockPlanQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["BoardOutStockPlanQty"]);
                    decimal WaistOutStockPlanQty = drOutStockItem["WaistOutStockPlanQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["WaistOutStockPlanQty"]);
                    decimal FittingOutStockPlanQty = drOutStockItem["FittingOutStockPlanQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["FittingOutStockPlanQty"]);
                    decimal OutStockPlanQty = drOutStockItem["OutStockPlanQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["OutStockPlanQty"]);
                    decimal FramOutStockFactQty = drOutStockItem["FramOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["FramOutStockFactQty"]);
                    decimal FanOutStockFactQty = drOutStockItem["FanOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["FanOutStockFactQty"]);
                    decimal GlassOutStockFactQty = drOutStockItem["GlassOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["GlassOutStockFactQty"]);
                    decimal BoardOutStockFactQty = drOutStockItem["BoardOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["BoardOutStockFactQty"]);
                    decimal WaistOutStockFactQty = drOutStockItem["WaistOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["WaistOutStockFactQty"]);
                    decimal FittingOutStockFactQty = drOutStockItem["FittingOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["FittingOutStockFactQty"]);
                    // Here var makes the local an int rather than a decimal, since both branches
                    // of the conditional are int.
                    var OtherOutStockFactQty = drOutStockItem["OtherOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["OtherOutStockFactQty"]);
                    decimal OutStockFactQty = drOutStockItem["OutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["OutStockFactQty"]);
                    decimal OutStockedQty = drOutStockItem["OutStockedQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["OutStockedQty"]);
                    decimal FactFramSNQty = drOutStockItem["FactFramSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["FactFramSNQty"]);
                    decimal FactFanSNQty = drOutStockItem["FactFanSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["FactFanSNQty"]);
                    decimal FactGlassSNQty = drOutStockItem["FactGlassSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["FactGlassSNQty"]);
                    decimal FactBoardSNQty = drOutStockItem["FactBoardSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["FactBoardSNQty"]);
                    decimal FactWaistSNQty = drOutStockItem["FactWaistSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["FactWaistSNQty"]);
                    decimal FactFittingSNQty = drOutStockItem["FactFittingSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["FactFittingSNQty"]);
                    decimal FactOtherSNQty = drOutStockItem["FactOtherSNQty"] == DBNull.Value ? 0 : Convert.ToInt32(drOutStockItem["FactOtherSNQty"]);
                    #endregion
                    // Both steps use transArgs, so they share one transaction, and SetItemOutStock
                    // runs only after any correction of the line's totals.
                    DBHelper.ExecInTransDelegate executeAction = delegate(DALExecuteArgs transArgs)
                    {
                        this.AdjustOutStockQuantities(transArgs, InvoiceDetailID);
                        // Arguments go in a different order from this method's own parameters
                        // (Board, Fan, Fitting, Fram, Glass, time, Other, total, Waist); all
                        // quantities share the type t_Qty, so a swap would still compile, and they
                        // must be matched by name when either signature changes.
                        mSMInvoiceDetail.SMInvoiceDetail_SetItemOutStock(transArgs, InvoiceDetailID, CurrentBoardOutStockPlanQty, CurrentFanOutStockPlanQty, CurrentFittingOutStockPlanQty, CurrentFramOutStockPlanQty, CurrentGlassOutStockPlanQty, OutStockPlanTime, CurrentOtherOutStockPlanQty, CurrentOutStockPlanQty, CurrentWaistOutStockPlanQty);
                    };
                    // ExecInTrans supplies the transaction-bound transArgs that the delegate uses
                    // in place of args.
                    this.ExecInTrans(args, executeAction);
                }
            }
        }

        /// <summary>
        /// 销售出库取消
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceNo"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnOutStockByInvoiceNo(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            //判断取消发货
            using (var dtDispatch = mSMInvoiceHeader.SMInvoiceHeader_Get(args, InvoiceNo))
            {
                // An invoice number with no header row stops the method before any permission or
                // dispatch check.
                if (dtDispatch.Rows.Count <= 0)
                {
                    throw new Exception("找不到该订单，请重新查询！");
                }
                // The result of this permission check is not read, so it can stop the cancellation
                // only by throwing; it tests the login user against the header's CustomerNCodeID
                // with the valid-data status.
                mSBPermissionCustomerData.IsInPermissionCustomerDataOfUser(args, new t_nUser(args.LoginName), new t_BigID(dtDispatch.Rows[0]["CustomerNCodeID"]), new t_Status((byte)EnumStatus.ValidData));
                // A DBNull or blank dispatch status counts as "0"; any other value is trimmed and
                // parsed, so a non-numeric status makes Convert.ToInt32 throw a FormatException.
                // Only status 0 is refused; any non-zero value lets the cancellation go on.
                if (Convert.ToInt32((dtDispatch.Rows[0]["InvoiceDispatchStatus"] == DBNull.Value || dtDispatch.Rows[0]["InvoiceDispatchStatus"].ToString().TrimEnd() == "") ? "0" : dtDispatch.Rows[0]["InvoiceDispatchStatus"].ToString().TrimEnd()) == 0)
                {
                    throw new Exception("该订单并未发货，无法进行取消发货！");
                }
            }

            // Detail rows are read with the caller's SessionID and outside the transaction, only
            // to confirm that the invoice has lines.
            var dtOutstockByInvoice = mSMInvoiceDetail.SMInvoiceDetail_GetByInvoiceID(args, SessionID, InvoiceNo);
            //判断取消出库
            if (dtOutstockByInvoice.Rows.Count <= 0)
            {
                throw new Exception("找不到该订单的明细，请重新查询！");
            }
            // The whole invoice is reverted in one call keyed by SessionID and InvoiceNo, not line
            // by line.
            DBHelper.ExecInTransDelegate executeAction = delegate(DALExecuteArgs transArgs)
            {
                //取消出库
                mSMInvoiceDetail.SMInvoiceDetail_UnSetItemOutStock(transArgs, SessionID, InvoiceNo);
            };
            this.ExecInTrans(args, executeAction);
        }

        /// <summary>
        /// 校正细项出库数量
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdjustOutStockQuantities(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            // The four quantities start at their default and are filled through ref by the two
            // reads below.
            var CorrectOutStockPlanQty = default(t_Qty);
            var CorrectOutStockFactQty = default(t_Qty);
            var TotalOutStockPlanQty = default(t_Qty);
            var TotalOutStockFactQty = default(t_Qty);
            // The first read fills the Correct pair and the second the Total pair; both use the
            // args passed in, which from DirectOutStock are the transaction's.
            mSMInvoiceDetail.SMInvoiceDetail_GetCorrectOutStockQty(args, InvoiceDetailID, ref CorrectOutStockPlanQty, ref CorrectOutStockFactQty);
            mSMInvoiceDetail.SMInvoiceDetail_GetCurrentOutStockQty(args, InvoiceDetailID, ref TotalOutStockPlanQty, ref TotalOutStockFactQty);
            // IsNullToZero is called on each value before the comparisons below read .Value.
            CorrectOutStockPlanQty.IsNullToZero();
            CorrectOutStockFactQty.IsNullToZero();
            TotalOutStockPlanQty.IsNullToZero();
            TotalOutStockFactQty.IsNullToZero();
            // Nothing is done when both pairs already match, for example plan 10 against 10 and
            // fact 4 against 4.
            if (TotalOutStockPlanQty.Value == CorrectOutStockPlanQty.Value && TotalOutStockFactQty.Value == CorrectOutStockFactQty.Value)
            {
                return;
            }
            // A mismatch is acted on only when the stored plan or fact total is non-zero. With
            // totals 0/0 and correct values 5/2 the method returns without change, while a plan
            // total of 10 against a correct 8 leads to a correction.
            if (TotalOutStockPlanQty.Value != 0m || TotalOutStockFactQty.Value != 0m)
            {
                CorrectOutStockQty(mSMInvoiceDetail, args, InvoiceDetailID, CorrectOutStockPlanQty, CorrectOutStockFactQty);
                // Called after CorrectOutStockQty but given the Total values read at the start, so
                // the record holds the figures from before the correction next to the correct
                // ones, for example 10 and 8.
                InsertErrorSnData(mSMInvoiceDetail, args, InvoiceDetailID, TotalOutStockPlanQty, TotalOutStockFactQty, CorrectOutStockPlanQty, CorrectOutStockFactQty);
            }
        }
        #endregion
    }
}
