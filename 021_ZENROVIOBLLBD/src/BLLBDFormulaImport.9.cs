/*
 * Copies one source item into the target factory, then copies its door BOMs under the copied item.
 * It first uses the code view to decide whether the target factory already holds this item. If
 * not, it inserts a new code row and item row, renaming and recoding them when codeLevel is 0; if
 * so, it updates the existing pair. The resulting item key goes into newItemID, and SaveItemNCode
 * is called with it before the BOM copy starts. Each door BOM header of the source item is then
 * reinserted with its formulas, conditions, multi-variable formulas, details, header parameters,
 * SN formulas and value limits, each re-pointed at the new header. The owner's parmIDMap and
 * ncodeItemIDMap translate parameter and code IDs along the way, and ConvertFormula rewrites
 * formula text.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLBD
{
    public partial class BLLBDFormulaImport: BLLObjectBase
    {
        private sealed partial class CopyItemContext
        {
            // 复制物料编码及门BOM到目标工厂
            internal void CopyToFactory(DALExecuteArgs e)
            {
                // 目标工厂中是否已有该物料的编码
                owner.ncodeView.RowFilter = string.Format("(FactoryID = {0} and  OriginalKeyID ={1} and NCodeClassID = 3 )", owner.targetFactoryID, sourceItemID);
                // isNew turns false only when the filtered view holds a code row and MMItemBase
                // also has a row with that code key and the same item type. A code row paired with
                // a different item type still leads to an insert. Example: the view row has
                // NCodeItemID 500 and the source ItemType is null, so the type becomes 0; if
                // "NCodeItemID = 500 and ItemType = 0" selects nothing, isNew stays true.
                bool isNew = true;
                if (owner.ncodeView.Count > 0)
                {
                    // A null ItemType is matched as type 0.
                    int itemType = itemRow["ItemType"] == DBNull.Value ? 0 : Convert.ToInt32(itemRow["ItemType"]);
                    long existingNCodeItemID = Convert.ToInt64(owner.ncodeView[0]["NCodeItemID"]);
                    // Select runs on the view's underlying table, so any RowFilter set on
                    // itemBaseView does not narrow this lookup.
                    isNew = owner.itemBaseView.Table.Select(string.Format("NCodeItemID = {0} and ItemType = {1}", existingNCodeItemID, itemType)).Length == 0;
                }

                if (isNew)
                {
                    #region 新增编码和物料

                    // The parent is remapped only when it holds a nonzero value; null, blank and
                    // "0" are left as copied. Otherwise MapParentNCodeItemID translates it, using
                    // mapSource, mapTargetID and the fixed value 1009L.
                    if (ncodeRow["ParentNCodeItemID"] != DBNull.Value
                        && ncodeRow["ParentNCodeItemID"].ToString().Trim() != ""
                        && ncodeRow["ParentNCodeItemID"].ToString().Trim() != "0")
                    {
                        long parentID = Convert.ToInt64(ncodeRow["ParentNCodeItemID"]);
                        long newParentID = owner.MapParentNCodeItemID(e, mapSource, parentID, mapTargetID, 1009L);
                        ncodeRow["ParentNCodeItemID"] = newParentID;
                    }
                    // These two values are the ones the opening RowFilter checks, together with
                    // the code class, so they tie the new row to its source item.
                    ncodeRow["FactoryID"] = owner.targetFactoryID;
                    ncodeRow["OriginalKeyID"] = sourceItemID;

                    // code stays empty unless codeLevel is 0, and it is only read inside the two
                    // codeLevel 0 branches.
                    string code = "";
                    string baseName = ncodeRow["NCodeName"].ToString().Trim();
                    // Example: NCodeName "Door A" with factorySuffix "F2" gives "Door A(F2)".
                    string newName = baseName + "(" + owner.factorySuffix + ")";

                    // Only at codeLevel 0 are the code and names regenerated; at any other level
                    // the row keeps the code and names it was copied with.
                    if (codeLevel.Value == 0)
                    {
                        // 名称重复时加序号
                        DataRow sameNameRow = (DataRow)FindItemRow(owner.importDal, e, new t_nDesc("MMItemBase"),
                            new t_nDesc("NCodeName = '" + newName.Replace("'", "''") + "' and  ItemType not in (1,2,3,4)"));
                        // Each retry puts the counter directly after the suffix with no separator,
                        // so "Door A(F2)" is followed by "Door A(F21)", then "Door A(F22)". The
                        // loop ends only when FindItemRow finds no MMItemBase row with that name
                        // outside item types 1 to 4. Single quotes are doubled so the name stays a
                        // valid filter literal.
                        int nameIndex = 1;
                        while (sameNameRow != null)
                        {
                            newName = baseName + "(" + owner.factorySuffix + nameIndex + ")";
                            sameNameRow = (DataRow)FindItemRow(owner.importDal, e, new t_nDesc("MMItemBase"),
                                new t_nDesc("NCodeName = '" + newName.Replace("'", "''") + "' and  ItemType not in (1,2,3,4)"));
                            nameIndex++;
                        }

                        // numCode starts from the empty code. GenNCodeByName fills it through the
                        // ref parameter from the final, de-duplicated name.
                        t_NumCode numCode = new t_NumCode(code);
                        owner.bdNCodeDal.DALBDNCode_GenNCodeByName(dbContext, ref numCode, new t_nDesc(newName));
                        string generatedCode = numCode.Value.Trim();
                        int codeIndex;
                        // The generated code is checked against ncodeView within NCodeClassID 3,
                        // using ncodeCodeParam. The returned code can therefore differ from
                        // generatedCode.
                        code = owner.GetUniqueCode(owner.ncodeView, owner.ncodeCodeParam, "NCode", generatedCode, "NCodeClassID", "3", out codeIndex);

                        // The same code fills both the short and the full code column, and the
                        // next lines do the same for the name.
                        ncodeRow["NCode"] = code;
                        ncodeRow["NCodeFull"] = code;
                        ncodeRow["NCodeName"] = newName;
                        ncodeRow["NCodeNameFull"] = newName;
                    }

                    long newNCodeItemID;
                    // The code row is inserted before the item row, and newItemID takes its new
                    // key. That key is what SaveItemNCode and the copied BOM headers use
                    // afterwards.
                    owner.InsertRow(e, ncodeRow, "BDNCode", false, "NCodeItemID", out newNCodeItemID);
                    newItemID.SetValueWithObject(newNCodeItemID);

                    // The property code is remapped only when it holds a nonzero value. The update
                    // branch below repeats this step unchanged.
                    if (itemRow["ItemPropertyNCodeID01"] != DBNull.Value
                        && itemRow["ItemPropertyNCodeID01"].ToString().Trim() != ""
                        && itemRow["ItemPropertyNCodeID01"].ToString().Trim() != "0")
                    {
                        long tvPropertyID = 0L;
                        // tvPropertyID stays 0 when treeViewID has no positive value or the tree
                        // view table has no rows. Otherwise it takes the first row's NCodeItemID.
                        if (treeViewID.Value.HasValue && treeViewID.Value > 0L)
                        {
                            using (DataTable tvTable = (DataTable)GetTreeViewTable(owner.mBDNCodeTV, dbContext, new t_BigID(0L), treeViewID))
                            {
                                if (tvTable.Rows.Count > 0)
                                {
                                    tvPropertyID = Convert.ToInt64(tvTable.Rows[0]["NCodeItemID"]);
                                }
                            }
                        }
                        long newPropertyID = owner.MapItemPropertyNCodeID(e, mapSource, propertyMapArg, Convert.ToInt64(itemRow["ItemPropertyNCodeID01"]),
                            mapTargetID, treeViewID, tvPropertyID, propertyMapOption);
                        // A mapped result equal to the tree view's first-row ID is replaced by
                        // mapTargetID. Example: with no tree view, tvPropertyID is 0; if the
                        // mapping also returns 0, the row stores mapTargetID.
                        if (newPropertyID == tvPropertyID)
                        {
                            newPropertyID = mapTargetID;
                        }
                        itemRow["ItemPropertyNCodeID01"] = newPropertyID;
                    }

                    // MMItemBase is keyed by NCodeItemID too, so the item row takes the new code
                    // row's key and the two rows share one ID.
                    itemRow["NCodeItemID"] = newNCodeItemID;
                    if (codeLevel.Value == 0)
                    {
                        itemRow["NCode"] = code;
                        itemRow["NCodeName"] = newName;
                        itemRow["NCodeNameFull"] = newName;
                    }
                    // WPFactorySeriesID is overwritten only when a factory series is set;
                    // otherwise the source value is kept.
                    if (factorySeriesID.Value.HasValue)
                    {
                        itemRow["WPFactorySeriesID"] = factorySeriesID.Value;
                    }

                    long insertedItemID;
                    // The item row goes in last, once its NCodeItemID points at the code row
                    // inserted above.
                    owner.InsertRow(e, itemRow, "MMItemBase", false, "NCodeItemID", out insertedItemID);

                    #endregion
                }
                else
                {
                    #region 更新已有编码和物料

                    // ToTable copies only the rows that pass the opening RowFilter. isNew can only
                    // be false when that filter matched at least one row, so Rows[0] exists here.
                    long existingID = Convert.ToInt64(owner.ncodeView.ToTable().Rows[0]["NCodeItemID"]);
                    newItemID.SetValueWithObject(existingID);
                    // The same list of key, code, name, origin and factory columns is passed to
                    // both UpdateRow calls below.
                    List<string> keepColumns = new List<string>() { "NCodeItemID", "NCode", "NCodeName", "NCodeFull", "NCodeNameFull", "OriginalKeyID", "FactoryID" };

                    if (itemRow["ItemPropertyNCodeID01"] != DBNull.Value
                        && itemRow["ItemPropertyNCodeID01"].ToString().Trim() != ""
                        && itemRow["ItemPropertyNCodeID01"].ToString().Trim() != "0")
                    {
                        long tvPropertyID = 0L;
                        if (treeViewID.Value.HasValue && treeViewID.Value > 0L)
                        {
                            using (DataTable tvTable = (DataTable)GetTreeViewTable(owner.mBDNCodeTV, dbContext, new t_BigID(0L), treeViewID))
                            {
                                if (tvTable.Rows.Count > 0)
                                {
                                    tvPropertyID = Convert.ToInt64(tvTable.Rows[0]["NCodeItemID"]);
                                }
                            }
                        }
                        long newPropertyID = owner.MapItemPropertyNCodeID(e, mapSource, propertyMapArg, Convert.ToInt64(itemRow["ItemPropertyNCodeID01"]),
                            mapTargetID, treeViewID, tvPropertyID, propertyMapOption);
                        if (newPropertyID == tvPropertyID)
                        {
                            newPropertyID = mapTargetID;
                        }
                        itemRow["ItemPropertyNCodeID01"] = newPropertyID;
                    }

                    // As in the insert branch, the series is set only when factorySeriesID has a
                    // value.
                    if (factorySeriesID.Value.HasValue)
                    {
                        itemRow["WPFactorySeriesID"] = factorySeriesID.Value;
                    }

                    // Both rows are matched by existingID, so the code row and the item row keep
                    // sharing the target key.
                    owner.UpdateRow(e, ncodeRow, "BDNCode", "NCodeItemID", existingID, keepColumns);
                    owner.UpdateRow(e, itemRow, "MMItemBase", "NCodeItemID", existingID, keepColumns);

                    #endregion
                }

                // By this point newItemID holds either the newly inserted key or the existing one,
                // whichever branch ran.
                SaveItemNCode(owner.importDal, e, newItemID);

                #region 复制门BOM

                // Multi-condition rows carry one vertical and ten horizontal condition columns;
                // each one that is not blank is rewritten.
                string[] conditionColumns = new string[] { "VerCondition", "HorCondition1", "HorCondition2", "HorCondition3", "HorCondition4", "HorCondition5",
                    "HorCondition6", "HorCondition7", "HorCondition8", "HorCondition9", "HorCondition10" };
                // Variable detail rows carry ten horizontal conditions and five variables; each
                // one that is not blank is rewritten.
                string[] variableDetailColumns = new string[] { "HorCondition1", "HorCondition2", "HorCondition3", "HorCondition4", "HorCondition5",
                    "HorCondition6", "HorCondition7", "HorCondition8", "HorCondition9", "HorCondition10",
                    "Variable1", "Variable2", "Variable3", "Variable4", "Variable5" };
                // Each pair names a formula column on the detail row and the column of the
                // detail-formula row that receives ConvertFormula's out value. Attribute 7 pairs
                // with ChildItemQtyFormulaGen rather than an ItemAttrib7 column.
                string[,] detailFormulaColumns = new string[,] {
                    { "ItemAttrib1Formula", "ItemAttrib1FormulaGen" },
                    { "ItemAttrib2Formula", "ItemAttrib2FormulaGen" },
                    { "ItemAttrib3Formula", "ItemAttrib3FormulaGen" },
                    { "ItemAttrib4Formula", "ItemAttrib4FormulaGen" },
                    { "ItemAttrib5Formula", "ItemAttrib5FormulaGen" },
                    { "ItemAttrib6Formula", "ItemAttrib6FormulaGen" },
                    { "ItemAttrib7Formula", "ChildItemQtyFormulaGen" },
                    { "GTStyleFormula", "GTStyleFormula4Gen" },
                    { "GTFittingFormula", "GTFittingFormula4Gen" },
                    { "GTModelFormula", "GTModelFormula4Gen" } };
                // Each SN column has a companion column with an "SP" suffix, which receives the
                // converted out value.
                string[] snFormulaColumns = new string[] { "FramSNFormula", "FanSNFormula", "GlassSNFormula", "BoardSNFormula",
                    "WaistSNFormula", "FittingSNFormula", "OtherSNFormula" };

                // Only the source item's headers are copied. When it has none, the whole block is
                // skipped and only the item copy takes effect.
                DataRow[] headers = bomDoorHeaderTable.Select("ItemNCodeID = " + sourceItemID);
                foreach (DataRow header in headers)
                {
                    // Child rows are selected by the old header ID before the header is
                    // reinserted. oldHeaderID is also used for the formula selects and the
                    // condition rewrites further on.
                    long oldHeaderID = Convert.ToInt64(header["BOMDoorHeaderID"]);
                    DataRow[] details = bomDoorDetailTable.Select("BOMDoorHeaderID=" + oldHeaderID);
                    DataRow[] headerParms = bomDoorHeaderParmTable.Select("BOMDoorHeaderID=" + oldHeaderID);
                    DataRow[] snFormulas = bomDoorSNFormulaTable.Select("BOMDoorHeaderID=" + oldHeaderID);
                    DataRow[] valueLimits = bomDoorParmValueLimitTable.Select("BOMDoorHeaderID=" + oldHeaderID);

                    // 表头
                    header["ItemNCodeID"] = newItemID.Value;
                    long newHeaderID;
                    // When an item has several headers, newBOMDoorHeaderID ends up holding the
                    // last header inserted.
                    owner.InsertRow(e, header, "MMBOMDoorHeader", false, "BOMDoorHeaderID", out newHeaderID);
                    newBOMDoorHeaderID.Value = newHeaderID;

                    // Dictionary.Add throws if two header parameter rows of one header share a
                    // BOMDoorParmID.
                    Dictionary<long, object> parmMap = new Dictionary<long, object>();

                    // 公式及条件
                    DataRow[] formulas = formulaTable.Select("BOMDoorHeaderID=" + oldHeaderID + " and ( ProgramID is null or ProgramID = 0) and  FormulaOperateType in (0 ,1, 3)");
                    // Only formulas of the old header with a null or 0 ProgramID and an operate
                    // type of 0, 1 or 3 are copied. The switch picks which condition table
                    // supplies their children.
                    foreach (DataRow formula in formulas)
                    {
                        // The old ID selects the source conditions, and the new ID from
                        // CopyFormula replaces it on each copied condition row.
                        long oldFormulaID = Convert.ToInt32(formula["FormulaID"]);
                        int operateType = Convert.ToInt32(formula["FormulaOperateType"]);
                        long newFormulaID = owner.CopyFormula(e, formula, new t_BigID(newHeaderID));

                        switch (operateType)
                        {
                            case 0:
                                // The new formula is prepared first. Each single condition is then
                                // rewritten by ConvertFormula against the old header ID before it
                                // is inserted under the new formula.
                                PrepareSingleConditions(owner.importDal, e, new t_BigID(newFormulaID));
                                foreach (DataRow singleCondition in formulaSingleConditionTable.Select("FormulaID= " + oldFormulaID))
                                {
                                    singleCondition["FormulaID"] = newFormulaID;
                                    string singleConditionSP;
                                    singleCondition["SingleCondition"] = owner.ConvertFormula(singleCondition["SingleCondition"].ToString().Trim(), out singleConditionSP, oldHeaderID);
                                    long singleConditionID;
                                    owner.InsertRow(e, singleCondition, "WPFormulaSingleCondition", false, "FormulaSingleConditionID", out singleConditionID);
                                }
                                break;
                            case 1:
                                // Multi-condition rows are copied the same way, but only their
                                // non-blank condition columns are converted.
                                PrepareMoreConditions(owner.importDal, e, new t_BigID(newFormulaID));
                                foreach (DataRow moreCondition in formulaMoreConditionTable.Select("FormulaID= " + oldFormulaID))
                                {
                                    moreCondition["FormulaID"] = newFormulaID;
                                    foreach (string column in conditionColumns)
                                    {
                                        if (moreCondition[column].ToString().Trim() != "")
                                        {
                                            string conditionSP;
                                            moreCondition[column] = owner.ConvertFormula(moreCondition[column].ToString().Trim(), out conditionSP, oldHeaderID);
                                        }
                                    }
                                    long moreConditionID;
                                    owner.InsertRow(e, moreCondition, "WPFormulaMoreCondition", false, "FormulaMoreConditionID", out moreConditionID);
                                }
                                break;
                            case 3:
                                // The parameter-condition table can be null, and then no parameter
                                // conditions are copied. When it is present, its rows are copied
                                // without any formula conversion.
                                if (formulaParmConditionTable != null)
                                {
                                    PrepareParmConditions(owner.importDal, e, new t_BigID(newFormulaID));
                                    foreach (DataRow parmCondition in formulaParmConditionTable.Select("FormulaID= " + oldFormulaID))
                                    {
                                        parmCondition["FormulaID"] = newFormulaID;
                                        long parmConditionID;
                                        owner.InsertRow(e, parmCondition, "WPFormulaParmConditon", false, "FormulaParmConditonID", out parmConditionID);
                                    }
                                }
                                break;
                        }
                    }

                    // 多变量公式
                    string[] variableFormulaColumns = new string[] { "Variable1FormulaID", "Variable2FormulaID", "Variable3FormulaID", "Variable4FormulaID", "Variable5FormulaID" };
                    // Multi-variable headers of the old header are copied together with their
                    // referenced formulas and their detail rows.
                    DataRow[] variableHeaders = formulaMoreVariableHeaderTable.Select("BOMDoorHeaderID = " + oldHeaderID);
                    foreach (DataRow variableHeader in variableHeaders)
                    {
                        // The first null variable column stops the scan, so with Variable1 and
                        // Variable2 set and Variable3 null, columns 4 and 5 are never read. A
                        // formula ID missing from formulaTable is skipped, and that column keeps
                        // its old ID.
                        foreach (string column in variableFormulaColumns)
                        {
                            if (variableHeader[column] == DBNull.Value)
                            {
                                break;
                            }
                            long variableFormulaID = Convert.ToInt32(variableHeader[column]);
                            DataRow[] variableFormulas = formulaTable.Select("FormulaID = " + variableFormulaID);
                            if (variableFormulas.Length == 0)
                            {
                                continue;
                            }
                            long copiedFormulaID = owner.CopyFormula(e, variableFormulas[0], new t_BigID(newHeaderID));
                            variableHeader[column] = copiedFormulaID;
                        }

                        // The header is moved to the new BOM header only after its variable
                        // columns point at the copied formulas. The old variable header ID is read
                        // before the copy so its details can still be selected.
                        variableHeader["BOMDoorHeaderID"] = newHeaderID;
                        long oldVariableHeaderID = Convert.ToInt32(variableHeader["FormulaMoreVariableHeaderID"]);
                        long newVariableHeaderID = owner.CopyFormulaMoreVariableHeader(e, variableHeader);

                        DataRow[] variableDetails = formulaMoreVariableDetailTable.Select("FormulaMoreVariableHeaderID = " + oldVariableHeaderID);
                        // Details are prepared under the new variable header and then inserted.
                        // Their non-blank condition and variable columns are converted against the
                        // old header ID.
                        PrepareMoreVariableDetails(owner.importDal, e, new t_BigID(newVariableHeaderID));
                        foreach (DataRow variableDetail in variableDetails)
                        {
                            variableDetail["FormulaMoreVariableHeaderID"] = newVariableHeaderID;
                            foreach (string column in variableDetailColumns)
                            {
                                if (variableDetail[column].ToString().Trim() != "")
                                {
                                    string variableSP;
                                    variableDetail[column] = owner.ConvertFormula(variableDetail[column].ToString().Trim(), out variableSP, oldHeaderID);
                                }
                            }
                            long variableDetailID;
                            owner.InsertRow(e, variableDetail, "WPFormulaMoreVariableDetail", false, "FormulaMoreVariableDetailID", out variableDetailID);
                        }
                    }

                    // 明细
                    foreach (DataRow detail in details)
                    {
                        // The detail ID text is used both in the IN filter and in the failure
                        // message below.
                        string detailID = detail["BOMDetailID"].ToString().Trim();
                        DataRow[] detailFormulas = bomDoorDetailFormulaTable.Select("BomDetailID in(" + detailID + ")");
                        DataRow detailFormula;
                        // When a detail has no formula row, a new unattached row from the table
                        // serves as the target for the generated columns.
                        if (detailFormulas.Length == 0)
                        {
                            detailFormula = bomDoorDetailFormulaTable.NewRow();
                        }
                        else
                        {
                            detailFormula = detailFormulas[0];
                        }
                        bool hasFormula = false;

                        detail["BOMDoorHeaderID"] = newHeaderID;

                        // A structure ID that is present is mapped into the target factory.
                        if (detail["BOMDoorStructID"] != DBNull.Value && detail["BOMDoorStructID"].ToString().Trim() != "")
                        {
                            detail["BOMDoorStructID"] = owner.MapBOMDoorStructID(e, targetFactoryRef.Value, Convert.ToInt64(detail["BOMDoorStructID"]));
                        }

                        // A nonzero child item is mapped from the source factory to the target
                        // factory; null, blank and "0" are kept.
                        if (detail["ChildItemNCodeID"] != DBNull.Value
                            && detail["ChildItemNCodeID"].ToString().Trim() != ""
                            && detail["ChildItemNCodeID"].ToString().Trim() != "0")
                        {
                            detail["ChildItemNCodeID"] = owner.MapChildItemNCodeID(e, sourceFactoryRef.Value, targetFactoryRef.Value,
                                Convert.ToInt64(detail["ChildItemNCodeID"]), mapTargetID, childMapOption);
                        }

                        // A nonzero value mode is treated as a parameter ID. Example: if
                        // parmIDMap[42] is 87, value 42 becomes 87; an ID not in the map is kept.
                        if (detail["ChildItemValueMode"] != DBNull.Value
                            && detail["ChildItemValueMode"].ToString().Trim() != ""
                            && detail["ChildItemValueMode"].ToString().Trim() != "0")
                        {
                            long valueMode = Convert.ToInt64(detail["ChildItemValueMode"]);
                            detail["ChildItemValueMode"] = owner.parmIDMap.ContainsKey(valueMode) ? owner.parmIDMap[valueMode] : valueMode;
                        }

                        // Every non-null formula column is converted, including empty strings,
                        // because only DBNull is skipped. These detail formulas are converted
                        // against the new header ID, while the conditions above use the old one.
                        // Converting any column sets hasFormula.
                        for (int k = 0; k < detailFormulaColumns.GetLength(0); k++)
                        {
                            string column = detailFormulaColumns[k, 0];
                            if (detail[column] != DBNull.Value)
                            {
                                string formulaGen;
                                detail[column] = owner.ConvertFormula(detail[column].ToString(), out formulaGen, newHeaderID);
                                detailFormula[detailFormulaColumns[k, 1]] = formulaGen;
                                hasFormula = true;
                            }
                        }

                        long newDetailID;
                        owner.InsertRow(e, detail, "MMBOMDoorDetail", false, "BomDetailID", out newDetailID);
                        // An inserted key of 0 counts as failure. The exception carries the old
                        // detail ID and stops the rest of the copy.
                        if (newDetailID == 0L)
                        {
                            throw new Exception("更新失败,表MMBOMDoorDetail插入行时不成功(" + detailID + ")");
                        }

                        // The formula row is written only when at least one formula column was
                        // converted. It takes the new detail key and fixed sequence values.
                        if (hasFormula)
                        {
                            detailFormula["BomDetailID"] = newDetailID;
                            detailFormula["ChildItemSndQtyFormulaGen"] = "";
                            detailFormula["BOMDoorAddPriceFormulaGen"] = "";
                            detailFormula["ChildItemQtySeq"] = 0;
                            detailFormula["ChildItemSndQtySeq"] = 1;
                            detailFormula["BOMDoorAddPriceSeq"] = 1;
                            detailFormula["ChildSndUOMRateSeq"] = 1;
                            detailFormula["DoorUnitPriceCodeSeq"] = 1;
                            long detailFormulaID;
                            owner.InsertRow(e, detailFormula, "MMBOMDoorDetailFormu", false, "BomDetailID", out detailFormulaID);
                        }
                    }

                    // Header parameters are prepared for the new header before the source
                    // parameters are inserted.
                    PrepareHeaderParms(owner.importDal, e, new t_BigID(newHeaderID));

                    // 表头参数
                    foreach (DataRow headerParm in headerParms)
                    {
                        long parmID = Convert.ToInt64(headerParm["BOMDoorParmID"]);
                        headerParm["BOMDoorHeaderID"] = newHeaderID;
                        // The parameter ID is translated through parmIDMap when it has an entry,
                        // and kept otherwise.
                        headerParm["BOMDoorParmID"] = owner.parmIDMap.ContainsKey(parmID) ? owner.parmIDMap[parmID] : parmID;
                        long newHeaderParmID;
                        owner.InsertRow(e, headerParm, "MMBOMDoorHeaderParm", false, "BOMDoorHeaderParmID", out newHeaderParmID);
                        if (newHeaderParmID == 0L)
                        {
                            throw new Exception("更新失败,表MMBOMDoorHeaderParm插入行时不成功(" + parmID + ")");
                        }
                        // parmMap records the old parameter ID against the value actually stored,
                        // whether mapped or original.
                        parmMap.Add(parmID, headerParm["BOMDoorParmID"]);
                    }

                    // SN公式
                    foreach (DataRow snFormula in snFormulas)
                    {
                        // SN formulas are converted against the new header ID. Example:
                        // FramSNFormula is rewritten, and its out value goes to FramSNFormulaSP.
                        snFormula["BOMDoorHeaderID"] = newHeaderID;
                        foreach (string column in snFormulaColumns)
                        {
                            if (snFormula[column] != DBNull.Value)
                            {
                                string formulaSP;
                                snFormula[column] = owner.ConvertFormula(snFormula[column].ToString(), out formulaSP, newHeaderID);
                                snFormula[column + "SP"] = formulaSP;
                            }
                        }
                        long newSNFormulaID;
                        owner.InsertRow(e, snFormula, "MMBOMDoorSNFormula", false, "SNFormulaID", out newSNFormulaID);
                        // This failure message carries the old header ID, not the SN formula's own
                        // ID.
                        if (newSNFormulaID == 0L)
                        {
                            throw new Exception("更新失败,表MMBOMDoorSNFormula插入行时不成功(" + oldHeaderID + ")");
                        }
                    }

                    // 参数取值限制
                    foreach (DataRow valueLimit in valueLimits)
                    {
                        // Value limits translate both the parameter ID and the code ID when the
                        // owner's maps hold them, and keep the originals otherwise, before moving
                        // to the new header.
                        long limitParmID = Convert.ToInt64(valueLimit["BOMDoorParmID"]);
                        long limitNCodeItemID = Convert.ToInt64(valueLimit["NCodeItemID"]);
                        if (owner.parmIDMap.ContainsKey(limitParmID))
                        {
                            valueLimit["BOMDoorParmID"] = owner.parmIDMap[limitParmID];
                        }
                        if (owner.ncodeItemIDMap.ContainsKey(limitNCodeItemID))
                        {
                            valueLimit["NCodeItemID"] = owner.ncodeItemIDMap[limitNCodeItemID];
                        }
                        valueLimit["BOMDoorHeaderID"] = newHeaderID;
                        long newValueLimitID;
                        owner.InsertRow(e, valueLimit, "MMBOMDoorParmValueLimit", false, "BOMDoorParmValueLimitID", out newValueLimitID);
                        if (newValueLimitID == 0L)
                        {
                            throw new Exception("更新失败,表MMBOMDoorParmValueLimit插入行时不成功(" + oldHeaderID + ")");
                        }
                    }
                }

                #endregion
            }
        }
    }
}
