/*
 * Turns rows of a frame table, a stick table and a special table into material rows, and passes
 * leaf rows on to CreateWPLeafDrawStruct. Each material builder works in two passes. The first
 * pass gathers the ckm and ckl entries and adds one size parameter per row, keyed by a 1-based row
 * index. ExecuteParametersFormula then evaluates them all in a single batch. The second pass reads
 * each row's evaluated value back by the same key and calls GenerateSeriesMaterialItem once per
 * row, passing resultTable by ref, so the row order must match between the passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALWP;
using ZENROVIO.IBLLWP;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.Base;
using CYSAREX.DWPUB.Contants;
using System.Runtime.CompilerServices;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 窗部分
    /// </summary>
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        #region mywork
        /// <summary>
        /// Writes FrameUnitIndex and IsGetFormulaValue into frameTable. Computes width and height
        /// per frame row, then calls GenerateSeriesMaterialItem with the width or the height as the
        /// length, depending on DirectionType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clt(DALExecuteArgs args, t_BigID orderId, t_BigID headerId, DataView paramView, DataTable frameTable, Dictionary<string, string> valueMap, DataTable detailTable, DataTable sourceTable, ref DataTable resultTable)
        {
            // parameters and paramSql are passed by ref to every BuildParameters call below and
            // are consumed together by ExecuteParametersFormula after the size loop.
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            Dictionary<string, ParamCodeInfo> paramCodes = new Dictionary<string, ParamCodeInfo>();
            string paramSql = "";
            {
                // ckm is read before ckl, so if both hold the same key, the ckm entry is the one
                // kept in paramCodes.
                foreach (KeyValuePair<string, ParamCodeInfo> item in ckm)
                {
                    BuildParameters(args, item.Value, paramCodes, ref parameters, ref paramSql);
                    if (!paramCodes.ContainsKey(item.Key))
                    {
                        // Only the first entry for a key is recorded. A later duplicate still goes
                        // through BuildParameters but is not added to paramCodes. The stored value
                        // is item.Value.Copy(), not the ckm or ckl entry itself.
                        paramCodes.Add(item.Key, item.Value.Copy());
                    }
                }
            }

            {
                foreach (KeyValuePair<string, ParamCodeInfo> item in ckl)
                {
                    BuildParameters(args, item.Value, paramCodes, ref parameters, ref paramSql);
                    if (!paramCodes.ContainsKey(item.Key))
                    {
                        paramCodes.Add(item.Key, item.Value.Copy());
                    }
                }
            }

            // The column is added only when absent, so a frameTable that already carries
            // FrameUnitIndex does not make Columns.Add throw.
            if (!frameTable.Columns.Contains("FrameUnitIndex"))
            {
                frameTable.Columns.Add("FrameUnitIndex", typeof(int));
            }

            // In a freshly added column, rows start as DBNull; the second pass sets the value to 1
            // only for rows that take a formula override.
            if (!frameTable.Columns.Contains("IsGetFormulaValue"))
            {
                frameTable.Columns.Add("IsGetFormulaValue", typeof(int));
            }

            // The index is 1-based and follows row order. The second pass relies on it to find
            // each row's own size keys.
            int unitIndex = 1;
            {
                foreach (DataRow frameRow in frameTable.Rows)
                {
                    // The index is stored on the row so the second pass can rebuild the keys
                    // without counting again.
                    frameRow["FrameUnitIndex"] = unitIndex;
                    string sizeW = frameRow["SizeW"].ToString();
                    string sizeH = frameRow["SizeH"].ToString();
                    // The keys are built from the index. For example, the first row gives SIZEW_1
                    // and SIZEH_1, and the third row gives SIZEW_3 and SIZEH_3.
                    string sizeWKey = "SIZEW_" + unitIndex;
                    // The raw SizeW text becomes the value of a Decimal parameter, so it can be
                    // evaluated along with the ckm and ckl parameters.
                    ParamCodeInfo sizeWParam = new ParamCodeInfo(sizeWKey, enDoorParmDBType.Decimal, sizeWKey, "", sizeW, true);
                    BuildParameters(args, sizeWParam, paramCodes, ref parameters, ref paramSql);
                    if (!paramCodes.ContainsKey(sizeWKey))
                    {
                        paramCodes.Add(sizeWKey, sizeWParam);
                    }

                    string sizeHKey = "SIZEH_" + unitIndex;
                    ParamCodeInfo sizeHParam = new ParamCodeInfo(sizeHKey, enDoorParmDBType.Decimal, sizeHKey, "", sizeH, true);
                    BuildParameters(args, sizeHParam, paramCodes, ref parameters, ref paramSql);
                    if (!paramCodes.ContainsKey(sizeHKey))
                    {
                        paramCodes.Add(sizeHKey, sizeHParam);
                    }

                    unitIndex++;
                }
            }

            // All parameters gathered above are evaluated in one call labelled 框料单元. paramCodes is
            // passed by ref, so the values read below are those left after this call.
            ExecuteParametersFormula(args, parameters, paramSql, "框料单元", ref paramCodes);
            {
                // The rows are enumerated in the same order as the first pass, so FrameUnitIndex
                // matches the keys built there.
                foreach (DataRow frameRow in frameTable.Rows)
                {
                    int frameIndex = ObjToInt(frameRow["FrameUnitIndex"]);
                    long materialId = ObjToLong(frameRow["StructMaterialID"]);
                    int structType = ObjToInt(frameRow["StructType"]);
                    int directionType = ObjToInt(frameRow["DirectionType"]);
                    int leftStruct = ObjToInt(frameRow["LeftStruct"]);
                    int rightStruct = ObjToInt(frameRow["RightStruct"]);
                    int topStruct = ObjToInt(frameRow["TopStruct"]);
                    int bottomStruct = ObjToInt(frameRow["BottomStruct"]);
                    // Angle is wrapped in single quotes before it becomes a formula. For example,
                    // 45 becomes the text '45'.
                    string angle = "'" + frameRow["Angle"].ToString() + "'";
                    int quantity = ObjToInt(frameRow["Quantity"]);
                    ObjToInt(frameRow["DoorUnitID"]);
                    int abnormalType = ObjToInt(frameRow["AbnormalType"]);
                    // structFormula depends only on args and this row's StructType.
                    string structFormula = cmq(args, structType);
                    string produceInfo = "";
                    // MaterialProduceInfo, Location and WaistNum are optional columns. When a
                    // column is absent, the defaults are an empty string, an empty t_nDesc and 0.
                    if (frameTable.Columns.Contains("MaterialProduceInfo"))
                    {
                        produceInfo = frameRow["MaterialProduceInfo"].ToString().TrimEnd();
                    }

                    t_nDesc structCodeKey = new t_nDesc(frameRow["StructCodeKey"]);
                    t_nDesc location;
                    location = new t_nDesc();
                    if (frameRow.Table.Columns.Contains("Location"))
                    {
                        location = new t_nDesc(frameRow["Location"]);
                    }

                    int waistNum = 0;
                    if (frameRow.Table.Columns.Contains("WaistNum"))
                    {
                        waistNum = ObjToInt(frameRow["WaistNum"]);
                    }

                    string width = "";
                    string height = "";
                    string widthKey = "SIZEW_" + frameIndex;
                    string heightKey = "SIZEH_" + frameIndex;
                    // If the key is missing from paramCodes, width stays empty.
                    if (paramCodes.ContainsKey(widthKey))
                    {
                        width = paramCodes[widthKey].ParmValue;
                    }

                    if (paramCodes.ContainsKey(heightKey))
                    {
                        height = paramCodes[heightKey].ParmValue;
                    }

                    // A non-blank FormulaWValue or FormulaHValue replaces the evaluated size and
                    // marks the row. For example, FormulaWValue "1200" with an evaluated SIZEW_1
                    // of 1180 gives width "1200" and IsGetFormulaValue 1.
                    string formulaW = frameRow["FormulaWValue"] == DBNull.Value ? "" : frameRow["FormulaWValue"].ToString().Trim();
                    string formulaH = frameRow["FormulaHValue"] == DBNull.Value ? "" : frameRow["FormulaHValue"].ToString().Trim();
                    if (formulaW != "")
                    {
                        width = formulaW;
                        frameRow["IsGetFormulaValue"] = 1;
                    }

                    if (formulaH != "")
                    {
                        height = formulaH;
                        frameRow["IsGetFormulaValue"] = 1;
                    }

                    // DirectionType 0 takes width and every other value takes height. For example,
                    // with width 1200, height 800 and DirectionType 1, the length is 800.
                    string length = directionType == 0 ? width : height;
                    DataRow newRow;
                    t_BigID newId;
                    // Each row starts from a fresh empty newId, so an id returned for one row is
                    // never fed into the next call.
                    newId = new t_BigID();
                    // 注意输出参数为t_BigID类型
                    GenerateSeriesMaterialItem(args, new t_BigID(), null, new t_Desc(), new t_ID(0), new t_BigID(), new t_ID(), headerId, new t_ID(structType), ref newId, new t_BigID(), new t_Formula(length), new t_Formula(""), new t_Formula(), new t_Formula(structFormula), new t_Formula(), new t_Formula(), new t_Formula(quantity.ToString()), new t_Status(directionType), new t_ID(leftStruct), new t_ID(rightStruct), new t_ID(topStruct), new t_ID(bottomStruct), new t_Formula(angle), new t_Formula("1"), new t_ID(0), new t_BigID(materialId), new t_ID(), new t_nDesc(), new t_Status(abnormalType), new t_Status(), new t_Qty(), structCodeKey, parameters, new t_Status(2), new t_nText(produceInfo), new t_nDesc(), paramCodes, sourceTable, frameRow, out newRow, ref resultTable, new t_Status(), new t_Float(), new t_Bool(), new t_nDesc(""), location, waistNum);
                }
            }
        }

        /// <summary>
        /// Does the same for stickTable, but with a single LEN_n parameter per row. The length
        /// comes from SizeW or SizeH depending on DirectionType, and DoorUnitID is taken from each
        /// row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clu(DALExecuteArgs args, t_BigID orderId, t_BigID headerId, DataView paramView, DataTable stickTable, DataTable detailTable, Dictionary<string, string> valueMap, DataTable sourceTable, ref DataTable resultTable)
        {
            // parameters, paramCodes and paramSql are local, so nothing gathered for sticks
            // carries over to frames or special rows.
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            Dictionary<string, ParamCodeInfo> paramCodes = new Dictionary<string, ParamCodeInfo>();
            string paramSql = "";
            {
                foreach (KeyValuePair<string, ParamCodeInfo> item in ckm)
                {
                    BuildParameters(args, item.Value, paramCodes, ref parameters, ref paramSql);
                    if (!paramCodes.ContainsKey(item.Key))
                    {
                        paramCodes.Add(item.Key, item.Value.Copy());
                    }
                }
            }

            {
                foreach (KeyValuePair<string, ParamCodeInfo> item in ckl)
                {
                    BuildParameters(args, item.Value, paramCodes, ref parameters, ref paramSql);
                    if (!paramCodes.ContainsKey(item.Key))
                    {
                        paramCodes.Add(item.Key, item.Value.Copy());
                    }
                }
            }

            {
                foreach (KeyValuePair<string, ParamCodeInfo> item in ckm)
                {
                    BuildParameters(args, item.Value, paramCodes, ref parameters, ref paramSql);
                    if (!paramCodes.ContainsKey(item.Key))
                    {
                        paramCodes.Add(item.Key, item.Value.Copy());
                    }
                }
            }

            {
                foreach (KeyValuePair<string, ParamCodeInfo> item in ckl)
                {
                    BuildParameters(args, item.Value, paramCodes, ref parameters, ref paramSql);
                    if (!paramCodes.ContainsKey(item.Key))
                    {
                        paramCodes.Add(item.Key, item.Value.Copy());
                    }
                }
            }

            // Columns.Add is called without checking, so stickTable must not already contain a
            // StickIndex column or this line throws.
            stickTable.Columns.Add("StickIndex", typeof(int));
            int stickIndex = 1;
            {
                foreach (DataRow stickRow in stickTable.Rows)
                {
                    string size = "";
                    int directionType = ObjToInt(stickRow["DirectionType"]);
                    stickRow["StickIndex"] = stickIndex;
                    // Only DirectionType 0 and 1 pick a size. Any other value leaves size empty,
                    // and that empty text becomes the LEN_n value.
                    switch (directionType)
                    {
                        case 0:
                            size = stickRow["SizeW"].ToString();
                            break;

                        case 1:
                            size = stickRow["SizeH"].ToString();
                            break;
                    }

                    // For example, the second stick row is keyed LEN_2 and carries its SizeW or
                    // SizeH text.
                    string lengthKey = "LEN_" + stickIndex;
                    ParamCodeInfo lengthParam = new ParamCodeInfo(lengthKey, enDoorParmDBType.Decimal, lengthKey, "", size, true);
                    BuildParameters(args, lengthParam, paramCodes, ref parameters, ref paramSql);
                    if (!paramCodes.ContainsKey(lengthKey))
                    {
                        paramCodes.Add(lengthKey, lengthParam);
                    }

                    stickIndex++;
                }
            }

            // Evaluation runs only when BuildParameters has produced any paramSql. When it is
            // skipped, the LEN_n values read below stay as the raw size text.
            if (paramSql != "")
            {
                ExecuteParametersFormula(args, parameters, paramSql, "梃料单元", ref paramCodes);
            }

            {
                // The rows are walked in the same order as the indexing loop, so StickIndex lines
                // up with the LEN_n keys.
                foreach (DataRow stickRow in stickTable.Rows)
                {
                    int rowIndex = ObjToInt(stickRow["StickIndex"]);
                    int directionType = ObjToInt(stickRow["DirectionType"]);
                    int structType = 0;
                    structType = ObjToInt(stickRow["StructType"]);
                    // Angle is quoted here in the same way as for frame rows, so 90 becomes '90'.
                    string angle = "'" + stickRow["Angle"].ToString() + "'";
                    string structFormula = cmq(args, structType);
                    t_nDesc structCodeKey = new t_nDesc(stickRow["StructCodeKey"]);
                    long materialId = ObjToLong(stickRow["StructMaterialID"]);
                    int leftStruct = ObjToInt(stickRow["LeftStruct"]);
                    int rightStruct = ObjToInt(stickRow["RightStruct"]);
                    int topStruct = ObjToInt(stickRow["TopStruct"]);
                    int bottomStruct = ObjToInt(stickRow["BottomStruct"]);
                    ObjToInt(stickRow["StructItem"]);
                    ObjToLong(stickRow["LeftMaterialID"]);
                    ObjToLong(stickRow["RightMaterialID"]);
                    ObjToLong(stickRow["TopMaterialID"]);
                    ObjToLong(stickRow["BottomMaterialID"]);
                    int abnormalType = ObjToInt(stickRow["AbnormalType"]);
                    // MaterialProduceInfo is optional, and its trailing spaces are trimmed before
                    // it becomes t_nText.
                    string produceInfo = "";
                    if (stickTable.Columns.Contains("MaterialProduceInfo"))
                    {
                        produceInfo = stickRow["MaterialProduceInfo"].ToString().TrimEnd();
                    }

                    string length = "";
                    string lengthKey = "LEN_" + rowIndex;
                    // If LEN_n is not in paramCodes, the length formula passed on is empty.
                    if (paramCodes.ContainsKey(lengthKey))
                    {
                        length = paramCodes[lengthKey].ParmValue;
                    }

                    t_nDesc location;
                    location = new t_nDesc();
                    if (stickRow.Table.Columns.Contains("Location"))
                    {
                        location = new t_nDesc(stickRow["Location"]);
                    }

                    int waistNum = 0;
                    if (stickRow.Table.Columns.Contains("WaistNum"))
                    {
                        waistNum = ObjToInt(stickRow["WaistNum"]);
                    }

                    // Unlike the frame builder, this call passes the row's own DoorUnitID and its
                    // Quantity text as given. It passes t_Status(2), the row's AbnormalType, and
                    // the optional Location and WaistNum values.
                    DataRow newRow;
                    t_BigID newId;
                    newId = new t_BigID();
                    // 注意输出参数为t_BigID类型
                    GenerateSeriesMaterialItem(args, new t_BigID(), null, new t_Desc(), new t_ID(0), new t_BigID(), new t_ID(stickRow["DoorUnitID"]), headerId, new t_ID(structType), ref newId, new t_BigID(), new t_Formula(length), new t_Formula(""), new t_Formula(), new t_Formula(structFormula), new t_Formula(), new t_Formula(), new t_Formula(stickRow["Quantity"].ToString()), new t_Status(directionType), new t_ID(leftStruct), new t_ID(rightStruct), new t_ID(topStruct), new t_ID(bottomStruct), new t_Formula(angle), new t_Formula("1"), new t_ID(0), new t_BigID(materialId), new t_ID(), new t_nDesc(), new t_Status(abnormalType), new t_Status(), new t_Qty(), structCodeKey, parameters, new t_Status(2), new t_nText(produceInfo), new t_nDesc(), paramCodes, sourceTable, stickRow, out newRow, ref resultTable, new t_Status(), new t_Float(), new t_Bool(), new t_nDesc(""), location, waistNum);
                }
            }
        }

        /// <summary>
        /// Records the leaf's CellConvertType in ckj under its trimmed LeafName, then builds the
        /// leaf with CreateWPLeafDrawStruct.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clv(DALExecuteArgs args, t_BigID orderId, t_BigID headerId, DataView paramView, DataRow leafRow, DataTable detailTable, Dictionary<string, string> valueMap, DataTable sourceTable, ref DataTable resultTable)
        {
            string leafName = leafRow["LeafName"].ToString().TrimEnd();
            int convertType = ObjToInt(leafRow["CellConvertType"]);
            // Only the first leaf seen with a given name sets the value in ckj; later leaves with
            // the same name leave it unchanged.
            if (!ckj.ContainsKey(leafName))
            {
                ckj.Add(leafName, convertType);
            }

            CreateWPLeafDrawStruct(args, orderId, headerId, paramView, leafRow, detailTable, valueMap, sourceTable, ref resultTable);
        }

        /// <summary>
        /// Passes the leaf straight to CreateWPLeafDrawStruct without touching ckj.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clw(DALExecuteArgs args, t_BigID orderId, t_BigID headerId, DataView paramView, DataRow leafRow, DataTable detailTable, Dictionary<string, string> valueMap, DataTable sourceTable, ref DataTable resultTable)
        {
            CreateWPLeafDrawStruct(args, orderId, headerId, paramView, leafRow, detailTable, valueMap, sourceTable, ref resultTable);
        }

        /// <summary>
        /// Behaves like clv: it records the CellConvertType in ckj if the name is new, then calls
        /// CreateWPLeafDrawStruct.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clx(DALExecuteArgs args, t_BigID orderId, t_BigID headerId, DataView paramView, DataRow leafRow, DataTable detailTable, Dictionary<string, string> valueMap, DataTable sourceTable, ref DataTable resultTable)
        {
            string leafName = leafRow["LeafName"].ToString().TrimEnd();
            int convertType = ObjToInt(leafRow["CellConvertType"]);
            if (!ckj.ContainsKey(leafName))
            {
                ckj.Add(leafName, convertType);
            }

            CreateWPLeafDrawStruct(args, orderId, headerId, paramView, leafRow, detailTable, valueMap, sourceTable, ref resultTable);
        }

        /// <summary>
        /// Passes the leaf straight to CreateWPLeafDrawStruct, with no entry added to ckj.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cly(DALExecuteArgs args, t_BigID orderId, t_BigID headerId, DataView paramView, DataRow leafRow, DataTable detailTable, Dictionary<string, string> valueMap, DataTable sourceTable, ref DataTable resultTable)
        {
            CreateWPLeafDrawStruct(args, orderId, headerId, paramView, leafRow, detailTable, valueMap, sourceTable, ref resultTable);
        }

        /// <summary>
        /// Indexes and evaluates specialTable rows like the stick builder, keyed LEN_n. For each
        /// row, it then looks up a child item id from the row's StructMaterialID and passes it to
        /// GenerateSeriesMaterialItem together with a leaf name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clz(DALExecuteArgs args, t_BigID headerId, DataView paramView, DataTable specialTable, DataTable detailTable, Dictionary<string, string> valueMap, DataTable sourceTable, ref DataTable resultTable)
        {
            // 生成转角材料
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            // As in the other builders, the ckm entries are gathered before the ckl entries, and
            // the first entry under a key is the one stored.
            Dictionary<string, ParamCodeInfo> paramCodes = new Dictionary<string, ParamCodeInfo>();
            string paramSql = "";
            {
                foreach (KeyValuePair<string, ParamCodeInfo> item in ckm)
                {
                    BuildParameters(args, item.Value, paramCodes, ref parameters, ref paramSql);
                    if (!paramCodes.ContainsKey(item.Key))
                    {
                        paramCodes.Add(item.Key, item.Value.Copy());
                    }
                }
            }

            {
                foreach (KeyValuePair<string, ParamCodeInfo> item in ckl)
                {
                    BuildParameters(args, item.Value, paramCodes, ref parameters, ref paramSql);
                    if (!paramCodes.ContainsKey(item.Key))
                    {
                        paramCodes.Add(item.Key, item.Value.Copy());
                    }
                }
            }

            // specialTable must not already have a SpecialIndex column, because Columns.Add throws
            // on a duplicate name.
            specialTable.Columns.Add("SpecialIndex", typeof(int));
            int specialIndex = 1;
            {
                foreach (DataRow specialRow in specialTable.Rows)
                {
                    string size = "";
                    int directionType = ObjToInt(specialRow["DirectionType"]);
                    specialRow["SpecialIndex"] = specialIndex;
                    // DirectionType 0 uses SizeW and 1 uses SizeH. Any other value gives an empty
                    // LEN_n value.
                    switch (directionType)
                    {
                        case 0:
                            size = specialRow["SizeW"].ToString();
                            break;

                        case 1:
                            size = specialRow["SizeH"].ToString();
                            break;
                    }

                    string lengthKey = "LEN_" + specialIndex;
                    ParamCodeInfo lengthParam = new ParamCodeInfo(lengthKey, enDoorParmDBType.Decimal, lengthKey, "", size, true);
                    BuildParameters(args, lengthParam, paramCodes, ref parameters, ref paramSql);
                    if (!paramCodes.ContainsKey(lengthKey))
                    {
                        paramCodes.Add(lengthKey, lengthParam);
                    }

                    specialIndex++;
                }
            }

            // Unlike the stick builder, this evaluation under the label 连接件/转角料 runs even when
            // paramSql is empty.
            ExecuteParametersFormula(args, parameters, paramSql, "连接件/转角料", ref paramCodes);
            {
                foreach (DataRow specialRow in specialTable.Rows)
                {
                    int rowIndex = ObjToInt(specialRow["SpecialIndex"]);
                    int directionType = ObjToInt(specialRow["DirectionType"]);
                    string angle = "'" + specialRow["Angle"].ToString() + "'";
                    // Every special row gets the same structFormula from GetDefaultString, instead
                    // of one chosen by its StructType.
                    string structFormula = GetDefaultString(args);
                    long materialId = ObjToInt(specialRow["StructMaterialID"]);
                    int leftStruct = ObjToInt(specialRow["LeftStruct"]);
                    int rightStruct = ObjToInt(specialRow["RightStruct"]);
                    int topStruct = ObjToInt(specialRow["TopStruct"]);
                    int bottomStruct = ObjToInt(specialRow["BottomStruct"]);
                    ObjToInt(specialRow["StructItem"]);
                    int structType = ObjToInt(specialRow["StructType"]);
                    string leafName = specialRow["LeafName"].ToString().TrimEnd();
                    // A LeafName that is blank after trimming falls back to FrameComboName, and a
                    // DBNull FrameComboName gives an empty name.
                    if (leafName == "")
                    {
                        leafName = specialRow["FrameComboName"] == DBNull.Value ? "" : specialRow["FrameComboName"].ToString();
                    }

                    ObjToLong(specialRow["LeftMaterialID"]);
                    ObjToLong(specialRow["RightMaterialID"]);
                    ObjToLong(specialRow["TopMaterialID"]);
                    ObjToLong(specialRow["BottomMaterialID"]);
                    t_nDesc structCodeKey = new t_nDesc(specialRow["StructCodeKey"]);
                    string length = "";
                    string lengthKey = "LEN_" + rowIndex;
                    if (paramCodes.ContainsKey(lengthKey))
                    {
                        length = paramCodes[lengthKey].ParmValue;
                    }

                    long childItemId = 0;
                    // Only the first row returned for the material is used, and no rows gives 0.
                    // The using block disposes the looked-up table once the id has been read.
                    using (DataTable seriesStruct = cis.WPFactorySeriesStruct_Get(args, new t_BigID(materialId)))
                    {
                        if (seriesStruct.Rows.Count > 0)
                        {
                            childItemId = ObjToLong(seriesStruct.Rows[0]["ChildItemNCodeID"]);
                        }
                    }

                    // Location is kept as a plain string here, with DBNull mapped to an empty
                    // string, and is wrapped in t_nDesc only at the call.
                    string location = "";
                    if (specialRow.Table.Columns.Contains("Location"))
                    {
                        location = specialRow["Location"] == DBNull.Value ? "" : specialRow["Location"].ToString();
                    }

                    int waistNum = 0;
                    if (specialRow.Table.Columns.Contains("WaistNum"))
                    {
                        // A DBNull WaistNum is treated as 0 before ObjToInt is applied.
                        waistNum = specialRow["WaistNum"] == DBNull.Value ? 0 : ObjToInt(specialRow["WaistNum"]);
                    }

                    DataRow newRow;
                    // newId is seeded with the looked-up child item id, so the call receives it by
                    // ref instead of an empty id.
                    t_BigID newId = new t_BigID((long?)childItemId);
                    // Compared with the frame and stick builders, this call passes leafName as
                    // t_Desc, t_ID(999) where they pass t_ID(0), t_Status(0) instead of the row's
                    // AbnormalType, and an empty t_nText.
                    GenerateSeriesMaterialItem(args, new t_BigID(), null, new t_Desc(leafName), new t_ID(0), new t_BigID(), new t_ID(specialRow["DoorUnitID"]), headerId, new t_ID(structType), ref newId, new t_BigID(), new t_Formula(length), new t_Formula(""), new t_Formula(), new t_Formula(structFormula), new t_Formula(), new t_Formula(), new t_Formula(specialRow["Quantity"].ToString()), new t_Status(directionType), new t_ID(leftStruct), new t_ID(rightStruct), new t_ID(topStruct), new t_ID(bottomStruct), new t_Formula(angle), new t_Formula("1"), new t_ID(999), new t_BigID(materialId), new t_ID(), new t_nDesc(), new t_Status(0), new t_Status(), new t_Qty(), structCodeKey, parameters, new t_Status(2), new t_nText(), new t_nDesc(), paramCodes, sourceTable, specialRow, out newRow, ref resultTable, new t_Status(), new t_Float(), new t_Bool(), new t_nDesc(""), new t_nDesc(location), waistNum);
                }
            }
        }
        #endregion
    }
}
