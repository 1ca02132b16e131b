/*
 * Turns the rows in this.Table into one stock-in bill and marks it received against outsourced
 * issue lines. It sorts the rows into a new table, keeps only rows with a positive
 * CurrentSndReceiveQty and stops if none remain. Otherwise Owner.IMStockBillHeader_Insert creates
 * one header and returns its ID (mID). Each kept row then gets a detail under that ID, followed by
 * an UpdateDetailQty call against Owner.outerOrderOutStockDetail. The bill is approved only when
 * IsLoaded is set, and its BillCoding is then read back into Label. Every DAL call shares the same
 * DALExecuteArgs o.
 */
#region Using

using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLIM;

#endregion
namespace ZENROVIO.BLLIM
{
    public partial class BLLStockBillHeader : BLLObjectBase, IBLLStockBillHeader
    {
        private sealed partial class DataLoadContext
        {
            /// <summary>
            /// 按到货明细生成【入库单】
            /// </summary>
            /// <param name="o">DALExecuteArgs</param>
            internal void InsertStockBill(DALExecuteArgs o)
            {
                #region 取有到货数量的明细

                // The DataView sorts rows by InputSeq, then by outsourced issue detail. Both the
                // filter loop and drFirst below read this sorted order.
                using (DataView dv = new DataView(this.Table))
                {
                    dv.Sort = "InputSeq ASC, OuterOrdeOutStockDetailID ASC";
                    // ToTable builds a new DataTable in view order and swaps it in for this.Table.
                    // The DataView can be disposed afterwards without affecting the new table.
                    this.Table = dv.ToTable();
                }
                // Clone copies only the schema, so dtStockIn starts empty. Its columns match
                // this.Table, which lets the ItemArray copy below line up column for column.
                DataTable dtStockIn = this.Table.Clone();
                int iRowCount = this.Table.Rows.Count;
                for (int i = 0; i < iRowCount; i++)
                {
                    DataRow drRecord = this.Table.Rows[i];
                    // A null second-unit quantity stays "0" and its row is skipped. A non-null
                    // value that Convert.ToDecimal can't parse as a number, including blank text,
                    // makes the call throw.
                    string tmpCurrentSndReceiveQty = "0";
                    if (drRecord["CurrentSndReceiveQty"] != DBNull.Value)
                    {
                        tmpCurrentSndReceiveQty = drRecord["CurrentSndReceiveQty"].ToString().TrimEnd();
                    }
                    // The filter tests only the second-unit quantity. A row with CurrentReceiveQty
                    // 5 but CurrentSndReceiveQty 0 is dropped and gets no detail.
                    if (Convert.ToDecimal(tmpCurrentSndReceiveQty) > decimal.Zero)
                    {
                        DataRow drNew = dtStockIn.NewRow();
                        drNew.ItemArray = drRecord.ItemArray;
                        dtStockIn.Rows.Add(drNew);
                    }
                }
                // With nothing to receive, no header is created, nothing is approved and Label
                // keeps its previous value.
                if (dtStockIn.Rows.Count <= 0)
                {
                    return;
                }

                #endregion

                #region 增加【入库单】表头

                // drFirst comes from the sorted full table, not from dtStockIn, so it can be a row
                // the filter dropped. Its MachiningPrice and Description feed the header and every
                // detail.
                DataRow drFirst = this.Table.Rows[0];
                t_Price mMachiningPrice = new t_Price();
                // This single header-level machining price goes unchanged to every detail insert.
                // The per-line StockInMachiningPrice is kept separately.
                mMachiningPrice.SetValueWithObject(drFirst["MachiningPrice"]);

                t_BigID mID;
                t_nDesc mBillNo;
                // The bill class, 108, and the status, 0, are the same for every bill this method
                // creates. The status is the value the bill holds unless the approval step below
                // runs.
                t_ID mBillClassID = new t_ID(108);
                t_Status mStatus = new t_Status((byte)0);
                t_BigID mCustomerID = new t_BigID();
                t_nDesc mDescription = new t_nDesc(drFirst["Description"]);
                mDescription.IsNullToEmpty();
                t_BigID mEmployeeID = new t_BigID();
                t_nUser mStockOutMan = new t_nUser();
                mStockOutMan.IsNullToEmpty();
                t_BigID mStockOutManID = new t_BigID();
                t_nUser mStockInMan = new t_nUser();
                mStockInMan.IsNullToEmpty();
                t_BigID mStockInManID = new t_BigID();
                t_nUser mMarkUser = new t_nUser();
                mMarkUser.IsNullToEmpty();
                t_BigID mMarkUserID = new t_BigID();
                // The ToShortDateString round trip drops the time of day, so a call at 14:35
                // records the same day at 00:00. Both conversions use the current culture.
                t_DTSmall mBillDate = new t_DTSmall(new DateTime?(Convert.ToDateTime(DateTime.Now.ToShortDateString())));
                t_Status mPurchaseMode = new t_Status();
                t_Status mSalesMode = new t_Status();
                t_nDesc mContractNumber = new t_nDesc();
                mContractNumber.IsNullToEmpty();
                t_BigID mPurchaseTypeID = new t_BigID();
                t_nDesc mDispatchAddress = new t_nDesc();
                mDispatchAddress.IsNullToEmpty();
                t_nDesc mCustomerAddress = new t_nDesc();
                mCustomerAddress.IsNullToEmpty();
                t_Status mStockBillType = new t_Status((byte)1);
                t_nDesc mDeliveryNo = new t_nDesc();
                t_BigID mSupplyTypeID = new t_BigID();
                t_Qty mShareQty = new t_Qty();

                // mID is the new header's key. Every detail insert and the approval below depend
                // on it, so the header must be inserted first. FirstBillId, SecondBillId and
                // ThirdBillId come from the context's own state.
                this.Owner.IMStockBillHeader_Insert(o,
                                                    out mID,
                                                    out mBillNo,
                                                    this.FirstBillId,
                                                    mBillClassID,
                                                    mStatus,
                                                    this.SecondBillId,
                                                    this.ThirdBillId,
                                                    mCustomerID,
                                                    mDescription,
                                                    mEmployeeID,
                                                    mStockOutMan,
                                                    mStockOutManID,
                                                    mStockInMan,
                                                    mStockInManID,
                                                    mMarkUser,
                                                    mMarkUserID,
                                                    mBillDate,
                                                    mPurchaseMode,
                                                    mSalesMode,
                                                    mContractNumber,
                                                    mPurchaseTypeID,
                                                    mDispatchAddress,
                                                    mCustomerAddress,
                                                    mStockBillType,
                                                    mDeliveryNo,
                                                    mSupplyTypeID,
                                                    mShareQty,
                                                    new t_Status());

                #endregion

                #region 增加【入库单】的明细

                // These objects are created once and the same instances are passed to every detail
                // insert. mAmount is reassigned on each pass, so whatever an insert writes back
                // into it through ref does not carry into the next line.
                t_Amount mAmount = new t_Amount();
                t_Amount mTaxAmount = new t_Amount();
                t_BigID mSourceHeaderID = new t_BigID();
                t_BigID mSourceBillID = new t_BigID();
                // This price and value are declared outside the loop and reset for each line, so
                // a line whose StockInMachiningPrice is null has no machining price or value.
                t_Price mStockInMachiningPrice = new t_Price();
                t_Amount mStockInMachiningValue = new t_Amount();
                t_Status mDetailFlag = new t_Status();
                t_Qty mSndQty = new t_Qty();
                t_Qty mStockedQty = new t_Qty();
                t_Qty mNeedQty = new t_Qty();
                t_nDesc mSerialNumber = new t_nDesc();
                t_BigID mRequireDetailID = new t_BigID();

                // The loop walks dtStockIn, so only rows that passed the positive second-unit
                // quantity test become details.
                int iDetailCount = dtStockIn.Rows.Count;
                for (int j = 0; j < iDetailCount; j++)
                {
                    DataRow drDetail = dtStockIn.Rows[j];

                    t_BigID mDetailID = new t_BigID();
                    // The location is passed by ref to the detail insert, which may replace it. It
                    // is rebuilt from the row on every pass.
                    t_BigID mLocationNCodeID = new t_BigID(drDetail["LocationNCodeID"]);
                    t_BigID mItemNCodeID = new t_BigID(drDetail["StockInItemNCodeID"]);
                    t_Qty mStockInItemAttrib1 = new t_Qty(drDetail["StockInItemAttrib1"]);
                    t_Qty mStockInItemAttrib2 = new t_Qty(drDetail["StockInItemAttrib2"]);
                    t_Qty mStockInItemAttrib3 = new t_Qty(drDetail["StockInItemAttrib3"]);
                    t_nDesc mStockInItemAttrib4 = new t_nDesc(drDetail["StockInItemAttrib4"]);
                    t_nDesc mStockInItemAttrib5 = new t_nDesc(drDetail["StockInItemAttrib5"]);
                    t_nDesc mStockInItemAttrib6 = new t_nDesc(drDetail["StockInItemAttrib6"]);

                    //库单位
                    t_ID mStockInUOMID;
                    // A null or whitespace-only unit yields an empty t_ID. Any other value must
                    // convert with Convert.ToInt32, or the call throws. The second unit and the
                    // bill unit below follow the same rule.
                    if (drDetail["StockInUOMID"] != DBNull.Value
                        && drDetail["StockInUOMID"].ToString().TrimEnd() != "")
                    {
                        mStockInUOMID = new t_ID(Convert.ToInt32(drDetail["StockInUOMID"]));
                    }
                    else
                    {
                        mStockInUOMID = new t_ID();
                    }

                    // CurrentReceiveQty is the stock-unit quantity. It drives the machining value,
                    // the unit price, the bill quantity and the outsourced-line adjustment.
                    t_Qty mReceiveQty = new t_Qty(drDetail["CurrentReceiveQty"]);

                    //辅单位
                    t_ID mSndStockInUOMID;
                    if (drDetail["SndStockInUOMID"] != DBNull.Value
                        && drDetail["SndStockInUOMID"].ToString().TrimEnd() != "")
                    {
                        mSndStockInUOMID = new t_ID(Convert.ToInt32(drDetail["SndStockInUOMID"]));
                    }
                    else
                    {
                        mSndStockInUOMID = new t_ID();
                    }

                    t_Float mStockInSndUOMRate = new t_Float(drDetail["StockInSndUOMRate"]);
                    // The second-unit quantity is the one tested by the filter above. It is passed
                    // both to the detail insert and to UpdateDetailQty.
                    t_Qty mSndReceiveQty = new t_Qty(drDetail["CurrentSndReceiveQty"]);
                    t_Status mDetailStatus = new t_Status();
                    t_Price mPrice = new t_Price();
                    t_Price mUnitPrice = new t_Price();
                    t_Price mTaxPrice = new t_Price();
                    t_Price mBasePrice = new t_Price();
                    t_BigID mFromBillID = new t_BigID();
                    t_BigID mFromDetailID = new t_BigID();
                    t_nDesc mDetailRemark = new t_nDesc();

                    //加工单价、加工金额
                    mStockInMachiningPrice = new t_Price();
                    mStockInMachiningValue = new t_Amount();
                    if (drDetail["StockInMachiningPrice"] != DBNull.Value)
                    {
                        // The row value is converted to decimal before being stored.
                        mStockInMachiningPrice.SetValueWithObject(Convert.ToDecimal(drDetail["StockInMachiningPrice"]));
                    }
                    // Machining value is line price times stock-unit quantity, for example 2.50 ×
                    // 40 = 100.00. If mReceiveQty.Value is null, Convert.ToDecimal of a null
                    // object gives 0, so the value is 0.
                    if (mStockInMachiningPrice.Value.HasValue)
                    {
                        mStockInMachiningValue.Value = Convert.ToDecimal(mStockInMachiningPrice.Value)
                                                       * Convert.ToDecimal(mReceiveQty.Value);
                    }

                    t_Qty mItemWeight = new t_Qty();

                    // A null StockInIsLockRate counts as 0. Otherwise Convert.ToByte converts the
                    // column value, and the int is boxed before reaching the t_Bool constructor.
                    int isLockRate = 0;
                    if (drDetail["StockInIsLockRate"] != DBNull.Value)
                    {
                        isLockRate = Convert.ToByte(drDetail["StockInIsLockRate"]);
                    }
                    t_Bool mIsLockRate = new t_Bool((object)isLockRate);

                    //单据单位
                    t_ID mStockBillUOMID;
                    // The bill unit is read from its own column, but the bill quantity below
                    // reuses CurrentReceiveQty. The bill quantity is therefore the stock-unit
                    // figure whatever StockBillUOMID holds.
                    if (drDetail["StockBillUOMID"] != DBNull.Value
                        && drDetail["StockBillUOMID"].ToString().TrimEnd() != "")
                    {
                        mStockBillUOMID = new t_ID(Convert.ToInt32(drDetail["StockBillUOMID"]));
                    }
                    else
                    {
                        mStockBillUOMID = new t_ID();
                    }

                    t_Qty mBillQty = new t_Qty(drDetail["CurrentReceiveQty"]);
                    t_ID mBomID = new t_ID();
                    // These three IDs link each detail back to its outsourced order header and its
                    // issue and receipt lines. The issue-line ID is also the key that
                    // UpdateDetailQty adjusts.
                    t_BigID mOuterOrderHeaderNo = new t_BigID(drDetail["OuterOrderHeaderNo"]);
                    t_BigID mOuterOrderOutStockDetailID = new t_BigID(drDetail["OuterOrdeOutStockDetailID"]);
                    t_BigID mOuterOrderInStockDetailID = new t_BigID(drDetail["OuterOrdeInStockDetailID"]);

                    // The line amount is the machining value alone, or zero when the line has no
                    // machining price.
                    mAmount.Value = mStockInMachiningValue.Value.HasValue
                                    ? mStockInMachiningValue.Value.Value
                                    : decimal.Zero;
                    // The unit price is derived as amount divided by quantity, so 100.00 / 40 =
                    // 2.50, equal to the machining price. A null or zero quantity sets it to 0
                    // rather than dividing by zero.
                    if (mReceiveQty.Value.HasValue && mReceiveQty.Value.Value != decimal.Zero)
                    {
                        mUnitPrice.Value = mAmount.Value / mReceiveQty.Value;
                    }
                    else
                    {
                        mUnitPrice.Value = decimal.Zero;
                    }

                    // The detail insert returns mDetailID and may rewrite the location, unit
                    // price, tax price and amount through ref. It also receives the header
                    // description and the header-level machining price. After each insert,
                    // UpdateDetailQty adjusts the outsourced issue line named by
                    // mOuterOrderOutStockDetailID by both received quantities, so each row is
                    // inserted before its source line is adjusted.
                    this.Owner.stockBillDetail.IMStockBillDetail_Insert(o,
                                                                        out mDetailID,
                                                                        mID,
                                                                        ref mLocationNCodeID,
                                                                        mItemNCodeID,
                                                                        mStockInItemAttrib1,
                                                                        mStockInItemAttrib2,
                                                                        mStockInItemAttrib3,
                                                                        mStockInItemAttrib4,
                                                                        mStockInItemAttrib5,
                                                                        mStockInItemAttrib6,
                                                                        mStockInUOMID,
                                                                        mReceiveQty,
                                                                        mSndStockInUOMID,
                                                                        mStockInSndUOMRate,
                                                                        mSndReceiveQty,
                                                                        mDetailStatus,
                                                                        mPrice,
                                                                        ref mUnitPrice,
                                                                        ref mTaxPrice,
                                                                        mBasePrice,
                                                                        ref mAmount,
                                                                        mDescription,
                                                                        mFromBillID,
                                                                        mFromDetailID,
                                                                        mDetailRemark,
                                                                        mIsLockRate,
                                                                        mStockBillUOMID,
                                                                        mBillQty,
                                                                        mDetailFlag,
                                                                        mMachiningPrice,
                                                                        mBomID,
                                                                        mSndQty,
                                                                        mTaxAmount,
                                                                        mStockedQty,
                                                                        mNeedQty,
                                                                        mSerialNumber,
                                                                        mItemWeight,
                                                                        mStockInMachiningPrice,
                                                                        mStockInMachiningValue,
                                                                        mSourceBillID,
                                                                        mSourceHeaderID,
                                                                        mRequireDetailID,
                                                                        mOuterOrderHeaderNo,
                                                                        mOuterOrderOutStockDetailID,
                                                                        mOuterOrderInStockDetailID);

                    //委外发料明细到货数量调整
                    UpdateDetailQty(this.Owner.outerOrderOutStockDetail,
                                    o,
                                    mOuterOrderOutStockDetailID,
                                    mReceiveQty,
                                    mSndReceiveQty);
                }

                #endregion

                #region 审核【入库单】

                // Approval runs only when IsLoaded is set, using LookupId and the new mID. Without
                // it the bill stays at the status it was inserted with.
                if (this.IsLoaded)
                {
                    this.Owner.IMStockBillHeader_Approve(o, this.LookupId, mID);
                }

                #endregion

                #region 取新增入库单的单号

                // The header is re-read by mID through the same DALExecuteArgs to get its
                // BillCoding. The returned table is disposed once the code is read.
                using (DataTable dtHeader = (DataTable)GetStockBillHeaderFor(this.Owner.mIMStockBillHeader, o, mID))
                {
                    if (dtHeader.Rows.Count > 0)
                    {
                        // Label takes the trimmed bill code. If no row comes back, Label is left
                        // unchanged.
                        this.Label = dtHeader.Rows[0]["BillCoding"].ToString().TrimEnd();
                    }
                }

                #endregion
            }
        }
    }
}
