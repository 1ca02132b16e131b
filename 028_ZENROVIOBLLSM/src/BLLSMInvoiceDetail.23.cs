/*
 * Saves one invoice detail line in a fixed sequence: rebuild or update the door BOM and production
 * processes, derive the priced quantity (ReservedQty) by InvoiceStatus, compute UnitPrice,
 * LineAmount and TaxAmount under the rounding mode in PriceListId, reject invalid results, then
 * persist the detail and refresh the linked door info, parameter values, usage and history price.
 * Every step reads and writes the runner's shared fields, and some are filled through ref or out
 * arguments that later steps read, OrderId above all. The steps must keep this order. Everything
 * except the final LoadOriginalAmounts call is skipped when HeaderId is null.
 */
using System;
using System.Collections.Generic;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALProfile;
using System.Data;
using ZENROVIO.IBLLSN;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IBLLPT;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALFactoryPM;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceDetail : BLLObjectBase, ZENROVIO.IBLLSM.IBLLSMInvoiceDetail
    {
        private sealed partial class DetailUpdateRunner
        {
            /// <summary>
            /// 保存订单明细：重建门BOM及工序，计算计价数量、单价与金额，然后更新明细及相关记录
            /// </summary>
            /// <param name="o">执行参数</param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void RunDetailUpdate(ZENROVIO.DALProfile.DALExecuteArgs o)
            {
                // With a null HeaderId nothing is recalculated or saved here; only
                // LoadOriginalAmounts at the end runs.
                if (HeaderId.Value != null)
                {
                    #region 门BOM及工序
                    // When DetailId differs from ProductId, a new BOM header is inserted and the
                    // process list is rebuilt. When they are equal, the existing header under
                    // WorkOrderId is updated in place.
                    if (DetailId.Value != ProductId.Value)
                    {
                        Quantity = new t_Qty(0m);
                        UsedQuantity = new t_Qty(0m);
                        // Insert fills OrderId by ref, and every later BOM, parameter and update
                        // call works on that OrderId rather than on WorkOrderId.
                        Owner.mMMBOMHeader.Insert(o, ParentId, UserId, ref OrderId, DetailId, ref RequiredQty, ref ReturnedQty, ref StockQty, ref Remark, ref Description, ref Coding, new t_nDesc(""), Location, Category, default(t_BigID), HeaderId, out BaseQty);
                        // The header under WorkOrderId is deleted only after the insert, so
                        // OrderId already points to the new one.
                        DeleteHelper.DeleteBomHeader(Owner.mMMBOMHeader, o, ParentId, UserId, WorkOrderId);

                        // The process object is looked up by numeric id and cast. The cast throws
                        // if a different type comes back.
                        IBLLPTProductionProcess mProductionProcess = (IBLLPTProductionProcess)RaiseGetBllObject(1012300);
                        // All process rows for RepairId are removed first, so the loop below does
                        // not add them twice on a repeated save.
                        DeleteAllProductionByInvoiceDetail(mProductionProcess, o, RepairId);

                        t_BigID mRouteID = default(t_BigID);
                        DataTable mDtDoorHeader = (DataTable)GetBomDoorHeaderFew(Owner.mSMInvoiceDetail, o, HeaderId);
                        // Only the first door header row is used. With no rows, mRouteID stays
                        // default and no processes are inserted, which leaves RepairId with none
                        // after the delete above.
                        if (mDtDoorHeader.Rows.Count > 0)
                        {
                            mRouteID.SetValueWithObject(mDtDoorHeader.Rows[0]["RouteNCodeID"]);
                            t_Table mWorkProcedure = default(t_Table);
                            mProductionProcess.GetWorkProcedure(o, mRouteID, out mWorkProcedure);

                            // Gives each inserted procedure a sequence number in route order: a
                            // route with three procedures produces 0, 1 and 2.
                            int maxDetail = 0;
                            foreach (DataRow d in mWorkProcedure.Value.Rows)
                            {
                                t_Status mProcedureType = new t_Status(d["WorkProcedureType"]);
                                t_BigID nUid = default(t_BigID);
                                t_BigID mWorkTeamID = new t_BigID(d["WorkTeamNCodeID"]);

                                // ScrapQty is cast to int here, which drops any fraction: 2.7 is
                                // passed as 2. Procedure type and work team come straight from the
                                // route row.
                                mProductionProcess.Insert(o, out nUid, RepairId, new t_BigID(d["WorkProcedureNCodeID"]),
                                    default(t_BigID), default(t_DTSmall), default(t_DTSmall), default(t_DTSmall),
                                    new t_ID(0), new t_Bool((byte)0), new t_nDesc(""), new t_Status((byte)0),
                                    new t_ID(0), new t_nDesc(""), new t_Status((byte)0), new t_ID(maxDetail),
                                    new t_ID(0), default(t_DTSmall), new t_ID((int)ScrapQty.Value.Value), new t_ID(1),
                                    default(t_DTSmall), default(t_DTSmall), default(t_ID), new t_ID(0), new t_ID(0),
                                    mProcedureType, mWorkTeamID);
                                maxDetail++;
                            }
                        }
                    }
                    else
                    {
                        // The ref quantities and texts are refreshed from the existing header
                        // instead of a new one being created.
                        Owner.mMMBOMHeader.Upate(o, ParentId, UserId, WorkOrderId, DetailId, ref RequiredQty, ref ReturnedQty, ref StockQty, ref Remark, ref Description, ref Coding, new t_nDesc(""), Location, Category, HeaderId, out BaseQty);
                        // Keeps OrderId pointing at the existing header for the pricing and
                        // parameter steps below.
                        OrderId.Value = WorkOrderId.Value;
                    }
                    #endregion

                    #region 计价数量
                    // Nulls become zero so the equality and minimum tests below compare numbers
                    // rather than nulls.
                    ReservedQty.IsNullToZero();
                    Quantity.IsNullToZero();
                    ShippedQty.IsNullToZero();
                    bool mLengthCalculated = false;

                    // A locked line is always priced at a quantity of 1. InvoiceStatus values
                    // other than 1 to 4 leave ReservedQty as entered.
                    if (IsLocked.Value == 1)
                    {
                        ReservedQty.Value = 1m;
                    }
                    else if (InvoiceStatus.Value == 1)
                    {
                        //按面积计价
                        bool mParmChanged = Owner.ValidateBOMDoorParm(o, OrderId, Location, Category, DetailTable, InvoiceStatus);
                        t_Qty mArea;
                        // The BOM area is stored in ReceivedQty even when it does not become the
                        // priced quantity.
                        Owner.mMMBOMHeader.GetDoorAreaCal(o, ParentId, UserId, OrderId, DetailId, out mArea);
                        ReceivedQty.Value = mArea.Value;
                        UsedQuantity.IsNullToZero();

                        // The area is recalculated when the entered quantities were left unchanged
                        // or the door parameters changed. ShippedQty acts as a minimum, and zero
                        // means no minimum: with ShippedQty 1.2, an area of 0.8 gives 1.2 and an
                        // area of 1.5 gives 1.5.
                        if ((UsedQuantity.Value == Quantity.Value && ReservedQty.Value == Quantity.Value) || mParmChanged)
                        {
                            mArea.IsNullToZero();
                            if (ShippedQty.Value != 0m && mArea.Value < ShippedQty.Value)
                            {
                                ReservedQty.Value = ShippedQty.Value;
                            }
                            else
                            {
                                ReservedQty.Value = mArea.Value;
                            }
                        }
                        else if (ReservedQty.Value != Quantity.Value && ShippedQty.Value != 0m && ReservedQty.Value < ShippedQty.Value)
                        {
                            // A hand-entered quantity below the minimum is raised to the minimum
                            // rather than rejected.
                            ReservedQty.Value = ShippedQty.Value;
                        }
                    }
                    else if (InvoiceStatus.Value == 2)
                    {
                        //按长度计价
                        bool mParmChanged = Owner.ValidateBOMDoorParm(o, OrderId, Location, Category, DetailTable, InvoiceStatus);
                        t_nDesc mLengthText = default(t_nDesc);
                        // The length is read as text from door parameter code "1". decimal.Parse
                        // throws if that text is not a number.
                        Owner.mMMBOMHeader.GetDoorParmByCodeContent(o, ParentId, UserId, OrderId, new t_Code("1"), out mLengthText);
                        t_Qty mLength = new t_Qty(0m);
                        if (mLengthText.Value != null)
                        {
                            mLength.Value = decimal.Parse(mLengthText.Value);
                            // The stored value is divided by 1000 for pricing: 2400 gives 2.4.
                            ReceivedQty.Value = mLength.Value / 1000m;
                        }
                        mLength.IsNullToZero();
                        IssuedQty.IsNullToZero();
                        if (mParmChanged)
                        {
                            // After a parameter change, ReservedQty is reset to the new length. It
                            // then usually equals Quantity, so the test below recomputes it.
                            ReservedQty.Value = mLength.Value / 1000m;
                        }

                        // Automatic length pricing runs only while ReservedQty still equals
                        // Quantity. Otherwise the entered value is kept and only checked against
                        // the minimum.
                        if (ReservedQty.Value == Quantity.Value)
                        {
                            // For the same product, the quantity is recomputed only when the
                            // stored length IssuedQty differs from the current one and Quantity
                            // still matches what IssuedQty would have produced under LineStatus.
                            // For example, with LineStatus 1, IssuedQty 2000 and PendingQty 3,
                            // Quantity must be 6, and a new length of 2500 then yields 7.5.
                            if (ProductId.Value == DetailId.Value)
                            {
                                if (IssuedQty.Value != mLength.Value)
                                {
                                    if (LineStatus.Value == 0)
                                    {
                                        // LineStatus 0 uses the length alone, 1 multiplies it by
                                        // PendingQty, and 2 divides it by PendingQty.
                                        if (Quantity.Value == IssuedQty.Value / 1000m)
                                        {
                                            ReservedQty.Value = mLength.Value / 1000m;
                                            mLengthCalculated = true;
                                        }
                                    }
                                    else if (LineStatus.Value == 1)
                                    {
                                        if (Quantity.Value == IssuedQty.Value / 1000m * PendingQty.Value)
                                        {
                                            ReservedQty.Value = mLength.Value / 1000m * PendingQty.Value;
                                            mLengthCalculated = true;
                                        }
                                    }
                                    else if (LineStatus.Value == 2)
                                    {
                                        if (PendingQty.Value == 0m)
                                        {
                                            // Raised before the division, because dividing a
                                            // decimal by zero would otherwise throw
                                            // DivideByZeroException.
                                            throw new Exception("计价基数不能为零");
                                        }
                                        if (Quantity.Value == IssuedQty.Value / 1000m / PendingQty.Value)
                                        {
                                            ReservedQty.Value = mLength.Value / 1000m / PendingQty.Value;
                                            mLengthCalculated = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // For a different product, the quantity is always derived from the
                                // length. A LineStatus outside 0 to 2 leaves ReservedQty unchanged
                                // and mLengthCalculated false.
                                if (LineStatus.Value == 0)
                                {
                                    ReservedQty.Value = mLength.Value / 1000m;
                                    mLengthCalculated = true;
                                }
                                else if (LineStatus.Value == 1)
                                {
                                    ReservedQty.Value = mLength.Value / 1000m * PendingQty.Value;
                                    mLengthCalculated = true;
                                }
                                else if (LineStatus.Value == 2)
                                {
                                    if (PendingQty.Value == 0m)
                                    {
                                        throw new Exception("计价基数不能为零");
                                    }
                                    ReservedQty.Value = mLength.Value / 1000m / PendingQty.Value;
                                    mLengthCalculated = true;
                                }
                            }

                            // Unlike the area branch, a computed length below the minimum is
                            // rejected rather than raised.
                            if (mLengthCalculated && ShippedQty.Value != 0m && ReservedQty.Value < ShippedQty.Value)
                            {
                                throw new Exception("成品设置了最小计价长度[" + ShippedQty.Value.ToString().TrimEnd() + "]，界面录入的值小于最小计价长度");
                            }
                        }
                        else if (ShippedQty.Value != 0m && ReservedQty.Value < ShippedQty.Value)
                        {
                            // A hand-entered length quantity below the minimum is also rejected.
                            throw new Exception("成品设置了最小计价面积[" + ShippedQty.Value.ToString().TrimEnd() + "]，界面录入的值小于最小计价面积");
                        }
                    }
                    else if (InvoiceStatus.Value == 4)
                    {
                        t_Qty mHeightWidth;
                        // The BOM value replaces ReservedQty unconditionally, with ShippedQty
                        // acting as a floor when it is non-zero.
                        Owner.mMMBOMHeader.GetDoorH2WCal(o, ParentId, UserId, OrderId, DetailId, out mHeightWidth);
                        mHeightWidth.IsNullToZero();
                        if (ShippedQty.Value != 0m && mHeightWidth.Value < ShippedQty.Value)
                        {
                            ReservedQty.Value = ShippedQty.Value;
                        }
                        else
                        {
                            ReservedQty.Value = mHeightWidth.Value;
                        }
                    }
                    else if (InvoiceStatus.Value == 3)
                    {
                        t_Qty mWidthHeight;
                        // Same floor rule as status 4, using the other height and width
                        // calculation.
                        Owner.mMMBOMHeader.GetDoorHW2Cal(o, ParentId, UserId, OrderId, DetailId, out mWidthHeight);
                        mWidthHeight.IsNullToZero();
                        if (ShippedQty.Value != 0m && mWidthHeight.Value < ShippedQty.Value)
                        {
                            ReservedQty.Value = ShippedQty.Value;
                        }
                        else
                        {
                            ReservedQty.Value = mWidthHeight.Value;
                        }
                    }
                    #endregion

                    #region 单价金额
                    // DiscountRate is inverted in place. The amount formulas use (1 −
                    // DiscountRate) to get the original rate back, while TaxAmount uses the
                    // inverted value. A stored 0.9 becomes 0.1, so the amount is multiplied by 0.9
                    // and TaxAmount by 0.1. The inverted value is what UpdateInvoiceDetail saves,
                    // and running this again would flip it back.
                    DiscountRate.Value = 1m - DiscountRate.Value;

                    if (PriceListId.Value == 1)
                    {
                        // Base price = ReservedQty × ListPrice × TaxRate / 100 + CostPrice, cut to
                        // two decimals by formatting and parsing. For example, 1.5 × 200 × 50 /
                        // 100 + 10 = 160.00.
                        UnitPrice.Value = decimal.Parse((ReservedQty.Value * ListPrice.Value * TaxRate.Value / 100m + CostPrice.Value).Value.ToString("0.00"));
                        // RepairPrice holds the adjustment to the nearest whole number, with
                        // halves rounded away from zero: 160.45 gives −0.45 and 160.50 gives
                        // +0.50. Mode 1 rounds only the price, and SalePrice keeps whatever value
                        // it held.
                        RepairPrice.Value = Math.Round(UnitPrice.Value.Value, MidpointRounding.AwayFromZero) - UnitPrice.Value;
                        UnitPrice.Value = UnitPrice.Value + RepairPrice.Value;
                        // Amount = price × ScrapQty × original discount rate + BasePrice, then
                        // DiscountAmount is added.
                        LineAmount.Value = UnitPrice.Value * ScrapQty.Value * (1m - DiscountRate.Value) + BasePrice.Value;
                        LineAmount.Value = LineAmount.Value + DiscountAmount.Value;
                        TaxAmount.Value = UnitPrice.Value * ScrapQty.Value * DiscountRate.Value;
                    }
                    else if (PriceListId.Value == 2)
                    {
                        UnitPrice.Value = decimal.Parse((ReservedQty.Value * ListPrice.Value * TaxRate.Value / 100m + CostPrice.Value).Value.ToString("0.00"));
                        LineAmount.Value = UnitPrice.Value * ScrapQty.Value * (1m - DiscountRate.Value) + BasePrice.Value;
                        LineAmount.Value = LineAmount.Value + DiscountAmount.Value;
                        // Mode 2 leaves the unit price unrounded, rounds the amount to a whole
                        // number instead, and records that adjustment in SalePrice.
                        SalePrice.Value = Math.Round(LineAmount.Value.Value, MidpointRounding.AwayFromZero) - LineAmount.Value;
                        LineAmount.Value = LineAmount.Value + SalePrice.Value;
                        TaxAmount.Value = UnitPrice.Value * ScrapQty.Value * DiscountRate.Value;
                    }
                    else if (PriceListId.Value == 3)
                    {
                        t_Price mPrice1 = default(t_Price);
                        t_Amount mAmount1 = default(t_Amount);
                        t_Price mPriceRound1 = default(t_Price);
                        t_Price mAmountRound = default(t_Price);
                        t_Price mPrice2 = default(t_Price);
                        t_Amount mAmount2 = default(t_Amount);
                        t_Price mPriceRound2 = default(t_Price);
                        t_Price mSalePrice2 = default(t_Price);

                        // Mode 3 computes both a rounded-price result and a rounded-amount result.
                        // mPrice2 starts from the same unrounded price as mPrice1.
                        mPrice1.Value = decimal.Parse((ReservedQty.Value * ListPrice.Value * TaxRate.Value / 100m + CostPrice.Value).Value.ToString("0.00"));
                        mPriceRound1.Value = Math.Round(mPrice1.Value.Value, MidpointRounding.AwayFromZero) - mPrice1.Value;
                        mPrice1.Value = mPrice1.Value + mPriceRound1.Value;
                        mAmount1.Value = mPrice1.Value * ScrapQty.Value * (1m - DiscountRate.Value) + BasePrice.Value;
                        mAmount1.Value = mAmount1.Value + DiscountAmount.Value;
                        mAmountRound.Value = 0m;
                        mPriceRound2.Value = 0m;

                        mPrice2.Value = decimal.Parse((ReservedQty.Value * ListPrice.Value * TaxRate.Value / 100m + CostPrice.Value).Value.ToString("0.00"));
                        mAmount2.Value = mPrice2.Value * ScrapQty.Value * (1m - DiscountRate.Value) + BasePrice.Value;
                        mAmount2.Value = mAmount2.Value + DiscountAmount.Value;
                        mAmountRound.Value = Math.Round(mAmount2.Value.Value, MidpointRounding.AwayFromZero) - mAmount2.Value;
                        mAmount2.Value = mAmount2.Value + mAmountRound.Value;

                        // The larger amount wins, and a tie keeps the rounded-price result. For
                        // example, price 10.4, ScrapQty 3 and a full rate give 10 × 3 = 30 against
                        // 31.2 rounded to 31, so the second result is chosen with SalePrice −0.2.
                        if (mAmount1.Value >= mAmount2.Value)
                        {
                            UnitPrice.Value = mPrice1.Value;
                            LineAmount.Value = mAmount1.Value;
                            RepairPrice.Value = mPriceRound1.Value;
                            SalePrice.Value = 0m;
                        }
                        else if (mAmount1.Value < mAmount2.Value)
                        {
                            // The rounded-amount result keeps no unit price rounding, only the
                            // amount rounding.
                            UnitPrice.Value = mPrice2.Value;
                            LineAmount.Value = mAmount2.Value;
                            RepairPrice.Value = mPriceRound2.Value;
                            SalePrice.Value = mAmountRound.Value;
                        }
                        TaxAmount.Value = UnitPrice.Value * ScrapQty.Value * DiscountRate.Value;
                    }
                    else if (PriceListId.Value == 4)
                    {
                        UnitPrice.Value = decimal.Parse((ReservedQty.Value * ListPrice.Value * TaxRate.Value / 100m + CostPrice.Value).Value.ToString("0.00"));
                        // Mode 4 always rounds up, first the price and then the amount: 160.01
                        // becomes 161. TaxAmount is truncated to an integer by the int cast.
                        RepairPrice.Value = Math.Ceiling(UnitPrice.Value.Value) - UnitPrice.Value;
                        UnitPrice.Value = UnitPrice.Value + RepairPrice.Value;
                        LineAmount.Value = UnitPrice.Value * ScrapQty.Value * (1m - DiscountRate.Value) + BasePrice.Value;
                        LineAmount.Value = LineAmount.Value + DiscountAmount.Value;
                        SalePrice.Value = Math.Ceiling(LineAmount.Value.Value) - LineAmount.Value;
                        LineAmount.Value = LineAmount.Value + SalePrice.Value;
                        TaxAmount.Value = (int)(UnitPrice.Value * ScrapQty.Value * DiscountRate.Value).Value;
                    }
                    else if (PriceListId.Value == 5)
                    {
                        // The int cast truncates toward zero, so 160.99 becomes 160. Modes 5, 6
                        // and the default assign neither RepairPrice nor SalePrice, which keep
                        // their earlier values.
                        UnitPrice.Value = (int)decimal.Parse((ReservedQty.Value * ListPrice.Value * TaxRate.Value / 100m + CostPrice.Value).Value.ToString("0.00"));
                        LineAmount.Value = UnitPrice.Value * ScrapQty.Value * (1m - DiscountRate.Value) + BasePrice.Value;
                        LineAmount.Value = LineAmount.Value + DiscountAmount.Value;
                        TaxAmount.Value = UnitPrice.Value * ScrapQty.Value * DiscountRate.Value;
                    }
                    else if (PriceListId.Value == 6)
                    {
                        UnitPrice.Value = (int)decimal.Parse((ReservedQty.Value * ListPrice.Value * TaxRate.Value / 100m + CostPrice.Value).Value.ToString("0.00"));
                        LineAmount.Value = UnitPrice.Value * ScrapQty.Value * (1m - DiscountRate.Value) + BasePrice.Value;
                        // Mode 6 also truncates the final amount, while TaxAmount below is rounded
                        // up.
                        LineAmount.Value = (int)(LineAmount.Value + DiscountAmount.Value).Value;
                        TaxAmount.Value = Math.Ceiling((UnitPrice.Value * ScrapQty.Value * DiscountRate.Value).Value);
                    }
                    else
                    {
                        // Unknown modes keep the two-decimal price and apply no whole-number
                        // rounding.
                        UnitPrice.Value = decimal.Parse((ReservedQty.Value * ListPrice.Value * TaxRate.Value / 100m + CostPrice.Value).Value.ToString("0.00"));
                        LineAmount.Value = UnitPrice.Value * ScrapQty.Value * (1m - DiscountRate.Value) + BasePrice.Value;
                        LineAmount.Value = LineAmount.Value + DiscountAmount.Value;
                        TaxAmount.Value = UnitPrice.Value * ScrapQty.Value * DiscountRate.Value;
                    }
                    #endregion

                    CYSAREX.DWPUB.BLL.t_Bool BoolNewOriginalBillPrice;
                    // The config flag is read with ExecuteArgs rather than o. It triggers
                    // IfNewOriginalBillPrice with the freshly computed UnitPrice only for
                    // DetailStatus 0.
                    Owner.mSBConfig.GetBool(ExecuteArgs, ParentId, new t_Desc("TSSMInvoiceNewOriginalBillPrice"), out BoolNewOriginalBillPrice, out SmallId);
                    if (BoolNewOriginalBillPrice.Value == 1 && DetailStatus.Value == 0)
                    {
                        IfNewOriginalBillPrice(Owner.mSMInvoiceDetail, o, UnitPrice, RepairId);
                    }

                    // Raised before the detail row is updated, although the BOM and process writes
                    // above have already been issued through o.
                    if (LineAmount.Value < 0m)
                    {
                        throw new Exception("最终金额不能为负数!");
                    }

                    //修改后应收金额不能少于实收金额
                    using (DataTable mDtOriginal = (DataTable)GetSmInvoiceDetailByInvoiceDetailId(Owner.mSMInvoiceDetail, o, ParentId, RepairId))
                    {
                        if (mDtOriginal.Rows.Count > 0)
                        {
                            DataRow mDr = mDtOriginal.Rows[0];
                            t_Amount mReceivedAmount = new t_Amount(mDr["OriginalReceivedAmount"]);
                            t_Amount mTotalAmount = new t_Amount(mDr["OriginalTotalAmount"]);
                            t_Amount mInvoiceAmount = new t_Amount(mDr["OriginalInvoiceAmount"]);
                            if (mReceivedAmount.Value > mInvoiceAmount.Value - mTotalAmount.Value + LineAmount.Value)
                            {
                                throw new Exception("该订单实收金额为【" + Convert.ToDecimal((object)mReceivedAmount.Value).ToString("0.00")
                                    + "】,修改后金额为【" + Convert.ToDecimal((object)(mInvoiceAmount.Value - mTotalAmount.Value + LineAmount.Value)).ToString("0.00")
                                    + "】,改后应收金额少于实收金额，无法保存改明细行！");
                            }
                        }
                    }

                    // Persists every computed field together, including the inverted DiscountRate,
                    // ReservedQty, ReceivedQty and both rounding adjustments.
                    UpdateInvoiceDetail(Owner.mSMInvoiceDetail, o, ParentId, UserId, MaterialId, RepairId, DetailId, OrderId, HeaderId,
                        LongDescription, LongNote, RequiredQty, ReturnedQty, StockQty, Remark, Description, Coding,
                        UnitPrice, LineAmount, TaxAmount, DiscountRate, ScrapQty, ReservedQty, ListPrice, CostPrice, IsRepair,
                        new t_nText(SearchText), DiscountAmount, ReceivedQty, TaxRate, OptionalRemark, DescriptionText,
                        SalePrice, RepairPrice, IsLocked, ItemStatus, LinkedId, IndexId);
                    Owner.BillAutoComplete(o, MaterialId);

                    // Without TableName, existing door info is updated only for a non-zero BatchId
                    // on a confirmed line. With TableName, the door info is saved first, which can
                    // set BatchId by ref, and is then linked to RepairId.
                    if (TableName.Value == null)
                    {
                        if (BatchId.Value != null && BatchId.Value != 0 && IsConfirmed.Value == 1)
                        {
                            UpdateWpDoorInfoDetail(Owner.mSMInvoiceDetail, o, BatchId, ExtraRemark1, ExtraRemark2, ExtraRemark3);
                        }
                    }
                    else
                    {
                        Owner.SaveSMInvoiceDetailWPDoorInfo(o, ParentId, UserId, RepairId, ref BatchId, TableName);
                        UpdateWpDoorInfo(Owner.mSMInvoiceDetail, o, RepairId, BatchId);
                    }

                    // Called after the detail is saved, with the final OrderId from the BOM step.
                    Owner.dby(o, HeaderId, OrderId);
                    UpdateRepairInfo2(Owner.mSMInvoiceDetailEX, o, RepairId, ExtraRemark4, ExtraStatus, BasePrice);

                    // Each TableCache key is treated as an id. Stored parameter values for OrderId
                    // and that id are deleted and all cached rows are re-inserted, so the cache
                    // replaces rather than merges. An empty cache changes nothing.
                    foreach (KeyValuePair<int, DataTable> mParm in TableCache)
                    {
                        DeleteBomParmValueList(Owner.mSMInvoiceDetail, o, OrderId, new t_BigID((long)mParm.Key));
                        foreach (DataRow mRow in mParm.Value.Rows)
                        {
                            t_BigID mNCodeItemID = new t_BigID(mRow["NCodeItemID"]);
                            t_Qty mPureQty = new t_Qty(mRow["PureQty"]);
                            t_Qty mSndPureQty = new t_Qty(mRow["SndPureQty"]);
                            t_Price mPrice = new t_Price(mRow["Price"]);
                            t_nDesc mDescription = new t_nDesc(mRow["Description"]);
                            t_Qty mItemAttrib1 = new t_Qty(mRow["ItemAttrib1"]);
                            t_Qty mItemAttrib2 = new t_Qty(mRow["ItemAttrib2"]);
                            t_Qty mItemAttrib3 = new t_Qty(mRow["ItemAttrib3"]);
                            t_nDesc mItemAttrib4 = new t_nDesc(mRow["ItemAttrib4"]);
                            t_nDesc mItemAttrib5 = new t_nDesc(mRow["ItemAttrib5"]);
                            t_nDesc mItemAttrib6 = new t_nDesc(mRow["ItemAttrib6"]);
                            t_BigID mBOMDoorStructID = new t_BigID(mRow["BOMDoorStructID"]);
                            InsertBomParmValueList(Owner.mSMInvoiceDetail, o, OrderId, new t_BigID((long)mParm.Key), mNCodeItemID, mBOMDoorStructID,
                                mPureQty, mPrice, mDescription, mSndPureQty, mItemAttrib1, mItemAttrib2, mItemAttrib3,
                                mItemAttrib4, mItemAttrib5, mItemAttrib6);
                        }
                    }

                    // Usage and quantity deduction run only for a positive TargetId. TotalAmount
                    // is passed as a quantity, and ScrapQty is the quantity deducted.
                    if (TargetId.Value != null && TargetId.Value > 0)
                    {
                        UpdateFinishProductUsedQty(Owner.mSMInvoiceDetailEX, o, RepairId, new t_Qty(TotalAmount));
                        DeductInvoiceQty3(Owner.mSMInvoiceDetail, o, TargetId, ScrapQty, RepairId, MaterialId);
                    }

                    // History price is updated after the detail holds its final UnitPrice.
                    ModifyHistoryPrice3(Owner.mInvoiceHistoryPrice, o, RepairId);
                }

                // Runs even when HeaderId is null, so the original amounts are reloaded on every
                // call.
                Owner.LoadOriginalAmounts(o, MaterialId);
            }
        }
    }
}
