/*
 * Copies a product series into a new or existing code item, then copies the formulas and BOM door
 * templates that hang off it, inside the single execution context `e`. The method first settles
 * the product name and rejects duplicates. It then inserts or updates the `BDNCode` and
 * `MMItemBase` rows and records the resulting item ID in `dww`. Next it copies series-level
 * formulas, multi-variable formulas and every BOM door header with its child rows, pointing each
 * copied row at the newly created parent IDs. Finally it adds type-2 items to `dww` and passes
 * that old-to-new ID map on to `drw` and, conditionally, to `dro`.
 */
using System;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryWP;
using System.Linq;
namespace ZENROVIO.BLLWP
{
    public partial class BLLWPFactorySeries : BLLObjectBase, IBLLWPFactorySeries
    {
        private sealed partial class bz
        {
            /// <summary>
            /// Child rows are always looked up by their old parent ID and rewritten to the new ID
            /// just before they are saved, so each parent must be saved before its children.
            /// </summary>
            internal void dxq(DALExecuteArgs e)
            {
                t_Bool o;
                dxv(dxp.drb, e, dwp);

                #region 判断产品名称是否重复
                // When no product name is supplied, the name already in `dwr` is used. The
                // duplicate check below therefore always runs against a non-empty name.
                if (dwq.Value == null || dwq.Value.ToString() == "")
                {
                    dwq.Value = dwr["NCodeName"].ToString();
                }
                // An out value of 1 means the name is already taken. The check runs before the
                // insert/update branch, so it applies when renaming an existing item as well as
                // when creating one.
                dxp.mIBLLMMItemBase.VerifyIfExists(e, dwp, dwq, out o);
                if (o.Value == 1)
                {
                    throw new Exception("该产品名称已存在，请重新命名一个不存在的产品名称！");
                }
                #endregion

                // A zero or missing item ID means a new item has to be created; any other value
                // means the existing item is updated.
                if (dwp.Value == 0 || dwp.Value == null)
                {
                    string baseNCode = dwr["NCode"].ToString().Trim();
                    int suffix = 1;
                    string newNCode = baseNCode;
                    // Number suffixes are added to the original code, not to the previous attempt.
                    // For example, if "A100" is taken the code tries "A1001"; if that is taken too
                    // it tries "A1002", and so on until `dya` returns false.
                    while (dya(dxp.drb, dws, new t_nDesc(newNCode), new t_ID(3)))
                    {
                        newNCode = baseNCode + suffix;
                        suffix++;
                    }
                    dwr["NCodeName"] = dwq.Value;
                    dwr["NCode"] = newNCode;
                    long newNCodeItemID;
                    // `drp` gets the row, the table name and the key column, and hands back the
                    // new ID through `out`. Storing that ID in `dwp` makes every later step attach
                    // its copies to the new item.
                    dxp.drp(e, dwr, "BDNCode", false, "NCodeItemID", out newNCodeItemID);
                    dwp.Value = newNCodeItemID;
                    // The item base row must carry the new code item ID before it is saved, so
                    // that it links to the `BDNCode` row just created.
                    dwt["NCodeItemID"] = dwp.Value;
                    // The property reference is remapped through `dru` only when it is set; a null
                    // value is saved as null.
                    if (dwt["ItemPropertyNCodeID01"] != DBNull.Value)
                    {
                        dwt["ItemPropertyNCodeID01"] = dxp.dru(e, dwu, Convert.ToInt64(dwt["ItemPropertyNCodeID01"]));
                    }
                    long itemBaseID;
                    dxp.drp(e, dwt, "MMItemBase", false, "NCodeItemID", out itemBaseID);
                }
                else
                {
                    dwr["NCodeName"] = dwq.Value;
                    dxp.drq(e, dwr, "BDNCode", "NCodeItemID", dwp.Value.Value);
                    // The series ID is written to the item base row only on this update path; the
                    // insert path leaves whatever value `dwt` already holds.
                    dwt["WPFactorySeriesID"] = dwv.Value;//系列ID
                    dxp.drq(e, dwt, "MMItemBase", "NCodeItemID", dwp.Value.Value);
                }
                // Records `dwx` → the final item ID as the first entry of the ID map that the BOM
                // detail loop and `drw` extend later.
                dww.Add(dwx, dwp.Value.Value);

                #region 复制系列公共公式
                // Series-level formulas are the ones with `BOMDoorHeaderID` 0. Rows with
                // `FormulaOperateType` 2 are left out here, although the per-header copy further
                // down has no such filter.
                DataRow[] rowsFormula = dwy.Select("BOMDoorHeaderID = 0 and FormulaOperateType<>2");
                for (int i = 0; i < rowsFormula.Length; i++)
                {
                    DataRow rowFormula = rowsFormula[i];
                    long formulaID = 0;
                    // The old FormulaID is read as a 64-bit value.
                    long oldFormulaID = Convert.ToInt64(rowFormula["FormulaID"]);
                    short formulaOperateType = Convert.ToInt16(rowFormula["FormulaOperateType"]);
                    // The copy is saved with header ID 0, so it stays a series-level formula;
                    // `dsc` returns the new formula ID.
                    formulaID = dxp.dsc(e, rowFormula, new t_BigID(0L));
                    DataRow[] rowsCondition;
                    // Operate type 0 goes through `dyf` and takes its conditions from `dwz`. Every
                    // other type goes through `dyg` and takes them from `dxa`. Both branches save
                    // their conditions to the same `WPFormulaSingleCondition` table.
                    if (formulaOperateType == 0)
                    {
                        dyf(dxp.drl, e, new t_BigID(formulaID));
                        // Conditions still carry the old formula ID at this point, which is why
                        // they are selected by `oldFormulaID` and only then rewritten to the new
                        // one.
                        rowsCondition = dwz.Select("FormulaID= " + oldFormulaID);
                    }
                    else
                    {
                        dyg(dxp.drm, e, new t_BigID(formulaID));
                        rowsCondition = dxa.Select("FormulaID= " + oldFormulaID);
                    }
                    for (int j = 0; j < rowsCondition.Length; j++)
                    {
                        DataRow rowCondition = rowsCondition[j];
                        rowCondition["FormulaID"] = formulaID;
                        long formulaSingleConditionID;
                        dxp.drp(e, rowCondition, "WPFormulaSingleCondition", false, "FormulaSingleConditionID", out formulaSingleConditionID);
                    }
                }
                #endregion

                #region 复制系列公共多变量公式
                // Only series-level headers with `FormulaParmType` 0 are copied in this step.
                DataRow[] rowsMoreVariableHeader = dxb.Select("BOMDoorHeaderID = 0 and FormulaParmType = 0");
                /*
                 * 按顺序1，2，3，4，5复制
                 */
                string[] indexorder = new string[] { "Variable1FormulaID", "Variable2FormulaID", "Variable3FormulaID", "Variable4FormulaID", "Variable5FormulaID" };
                for (int i = 0; i < rowsMoreVariableHeader.Length; i++)
                {
                    DataRow rowHeader = rowsMoreVariableHeader[i];
                    // The first null variable column stops the scan. For example, if Variable1 and
                    // Variable2 are set and Variable3 is null, columns 4 and 5 are never examined.
                    // A variable formula not found in `dwy` is skipped and keeps its old ID.
                    for (int j = 0; j < indexorder.Length; j++)
                    {
                        string column = indexorder[j];
                        if (rowHeader[column] == DBNull.Value)
                        {
                            break;
                        }
                        long variableFormulaID = Convert.ToInt64(rowHeader[column]);
                        DataRow[] rowsVariableFormula = dwy.Select("FormulaID = " + variableFormulaID);
                        if (rowsVariableFormula.Length == 0)
                        {
                            continue;
                        }
                        DataRow rowVariableFormula = rowsVariableFormula[0];
                        long newVariableFormulaID = 0;
                        newVariableFormulaID = dxp.dsc(e, rowVariableFormula, new t_BigID(0L));
                        // The header row is pointed at the copied variable formula, so the header
                        // must be saved only after all its variables are remapped.
                        rowHeader[column] = newVariableFormulaID;
                    }
                    // The old header ID is captured before `dsd` saves the row, because the detail
                    // rows are still keyed by that old ID.
                    long oldHeaderID = Convert.ToInt64(rowHeader["FormulaMoreVariableHeaderID"]);
                    long fMVHeaderID = dxp.dsd(e, rowHeader);
                    DataRow[] rowsMoreVariableDetail = dxc.Select("FormulaMoreVariableHeaderID = " + oldHeaderID);
                    // `dyi` is called with the new header ID before any of its detail rows are
                    // saved.
                    dyi(dxp.drk, e, new t_BigID(fMVHeaderID));
                    for (int j = 0; j < rowsMoreVariableDetail.Length; j++)
                    {
                        DataRow rowDetail = rowsMoreVariableDetail[j];
                        rowDetail["FormulaMoreVariableHeaderID"] = fMVHeaderID;
                        long fMVDetailID;
                        dxp.drp(e, rowDetail, "WPFormulaMoreVariableDetail", false, "FormulaMoreVariableDetailID", out fMVDetailID);
                    }
                }
                #endregion

                #region 复制BOM门模版
                // Each header's child rows are selected while they still reference the old header
                // ID, before that header is saved again under the new item.
                foreach (DataRow rowBOMDoorHeader in dxd.Rows)
                {
                    long oldBOMDoorHeaderID = Convert.ToInt64(rowBOMDoorHeader["BOMDoorHeaderID"]);
                    DataRow[] rowsBOMDoorDetail = dxe.Select("BOMDoorHeaderID=" + oldBOMDoorHeaderID);
                    DataRow[] rowsBOMDoorHeaderParm = dxf.Select("BOMDoorHeaderID=" + oldBOMDoorHeaderID);
                    DataRow[] rowsSNFormula = dxg.Select("BOMDoorHeaderID=" + oldBOMDoorHeaderID);
                    DataRow[] rowsBOMDoorParmValueLimit = dxh.Select("BOMDoorHeaderID=" + oldBOMDoorHeaderID);
                    rowBOMDoorHeader["ItemNCodeID"] = dwp.Value;
                    long BOMDoorHeaderID;
                    dxp.drp(e, rowBOMDoorHeader, "MMBOMDoorHeader", false, "BOMDoorHeaderID", out BOMDoorHeaderID);

                    for (int i = 0; i < rowsBOMDoorDetail.Length; i++)
                    {
                        DataRow item = rowsBOMDoorDetail[i];
                        // The original child item ID is kept, with null read as 0, so that after
                        // remapping it can be added to `dww` as an old → new pair.
                        long oldChildItemID = Convert.ToInt64(item["ChildItemNCodeID"] == DBNull.Value ? (object)0 : item["ChildItemNCodeID"]);
                        item["BOMDoorHeaderID"] = BOMDoorHeaderID;
                        // The structure reference is translated through `drs` using `dxi.Value`;
                        // the child item is translated through `drt` only when it is set.
                        item["BOMDoorStructID"] = dxp.drs(e, dxi.Value, Convert.ToInt64(item["BOMDoorStructID"]));
                        if (item["ChildItemNCodeID"] != DBNull.Value)
                        {
                            item["ChildItemNCodeID"] = dxp.drt(e, dxj.Value, dxi.Value, Convert.ToInt64(item["ChildItemNCodeID"]));
                        }
                        long BomDetailID;
                        dxp.drp(e, item, "MMBOMDoorDetail", false, "BomDetailID", out BomDetailID);
                        // A zero ID from `drp` is treated as a failed save; the exception message
                        // means "update failed".
                        if (BomDetailID == 0) throw new Exception("更新失败");
                        // Only positive old child IDs that are not yet in the map are added. When
                        // the same child occurs in several BOM rows, the first remapped ID is
                        // kept.
                        if (oldChildItemID > 0 && !dww.ContainsKey(oldChildItemID))
                        {
                            dww.Add(oldChildItemID, Convert.ToInt64(item["ChildItemNCodeID"] == DBNull.Value ? (object)0 : item["ChildItemNCodeID"]));
                        }
                    }

                    for (int i = 0; i < rowsBOMDoorHeaderParm.Length; i++)
                    {
                        DataRow item = rowsBOMDoorHeaderParm[i];
                        item["BOMDoorHeaderID"] = BOMDoorHeaderID;
                        // The parameter reference is remapped through `drv` before the row is
                        // saved under the new header.
                        item["BOMDoorParmID"] = dxp.drv(e, dwu, dxk, dxl, Convert.ToInt64(item["BOMDoorParmID"]));
                        long BOMDoorHeaderParmID;
                        dxp.drp(e, item, "MMBOMDoorHeaderParm", false, "BOMDoorHeaderParmID", out BOMDoorHeaderParmID);
                        if (BOMDoorHeaderParmID == 0) throw new Exception("更新失败");
                    }

                    for (int i = 0; i < rowsSNFormula.Length; i++)
                    {
                        DataRow item = rowsSNFormula[i];
                        item["BOMDoorHeaderID"] = BOMDoorHeaderID;
                        long SNFormulaID;
                        dxp.drp(e, item, "MMBOMDoorSNFormula", false, "SNFormulaID", out SNFormulaID);
                        if (SNFormulaID == 0) throw new Exception("更新失败");
                    }

                    for (int i = 0; i < rowsBOMDoorParmValueLimit.Length; i++)
                    {
                        DataRow item = rowsBOMDoorParmValueLimit[i];
                        item["BOMDoorHeaderID"] = BOMDoorHeaderID;
                        long BOMDoorParmValueLimitID;
                        dxp.drp(e, item, "MMBOMDoorParmValueLimit", false, "BOMDoorParmValueLimitID", out BOMDoorParmValueLimitID);
                        if (BOMDoorParmValueLimitID == 0) throw new Exception("更新失败");
                    }

                    // Formulas are copied the same way as the series-level ones, except that `dsc`
                    // gets the new header ID so each copy belongs to the new BOM door header.
                    DataRow[] rowsHeaderFormula = dwy.Select("BOMDoorHeaderID=" + oldBOMDoorHeaderID);
                    for (int i = 0; i < rowsHeaderFormula.Length; i++)
                    {
                        DataRow rowFormula = rowsHeaderFormula[i];
                        long formulaID = 0;
                        // Same 64-bit conversion as for the series formulas.
                        long oldFormulaID = Convert.ToInt64(rowFormula["FormulaID"]);
                        short formulaOperateType = Convert.ToInt16(rowFormula["FormulaOperateType"]);
                        formulaID = dxp.dsc(e, rowFormula, new t_BigID(BOMDoorHeaderID));
                        DataRow[] rowsCondition;
                        if (formulaOperateType == 0)
                        {
                            dyf(dxp.drl, e, new t_BigID(formulaID));
                            rowsCondition = dwz.Select("FormulaID= " + oldFormulaID);
                        }
                        else
                        {
                            dyg(dxp.drm, e, new t_BigID(formulaID));
                            rowsCondition = dxa.Select("FormulaID= " + oldFormulaID);
                        }
                        for (int j = 0; j < rowsCondition.Length; j++)
                        {
                            DataRow rowCondition = rowsCondition[j];
                            rowCondition["FormulaID"] = formulaID;
                            long fSCID;
                            dxp.drp(e, rowCondition, "WPFormulaSingleCondition", false, "FormulaSingleConditionID", out fSCID);
                        }
                    }

                    // Multi-variable headers for this BOM door are copied with no
                    // `FormulaParmType` filter. The same ordered variable remapping is applied,
                    // and the new header ID is set before `dsd` saves the row.
                    DataRow[] rowsHeaderMoreVariable = dxb.Select("BOMDoorHeaderID = " + oldBOMDoorHeaderID);
                    for (int i = 0; i < rowsHeaderMoreVariable.Length; i++)
                    {
                        DataRow rowHeader = rowsHeaderMoreVariable[i];
                        for (int j = 0; j < indexorder.Length; j++)
                        {
                            string column = indexorder[j];
                            if (rowHeader[column] == DBNull.Value)
                            {
                                break;
                            }
                            long variableFormulaID = Convert.ToInt64(rowHeader[column]);
                            DataRow[] rowsVariableFormula = dwy.Select("FormulaID = " + variableFormulaID);
                            if (rowsVariableFormula.Length == 0)
                            {
                                continue;
                            }
                            DataRow rowVariableFormula = rowsVariableFormula[0];
                            long newVariableFormulaID = 0;
                            newVariableFormulaID = dxp.dsc(e, rowVariableFormula, new t_BigID(BOMDoorHeaderID));
                            rowHeader[column] = newVariableFormulaID;
                        }
                        rowHeader["BOMDoorHeaderID"] = BOMDoorHeaderID;
                        long oldHeaderID = Convert.ToInt64(rowHeader["FormulaMoreVariableHeaderID"]);
                        long fMVHeaderID = dxp.dsd(e, rowHeader);
                        DataRow[] rowsMoreVariableDetail = dxc.Select("FormulaMoreVariableHeaderID = " + oldHeaderID);
                        dyi(dxp.drk, e, new t_BigID(fMVHeaderID));
                        for (int j = 0; j < rowsMoreVariableDetail.Length; j++)
                        {
                            DataRow rowDetail = rowsMoreVariableDetail[j];
                            rowDetail["FormulaMoreVariableHeaderID"] = fMVHeaderID;
                            long fMVDetailID;
                            dxp.drp(e, rowDetail, "WPFormulaMoreVariableDetail", false, "FormulaMoreVariableDetailID", out fMVDetailID);
                        }
                    }
                }
                #endregion

                // Type-2 items in `dxm` that have not been mapped yet get a copy through `drt`, so
                // `dww` includes them before it is passed by `ref` to `drw`.
                DataRow[] rowsItem = dxm.Select("ItemType=2");
                for (int i = 0; i < rowsItem.Length; i++)
                {
                    long itemID = Convert.ToInt64(rowsItem[i]["NCodeItemID"]);
                    if (!dww.ContainsKey(itemID))
                    {
                        long newItemID = dxp.drt(e, dxm, dwu, itemID);
                        dww.Add(itemID, newItemID);
                    }
                }
                dxp.drw(e, dxk, dxm, dwu, ref dww);
                // `dro` receives the completed ID map only when `dxn.Value` is not 1.
                if (dxn.Value != 1)
                {
                    dxp.dro(dws, dxo, dww);
                }
            }
        }
    }
}
