/*
 * Saves one sales invoice detail line and everything that depends on it. When BigId1 has a value,
 * it inserts a BOM header, derives the line quantity Qty5 from door parameters, and prices the
 * line under a rounding mode picked by BigId6. It then inserts the detail and runs the follow-up
 * writes on that detail. The DetailState fields are shared state between these calls: values
 * written through ref and out arguments by one call are read by later ones. The most important of
 * these is BigId8, the new detail ID, which keys every step after the detail insert, so the order
 * of calls matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLPT;

namespace ZENROVIO.BLLSM
{
    /// <summary>  
    ///销售发货单明细对应的BLL
    /// </summary>
    public partial class BLLSMInvoiceDetail
    {
        private sealed partial class DetailState
        {
            /// <summary>
            /// 保存销售发货单明细
            /// </summary>
            /// <param name="o">数据库执行参数</param>
            internal void SaveInvoiceDetail(DALExecuteArgs o)
            {
                // All of the BOM, pricing, detail and coding work runs only when BigId1 has a
                // value; only the app order update at the end is outside this check.
                if (BigId1.Value.HasValue)
                {
                    // BigId3, Qty1 to Qty3 and Desc1 to Desc3 are passed by ref and may be changed
                    // by the insert. The door calculations, the BOM sync and the parameter lists
                    // below all use the BigId3 that comes back.
                    Owner.mMMBOMHeader.Insert(o, BigId2, UserId, ref BigId3, BigId4, ref Qty1, ref Qty2, ref Qty3, ref Desc1, ref Desc2, ref Desc3,
                        new t_nDesc(""), Desc4, Desc5, default(t_BigID), BigId1, out Qty4);

                    int manualChangePrice = 0;
                    // The incoming Qty5 is copied here, before the door calculation overwrites it,
                    // so a manual price change can restore it later. If Qty5 is null or cannot be
                    // parsed, TryParse leaves 0.
                    decimal originalQty = 0;
                    decimal.TryParse(Qty5.Value.ToString(), out originalQty);
                    // Only the first row of Table1 is read. If the IsManualChangePrice column is
                    // missing or its text cannot be parsed, manualChangePrice stays 0.
                    if (Table1.Value != null && Table1.Value.Rows.Count > 0)
                    {
                        DataTable parmTable = Table1.Value;
                        if (parmTable.Columns.Contains("IsManualChangePrice"))
                        {
                            int.TryParse(parmTable.Rows[0]["IsManualChangePrice"].ToString(), out manualChangePrice);
                        }
                    }

                    //根据门的参数计算数量
                    if (BoolFlag2.Value == 1)
                    {
                        // BoolFlag2 equal to 1 takes precedence over every Status1 mode and fixes
                        // the quantity at 1.
                        Qty5.Value = 1;
                    }
                    else if (Status1.Value == 1)
                    {
                        // Area mode. When Qty6 is non-zero it acts as a minimum: an area of 0.8
                        // with Qty6 of 1.5 gives 1.5, and with Qty6 of 0 the area 0.8 is used as
                        // it is.
                        t_Qty areaQty = new t_Qty(0m);
                        Owner.mMMBOMHeader.GetDoorAreaCal(o, BigId2, UserId, BigId3, BigId4, out areaQty);
                        areaQty.IsNullToZero();
                        if (Qty6.Value != 0 && areaQty.Value < Qty6.Value)
                        {
                            Qty5.Value = Qty6.Value;
                        }
                        else
                        {
                            Qty5.Value = areaQty.Value;
                        }
                    }
                    else if (Status1.Value == 2 && Qty1.Value.HasValue)
                    {
                        t_nDesc doorParm = default(t_nDesc);
                        // This mode reads the door parameter with code "1" and divides it by 1000,
                        // so "2400" becomes 2.4, and Qty6 is again applied as a minimum. If the
                        // parameter is null, Qty5 keeps its incoming value.
                        Owner.mMMBOMHeader.GetDoorParmByCodeContent(o, BigId2, UserId, BigId3, new t_Code("1"), out doorParm);
                        if (doorParm.Value != null)
                        {
                            Qty5.Value = ParseDecimal(doorParm.Value) / 1000m;
                            if (Qty6.Value != 0 && Qty5.Value < Qty6.Value)
                            {
                                Qty5.Value = Qty6.Value;
                            }
                        }
                    }
                    else if (Status1.Value == 4)
                    {
                        // Mode 4 uses the H2W calculation and applies the same Qty6 minimum as the
                        // area mode.
                        t_Qty h2wQty = new t_Qty(0m);
                        Owner.mMMBOMHeader.GetDoorH2WCal(o, BigId2, UserId, BigId3, BigId4, out h2wQty);
                        h2wQty.IsNullToZero();
                        if (Qty6.Value != 0 && h2wQty.Value < Qty6.Value)
                        {
                            Qty5.Value = Qty6.Value;
                        }
                        else
                        {
                            Qty5.Value = h2wQty.Value;
                        }
                    }
                    else if (Status1.Value == 3)
                    {
                        // Mode 3 uses the HW2 calculation and applies the same Qty6 minimum. Any
                        // Status1 value not handled above leaves Qty5 unchanged.
                        t_Qty hw2Qty = new t_Qty(0m);
                        Owner.mMMBOMHeader.GetDoorHW2Cal(o, BigId2, UserId, BigId3, BigId4, out hw2Qty);
                        hw2Qty.IsNullToZero();
                        if (Qty6.Value != 0 && hw2Qty.Value < Qty6.Value)
                        {
                            Qty5.Value = Qty6.Value;
                        }
                        else
                        {
                            Qty5.Value = hw2Qty.Value;
                        }
                    }

                    //手工修改价格时保留原数量
                    if (manualChangePrice == 1)
                    {
                        // A manual price change overrides every door-based result and restores the
                        // quantity that was passed in.
                        Qty5.Value = originalQty;
                    }

                    // Float1 is replaced by its complement, and this complemented value is what
                    // gets stored. An incoming 0.2 becomes 0.8, so below (1 - Float1) gives the
                    // 0.2 share for Amount1 and Float1 gives the 0.8 share for Amount3.
                    Float1.Value = 1 - Float1.Value;
                    if (BigId5.Value > 0)
                    {
                        // BigId5 is the number of decimal places. For example, 2 builds "0.00", so
                        // a quantity of 1.2345 is formatted and parsed back as 1.23.
                        string format = "0.";
                        for (int i = 0; i < BigId5.Value; i++)
                        {
                            format = format + "0";
                        }
                        Qty5.Value = ParseDecimal(Qty5.Value.Value.ToString(format));
                    }

                    //计算单价与金额
                    decimal calcPrice = (Qty5.Value * Price2.Value * Float2.Value / 100m + Price3.Value).Value;
                    // calcPrice is Qty5 × Price2 × Float2 / 100 + Price3. For example, 2 × 50 × 90
                    // / 100 + 10 = 100. Mode 1 rounds the price with RoundDecimal, keeps the
                    // difference in Price4, and then computes Amount1 as price × Qty7 × (1 -
                    // Float1) + Price5 + Amount2.
                    if (BigId6.Value == 1)
                    {
                        Price1.Value = ParseDecimal(calcPrice.ToString("0.00"));
                        Price4.Value = RoundDecimal(Price1.Value.Value) - Price1.Value;
                        Price1.Value = Price1.Value + Price4.Value;
                        Amount1.Value = Price1.Value * Qty7.Value * (1 - Float1.Value) + Price5.Value;
                        Amount1.Value = Amount1.Value + Amount2.Value;
                        Amount3.Value = Price1.Value * Qty7.Value * Float1.Value;
                    }
                    else if (BigId6.Value == 2)
                    {
                        Price1.Value = ParseDecimal(calcPrice.ToString("0.00"));
                        Amount1.Value = Price1.Value * Qty7.Value * (1 - Float1.Value) + Price5.Value;
                        Amount1.Value = Amount1.Value + Amount2.Value;
                        Price6.Value = RoundDecimal(Amount1.Value.Value) - Amount1.Value;
                        Amount1.Value = Amount1.Value + Price6.Value;
                        Amount3.Value = Price1.Value * Qty7.Value * Float1.Value;
                    }
                    else if (BigId6.Value == 3)
                    {
                        // Mode 3 works out both the rounded-price result and the rounded-amount
                        // result, then keeps the one with the larger Amount1. A tie goes to the
                        // rounded price. The adjustment that the chosen path did not use is set to
                        // zero.
                        t_Price roundedPrice = default(t_Price);
                        t_Amount roundedPriceAmount = default(t_Amount);
                        t_Price roundedPriceAdjust = default(t_Price);
                        t_Price roundedPriceAmountAdjust = default(t_Price);
                        t_Price plainPrice = default(t_Price);
                        t_Amount plainAmount = default(t_Amount);
                        t_Price plainPriceAdjust = default(t_Price);
                        t_Price plainAmountAdjust = default(t_Price);

                        roundedPrice.Value = ParseDecimal(calcPrice.ToString("0.00"));
                        roundedPriceAdjust.Value = RoundDecimal(roundedPrice.Value.Value) - roundedPrice.Value;
                        roundedPrice.Value = roundedPrice.Value + roundedPriceAdjust.Value;
                        roundedPriceAmount.Value = roundedPrice.Value * Qty7.Value * (1 - Float1.Value) + Price5.Value;
                        roundedPriceAmount.Value = roundedPriceAmount.Value + Amount2.Value;
                        roundedPriceAmountAdjust.Value = 0m;
                        plainPriceAdjust.Value = 0m;

                        plainPrice.Value = ParseDecimal(calcPrice.ToString("0.00"));
                        plainAmount.Value = plainPrice.Value * Qty7.Value * (1 - Float1.Value) + Price5.Value;
                        plainAmount.Value = plainAmount.Value + Amount2.Value;
                        plainAmountAdjust.Value = RoundDecimal(plainAmount.Value.Value) - plainAmount.Value;
                        plainAmount.Value = plainAmount.Value + plainAmountAdjust.Value;

                        if (roundedPriceAmount.Value >= plainAmount.Value)
                        {
                            Price1.Value = roundedPrice.Value;
                            Amount1.Value = roundedPriceAmount.Value;
                            Price4.Value = roundedPriceAdjust.Value;
                            Price6.Value = roundedPriceAmountAdjust.Value;
                        }
                        else if (roundedPriceAmount.Value < plainAmount.Value)
                        {
                            Price1.Value = plainPrice.Value;
                            Amount1.Value = plainAmount.Value;
                            Price4.Value = plainPriceAdjust.Value;
                            Price6.Value = plainAmountAdjust.Value;
                        }
                        Amount3.Value = Price1.Value * Qty7.Value * Float1.Value;
                    }
                    else if (BigId6.Value == 4)
                    {
                        // Mode 4 rounds both the price and the amount up with CeilingDecimal,
                        // recording each difference, and converts Amount3 with DecimalToInt.
                        Price1.Value = ParseDecimal(calcPrice.ToString("0.00"));
                        Price4.Value = CeilingDecimal(Price1.Value.Value) - Price1.Value;
                        Price1.Value = Price1.Value + Price4.Value;
                        Amount1.Value = Price1.Value * Qty7.Value * (1 - Float1.Value) + Price5.Value;
                        Amount1.Value = Amount1.Value + Amount2.Value;
                        Price6.Value = CeilingDecimal(Amount1.Value.Value) - Amount1.Value;
                        Amount1.Value = Amount1.Value + Price6.Value;
                        Amount3.Value = DecimalToInt((Price1.Value * Qty7.Value * Float1.Value).Value);
                    }
                    else if (BigId6.Value == 5)
                    {
                        // Mode 5 converts the price with DecimalToInt and records no adjustments.
                        // In modes 5, 6 and the default, Price4 and Price6 keep whatever values
                        // they already held.
                        Price1.Value = DecimalToInt(ParseDecimal(calcPrice.ToString("0.00")));
                        Amount1.Value = Price1.Value * Qty7.Value * (1 - Float1.Value) + Price5.Value;
                        Amount1.Value = Amount1.Value + Amount2.Value;
                        Amount3.Value = Price1.Value * Qty7.Value * Float1.Value;
                    }
                    else if (BigId6.Value == 6)
                    {
                        // Mode 6 converts the price and the final amount with DecimalToInt and
                        // rounds Amount3 up with CeilingDecimal.
                        Price1.Value = DecimalToInt(ParseDecimal(calcPrice.ToString("0.00")));
                        Amount1.Value = Price1.Value * Qty7.Value * (1 - Float1.Value) + Price5.Value;
                        Amount1.Value = DecimalToInt((Amount1.Value + Amount2.Value).Value);
                        Amount3.Value = CeilingDecimal((Price1.Value * Qty7.Value * Float1.Value).Value);
                    }
                    else
                    {
                        // Any other BigId6 value uses the two-decimal price with no rounding
                        // adjustments.
                        Price1.Value = ParseDecimal(calcPrice.ToString("0.00"));
                        Amount1.Value = Price1.Value * Qty7.Value * (1 - Float1.Value) + Price5.Value;
                        Amount1.Value = Amount1.Value + Amount2.Value;
                        Amount3.Value = Price1.Value * Qty7.Value * Float1.Value;
                    }

                    // The negative check runs after every pricing mode and before the detail
                    // insert, so a failing line throws instead of being saved.
                    if (Amount1.Value < 0)
                    {
                        throw new Exception("最终金额不能为负数!");
                    }

                    // BigId8 comes out of this insert as the new detail ID. The header total is
                    // updated right after it, so the total includes this line.
                    Owner.mSMInvoiceDetail.Insert(o, BigId2, UserId, BigId7, out BigId8, BigId4, BigId3, BigId1, BigDesc1, BigDesc2,
                        Qty1, Qty2, Qty3, Desc1, Desc2, Desc3, Price1, Amount1, Amount3, Float1, Qty7, Qty5, Price2, Price3,
                        BoolFlag3, new t_nText(Text), Amount2, Float2, Qty8, Desc6, Price6, Price4, BoolFlag2, Desc7, Status2, BigId9, Id1);
                    UpdateHeaderAmount2(Owner.mSMInvoiceHeader, o, BigId7);

                    if (Table1.Value != null)
                    {
                        // Door info is saved whenever Table1 is non-null, even if it has no rows.
                        // The BigId10 returned by ref is then written onto the detail.
                        Owner.SaveSMInvoiceDetailWPDoorInfo(o, BigId2, UserId, BigId8, ref BigId10, Table1);
                        UpdateWPDoorInfo(Owner.mSMInvoiceDetail, o, BigId8, BigId10);
                    }

                    Owner.SyncBOMHeader(o, BigId1, BigId3);
                    // The invoice code is built from the new detail ID and returned in Desc8.
                    Owner.BuildInvoiceCode(o, BigId8, out Desc8);

                    //按编码规则生成条码
                    Dictionary<string, ITSDbType> ruleParams = new Dictionary<string, ITSDbType>();
                    // The coding rule receives the header ID, the new detail ID and the current
                    // Desc7. Its result replaces Desc7 only if it is not blank after trailing
                    // spaces are trimmed.
                    ruleParams.Add("InvoiceNo", BigId7);
                    ruleParams.Add("InvoiceDetailID", BigId8);
                    ruleParams.Add("BillCoding", Desc7);
                    t_Desc ruleCoding = default(t_Desc);
                    Owner.mBDBillCodingRule.BuildSpecRule(o, new t_Desc("SBC_InvoiceDetail_Insert"), new t_Object(ruleParams), out ruleCoding);
                    if (ruleCoding.Value.TrimEnd() != "")
                    {
                        Desc7.Value = ruleCoding.Value;
                    }

                    //生成生产工序
                    if (DataTable1.Rows.Count > 0)
                    {
                        // The route comes from the first row of DataTable1. Each work procedure of
                        // that route is inserted for detail BigId8, with a sequence that starts at
                        // 0 and goes up by one per row, and with Qty7 as the quantity.
                        BigId11.SetValueWithObject(DataTable1.Rows[0]["RouteNCodeID"]);
                        IBLLPTProductionProcess productionProcess = (IBLLPTProductionProcess)ZENROVIO.BLLCommon.BLLHelper.RaiseGetBLLObjectEvent(1012300);
                        t_Table workProcedures = default(t_Table);
                        productionProcess.GetWorkProcedure(o, BigId11, out workProcedures);
                        int sequence = 0;
                        foreach (DataRow row in workProcedures.Value.Rows)
                        {
                            t_BigID processID = default(t_BigID);
                            t_Status procedureType = new t_Status(row["WorkProcedureType"]);
                            t_BigID workTeamID = new t_BigID(row["WorkTeamNCodeID"]);
                            productionProcess.Insert(o, out processID, BigId8, new t_BigID(row["WorkProcedureNCodeID"]), default(t_BigID),
                                default(t_DTSmall), default(t_DTSmall), default(t_DTSmall), new t_ID(0), new t_Bool((byte)0), new t_nDesc(""),
                                new t_Status((byte)0), new t_ID(0), new t_nDesc(""), new t_Status((byte)0), new t_ID(sequence), new t_ID(0),
                                default(t_DTSmall), new t_ID(DecimalToInt(Qty7.Value.Value)), new t_ID(Qty7.Value * 1m),
                                default(t_DTSmall), default(t_DTSmall), new t_ID(0), new t_ID(0), new t_ID(0), procedureType, workTeamID);
                            sequence++;
                        }
                    }

                    // This call may fill Desc7 by ref and sets codingFlag. The fallback below runs
                    // only when Desc7 is still blank and the flag is 0.
                    Owner.mBDBillCodingRule.CreateBillCoding_New(o, new t_BigID(220L), BigId8, Table2, Table3, Desc9, ref Desc7, new t_Bool((byte)0), out codingFlag);
                    if (Desc7.Value.TrimEnd() == "" && codingFlag.Value == 0)
                    {
                        bool codingExists = true;
                        while (codingExists)
                        {
                            // Id2 is incremented before it is used, and values under 10 get a
                            // leading zero. Id2 of 4 gives Desc10 + "_05", and 12 gives Desc10 +
                            // "_13". The loop keeps going until VerifyDetailCodingExists reports
                            // that the coding is free.
                            Id2.Value = Id2.Value + 1;
                            if (Id2.Value < 10)
                            {
                                Desc7.Value = string.Concat(Desc10.Value, "_0", Id2.Value);
                            }
                            else
                            {
                                Desc7.Value = string.Concat(Desc10.Value, "_", Id2.Value);
                            }
                            codingExists = VerifyDetailCodingExists(Owner.mSMInvoiceDetail, o, BigId8, new t_Desc(Desc7.Value));
                        }
                        // The last index used is stored against header BigId7, and the chosen
                        // coding against detail BigId8.
                        UpdateDetailIndex2(Owner.mSMInvoiceDetail, o, BigId7, Id2);
                        UpdateDetailCoding2(Owner.mSMInvoiceDetail, o, BigId8, new t_Desc(Desc7.Value));
                    }

                    // Repair info and history price are both keyed by the new detail ID, so they
                    // can only run after the detail insert.
                    InsertRepairInfo2(Owner.mSMInvoiceDetailEX, o, BigId8, Desc11, Status3, BigId12, Desc12, Price5);
                    ModifyHistoryPrice2(Owner.mInvoiceHistoryPrice, o, BigId8);

                    //保存BOM参数值列表
                    foreach (KeyValuePair<int, DataTable> pair in TablesByKey)
                    {
                        // For each key, the existing parameter values for BOM BigId3 are deleted
                        // and the table's rows are inserted in their place. The list is replaced
                        // rather than merged, and an empty table leaves it cleared.
                        MMBOMHeaderParmValueListDelete(Owner.mSMInvoiceDetail, o, BigId3, new t_BigID((long)pair.Key));
                        foreach (DataRow row in pair.Value.Rows)
                        {
                            t_BigID itemID = new t_BigID(row["NCodeItemID"]);
                            t_Qty pureQty = new t_Qty(row["PureQty"]);
                            t_Qty sndPureQty = new t_Qty(row["SndPureQty"]);
                            t_Price price = new t_Price(row["Price"]);
                            t_nDesc description = new t_nDesc(row["Description"]);
                            t_Qty itemAttrib1 = new t_Qty(row["ItemAttrib1"]);
                            t_Qty itemAttrib2 = new t_Qty(row["ItemAttrib2"]);
                            t_Qty itemAttrib3 = new t_Qty(row["ItemAttrib3"]);
                            t_nDesc itemAttrib4 = new t_nDesc(row["ItemAttrib4"]);
                            t_nDesc itemAttrib5 = new t_nDesc(row["ItemAttrib5"]);
                            t_nDesc itemAttrib6 = new t_nDesc(row["ItemAttrib6"]);
                            t_BigID doorStructID = new t_BigID(row["BOMDoorStructID"]);
                            MMBOMHeaderParmValueListInsert(Owner.mSMInvoiceDetail, o, BigId3, new t_BigID((long)pair.Key), itemID, doorStructID,
                                pureQty, price, description, sndPureQty, itemAttrib1, itemAttrib2, itemAttrib3, itemAttrib4, itemAttrib5, itemAttrib6);
                        }
                    }

                    //成品出货
                    if (BigId13.Value.HasValue && BigId13.Value.Value != 0)
                    {
                        // The source BOM header is read from the first row of DataTable2. The
                        // finished product BigId13 is then linked to the new detail, its used
                        // quantity and invoice quantity are adjusted by Qty7, and its door detail
                        // customer data is copied onto BOM BigId3.
                        long bomHeaderID = ToInt64(DataTable2.Rows[0]["BOMHeaderID"]);
                        UpdateFinishProductInvoiceDetailId(Owner.mSMInvoiceDetailEX, o, BigId8, BigId13);
                        UpdateFinishProductUsedQty(Owner.mSMInvoiceDetailEX, o, BigId13, Qty7);
                        DeductInvoiceQty2(Owner.mSMInvoiceDetail, o, BigId13, Qty7, BigId8, BigId7);
                        CopyMMBOMDoorDetailCustomer2(Owner.mSMInvoiceDetail, o, BigId3, new t_BigID(bomHeaderID));
                    }
                }

                if (BigId14.Value.HasValue || BigId15.Value.HasValue)
                {
                    // This update runs whether or not BigId1 had a value. It passes BigId8, which
                    // is set only by the detail insert above.
                    UpdateAppOrderDetail(Owner.mSMInvoiceDetail, o, BigId8, BigId14, BigId15);
                }
            }
        }
    }
}
