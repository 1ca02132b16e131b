/*
 * Generates material item rows for a window header from two sources: special-material rows in cma
 * and line rows in cmb. Each row goes through GenerateSeriesMaterialItem, which writes into the
 * shared resultTable. Both methods first seed one parameter collection and one name-to-info map
 * from ckm and then ckl. cma then adds a LEN_n length parameter per special row and evaluates them
 * all in one ExecuteParametersFormula call before its second pass reads the results. cmb has no
 * formula pass; instead it chooses a color formula per row from a matching program row in ckb and
 * passes raw SizeW/SizeH.
 */
namespace ZENROVIO.BLLWP
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using f;
    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IBLLWP;
    using ZENROVIO.IDALWP;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// 腰线 BLL类。
    /// </summary>
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        /// <summary>
        /// Works in two passes over specialTable. The first pass numbers the rows and registers one
        /// length parameter per row. After a single batch evaluation, the second pass looks each
        /// row's evaluated length up again by its number. The two passes must stay in this order
        /// and keep the same numbering. The method adds columns to the caller's specialTable, so
        /// that table must not already hold SpecialIndex or IsGetFormulaValue, or
        /// DataColumnCollection.Add throws.
        /// </summary>
        void cma(DALExecuteArgs e, t_BigID seriesId, DataView sourceView, DataTable specialTable, DataTable lineTable, Dictionary<string, string> valueMap, DataTable ruleTable, ref DataTable resultTable)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            Dictionary<string, ParamCodeInfo> paramInfos = new Dictionary<string, ParamCodeInfo>();
            string paramText = "";
            // ckm is registered before ckl. When both hold the same key, only the first copy goes
            // into paramInfos, although BuildParameters still runs for both.
            foreach (KeyValuePair<string, ParamCodeInfo> current in this.ckm)
            {
                this.BuildParameters(e, current.Value, paramInfos, ref parameters, ref paramText);
                if (!paramInfos.ContainsKey(current.Key))
                {
                    paramInfos.Add(current.Key, current.Value.Copy());
                }
            }
            foreach (KeyValuePair<string, ParamCodeInfo> current2 in this.ckl)
            {
                this.BuildParameters(e, current2.Value, paramInfos, ref parameters, ref paramText);
                if (!paramInfos.ContainsKey(current2.Key))
                {
                    paramInfos.Add(current2.Key, current2.Value.Copy());
                }
            }
            // SpecialIndex is the 1-based row number. It is the link between the LEN_n parameter
            // created here and the lookup in the second loop.
            specialTable.Columns.Add("SpecialIndex", typeof(int));
            int index = 1;
            // IsGetFormulaValue is set to 1 only when a height or width formula exists. For rows
            // with neither, it stays DBNull.
            specialTable.Columns.Add("IsGetFormulaValue", typeof(int));
            foreach (DataRow row in specialTable.Rows)
            {
                string length = "";
                int directionType = this.ObjToInt(row["DirectionType"]);
                row["SpecialIndex"] = index;
                string formulaH = "";
                string formulaW = "";
                if (row["FormulaHValue"] != DBNull.Value)
                {
                    formulaH = row["FormulaHValue"].ToString();
                    row["IsGetFormulaValue"] = 1;
                }
                if (row["FormulaWValue"] != DBNull.Value)
                {
                    formulaW = row["FormulaWValue"].ToString();
                    row["IsGetFormulaValue"] = 1;
                }
                // The length comes from the width side for DirectionType 0 and the height side for
                // 1, with a formula taking priority over the plain size. For example, a third row
                // with DirectionType 1, no FormulaHValue and SizeH "1200" becomes LEN_3 = "1200".
                // Any other DirectionType leaves the length empty.
                switch (directionType)
                {
                    case 0:
                        string sizeW = row["SizeW"].ToString();
                        length = ((formulaW == "") ? sizeW : formulaW);
                        break;
                    case 1:
                        string sizeH = row["SizeH"].ToString();
                        length = ((formulaH == "") ? sizeH : formulaH);
                        break;
                }
                string paramName = "LEN_" + index;
                // The parameter is named and labelled LEN_ plus the row number and typed as Long.
                // If a key of that name was already copied in from ckm or ckl, that earlier entry
                // keeps the slot in paramInfos.
                ParamCodeInfo paramCodeInfo = new ParamCodeInfo(paramName, enDoorParmDBType.Long, paramName, "", length, true);
                this.BuildParameters(e, paramCodeInfo, paramInfos, ref parameters, ref paramText);
                if (!paramInfos.ContainsKey(paramName))
                {
                    paramInfos.Add(paramName, paramCodeInfo);
                }
                index++;
            }
            // Evaluates every parameter built so far in one call, with paramInfos passed by ref.
            // The second loop then reads ParmValue of each LEN_n entry from this map, so
            // generation must come after this call.
            this.ExecuteParametersFormula(e, parameters, paramText, "特殊料(异形压线/转换料/盖板)", ref paramInfos);
            // Second pass: builds one material item per special row, using the evaluated length
            // from the first pass.
            foreach (DataRow row in specialTable.Rows)
            {
                int specialIndex = this.ObjToInt(row["SpecialIndex"]);
                int directionType = this.ObjToInt(row["DirectionType"]);
                int structType = 0;
                int parsedType = 0;
                // StructType is used only when it parses as an integer. Otherwise it stays 0,
                // which matters for the default-only cases in the StructItem switch below.
                if (row["StructType"] != DBNull.Value && int.TryParse(row["StructType"].ToString(), out parsedType))
                {
                    structType = parsedType;
                }
                // The angle is wrapped in single quotes before it becomes a formula, so 45 is
                // passed as '45'.
                string angle = "'" + row["Angle"].ToString() + "'";
                // The color formula is taken from the StructType parsed from the row, before the
                // StructItem switch below can replace structType. So a remapped item still gets
                // the color of its original type.
                string colorFormula = this.cmq(e, structType);
                long structMaterialId = this.ObjToLong(row["StructMaterialID"]);
                int leftStruct = this.ObjToInt(row["LeftStruct"]);
                int rightStruct = this.ObjToInt(row["RightStruct"]);
                int topStruct = this.ObjToInt(row["TopStruct"]);
                int bottomStruct = this.ObjToInt(row["BottomStruct"]);
                int structItem = this.ObjToInt(row["StructItem"]);
                string leafName = row["LeafName"].ToString().TrimEnd(new char[0]);
                int abnormalType = this.ObjToInt(row["AbnormalType"]);
                t_nDesc structCodeKey = new t_nDesc(row["StructCodeKey"]);
                t_Status pressInstallType = new t_Status(0);
                if (specialTable.Columns.Contains("PressInstallType"))
                {
                    pressInstallType = new t_Status(row["PressInstallType"]);
                }
                // When clk is false, the press install type is forced to 0 whatever the row holds.
                if (!this.clk)
                {
                    pressInstallType.Value = 0;
                }
                string slidingTrack = "";
                // Optional columns such as SlidingTrack, Location and WaistNum are checked for
                // existence first. This lets tables without them pass through with empty or 0
                // values.
                if (specialTable.Columns.Contains("SlidingTrack"))
                {
                    slidingTrack = ((row["SlidingTrack"] == DBNull.Value) ? "" : row["SlidingTrack"].ToString());
                }
                // Replaces structType by StructItem. Most listed items set a fixed type regardless
                // of the row. Items 50, 51, 52, 54 and 55 only supply a default when StructType
                // gave 0, so for item 50 a parsed StructType of 12 stays 12 but 0 becomes 40.
                // Unlisted items and the empty cases keep the parsed value.
                switch (structItem)
                {
                    case 18:
                        structType = 37;
                        break;
                    case 19:
                        structType = 35;
                        break;
                    case 20:
                        structType = 36;
                        break;
                    case 21:
                        structType = 67;
                        break;
                    case 22:
                        structType = 68;
                        break;
                    case 23:
                        structType = 69;
                        break;
                    case 24:
                        structType = 70;
                        break;
                    case 25:
                        break;
                    case 26:
                        break;
                    case 27:
                        break;
                    case 28:
                        break;
                    case 29:
                        break;
                    case 30:
                        structType = 231;
                        break;
                    case 10:
                        structType = 46;
                        break;
                    case 11:
                        structType = 45;
                        break;
                    case 12:
                        structType = 210;
                        break;
                    case 13:
                        structType = 209;
                        break;
                    case 14:
                        structType = 43;
                        break;
                    case 15:
                        structType = 44;
                        break;
                    case 16:
                        structType = 47;
                        break;
                    case 17:
                        structType = 48;
                        break;
                    case 31:
                        break;
                    case 32:
                        break;
                    case 33:
                        break;
                    case 34:
                        break;
                    case 35:
                        break;
                    case 36:
                        break;
                    case 37:
                        break;
                    case 38:
                        break;
                    case 39:
                        break;
                    case 40:
                        structType = 235;
                        break;
                    case 41:
                        structType = 218;
                        break;
                    case 50:
                        structType = ((structType == 0) ? 40 : structType);
                        break;
                    case 51:
                        structType = ((structType == 0) ? 38 : structType);
                        break;
                    case 52:
                        structType = ((structType == 0) ? 39 : structType);
                        break;
                    case 53:
                        break;
                    case 54:
                        structType = ((structType == 0) ? 41 : structType);
                        break;
                    case 55:
                        structType = ((structType == 0) ? 42 : structType);
                        break;
                    case 74:
                        structType = 316;
                        break;
                }
                long leftMaterialId = this.ObjToLong(row["LeftMaterialID"]);
                long rightMaterialId = this.ObjToLong(row["RightMaterialID"]);
                long topMaterialId = this.ObjToLong(row["TopMaterialID"]);
                long bottomMaterialId = this.ObjToLong(row["BottomMaterialID"]);
                string produceInfo = row["MaterialProduceInfo"].ToString();
                string produceData = "";
                // Reads back the evaluated length by the row's SpecialIndex. If no such entry
                // exists, the length formula passed on is empty.
                string key = "LEN_" + specialIndex;
                if (paramInfos.ContainsKey(key))
                {
                    produceData = paramInfos[key].ParmValue;
                }
                DataRow resultRow;
                string location = "";
                if (row.Table.Columns.Contains("Location"))
                {
                    location = ((row["Location"] == DBNull.Value) ? "" : row["Location"].ToString());
                }
                int waistNum = 0;
                if (row.Table.Columns.Contains("WaistNum"))
                {
                    waistNum = ((row["WaistNum"] == DBNull.Value) ? 0 : this.ObjToInt(row["WaistNum"]));
                }
                t_BigID resultId = default(t_BigID);
                // The evaluated length is passed as the first size formula with an empty second
                // one. The row's StructMaterialID goes in a separate argument, while resultId
                // starts as default and is passed by ref. MaterialProduceInfo and SlidingTrack are
                // passed through here, unlike in cmb.
                this.GenerateSeriesMaterialItem(e, default(t_BigID), null, new t_Desc(leafName), new t_ID(new int?(0)), default(t_BigID), new t_ID(row["DoorUnitID"]), seriesId, new t_ID(new int?(structType)), ref resultId, default(t_BigID), new t_Formula(produceData), new t_Formula(""), default(t_Formula), new t_Formula(colorFormula), default(t_Formula), default(t_Formula), new t_Formula(row["Quantity"].ToString()), new t_Status(directionType), new t_ID(new int?(leftStruct)), new t_ID(new int?(rightStruct)), new t_ID(new int?(topStruct)), new t_ID(new int?(bottomStruct)), new t_Formula(angle), new t_Formula("1"), new t_ID(new int?(0)), new t_BigID(new long?(structMaterialId)), default(t_ID), default(t_nDesc), new t_Status(abnormalType), pressInstallType, default(t_Qty), structCodeKey, parameters, new t_Status(new byte?(2)), new t_nText(produceInfo), default(t_nDesc), paramInfos, ruleTable, row, out resultRow, ref resultTable, default(t_Status), default(t_Float), default(t_Bool), new t_nDesc(slidingTrack), new t_nDesc(location), waistNum);
            }
        }

        /// <summary>
        /// Builds one material item per lineTable row. Sizes are passed through unevaluated, and
        /// the color formula comes from the row's program settings. Parameters are seeded from ckm
        /// and ckl exactly as in cma, so a key present in both keeps the ckm copy.
        /// </summary>
        void cmb(DALExecuteArgs e, t_BigID productId, t_BigID seriesId, DataView sourceView, DataTable lineTable, DataTable specialTable, Dictionary<string, string> valueMap, DataTable ruleTable, ref DataTable resultTable)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            Dictionary<string, ParamCodeInfo> paramInfos = new Dictionary<string, ParamCodeInfo>();
            string paramText = "";
            foreach (KeyValuePair<string, ParamCodeInfo> current in this.ckm)
            {
                this.BuildParameters(e, current.Value, paramInfos, ref parameters, ref paramText);
                if (!paramInfos.ContainsKey(current.Key))
                {
                    paramInfos.Add(current.Key, current.Value.Copy());
                }
            }
            foreach (KeyValuePair<string, ParamCodeInfo> current2 in this.ckl)
            {
                this.BuildParameters(e, current2.Value, paramInfos, ref parameters, ref paramText);
                if (!paramInfos.ContainsKey(current2.Key))
                {
                    paramInfos.Add(current2.Key, current2.Value.Copy());
                }
            }
            foreach (DataRow row in lineTable.Rows)
            {
                int directionType = this.ObjToInt(row["DirectionType"]);
                int structType = 0;
                string angle = "'" + row["Angle"].ToString() + "'";
                // Starts from the default color string. This value stays in use when no program
                // row matches, or when the program's color type is not 0 to 3, or when it is 1 to
                // 3 with clk false.
                string colorFormula = this.GetDefaultString(e);
                long structMaterialId = this.ObjToLong(row["StructMaterialID"]);
                int leftStruct = this.ObjToInt(row["LeftStruct"]);
                int rightStruct = this.ObjToInt(row["RightStruct"]);
                int topStruct = this.ObjToInt(row["TopStruct"]);
                int bottomStruct = this.ObjToInt(row["BottomStruct"]);
                int structItem = this.ObjToInt(row["StructItem"]);
                string leafName = row["LeafName"].ToString().TrimEnd(new char[0]);
                int abnormalType = this.ObjToInt(row["AbnormalType"]);
                t_nDesc structCodeKey = new t_nDesc(row["StructCodeKey"]);
                // Unlike cma, the press install type is always 0 here; the row's PressInstallType
                // is not read.
                t_Status pressInstallType = new t_Status(0);
                int parsedType = 0;
                if (row["StructType"] != DBNull.Value && int.TryParse(row["StructType"].ToString(), out parsedType))
                {
                    structType = parsedType;
                }
                // StructCodeKey is split on ':' and the second part is taken as the program ID
                // only when there are exactly two parts. For example, "X:12" gives 12, while "X"
                // or "X:1:2" gives 0.
                string[] keyParts = structCodeKey.Value.Split(new char[]
				{
					':'
				});
                long programId = 0L;
                if (keyParts.Count<string>() == 2)
                {
                    programId = ObjToLong(keyParts[1].ToString());
                }
                DataRow programRow = null;
                // The loop does not stop at the first hit, so when several ckb rows share the ID,
                // the last one is used.
                foreach (DataRow candidate in this.ckb.Rows)
                {
                    if (ObjToLong(candidate["DoorAgainstLineProgramID"]) == programId)
                    {
                        programRow = candidate;
                    }
                }
                if (programRow != null)
                {
                    t_nDesc innerMaterial = new t_nDesc(programRow["FrameInnerMaterial"]);
                    t_nDesc outerMaterial = new t_nDesc(programRow["FrameOuterMaterial"]);
                    t_Status colorTypeStatus = new t_Status(programRow["FrameMaterialColorType"]);
                    string fixedColor = (programRow["FrameFixedColor"] == DBNull.Value) ? "" : programRow["FrameFixedColor"].ToString();
                    // Structure types 238 and 239 take their materials and colors from the Line
                    // columns of the program. Every other type uses the Frame columns.
                    if (structType == 238 || structType == 239)
                    {
                        innerMaterial = new t_nDesc(programRow["LineInnerMaterial"]);
                        outerMaterial = new t_nDesc(programRow["LineOuterMaterial"]);
                        colorTypeStatus = new t_Status(programRow["LineMaterialColorType"]);
                        fixedColor = ((programRow["LineFixedColor"] == DBNull.Value) ? "" : programRow["LineFixedColor"].ToString());
                    }
                    int? colorType = colorTypeStatus.Value;
                    // With clk set, color type 1 uses clf, 2 uses clg and 3 builds a combined
                    // code. For type 3, whichever of the inner or outer material is "A"
                    // contributes "A" plus clf or clg, and the same for "B". With inner A and
                    // outer B, the result is 'A' + clf + 'B' + clg. When ckw is 1 the B part comes
                    // first.
                    if (this.clk)
                    {
                        if (colorType == 1)
                        {
                            colorFormula = "'" + this.clf + "'";
                        }
                        else if (colorType == 2)
                        {
                            colorFormula = "'" + this.clg + "'";
                        }
                        else if (colorType == 3)
                        {
                            string colorA = innerMaterial.Value.Equals("A") ? ("A" + this.clf) : (outerMaterial.Value.Equals("A") ? ("A" + this.clg) : "");
                            string colorB = innerMaterial.Value.Equals("B") ? ("B" + this.clf) : (outerMaterial.Value.Equals("B") ? ("B" + this.clg) : "");
                            colorFormula = "'" + colorA + colorB + "'";
                            if (this.ckw == 1L)
                            {
                                colorFormula = "'" + colorB + colorA + "'";
                            }
                        }
                    }
                    // Color type 0 is handled outside the clk check, so a fixed color is looked up
                    // even when clk is false. A one-row table is built only because
                    // GetFixedColorCode takes a DataRow with MaterialColorType and FixedColor
                    // columns.
                    if (colorType == 0)
                    {
                        DataTable colorTable = new DataTable
                        {
                            Columns = 
							{
								{
									"MaterialColorType",
									typeof(int)
								},
								{
									"FixedColor",
									typeof(string)
								}
							}
                        };
                        DataRow colorRow = colorTable.NewRow();
                        colorRow["MaterialColorType"] = colorTypeStatus.Value;
                        colorRow["FixedColor"] = fixedColor;
                        colorTable.Rows.Add(colorRow);
                        colorFormula = this.GetFixedColorCode(e, colorRow);
                    }
                }
                // Missing sizes become empty strings instead of the text of DBNull. They are then
                // passed unevaluated as the width and height formulas.
                string sizeH = (row["SizeH"] == DBNull.Value) ? "" : row["SizeH"].ToString();
                string sizeW = (row["SizeW"] == DBNull.Value) ? "" : row["SizeW"].ToString();
                long leftMaterialId = this.ObjToLong(row["LeftMaterialID"]);
                long rightMaterialId = this.ObjToLong(row["RightMaterialID"]);
                long topMaterialId = this.ObjToLong(row["TopMaterialID"]);
                long bottomMaterialId = this.ObjToLong(row["BottomMaterialID"]);
                int spIndex = 0;
                // The display sequence is taken from the first material sequence row for this
                // series, and it is 0 when the filter matches nothing. The same value is used for
                // every line row of the call.
                DataView dataView = new DataView(this.cis.Get_MaterialSeq(e));
                dataView.RowFilter = "DoorStructSeriesID=" + seriesId.Value;
                if (dataView.Count > 0)
                {
                    spIndex = ((dataView[0]["DisplayIndexSeq"] == null) ? 0 : dataView[0]["DisplayIndexSeq"].cwi());
                }
                // Here the item ID passed by ref starts from the row's StructMaterialID. In cma it
                // starts as default and the material ID goes in a later argument instead.
                t_BigID materialId = new t_BigID(structMaterialId);
                string location = "";
                if (row.Table.Columns.Contains("Location"))
                {
                    location = ((row["Location"] == DBNull.Value) ? "" : row["Location"].ToString());
                }
                int waistNum = 0;
                if (row.Table.Columns.Contains("WaistNum"))
                {
                    waistNum = ((row["WaistNum"] == DBNull.Value) ? 0 : this.ObjToInt(row["WaistNum"]));
                }
                DataRow resultRow;
                // Unlike cma, this call passes sizeW and sizeH as the two size formulas and
                // spIndex as the sequence. It also passes empty produce info and an empty sliding
                // track, and it appends to the same resultTable.
                this.GenerateSeriesMaterialItem(e, default(t_BigID), null, new t_Desc(leafName), new t_ID(new int?(0)), default(t_BigID), new t_ID(row["DoorUnitID"]), seriesId, new t_ID(new int?(structType)), ref materialId, default(t_BigID), new t_Formula(sizeW), new t_Formula(sizeH), default(t_Formula), new t_Formula(colorFormula), default(t_Formula), default(t_Formula), new t_Formula(row["Quantity"].ToString()), new t_Status(directionType), new t_ID(new int?(leftStruct)), new t_ID(new int?(rightStruct)), new t_ID(new int?(topStruct)), new t_ID(new int?(bottomStruct)), new t_Formula(angle), new t_Formula("1"), new t_ID(new int?(spIndex)), default(t_BigID), default(t_ID), default(t_nDesc), new t_Status(abnormalType), pressInstallType, default(t_Qty), structCodeKey, parameters, new t_Status(new byte?(2)), default(t_nText), default(t_nDesc), paramInfos, ruleTable, row, out resultRow, ref resultTable, default(t_Status), default(t_Float), default(t_Bool), new t_nDesc(""), new t_nDesc(location), waistNum);
            }
        }
    }
}
