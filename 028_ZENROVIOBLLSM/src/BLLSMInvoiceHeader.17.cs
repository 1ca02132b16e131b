/*
 * Writes one invoice header and then one invoice detail for each row of Context.DetailTable,
 * passing the same DALExecuteArgs to every call. The header insert fills Context.FirstBigId, and
 * each detail insert uses it as its parent key, so the header must be written first. For each row
 * the code reads typed column values and replaces the pricing fields with repair values when a
 * matching row is found. It then builds joined parameter strings and a per-parameter table map,
 * loads door info if the row has an id for it, inserts the detail and starts a recalculation on
 * the returned door-info id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 业务逻辑类BLLSMInvoiceHeader ，其它业务逻辑类继承类(请不要修改)
    /// </summary>
    public partial class BLLSMInvoiceHeader : ZENROVIO.BLLCommon.BLLObjectBase, ZENROVIO.IBLLSM.IBLLSMInvoiceHeader
    {
        private sealed partial class ImportState
        {
            /// <summary>
            /// 保存发票相关的BOM信息
            /// </summary>
            internal void ImportDetails(DALExecuteArgs o)
            {
                // Context.FirstBigId comes back as an output and InvoiceNumber is passed by ref,
                // so the insert may change the number. The trailing new t_BigID() arguments are
                // default-constructed ids.
                Context.Host.Insert(o, new t_BigID(), out Context.FirstBigId, ref InvoiceNumber, InvoiceStatus, InvoiceDate, PaymentStatus,
                    CustomerId, SalesmanId, CreatorUser, ContractId, DeliveryDate, Notes, ShipToAddress, ProjectId,
                    ContactName, ContactPhone, ContactEmail, DueDate, Memo, CurrencyCode, ApprovalStatus, ApprovalComment,
                    Context.SecondBigId, ReferenceNumber, ClosedStatus, new t_BigID(), new t_BigID());
                // Each row leads to one detail insert and then one StartReFlesh call; an empty
                // DetailTable writes only the header.
                foreach (DataRow dr in Context.DetailTable.Rows)
                {
                    // Every column below is read by name, so a column missing from DetailTable
                    // makes the DataRow indexer throw.
                    t_BigID InvoiceDetailID = new t_BigID(dr["InvoiceDetailID"]);
                    t_BigID BOMHeaderID = new t_BigID(dr["BOMHeaderID"]);
                    t_BigID BOMDoorHeaderID = new t_BigID(dr["BOMDoorHeaderID"]);
                    t_BigID ItemNCodeID = new t_BigID(dr["ItemNCodeID"]);
                    t_Qty ItemAttrib1 = new t_Qty(dr["ItemAttrib1"]);
                    t_Qty ItemAttrib2 = new t_Qty(dr["ItemAttrib2"]);
                    t_Qty ItemAttrib3 = new t_Qty(dr["ItemAttrib3"]);
                    t_nDesc ItemAttrib4 = new t_nDesc(dr["ItemAttrib4"]);
                    t_nDesc ItemAttrib5 = new t_nDesc(dr["ItemAttrib5"]);
                    t_nDesc ItemAttrib6 = new t_nDesc(dr["ItemAttrib6"]);

                    t_Qty InvoiceQty = new t_Qty(dr["InvoiceQty"]); ;
                    t_Price DoorPricePolicy = new t_Price(dr["DoorPricePolicy"]);
                    t_Qty DoorComputePriceQty = new t_Qty(dr["DoorComputePriceQty"]);
                    t_Price DoorPriceAddMinus = new t_Price(dr["DoorPriceAddMinus"]);
                    t_Float DiscountRate = new t_Float(dr["DiscountRate"]);
                    t_Price OriginalBillPrice = new t_Price(dr["OriginalBillPrice"]); ;
                    t_Amount OriginalTotalAmount = new t_Amount(dr["OriginalTotalAmount"]);
                    t_Amount OriginalDiscountAmount = new t_Amount(dr["OriginalDiscountAmount"]);
                    t_BigDesc Description = new t_BigDesc(dr["Description"]);
                    t_BigDesc DoorPriceAddMinusDesc = new t_BigDesc(dr["DoorPriceAddMinusDesc"]);
                    t_Float MeterialDiscountRate = new t_Float(dr["MeterialDiscountRate"]); ;
                    t_Desc UOM = new t_Desc(dr["UOM"]); ;
                    // IsPresent, HeightExceedDesc, BuildHoleType and AlarmBelow start from their
                    // default constructors, not from the row.
                    t_Bool IsPresent = new t_Bool();
                    // Convert.ToBoolean throws InvalidCastException on DBNull, so IsSpecial and
                    // IsCustomDoor must be filled in every row.
                    t_Bool IsSpecial = new t_Bool(Convert.ToBoolean(dr["IsSpecial"]));
                    t_Amount DoorPriceAdjust = new t_Amount(dr["DoorPriceAdjust"]); ;
                    t_Qty SNQty = new t_Qty(dr["SNQty"]);
                    t_Price RoundAmount = new t_Price(dr["RoundAmount"]);
                    t_Price RoundPrice = new t_Price(dr["RoundPrice"]);
                    t_nDesc HeightExceedDesc = new t_nDesc();
                    t_Status BuildHoleType = new t_Status();
                    // WOHeaderID takes the value of this row's detail id, not a separate column.
                    t_BigID WOHeaderID = new t_BigID(InvoiceDetailID.Value);//指向返修的WO
                    t_nDesc CustomBrand = new t_nDesc(dr["CustomBrand"]);
                    // CustomBrandAddMinus starts at zero and only changes in the repair branch
                    // below.
                    t_Price CustomBrandAddMinus = new t_Price(new decimal());

                    // The filter is built by appending the id value to the column name; it finds
                    // every DetailTable row with this detail id, which can include dr itself.
                    DataRow[] rows = Context.DetailTable.Select("InvoiceDetailID=" + InvoiceDetailID.Value);
                    t_Bool IsCustomDoor = new t_Bool(Convert.ToBoolean(dr["IsCustomDoor"]));
                    t_nDesc AlarmBelow = new t_nDesc();
                    t_Status DimensionType = new t_Status(dr["DimensionType"]);
                    t_BigID BOMDoorStructHeaderID = new t_BigID(dr["BOMDoorStructHeaderID"]);

                    // When a match exists, the first match's Repair columns replace the row's
                    // pricing. Rounding, price policy, add-minus, discount amount and adjustment
                    // become zero, both discount rates become 100, the quantity comes from
                    // RepairQty and the repair price goes into CustomBrandAddMinus. Example:
                    // RepairQty 3 and RepairPrice 50 give InvoiceQty 3 and CustomBrandAddMinus 50.
                    if (rows.Length > 0)
                    {
                        DataRow InvoiceHeader = rows[0];
                        RoundAmount = new t_Price(new decimal());
                        RoundPrice = new t_Price(new decimal());
                        // TrimEnd with an empty array trims trailing whitespace.
                        HeightExceedDesc.Value = InvoiceHeader["RepairResion"].ToString().TrimEnd(new char[] { });
                        // BuildHoleType keeps its default when RepairPrincipal is DBNull;
                        // otherwise Convert.ToByte throws OverflowException if the value does not
                        // fit in a byte.
                        if (InvoiceHeader["RepairPrincipal"] != DBNull.Value)
                        {
                            BuildHoleType.Value = Convert.ToByte(InvoiceHeader["RepairPrincipal"]);
                        }
                        InvoiceQty = new t_Qty(InvoiceHeader["RepairQty"]);
                        DoorPricePolicy.Value = new decimal();
                        DoorPriceAddMinus.Value = new decimal();
                        DiscountRate.Value = Convert.ToDecimal(100);
                        MeterialDiscountRate.Value = Convert.ToDecimal(100);
                        // A DBNull repair price becomes zero instead of throwing.
                        CustomBrandAddMinus.Value = InvoiceHeader["RepairPrice"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(InvoiceHeader["RepairPrice"]);
                        OriginalDiscountAmount.Value = new decimal();
                        DoorPriceAdjust.Value = new decimal();
                    }

                    #region 保存Remark不为空的参数
                    //这两个变量用来拼接字符串
                    string CustomItemRemark = "", CustomItemRemarkExt = "", CanBeEmpty = "";
                    // Builds three parallel strings with one entry per parameter row, separated by
                    // "\r". CanBeEmpty gains exactly one character per row, so it is non-empty
                    // from the second row on and serves as the separator test. Example: rows (A,
                    // 10, true) and (B, 20, false) give "A\rB", "10\r20" and "0\r1".
                    foreach (DataRow dr1 in ((System.Data.DataTable)Context.Host.mSMInvoiceHeader.GetMMBOMHeaderParmValueFew(o, BOMDoorHeaderID, BOMHeaderID)).Rows)
                    {
                        if (CanBeEmpty != "")
                        {
                            CustomItemRemark += "\r";
                            CustomItemRemarkExt += "\r";
                            CanBeEmpty += "\r";
                        }
                        CustomItemRemark += dr1["BOMParmCode"].ToString().TrimEnd(new char[] { });
                        CustomItemRemarkExt += dr1["BOMDoorParmValue"].ToString().TrimEnd(new char[] { });
                        // The flag is stored inverted: a true CanBeEmpty becomes "0" and false
                        // becomes "1".
                        CanBeEmpty += Convert.ToBoolean(dr1["CanBeEmpty"]) ? "0" : "1";
                    }
                    #region 取出型号的尺寸和其它参数
                    //添加返修项目的尺寸数据
                    Dictionary<int, DataTable> DoorParm = new Dictionary<int, DataTable>();
                    // Groups the parameter rows by BOMDoorParmID into separate tables that share
                    // DT's schema; ids 5, 5, 7 give a table with two rows under key 5 and a table
                    // with one row under key 7. ImportRow copies each row into its clone, so the
                    // grouped tables stay usable after DT is disposed at the end of the using
                    // block.
                    using (DataTable DT = (DataTable)(Context.Host.mSMInvoiceDetail.MMBOMHeaderParmValueList_GetFew(o, BOMHeaderID)))
                    {
                        foreach (DataRow dr1 in DT.Rows)
                        {
                            #region
                            int BOMDoorParmID = Convert.ToInt32(dr1["BOMDoorParmID"]);
                            DataTable NewDT;
                            if (!DoorParm.ContainsKey(BOMDoorParmID))
                            {
                                NewDT = DT.Clone();
                                NewDT.ImportRow(dr1);
                                DoorParm.Add(BOMDoorParmID, NewDT);
                            }
                            else
                            {
                                DoorParm[BOMDoorParmID].ImportRow(dr1);
                            }
                            #endregion
                        }
                    }
                    #endregion
                    // All three values are empty strings when the parameter query returns no rows.
                    t_nDesc t_ItemRemark = new t_nDesc(CustomItemRemark);
                    t_nDesc t_ItemRemarkExt = new t_nDesc(CustomItemRemarkExt);
                    t_nDesc t_CanBeEmpty = new t_nDesc(CanBeEmpty);
                    #endregion
                    t_BigID OutInvoiceDoorInfoID, OutInvoiceParmID;
                    t_nDesc SP1Code = new t_nDesc();
                    t_BigID InvoiceDetailExtID = new t_BigID();
                    // DoorInfo stays an empty table unless the row has a WP door-info id; a DBNull
                    // column gives "" from ToString, so it is skipped.
                    DataTable DoorInfo = new System.Data.DataTable();
                    if (dr["InvoiceDetailWPDoorInfoID"].ToString() != "")
                    {
                        t_BigID InvoiceDetailWPDoorInfoID = new t_BigID(dr["InvoiceDetailWPDoorInfoID"]);
                        // The table comes back through o.SelectResult, not as a return value, so
                        // it is read right after the call.
                        Context.Host.mIBLLSMInvoiceDetail.SMInvoiceDetail_GetWPDoorInfo(o, InvoiceDetailID, InvoiceDetailWPDoorInfoID, new t_Bool((byte)1));
                        DoorInfo = (DataTable)o.SelectResult;
                    }
                    // ExchangePriceType is passed by ref, like DoorComputePriceQty, SP1Code and
                    // InvoiceDetailExtID, so the insert may change it. OriginalBillPrice,
                    // OriginalTotalAmount, OriginalDiscountAmount and AlarmBelow are out
                    // arguments, so the values read from the row or set above are replaced and
                    // never reach the insert.
                    t_ID ExchangePriceType = new t_ID(0);
                    // Inserts the detail under Context.FirstBigId with the login name as user. It
                    // returns OutInvoiceDoorInfoID, which StartReFlesh then uses with status 0 to
                    // start the recalculation for that door info.
                    Context.Host.mIBLLSMInvoiceDetail.Insert(o, new t_BigID(), new t_nUser(Context.ExecuteArgs.LoginName), Context.FirstBigId,  out OutInvoiceDoorInfoID, out OutInvoiceParmID,
                        BOMDoorHeaderID, ItemNCodeID,
                         InvoiceQty,
                        DoorPricePolicy,
                        ref DoorComputePriceQty,
                        DoorPriceAddMinus,
                        DiscountRate,
                        out OriginalBillPrice,  out OriginalTotalAmount, out OriginalDiscountAmount,
                        Description,
                        DoorPriceAddMinusDesc,
                        t_ItemRemark,
                        t_ItemRemarkExt,
                         t_CanBeEmpty,
                        IsPresent,
                        IsSpecial,
                        DoorPriceAdjust,
                        MeterialDiscountRate,
                         SNQty,
                        UOM,
                        RoundAmount,
                        RoundPrice,
                        ref SP1Code, HeightExceedDesc,
                        BuildHoleType,
                        WOHeaderID,
                        CustomBrand,
                        CustomBrandAddMinus,
                        IsCustomDoor,
                        out AlarmBelow,
                        new t_BigID(),
                        DimensionType,
                        BOMDoorStructHeaderID,
                        new t_Table(DoorInfo),
                        new t_Object(DoorParm),
                        ref ExchangePriceType,
                        ref InvoiceDetailExtID,
                        new t_BigID(),
                        new t_BigID()
                        );

                    //开始计算
                    Context.Host.mBLLAutoFlesh.StartReFlesh(o, new t_BigID(), OutInvoiceDoorInfoID, new t_Status((byte)0));
                }
            }
        }

        private sealed partial class DetailBuffer
        {
            /// <summary>
            /// ImportDetails takes its rows from Context.DetailTable, not from this field.
            /// </summary>
            public DataTable Table;
            public ImportSession Session;
        }
    }
}
