/*
 * Expands one window unit row into bill-of-material rows, driven by the unit's custom-unit
 * definition, and appends them to a shared result table. The method cmd first reads the leaf's
 * glass settings from cjo. When the unit has a positive CustomUnitID, it builds one parameter
 * dictionary (paramCodes) and a matching SQL parameter collection from ckl, the unit's sizes, the
 * BOM parameter table and a formula calculation. Each custom detail row's formulas then become
 * keyed parameters, run as one batch through ExecuteParametersFormula, are read back by key and
 * are passed to GenerateSeriesMaterialItem. For StructItem 45 it also calls cme and may add
 * district fittings or a guide item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLCommon;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using System.Runtime.CompilerServices;
using System.Web.Script.Serialization;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        /// <summary>
        /// NoInlining stops the runtime from inlining this method into its callers. The method
        /// returns nothing; its only output is rows added to resultTable, passed by ref, through
        /// GenerateSeriesMaterialItem and cme. Order matters throughout, because later formulas
        /// read values that earlier steps have written into paramCodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmd(DALExecuteArgs e, t_BigID headerID, DataRow unitRow, t_Status formulaStatus, DataTable structTable, Dictionary<string, string> valueMap, 
            DataTable bomParmTable, ref DataTable resultTable, t_BigID parentID)
        {
            // DBNull maps to 0. Any CustomUnitID of 0 or below skips everything inside the
            // customUnitID branch, so such a unit adds no rows to resultTable.
            int customUnitID = (unitRow["CustomUnitID"] == DBNull.Value) ? 0 : Convert.ToInt32(unitRow["CustomUnitID"]);
            // LeafName is right-trimmed because it is the key into cjo here and again in the
            // StructItem 45 step; trailing spaces would make both lookups miss.
            string leafName = unitRow["LeafName"].ToString().TrimEnd();
            // useLeafGlass later decides whether glass detail rows take their item IDs from this
            // leaf row or from cll, clh, clj and cli. It stays false when the leaf name is not in
            // cjo.
            bool useLeafGlass = false;
            bool isDoubleGlass = false;
            // All three glass IDs default to 0 when the leaf is not in cjo, and 0 counts as no
            // glass item in every check below.
            long innerGlassID = 0, outerGlassID = 0, doubleGlassID = 0;
            string glassDescription = "";
            if (cjo.ContainsKey(leafName))
            {
                // The leaf row found here is read again in the StructItem 45 step for its fitting
                // item, fitting style and district ID.
                DataRow leafRow = cjo[leafName];
                isDoubleGlass = ObjToBool(leafRow["IsWPDoubleGlass"]);
                innerGlassID = ObjToLong(leafRow["WPInnerGlassNCodeID"]);
                outerGlassID = ObjToLong(leafRow["WPOuterGlassNCodeID"]);
                doubleGlassID = ObjToLong(leafRow["WPDoubleGlassNCodeID"]);

                string glassInstallType = leafRow["GlassInstallType"].ToString();
                decimal glassSpaceWidth = ObjToDecimal(leafRow["GlassSpaceWidth"]);
                // The trimmed glass description is kept even when the leaf's glass IDs are
                // incomplete, so it can still replace a glass row's description later.
                glassDescription = leafRow["GlassDescription"].ToString().TrimEnd();
                // Leaf glass counts as usable only when its IDs are complete for its mode: a
                // double-glass leaf needs a positive double-glass ID, and a single-glass leaf
                // needs both an inner and an outer ID. Example: a single-glass leaf with inner ID
                // 5 and outer ID 0 leaves useLeafGlass false, so the class-level glass fields are
                // used instead.
                if (isDoubleGlass && doubleGlassID > 0)
                {
                    useLeafGlass = true;
                }
                else if (!isDoubleGlass && innerGlassID > 0 && outerGlassID > 0)
                {
                    useLeafGlass = true;
                }
            }
            // leafDesc carries the trimmed leaf name into cod and into every detail row generated
            // below.
            t_Desc leafDesc = new t_Desc(leafName);
            // StructItem is read before the branch; only the value 45 triggers the extra fitting
            // step after the detail rows.
            int structItem = ObjToInt(unitRow["StructItem"]);
            if (customUnitID > 0)
            {
                // parameters and paramCodes grow together: each code registered in paramCodes has
                // been passed through BuildParameters with this same collection, which is then
                // handed on to every formula run and generated item.
                TSDbParameterCollection parameters = new TSDbParameterCollection();
                Dictionary<string, ParamCodeInfo> paramCodes = new Dictionary<string, ParamCodeInfo>();
                // parmTypes, parmCodes and parmValues are parallel lists that must stay
                // index-aligned, because NewFormulaCal receives them as three separate lists;
                // every append below adds to all three at once.
                List<int> parmTypes = new List<int>();
                List<string> parmCodes = new List<string>();
                List<string> parmValues = new List<string>();
                string paramSql = "";
                // Seeds the dictionary from ckl. The stored entry is what Copy() returns, not the
                // instance held in ckl, and the ContainsKey guard keeps Dictionary.Add from
                // throwing on a key that is already present.
                foreach (KeyValuePair<string, ParamCodeInfo> pair in ckl)
                {
                    BuildParameters(e, pair.Value, paramCodes, ref parameters, ref paramSql);
                    if (!paramCodes.ContainsKey(pair.Key))
                    {
                        paramCodes.Add(pair.Key, pair.Value.Copy());
                    }
                }
                string calcSql = "";
                // cjz is indexed like a data row here; its trimmed FactorySeriesName becomes the
                // value of the WPXLMC string parameter below.
                string seriesName = cjz["FactorySeriesName"].ToString().TrimEnd();
                string sizeW = unitRow["SizeW"].ToString().TrimEnd();
                string sizeH = unitRow["SizeH"].ToString().TrimEnd();
                string gaugeW = unitRow["GaugeW"].ToString().TrimEnd();
                string gaugeH = unitRow["GaugeH"].ToString().TrimEnd();
                // WP_SizeW and WP_SizeH are created only when ckl did not already supply them, so
                // an entry from ckl wins and keeps its own value. Both are built with the raw size
                // text as their value and formula.
                if (!paramCodes.ContainsKey("WP_SizeW"))
                {
                    ParamCodeInfo sizeWParam = new ParamCodeInfo("WP_SizeW",
                        enDoorParmDBType.Decimal, "WP_SizeW", sizeW, sizeW, true);
                    BuildParameters(e, sizeWParam, paramCodes, ref parameters, ref calcSql);
                    if (!paramCodes.ContainsKey("WP_SizeW"))
                    {
                        paramCodes.Add("WP_SizeW", sizeWParam);
                    }
                }
                if (!paramCodes.ContainsKey("WP_SizeH"))
                {
                    ParamCodeInfo sizeHParam = new ParamCodeInfo("WP_SizeH",
                                                   enDoorParmDBType.Decimal, "WP_SizeH", sizeH, sizeH, true);
                    BuildParameters(e, sizeHParam, paramCodes, ref parameters, ref calcSql);
                    if (!paramCodes.ContainsKey("WP_SizeH"))
                    {
                        paramCodes.Add("WP_SizeH", sizeHParam);
                    }
                }
                // Runs the SQL the size parameters contributed, then reads the sizes back from
                // paramCodes. WPJKW, WPJKH and the guide item therefore use the post-formula
                // sizes, not the raw SizeW/SizeH text. If both codes came from ckl, calcSql is
                // empty here and the values come from the existing entries.
                ExecuteParametersFormula(e, parameters, calcSql, "计算特殊单元净空值", ref paramCodes);
                if (paramCodes.ContainsKey("WP_SizeW"))
                {
                    sizeW = paramCodes["WP_SizeW"].ParmValue;
                }
                if (paramCodes.ContainsKey("WP_SizeH"))
                {
                    sizeH = paramCodes["WP_SizeH"].ParmValue;
                }
                // Five fixed codes are seeded from the sizes, the gauges and the series name. Each
                // is appended to the parallel lists only when it is newly created, so a code that
                // ckl already supplied does not reach NewFormulaCal through this step.
                string codeJkw = "WPJKW";
                string codeJkh = "WPJKH";
                string codeBlw = "WPBLW";
                string codeBlh = "WPBLH";
                string codeXlmc = "WPXLMC";
                // calcSql is reset so the size SQL that has just run is not carried into the next
                // batch.
                calcSql = "";
                if (!paramCodes.ContainsKey(codeJkw))
                {
                    ParamCodeInfo jkwParam = new ParamCodeInfo(codeJkw,
                                  enDoorParmDBType.Decimal, codeJkw, sizeW, sizeW, false);
                    BuildParameters(e, jkwParam, paramCodes, ref parameters, ref calcSql);
                    if (!paramCodes.ContainsKey(codeJkw))
                    {
                        paramCodes.Add(codeJkw, jkwParam);
                    }
                    parmTypes.Add((int)enDoorParmDBType.Decimal);
                    parmCodes.Add(codeJkw);
                    parmValues.Add(sizeW);
                }
                if (!paramCodes.ContainsKey(codeJkh))
                {
                    ParamCodeInfo jkhParam = new ParamCodeInfo(codeJkh,
                                    enDoorParmDBType.Decimal, codeJkh, sizeH, sizeH, false);
                    BuildParameters(e, jkhParam, paramCodes, ref parameters, ref calcSql);
                    if (!paramCodes.ContainsKey(codeJkh))
                    {
                        paramCodes.Add(codeJkh, jkhParam);
                    }
                    parmTypes.Add((int)enDoorParmDBType.Decimal);
                    parmCodes.Add(codeJkh);
                    parmValues.Add(sizeH);
                }
                if (!paramCodes.ContainsKey(codeBlw))
                {
                    ParamCodeInfo blwParam = new ParamCodeInfo(codeBlw,
                                  enDoorParmDBType.Decimal, codeBlw, gaugeW, gaugeW, false);
                    BuildParameters(e, blwParam, paramCodes, ref parameters, ref calcSql);
                    if (!paramCodes.ContainsKey(codeBlw))
                    {
                        paramCodes.Add(codeBlw, blwParam);
                    }
                    parmTypes.Add((int)enDoorParmDBType.Decimal);
                    parmCodes.Add(codeBlw);
                    parmValues.Add(gaugeW);
                }
                if (!paramCodes.ContainsKey(codeBlh))
                {
                    ParamCodeInfo blhParam = new ParamCodeInfo(codeBlh,
                                    enDoorParmDBType.Decimal, codeBlh, gaugeH, gaugeH, false);
                    BuildParameters(e, blhParam, paramCodes, ref parameters, ref calcSql);
                    if (!paramCodes.ContainsKey(codeBlh))
                    {
                        paramCodes.Add(codeBlh, blhParam);
                    }
                    parmTypes.Add((int)enDoorParmDBType.Decimal);
                    parmCodes.Add(codeBlh);
                    parmValues.Add(gaugeH);
                }

                // WPXLMC is the only one of the five fixed codes typed as String; the other four
                // are Decimal.
                if (!paramCodes.ContainsKey(codeXlmc))
                {
                    ParamCodeInfo xlmcParam = new ParamCodeInfo(codeXlmc,
                                    enDoorParmDBType.String, codeXlmc, seriesName, seriesName, false);
                    BuildParameters(e, xlmcParam, paramCodes, ref parameters, ref calcSql);
                    if (!paramCodes.ContainsKey(codeXlmc))
                    {
                        paramCodes.Add(codeXlmc, xlmcParam);
                    }
                    parmTypes.Add((int)enDoorParmDBType.String);
                    parmCodes.Add(codeXlmc);
                    parmValues.Add(seriesName);
                }
                // cod and cob run after the fixed codes exist and receive the collection and
                // dictionary by ref. Anything they register is visible to the BOM parameter loop
                // and the formula calculation that follow.
                cod(e, leafDesc.Value, ref parameters, ref paramCodes);
                // Each struct column is optional on the unit table, and an absent column leaves
                // its value at 0. The four values also go to the district fittings and the guide
                // item at the end.
                int leftStruct = 0;
                if (unitRow.Table.Columns.Contains("LeftStruct"))
                {
                    leftStruct = ObjToInt(unitRow["LeftStruct"]);
                }
                int rightStruct = 0;
                if (unitRow.Table.Columns.Contains("RightStruct"))
                {
                    rightStruct = ObjToInt(unitRow["RightStruct"]);
                }
                int topStruct = 0;
                if (unitRow.Table.Columns.Contains("TopStruct"))
                {
                    topStruct = ObjToInt(unitRow["TopStruct"]);
                }
                int bottomStruct = 0;
                if (unitRow.Table.Columns.Contains("BottomStruct"))
                {
                    bottomStruct = ObjToInt(unitRow["BottomStruct"]);
                }
                cob(e, new t_ID(leftStruct), new t_ID(rightStruct), new t_ID(topStruct), new t_ID(bottomStruct), ref parameters, ref paramCodes);
                // BOM codes are trimmed and upper-cased, so "wpx " and "WPX" are one code. A code
                // already in paramCodes keeps its entry but still reaches the lists if parmCodes
                // lacks it. Example: if ckl supplied WPJKW, the fixed step skipped it, so a BOM
                // row with that code is the first to put WPJKW into the lists, carrying the BOM
                // value.
                foreach (DataRow parmRow in bomParmTable.Rows)
                {
                    string parmCode = parmRow["BOMParmCode"].ToString().TrimEnd().ToUpper();
                    int parmType = ObjToInt(parmRow["DoorParmDBType"]);
                    string parmValue = parmRow["BOMParmValue"].ToString().TrimEnd();
                    if (!paramCodes.ContainsKey(parmCode))
                    {
                        ParamCodeInfo parmInfo = new ParamCodeInfo(parmCode,
                            (enDoorParmDBType)parmType, parmCode, parmValue, parmValue, false);
                        string parmSql = "";
                        BuildParameters(e, parmInfo, paramCodes, ref parameters, ref parmSql);
                        if (!paramCodes.ContainsKey(parmCode))
                        {
                            paramCodes.Add(parmCode, parmInfo);
                        }
                    }
                    if (!parmCodes.Contains(parmCode))
                    {
                        parmTypes.Add(parmType);
                        parmCodes.Add(parmCode);
                        parmValues.Add(parmValue);
                    }
                }
                // The calculator comes from BLLHelper.RaiseGetBLLObjectEvent and is cast to
                // IBLLWPFormulaCal. The formulas it evaluates are the ones stored under this
                // custom unit ID with the given formulaStatus.
                IBLLWPFormulaCal formulaCal = (IBLLWPFormulaCal)BLLHelper.RaiseGetBLLObjectEvent(1221612);
                DataTable formulaTable = DataOpeartion.CreateWPFormula().WPFormula_GetByFormulaParmTypeRefID(e, new t_BigID((long)customUnitID), formulaStatus);
                Dictionary<string, int> resultTypes;
                Dictionary<string, string> resultValues;
                // NewFormulaCal returns two dictionaries keyed by result code. Every key in
                // resultTypes must also be in resultValues, because both are indexed with the same
                // code below.
                formulaCal.NewFormulaCal(e, false, false, new t_Status((byte)enBLLStatus.Enable), new t_BigID(), new t_BigID(), new t_BigID(), new t_BigID((long)customUnitID), parmTypes, parmCodes, parmValues, formulaTable, out resultTypes, out resultValues);
                // A result whose code is already in paramCodes is ignored, so earlier parameters
                // take precedence over calculated results of the same name. New results go into
                // the lists and into paramCodes, so the detail formulas below can refer to them.
                foreach (string resultCode in resultTypes.Keys)
                {
                    if (!paramCodes.ContainsKey(resultCode))
                    {
                        parmTypes.Add(resultTypes[resultCode]);
                        parmCodes.Add(resultCode);
                        parmValues.Add(resultValues[resultCode]);
                        ParamCodeInfo resultInfo = new ParamCodeInfo(resultCode, (enDoorParmDBType)resultTypes[resultCode],
                                                      resultCode, resultValues[resultCode], resultValues[resultCode], false);
                        string resultSql = "";
                        BuildParameters(e, resultInfo, paramCodes, ref parameters, ref resultSql);
                        if (!paramCodes.ContainsKey(resultCode))
                        {
                            paramCodes.Add(resultCode, resultInfo);
                        }
                    }
                }
                // The detail table is disposed when the block ends. The two columns are added when
                // missing because every generated detail row is assigned UnitProgramCustomID and
                // UnitProgramCustomName below, and writing to a missing DataRow column throws.
                using (DataTable customDetails = mWPUnitProgramCustomDetail.WPUnitProgramCustomDetail_Get(e, new t_BigID((long)customUnitID)))
                {
                    if (!customDetails.Columns.Contains("UnitProgramCustomID"))
                    {
                        customDetails.Columns.Add("UnitProgramCustomID", typeof(long));
                    }
                    if (!customDetails.Columns.Contains("UnitProgramCustomName"))
                    {
                        customDetails.Columns.Add("UnitProgramCustomName", typeof(string));
                    }
                    // customTable stays an empty table unless the lookup runs. Its first row
                    // supplies the custom unit name and, in the StructItem 45 step,
                    // CustomUnitType.
                    DataTable customTable = new DataTable();
                    if (customUnitID > 0)
                    {
                        customTable = mWPUnitProgramCustom.WPUnitProgramCustom_Get(e, new t_BigID((long)customUnitID));
                    }
                    // formulaSql collects the SQL of every detail row, so all detail formulas
                    // execute in one ExecuteParametersFormula call after this loop.
                    string formulaSql = "";
                    foreach (DataRow detailRow in customDetails.Rows)
                    {
                        string detailSql = "";
                        // The detail ID is the suffix of every parameter key built for this row;
                        // the second loop rebuilds the same keys from the same column.
                        t_BigID detailID = new t_BigID(detailRow["UnitProgramCustomDetailID"]);
                        t_nDesc structName = new t_nDesc(detailRow["BOMDoorStructNCodeName"]);
                        t_Formula attrib1Formula = new t_Formula(detailRow["ItemAttrib1Formula"]);
                        t_Formula attrib2Formula = new t_Formula(detailRow["ItemAttrib2Formula"]);
                        t_Formula attrib3Formula = new t_Formula(detailRow["ItemAttrib3Formula"]);
                        t_Formula attrib4Formula = new t_Formula(detailRow["ItemAttrib4Formula"]);
                        t_Formula attrib5Formula = new t_Formula(detailRow["ItemAttrib5Formula"]);
                        t_Formula attrib6Formula = new t_Formula(detailRow["ItemAttrib6Formula"]);
                        t_Formula qtyFormula = new t_Formula(detailRow["ChildItemQtyFormula"]);
                        t_Formula sndQtyFormula = new t_Formula(detailRow["ChildItemSndQtyFormula"]);
                        t_Formula incisionFormula = new t_Formula(detailRow["DoorIncisionFormula"]);
                        int formulaTypeValue = ObjToInt(detailRow["BOMDoorFormulaType"]);
                        t_Status formulaType = new t_Status((object)formulaTypeValue);
                        // For the Both and TzObligatory formula types, the secondary-quantity
                        // formula is replaced by the main quantity formula, whether or not it was
                        // empty. Any other type keeps its secondary formula as read, even when it
                        // is empty.
                        if (formulaType.Value == (int)enDoorFormulaType.Both)
                        {
                            sndQtyFormula.Value = qtyFormula.Value;
                        }
                        else
                        {

                            if (sndQtyFormula.Value == null || sndQtyFormula.Value.TrimEnd() == "")
                            {
                                if (formulaType.Value == (int)enDoorFormulaType.TzObligatory)
                                {
                                    sndQtyFormula.Value = qtyFormula.Value;
                                }
                            }
                            else if (formulaType.Value == (int)enDoorFormulaType.TzObligatory)
                            {
                                sndQtyFormula.Value = qtyFormula.Value;
                            }

                        }
                        // structPrefix and the bracketed label make up the error title passed to
                        // BuildParameters_TryCatch, so a failing formula is reported with its
                        // structure name and which formula failed. Attribute labels come from ckg,
                        // keyed by the column name.
                        string structPrefix = "【结构描述：" + structName.Value + "】->";
                        string errorTitle = "";
                        // Each non-empty attribute formula becomes a parameter keyed by its prefix
                        // and the detail ID; for example, detail 17 gives IC1_17. Attributes 1 to
                        // 3 are Decimal and 4 to 6 are String. The value starts empty and the
                        // formula text is carried in the parameter.
                        if (!string.IsNullOrEmpty(attrib1Formula.Value))
                        {
                            string attrib1Code = "IC1_" + detailID.Value;
                            ParamCodeInfo attrib1Param = new ParamCodeInfo(attrib1Code, enDoorParmDBType.Decimal, attrib1Code, "", attrib1Formula.Value, true);
                            errorTitle = structPrefix + "【" + ckg["ItemAttrib1"] + "公式】";
                            BuildParameters_TryCatch(e, attrib1Param, paramCodes, errorTitle, ref parameters, ref detailSql);
                            if (!paramCodes.ContainsKey(attrib1Code))
                            {
                                paramCodes.Add(attrib1Code, attrib1Param);
                            }
                        }
                        if (!string.IsNullOrEmpty(attrib2Formula.Value))
                        {
                            string attrib2Code = "IC2_" + detailID.Value;
                            ParamCodeInfo attrib2Param = new ParamCodeInfo(attrib2Code, enDoorParmDBType.Decimal, attrib2Code, "", attrib2Formula.Value, true);
                            errorTitle = structPrefix + "【" + ckg["ItemAttrib2"] + "公式】";
                            BuildParameters_TryCatch(e, attrib2Param, paramCodes, errorTitle, ref parameters, ref detailSql);
                            if (!paramCodes.ContainsKey(attrib2Code))
                            {
                                paramCodes.Add(attrib2Code, attrib2Param);
                            }
                        }
                        if (!string.IsNullOrEmpty(attrib3Formula.Value))
                        {
                            string attrib3Code = "IC3_" + detailID.Value;
                            ParamCodeInfo attrib3Param = new ParamCodeInfo(attrib3Code, enDoorParmDBType.Decimal, attrib3Code, "", attrib3Formula.Value, true);
                            errorTitle = structPrefix + "【" + ckg["ItemAttrib3"] + "公式】";
                            BuildParameters_TryCatch(e, attrib3Param, paramCodes, errorTitle, ref parameters, ref detailSql);
                            if (!paramCodes.ContainsKey(attrib3Code))
                            {
                                paramCodes.Add(attrib3Code, attrib3Param);
                            }
                        }
                        if (!string.IsNullOrEmpty(attrib4Formula.Value))
                        {
                            string attrib4Code = "IC4_" + detailID.Value;
                            ParamCodeInfo attrib4Param = new ParamCodeInfo(attrib4Code, enDoorParmDBType.String, attrib4Code, "", attrib4Formula.Value, true);
                            errorTitle = structPrefix + "【" + ckg["ItemAttrib4"] + "公式】";
                            BuildParameters_TryCatch(e, attrib4Param, paramCodes, errorTitle, ref parameters, ref detailSql);
                            if (!paramCodes.ContainsKey(attrib4Code))
                            {
                                paramCodes.Add(attrib4Code, attrib4Param);
                            }
                        }
                        if (!string.IsNullOrEmpty(attrib5Formula.Value))
                        {
                            string attrib5Code = "IC5_" + detailID.Value;
                            ParamCodeInfo attrib5Param = new ParamCodeInfo(attrib5Code, enDoorParmDBType.String, attrib5Code, "", attrib5Formula.Value, true);
                            errorTitle = structPrefix + "【" + ckg["ItemAttrib5"] + "公式】";
                            BuildParameters_TryCatch(e, attrib5Param, paramCodes, errorTitle, ref parameters, ref detailSql);
                            if (!paramCodes.ContainsKey(attrib5Code))
                            {
                                paramCodes.Add(attrib5Code, attrib5Param);
                            }
                        }
                        if (!string.IsNullOrEmpty(attrib6Formula.Value))
                        {
                            string attrib6Code = "IC6_" + detailID.Value;
                            ParamCodeInfo attrib6Param = new ParamCodeInfo(attrib6Code, enDoorParmDBType.String, attrib6Code, "", attrib6Formula.Value, true);
                            errorTitle = structPrefix + "【" + ckg["ItemAttrib6"] + "公式】";
                            BuildParameters_TryCatch(e, attrib6Param, paramCodes, errorTitle, ref parameters, ref detailSql);
                            if (!paramCodes.ContainsKey(attrib6Code))
                            {
                                paramCodes.Add(attrib6Code, attrib6Param);
                            }
                        }
                        // The main and secondary quantity parameters are built for every detail
                        // row, even when the formula is empty, unlike the attribute and incision
                        // formulas.
                        string qtyCode = "CQ_" + detailID.Value;
                        ParamCodeInfo qtyParam = new ParamCodeInfo(qtyCode, enDoorParmDBType.Decimal,
                                        qtyCode, "", qtyFormula.Value, true);
                        errorTitle = structPrefix + "【主数量公式】";
                        BuildParameters_TryCatch(e, qtyParam, paramCodes, errorTitle, ref parameters, ref detailSql);
                        if (!paramCodes.ContainsKey(qtyCode))
                        {
                            paramCodes.Add(qtyCode, qtyParam);
                        }
                        string sndQtyCode = "SQ_" + detailID.Value;
                        ParamCodeInfo sndQtyParam = new ParamCodeInfo(sndQtyCode, enDoorParmDBType.Decimal,
                                        sndQtyCode, "", sndQtyFormula.Value, true);
                        errorTitle = structPrefix + "【辅助数量公式】";
                        BuildParameters_TryCatch(e, sndQtyParam, paramCodes, errorTitle, ref parameters, ref detailSql);
                        if (!paramCodes.ContainsKey(sndQtyCode))
                        {
                            paramCodes.Add(sndQtyCode, sndQtyParam);
                        }
                        // The incision formula is built only when it is non-empty, typed as
                        // String, and keyed DF_ plus the detail ID.
                        if (!string.IsNullOrEmpty(incisionFormula.Value))
                        {
                            string incisionCode = "DF_" + detailID.Value;
                            ParamCodeInfo incisionParam = new ParamCodeInfo(incisionCode, enDoorParmDBType.String, incisionCode, "", incisionFormula.Value, true);
                            errorTitle = structPrefix + "【切角角度公式】";
                            BuildParameters_TryCatch(e, incisionParam, paramCodes, errorTitle, ref parameters, ref detailSql);
                            if (!paramCodes.ContainsKey(incisionCode))
                            {
                                paramCodes.Add(incisionCode, incisionParam);
                            }
                        }
                        // A row's SQL is appended only after all of its parameters are built, so
                        // the batch keeps detail-row order.
                        formulaSql += detailSql;
                    }
                    // Skips the call when no detail produced SQL, for example when the custom unit
                    // has no detail rows; the read-back below then finds no computed keys.
                    if (formulaSql != "")
                    {
                        ExecuteParametersFormula(e, parameters, formulaSql, "玻璃款式或者自定义单元公式", ref paramCodes);
                    }
                    // Second pass over the same rows. Keys are rebuilt from the same detail IDs,
                    // so IC1_17 written in the first pass is found here, and no item is generated
                    // until every detail formula has run.
                    foreach (DataRow customRow in customDetails.Rows)
                    {
                        t_BigID customDetailID = new t_BigID(customRow["UnitProgramCustomDetailID"]);
                        t_BigID structNCodeID = new t_BigID(ObjToLong(customRow["BOMDoorStructNCodeID"]));
                        t_BigID childItemID = new t_BigID(ObjToLong(customRow["ChildItemNCodeID"]));
                        t_Status doorFormulaType = new t_Status((object)ObjToInt(customRow["BOMDoorFormulaType"]));
                        string description = customRow["Description"].ToString().TrimEnd();
                        // A glass row either takes the glass item ID for its position or is
                        // skipped. With leaf glass, TempGlass needs a double-glass leaf, and Outer
                        // and Indoor need a single-glass leaf. Without it, cll plays that role and
                        // clh, clj or cli supply the ID. Example: a double-glass leaf with ID 900
                        // gives TempGlass rows 900 and skips Outer and Indoor rows. Other glass
                        // types keep the row's own item ID.
                        if (doorFormulaType.Value == (int)enDoorFormulaType.Glass)
                        {
                            int glassFormulaType = ObjToInt(customRow["GlassItemFormulaType"]);
                            if (glassFormulaType == (int)enGlassItemFormulaType.TempGlass)
                            {
                                if (useLeafGlass)
                                {
                                    if (!isDoubleGlass || doubleGlassID <= 0)
                                    {
                                        continue;
                                    }
                                    childItemID.Value = doubleGlassID;
                                }
                                else
                                {
                                    if (!cll || clh <= 0)
                                    {
                                        continue;
                                    }
                                    childItemID.Value = clh;
                                }
                            }
                            else if (glassFormulaType == (int)enGlassItemFormulaType.Outer)
                            {
                                if (useLeafGlass)
                                {
                                    if (isDoubleGlass || outerGlassID <= 0)
                                    {
                                        continue;
                                    }
                                    childItemID.Value = outerGlassID;
                                }
                                else
                                {
                                    if (cll || clj <= 0)
                                    {
                                        continue;
                                    }
                                    childItemID.Value = clj;
                                }
                            }
                            else if (glassFormulaType == (int)enGlassItemFormulaType.Indoor)
                            {
                                if (useLeafGlass)
                                {
                                    if (isDoubleGlass || innerGlassID <= 0)
                                    {
                                        continue;
                                    }
                                    childItemID.Value = innerGlassID;
                                }
                                else
                                {
                                    if (cll || cli <= 0)
                                    {
                                        continue;
                                    }
                                    childItemID.Value = cli;
                                }
                            }
                            // A glass row takes the leaf's glass description when that is
                            // non-empty, otherwise cln when non-empty, otherwise its own
                            // Description.
                            if (glassDescription != "")
                            {
                                description = glassDescription;
                            }
                            else if (cln != "")
                            {
                                description = cln;
                            }
                        }
                        // A zero item ID, whether from the row itself or left unset, produces no
                        // material row for this detail.
                        if (childItemID.Value != 0)
                        {
                            t_Formula itemAttrib1 = new t_Formula();
                            t_Formula itemAttrib2 = new t_Formula();
                            t_Formula itemAttrib4 = new t_Formula();
                            t_Formula itemSndQty = new t_Formula();
                            t_Formula itemIncision = new t_Formula();
                            t_nDesc itemDesc = new t_nDesc(description);
                            t_Status notGenToChild = new t_Status((object)ObjToInt(customRow["IsNotGenToChild"]));
                            // InStallDirection maps to 0 only when its text equals that exact
                            // character; any other text, including an empty string, gives 1.
                            t_Status installDirection = new t_Status((object)(customRow["InStallDirection"].ToString().Equals("横") ? 0 : 1));
                            t_ID detailIndex = new t_ID(customRow["DetailIndex"]);
                            t_Status materialColorType = new t_Status(customRow["MaterialColorType"]);
                            t_nDesc innerMaterial = new t_nDesc(customRow["InnerMaterial"]);
                            t_nDesc outerMaterial = new t_nDesc(customRow["OuterMaterial"]);
                            // customKey links the generated row to this detail as "Custom" plus
                            // its ID, for example Custom17.
                            t_nDesc customKey = new t_nDesc("Custom" + customDetailID.Value);
                            t_Status useQtyFormulaType = new t_Status((byte)0);
                            // UseQtyFormulaType is optional on the detail table and defaults to 0
                            // when the column is absent.
                            if (customRow.Table.Columns.Contains("UseQtyFormulaType"))
                            {
                                useQtyFormulaType = new t_Status((object)ObjToInt(customRow["UseQtyFormulaType"]));
                            }
                            string attrib1Value = "";
                            string attrib2Value = "";
                            string sndQtyValue = "";
                            string incisionValue = "";
                            string attrib4Value = "";
                            string attrib1Key = "IC1_" + customDetailID.Value;
                            string attrib2Key = "IC2_" + customDetailID.Value;
                            string attrib3Key = "IC3_" + customDetailID.Value;
                            string attrib4Key = "IC4_" + customDetailID.Value;
                            string attrib5Key = "IC5_" + customDetailID.Value;
                            string attrib6Key = "IC6_" + customDetailID.Value;
                            string qtyKey = "CQ_" + customDetailID.Value;
                            string sndQtyKey = "SQ_" + customDetailID.Value;
                            string incisionKey = "DF_" + customDetailID.Value;
                            // Only attributes 1, 2 and 4, the secondary quantity and the incision
                            // are read back. A key missing from paramCodes, for example an
                            // attribute with an empty formula, leaves its value empty.
                            if (paramCodes.ContainsKey(attrib1Key))
                            {
                                attrib1Value = paramCodes[attrib1Key].ParmValue;
                            }
                            if (paramCodes.ContainsKey(attrib2Key))
                            {
                                attrib2Value = paramCodes[attrib2Key].ParmValue;
                            }
                            if (paramCodes.ContainsKey(attrib4Key))
                            {
                                attrib4Value = paramCodes[attrib4Key].ParmValue;
                            }
                            if (paramCodes.ContainsKey(sndQtyKey))
                            {
                                sndQtyValue = paramCodes[sndQtyKey].ParmValue;
                            }
                            if (paramCodes.ContainsKey(incisionKey))
                            {
                                incisionValue = paramCodes[incisionKey].ParmValue;
                            }
                            // When clk is true, attribute 4 is replaced by a quoted colour built
                            // from clf and clg according to MaterialColorType, overriding the IC4
                            // result. Other colour types, or clk false, keep the IC4 value.
                            if (clk)
                            {
                                if (materialColorType.Value == (int)enMaterialColorType.DoorWP)
                                {
                                    attrib4Value = "'" + clf + "'";
                                }
                                else if (materialColorType.Value == (int)enMaterialColorType.OuterWP)
                                {
                                    attrib4Value = "'" + clg + "'";
                                }
                                else if (materialColorType.Value == (int)enMaterialColorType.InnerWP)
                                {
                                    // Each letter picks a colour: colorA is A plus clf if
                                    // InnerMaterial is "A", else A plus clg if OuterMaterial is
                                    // "A", else empty; B works the same way. Example: inner A,
                                    // outer B, clf X and clg Y give 'AXBY', or 'BYAX' when ckw is
                                    // 1.
                                    string colorA = innerMaterial.Value.Equals("A") ? "A" + clf : (outerMaterial.Value.Equals("A") ? "A" + clg : "");
                                    string colorB = innerMaterial.Value.Equals("B") ? "B" + clf : (outerMaterial.Value.Equals("B") ? "B" + clg : "");
                                    attrib4Value = "'" + colorA + colorB + "'";
                                    if (ckw == 1)
                                    {
                                        attrib4Value = "'" + colorB + colorA + "'";
                                    }
                                }
                            }
                            itemAttrib1.Value = attrib1Value;
                            itemAttrib2.Value = attrib2Value;
                            itemAttrib4.Value = attrib4Value;
                            itemSndQty.Value = sndQtyValue;
                            itemIncision.Value = incisionValue;
                            // The detail row is stamped with the unit ID and name before it is
                            // passed to GenerateSeriesMaterialItem as the source row.
                            customRow["UnitProgramCustomID"] = customUnitID;
                            if (customTable.Rows.Count > 0)
                            {
                                // A DBNull name becomes an empty string. Only the first row of
                                // customTable is read.
                                string customName = customTable.Rows[0]["UnitProgramCustomName"] == DBNull.Value ? "" : customTable.Rows[0]["UnitProgramCustomName"].ToString();
                                customRow["UnitProgramCustomName"] = customName;
                            }
                            DataRow newRow;
                            // childItemID is passed by ref, and generated rows are appended to
                            // resultTable. Attribute 2's value goes in the formula slot before
                            // attribute 1's, attribute 4 in the fourth slot, and the secondary
                            // quantity in the seventh. Every item from this loop carries the
                            // SpecialFitting calculation type and the same parameters and
                            // paramCodes.
                            GenerateSeriesMaterialItem(e, customDetailID, customRow, leafDesc, new t_ID((int?)doorFormulaType.Value), new t_BigID(), new t_ID(), headerID, new t_ID(0), ref childItemID, structNCodeID,
                                new t_Formula(itemAttrib2.Value), new t_Formula(itemAttrib1.Value), new t_Formula(), new t_Formula(itemAttrib4.Value),
                                new t_Formula(), new t_Formula(), new t_Formula(itemSndQty.Value), installDirection, new t_ID(), new t_ID(), new t_ID(), new t_ID(),
                               new t_Formula(itemIncision.Value), new t_Formula("1"), detailIndex, new t_BigID(), new t_ID(), itemDesc,
                                new t_Status((byte)enIsTzjj.Not), new t_Status(), new t_Qty(), customKey, parameters, new t_Status((byte)enWPFittingItemCalType.SpecialFitting)
                                , new t_nText(), new t_nDesc(), paramCodes, bomParmTable, customRow, out newRow, ref resultTable, useQtyFormulaType, new t_Float(), new t_Bool(), new t_nDesc(""), new t_nDesc(""), 0);
                        }
                    }
                    // StructItem 45 adds a step after all detail rows. cme receives the unit row,
                    // the BOM parameters, CustomUnitType from the first customTable row and the
                    // same result table.
                    if (structItem == 45)
                    {
                        int customUnitType = ObjToInt(customTable.Rows[0]["CustomUnitType"]);
                        cme(e, headerID, parentID, unitRow, bomParmTable, new t_Status((object)customUnitType), ref resultTable);
                        string customUnitName = customTable.Rows[0]["UnitProgramCustomName"] == DBNull.Value ? "" : customTable.Rows[0]["UnitProgramCustomName"].ToString();
                        // Fittings are added here only for CustomUnitType 0 and a leaf that has an
                        // entry in cjo.
                        if (customUnitType == 0 && cjo.ContainsKey(leafName))
                        {
                            int doorUnitID = 0;
                            // DoorUnitID is optional on the unit table and defaults to 0; it is
                            // passed to every fitting and guide item below.
                            if (unitRow.Table.Columns.Contains("DoorUnitID"))
                            {
                                doorUnitID = ObjToInt(unitRow["DoorUnitID"]);
                            }
                            DataRow fittingRow = cjo[leafName];
                            long fittingItemID = ObjToLong(fittingRow["FittingItemNCodeID"]);
                            int fittingStuffStyle = ObjToInt(fittingRow["FittingStuffStyle"]);
                            long districtID = 0;
                            // The district ID is optional on the leaf row. With the default 0, the
                            // district fitting lookup runs with ID 0.
                            if (fittingRow.Table.Columns.Contains("InvoiceDetailWPDistrictID"))
                            {
                                districtID = ObjToLong(fittingRow["InvoiceDetailWPDistrictID"]);
                            }
                            // For either NilonSetWp style, district fitting rows are used instead
                            // of the guide item. Each row with an ItemNCodeID, IsNeedCalculate 0
                            // and ItemQty above 0 becomes a Doors item whose quantity formula is
                            // the quantity text; for example, ItemQty 2 gives the formula "2".
                            if (fittingStuffStyle == (int)enFittingStuffStyle.NilonSetWp || fittingStuffStyle == (int)enFittingStuffStyle.NilonSetWp_ZeroPrice)
                            {
                                using (DataTable districtFittings = cis.GetSMInvoiceDetailWPDistrictFitting(e, new t_BigID(districtID)))
                                {
                                    foreach (DataRow fittingDetail in districtFittings.Rows)
                                    {
                                        int needCalculate = 0;
                                        // IsNeedCalculate counts as 0 when the column is missing
                                        // or the value is DBNull or null, so those rows are
                                        // generated.
                                        if (districtFittings.Columns.Contains("IsNeedCalculate") && fittingDetail["IsNeedCalculate"] != DBNull.Value && fittingDetail["IsNeedCalculate"] != null)
                                        {
                                            needCalculate = ObjToInt(fittingDetail["IsNeedCalculate"]);
                                        }
                                        if (fittingDetail["ItemNCodeID"] != DBNull.Value && needCalculate == 0)
                                        {
                                            decimal itemQty = ObjToDecimal(fittingDetail["ItemQty"]);
                                            if (itemQty > 0)
                                            {
                                                // Item and struct IDs come straight from the
                                                // district fitting row, which is also passed as the
                                                // source row.
                                                t_BigID itemID = new t_BigID(fittingDetail["ItemNCodeID"]);
                                                t_BigID structID = new t_BigID(fittingDetail["BOMDoorStructID"]);
                                                DataRow fittingNewRow;
                                                GenerateSeriesMaterialItem(e, new t_BigID(), null, new t_Desc(leafName), new t_ID((int)enFittingCalType.Doors),
                                                    new t_BigID(), new t_ID(doorUnitID), headerID, new t_ID(), ref itemID, structID, new t_Formula(), new t_Formula(), new t_Formula(), new t_Formula(), new t_Formula(),
                                                    new t_Formula(), new t_Formula(itemQty.ToString()), new t_Status(), new t_ID(leftStruct),
                                                    new t_ID(rightStruct), new t_ID(topStruct), new t_ID(bottomStruct), new t_Formula(), new t_Formula("1"),
                                                    new t_ID(0), new t_BigID(), new t_ID(), new t_nDesc(), new t_Status((byte)0)
                                                    , new t_Status(), new t_Qty(), new t_nDesc(), parameters, new t_Status((byte)enWPFittingItemCalType.SpecialFitting),
                                                    new t_nText(), new t_nDesc(), paramCodes, bomParmTable, fittingDetail, out fittingNewRow, ref resultTable, new t_Status(),
                                                      new t_Float(), new t_Bool(), new t_nDesc(), new t_nDesc(""), 0);
                                            }
                                        }
                                    }

                                    // This return ends the whole method once the district table
                                    // has been processed, even when it had no rows, so the guide
                                    // item below is never generated for these styles.
                                    return;
                                }
                            }
                            // A leaf with no fitting item ID falls back to clp. If that is not
                            // positive either, no guide item is generated.
                            if (fittingItemID == 0)
                            {
                                fittingItemID = clp;
                            }
                            if (fittingItemID > 0)
                            {
                                // The guide item's first formula is the JW parameter's value, or
                                // "0" when JW was never registered. The second formula is the
                                // post-formula sizeH taken from paramCodes earlier.
                                string jwValue = paramCodes.ContainsKey("JW") ? paramCodes["JW"].ParmValue.ToString() : "0";
                                t_BigID guideItemID = new t_BigID(fittingItemID);
                                DataRow guideNewRow;
                                t_nDesc guideRemark = new t_nDesc();
                                // The remark takes the form "B32=" plus the name plus ";" only
                                // when the custom unit name is non-empty; for example, name K
                                // gives B32=K;. Otherwise the remark is empty.
                                if (customUnitName != "")
                                {
                                    guideRemark = new t_nDesc("B32=" + customUnitName + ";");
                                }
                                // The guide item uses the Guide calculation type and the fixed ID
                                // 234. cle goes in quoted as a string literal in the fourth
                                // formula slot, with quantity formula "1" and a null source row.
                                GenerateSeriesMaterialItem(e, new t_BigID(), null, new t_Desc(leafName), new t_ID((int)enFittingCalType.Guide),
                                    new t_BigID(), new t_ID(doorUnitID), headerID, new t_ID(234), ref guideItemID, new t_BigID(),
                                    new t_Formula(jwValue), new t_Formula(sizeH), new t_Formula(),
                                    new t_Formula("'" + cle + "'"), new t_Formula(), new t_Formula(), new t_Formula("1"),
                                    new t_Status(), new t_ID(leftStruct), new t_ID(rightStruct), new t_ID(topStruct), new t_ID(bottomStruct), new t_Formula(),
                                    new t_Formula("1"), new t_ID(0), new t_BigID(), new t_ID(), new t_nDesc(),
                                    new t_Status((byte)0), new t_Status(), new t_Qty(), new t_nDesc(), parameters,
                                    new t_Status((byte)enWPFittingItemCalType.SpecialFitting),
                                    new t_nText(), guideRemark, paramCodes, bomParmTable, null, out guideNewRow, ref resultTable, new t_Status(), new t_Float(), new t_Bool(), new t_nDesc(), new t_nDesc(), 0);
                            }
                        }
                    }
                }
            }
        }
    }
}
