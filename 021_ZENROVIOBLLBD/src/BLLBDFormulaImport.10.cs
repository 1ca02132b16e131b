/*
 * Copies one factory series and its dependent rows under a series ID that is either found or newly
 * created, rewriting codes and formula text on the way. The method pt settles the series first: it
 * looks for a matching series row, makes up a unique name and number code when no name is known,
 * inserts or updates the series row, then adjusts the door formulas by the door count that
 * BLLBDFormulaImport_BOMDoor reports. After that, each child table's rows get the series ID held
 * in no, remapped code IDs and rewritten formulas, and go to ps.gz one by one. Material rows go
 * first, so their struct, default and parameter rows can take the new material ID. Old-to-new
 * child code pairs build up in pg through AddMatching.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;

using ZENROVIO.DALFactoryBD;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 公式数据导入业务逻辑对象
    /// </summary>
    public partial class BLLBDFormulaImport : BLLCommon.BLLObjectBase
    {
        private sealed partial class j
        {
            /// <summary>
            /// 系列公式数据导入
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void pt(DALExecuteArgs e)
            {
                long lOriginalKeyID = Convert.ToInt64(nl["FactorySeriesID"]);
                string lSeriesName = (string)qa(nl["FactorySeriesName"].ToString());
                // Both nm and nn must hold at least one row; their first rows get the generated
                // code and name when a new name is made.
                DataRow lrowItem = nm.Value.Rows[0];
                DataRow lrowNCode = nn.Value.Rows[0];

                // The lookup criteria combine a condition built by qe from ps.fx, ps.fv and the
                // source key with an OR on the name the series would get with the ps.fw suffix, so
                // an earlier copy is also found by name.
                DataRow lrow_Exist = (DataRow)qf(ps.fo, e, new t_nDesc("WPFactorySeries"),
                    new t_nDesc((string)qe(ps.fx, ps.fv, lOriginalKeyID, " or FactorySeriesName = '" + SqlText(lSeriesName) + "(" + ps.fw + ")'")));
                if (lrow_Exist != null)
                {
                    // A matching row supplies the series ID and name; nq is set only when an
                    // MMItemBase row points at that series.
                    no.Value = Convert.ToInt64(lrow_Exist["FactorySeriesID"]);
                    np.Value = (string)qa(lrow_Exist["FactorySeriesName"].ToString());
                    DataRow lrow_MMItem = (DataRow)qf(ps.fo, e, new t_nDesc("MMItemBase"), new t_nDesc("WPFactorySeriesID = " + no.Value));
                    if (lrow_MMItem != null)
                        nq.Value = Convert.ToInt64(lrow_MMItem["NCodeItemID"]);
                }

                ////系列名称为空时生成不重复的名称和编码
                if (np.Value == null || np.Value.ToString() == "")
                {
                    // The name is tried with the plain suffix first, then with a number appended.
                    // For example, if "A(" + fw + ")" and "A(" + fw + "1)" both exist, the loop
                    // checks suffix 1, sets lNameNo to 2, finds suffix 2 free and stops with "A("
                    // + fw + "2)".
                    string lNewName = lSeriesName + "(" + ps.fw + ")";
                    DataRow lrow_CheckEq = (DataRow)qf(ps.fo, e, new t_nDesc("WPFactorySeries"), new t_nDesc("FactorySeriesName = '" + SqlText(lNewName) + "'"));
                    int lNameNo = 1;
                    while (lrow_CheckEq != null)
                    {
                        lNewName = lSeriesName + "(" + ps.fw + lNameNo + ")";
                        lrow_CheckEq = (DataRow)qf(ps.fo, e, new t_nDesc("WPFactorySeries"), new t_nDesc("FactorySeriesName = '" + SqlText(lNewName) + "'"));
                        lNameNo++;
                    }
                    np.Value = lNewName;
                    nl["FactorySeriesName"] = lNewName;

                    // The number code comes from the final name, so it must be generated after the
                    // uniqueness loop; item and code rows then share that code and name.
                    t_NumCode lNumCode = default(t_NumCode);
                    ps.fp.DALBDNCode_GenNCodeByName(nr, ref lNumCode, new t_nDesc(lNewName));
                    lrowItem["NCode"] = qa(lNumCode.Value);
                    lrowItem["NCodeName"] = np.Value;
                    lrowItem["NCodeNameFull"] = np.Value;
                    lrowNCode["NCode"] = qa(lNumCode.Value);
                    lrowNCode["NCodeName"] = np.Value;
                    lrowNCode["NCodeFull"] = qa(lNumCode.Value);
                    lrowNCode["NCodeNameFull"] = np.Value;
                }

                // A missing level keeps nt; a present level is mapped through ps.gq, which may
                // also update nu by reference.
                if (nl["FactorySeriesLevelID"] == DBNull.Value)
                    nl["FactorySeriesLevelID"] = nt;
                else
                    nl["FactorySeriesLevelID"] = ps.gq(e, ns.Value, Convert.ToInt64(nl["FactorySeriesLevelID"]), nt, ref nu);

                if (nl["DefaultGlassNCodeID"] != DBNull.Value)
                {
                    // A glass code without an entry in ps.fy is kept as it is.
                    long lGlassNCodeID = Convert.ToInt64(nl["DefaultGlassNCodeID"]);
                    if (ps.fy.ContainsKey(lGlassNCodeID))
                        nl["DefaultGlassNCodeID"] = ps.fy[lGlassNCodeID];
                }

                // After IsNullToZero, a zero ID means no existing series was found, and the row is
                // inserted with the current factory and the source key.
                no.IsNullToZero();
                t_BigID lSourceID = new t_BigID(nv);

                if (no.Value == 0 || no.Value == null)
                {
                    nl["FactoryID"] = ps.fv;
                    nl["OriginalKeyID"] = lOriginalKeyID;
                    long lNewFactorySeriesID;
                    ps.gz(e, nl, "WPFactorySeries", false, "FactorySeriesID", out lNewFactorySeriesID);
                    no.Value = lNewFactorySeriesID;
                    lrowItem["WPFactorySeriesID"] = no.Value;
                }
                else
                {
                    // The excluded columns are the factory, the source key and the seven door
                    // formulas; the formulas are written later through hb once they are rewritten.
                    ps.ha(e, nl, "WPFactorySeries", "FactorySeriesID", no.Value.Value, new List<string>() { "FactoryID", "OriginalKeyID", "DoorFrameCountFormula", "DoorFanCountFormula", "DoorWaistFormula", "DoorFittingFormula", "DoorGlassFormula", "DoorBoardFormula", "DoorOtherFormula" });
                }

                // The series ID in no must be final before this call, and the door count comes
                // back through pc.
                ps.BLLBDFormulaImport_BOMDoor(e, nw, nx, no, nm, nn, ny, nz, oa, ob, oc, od, oe, of, og, oh, oi, oj, ok, ol, om, oo, new t_Bool((byte?)1), ref op, oq, os, ot, ou, ov, ow, ox, oy, oz, pa, pb, lSourceID, new t_Object(nu), out pc, pd);
                pc.IsNullToZero();
                long lDoorCount = pc.Value.Value;
                // With no doors, the door formulas are left untouched. Otherwise each non-empty
                // formula goes through ps.gy with the door count, and only those seven columns go
                // to hb.
                if (lDoorCount > 0)
                {
                    string lMessage;
                    foreach (string lField in new string[] { "DoorFrameCountFormula", "DoorFanCountFormula", "DoorWaistFormula", "DoorFittingFormula", "DoorGlassFormula", "DoorBoardFormula", "DoorOtherFormula" })
                    {
                        if (nl[lField] != DBNull.Value && nl[lField].ToString() != "")
                            nl[lField] = ps.gy(nl[lField].ToString(), out lMessage, lDoorCount);
                    }
                    ps.hb(e, nl, "WPFactorySeries", "FactorySeriesID", no.Value.Value, new List<string>() { "DoorFrameCountFormula", "DoorFanCountFormula", "DoorWaistFormula", "DoorFittingFormula", "DoorGlassFormula", "DoorBoardFormula", "DoorOtherFormula" });
                }

                // Called once the series ID is settled and before any child row takes it.
                qn(ps.fo, e, no);

                ////绑定明细
                foreach (DataRow lrow in pe.Value.Rows)
                {
                    // Bind detail rows pass ps.fv to gm, while material and struct detail rows
                    // pass 0. EffectFormula is rewritten only here.
                    lrow["FactorySeriesID"] = no.Value;
                    if (lrow["BOMDoorStructNCodeID"] != DBNull.Value && (string)qa(lrow["BOMDoorStructNCodeID"].ToString()) != "")
                        lrow["BOMDoorStructNCodeID"] = ps.gl(e, ol.Value, Convert.ToInt64(lrow["BOMDoorStructNCodeID"]));
                    if (HasCode(lrow["ChildItemNCodeID"]))
                    {
                        long lNCodeID = Convert.ToInt64(lrow["ChildItemNCodeID"]);
                        lrow["ChildItemNCodeID"] = ps.gm(e, ok.Value, ol.Value, lNCodeID, ps.fv, pf);
                        AddMatching(lrow, lNCodeID);
                    }
                    ReplaceFormulaType(lrow);
                    ReplaceFormulas(lrow, "ItemAttrib1Formula", "ItemAttrib2Formula", "ItemAttrib3Formula", "ItemAttrib4Formula", "ItemAttrib5Formula", "ItemAttrib6Formula", "ChildItemQtyFormula", "ChildItemSndQtyFormula", "EffectFormula", "DoorIncisionFormula");
                    long lNewFactorySeriesBindDetailID;
                    ps.gz(e, lrow, "WPFactorySeriesBindDetail", false, "FactorySeriesBindDetailID", out lNewFactorySeriesBindDetailID);
                }

                // Parameter values need no code remapping and only take the new series ID.
                CopySeriesRows(e, ph.Value, "WPFactorySeriesParmValue", "FactorySeriesParmValueID");

                ////系列材料
                foreach (DataRow lrow in pi.Value.Rows)
                {
                    // The material's source ID is read before its row goes to gz, and its child
                    // rows are selected by that old ID before their link columns are overwritten.
                    // Otherwise later selects would no longer find them.
                    long lFactorySeriesMaterialID = Convert.ToInt64(lrow["FactorySeriesMaterialID"]);
                    DataRow[] lrowsStruct = pj.Value.Select("FactorySeriesMaterialID=" + lFactorySeriesMaterialID);
                    DataRow[] lrowsDefault = pk.Value.Select("FactorySeriesMaterialID=" + lFactorySeriesMaterialID);
                    DataRow[] lrowsParmValue = pl.Value.Select("FactorySeriesMaterialID=" + lFactorySeriesMaterialID);
                    lrow["FactorySeriesID"] = no.Value;
                    if (HasCode(lrow["ChildItemNCodeID"]))
                    {
                        long lNCodeID = Convert.ToInt64(lrow["ChildItemNCodeID"]);
                        lrow["ChildItemNCodeID"] = ps.gm(e, ok.Value, ol.Value, lNCodeID, 0L, pf);
                        AddMatching(lrow, lNCodeID);
                    }
                    long lNewFactorySeriesMaterialID;
                    ps.gz(e, lrow, "WPFactorySeriesMaterial", false, "FactorySeriesMaterialID", out lNewFactorySeriesMaterialID);
                    // A zero ID stops the whole import with an exception naming the source
                    // material ID, so no child row is linked to ID 0.
                    if (lNewFactorySeriesMaterialID == 0)
                        throw new Exception("更新失败,表WPFactorySeriesMaterial插入行时不成功(" + lFactorySeriesMaterialID + ")");

                    foreach (DataRow lrowStruct in lrowsStruct)
                    {
                        long lFactorySeriesStructID = Convert.ToInt64(lrowStruct["FactorySeriesStructID"]);
                        // Detail rows are selected by the source struct ID before the struct row
                        // is saved and its children are relinked to the new ID.
                        DataRow[] lrowsDetail = pm.Value.Select("FactorySeriesStructID=" + lFactorySeriesStructID);
                        lrowStruct["FactorySeriesMaterialID"] = lNewFactorySeriesMaterialID;
                        long lNewFactorySeriesStructID;
                        ps.gz(e, lrowStruct, "WPFactorySeriesStruct", false, "FactorySeriesStructID", out lNewFactorySeriesStructID);
                        if (lNewFactorySeriesStructID == 0)
                            throw new Exception("更新失败,表WPFactorySeriesStruct插入行时不成功(" + lFactorySeriesStructID + ")");

                        foreach (DataRow lrowDetail in lrowsDetail)
                        {
                            lrowDetail["FactorySeriesStructID"] = lNewFactorySeriesStructID;
                            if (HasCode(lrowDetail["BOMDoorStructNCodeID"]))
                                lrowDetail["BOMDoorStructNCodeID"] = ps.gl(e, ol.Value, Convert.ToInt64(lrowDetail["BOMDoorStructNCodeID"]));
                            if (HasCode(lrowDetail["ChildItemNCodeID"]))
                            {
                                long lNCodeID = Convert.ToInt64(lrowDetail["ChildItemNCodeID"]);
                                lrowDetail["ChildItemNCodeID"] = ps.gm(e, ok.Value, ol.Value, lNCodeID, 0L, pf);
                                AddMatching(lrowDetail, lNCodeID);
                            }
                            // The formula type is mapped before the formulas are rewritten; struct
                            // details rewrite the same columns as bind details except
                            // EffectFormula.
                            ReplaceFormulaType(lrowDetail);
                            ReplaceFormulas(lrowDetail, "ItemAttrib1Formula", "ItemAttrib2Formula", "ItemAttrib3Formula", "ItemAttrib4Formula", "ItemAttrib5Formula", "ItemAttrib6Formula", "ChildItemQtyFormula", "ChildItemSndQtyFormula", "DoorIncisionFormula");
                            long lNewFactorySeriesStructDetailID;
                            ps.gz(e, lrowDetail, "WPFactorySeriesStructDetail", false, "FactorySeriesStructDetailID", out lNewFactorySeriesStructDetailID);
                            if (lNewFactorySeriesStructDetailID == 0)
                                throw new Exception("更新失败,表WPFactorySeriesStructDetail插入行时不成功");
                        }
                    }

                    foreach (DataRow lrowDefault in lrowsDefault)
                    {
                        // Default structs take both the new material ID and the series ID.
                        lrowDefault["FactorySeriesMaterialID"] = lNewFactorySeriesMaterialID;
                        lrowDefault["FactorySeriesID"] = no.Value;
                        long lNewFactorySeriesDefaultStructID;
                        ps.gz(e, lrowDefault, "WPFactorySeriesDefaultStruct", false, "FactorySeriesDefaultStructID", out lNewFactorySeriesDefaultStructID);
                        if (lNewFactorySeriesDefaultStructID == 0)
                            throw new Exception("更新失败,表WPFactorySeriesDefaultStruct插入行时不成功");
                    }

                    foreach (DataRow lrowParm in lrowsParmValue)
                    {
                        // Parameter rows take only the new material ID, since their link to the
                        // series goes through the material.
                        lrowParm["FactorySeriesMaterialID"] = lNewFactorySeriesMaterialID;
                        long lNewFactoryMaterialParmValueID;
                        ps.gz(e, lrowParm, "WPFactoryMaterialParmValue", false, "FactoryMaterialParmValueID", out lNewFactoryMaterialParmValueID);
                        if (lNewFactoryMaterialParmValueID == 0)
                            throw new Exception("更新失败,表WPFactoryMaterialParmValue插入行时不成功");
                    }
                }

                // These four tables are copied after the materials and only take the new series
                // ID.
                CopySeriesRows(e, pn.Value, "WPFactorySeriesUnitConfig", "FactorySeriesUnitConfigID");
                CopySeriesRows(e, po.Value, "WPFactorySeriesForbidUnit", "FactorySeriesForbidUnitID");
                CopySeriesRows(e, pp.Value, "WPFactorySeriesForbidCustomUnit", "FactorySeriesForbidCustomUnitID");
                CopySeriesRows(e, pq.Value, "WPFactorySeriesSpecialUnit", "FactorySeriesSpecialUnitID");

                ////玻璃公式
                foreach (DataRow lrow in pr.Value.Rows)
                {
                    if (lrow["BOMDoorStructNCodeID"] != DBNull.Value && (string)qa(lrow["BOMDoorStructNCodeID"].ToString()) != "")
                        lrow["BOMDoorStructNCodeID"] = ps.gl(e, ol.Value, Convert.ToInt64(lrow["BOMDoorStructNCodeID"]));
                    lrow["FactorySeriesID"] = no.Value;
                    // Glass rows remap their child code only through ps.fy. An unmapped code stays
                    // unchanged, and no matching pair is recorded for it.
                    if (HasCode(lrow["ChildItemNCodeID"]))
                    {
                        long lNCodeID = Convert.ToInt64(lrow["ChildItemNCodeID"]);
                        if (ps.fy.ContainsKey(lNCodeID))
                        {
                            lrow["ChildItemNCodeID"] = ps.fy[lNCodeID];
                            AddMatching(lrow, lNCodeID);
                        }
                    }
                    ReplaceFormulaType(lrow);
                    // Glass formulas include the add-price formula but not ChildItemQtyFormula.
                    ReplaceFormulas(lrow, "ItemAttrib1Formula", "ItemAttrib2Formula", "ItemAttrib3Formula", "ItemAttrib4Formula", "ItemAttrib5Formula", "ItemAttrib6Formula", "ChildItemSndQtyFormula", "BOMDoorAddPriceFormula", "DoorIncisionFormula");
                    long lNewFactoryGlassFormulaID;
                    ps.gz(e, lrow, "WPFactoryGlassFormula", false, "FactoryGlassFormulaID", out lNewFactoryGlassFormulaID);
                }
            }

            /// <summary>
            /// 按新系列保存子表行
            /// </summary>
            private void CopySeriesRows(DALExecuteArgs e, DataTable ldt, string lTableName, string lKeyName)
            {
                // Every row in the table is stamped with the current series ID from no, so no must
                // already be final.
                foreach (DataRow lrow in ldt.Rows)
                {
                    lrow["FactorySeriesID"] = no.Value;
                    long lNewID;
                    ps.gz(e, lrow, lTableName, false, lKeyName, out lNewID);
                }
            }

            /// <summary>
            /// 编码不为空且不为0
            /// </summary>
            private bool HasCode(object lValue)
            {
                // Empty, DBNull and "0" values count as having no code, checked on the text after
                // qa. For example, 0 gives false and 15 gives true.
                return lValue != DBNull.Value && (string)qa(lValue.ToString()) != "" && (string)qa(lValue.ToString()) != "0";
            }

            /// <summary>
            /// 记录原编码与新编码的对应关系
            /// </summary>
            private void AddMatching(DataRow lrow, long lNCodeID)
            {
                // Reads the code already written to the row, so it must be called after the code
                // is remapped. A DBNull code is recorded as 0.
                long lNewNCodeID = Convert.ToInt64(lrow["ChildItemNCodeID"] == DBNull.Value ? 0 : lrow["ChildItemNCodeID"]);
                // The first mapping for a source code wins, and later rows with the same source
                // code leave it as it is.
                if (!pg.ContainsKey(lNCodeID))
                    pg.Add(lNCodeID, lNewNCodeID);
            }

            /// <summary>
            /// 子项公式类型转换
            /// </summary>
            private void ReplaceFormulaType(DataRow lrow)
            {
                if (HasCode(lrow["ChildItemFormulaType"]))
                {
                    long lFormulaType = Convert.ToInt64(lrow["ChildItemFormulaType"]);
                    // Types without an entry in ps.ga keep their own value; empty or zero types
                    // are skipped.
                    lrow["ChildItemFormulaType"] = ps.ga.ContainsKey(lFormulaType) ? ps.ga[lFormulaType] : lFormulaType;
                }
            }

            /// <summary>
            /// 明细行公式替换
            /// </summary>
            private void ReplaceFormulas(DataRow lrow, params string[] lFields)
            {
                string lMessage;
                foreach (string lField in lFields)
                {
                    // Only DBNull is skipped, so empty strings still go to ps.gy, with 0 instead
                    // of a door count.
                    if (lrow[lField] != DBNull.Value)
                        lrow[lField] = ps.gy(lrow[lField].ToString(), out lMessage, 0L);
                }
            }

            private static string SqlText(string lValue)
            {
                // Doubles single quotes so the name can sit inside a quoted SQL literal, for
                // example a'b becomes a''b; null stays null.
                return lValue == null ? null : lValue.Replace("'", "''");
            }
        }
    }
}
