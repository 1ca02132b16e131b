/*
 * Turns one set of door-structure material values into a row of the returnContents table, or adds
 * nothing when the inputs do not qualify. Control runs in a fixed order: fill in defaults and
 * normalize the formula texts, resolve the structure and child item codes from the cjj and cjw
 * lookups, and adjust lengths for special materials. Only after that is a row taken from the
 * table, filled column by column and handed to cpn. The method reads the class members cjj, cjo,
 * cjw, cle and clm and adds to the mFlexibleCount field, so its result depends on what those
 * members hold when it runs.
 */
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

using ZENROVIO.Base;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.DALProfile;
using ZENROVIO.DBWork;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        /// <summary>
        /// Every input arrives as a typed wrapper whose Value may be null. Several wrappers are
        /// rewritten in place before use, so later steps see the normalized values, not the ones
        /// passed in. Nothing is returned. The only effects are the row passed to cpn at the end
        /// and the change to mFlexibleCount. Each of the three early returns happens before cpl is
        /// called, so on those paths returnContents is never touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillBOMDoorMaterialRow(DALExecuteArgs e, t_Desc xLeafName, t_ID xUnitFormulaType, t_BigID xUnitProgramID, t_ID xWPUnitType, t_BigID xDoorStructSeriesID, t_ID xBOMDoorStructType, t_Formula xItemAttrib1Formula, t_Formula xItemAttrib2Formula, t_Formula xItemAttrib3Formula, t_Formula xItemAttrib4Formula, t_Formula xItemAttrib5Formula, t_Formula xItemAttrib6Formula, t_Formula xNeedQtyFormula, t_Status xHorizontalType
    , t_ID xLeftConnectType, t_ID xRightConnectType, t_ID xTopConnectType, t_ID xBottomConnectType, t_Formula xCutAngleFormula, t_Formula xEffectFormula, t_ID xDetailIndex, t_BigID xFactorySeriesMaterialID, t_BigID xChildItemNCodeID, t_BigID xBOMDoorStructNCodeID, t_Bool xIsLockRate, t_ID xGlassInstallType, t_nDesc xDescription, t_nDesc xSeriesMaterialName, t_Status xSpecialType, t_Qty xGlassSpaceWidth
    , t_nDesc xStructCodeKey, t_ID xChildItemFormulaType, t_Float xScrapPercent, t_Bool xIsBackFlush, t_BigID xWorkProcedureNCodeID, t_Price xBOMDoorUnitPrice, t_Formula xBOMDoorAddPriceFormula, t_Price xChildItemEvaluatePrice, t_Formula xChildItemEvaluateFormula, t_BigID xPurchaseWorkProcedureNCodeID, t_Formula xDoorExplainFormula, t_Bool xIsRelateProductionTask, t_Status xIsNotGenToChild, t_Formula xPurchaseWorkProcedureFormula, t_Status xMaterialClassType, t_nText xMaterialProduceInfo, t_nDesc xComputePriceParmValue
    , DataRow row, ref DataTable returnContents, t_Status xUseQtyFormulaType, t_Float xItemSndUOMRate, t_Desc xProduceRemarks, t_Bool xNotMerge, t_Bool xIsArcMaterial, t_Desc xInnerColor, t_Desc xOuterColor, t_Float xFaceAPerimeter, t_Float xFaceBPerimeter)
        {
            #region
            // A missing IsNotGenToChild defaults to 2. Because of this, the check before its
            // column is written always passes.
            if (!xIsNotGenToChild.Value.HasValue)
            {
                xIsNotGenToChild.Value = (byte)2;
            }
            // For unit formula type 0, when cqq gives false for attribute 2 and true for attribute
            // 1, attribute 2's formula moves into attribute 1 and attribute 2 is cleared. The
            // later type-0 and type-1 steps then see the moved text.
            if (xUnitFormulaType.Value == 0 && !cqq(xItemAttrib2Formula.Value) && cqq(xItemAttrib1Formula.Value))
            {
                xItemAttrib1Formula.Value = xItemAttrib2Formula.Value;
                xItemAttrib2Formula.Value = "";
            }
            // A structure code that was not supplied is taken from cjj, keyed by the structure
            // type. This has to run before the EffectFormula check below, which rejects rows that
            // still have no structure code.
            if (!xBOMDoorStructNCodeID.Value.HasValue && xBOMDoorStructType.Value.HasValue && cjj.ContainsKey(xBOMDoorStructType.Value.Value))
            {
                xBOMDoorStructNCodeID.Value = cjj[xBOMDoorStructType.Value.Value];
            }

            // Type 2 resolves the child item through cjw, filtered on the structure type; a null
            // type counts as 0. A match whose ItemNCodeID is 0 or less drops the row. No match
            // also drops the row, unless the type is 0, in which case processing continues with
            // the child code unchanged.
            if (xUnitFormulaType.Value == 2)
            {
                long mLongBOMDoorStructType = xBOMDoorStructType.Value.HasValue ? xBOMDoorStructType.Value.Value : 0;
                cpp(cjw, cqg("isnull(BOMDoorStructType,0)=", mLongBOMDoorStructType));
                if (cpq(cjw) > 0)
                {
                    long mLongItemNCodeID = ObjToLong(cps(cpr(cjw, 0), "ItemNCodeID"));
                    if (mLongItemNCodeID <= 0)
                    {
                        return;
                    }
                    xChildItemNCodeID.Value = mLongItemNCodeID;
                }
                else if (mLongBOMDoorStructType > 0)
                {
                    return;
                }
            }
            // The row is kept only when EffectFormula converts to a nonzero integer and a
            // structure code exists after the cjj lookup. For example, an EffectFormula of "0"
            // ends the call here with nothing added.
            if (ObjToInt(xEffectFormula.Value) == 0 || !xBOMDoorStructNCodeID.Value.HasValue)
            {
                return;
            }

            // Types 0 and 1 get IsLockRate 1 when none was given. Other types keep a null value,
            // and their IsLockRate column is then skipped.
            if (!xIsLockRate.Value.HasValue && (xUnitFormulaType.Value == 0 || xUnitFormulaType.Value == 1))
            {
                xIsLockRate.Value = (byte)1;
            }

            // For type 1, the width and height formulas (attributes 1 and 2) are rounded to whole
            // numbers. When decimal.TryParse fails, the parsed value is 0.
            if (xUnitFormulaType.Value == 1)
            {
                decimal mDec1_W;
                decimal mDec1_H;
                decimal.TryParse(xItemAttrib1Formula.Value, out mDec1_W);
                decimal.TryParse(xItemAttrib2Formula.Value, out mDec1_H);
                // If cqz holds for the parsed width, the text becomes that number formatted with
                // "0". For example, "1200.6" becomes "1201". Otherwise, when cqt holds for the
                // text, it is passed to cqh between "round(" and ",0)".
                if (cqz(mDec1_W, decimal.Zero))
                {
                    xItemAttrib1Formula.Value = mDec1_W.ToString("0");
                }
                else if (cqt(xItemAttrib1Formula.Value, ""))
                {
                    xItemAttrib1Formula.Value = (string)cqh("round(", xItemAttrib1Formula.Value, ",0)");
                }
                // The height goes through the same two branches as the width, using its own parsed
                // value.
                if (cqz(mDec1_H, decimal.Zero))
                {
                    xItemAttrib2Formula.Value = mDec1_H.ToString("0");
                }
                else if (cqt(xItemAttrib2Formula.Value, ""))
                {
                    xItemAttrib2Formula.Value = (string)cqh("round(", xItemAttrib2Formula.Value, ",0)");
                }

                // When no GlassInstallType was given, the leaf name (null treated as "") looks up
                // a GlassInstallType in cjo. When cqt fails for the text found, or there is no
                // entry, clm is used instead.
                if (!xGlassInstallType.Value.HasValue)
                {
                    string strUnitWKey = xLeafName.Value != null ? xLeafName.Value : "";
                    string struinfo = "";
                    if (cjo.ContainsKey(strUnitWKey))
                    {
                        struinfo = cph(cjo[strUnitWKey], "GlassInstallType").ToString();
                    }
                    int mIntGlassInstallType = cqt(struinfo, "") ? ObjToInt(struinfo) : clm;
                    xGlassInstallType.SetValueWithObject(mIntGlassInstallType);
                }
            }

            // For type 0, when cqk holds for attribute 4 against "", attribute 4 is replaced by
            // cle placed between single quotes.
            if (xUnitFormulaType.Value == 0 && cqk(xItemAttrib4Formula.Value, ""))
            {
                xItemAttrib4Formula.Value = (string)cqh("'", cle, "'");
            }

            // Special materials lengthen attribute 1 by a product setting: type 1 adds
            // MaterialBendLength and type 2 adds MaterialAngleLength. Both settings are read for
            // any positive type, though only types 1 and 2 use them.
            if (xSpecialType.Value > 0)
            {
                decimal xMaterialBendLength;
                decimal xMaterialAngleLength;
                decimal mDecFormula;
                GetProductSettingDecimal("MaterialBendLength", out xMaterialBendLength);
                GetProductSettingDecimal("MaterialAngleLength", out xMaterialAngleLength);
                if (xSpecialType.Value == 1)
                {
                    // Type 1 adds its need quantity, rounded to a whole number, to mFlexibleCount.
                    // For example, "2.5" formats as "3" and adds 3. The counter grows on every
                    // qualifying call.
                    mFlexibleCount += ObjToInt(ObjToDecimal(xNeedQtyFormula.Value).ToString("0"));
                    // A numeric attribute 1 is combined with the bend length through cra. Formula
                    // text instead gets "+(" and the length and ")" appended through cqy, so it
                    // stays a formula.
                    if (decimal.TryParse(xItemAttrib1Formula.Value, out mDecFormula))
                    {
                        xItemAttrib1Formula.Value = cra(mDecFormula, xMaterialBendLength).ToString();
                    }
                    else
                    {
                        xItemAttrib1Formula.Value = (string)cqy(new object[] { xItemAttrib1Formula.Value, "+(", xMaterialBendLength, ")" });
                    }
                }
                else if (xSpecialType.Value == 2)
                {
                    // Type 2 uses the same numeric-or-text split, with the angle length in place
                    // of the bend length.
                    if (decimal.TryParse(xItemAttrib1Formula.Value, out mDecFormula))
                    {
                        xItemAttrib1Formula.Value = cra(mDecFormula, xMaterialAngleLength).ToString();
                    }
                    else
                    {
                        xItemAttrib1Formula.Value = (string)cqy(new object[] { xItemAttrib1Formula.Value, "+(", xMaterialAngleLength, ")" });
                    }
                }
            }

            // A positive ChildItemFormulaType clears the child item code, even one just found
            // through cjw for type 2. Its column is then not written.
            if (xChildItemFormulaType.Value > 0)
            {
                xChildItemNCodeID.Value = null;
            }

            // The row is obtained only now, after every early return has been passed. A rejected
            // input therefore never creates a row.
            DataRow dr1 = (DataRow)cpl(returnContents);
            // Most columns below are written only when their value is present, so an absent input
            // leaves whatever the new row already holds for that column.
            cpm(dr1, "UnitFormulaType", xUnitFormulaType.Value);
            if (xUnitProgramID.Value.HasValue)
            {
                cpm(dr1, "UnitProgramID", xUnitProgramID.Value);
            }
            if (xWPUnitType.Value.HasValue)
            {
                cpm(dr1, "WPUnitType", xWPUnitType.Value);
            }
            if (xBOMDoorStructType.Value.HasValue)
            {
                cpm(dr1, "BOMDoorStructType", xBOMDoorStructType.Value);
            }
            if (xItemAttrib1Formula.Value != null)
            {
                cpm(dr1, "ItemAttrib1Formula", xItemAttrib1Formula.Value);
            }
            if (xItemAttrib2Formula.Value != null)
            {
                cpm(dr1, "ItemAttrib2Formula", xItemAttrib2Formula.Value);
            }
            if (xItemAttrib3Formula.Value != null)
            {
                cpm(dr1, "ItemAttrib3Formula", xItemAttrib3Formula.Value);
            }
            if (xItemAttrib4Formula.Value != null)
            {
                cpm(dr1, "ItemAttrib4Formula", xItemAttrib4Formula.Value);
            }
            if (xItemAttrib5Formula.Value != null)
            {
                cpm(dr1, "ItemAttrib5Formula", xItemAttrib5Formula.Value);
            }
            if (xItemAttrib6Formula.Value != null)
            {
                cpm(dr1, "ItemAttrib6Formula", xItemAttrib6Formula.Value);
            }
            if (xNeedQtyFormula.Value != null)
            {
                cpm(dr1, "NeedQtyFormula", xNeedQtyFormula.Value);
            }
            if (xHorizontalType.Value.HasValue)
            {
                cpm(dr1, "HorizontalType", xHorizontalType.Value);
            }
            if (xWPUnitType.Value.HasValue)
            {
                cpm(dr1, "WPUnitType", xWPUnitType.Value);
            }
            if (xEffectFormula.Value != null)
            {
                cpm(dr1, "EffectFormula", xEffectFormula.Value);
            }
            if (xDetailIndex.Value.HasValue)
            {
                cpm(dr1, "DetailIndex", xDetailIndex.Value);
            }
            if (xDoorStructSeriesID.Value.HasValue)
            {
                cpm(dr1, "DoorStructSeriesID", xDoorStructSeriesID.Value);
            }
            if (xCutAngleFormula.Value != null)
            {
                cpm(dr1, "CutAngleFormula", xCutAngleFormula.Value);
            }
            if (xUnitFormulaType.Value.HasValue)
            {
                cpm(dr1, "UnitFormulaType", xUnitFormulaType.Value);
            }
            if (xLeftConnectType.Value.HasValue)
            {
                cpm(dr1, "LeftConnectType", xLeftConnectType.Value);
            }
            if (xRightConnectType.Value.HasValue)
            {
                cpm(dr1, "RightConnectType", xRightConnectType.Value);
            }
            if (xTopConnectType.Value.HasValue)
            {
                cpm(dr1, "TopConnectType", xTopConnectType.Value);
            }
            if (xBottomConnectType.Value.HasValue)
            {
                cpm(dr1, "BottomConnectType", xBottomConnectType.Value);
            }
            if (xFactorySeriesMaterialID.Value.HasValue)
            {
                cpm(dr1, "FactorySeriesMaterialID", xFactorySeriesMaterialID.Value);
            }
            // A child code of 0 is treated the same as a missing one and is not written.
            if (xChildItemNCodeID.Value.HasValue && xChildItemNCodeID.Value != 0L)
            {
                cpm(dr1, "ChildItemNCodeID", xChildItemNCodeID.Value);
            }
            if (xBOMDoorStructNCodeID.Value.HasValue)
            {
                cpm(dr1, "BOMDoorStructNCodeID", xBOMDoorStructNCodeID.Value);
            }
            if (xIsLockRate.Value.HasValue)
            {
                cpm(dr1, "IsLockRate", xIsLockRate.Value);
            }
            if (xGlassInstallType.Value.HasValue)
            {
                cpm(dr1, "GlassInstallType", xGlassInstallType.Value);
            }
            if (xSeriesMaterialName.Value != null)
            {
                cpm(dr1, "SeriesMaterialName", xSeriesMaterialName.Value);
            }
            if (xStructCodeKey.Value != null)
            {
                cpm(dr1, "StructCodeKey", xStructCodeKey.Value);
            }
            if (xGlassSpaceWidth.Value.HasValue)
            {
                cpm(dr1, "GlassSpaceWidth", xGlassSpaceWidth.Value);
            }
            if (xComputePriceParmValue.Value != null)
            {
                cpm(dr1, "ComputePriceParmValue", xComputePriceParmValue.Value);
            }
            // SpecialType and Description are written even when null. LeafName, further down, is
            // written the same way.
            cpm(dr1, "SpecialType", xSpecialType.Value);
            cpm(dr1, "Description", xDescription.Value);
            if (xChildItemFormulaType.Value.HasValue)
            {
                cpm(dr1, "ChildItemFormulaType", xChildItemFormulaType.Value);
            }
            if (xScrapPercent.Value.HasValue)
            {
                cpm(dr1, "ScrapPercent", xScrapPercent.Value);
            }
            if (xIsBackFlush.Value.HasValue)
            {
                cpm(dr1, "IsBackFlush", xIsBackFlush.Value);
            }
            if (xWorkProcedureNCodeID.Value.HasValue)
            {
                cpm(dr1, "WorkProcedureNCodeID", xWorkProcedureNCodeID.Value);
            }
            if (xBOMDoorUnitPrice.Value.HasValue)
            {
                cpm(dr1, "BOMDoorUnitPrice", xBOMDoorUnitPrice.Value);
            }
            if (xBOMDoorAddPriceFormula.Value != null)
            {
                cpm(dr1, "BOMDoorAddPriceFormula", xBOMDoorAddPriceFormula.Value);
            }
            if (xChildItemEvaluatePrice.Value.HasValue)
            {
                cpm(dr1, "ChildItemEvaluatePrice", xChildItemEvaluatePrice.Value);
            }
            if (xChildItemEvaluateFormula.Value != null)
            {
                cpm(dr1, "ChildItemEvaluateFormula", xChildItemEvaluateFormula.Value);
            }
            if (xPurchaseWorkProcedureNCodeID.Value.HasValue)
            {
                cpm(dr1, "PurchaseWorkProcedureNCodeID", xPurchaseWorkProcedureNCodeID.Value);
            }
            if (xDoorExplainFormula.Value != null)
            {
                cpm(dr1, "DoorExplainFormula", xDoorExplainFormula.Value);
            }
            if (xIsRelateProductionTask.Value.HasValue)
            {
                cpm(dr1, "IsRelateProductionTask", xIsRelateProductionTask.Value);
            }
            if (xIsNotGenToChild.Value.HasValue)
            {
                cpm(dr1, "IsNotGenToChild", xIsNotGenToChild.Value);
            }
            cpm(dr1, "LeafName", xLeafName.Value);
            if (xPurchaseWorkProcedureFormula.Value != null)
            {
                cpm(dr1, "PurchaseWorkProcedureFormula", xPurchaseWorkProcedureFormula.Value);
            }
            if (xMaterialClassType.Value.HasValue)
            {
                cpm(dr1, "MaterialClassType", xMaterialClassType.Value);
            }
            // MaterialProduceInfo is written only when cqa finds that column name in dr1's own
            // columns.
            if (cqa(cpz(cpy(dr1)), "MaterialProduceInfo"))
            {
                cpm(dr1, "MaterialProduceInfo", xMaterialProduceInfo.Value);
            }
            if (xUseQtyFormulaType.Value.HasValue)
            {
                cpm(dr1, "UseQtyFormulaType", xUseQtyFormulaType.Value);
            }
            if (xItemSndUOMRate.Value.HasValue)
            {
                cpm(dr1, "ItemSndUOMRate", xItemSndUOMRate.Value);
            }
            if (xProduceRemarks.Value != null)
            {
                cpm(dr1, "ProduceRemarks", xProduceRemarks.Value);
            }
            if (xNotMerge.Value.HasValue)
            {
                cpm(dr1, "NotMerge", xNotMerge.Value);
            }
            if (xIsArcMaterial.Value.HasValue)
            {
                cpm(dr1, "IsArcMaterial", xIsArcMaterial.Value);
            }
            if (xInnerColor.Value != null)
            {
                cpm(dr1, "InnerColor", xInnerColor.Value);
            }
            if (xOuterColor.Value != null)
            {
                cpm(dr1, "OuterColor", xOuterColor.Value);
            }
            if (xFaceAPerimeter.Value.HasValue)
            {
                cpm(dr1, "FaceAPerimeter", xFaceAPerimeter.Value);
            }
            if (xFaceBPerimeter.Value.HasValue)
            {
                cpm(dr1, "FaceBPerimeter", xFaceBPerimeter.Value);
            }

            // When a source row is given, each formula width, formula height and unit program
            // custom column is copied only if cqa finds it among that row's columns. Missing
            // columns are skipped and cause no error.
            if (row != null)
            {
                if (cqa(cpz(cpy(row)), "FormulaW"))
                {
                    cpm(dr1, "FormulaW", cph(row, "FormulaW"));
                }
                if (cqa(cpz(cpy(row)), "FormulaWText"))
                {
                    cpm(dr1, "FormulaWText", cph(row, "FormulaWText"));
                }
                if (cqa(cpz(cpy(row)), "FormulaWValueText"))
                {
                    cpm(dr1, "FormulaWValueText", cph(row, "FormulaWValueText"));
                }
                if (cqa(cpz(cpy(row)), "FormulaWValue"))
                {
                    cpm(dr1, "FormulaWValue", cph(row, "FormulaWValue"));
                }
                if (cqa(cpz(cpy(row)), "FormulaH"))
                {
                    cpm(dr1, "FormulaH", cph(row, "FormulaH"));
                }
                if (cqa(cpz(cpy(row)), "FormulaHText"))
                {
                    cpm(dr1, "FormulaHText", cph(row, "FormulaHText"));
                }
                if (cqa(cpz(cpy(row)), "FormulaHValueText"))
                {
                    cpm(dr1, "FormulaHValueText", cph(row, "FormulaHValueText"));
                }
                if (cqa(cpz(cpy(row)), "FormulaHValue"))
                {
                    cpm(dr1, "FormulaHValue", cph(row, "FormulaHValue"));
                }
                if (cqa(cpz(cpy(row)), "UnitProgramCustomID"))
                {
                    cpm(dr1, "UnitProgramCustomID", cph(row, "UnitProgramCustomID"));
                }
                if (cqa(cpz(cpy(row)), "UnitProgramCustomName"))
                {
                    cpm(dr1, "UnitProgramCustomName", cph(row, "UnitProgramCustomName"));
                }
            }
            // The filled row is handed over last, together with cpe of returnContents. Any step
            // above that returned early leaves the table without a new row.
            cpn(cpe(returnContents), dr1);
            #endregion
        }
    }
}
