/*
 * Recalculates the prices of one order line from the material rows of its result BOM, then
 * rewrites the line's subject detail rows. ReCalPrice checks its inputs, loads the material table,
 * prices it with CalPriceAll and ProcessMaterial, and derives the door-level price fields from it.
 * It then runs a verifying price update, deletes the line's existing subject rows and inserts one
 * row per remaining material. A final header price update and a whole-invoice total update follow.
 * Two virtual hooks, which do nothing here, let a derived class read header data once and act on
 * each inserted detail row.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using ZENROVIO.IDALSM;
using ZENROVIO.IBLLWP;
using ZENROVIO.DBWork;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;
using System.Runtime.CompilerServices;
using ZENROVIO;
using ZENROVIO.Setting;


namespace ZENROVIO.BLLWP
{
    public partial class BLLSMInvoiceDetailWPSubject : BLLObjectBase, IBLLSMInvoiceDetailWPSubject
    {
        /// <summary>
        /// 订单行的计价，传入的物料数据来自BOM结果
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReCalPrice(DALExecuteArgs args,
                               t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceDetailID, t_BigID BOMHeaderID, t_BigID ProgramID,

                               ref t_Price DoorPriceAddMinus, ref t_Price DoorPriceAdjust, ref t_Price DoorPricePolicy,
                               ref t_Price OriginalBillPrice, ref t_Qty DoorComputePriceQty, ref t_Float DiscountRate, ref t_Float TaxRate,
                               ref t_Price OriginalBillPrice4Tax, ref t_Price OriginalRealBillPrice4Tax,
                               ref t_Amount OriginalTotalAmount, ref t_Amount OriginalTaxAmount, ref t_Amount OriginalDiscountAmount, ref t_Amount OriginalTotalAmount4Tax,

                               ref t_Price BillPrice, ref t_Price BillPrice4Tax, ref t_Price RealBillPrice4Tax,
                               ref t_Amount TotalAmount, ref t_Amount TaxAmount, ref t_Amount DiscountAmount, ref t_Amount TotalAmount4Tax,

                               ref t_Discount DoorPriceDiscount, ref t_Float MeterialDiscountRate
            )
        {
            // Stage timings in milliseconds, stored under keys D1 to D6 as each stage ends.
            // dtCommonStart is reset after each entry so that each timing covers only its own
            // stage.
            Dictionary<string, double> dicProfile = new Dictionary<string, double>();
            DateTime dtCommonStart = DateTime.Now;
            if (SettingDBType.SoftFlag == SettingDBType.enSoftFlag.Custom)
            {
                // In the Custom edition the incoming rate is inverted before any use, so 15
                // becomes 85. Every later price call receives this inverted value.
                DiscountRate.Value = 100 - DiscountRate.Value;
            }
            if (InvoiceDetailID.Value == null) throw new Exception("订单行无流水号！");
            if (BOMHeaderID.Value == null) throw new Exception("订单行无结果BOM号！");

            //取得订单头是什么结构, 以便确定是取非整体还是取整体的数据
            t_Status HeaderType;
            // The header type decides two things below: whether a pricing program is required, and
            // whether type 1 rows feed the door fields.
            dew.GetInvoiceHeaderType(args, InvoiceDetailID, ref HeaderType);
            // A null header type becomes 0, so HeaderType.Value.Value below cannot fail on null.
            HeaderType.IsNullToZero();
            int intHeaderType = HeaderType.Value.Value;
            // Header type 9 is the only type that may have no pricing program. For any other type,
            // a null or zero ProgramID stops the recalculation here, before anything is written.
            if (intHeaderType != 9)
            {
                if (ProgramID.Value == null || ProgramID.Value == 0) throw new Exception("订单行物料无关联计价项目！");
            }

            //订单行有效性检查
            IDALSMInvoiceDetail dalInvoiceDetail = ZENROVIO.DALFactorySM.DataAccess.CreateSMInvoiceDetail();
            // Validity checking of the order line runs only in the Standard edition.
            if (SettingDBType.SoftFlag == SettingDBType.enSoftFlag.Standard)
            {
                dalInvoiceDetail.CheckValid(args, InvoiceDetailID);
            }
            dicProfile.Add("D1", DateTime.Now.Subtract(dtCommonStart).TotalMilliseconds);
            dtCommonStart = DateTime.Now;

            DataTable dtItem = dew.GetMaterial(args);

            // CalPriceAll runs only when a program is set. With header type 9 and no program, the
            // material table reaches ProcessMaterial unpriced.
            if (ProgramID.Value != null && ProgramID.Value != 0)
            {
                CalPriceAll(args, SessionID, LoginName, InvoiceDetailID, BOMHeaderID, ProgramID, dtItem, HeaderType, new t_Status(0), new t_nText());
            }
            // dtItem is passed by ref, so ProcessMaterial may replace the table. Every step below
            // reads the table it returns.
            ProcessMaterial(args, SessionID, LoginName, InvoiceDetailID, BOMHeaderID, new t_Status(1), HeaderType, ref dtItem);
            dicProfile.Add("D2", DateTime.Now.Subtract(dtCommonStart).TotalMilliseconds);
            dtCommonStart = DateTime.Now;

            t_Amount theSubjectAmount = new t_Amount(0);
            // This amount is read before the update calls below and is passed into the verifying
            // update. Null is treated as 0.
            dew.GetOriginalReceiveTotalAmountReal(args, InvoiceDetailID, ref theSubjectAmount);
            theSubjectAmount.IsNullToZero();

            // For header type 7 the door fields are not taken from type 1 rows, either here or in
            // the loop. Those rows are then inserted like any other row.
            if (intHeaderType != 7)
            {
                //取当前订单行的物料表中所有的物料, 以此来获取其计价数据
                DataRow[] drIDs = dtItem.Select("WPProgramSubjectType = 1");
                // Only the first type 1 row is used here. The loop below sets the same three
                // fields again from each type 1 row, so the last such row decides their final
                // values.
                if (drIDs.Length > 0)
                {
                    DoorComputePriceQty.SetValueWithObject(drIDs[0]["SubjectPriceQty"]);
                    DoorPricePolicy.SetValueWithObject(drIDs[0]["SubjectPrice"]);
                    DoorPriceDiscount.SetValueWithObject(drIDs[0]["SubjectDiscount"]);
                }
            }

            //多个物料的原价与调整价的取值, 取汇总的值
            DoorPriceAddMinus.SetValueWithObject(0);
            // The sum covers every row, type 1 rows included. Compute returns DBNull when the
            // table is empty or all SubjectAmount values are null, and in that case the field
            // stays at the 0 set above. For example, rows with amounts 120, null and 30 give 150.
            object objDtorPriceAddMinus = dtItem.Compute("sum(SubjectAmount)", string.Empty);//取金额
            if (objDtorPriceAddMinus != DBNull.Value)
            {
                DoorPriceAddMinus.SetValueWithObject(objDtorPriceAddMinus.ToDecimal());
            }

            decimal decBillPrice = 0;
            t_Price theBillPrice = new t_Price(decBillPrice);
            //重算初始化
            dew.UpdateSMInvoiceDetailPricesVerify(args, SessionID, LoginName, InvoiceDetailID, BOMHeaderID,
                ref DoorPriceAddMinus, DoorPriceAdjust, DoorPricePolicy,
                ref OriginalBillPrice, DoorComputePriceQty, ref DiscountRate, ref TaxRate,
                ref OriginalTotalAmount,
                ref theBillPrice, ref DoorPriceDiscount, theSubjectAmount, new t_Bool());
            // Existing subject rows of the line are removed only after the verifying update and
            // before the insert loop. Each run therefore leaves exactly the newly inserted rows
            // and does not duplicate them.
            dew.DeleteByInvoiceDetailID(args, InvoiceDetailID);

            dicProfile.Add("D3", DateTime.Now.Subtract(dtCommonStart).TotalMilliseconds);
            dtCommonStart = DateTime.Now;

            // The result is only passed on to the detail hook, and is null unless a derived class
            // overrides the header hook.
            DataRow drHeader = this.SMInvoiceDetailWPSubject_ReCalPriceHeader4Pluging(args, SessionID, LoginName, InvoiceDetailID);
            dicProfile.Add("D4", DateTime.Now.Subtract(dtCommonStart).TotalMilliseconds);
            dtCommonStart = DateTime.Now;

            foreach (DataRow drItem in dtItem.Rows)
            {
                t_BigID InvoiceDetailWPSubjectID = new t_BigID();
                t_nDesc WPSubjectName = new t_nDesc(drItem["WPSubjectName"]);
                t_Status WPSubjectType = new t_Status(drItem["WPSubjectType"]);

                t_Qty SubjectFactQty = new t_Qty();
                // A DBNull cell has an empty string form, so a null cell leaves the value unset
                // instead of failing in Convert. The same test guards each numeric column below.
                if (drItem["SubjectFactQty"].ToString() != "")
                    SubjectFactQty.Value = Convert.ToDecimal(drItem["SubjectFactQty"]);

                t_Qty SubjectPriceQty = new t_Qty();
                if (drItem["SubjectPriceQty"].ToString() != "")
                    SubjectPriceQty.Value = Convert.ToDecimal(drItem["SubjectPriceQty"]);

                t_Price SubjectPrice = new t_Price();
                if (drItem["SubjectPrice"].ToString() != "")
                    SubjectPrice.Value = Convert.ToDecimal(drItem["SubjectPrice"]);

                t_Amount SubjectAmount = new t_Amount();
                if (drItem["SubjectAmount"].ToString() != "")
                    SubjectAmount.Value = Convert.ToDecimal(drItem["SubjectAmount"]);

                t_Desc SubjectUOM = new t_Desc(drItem["SubjectUOM"]);

                t_Qty ItemAttrib1 = new t_Qty();
                if (drItem["ItemAttrib1"].ToString() != "")
                    ItemAttrib1.Value = Convert.ToDecimal(drItem["ItemAttrib1"]);

                t_Qty ItemAttrib2 = new t_Qty();
                if (drItem["ItemAttrib2"].ToString() != "")
                    ItemAttrib2.Value = Convert.ToDecimal(drItem["ItemAttrib2"]);

                t_Qty ItemAttrib3 = new t_Qty();
                if (drItem["ItemAttrib3"].ToString() != "")
                    ItemAttrib3.Value = Convert.ToDecimal(drItem["ItemAttrib3"]);

                t_nDesc ItemAttrib4 = new t_nDesc(drItem["ItemAttrib4"]);
                t_nDesc ItemAttrib5 = new t_nDesc(drItem["ItemAttrib5"]);
                t_nDesc ItemAttrib6 = new t_nDesc(drItem["ItemAttrib6"]);
                t_nDesc Description = new t_nDesc(drItem["Description"]);

                t_BigID ItemNCodeID = new t_BigID();
                if (drItem["ItemNCodeID"].ToString() != "")
                    ItemNCodeID.Value = Convert.ToInt64(drItem["ItemNCodeID"]);

                t_BigID BOMDetailID = new t_BigID();
                if (drItem["BOMDetailID"].ToString() != "")
                    BOMDetailID.Value = Convert.ToInt64(drItem["BOMDetailID"]);

                t_Float SubjectDiscount = new t_Float();
                if (drItem["SubjectDiscount"].ToString() != "")
                    SubjectDiscount.Value = Convert.ToDecimal(drItem["SubjectDiscount"]);

                t_ID DetailIndex = new t_ID(drItem["DetailIndex"]);

                byte bytProgramSubjectType = 0;
                if (drItem["WPProgramSubjectType"] != DBNull.Value)
                    bytProgramSubjectType = Convert.ToByte(drItem["WPProgramSubjectType"]);

                t_nDesc BOMDoorShapeIndexName = new t_nDesc("");
                // These columns may be absent from the table ProcessMaterial returns. A missing
                // column, or a null cell, gives an empty name.
                if (dtItem.Columns.Contains("BOMDoorShapeIndexName"))
                {
                    string strBOMDoorShapeIndexName = drItem["BOMDoorShapeIndexName"] == DBNull.Value ? "" : drItem["BOMDoorShapeIndexName"].ToString();
                    BOMDoorShapeIndexName = new t_nDesc(strBOMDoorShapeIndexName);
                }
                t_nDesc SingleNumName = new t_nDesc("");
                if (dtItem.Columns.Contains("SingleNumName"))
                {
                    string strSingleNumName = drItem["SingleNumName"] == DBNull.Value ? "" : drItem["SingleNumName"].ToString();
                    SingleNumName = new t_nDesc(strSingleNumName);
                }
                t_Status IsManual = new t_Status();
                // IsManual and InvoiceDetailChildItemID are read only when their columns exist.
                // Otherwise they stay as default values.
                if (dtItem.Columns.Contains("IsManual"))
                {
                    byte bytIsManual = Convert.ToByte(drItem["IsManual"]);
                    IsManual = new t_Status(bytIsManual);
                }
                t_BigID InvoiceDetailChildItemID = new t_BigID();
                if (dtItem.Columns.Contains("InvoiceDetailChildItemID"))
                {
                    InvoiceDetailChildItemID.SetValueWithObject(drItem["InvoiceDetailChildItemID"]);
                }

                // Type 1 rows outside header type 7 carry the door's own price. They only set the
                // door fields and are never stored as subject rows.
                if (bytProgramSubjectType == 1 && intHeaderType != 7)
                {
                    DoorComputePriceQty.SetValueWithObject(drItem["SubjectPriceQty"]);
                    DoorPricePolicy.SetValueWithObject(drItem["SubjectPrice"]);
                    DoorPriceDiscount.SetValueWithObject(drItem["SubjectDiscount"]);
                    continue;
                }

                // Insert returns the new row's ID through out. That ID is then handed to the
                // detail hook together with the same values that were stored.
                dew.Insert(args, out InvoiceDetailWPSubjectID, InvoiceDetailID, WPSubjectName, WPSubjectType, SubjectFactQty, SubjectPriceQty, SubjectPrice, SubjectAmount, SubjectUOM,
                    ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, Description, ItemNCodeID, BOMDetailID, SubjectDiscount, DetailIndex,
                    BOMDoorShapeIndexName, SingleNumName, IsManual, InvoiceDetailChildItemID);
                this.SMInvoiceDetailWPSubject_ReCalPriceDetail4Pluging(args, SessionID, LoginName, drHeader, InvoiceDetailWPSubjectID, InvoiceDetailID, WPSubjectName, WPSubjectType,
                    SubjectFactQty, SubjectPriceQty, SubjectPrice, SubjectAmount, SubjectUOM, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6,
                    Description, ItemNCodeID, BOMDetailID, SubjectDiscount, DetailIndex);
            }
            dicProfile.Add("D5", DateTime.Now.Subtract(dtCommonStart).TotalMilliseconds);
            dtCommonStart = DateTime.Now;

            // The final header update runs with detail calculation switched on and with a soft
            // flag of 1 for the Custom edition, 0 otherwise. It writes back every ref price and
            // amount field to the caller.
            t_Bool theIsCalDetail = new t_Bool(1);
            theBillPrice = new t_Price(decBillPrice);
            t_Status theSoftFlag = new t_Status(SettingDBType.SoftFlag == SettingDBType.enSoftFlag.Custom ? 1 : 0);
            //表头的页面计算
            this.dew.UpdateSMInvoiceDetailPrices(args, SessionID, LoginName, theSoftFlag, InvoiceDetailID, BOMHeaderID,
                ref DoorPriceAddMinus, ref DoorPriceAdjust, ref DoorPricePolicy, ref OriginalBillPrice, ref DoorComputePriceQty, ref DiscountRate, ref TaxRate, ref OriginalBillPrice4Tax, ref OriginalRealBillPrice4Tax,
                ref OriginalTotalAmount, ref OriginalTaxAmount, ref OriginalDiscountAmount, ref OriginalTotalAmount4Tax, ref BillPrice, ref BillPrice4Tax, ref RealBillPrice4Tax,
                ref TotalAmount, ref TaxAmount, ref DiscountAmount, ref TotalAmount4Tax, theBillPrice, ref DoorPriceDiscount, theIsCalDetail, ref MeterialDiscountRate);

            // The D6 timing covers the header update only. The whole-invoice total recalculation
            // after it is not timed.
            dicProfile.Add("D6", DateTime.Now.Subtract(dtCommonStart).TotalMilliseconds);
            dtCommonStart = DateTime.Now;
            //计算整单金额
            this.dew.UpdateSMInvoiceDetailPricesSum(args, theSoftFlag, InvoiceDetailID);
        }

        /// <summary>
        /// Header hook, called once per recalculation before the insert loop. The base version
        /// returns null, and its result reaches every detail hook call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DataRow SMInvoiceDetailWPSubject_ReCalPriceHeader4Pluging(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceDetailID)
        {
            return null;
        }

        /// <summary>
        /// Detail hook, called once for each inserted subject row, right after its insert, with
        /// that row's new ID and field values. The base version does nothing, and type 1 rows
        /// skipped by the loop never reach it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SMInvoiceDetailWPSubject_ReCalPriceDetail4Pluging(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, DataRow drHeader,
            t_BigID InvoiceDetailWPSubjectID, t_BigID InvoiceDetailID, t_nDesc WPSubjectName, t_Status WPSubjectType,
            t_Qty SubjectFactQty, t_Qty SubjectPriceQty, t_Price SubjectPrice, t_Amount SubjectAmount, t_Desc SubjectUOM,
            t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_nDesc Description, t_BigID ItemNCodeID, t_BigID BOMDetailID, t_Float SubjectDiscount, t_ID DetailIndex)
        {
        }

    }

}
