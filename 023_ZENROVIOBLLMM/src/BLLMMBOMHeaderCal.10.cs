/*
 * Groups the rows of a merge-condition table and hands a new, smaller table back through the ref
 * parameter. Two factory product settings first decide which optional fields join the grouping
 * key. Top-level rows (null ChildItemNCodeID) are processed into one table and child rows into a
 * second. In each, rows of formula type 0 or 2 that share a key become one row carrying the
 * group's summed ChildItemQty, and rows flagged NotMerge=1 are copied one at a time. Type 1 rows
 * are then copied unchanged, the child results are appended, and everything is sorted by
 * DetailIndex.
 */
using System;


using System.Data;
using System.Data.SqlClient;


using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMHeaderCal : ZENROVIO.BLLCommon.BLLObjectBase, ZENROVIO.IBLLMM.IBLLMMBOMHeaderCal
    {
        //合并方式
        private void SetSameMerge(DALExecuteArgs o, ref DataTable dtMergeCondition)
        {
            // When true, SingleNumName becomes part of the grouping key for both formula types 0
            // and 2. It is set from the ComboMaterialDistinct setting and cleared again if the
            // table has no SingleNumName column.
            bool isMergeDistinct = false;
            // t_Desc names the setting to read, and t_Desc1 receives its value through the out
            // parameter.
            CYSAREX.DWPUB.BLL.t_nDesc t_Desc;
            CYSAREX.DWPUB.BLL.t_nDesc t_Desc1;

            //是否合并单开门方式
            //根据合并条件检查
            bool isMergeDistinctMerge;

            //是否合并系列材质名称
            bool isMergeDistinctSeriesName = false;

            // One view is reused for every group lookup. Its RowFilter is rewritten to the current
            // row's key, so it lists that row's whole group from the source table, including the
            // row itself.
            DataView objDataView;
            // This view drives the two outer loops: first over top-level rows, later over child
            // rows.
            DataView objDataViewUnMerge;
            // Holds top-level results. At the end it also receives the type 1 rows and every row
            // of dtSameMergeCondition3, and then it is sorted.
            DataTable dtSameMergeCondition2;
            DataTable dtSameMergeCondition3;
            // Position within the NotMerge=1 view, advanced once for each flagged row that is
            // copied.
            int intNotMergeIndex;

            t_Desc = new CYSAREX.DWPUB.BLL.t_nDesc("ComboMaterialDistinct");
            t_Desc1 = default(CYSAREX.DWPUB.BLL.t_nDesc);
            // Only the exact value "1" turns the SingleNumName distinction on; any other value
            // leaves it off.
            mMMBOMHeaderCal.GetWPFactoryProductSetting(o, t_Desc, out t_Desc1);
            if (t_Desc1.Value == "1")
                isMergeDistinct = true;
            // The default keeps the series material name out of the key. Only an IsSameNameMerge
            // value of "0" adds SeriesMaterialName, and then only to the type 0 keys.
            isMergeDistinctSeriesName = true;

            t_Desc = new CYSAREX.DWPUB.BLL.t_nDesc("IsSameNameMerge");
            t_Desc1 = new CYSAREX.DWPUB.BLL.t_nDesc("");
            mMMBOMHeaderCal.GetWPFactoryProductSetting(o, t_Desc, out t_Desc1);
            if (t_Desc1.Value == "0")
                isMergeDistinctSeriesName = false;

            // Both views sit over the same source table. Values written through either one, such
            // as the NotMerge defaults below, land in dtMergeCondition itself.
            objDataView = new DataView(dtMergeCondition);
            objDataViewUnMerge = new DataView(dtMergeCondition);
            //分离不合并部分
            objDataViewUnMerge.RowFilter = "ChildItemNCodeID is null";
            // Clone copies the schema but no rows, so ImportRow can add copies with matching
            // columns.
            dtSameMergeCondition2 = dtMergeCondition.Clone();

            // Every read of SingleNumName is guarded by this flag, so tables built without that
            // column still work.
            isMergeDistinctMerge = dtMergeCondition.Columns.Contains("SingleNumName");
            if (!isMergeDistinctMerge)
                isMergeDistinct = false;

            intNotMergeIndex = 0;
            foreach (DataRowView dr in objDataViewUnMerge)
            {
                // Null numeric attributes become 0, matching the isnull(...,0) defaults in the
                // filter text, so a null value and a zero value fall into the same group.
                long intBOMDoorStructID = UtilConvert.ObjToInt64(dr["BOMDoorStructID"]);
                decimal IsA1 = (dr["ItemAttrib1Value"] == System.DBNull.Value ? 0 : UtilConvert.ObjToDecimal(dr["ItemAttrib1Value"]));
                decimal IsA2 = (dr["ItemAttrib2Value"] == System.DBNull.Value ? 0 : UtilConvert.ObjToDecimal(dr["ItemAttrib2Value"]));
                decimal IsA3 = (dr["ItemAttrib3Value"] == System.DBNull.Value ? 0 : UtilConvert.ObjToDecimal(dr["ItemAttrib3Value"]));
                // Text values are trimmed at the end and their single quotes are doubled, because
                // they are spliced into filter literals between single quotes. For example A'B is
                // written as 'A''B'.
                string ItemAttrib4Value = dr["ItemAttrib4Value"].ToString().TrimEnd().Replace("'", "''");
                string ItemAttrib5Value = dr["ItemAttrib5Value"].ToString().TrimEnd().Replace("'", "''");
                string ItemAttrib6Value = dr["ItemAttrib6Value"].ToString().TrimEnd().Replace("'", "''");
                string InstallDirection = dr["InStallDirection"].ToString().TrimEnd().Replace("'", "''");
                string DoorIncisionQty = dr["DoorIncisionQty"].ToString().TrimEnd().Replace("'", "''");
                int BomDoorFormulaType = (dr["BOMDoorFormulaType"] == System.DBNull.Value ? 0 : UtilConvert.ObjToInt(dr["BOMDoorFormulaType"]));
                string ShapeIndexName = dr["BOMDoorShapeIndexName"].ToString().TrimEnd();
                string SingleNumName = (isMergeDistinctMerge ? dr["SingleNumName"].ToString().TrimEnd().Replace("'", "''") : "");
                string SeriesMaterialName = dr["SeriesMaterialName"].ToString().Trim().Replace("'", "''");
                // A null arc flag counts as false. It then matches the isnull(IsArcMaterial,0)=0
                // branch of the key.
                bool IsArcMaterial = (dr["IsArcMaterial"] == System.DBNull.Value ? false : Convert.ToBoolean(dr["IsArcMaterial"]));
                DataRow[] drs = null;

                int IntNotMerge = 0; 
                if (dtMergeCondition.Columns.Contains("NotMerge")) //防止合并字段未添加到缓存表
                {
                    // A null NotMerge is written back as 0 in the source row, so later reads of
                    // the flag and NotMerge filters see a value.
                    dr["NotMerge"] = dr["NotMerge"] == System.DBNull.Value ? 0 : dr["NotMerge"];

                    // Only the values 0 and 1 lead to a branch below; a row with any other value
                    // is neither grouped nor copied in this loop.
                    IntNotMerge = dr["NotMerge"] != System.DBNull.Value ? Convert.ToInt32(UtilConvert.ObjToByte(dr["NotMerge"])):0;
                }

                if (IntNotMerge == 0)
                {
                    // The type 0 key is the struct id, attributes 1 and 4, install direction,
                    // incision quantity and formula type, plus the optional SingleNumName and
                    // SeriesMaterialName parts and the arc flag. Attributes 2, 3, 5 and 6 are not
                    // compared.
                    if (BomDoorFormulaType == 0)  //组合合并如果是门扇编码，算量计算时采用的是简单的地面集合计算面积，忽略了尺寸
                    {
                        objDataView.RowFilter = "ChildItemNCodeID is null and " +
                        "BOMDoorStructID=" + intBOMDoorStructID + " and " +
                        "isnull(ItemAttrib1Value,0)=" + IsA1 + " and " +
                        "isnull(ItemAttrib4Value,'')='" + ItemAttrib4Value + "' and " +
                        "isnull(InStallDirection,'')='" + InstallDirection + "' and " +
                        "isnull(DoorIncisionQty,'')='" + DoorIncisionQty + "' and " +
                        "isnull(BOMDoorFormulaType,0)=" + BomDoorFormulaType + (isMergeDistinct ? " and isnull(SingleNumName,'')='" + SingleNumName + "'" : "") + (!isMergeDistinctSeriesName ? "and isnull(SeriesMaterialName,'')='" + SeriesMaterialName + "'" : "")
                        + (IsArcMaterial == true ? "and IsArcMaterial=1" : " and isnull(IsArcMaterial,0)=0");
                        // The same key is run against the output table. A hit means an earlier
                        // member of this group has already emitted it, so each group is written
                        // once, by the first of its members that the loop reaches.
                        drs = dtSameMergeCondition2.Select("ChildItemNCodeID is null and " +
                        "BOMDoorStructID=" + intBOMDoorStructID + " and " +
                        "isnull(ItemAttrib1Value,0)=" + IsA1 + " and " +
                        "isnull(ItemAttrib4Value,'')='" + ItemAttrib4Value + "' and " +
                        "isnull(InStallDirection,'')='" + InstallDirection + "' and " +
                        "isnull(DoorIncisionQty,'')='" + DoorIncisionQty + "' and " +
                        "isnull(BOMDoorFormulaType,0)=" + BomDoorFormulaType + (isMergeDistinct ? " and isnull(SingleNumName,'')='" + SingleNumName + "'" : "") + (!isMergeDistinctSeriesName ? "and isnull(SeriesMaterialName,'')='" + SeriesMaterialName + "'" : "")
                        + (IsArcMaterial == true ? "and IsArcMaterial=1" : " and isnull(IsArcMaterial,0)=0"));
                        // Select returns an empty array when nothing matches, so the length test
                        // is what decides.
                        if (drs != null && drs.Length == 0)
                        {

                            decimal dblChildItemQty = 0;

                            // Sums ChildItemQty over the group, skipping rows flagged NotMerge=1
                            // and counting a null quantity as 0. For example, members with
                            // quantities 2, 3 and null give 5.
                            foreach (DataRowView drChildItemQty in objDataView)
                            {
                                // Normalises NotMerge on each group member, writing 0 for a null
                                // or empty value, before the flag is tested.
                                if (dtMergeCondition.Columns.Contains("NotMerge") && drChildItemQty["NotMerge"] != System.DBNull.Value)
                                {
                                    if (drChildItemQty["NotMerge"].ToString() == "")
                                        drChildItemQty["NotMerge"] = 0;
                                }
                                else if (dtMergeCondition.Columns.Contains("NotMerge"))
                                    drChildItemQty["NotMerge"] = 0;

                                if (dtMergeCondition.Columns.Contains("NotMerge") && UtilConvert.ObjToByte(drChildItemQty["NotMerge"]) == 1)
                                {
                                    continue;
                                }

                                dblChildItemQty += (drChildItemQty["ChildItemQty"] == System.DBNull.Value ? 0 : UtilConvert.ObjToDecimal(drChildItemQty["ChildItemQty"]));
                            }

                            // The first row of the view serves as the template. ImportRow appends
                            // a copy of it, and that copy, now the last row, takes the summed
                            // quantity while its other columns keep the template's values.
                            dtSameMergeCondition2.ImportRow(objDataView[0].Row);
                            dtSameMergeCondition2.Rows[dtSameMergeCondition2.Rows.Count - 1]["ChildItemQty"] = dblChildItemQty;
                        }

                    }
                    // The type 2 key is the struct id, attributes 1 to 6 and formula type, plus
                    // optional SingleNumName and the arc flag. Install direction, incision
                    // quantity and series material name are not compared here.
                    if (BomDoorFormulaType == 2) //图纸类型组合合并如果是与门扇编码，算量计算时采用的是简单的地面集合计算面积，忽略了尺寸  
                    {
                        objDataView.RowFilter = "ChildItemNCodeID is null and " +
                        "BOMDoorStructID=" + intBOMDoorStructID + " and " +
                        "isnull(ItemAttrib1Value,0)=" + IsA1 + " and " +
                        "isnull(ItemAttrib2Value,0)=" + IsA2 + " and " +
                        "isnull(ItemAttrib3Value,0)=" + IsA3 + " and " +
                        "isnull(ItemAttrib4Value,'')='" + ItemAttrib4Value + "' and " +
                        "isnull(ItemAttrib5Value,'')='" + ItemAttrib5Value + "' and " +
                        "isnull(ItemAttrib6Value,'')='" + ItemAttrib6Value + "' and " +
                        "isnull(BOMDoorFormulaType,0)=" + BomDoorFormulaType + (isMergeDistinct ? " and isnull(SingleNumName,'')='" + SingleNumName + "'" : "")
                        + (IsArcMaterial == true ? "and IsArcMaterial=1" : " and isnull(IsArcMaterial,0)=0");
                        // A duplicate check against the output table, the same as for type 0, so
                        // each type 2 group is emitted once.
                        drs = dtSameMergeCondition2.Select("ChildItemNCodeID is null and " +
                        "BOMDoorStructID=" + intBOMDoorStructID + " and " +
                        "isnull(ItemAttrib1Value,0)=" + IsA1 + " and " +
                        "isnull(ItemAttrib2Value,0)=" + IsA2 + " and " +
                        "isnull(ItemAttrib3Value,0)=" + IsA3 + " and " +
                        "isnull(ItemAttrib4Value,'')='" + ItemAttrib4Value + "' and " +
                        "isnull(ItemAttrib5Value,'')='" + ItemAttrib5Value + "' and " +
                        "isnull(ItemAttrib6Value,'')='" + ItemAttrib6Value + "' and " +
                        "isnull(BOMDoorFormulaType,0)=" + BomDoorFormulaType + (isMergeDistinct ? " and isnull(SingleNumName,'')='" + SingleNumName + "'" : "")
                        + (IsArcMaterial == true ? "and IsArcMaterial=1" : " and isnull(IsArcMaterial,0)=0"));

                        if (drs != null && drs.Length == 0)
                        {

                            // The quantity is summed by the same rule as for type 0, with
                            // NotMerge=1 members skipped.
                            decimal dblChildItemQty = 0;

                            foreach (DataRowView drChildItemQty in objDataView)
                            {
                                if (dtMergeCondition.Columns.Contains("NotMerge") && drChildItemQty["NotMerge"] != System.DBNull.Value)
                                {
                                    if (drChildItemQty["NotMerge"].ToString() == "")
                                        drChildItemQty["NotMerge"] = 0;
                                }
                                else if (dtMergeCondition.Columns.Contains("NotMerge"))
                                    drChildItemQty["NotMerge"] = 0;

                                if (dtMergeCondition.Columns.Contains("NotMerge") && UtilConvert.ObjToByte(drChildItemQty["NotMerge"]) == 1)
                                {
                                    continue;
                                }

                                dblChildItemQty += (drChildItemQty["ChildItemQty"] == System.DBNull.Value ? 0 : UtilConvert.ObjToDecimal(drChildItemQty["ChildItemQty"]));
                            }

                            dtSameMergeCondition2.ImportRow(objDataView[0].Row);
                            dtSameMergeCondition2.Rows[dtSameMergeCondition2.Rows.Count - 1]["ChildItemQty"] = dblChildItemQty;
                        }

                    }
                }
                else if (IntNotMerge == 1)//不合并
                {
                    // NotMerge rows are never grouped. The filter lists every top-level NotMerge=1
                    // row in the table, and intNotMergeIndex picks the next one in turn. Each such row is
                    // copied once, in the view's order.
                    objDataView.RowFilter = "ChildItemNCodeID is null and NotMerge=" + IntNotMerge;
                    
                    drs = dtSameMergeCondition2.Select("NotMerge=" + IntNotMerge);
                    // The imported copy keeps every column as it is, with no quantity change.
                    dtSameMergeCondition2.ImportRow(objDataView[intNotMergeIndex].Row); 

                    intNotMergeIndex++;
                }
            }

            // Second pass: the same view now lists child rows only.
            objDataViewUnMerge.RowFilter = "ChildItemNCodeID is not null";
            // Child results go to their own table, so the duplicate checks in this pass only see
            // child groups.
            dtSameMergeCondition3 = dtMergeCondition.Clone();

            // The counter restarts at 0 because the NotMerge=1 filter below lists every
            // flagged child row in the table from the start.
            intNotMergeIndex = 0;
            foreach (DataRowView dr in objDataViewUnMerge)
            {
                // For child rows the group id comes from ChildItemNCodeID rather than
                // BOMDoorStructID.
                long intBOMDoorStructID = UtilConvert.ObjToInt64(dr["ChildItemNCodeID"]);
                decimal IsA1 = (dr["ItemAttrib1Value"] == System.DBNull.Value ? 0 : UtilConvert.ObjToDecimal(dr["ItemAttrib1Value"]));
                decimal IsA2 = (dr["ItemAttrib2Value"] == System.DBNull.Value ? 0 : UtilConvert.ObjToDecimal(dr["ItemAttrib2Value"]));
                decimal IsA3 = (dr["ItemAttrib3Value"] == System.DBNull.Value ? 0 : UtilConvert.ObjToDecimal(dr["ItemAttrib3Value"]));
                string ItemAttrib4Value = dr["ItemAttrib4Value"].ToString().TrimEnd().Replace("'", "''");
                string ItemAttrib5Value = dr["ItemAttrib5Value"].ToString().TrimEnd().Replace("'", "''");
                string ItemAttrib6Value = dr["ItemAttrib6Value"].ToString().TrimEnd().Replace("'", "''");
                string InstallDirection = dr["InStallDirection"].ToString().TrimEnd().Replace("'", "''");
                string DoorIncisionQty = dr["DoorIncisionQty"].ToString().TrimEnd().Replace("'", "''");
                // Only formula types 0 and 2 are grouped below; type 1 rows fall through and are
                // handled after this loop.
                int BomDoorFormulaType = (dr["BOMDoorFormulaType"] == System.DBNull.Value ? 0 : UtilConvert.ObjToInt(dr["BOMDoorFormulaType"]));
                string ShapeIndexName = dr["BOMDoorShapeIndexName"].ToString().TrimEnd();
                string SingleNumName = (isMergeDistinctMerge ? dr["SingleNumName"].ToString().TrimEnd().Replace("'", "''") : "");
                string SeriesMaterialName = dr["SeriesMaterialName"].ToString().Trim().Replace("'", "''");
                bool IsArcMaterial = (dr["IsArcMaterial"] == System.DBNull.Value ? false : Convert.ToBoolean(dr["IsArcMaterial"]));
                DataRow[] drs = null;
                int IntNotMerge = 0;
                if (dtMergeCondition.Columns.Contains("NotMerge"))
                {
                    dr["NotMerge"] = dr["NotMerge"] == System.DBNull.Value ? 0 : dr["NotMerge"];
                    IntNotMerge = dr["NotMerge"] != System.DBNull.Value ? Convert.ToInt32(UtilConvert.ObjToByte(dr["NotMerge"])) : 0;
                }

                if (IntNotMerge == 0)
                {
                    // This key is the same as the top-level type 0 key, except that
                    // ChildItemNCodeID stands in for BOMDoorStructID.
                    if (BomDoorFormulaType == 0)
                    {
                        objDataView.RowFilter = "ChildItemNCodeID=" + intBOMDoorStructID + "" + " and " +
                        "isnull(ItemAttrib1Value,0)=" + IsA1 + " and " +
                        "isnull(ItemAttrib4Value,'')='" + ItemAttrib4Value + "' and " +
                        "isnull(InStallDirection,'')='" + InstallDirection + "' and " +
                        "isnull(DoorIncisionQty,'')='" + DoorIncisionQty + "' and " +
                        "isnull(BOMDoorFormulaType,0)=" + BomDoorFormulaType + (isMergeDistinct ? " and isnull(SingleNumName,'')='" + SingleNumName + "'" : "") + (!isMergeDistinctSeriesName ? "and isnull(SeriesMaterialName,'')='" + SeriesMaterialName + "'" : "")
                        + (IsArcMaterial == true ? "and IsArcMaterial=1" : " and isnull(IsArcMaterial,0)=0");


                        // A match in the child output means this group was already written by an
                        // earlier member.
                        drs = dtSameMergeCondition3.Select("ChildItemNCodeID=" + intBOMDoorStructID + "" + " and " +
                        "isnull(ItemAttrib1Value,0)=" + IsA1 + " and " +
                        "isnull(ItemAttrib4Value,'')='" + ItemAttrib4Value + "' and " +
                        "isnull(InStallDirection,'')='" + InstallDirection + "' and " +
                        "isnull(DoorIncisionQty,'')='" + DoorIncisionQty + "' and " +
                        "isnull(BOMDoorFormulaType,0)=" + BomDoorFormulaType + (isMergeDistinct ? " and isnull(SingleNumName,'')='" + SingleNumName + "'" : "") + (!isMergeDistinctSeriesName ? "and isnull(SeriesMaterialName,'')='" + SeriesMaterialName + "'" : "")
                        + (IsArcMaterial == true ? "and IsArcMaterial=1" : " and isnull(IsArcMaterial,0)=0"));

                        if (drs != null && drs.Length == 0)
                        {

                            // Besides quantity, type 0 child groups rebuild
                            // ChildItemEvaluateAmount from weight and price.
                            decimal dblChildItemQty = 0;
                            decimal dbChildItemEvaluatePrice = 0;
                            decimal dbMaterialWeight = 0;

                            foreach (DataRowView drChildItemQty in objDataView)
                            {
                                if (dtMergeCondition.Columns.Contains("NotMerge") && drChildItemQty["NotMerge"] != System.DBNull.Value)
                                {
                                    if (drChildItemQty["NotMerge"].ToString() == "")
                                        drChildItemQty["NotMerge"] = 0;
                                }
                                else if (dtMergeCondition.Columns.Contains("NotMerge"))
                                    drChildItemQty["NotMerge"] = 0;

                                if (dtMergeCondition.Columns.Contains("NotMerge") && UtilConvert.ObjToByte(drChildItemQty["NotMerge"]) == 1)
                                {
                                    continue;
                                }

                                dblChildItemQty += (drChildItemQty["ChildItemQty"] == System.DBNull.Value ? 0 : UtilConvert.ObjToDecimal(drChildItemQty["ChildItemQty"]));

                                // The price comes from the first member with a non-zero price.
                                // While the running price is still 0, any later non-null price
                                // replaces it. For example, prices null, 0, 12 and 15 give 12.
                                if (drChildItemQty["ChildItemEvaluatePrice"] != System.DBNull.Value)
                                {
                                    if (dbChildItemEvaluatePrice == 0)
                                    {
                                        dbChildItemEvaluatePrice = UtilConvert.ObjToDecimal(drChildItemQty["ChildItemEvaluatePrice"]);
                                    }
                                }

                                // Weights are summed over the members that are not skipped; a null
                                // weight adds nothing.
                                if (drChildItemQty["MaterialWeight"] != System.DBNull.Value) 
                                    dbMaterialWeight += UtilConvert.ObjToDecimal(drChildItemQty["MaterialWeight"]);
                            }

                            dtSameMergeCondition3.ImportRow(objDataView[0].Row);
                            dtSameMergeCondition3.Rows[dtSameMergeCondition3.Rows.Count - 1]["ChildItemQty"] = dblChildItemQty;
                            // The amount is the summed weight rounded to two places, plus the
                            // chosen price. Weights 1.234 and 2.5 sum to 3.734, which rounds to
                            // 3.73; with a price of 12 the amount is 15.73. Math.Round on a
                            // decimal defaults to rounding midpoints to even.
                            dtSameMergeCondition3.Rows[dtSameMergeCondition3.Rows.Count - 1]["ChildItemEvaluateAmount"] = Math.Round(dbMaterialWeight, 2) + dbChildItemEvaluatePrice;
                        }

                    }
                    // The type 2 child key matches the top-level type 2 key, with ChildItemNCodeID
                    // in place of BOMDoorStructID.
                    if (BomDoorFormulaType == 2) //图纸类型组合合并如果是与门扇编码，算量计算时采用的是简单的地面集合计算面积，忽略了尺寸
                    {
                        objDataView.RowFilter = "ChildItemNCodeID=" + intBOMDoorStructID + "" + " and " +
                        "isnull(ItemAttrib1Value,0)=" + IsA1 + " and " +
                        "isnull(ItemAttrib2Value,0)=" + IsA2 + " and " +
                        "isnull(ItemAttrib3Value,0)=" + IsA3 + " and " +
                        "isnull(ItemAttrib4Value,'')='" + ItemAttrib4Value + "' and " +
                        "isnull(ItemAttrib5Value,'')='" + ItemAttrib5Value + "' and " +
                        "isnull(ItemAttrib6Value,'')='" + ItemAttrib6Value + "' and " +
                        "isnull(BOMDoorFormulaType,0)=" + BomDoorFormulaType + (isMergeDistinct ? " and isnull(SingleNumName,'')='" + SingleNumName + "'" : "")
                        + (IsArcMaterial == true ? "and IsArcMaterial=1" : " and isnull(IsArcMaterial,0)=0");


                        // This duplicate check runs against the child output table.
                        drs = dtSameMergeCondition3.Select("ChildItemNCodeID=" + intBOMDoorStructID + "" + " and " +
                        "isnull(ItemAttrib1Value,0)=" + IsA1 + " and " +
                        "isnull(ItemAttrib2Value,0)=" + IsA2 + " and " +
                        "isnull(ItemAttrib3Value,0)=" + IsA3 + " and " +
                        "isnull(ItemAttrib4Value,'')='" + ItemAttrib4Value + "' and " +
                        "isnull(ItemAttrib5Value,'')='" + ItemAttrib5Value + "' and " +
                        "isnull(ItemAttrib6Value,'')='" + ItemAttrib6Value + "' and " +
                        "isnull(BOMDoorFormulaType,0)=" + BomDoorFormulaType + (isMergeDistinct ? " and isnull(SingleNumName,'')='" + SingleNumName + "'" : "")
                        + (IsArcMaterial == true ? "and IsArcMaterial=1" : " and isnull(IsArcMaterial,0)=0"));
                        
                        if (drs != null && drs.Length == 0)
                        {

                            decimal dblChildItemQty = 0;
                            // For type 2 the evaluate amount is a plain sum of the members'
                            // amounts, with no rebuild from weight or price.
                            decimal dbChildItemEvaluateAmount = 0;

                            foreach (DataRowView drChildItemQty in objDataView)
                            {
                                if (dtMergeCondition.Columns.Contains("NotMerge") && drChildItemQty["NotMerge"] != System.DBNull.Value)
                                {
                                    if (drChildItemQty["NotMerge"].ToString() == "")
                                        drChildItemQty["NotMerge"] = 0;
                                }
                                else if (dtMergeCondition.Columns.Contains("NotMerge"))
                                    drChildItemQty["NotMerge"] = 0;

                                if (dtMergeCondition.Columns.Contains("NotMerge") && UtilConvert.ObjToByte(drChildItemQty["NotMerge"]) == 1)
                                {
                                    continue;
                                }

                                dblChildItemQty += (drChildItemQty["ChildItemQty"] == System.DBNull.Value ? 0 : UtilConvert.ObjToDecimal(drChildItemQty["ChildItemQty"]));
                                dbChildItemEvaluateAmount += (drChildItemQty["ChildItemEvaluateAmount"] == System.DBNull.Value ? 0 : UtilConvert.ObjToDecimal(drChildItemQty["ChildItemEvaluateAmount"]));
                            }

                            dtSameMergeCondition3.ImportRow(objDataView[0].Row);
                            dtSameMergeCondition3.Rows[dtSameMergeCondition3.Rows.Count - 1]["ChildItemQty"] = dblChildItemQty;
                            dtSameMergeCondition3.Rows[dtSameMergeCondition3.Rows.Count - 1]["ChildItemEvaluateAmount"] = dbChildItemEvaluateAmount;
                        }

                    }
                }
                else if (IntNotMerge == 1)//不合并
                {
                    // The counter was reset before this loop, and this filter lists every flagged
                    // child row from the start, so the index walks through them one by one.
                    objDataView.RowFilter = "ChildItemNCodeID is not null and NotMerge=" + IntNotMerge;
                    
                    drs = dtSameMergeCondition2.Select("NotMerge=" + IntNotMerge);
                    // Flagged child rows are copied straight into the top-level output table.
                    dtSameMergeCondition2.ImportRow(objDataView[intNotMergeIndex].Row);

                    intNotMergeIndex++;
                }
            }

            //分离出条类的
            objDataView.RowFilter = "isnull(BOMDoorFormulaType,0) in (1)" + (dtMergeCondition.Columns.Contains("NotMerge") ? " and NotMerge<>1" : "");
            // Type 1 rows, both top-level and child, are copied one by one with no merging. Rows
            // flagged NotMerge=1 were already copied above and are left out here. This works
            // because the merge branches above only handle types 0 and 2.
            foreach (DataRowView dr in objDataView)
            {
                // Each type 1 row is copied as it stands, one output row per source row.
                dtSameMergeCondition2.ImportRow(dr.Row);
            }

            // Child results are appended after all the other rows; the sort that follows fixes the
            // final order.
            foreach (DataRow dr in dtSameMergeCondition3.Rows)
            {
                dtSameMergeCondition2.ImportRow(dr);
            }

            // Every output row is a copy that kept its template's DetailIndex, so sorting on it
            // brings the rows back into source order.
            dtSameMergeCondition2.DefaultView.Sort = "DetailIndex asc";
            // ToTable builds a new table from the sorted view, and the caller's variable now
            // refers to it. The NotMerge defaults written during the passes remain in the old
            // table object.
            dtMergeCondition = dtSameMergeCondition2.DefaultView.ToTable();
        }
    }
}
