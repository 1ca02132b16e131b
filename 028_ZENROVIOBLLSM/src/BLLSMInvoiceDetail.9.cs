/*
 * Validates an edit to one invoice detail line, stages every input on a DetailUpdateRunner, and
 * runs the runner's RunDetailUpdate inside a transaction through RunInTransaction. Update first
 * copies parameters into runner fields and normalises nulls. It then runs header,
 * customer-permission, production-number, closed-bill and modified-bill checks, builds colour text
 * from the door parameters, loads item pricing settings and the stored detail, and checks the
 * remaining quantity on a linked source line. After the transaction, results the delegate leaves
 * on the runner (OrderId, ReservedQty, UnitPrice, LineAmount, TaxAmount, ReceivedQty, BatchId) are
 * copied back into the ref and out parameters, and an auto refresh is started. The runner is the
 * only state shared with the delegate, so every field it reads must be set before RunInTransaction
 * is called.
 */
using System;
using System.Collections.Generic;
using ZENROVIO.BLLCommon;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSM.IBLLSMInvoiceDetail
    {
        #region IBLLSMInvoiceDetail 成员

        public void Update(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceNo, t_BigID InvoiceDetailID, ref t_BigID BOMHeaderID, t_BigID BOMDoorHeaderID, t_BigID ItemNCodeID, t_Qty InvoiceQty, t_Price DoorPricePolicy, ref t_Qty DoorComputePriceQty, t_Price DoorPriceAddMinus, t_Float DiscountRate, ref t_Price OriginalBillPrice, ref t_Amount OriginalTotalAmount, out t_Amount OriginalDiscountAmount, t_BigDesc Description, t_BigDesc DoorPriceAddMinusDesc, t_nDesc BOMParmCode, t_nDesc BOMDoorParmValue, t_nDesc BOMDoorParmIsVerifyStr, t_Bool IsNeedUpdateBOMDoor, t_Bool IsSpecial, t_Amount DoorPriceAdjust, out t_Qty FactDoorComputePriceQty, t_Float MeterialDiscountRate, t_Bool IsIngoreModify, t_Qty SNQty, t_Desc UOM, t_Price RoundAmount, t_Price RoundPrice, t_nDesc CustomBrand, t_nDesc RepairResion, t_Status RepairPrincipal, t_Price RepairPrice, t_Bool IsCustomDoor, t_Status ItemType, t_Status DimensionType, t_BigID BOMDoorStructHeaderID, t_Table DTWPDoorInfo, t_Object ParmValueList, t_ID DetailIndex, ref t_BigID InvoiceDetailWPDoorInfoID)
        {
            // The runner's field names do not follow the parameter names (InvoiceQty goes to
            // ScrapQty, InvoiceDetailID to RepairId, SessionID to ParentId, BOMParmCode to
            // Location), so trace the assignments below rather than the names when changing either
            // side.
            DetailUpdateRunner runner = new DetailUpdateRunner();
            decimal InvoiceQtySum = decimal.Zero;
            string strIncludeMiddlewarePlate = "";
            string strMatteForeParmCode = "";
            string strMatteInsideParmCode = "";
            string[] parmCodes;
            t_nDesc FormulaParams = default(t_nDesc);
            // The delegate is bound to this runner instance, so it sees every field assigned after
            // this line when RunInTransaction invokes it.
            DBHelper.ExecInTransDelegate dlg = new DBHelper.ExecInTransDelegate(runner.RunDetailUpdate);

            runner.Owner = this;
            runner.IsValid = IsNeedUpdateBOMDoor;
            runner.HeaderId = BOMDoorHeaderID;
            runner.DetailId = ItemNCodeID;
            runner.ParentId = SessionID;
            runner.UserId = LoginName;
            runner.Location = BOMParmCode;
            runner.Category = BOMDoorParmValue;
            runner.RepairId = InvoiceDetailID;
            runner.ScrapQty = InvoiceQty;
            runner.IsLocked = IsCustomDoor;
            runner.DiscountRate = DiscountRate;
            runner.ListPrice = DoorPricePolicy;
            runner.TaxRate = MeterialDiscountRate;
            runner.CostPrice = DoorPriceAddMinus;
            runner.RepairPrice = RoundPrice;
            runner.BasePrice = RepairPrice;
            runner.DiscountAmount = DoorPriceAdjust;
            runner.SalePrice = RoundAmount;
            runner.ExecuteArgs = args;
            runner.MaterialId = InvoiceNo;
            runner.LongDescription = Description;
            runner.LongNote = DoorPriceAddMinusDesc;
            runner.IsRepair = IsSpecial;
            runner.OptionalRemark = CustomBrand;
            runner.DescriptionText = UOM;
            runner.ItemStatus = DimensionType;
            runner.LinkedId = BOMDoorStructHeaderID;
            runner.IndexId = DetailIndex;
            runner.TableName = DTWPDoorInfo;
            runner.ExtraRemark4 = RepairResion;
            runner.ExtraStatus = RepairPrincipal;
            // ItemType is null-normalised here because it is compared with 30 before SearchText is
            // built.
            ItemType.IsNullToZero();
            // A null long description is replaced by an empty one, so code reading LongDescription
            // gets a string rather than null.
            runner.LongDescription = runner.LongDescription.Value == null ? new t_BigDesc("") : runner.LongDescription;
            // DetailStatus defaults to 0 and keeps that value unless the invoice header row is
            // found.
            runner.DetailStatus = new t_Status((byte)0);
            runner.IndexId.IsNullToZero();
            runner.TableCache = new Dictionary<int, DataTable>();
            // The cast uses "as", so a ParmValueList holding any object other than Dictionary<int,
            // DataTable> leaves TableCache null instead of the empty dictionary created above.
            if (ParmValueList.Value != null)
            {
                runner.TableCache = ParmValueList.Value as Dictionary<int, DataTable>;
            }

            // The header is looked up by InvoiceNo. With no header row, PreferenceBill is not read
            // and the customer permission check is not run. With a row, the check uses the current
            // login, the header's customer and status 4.
            using (DataTable dtSMInvoiceHeader = (DataTable)QueryInvoiceHeader(mSMInvoiceHeader, runner.ExecuteArgs, runner.MaterialId))
            {
                if (dtSMInvoiceHeader.Rows.Count > 0)
                {
                    DataRow drHeader = dtSMInvoiceHeader.Rows[0];
                    runner.DetailStatus.Value = ToByteValue(drHeader["PreferenceBill"]);
                    VerifyCustomerPermission(mSBPermissionCustomerData, runner.ExecuteArgs, new t_nUser((string)GetLoginName(runner.ExecuteArgs)), new t_BigID(drHeader["CustomerNCodeID"]), new t_Status((byte)4));
                }
            }

            // The production-number check runs only when CustomBrand is non-empty and coding rule
            // 220 exists. A DBNull AllowRepeat counts as not allowed. The Select excludes this
            // detail's own InvoiceDetailID, so saving the same number again on the same line
            // passes.
            if (runner.OptionalRemark.Value != null && runner.OptionalRemark.Value != "")
            {
                DataTable dtSMBillCodeRule = (DataTable)InvokeGetBillCodingRuleHeader(mBDBillCodingRule, runner.ExecuteArgs, new t_BigID(220L));
                if (dtSMBillCodeRule.Rows.Count > 0)
                {
                    bool allowRepeat = dtSMBillCodeRule.Rows[0]["AllowRepeat"] != DBNull.Value && ToBool(dtSMBillCodeRule.Rows[0]["AllowRepeat"]);
                    if (!allowRepeat && ((DataTable)InvokeGetInvoiceDetailByCustomBrand(mSMInvoiceDetail, runner.ExecuteArgs, runner.ParentId, runner.OptionalRemark)).Select("InvoiceDetailID <>" + runner.RepairId.Value).Length > 0)
                    {
                        throw new Exception("已存在生产单号");
                    }
                }
            }

            // The closed-bill check runs before any null normalisation or lookups that feed the
            // transaction.
            VerifyBillIsClosed(runner.ExecuteArgs, runner.RepairId);

            // A missing SNQty defaults to the raw InvoiceQty value. This runs before ScrapQty is
            // normalised, so a null InvoiceQty leaves SNQty null.
            if (SNQty.Value == null)
            {
                SNQty.Value = runner.ScrapQty.Value;
            }
            runner.IsLocked.IsNullToZero();
            runner.BasePrice.IsNullToZero();
            IsIngoreModify.IsNullToZero();
            runner.DiscountAmount.IsNullToZero();
            // Outputs are zeroed up front and overwritten from runner fields after the transaction
            // succeeds.
            OriginalBillPrice = new t_Price(decimal.Zero);
            OriginalTotalAmount = new t_Amount(decimal.Zero);
            OriginalDiscountAmount = new t_Amount(decimal.Zero);
            FactDoorComputePriceQty = new t_Qty(decimal.Zero);
            runner.TaxRate.IsNullToZero();
            runner.ScrapQty.IsNullToZero();
            runner.IsValid.IsNullToZero();
            runner.ListPrice.IsNullToZero();
            runner.CostPrice.IsNullToZero();
            runner.DiscountRate.IsNullToZero();
            runner.IsRepair.IsNullToZero();
            runner.CostPrice.IsNullToZero();
            runner.RepairPrice.IsNullToZero();
            // Runner output fields are reset to known defaults so RunDetailUpdate starts from a
            // clean state. The three ref inputs enter through WorkOrderId (BOMHeaderID),
            // ReservedQty (DoorComputePriceQty) and BatchId (InvoiceDetailWPDoorInfoID).
            runner.OrderId = default(t_BigID);
            runner.RequiredQty = default(t_Qty);
            runner.ReturnedQty = default(t_Qty);
            runner.StockQty = default(t_Qty);
            runner.Remark = default(t_nDesc);
            runner.Description = default(t_nDesc);
            runner.Coding = default(t_nDesc);
            runner.BaseQty = default(t_Qty);
            runner.InvoiceStatus = new t_Status((byte)0);
            runner.LineStatus = new t_Status((byte)0);
            runner.PendingQty = new t_Qty(decimal.Zero);
            runner.ShippedQty = new t_Qty(decimal.Zero);
            runner.ReservedQty = new t_Qty(decimal.Zero);
            runner.UnitPrice = new t_Price(decimal.Zero);
            runner.LineAmount = new t_Amount(decimal.Zero);
            runner.TaxAmount = new t_Amount(decimal.Zero);
            // The discount rate arrives as a percentage and is stored as a fraction, so 15 becomes
            // 0.15. This runs after the null normalisation above, so a missing rate becomes 0.
            runner.DiscountRate.Value = runner.DiscountRate.Value / 100;
            runner.ProductId = default(t_BigID);
            runner.Quantity = default(t_Qty);
            runner.UsedQuantity = new t_Qty(decimal.Zero);
            runner.WorkOrderId = default(t_BigID);
            runner.TargetId = default(t_BigID);
            runner.WorkOrderId.Value = BOMHeaderID.Value;
            runner.ReservedQty.Value = DoorComputePriceQty.Value;
            runner.BatchId = new t_BigID(InvoiceDetailWPDoorInfoID.Value);
            runner.ReceivedQty = new t_Qty(decimal.Zero);

            // Finds which BOM parameter codes carry ParmCodeContent 3 (middleware plate), 71
            // (inside matte) and 72 (outer matte). isnull treats a missing content as 0, only the
            // first match is used, and no match leaves the code empty, which disables that branch
            // below.
            using (DataTable dtAllParm = (DataTable)InvokeGetAllParm(mSMInvoiceDetail, runner.ExecuteArgs))
            {
                DataRow[] dr = dtAllParm.Select(" isnull(ParmCodeContent, 0) = 3");
                if (dr.Length > 0)
                {
                    strIncludeMiddlewarePlate = dr[0]["BOMParmCode"].ToString().Trim();
                }

                dr = dtAllParm.Select(" isnull(ParmCodeContent, 0) = 71");
                if (dr.Length > 0)
                {
                    strMatteInsideParmCode = dr[0]["BOMParmCode"].ToString().Trim();
                }

                dr = dtAllParm.Select(" isnull(ParmCodeContent, 0) = 72");
                if (dr.Length > 0)
                {
                    strMatteForeParmCode = dr[0]["BOMParmCode"].ToString().Trim();
                }
            }

            // Location holds parameter codes and Category their values, both separated by '\r' and
            // aligned by position. For example, codes "A\rB" with values "1\r2" give B the value
            // "2". Location must be non-null here.
            parmCodes = runner.Location.Value.Split('\r');

            runner.ExtraRemark1 = default(t_nDesc);
            runner.ExtraRemark2 = default(t_nDesc);
            runner.ExtraRemark3 = default(t_nDesc);

            // The colour handling runs only when no door-info table was passed in and a stored WP
            // door info id exists to read colours from.
            if (runner.TableName.Value == null && InvoiceDetailWPDoorInfoID.Value != null)
            {
                string innerColor = "";
                string outerColor = "";
                string color = "";
                string[] parmValues;
                int parmIndex = 0;

                DataTable dtWPDoorInfo = (DataTable)InvokeGetInvoiceDetailWpDoorInfo(mSMInvoiceDetail, runner.ExecuteArgs, InvoiceDetailWPDoorInfoID);
                if (dtWPDoorInfo.Rows.Count > 0)
                {
                    DataRow drDoor = dtWPDoorInfo.Rows[0];
                    innerColor = drDoor["WPInnerColorNCodeName"] == DBNull.Value ? "" : drDoor["WPInnerColorNCodeName"].ToString().Trim();
                    outerColor = drDoor["WPOuterColorNCodeName"] == DBNull.Value ? "" : drDoor["WPOuterColorNCodeName"].ToString().Trim();
                    color = drDoor["WPColorNCodeName"] == DBNull.Value ? "" : drDoor["WPColorNCodeName"].ToString().Trim();
                }

                // parmValues must have at least as many entries as parmCodes, because indexes
                // found in parmCodes are used to read it.
                parmValues = runner.Category.Value.Split('\r');

                // ExtraRemark2 (inner colour) takes the inside-matte parameter's value when that
                // code is present, and otherwise the stored inner colour name.
                if (strMatteInsideParmCode != "" && Array.IndexOf(parmCodes, strMatteInsideParmCode) >= 0)
                {
                    parmIndex = Array.IndexOf(parmCodes, strMatteInsideParmCode);
                    runner.ExtraRemark2.Value = parmValues[parmIndex];
                }
                else
                {
                    runner.ExtraRemark2.Value = innerColor;
                }

                // ExtraRemark3 (outer colour) follows the same rule with the outer-matte code and
                // the stored outer colour name.
                if (strMatteForeParmCode != "" && Array.IndexOf(parmCodes, strMatteForeParmCode) >= 0)
                {
                    parmIndex = Array.IndexOf(parmCodes, strMatteForeParmCode);
                    runner.ExtraRemark3.Value = parmValues[parmIndex];
                }
                else
                {
                    runner.ExtraRemark3.Value = outerColor;
                }

                // When the middleware plate code is present, ExtraRemark1 takes its value. If
                // either colour is non-empty, the plate's value is instead replaced with combined
                // colour text and ExtraRemark1 is cleared.
                if (strIncludeMiddlewarePlate != "" && Array.IndexOf(parmCodes, strIncludeMiddlewarePlate) >= 0)
                {
                    parmIndex = Array.IndexOf(parmCodes, strIncludeMiddlewarePlate);
                    runner.ExtraRemark1.Value = parmValues[parmIndex];

                    if (runner.ExtraRemark2.Value != "" || runner.ExtraRemark3.Value != "")
                    {
                        t_BigID doubleColourLayout;
                        t_SmallID smallID;
                        // The DoubleColourContentLayout setting is read per ParentId and picks the
                        // order of the two colours.
                        mSBConfig.GetBigint(runner.ExecuteArgs, runner.ParentId, new t_Desc("DoubleColourContentLayout"), out doubleColourLayout, out smallID);

                        // By default the text is inner then outer, so inner W and outer G give
                        // "内W外G". A layout value of 1 swaps this to "外G内W".
                        string colourText = string.Concat("内", runner.ExtraRemark2.Value, "外", runner.ExtraRemark3.Value);
                        if (doubleColourLayout.Value == 1)
                        {
                            colourText = string.Concat("外", runner.ExtraRemark3.Value, "内", runner.ExtraRemark2.Value);
                        }

                        parmValues[parmIndex] = colourText;
                        runner.ExtraRemark1.Value = "";

                        // The values are rejoined with '\r' so the rewritten Category stays
                        // aligned with Location. Empty entries at the start get no separator and
                        // collapse, while empty entries after a non-empty one are kept.
                        string newParmValue = "";
                        foreach (string parmValue in parmValues)
                        {
                            if (newParmValue != "")
                            {
                                newParmValue = newParmValue + "\r";
                            }
                            newParmValue = newParmValue + parmValue;
                        }
                        runner.Category.Value = newParmValue;
                    }
                }
                else
                {
                    // Without a middleware plate code, ExtraRemark1 falls back to the stored
                    // general colour name.
                    runner.ExtraRemark1.Value = color;
                }
            }

            // The BOM parameter values are loaded by BOMHeaderID. SearchText is built from
            // Location and the possibly rewritten Category, so combined colour text flows into it.
            // Item type 30 skips this and keeps SearchText empty.
            runner.DetailTable = (DataTable)InvokeGetBomParmValue(mSMInvoiceDetail, runner.ExecuteArgs, BOMHeaderID);
            runner.SearchText = "";
            if (ItemType.Value != 30)
            {
                runner.SearchText = ReplaceParmTokens(runner.ExecuteArgs, runner.Location, runner.Category);
            }

            // A non-zero IsIngoreModify skips the check that the bill has not been modified.
            if (IsIngoreModify.Value == 0)
            {
                VerifyBillNotModified(mIBLLSMModifyBillHeader, runner.ExecuteArgs, runner.RepairId);
            }

            // Door pricing settings for the item (method, mode, radix, minimum area) go into
            // InvoiceStatus, LineStatus, PendingQty and ShippedQty. Absent or DBNull columns keep
            // the zero defaults set earlier.
            using (DataTable dtItem = (DataTable)QueryMmItemBase(mSMInvoiceDetail, runner.ExecuteArgs, runner.DetailId))
            {
                if (dtItem.Rows.Count > 0)
                {
                    DataRow drItem = dtItem.Rows[0];
                    if (drItem["DoorComputePriceMethod"] != DBNull.Value)
                    {
                        runner.InvoiceStatus.Value = ToByteValue(drItem["DoorComputePriceMethod"]);
                    }

                    if (drItem["DoorComputePriceMode"] != DBNull.Value)
                    {
                        runner.LineStatus.SetValueWithObject(drItem["DoorComputePriceMode"]);
                    }

                    if (drItem["DoorComputePriceRadix"] != DBNull.Value)
                    {
                        runner.PendingQty.SetValueWithObject(drItem["DoorComputePriceRadix"]);
                    }

                    if (drItem["DoorComputePriceMinArea"] != DBNull.Value)
                    {
                        runner.ShippedQty.SetValueWithObject(drItem["DoorComputePriceMinArea"]);
                    }
                }
            }

            // Reads the stored version of this detail: its previous item, previous price quantity
            // and previous invoice quantity. If no row exists, InvoiceQtySum stays 0, so the whole
            // new quantity counts as an increase.
            using (DataTable dtSMInvoiceDetail = (DataTable)QueryInvoiceDetailsByIds(mSMInvoiceDetail, runner.ExecuteArgs, runner.ParentId, runner.RepairId))
            {
                if (dtSMInvoiceDetail.Rows.Count > 0)
                {
                    DataRow dr = dtSMInvoiceDetail.Rows[0];
                    if (dr["ItemNCodeID"] != DBNull.Value)
                    {
                        runner.ProductId.Value = ToLong(dr["ItemNCodeID"]);
                    }

                    if (dr["DoorComputePriceQty"] != DBNull.Value)
                    {
                        runner.Quantity.Value = ToDecimalValue(dr["DoorComputePriceQty"]);
                    }

                    if (dr["InvoiceQty"] != DBNull.Value)
                    {
                        InvoiceQtySum = ToDecimalValue(dr["InvoiceQty"]);
                    }
                }
            }

            // TotalAmount is the change in quantity: new 10 against stored 6 gives 4. A reduction
            // gives a negative value.
            runner.TotalAmount = runner.ScrapQty.Value.Value - InvoiceQtySum;

            // For a line linked to a finished-product source detail, the remaining source quantity
            // is the source InvoiceQty minus what is already used, with DBNull counted as 0. It
            // must cover the increase. For example, source 20 with 18 used leaves 2, so an
            // increase of 4 throws. The message reports the remaining count and the full new
            // quantity, not the increase.
            using (DataTable dtSMInvoiceDetailEX = (DataTable)QueryInvoiceDetailEx(mSMInvoiceDetailEX, runner.ExecuteArgs, runner.RepairId))
            {
                if (dtSMInvoiceDetailEX.Rows.Count > 0 && dtSMInvoiceDetailEX.Rows[0]["FinishProductInvoiceDetailID"] != DBNull.Value)
                {
                    runner.TargetId.SetValueWithObject(dtSMInvoiceDetailEX.Rows[0]["FinishProductInvoiceDetailID"]);

                    decimal FinishProductUsedQty = decimal.Zero;
                    DataTable dtUsed = (DataTable)QueryInvoiceDetailExField(mSMInvoiceDetailEX, runner.ExecuteArgs, runner.TargetId);
                    if (dtUsed.Rows.Count > 0)
                    {
                        FinishProductUsedQty = dtUsed.Rows[0]["FinishProductUsedInvoiceQty"] == DBNull.Value ? decimal.Zero : ToDecimalValue(dtUsed.Rows[0]["FinishProductUsedInvoiceQty"]);
                    }

                    decimal CanUsedQty = decimal.Zero;
                    DataTable dtSource = (DataTable)QueryInvoiceDetailFieldById(mSMInvoiceDetail, runner.ExecuteArgs, runner.ParentId, runner.TargetId);
                    if (dtSource.Rows.Count > 0)
                    {
                        CanUsedQty = dtSource.Rows[0]["InvoiceQty"] == DBNull.Value ? decimal.Zero : ToDecimalValue(dtSource.Rows[0]["InvoiceQty"]);
                    }

                    decimal result = CanUsedQty - FinishProductUsedQty;

                    if (result < runner.TotalAmount)
                    {
                        throw new Exception(string.Format("源单剩余数量不足,当前剩余套数为{0},不足{1}套", result.ToString("0"), runner.ScrapQty.Value));
                    }
                }
            }

            // The door area is written straight into the runner field through out, which the
            // language allows only because UsedQuantity is a field.
            mMMBOMHeader.GetDoorAreaCal(runner.ExecuteArgs, runner.ParentId, runner.UserId, BOMHeaderID, runner.DetailId, out runner.UsedQuantity);

            runner.IssuedQty = new t_Qty(decimal.Zero);
            // The formula parameter with code content "1" is parsed into IssuedQty. A null, empty
            // or blank value leaves it at 0.
            mMMBOMHeader.GetDoorParmByCodeContent(runner.ExecuteArgs, runner.ParentId, runner.UserId, BOMHeaderID, new t_Code("1"), out FormulaParams);
            if (FormulaParams.Value != null && FormulaParams.Value != "")
            {
                runner.IssuedQty.Value = FormulaParams.Value.TrimEnd() == "" ? decimal.Zero : StringToDecimal(FormulaParams.Value);
            }

            // Both settings are read without a ParentId: SMRoundConfig into PriceListId and
            // TSBillDetailCanEdit into IsConfirmed. SmallId is overwritten by the second call.
            mSBConfig.GetBigint(runner.ExecuteArgs, default(t_BigID), new t_Desc("SMRoundConfig"), out runner.PriceListId, out runner.SmallId);
            mSBConfig.GetBool(runner.ExecuteArgs, default(t_BigID), new t_Desc("TSBillDetailCanEdit"), out runner.IsConfirmed, out runner.SmallId);

            // Negative checks run last, after all lookups. ListPrice here holds DoorPricePolicy,
            // and both values were null-normalised to 0 first.
            if (runner.ScrapQty.Value < 0 || runner.ListPrice.Value < 0)
            {
                throw new Exception("数量、材料单价均不能为负数!");
            }

            // RunDetailUpdate runs with the runner state prepared above. The ref and out copies
            // below happen only if it returns without throwing.
            RunInTransaction(runner.ExecuteArgs, dlg);

            // Results are copied back through .Value onto the ref and out objects, so callers
            // receive the values computed inside the transaction.
            BOMHeaderID.Value = runner.OrderId.Value;
            DoorComputePriceQty.Value = runner.ReservedQty.Value;
            OriginalBillPrice.Value = runner.UnitPrice.Value;
            OriginalTotalAmount.Value = runner.LineAmount.Value;
            OriginalDiscountAmount.Value = runner.TaxAmount.Value;
            FactDoorComputePriceQty.Value = runner.ReceivedQty.Value;
            InvoiceDetailWPDoorInfoID.Value = runner.BatchId.Value;

            // Auto refresh for this detail is started after the transaction has completed, outside
            // it.
            StartAutoFlesh(mBLLAutoFlesh, runner.ExecuteArgs, default(t_BigID), runner.RepairId, new t_Status((byte)0));
        }

        #endregion
    }
}
