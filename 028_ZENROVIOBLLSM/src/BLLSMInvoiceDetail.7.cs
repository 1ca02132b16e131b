/*
 * Adds one order detail line. The caller's arguments are packed into a DetailState, optional
 * inputs are defaulted, and the line is checked: remaining source quantity, that the order header
 * still exists, customer permission, bill version state and whether the item is forbidden. Pricing
 * settings, config values and related tables are then loaded into the same state.
 * state.SaveInvoiceDetail runs through RunInTransaction, and its results are copied back into the
 * out and ref parameters. The state must be fully filled before that call, because the delegate
 * gets nothing else. Pictures and the auto refresh are handled after the transactional save
 * returns.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLSL;
using ZENROVIO.IBLLSM;
using ZENROVIO.DALFactoryIM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 订单详细表业务逻辑层
    /// </summary>
    public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSMInvoiceDetail
    {
        #region  -------   新增/编辑/删除/复制订单明细   -------

        /// <summary>
        /// 新增订单详细, OutputParameters传出参数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_nUser LoginName,
            t_BigID InvoiceNo,
            out t_BigID InvoiceDetailID,
            out t_BigID BOMHeaderID,
            t_BigID BOMDoorHeaderID,
            t_BigID ItemNCodeID,
            t_Qty InvoiceQty,
            t_Price DoorPricePolicy,
            ref t_Qty DoorComputePriceQty,
            t_Price DoorPriceAddMinus,
            t_Float DiscountRate,
            out t_Price OriginalBillPrice,
            out t_Amount OriginalTotalAmount,
            out t_Amount OriginalDiscountAmount,
            t_BigDesc Description,
            t_BigDesc DoorPriceAddMinusDesc,
            t_nDesc BOMParmCode,
            t_nDesc BOMDoorParmValue,
            t_nDesc BOMDoorParmIsVerifyStr,
            t_Bool IsNeedUpdateBOMDoor,
            t_Bool IsSpecial,
            t_Amount DoorPriceAdjust,
            t_Float MeterialDiscountRate,
            t_Qty SNQty,
            t_Desc UOM,
            t_Price RoundAmount,
            t_Price RoundPrice,
            ref t_nDesc CustomBrand,
            t_nDesc RepairResion,
            t_Status RepairPrincipal,
            t_BigID RepairInvoiceDetailID,
            t_nDesc RepairDetailCoding,
            t_Price RepairPrice,
            t_Bool IsCustomDoor,
            out t_nDesc InvoiceSNCode,
            t_BigID FinishProductInvoiceDetailID,
            t_Status DimensionType,
            t_BigID BOMDoorStructHeaderID,
            t_Table DTWPDoorInfo,
            t_Object ParmValueList,
            ref t_ID DetailIndex,
            ref t_BigID InvoiceDetailWPDoorInfoID,
            t_BigID AppOrderDetailID,
            t_BigID AppOrderDetailTempID)
        {
            #region 原Insert参数

            // DetailState carries every input and every output slot, so SaveInvoiceDetail, run
            // later as the transaction delegate, can read and write them without parameters of its
            // own.
            DetailState state = new DetailState();
            state.Owner = this;
            state.BoolFlag1 = IsNeedUpdateBOMDoor;
            state.BigId1 = BOMDoorHeaderID;
            state.BigId2 = SessionID;
            state.UserId = LoginName;
            state.BigId4 = ItemNCodeID;
            state.Desc4 = BOMParmCode;
            state.Desc5 = BOMDoorParmValue;
            state.Table1 = DTWPDoorInfo;
            state.BoolFlag2 = IsCustomDoor;
            state.Float1 = DiscountRate;
            state.Price2 = DoorPricePolicy;
            state.Float2 = MeterialDiscountRate;
            state.Price3 = DoorPriceAddMinus;
            state.Price4 = RoundPrice;
            state.Qty7 = InvoiceQty;
            state.Price5 = RepairPrice;
            state.Amount2 = DoorPriceAdjust;
            state.Price6 = RoundAmount;
            state.BigId7 = InvoiceNo;
            state.BigDesc1 = Description;
            state.BigDesc2 = DoorPriceAddMinusDesc;
            state.BoolFlag3 = IsSpecial;
            state.Qty8 = SNQty;
            state.Desc6 = UOM;
            state.Status2 = DimensionType;
            state.BigId9 = BOMDoorStructHeaderID;
            state.Desc11 = RepairResion;
            state.Status3 = RepairPrincipal;
            state.BigId12 = RepairInvoiceDetailID;
            state.Desc12 = RepairDetailCoding;
            state.BigId13 = FinishProductInvoiceDetailID;
            state.BigId14 = AppOrderDetailID;
            state.BigId15 = AppOrderDetailTempID;

            // A null Description becomes an empty string rather than staying null. Some optional
            // inputs are defaulted here, before validation; the rest are defaulted after the
            // checks below.
            state.BigDesc1 = state.BigDesc1.Value == null ? new t_BigDesc("") : state.BigDesc1;
            state.BoolFlag2.IsNullToZero();
            state.Price4.IsNullToZero();
            state.Price5.IsNullToZero();
            DetailIndex.IsNullToZero();
            // Desc10 is reset here and later filled with the header's BillCoding.
            state.Id2 = new t_ID(0);
            state.Desc10 = default(t_Desc);
            t_Status PreferenceBill = new t_Status((byte)0);
            InvoiceSNCode = default(t_nDesc);
            state.Price6.IsNullToZero();
            CustomBrand.IsNullToEmpty();

            // TablesByKey starts as an empty dictionary. When ParmValueList holds a value it is
            // replaced through an "as" cast, so a value of any other type leaves TablesByKey null.
            state.TablesByKey = new Dictionary<int, DataTable>();
            if (null != ParmValueList.Value)
            {
                state.TablesByKey = ParmValueList.Value as Dictionary<int, DataTable>;
            }

            #endregion

            #region =========   验证有效性   =========

            // 验证源单剩余数量
            if (state.BigId13.Value > 0)
            {
                using (DataTable dtAppOrder = (DataTable)QueryInvoiceDetailExField(
                    this.mSMInvoiceDetailEX,
                    args,
                    state.BigId13))
                {
                    // The remaining quantity is the source line's InvoiceQty minus its
                    // FinishProductUsedInvoiceQty. A missing row or a DBNull column counts as
                    // zero. For example, source 10 and used 7 leave 3, so a request for 4 throws.
                    decimal decFinishProductUsedInvoiceQty = decimal.Zero;
                    if (dtAppOrder.Rows.Count > 0)
                    {
                        decFinishProductUsedInvoiceQty = dtAppOrder.Rows[0][
                            "FinishProductUsedInvoiceQty"] == DBNull.Value
                                                                 ? decimal.Zero
                                                                 : Convert.ToDecimal(
                                                                     dtAppOrder.Rows[0][
                                                                         "FinishProductUsedInvoiceQty"]);
                    }

                    decimal appOrderInvoiceQty = decimal.Zero;
                    // The source line is looked up with both the session id and
                    // FinishProductInvoiceDetailID.
                    DataTable dtSMInvocieDetail = (DataTable)QueryInvoiceDetailFieldById(
                        this.mSMInvoiceDetail,
                        args,
                        state.BigId2,
                        state.BigId13);
                    if (dtSMInvocieDetail.Rows.Count > 0)
                    {
                        appOrderInvoiceQty = dtSMInvocieDetail.Rows[0]["InvoiceQty"] != DBNull.Value
                                                 ? Convert.ToDecimal(
                                                     dtSMInvocieDetail.Rows[0]["InvoiceQty"])
                                                 : decimal.Zero;
                    }

                    decimal decNewAppOrderQty = appOrderInvoiceQty - decFinishProductUsedInvoiceQty;
                    if (decNewAppOrderQty < state.Qty7.Value)
                    {
                        throw new Exception(string.Format("源单剩余数量不足,当前剩余套数为{0},不足{1}套", decNewAppOrderQty, state.Qty7.Value));
                    }
                }
            }

            // The new line's index is the order's current maximum plus one, so a maximum of 5
            // gives 6. When the order has no lines yet the value is null and becomes 0.
            this.mSMInvoiceDetail.GetMaxDetailIndex(args, state.BigId7, out DetailIndex);

            if (DetailIndex.Value.HasValue)
            {
                DetailIndex.SetValueWithObject(DetailIndex.Value + 1);
            }
            else
            {
                DetailIndex.IsNullToZero();
            }

            // The header must still exist, since another user may have deleted the order. Its row
            // supplies BillCoding and CustomerNCodeID for the steps below.
            DataTable dtInvoiceHeader = (DataTable)QueryInvoiceHeader(this.mSMInvoiceHeader, args, state.BigId7);
            if (dtInvoiceHeader.Rows.Count <= 0)
            {
                throw new Exception("当前订单已被其他用户删除，请重新添加订单！");
            }

            System.Data.DataRow row = dtInvoiceHeader.Rows[0];
            PreferenceBill.Value = Convert.ToByte(row["PreferenceBill"]);
            state.Desc10.SetValueWithObject(row["BillCoding"]);

            // Permission is checked for the login taken from args, not for the LoginName
            // parameter, against the header's customer.
            VerifyCustomerPermission(
                this.mSBPermissionCustomerData,
                args,
                new t_nUser((string)GetLoginName(args)),
                new t_BigID(row["CustomerNCodeID"]),
                new t_Status((byte)4));

            this.VerifyBillIsVersionDone(args, state.BigId7);

            #endregion

            // The out parameters get defaults here. The state's output slots (BigId8, BigId3,
            // Price1, Amount1, Amount3, Desc8, BigId10) also start empty, and the save fills them.
            state.Amount2.IsNullToZero();
            InvoiceDetailID = default(t_BigID);
            BOMHeaderID = default(t_BigID);
            OriginalBillPrice = new t_Price(0m);
            OriginalTotalAmount = new t_Amount(0m);
            OriginalDiscountAmount = new t_Amount(0m);
            state.Float2.IsNullToZero();
            state.Qty7.IsNullToZero();
            DoorComputePriceQty.IsNullToZero();
            state.BoolFlag1.IsNullToZero();
            state.Price2.IsNullToZero();
            state.Price3.IsNullToZero();
            state.Float1.IsNullToZero();
            state.BoolFlag3.IsNullToZero();
            state.BigId8 = default(t_BigID);
            state.BigId3 = default(t_BigID);
            state.Qty1 = default(t_Qty);
            state.Qty2 = default(t_Qty);
            state.Qty3 = default(t_Qty);
            state.Desc1 = default(t_nDesc);
            state.Desc2 = default(t_nDesc);
            state.Desc3 = default(t_nDesc);
            state.Qty4 = default(t_Qty);
            state.Status1 = new t_Status((byte)0);

            t_Status DoorComputePriceMode = new t_Status((byte)0);
            t_Qty DoorComputePriceRadix = new t_Qty(0m);
            state.Qty6 = new t_Qty(0m);
            // Qty5 is seeded with the caller's DoorComputePriceQty and may be changed by the save
            // before it is returned. Desc7 likewise seeds from CustomBrand.
            state.Qty5 = new t_Qty(DoorComputePriceQty.Value);
            state.Price1 = new t_Price(0m);
            state.Amount1 = new t_Amount(0m);
            state.Amount3 = new t_Amount(0m);
            state.Desc7 = new t_nDesc(CustomBrand.Value);
            state.BigId11 = default(t_BigID);
            state.Desc8 = default(t_nDesc);
            state.BigId10 = default(t_BigID);
            // Id1 takes the index computed above and is returned through DetailIndex after the
            // save.
            state.Id1 = new t_ID(DetailIndex.Value);
            // Text is built from BOMParmCode and BOMDoorParmValue.
            state.Text = ReplaceParmTokens(args, state.Desc4, state.Desc5);

            this.VerifyNCodeIsForbid(args, state.BigId4);

            // DiscountRate arrives as a percentage and is converted to a fraction, so 15 becomes
            // 0.15. MeterialDiscountRate is not converted here.
            state.Float1.Value = state.Float1.Value / 100m;

            // The item's door price method and minimum area are read into the state. Any DBNull
            // column keeps the zero default set above.
            using (DataTable dt = (DataTable)QueryMmItemBase(this.mSMInvoiceDetail, args, state.BigId4))
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow drw = dt.Rows[0];
                    if (drw["DoorComputePriceMethod"] != DBNull.Value)
                    {
                        state.Status1.Value = Convert.ToByte(drw["DoorComputePriceMethod"]);
                    }

                    if (drw["DoorComputePriceMode"] != DBNull.Value)
                    {
                        DoorComputePriceMode.SetValueWithObject(drw["DoorComputePriceMode"]);
                    }

                    if (drw["DoorComputePriceRadix"] != DBNull.Value)
                    {
                        DoorComputePriceRadix.SetValueWithObject(drw["DoorComputePriceRadix"]);
                    }

                    if (drw["DoorComputePriceMinArea"] != DBNull.Value)
                    {
                        state.Qty6.SetValueWithObject(drw["DoorComputePriceMinArea"]);
                    }
                }
            }

            // 获取金额规则设置
            t_SmallID ConfigID;
            // The two config values are stored in BigId6 (SMRoundConfig) and BigId5
            // (DoorComputePriceQtyRound). ConfigID is reused for both calls.
            this.mSBConfig.GetBigint(args,
                                     default(t_BigID),
                                     new t_Desc("SMRoundConfig"),
                                     out state.BigId6,
                                     out ConfigID);

            this.mSBConfig.GetBigint(args,
                                     default(t_BigID),
                                     new t_Desc("DoorComputePriceQtyRound"),
                                     out state.BigId5,
                                     out ConfigID);

            // Bill-coding settings for class 220, the key field name "InvoiceNo" and the header
            // table are handed to the save through the state.
            DataTable dtBillCoding = (DataTable)QueryBillClass(this.mBDBillCoding, args, new t_ID(220));
            state.Table2 = new t_Table(dtBillCoding);
            state.Desc9 = new t_Desc("InvoiceNo");
            state.Table3 = new t_Table(dtInvoiceHeader);
            state.DataTable2 = null;

            // The source header/detail table is loaded only for a nonzero
            // FinishProductInvoiceDetailID; otherwise DataTable2 stays null. A negative id skips
            // the quantity check above but still loads here.
            if (state.BigId13.Value.HasValue && state.BigId13.Value != 0)
            {
                state.DataTable2 = (DataTable)QueryInvoiceHeaderDetail(
                    this.mSMInvoiceDetail,
                    args,
                    state.BigId2,
                    state.BigId13);
            }

            // The BOM door header for BOMDoorHeaderID is loaded for use during the save.
            state.DataTable1 = (DataTable)QueryBomDoorHeader(this.mSMInvoiceDetail, args, state.BigId1);

            // A temporary order line that has already produced a formal order is rejected with
            // error code 60004.
            if (state.BigId15.Value.HasValue && HasAppOrder(this.mSMInvoiceDetail, args, state.BigId15))
            {
                throw new TSDbException(60004, string.Format("行号[{0}]的临时订单明细行已生成过正式订单", state.BigId15.Value));
            }

            // When the caller passes an existing door-info id but no table, the door info is
            // reloaded from the stored detail data. An empty result leaves Table1 null.
            if (InvoiceDetailWPDoorInfoID.Value.HasValue && null == state.Table1.Value)
            {
                LoadDetailImages(args, state.BigId7, InvoiceDetailWPDoorInfoID);
                DataTable dtWPDoorInfo = (DataTable)GetSelectResult(args);
                if (dtWPDoorInfo.Rows.Count > 0)
                {
                    state.Table1.Value = dtWPDoorInfo;
                }
            }

            // Negative quantity or material price is rejected after all the lookups and before any
            // write. Null inputs were zeroed earlier, so they pass this check.
            if (state.Qty7.Value < 0 || state.Price2.Value < 0)
            {
                throw new Exception("数量、材料单价均不能为负数!");
            }

            // All writes for the line happen inside SaveInvoiceDetail, grouped in the transaction
            // that RunInTransaction manages.
            DBHelper.ExecInTransDelegate execInTransDelegate = new DBHelper.ExecInTransDelegate(state.SaveInvoiceDetail);

            RunInTransaction(args, execInTransDelegate);

            // Results are copied back only after the transactional save returns. If it throws, the
            // out parameters keep the defaults set earlier.
            InvoiceDetailID.Value = state.BigId8.Value;
            BOMHeaderID.Value = state.BigId3.Value;
            DoorComputePriceQty.Value = state.Qty5.Value;
            OriginalBillPrice.Value = state.Price1.Value;
            OriginalTotalAmount.Value = state.Amount1.Value;
            OriginalDiscountAmount.Value = state.Amount3.Value;
            CustomBrand.Value = state.Desc7.Value;
            InvoiceSNCode.Value = state.Desc8.Value;
            InvoiceDetailWPDoorInfoID.Value = state.BigId10.Value;
            DetailIndex.Value = state.Id1.Value;

            // Pictures are saved for a line created from a temporary order line, after the
            // transactional save and outside it.
            if (state.BigId15.Value.HasValue)
            {
                SaveDetailPictures(args, InvoiceDetailID, state.BigId15);
            }

            // An auto refresh is started for the new detail id.
            StartAutoFlesh(this.mBLLAutoFlesh, args, default(t_BigID), InvoiceDetailID, new t_Status((byte)0));
        }

        #endregion  -------   新增/编辑/删除/复制订单明细   -------
    }
}
