/*
 * Builds a parameter set for one item and district, then turns the matching glass formula rows
 * into calls to GenerateSeriesMaterialItem, which receives resultTable by ref. Parameters go into
 * a code-keyed dictionary in a set order: BOM rows, then ckl, then fixed size, factor, structure
 * and glass-name codes, then the door type's per-district values. Each later source replaces an
 * earlier entry with the same code. The formula rows' attribute, quantity, incision and procedure
 * formulas are then registered as A-keyed formula parameters, evaluated together by one
 * ExecuteParametersFormula call and read back per row. The method relies on lookups held on the
 * instance, such as ckl, cjo, cjr, ckc and cka, and leaves a RowFilter set on cjr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.Base.smf;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using ZENROVIO.Base.bs;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.COMM;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.DALBase;
using CYSAREX.DWPUB.BLLBase;


namespace ZENROVIO.BLLWP {
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader {

        /// <summary>
        /// Returns nothing itself; its only outputs are the rows GenerateSeriesMaterialItem is
        /// handed for each selected formula row, with resultTable passed through by ref, plus the
        /// RowFilter left on cjr.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cnv(DALExecuteArgs e, string height, string width, string quantity, Dictionary<long, GlassInfo> glassInfos, t_ID glassFormulaType, t_Desc district, t_BigID headerId, t_ID lineId, t_BigID itemId, t_ID
            itemRegular, t_ID attribId1, t_ID attribId2, t_ID attribId3, t_ID attribId4, t_ID storeId, t_nDesc remark, t_Status status, t_Qty qty, t_nDesc doorCode, t_nText formulaW, t_nText formulaWText, t_nText formulaWValueText, t_nText formulaWValue, t_nText formulaH, t_nText formulaHText
            , t_nText formulaHValueText, t_nText formulaHValue, int unitProgramCustomId, string unitProgramCustomName, DataTable bomParams, ref DataTable resultTable) {
            decimal qtyMultiplier;
            // TryParse leaves qtyMultiplier at 0 when quantity is null or not a decimal, so every
            // A7 quantity computed below then becomes 0; quantity "4" gives 4.
            decimal.TryParse(quantity, out qtyMultiplier);

            // parameters and paramCodes are passed to every BuildParameters call in this method;
            // paramCodes maps a code to its ParamCodeInfo and is what the formula evaluation and
            // the final per-row lookups read.
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            Dictionary<string, ParamCodeInfo> paramCodes = new Dictionary<string, ParamCodeInfo>();
            // BOM rows are the first and lowest-priority source; each code is trimmed at the end
            // and upper-cased, so "blw  " becomes "BLW".
            foreach (DataRow bomRow in bomParams.Rows) {
                string parmCode = bomRow["BOMParmCode"].ToString().TrimEnd().ToUpper();
                int dbType = ObjToInt(bomRow["DoorParmDBType"]);
                string parmValue = bomRow["BOMParmValue"].ToString().TrimEnd();    // 模型中的参数值，后面将被更新值
                // A code is skipped when an earlier BOM row already gave it or when ckl holds it,
                // because ckl's entry is applied in the next loop.
                if (!paramCodes.ContainsKey(parmCode) && !ckl.ContainsKey(parmCode)) {
                    ParamCodeInfo bomParam = new ParamCodeInfo(parmCode, (enDoorParmDBType)dbType, parmCode,
                        parmValue, parmValue, false);
                    string rowBuildText = "";
                    // Each BOM row gets its own build text, which is dropped after the call; only
                    // formulaText is later handed to ExecuteParametersFormula.
                    this.BuildParameters(e, bomParam, paramCodes, ref parameters, ref rowBuildText);
                    // Checked again after BuildParameters, which also receives paramCodes, so Add
                    // does not throw if the code is present by then.
                    if (!paramCodes.ContainsKey(parmCode))
                        paramCodes.Add(parmCode, bomParam);
                }
            }
            // ckl entries take precedence over BOM values: a code already in paramCodes is simply
            // replaced, and only codes new at this point go through BuildParameters.
            foreach (KeyValuePair<string, ParamCodeInfo> pair in ckl) {
                string key = pair.Key;
                if (!paramCodes.ContainsKey(key)) {
                    string pairBuildText = "";
                    this.BuildParameters(e, pair.Value, paramCodes, ref parameters, ref pairBuildText);
                    if (!paramCodes.ContainsKey(key))
                        paramCodes.Add(key, pair.Value);
                } else
                    paramCodes[key] = pair.Value;
            }
            //再添加特殊参数
            //宽度
            ParamCodeInfo widthParam = new ParamCodeInfo("BLW", enDoorParmDBType.Decimal,
                "BLW", width, "", false);
            // From here the fixed codes BLW, BLH, ZKJ, WPBLT, PICL, MBM, MBJ, DBM, DBJ and SBM are
            // each built and then added or overwritten, so they replace any BOM or ckl entry of
            // the same code; buildText is shared by these calls and the door parameter calls but
            // is not read afterwards.
            string buildText = "";
            this.BuildParameters(e, widthParam, paramCodes, ref parameters, ref buildText);
            // Overwriting instead of skipping keeps the passed-in width authoritative even if a
            // BOM row also carried BLW; BLH below follows the same rule with height.
            if (!paramCodes.ContainsKey("BLW"))
                paramCodes.Add("BLW", widthParam);
            else
                paramCodes["BLW"] = widthParam;
            //高度
            ParamCodeInfo heightParam = new ParamCodeInfo("BLH", enDoorParmDBType.Decimal,
                "BLH", height, "", false);
            this.BuildParameters(e, heightParam, paramCodes, ref parameters, ref buildText);  //添加参数
            if (!paramCodes.ContainsKey("BLH"))
                paramCodes.Add("BLH", heightParam);
            else
                paramCodes["BLH"] = heightParam;
            //除以系数
            string cutFactorName = "ZKJ";
            // ZKJ is typed String, not Decimal, and carries qty's value as text.
            enDoorParmDBType cutFactorType = enDoorParmDBType.String;
            string cutFactorCode = "ZKJ";
            ParamCodeInfo cutFactorParam = new ParamCodeInfo(cutFactorName, cutFactorType, cutFactorCode, qty.Value.ToString(), "", false);
            this.BuildParameters(e, cutFactorParam, paramCodes, ref parameters, ref buildText);
            if (!paramCodes.ContainsKey("ZKJ"))
                paramCodes.Add("ZKJ", cutFactorParam);
            else
                paramCodes["ZKJ"] = cutFactorParam;
            //布料厚
            int fabricThick = 0;
            // WPBLT is 0 for itemRegular values 74, 85 and 86 and 1 for every other value; 74
            // gives "0", 12 gives "1".
            if (itemRegular.Value != 74 && itemRegular.Value != 85 && itemRegular.Value != 86)
                fabricThick = 1;
            ParamCodeInfo fabricThickParam = new ParamCodeInfo("WPBLT", enDoorParmDBType.Long,
                "WPBLT", fabricThick.ToString(), "", false);
            this.BuildParameters(e, fabricThickParam, paramCodes, ref parameters, ref buildText);
            if (!paramCodes.ContainsKey("WPBLT"))
                paramCodes.Add("WPBLT", fabricThickParam);
            else
                paramCodes["WPBLT"] = fabricThickParam;
            //结构类型
            int containLayer = 0;
            // PICL comes from the district's IsContainLayer column when cjo has a row for
            // district.Value, else it stays 0.
            if (this.cjo.ContainsKey(district.Value)) {
                containLayer = ObjToInt(this.cjo[district.Value]["IsContainLayer"]);
            }
            ParamCodeInfo containLayerParam = new ParamCodeInfo("PICL",
                enDoorParmDBType.Long,
                "PICL", containLayer.ToString(), "", false);
            this.BuildParameters(e, containLayerParam, paramCodes, ref parameters, ref buildText);
            if (!paramCodes.ContainsKey("PICL"))
                paramCodes.Add("PICL", containLayerParam);
            else
                paramCodes["PICL"] = containLayerParam;
            //内片玻璃或双层玻璃
            string innerGlassName = "";
            string outerGlassName = "";
            string innerGlassModel = "";
            string outerGlassModel = "";
            string doubleGlassName = "";
            //当门扇信息存在的时候才判断
            if (this.cjo.ContainsKey(district.Value)) { //是否存在扇区
                DataRow districtRow = this.cjo[district.Value];
                // A DBNull IsWPDoubleGlass counts as false, so such a district takes the
                // inner/outer branch; only one branch fills its names, and the other branch's
                // parameters stay empty.
                if (!Convert.ToBoolean(districtRow["IsWPDoubleGlass"] == DBNull.Value ? false : districtRow["IsWPDoubleGlass"])) {
                    // DBNull glass ids fall back to the instance defaults cli and clj; an id
                    // missing from glassInfos leaves its name and model empty instead of failing.
                    long innerGlassId = districtRow["WPInnerGlassNCodeID"] == DBNull.Value ? this.cli : ObjToLong(districtRow["WPInnerGlassNCodeID"]);
                    long outerGlassId = districtRow["WPOuterGlassNCodeID"] == DBNull.Value ? this.clj : ObjToLong(districtRow["WPOuterGlassNCodeID"]);
                    if (glassInfos.ContainsKey(innerGlassId)) {
                        innerGlassName = glassInfos[innerGlassId].GlassFullName;
                        innerGlassModel = glassInfos[innerGlassId].GlassItemModel;
                    }
                    if (glassInfos.ContainsKey(outerGlassId)) {
                        outerGlassName = glassInfos[outerGlassId].GlassFullName;
                        outerGlassModel = glassInfos[outerGlassId].GlassItemModel;
                    }
                } else {
                    // The double glass id falls back to clh when DBNull; only the full name is
                    // used here, no model code is set for SBM.
                    long doubleGlassId = districtRow["WPDoubleGlassNCodeID"] == DBNull.Value ? this.clh : ObjToLong(districtRow["WPDoubleGlassNCodeID"]);
                    if (glassInfos.ContainsKey(doubleGlassId))
                        doubleGlassName = glassInfos[doubleGlassId].GlassFullName;
                }
            }
            //外片玻璃名称
            ParamCodeInfo outerNameParam = new ParamCodeInfo("MBM",
                enDoorParmDBType.String,
                "MBM", outerGlassName, "", false);
            this.BuildParameters(e, outerNameParam, paramCodes, ref parameters, ref buildText);
            if (!paramCodes.ContainsKey("MBM"))
                paramCodes.Add("MBM", outerNameParam);
            else
                paramCodes["MBM"] = outerNameParam;
            //外片玻璃型号
            ParamCodeInfo outerModelParam = new ParamCodeInfo("MBJ",
                enDoorParmDBType.String,
                "MBJ", outerGlassModel, "", false);
            this.BuildParameters(e, outerModelParam, paramCodes, ref parameters, ref buildText);
            if (!paramCodes.ContainsKey("MBJ"))
                paramCodes.Add("MBJ", outerModelParam);
            else
                paramCodes["MBJ"] = outerModelParam;
            //内片玻璃名称
            ParamCodeInfo innerNameParam = new ParamCodeInfo("DBM",
                enDoorParmDBType.String,
                "DBM", innerGlassName, "", false);
            this.BuildParameters(e, innerNameParam, paramCodes, ref parameters, ref buildText);
            if (!paramCodes.ContainsKey("DBM"))
                paramCodes.Add("DBM", innerNameParam);
            else
                paramCodes["DBM"] = innerNameParam;
            //内片玻璃型号
            ParamCodeInfo innerModelParam = new ParamCodeInfo("DBJ",
                enDoorParmDBType.String,
                "DBJ", innerGlassModel, "", false);
            this.BuildParameters(e, innerModelParam, paramCodes, ref parameters, ref buildText);
            if (!paramCodes.ContainsKey("DBJ"))
                paramCodes.Add("DBJ", innerModelParam);
            else
                paramCodes["DBJ"] = innerModelParam;
            //双层玻璃
            ParamCodeInfo doubleGlassParam = new ParamCodeInfo("SBM",
                enDoorParmDBType.String,
                "SBM", doubleGlassName, "", false);
            this.BuildParameters(e, doubleGlassParam, paramCodes, ref parameters, ref buildText);
            if (!paramCodes.ContainsKey("SBM"))
                paramCodes.Add("SBM", doubleGlassParam);
            else
                paramCodes["SBM"] = doubleGlassParam;
            //门型编码
            string doorName = "";
            // The door name is the first two characters of doorCode, so "AB15" gives "AB"; a
            // shorter code gives an empty name, which then filters for DoorName = ''.
            if (doorCode.Value.ToString().Length >= 2)
                doorName = doorCode.Value.Substring(0, 2);

            // Door-type parameters are applied only when cjr has rows; the RowFilter set next
            // stays on cjr after this method returns.
            if (this.cjr.Count > 0) {
                //取对应门型的参数并应用到当前
                this.cjr.RowFilter = string.Format("DoorName = '{0}'", doorName);
                // ToTable returns a separate table, so the ParmValue edits below change doorParams
                // only, not the rows behind cjr.
                DataTable doorParams = this.cjr.ToTable();
                // Only for districts known to cjo whose value contains "A": the district's WPUN
                // rows get the unit program name before they are turned into parameters in the
                // loop below.
                if (this.cjo.ContainsKey(district.Value) && district.Value.Contains("A")) {
                    int unitType = Convert.ToInt32(this.cjo[district.Value]["WPUnitType"]);
                    // ckc is matched on the district's WPUnitType and only the first match is
                    // read.
                    DataRow[] unitRows = this.ckc.Select("WPUnitType = '" + unitType + "'");
                    DataRow[] unitParamRows = doorParams.Select("ParmName = 'WPUN' and DistrictName= '" + district.Value + "'");
                    // A blank customer name, after trimming, falls back to UnitProgramName;
                    // otherwise UnitProgramCustomerName is written into every matched WPUN row.
                    if (unitRows[0]["UnitProgramCustomerName"].ToString().Trim() == "") {
                        foreach (DataRow unitParamRow in unitParamRows) {
                            unitParamRow.BeginEdit();
                            unitParamRow["ParmValue"] = unitRows[0]["UnitProgramName"].ToString();
                            unitParamRow.EndEdit();
                        }
                    } else {
                        foreach (DataRow unitParamRow in unitParamRows) {
                            unitParamRow.BeginEdit();
                            unitParamRow["ParmValue"] = unitRows[0]["UnitProgramCustomerName"].ToString();
                            unitParamRow.EndEdit();
                        }
                    }
                }

                // Only rows whose DistrictName equals district.Value become parameters; a missing
                // column leaves the default, empty text or type 0.
                foreach (DataRow doorParamRow in doorParams.Rows) {
                    string rowDistrict = "";
                    if (doorParams.Columns.Contains("DoorName")) {
                        doorParamRow["DoorName"].ToString();
                    }
                    if (doorParams.Columns.Contains("DistrictName")) {
                        rowDistrict = doorParamRow["DistrictName"].ToString();
                    }
                    if (district.Value != null && district.Value == rowDistrict) {
                        string paramName = "";
                        enDoorParmDBType paramType = 0;
                        string paramCode = "";
                        string paramValue = "";
                        string paramFormula = "";
                        bool isFormula = false;
                        if (doorParams.Columns.Contains("ParmName")) {
                            paramName = paramCode = doorParamRow["ParmName"].ToString();
                        }
                        if (doorParams.Columns.Contains("ParmDataType")) {
                            // ParmDataType is converted from its text form to the enum; the value
                            // is built as a plain value, not a formula.
                            paramType = (enDoorParmDBType)ObjToInt(doorParamRow["ParmDataType"].ToString());
                        }
                        if (doorParams.Columns.Contains("ParmValue")) {
                            paramValue = doorParamRow["ParmValue"].ToString();
                        }
                        ParamCodeInfo doorParam = new ParamCodeInfo(paramName, paramType, paramCode, paramValue, paramFormula, isFormula);
                        // Door-type values replace any earlier entry with the same code, so they
                        // override the BOM, ckl and fixed codes above.
                        this.BuildParameters(e, doorParam, paramCodes, ref parameters, ref buildText);
                        if (!paramCodes.ContainsKey(paramCode))
                            paramCodes.Add(paramCode, doorParam);
                        else
                            paramCodes[paramCode] = doorParam;
                    }
                }
            }

            // cob runs only after all value parameters are in place and receives both collections
            // by ref together with the four attribute ids.
            this.cob(e, attribId1, attribId2, attribId3, attribId4, ref parameters, ref paramCodes);

            // The formula rows are worked on in a copy of cka, so the added columns and the values
            // written into rows below never reach cka itself.
            DataTable formulaTable = this.cka.Copy();

            // These ten columns let each source row carry the width/height formula values and the
            // unit program id and name passed in; FormulaW and FormulaH are Single, the rest text
            // or int.
            formulaTable.Columns.Add("FormulaW", typeof(Single));
            formulaTable.Columns.Add("FormulaWText", typeof(string));
            formulaTable.Columns.Add("FormulaWValueText", typeof(string));
            formulaTable.Columns.Add("FormulaWValue", typeof(string));
            formulaTable.Columns.Add("FormulaH", typeof(Single));
            formulaTable.Columns.Add("FormulaHText", typeof(string));
            formulaTable.Columns.Add("FormulaHValueText", typeof(string));
            formulaTable.Columns.Add("FormulaHValue", typeof(string));
            formulaTable.Columns.Add("UnitProgramCustomID", typeof(int));
            formulaTable.Columns.Add("UnitProgramCustomName", typeof(string));

            // Only rows whose GlassFormulaType equals glassFormulaType.Value are used; with no
            // match nothing below runs and resultTable is left as it came in.
            DataRow[] formulaRows = formulaTable.Select("GlassFormulaType=" + glassFormulaType.Value);

            // formulaText collects build text from the formula parameters only and feeds a single
            // ExecuteParametersFormula call covering all rows.
            string formulaText = "";
            if (formulaRows.Length >= 1) {
                foreach (DataRow formulaRow in formulaRows) {
                    // Each non-empty formula becomes a formula parameter keyed by slot and formula
                    // id: id 120 gives A1_120 up to A9_120. Slots 1-3 and 7 are Decimal; 4-6, 8
                    // and 9 are String. The value starts as empty text; the value read back later
                    // is whatever paramCodes holds after evaluation.
                    long formulaId = ObjToLong(formulaRow["FactoryGlassFormulaID"]);
                    string attrib1Formula = formulaRow["ItemAttrib1Formula"].ToString();
                    if (attrib1Formula != "") {
                        string attrib1Key = "A1_" + formulaId;
                        ParamCodeInfo attrib1Param = new ParamCodeInfo(attrib1Key, enDoorParmDBType.Decimal,
                            attrib1Key, "", attrib1Formula, true);
                        this.BuildParameters(e, attrib1Param, paramCodes, ref parameters, ref formulaText);
                        // Unlike the value codes above, formula keys are added only when absent,
                        // so if two rows share a formula id, the first row's parameter stays.
                        if (!paramCodes.ContainsKey(attrib1Key))
                            paramCodes.Add(attrib1Key, attrib1Param);
                    }
                    string attrib2Formula = formulaRow["ItemAttrib2Formula"].ToString();
                    if (attrib2Formula != "") {
                        string attrib2Key = "A2_" + formulaId;
                        ParamCodeInfo attrib2Param = new ParamCodeInfo(attrib2Key, enDoorParmDBType.Decimal,
                            attrib2Key, "", attrib2Formula, true);
                        this.BuildParameters(e, attrib2Param, paramCodes, ref parameters, ref formulaText);
                        if (!paramCodes.ContainsKey(attrib2Key))
                            paramCodes.Add(attrib2Key, attrib2Param);
                    }
                    string attrib3Formula = formulaRow["ItemAttrib3Formula"].ToString();
                    if (attrib3Formula != "") {
                        string attrib3Key = "A3_" + formulaId;
                        ParamCodeInfo attrib3Param = new ParamCodeInfo(attrib3Key, enDoorParmDBType.Decimal,
                            attrib3Key, "", attrib3Formula, true);
                        this.BuildParameters(e, attrib3Param, paramCodes, ref parameters, ref formulaText);
                        if (!paramCodes.ContainsKey(attrib3Key))
                            paramCodes.Add(attrib3Key, attrib3Param);
                    }
                    string attrib4Formula = formulaRow["ItemAttrib4Formula"].ToString();
                    if (attrib4Formula != "") {
                        string attrib4Key = "A4_" + formulaId;
                        ParamCodeInfo attrib4Param = new ParamCodeInfo(attrib4Key, enDoorParmDBType.String,
                            attrib4Key, "", attrib4Formula, true);
                        this.BuildParameters(e, attrib4Param, paramCodes, ref parameters, ref formulaText);
                        if (!paramCodes.ContainsKey(attrib4Key))
                            paramCodes.Add(attrib4Key, attrib4Param);
                    }
                    string attrib5Formula = formulaRow["ItemAttrib5Formula"].ToString();
                    if (attrib5Formula != "") {
                        string attrib5Key = "A5_" + formulaId;
                        ParamCodeInfo attrib5Param = new ParamCodeInfo(attrib5Key, enDoorParmDBType.String,
                            attrib5Key, "", attrib5Formula, true);
                        this.BuildParameters(e, attrib5Param, paramCodes, ref parameters, ref formulaText);
                        if (!paramCodes.ContainsKey(attrib5Key))
                            paramCodes.Add(attrib5Key, attrib5Param);
                    }
                    string attrib6Formula = formulaRow["ItemAttrib6Formula"].ToString();
                    if (attrib6Formula != "") {
                        string attrib6Key = "A6_" + formulaId;
                        ParamCodeInfo attrib6Param = new ParamCodeInfo(attrib6Key, enDoorParmDBType.String,
                            attrib6Key, "", attrib6Formula, true);
                        this.BuildParameters(e, attrib6Param, paramCodes, ref parameters, ref formulaText);
                        if (!paramCodes.ContainsKey(attrib6Key))
                            paramCodes.Add(attrib6Key, attrib6Param);
                    }
                    string sndQtyFormula = formulaRow["ChildItemSndQtyFormula"].ToString();
                    if (sndQtyFormula != "") {
                        string sndQtyKey = "A7_" + formulaId;
                        ParamCodeInfo sndQtyParam = new ParamCodeInfo(sndQtyKey, enDoorParmDBType.Decimal,
                            sndQtyKey, "", sndQtyFormula, true);
                        this.BuildParameters(e, sndQtyParam, paramCodes, ref parameters, ref formulaText);
                        if (!paramCodes.ContainsKey(sndQtyKey))
                            paramCodes.Add(sndQtyKey, sndQtyParam);
                    }
                    string incisionFormula = formulaRow["DoorIncisionFormula"].ToString();
                    if (incisionFormula != "") {
                        string incisionKey = "A8_" + formulaId;
                        ParamCodeInfo incisionParam = new ParamCodeInfo(incisionKey, enDoorParmDBType.String,
                            incisionKey, "", incisionFormula, true);
                        this.BuildParameters(e, incisionParam, paramCodes, ref parameters, ref formulaText);
                        if (!paramCodes.ContainsKey(incisionKey))
                            paramCodes.Add(incisionKey, incisionParam);
                    }
                    string procedureFormula = formulaRow["PurchaseWorkProcedureFormula"].ToString();
                    // The procedure formula alone is tested with IsNullOrWhiteSpace, so a
                    // whitespace-only value is skipped here, where the other slots only skip empty
                    // text.
                    if (!string.IsNullOrWhiteSpace(procedureFormula)) {
                        string procedureKey = "A9_" + formulaId;
                        ParamCodeInfo procedureParam = new ParamCodeInfo(procedureKey, enDoorParmDBType.String,
                            procedureKey, "", procedureFormula, true);
                        this.BuildParameters(e, procedureParam, paramCodes, ref parameters, ref formulaText);
                        if (!paramCodes.ContainsKey(procedureKey))
                            paramCodes.Add(procedureKey, procedureParam);
                    }
                }
                // Evaluation is skipped when no build text was produced; paramCodes goes by ref so
                // the A-keyed results can be read from it in the next loop.
                if (formulaText != "")
                    this.ExecuteParametersFormula(e, parameters, formulaText, "计算下层玻璃", ref paramCodes);
                // Second pass over the same rows: each is copied into a detached row of the same
                // schema and sent, with its computed values, to GenerateSeriesMaterialItem.
                foreach (DataRow sourceRow in formulaRows) {
                    DataRow newRow = formulaTable.Clone().NewRow();
                    // The copy is taken before the FormulaW and unit program columns are set on
                    // sourceRow below, so newRow holds those columns' earlier contents, not the
                    // new values.
                    newRow.ItemArray = sourceRow.ItemArray;
                    long rowFormulaId = ObjToLong(newRow["FactoryGlassFormulaID"]);
                    t_BigID doorStructId = default(t_BigID);
                    long doorStructNCodeId = ObjToLong(sourceRow["BOMDoorStructNCodeID"]);
                    // doorStructId stays default unless cks is true and the row has a positive
                    // BOMDoorStructNCodeID.
                    if (this.cks && doorStructNCodeId > 0)
                        doorStructId = new t_BigID(Convert.ToInt64(doorStructNCodeId));
                    t_BigID childItemId = new t_BigID(Convert.ToInt64(ObjToLong(newRow["ChildItemNCodeID"])));
                    string attrib1 = newRow["ItemAttrib1Formula"].ToString();
                    string attrib2 = newRow["ItemAttrib2Formula"].ToString();
                    string attrib3 = newRow["ItemAttrib3Formula"].ToString();
                    string attrib4 = newRow["ItemAttrib4Formula"].ToString();
                    string attrib5 = newRow["ItemAttrib5Formula"].ToString();
                    string attrib6 = newRow["ItemAttrib6Formula"].ToString();
                    string sndQty = newRow["ChildItemSndQtyFormula"].ToString();
                    string incision = newRow["DoorIncisionFormula"].ToString();
                    string procedure = newRow["PurchaseWorkProcedureFormula"].ToString();
                    int formulaType = ObjToInt(newRow["ChildItemFormulaType"]);
                    // A positive ChildItemFormulaType is resolved to code content, and coe
                    // supplies a fixed flag and up to three item ids for the district. When fixed
                    // with a positive gscdItemId and content "53", gscdItemId becomes the child.
                    // When not fixed, nszdItemId is used for "46" and szdItemId for "45", each
                    // only if positive. Not fixed, content "45", szdItemId 900 gives child 900. A
                    // replaced row has ChildItemFormulaType cleared to DBNull; otherwise it keeps
                    // its child and type.
                    if (formulaType > 0) {
                        t_nDesc parmCodeContent = new t_nDesc();
                        this.cis.GetParmCodeContent(e, new t_BigID(formulaType), ref parmCodeContent);

                        bool isFixed = false;
                        long gscdItemId = 0, nszdItemId = 0, szdItemId = 0;
                        decimal ratio = 0;
                        coe(district.Value, ref isFixed, ref gscdItemId, ref nszdItemId, ref szdItemId, ref ratio);
                        if (isFixed == true && gscdItemId > 0) {
                            if (parmCodeContent.Value.Equals("53")) {
                                childItemId = new t_BigID(Convert.ToInt64(gscdItemId));
                                newRow["ChildItemNCodeID"] = gscdItemId;
                                newRow["ChildItemFormulaType"] = DBNull.Value;
                            }
                        } else if (!isFixed) {
                            if (nszdItemId > 0 && (parmCodeContent.Value.Equals("46"))) {
                                childItemId = new t_BigID(Convert.ToInt64(nszdItemId));
                                newRow["ChildItemNCodeID"] = nszdItemId;
                                newRow["ChildItemFormulaType"] = DBNull.Value;
                            } else if (szdItemId > 0 && (parmCodeContent.Value.Equals("45"))) {
                                childItemId = new t_BigID(Convert.ToInt64(szdItemId));
                                newRow["ChildItemNCodeID"] = szdItemId;
                                newRow["ChildItemFormulaType"] = DBNull.Value;
                            }
                        }
                    }
                    // Each slot's text defaults to the row's raw formula and is replaced by the
                    // computed value only when its A-key exists.
                    string attrib1Key = "A1_" + rowFormulaId;
                    string attrib2Key = "A2_" + rowFormulaId;
                    string attrib3Key = "A3_" + rowFormulaId;
                    string attrib4Key = "A4_" + rowFormulaId;
                    string attrib5Key = "A5_" + rowFormulaId;
                    string attrib6Key = "A6_" + rowFormulaId;
                    string sndQtyKey = "A7_" + rowFormulaId;
                    string incisionKey = "A8_" + rowFormulaId;
                    string procedureKey = "A9_" + rowFormulaId;
                    if (paramCodes.ContainsKey(attrib1Key))
                        attrib1 = paramCodes[attrib1Key].ParmValue;
                    if (paramCodes.ContainsKey(attrib2Key))
                        attrib2 = paramCodes[attrib2Key].ParmValue;
                    if (paramCodes.ContainsKey(attrib3Key))
                        attrib3 = paramCodes[attrib3Key].ParmValue;
                    if (paramCodes.ContainsKey(attrib4Key))
                        attrib4 = paramCodes[attrib4Key].ParmValue;
                    if (paramCodes.ContainsKey(attrib5Key))
                        attrib5 = paramCodes[attrib5Key].ParmValue;
                    if (paramCodes.ContainsKey(attrib6Key))
                        attrib6 = paramCodes[attrib6Key].ParmValue;
                    // The quantity is scaled by the parsed quantity argument: computed "2.5" with
                    // quantity "4" gives "10.0"; an unparsable quantity gives 0.
                    if (paramCodes.ContainsKey(sndQtyKey))
                        sndQty = (ObjToDecimal(paramCodes[sndQtyKey].ParmValue) * qtyMultiplier).ToString();
                    if (paramCodes.ContainsKey(incisionKey))
                        incision = paramCodes[incisionKey].ParmValue;
                    if (paramCodes.ContainsKey(procedureKey))
                        procedure = paramCodes[procedureKey].ParmValue;
                    // Only the procedure result is written into newRow; the other computed values
                    // travel as t_Formula arguments.
                    newRow["PurchaseWorkProcedureFormula"] = procedure;

                    // These values go onto the copy-table row, which is passed as its own argument
                    // next to newRow.
                    sourceRow["FormulaW"] = formulaW.Value;
                    sourceRow["FormulaWText"] = formulaWText.Value;
                    sourceRow["FormulaWValueText"] = formulaWValueText.Value;
                    sourceRow["FormulaWValue"] = formulaWValue.Value;
                    sourceRow["FormulaH"] = formulaH.Value;
                    sourceRow["FormulaHText"] = formulaHText.Value;
                    sourceRow["FormulaHValueText"] = formulaHValueText.Value;
                    sourceRow["FormulaHValue"] = formulaHValue.Value;
                    sourceRow["UnitProgramCustomID"] = unitProgramCustomId;
                    sourceRow["UnitProgramCustomName"] = unitProgramCustomName;
                    DataRow detailRow;
                    // Argument order matters: attrib2's value fills the first t_Formula slot and
                    // attrib1's the second, then attrib3 to attrib6 and sndQty; childItemId is
                    // passed by ref and may already hold a substituted id from above.
                    this.GenerateSeriesMaterialItem(e, new t_BigID(), newRow, district, new t_ID(1), headerId, lineId, itemId,
                        itemRegular, ref childItemId, doorStructId, new t_Formula(attrib2), new t_Formula(attrib1), new t_Formula(attrib3), new t_Formula(attrib4),
                        new t_Formula(attrib5), new t_Formula(attrib6), new t_Formula(sndQty), new t_Status(),
                        attribId1, attribId2, attribId3, attribId4, new t_Formula(incision), new t_Formula("1"), new t_ID(0), new t_BigID(), storeId, remark, new t_Status((byte)0),
                        status, qty, doorCode, parameters, new t_Status((byte)2), new t_nText(), new t_nDesc(),
                        paramCodes, bomParams, sourceRow, out detailRow, ref resultTable, new t_Status(), new t_Float(), new t_Bool(),
                        new t_nDesc(""), new t_nDesc(""), 0);
                }
            }
        }
    }
}
