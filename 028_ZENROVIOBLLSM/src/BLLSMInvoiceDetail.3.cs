/*
 * Records an out-stock operation against one invoice detail line. It loads the line and checks the
 * user's customer permission, then stops without writing anything when no extended detail row
 * exists. It reads the linked finished-product detail's invoice number and already out-stocked
 * quantity, and checks that the bill is unmodified and not closed. It then derives plan and detail
 * statuses either from the caller's three flags or from quantities, depending on a configuration
 * value. Every result goes into one OutStockState object, whose RunOutStockFlow runs inside a
 * transaction before an automatic refresh starts for the same detail.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceDetail
    {
        #region 出库

        /// <summary>
        /// SessionID becomes DetailId and is the key for the configuration lookup; InvoiceDetailID
        /// becomes PlanId and keys every detail query, both bill checks and the final refresh.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OutStock_Inner(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID,
            t_Bool IsUnOutStock, t_Bool IsPartOutStock, t_Bool IsOutStocked, t_Qty OutStockFactQty)
        {
            // Every value computed below is written into this state so that RunOutStockFlow, run
            // later inside the transaction, can read it; the numeric fields start at zero so that
            // a missing linked detail leaves them zero.
            OutStockState state = new OutStockState();
            state.Owner = this;
            state.DetailId = SessionID;
            state.PlanId = InvoiceDetailID;
            state.ExecuteArgs = args;
            state.PlanIdValue = 0L;
            state.HeaderId = 0L;
            state.PlanQtyValue = 0m;

            // The first row of this result is reused later for statuses and quantities; when it is
            // empty the permission check is skipped and the status fields keep their defaults.
            DataTable dt = (DataTable)QueryInvoiceDetailsByIds(mSMInvoiceDetail, state.ExecuteArgs, default(t_BigID), state.PlanId);

            #region 更新权限

            if (dt.Rows.Count > 0)
            {
                DataRow rowDetail = dt.Rows[0];
                VerifyCustomerPermission(mSBPermissionCustomerData, state.ExecuteArgs, new t_nUser((string)GetLoginName(state.ExecuteArgs)), new t_BigID(rowDetail["CustomerNCodeID"]), new t_Status((byte)4));
            }

            #endregion

            using (DataTable dtCKLS = (DataTable)QueryInvoiceDetailEx(mSMInvoiceDetailEX, state.ExecuteArgs, state.PlanId))
            {
                if (dtCKLS.Rows.Count == 0)
                {
                    // Returning here skips the bill checks and the transaction, so nothing is
                    // written for a detail without an extended row.
                    return;
                }
                DataRow rowCKLS = dtCKLS.Rows[0];
                // A null link gives 0, which skips the lookup of the linked detail.
                state.PlanIdValue = rowCKLS["FinishProductInvoiceDetailID"] == DBNull.Value ? 0L : ToLong(rowCKLS["FinishProductInvoiceDetailID"]);
                if (state.PlanIdValue > 0L)
                {
                    DataTable dtBranch = (DataTable)QueryInvoiceDetailsByIds(mSMInvoiceDetail, state.ExecuteArgs, default(t_BigID), new t_BigID(state.PlanIdValue));
                    if (dtBranch.Rows.Count > 0)
                    {
                        state.HeaderId = ToLong(dtBranch.Rows[0]["InvoiceNo"]);
                        // This already out-stocked quantity is the base to which the current
                        // quantity is added in the quantity-driven branch.
                        state.PlanQtyValue = dtBranch.Rows[0]["OutStockedQty"] == DBNull.Value ? 0m : ToDecimalValue(dtBranch.Rows[0]["OutStockedQty"]);
                    }
                }
            }

            // Both checks run before any status is computed, so a modified or closed bill throws
            // before the transaction starts.
            VerifyBillNotModified(mIBLLSMModifyBillHeader, state.ExecuteArgs, state.PlanId);
            VerifyBillIsClosed(state.ExecuteArgs, state.PlanId);//验证单据是否已关闭

            t_BigID inOutStockType = default(t_BigID);
            t_SmallID smallConfig = default(t_SmallID);
            state.DetailStatus = default(t_Status);
            state.DetailQty = default(t_Qty);
            state.PlanStatus = default(t_Status);
            state.PlanQty = default(t_Qty);
            state.AutoCompleteId = default(t_BigID);
            // The configuration value chooses between flag-driven statuses (zero) and
            // quantity-driven statuses (any other value).
            mSBConfig.GetBigint(state.ExecuteArgs, state.DetailId, new t_Desc("SMInvoiceDetailInOutStockType"), out inOutStockType, out smallConfig);

            if (inOutStockType.Value == 0L)
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow rowIF = dt.Rows[0];
                    state.AutoCompleteId.Value = ToLong(rowIF["InvoiceNo"]);
                    if (rowIF["InStockStatus"] == DBNull.Value || rowIF["InStockStatus"].ToString().TrimEnd(new char[0]) == "")
                    {
                        state.DetailStatus.Value = (byte)0;
                    }
                    else
                    {
                        state.DetailStatus.Value = StringToByte(rowIF["InStockStatus"].ToString().TrimEnd(new char[0]));
                    }
                }

                // Only the first set flag is applied, in the order not shipped, partly shipped,
                // shipped; if none is set, PlanStatus keeps its default.
                if (IsUnOutStock.Value != 0)
                {
                    state.PlanStatus.Value = (byte)0;
                }
                else if (IsPartOutStock.Value != 0)
                {
                    state.PlanStatus.Value = (byte)1;
                    state.DetailStatus.Value = (byte)2;
                }
                else if (IsOutStocked.Value != 0)
                {
                    state.PlanStatus.Value = (byte)2;
                    state.DetailStatus.Value = (byte)2;
                }
            }
            else
            {
                decimal snQty = 0m;
                decimal outStockedQty = 0m;
                if (dt.Rows.Count > 0)
                {
                    DataRow rowIF = dt.Rows[0];
                    outStockedQty = rowIF["OutStockedQty"] == DBNull.Value ? 0m : StringToDecimal(rowIF["OutStockedQty"].ToString());
                    state.AutoCompleteId.Value = ToLong(rowIF["InvoiceNo"]);

                    object snValue;
                    if (rowIF["SNQty"] == DBNull.Value || rowIF["SNQty"].ToString().TrimEnd(new char[0]) == "")
                    {
                        snValue = "0";
                    }
                    else
                    {
                        snValue = rowIF["SNQty"].ToString().TrimEnd(new char[0]);
                    }
                    snQty = StringToDecimal(snValue);

                    if (rowIF["InStockedQty"] == DBNull.Value || rowIF["InStockedQty"].ToString().TrimEnd(new char[0]) == "")
                    {
                        state.DetailQty.Value = null;
                    }
                    else
                    {
                        state.DetailQty.Value = StringToDecimal(rowIF["InStockedQty"].ToString().TrimEnd(new char[0]));
                    }

                    if (rowIF["InStockStatus"] == DBNull.Value || rowIF["InStockStatus"].ToString().TrimEnd(new char[0]) == "")
                    {
                        state.DetailStatus.Value = (byte)0;
                    }
                    else
                    {
                        state.DetailStatus.Value = StringToByte(rowIF["InStockStatus"].ToString().TrimEnd(new char[0]));
                    }
                }

                // A null in-stocked quantity counts as 0 only for the comparisons below; DetailQty
                // itself stays null unless it is raised.
                decimal inStockedQty = state.DetailQty.Value.HasValue ? ToDecimalValue(state.DetailQty.Value) : 0m;
                decimal currentQty = OutStockFactQty.Value.HasValue ? ToDecimalValue(OutStockFactQty.Value) : 0m;
                // Example: SNQty 10, already out-stocked 4 and current 3 give 7, so PlanStatus
                // becomes 1, and with 5 in stock DetailQty rises to 7 with DetailStatus 1; current
                // 6 gives 10 and status 2; current 7 gives 11 and throws.
                decimal totalQty = currentQty + outStockedQty;
                state.PlanQty.Value = ToDecimalNumber(totalQty);

                if (totalQty <= 0m)
                {
                    state.PlanStatus.Value = (byte)0;
                }
                else if (totalQty > 0m && totalQty < snQty)
                {
                    state.PlanStatus.Value = (byte)1;
                    // DetailQty and DetailStatus are only raised here, never set below the
                    // recorded in-stocked quantity.
                    if (totalQty > inStockedQty)
                    {
                        state.DetailQty.Value = totalQty;
                        state.DetailStatus.Value = (byte)1;
                    }
                }
                else if (totalQty == snQty)
                {
                    state.PlanStatus.Value = (byte)2;
                    if (totalQty >= inStockedQty)
                    {
                        state.DetailQty.Value = totalQty;
                        state.DetailStatus.Value = (byte)2;
                    }
                }
                else
                {
                    // Throwing here happens before the transaction, so an over-shipment leaves the
                    // data unchanged.
                    throw new Exception("本次发货数与已发货数的和大于标签数，发货失败！");
                }

                // PlanQtyValue now holds the linked detail's out-stocked quantity plus this
                // shipment; in the flag-driven branch it stays at the linked quantity alone.
                state.PlanQtyValue = state.PlanQtyValue + currentQty;
            }

            DBHelper.ExecInTransDelegate execGen = new DBHelper.ExecInTransDelegate(state.RunOutStockFlow);
            // RunOutStockFlow reads the state filled above within this one transaction.
            RunInTransaction(state.ExecuteArgs, execGen);
            // The refresh starts only after RunInTransaction returns, for the same detail id with
            // status 0.
            StartAutoFlesh(mBLLAutoFlesh, state.ExecuteArgs, default(t_BigID), state.PlanId, new t_Status((byte)0));
        }

        #endregion
    }
}
