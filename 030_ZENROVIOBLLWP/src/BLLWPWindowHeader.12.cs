/*
 * Builds the bill-of-material rows for one frame or sash line in two passes over that line's
 * detail table. Fixed parameters come first: size, colour, incision, glass depth, glass build-up,
 * position, combine count, fill method and a 0/1 flag. Then come parameters added by cob and cod
 * and the rows of paramTable, all in one TSDbParameterCollection and one code-to-ParamCodeInfo
 * dictionary. The first pass adds every detail row's attribute, quantity and cut formulas under
 * keys that end in the row's detail id. ExecuteParametersFormula then evaluates the set. The
 * second pass reads the values back under the same keys and sends each row to
 * FillBOMDoorMaterialRow, which writes into resultTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;

using IDALWP = ZENROVIO.IDALWP;
using DALFactoryWP = ZENROVIO.DALFactoryWP;
using DALFactoryMM = ZENROVIO.DALFactoryMM;
using DALFactorySM = ZENROVIO.DALFactorySM;
using DALFactorySBBase = ZENROVIO.DALFactorySBBase;
using IBLLMM = ZENROVIO.IBLLMM;
using IDALSM = ZENROVIO.IDALSM;
using ZENROVIO.BLLCommon;
using TSConstant = CYSAREX.DWPUB.Contants.TSConstant;

using PStatus = CYSAREX.DWPUB.BLL.t_Status ;
using PBool = CYSAREX.DWPUB.BLL.t_Bool ;
using PIndex = CYSAREX.DWPUB.BLL.t_Index ;
using PAmount = CYSAREX.DWPUB.BLL.t_Amount ;
using PQty = CYSAREX.DWPUB.BLL.t_Qty ;
using PPercent = CYSAREX.DWPUB.BLL.t_Percent ;
using PRate = CYSAREX.DWPUB.BLL.t_Rate ;
using PPrice = CYSAREX.DWPUB.BLL.t_Price ;
using PFloat = CYSAREX.DWPUB.BLL.t_Float ;
using PDateTime = CYSAREX.DWPUB.BLL.t_DateTime ;
using PID = CYSAREX.DWPUB.BLL.t_ID ;
using PBigID = CYSAREX.DWPUB.BLL.t_BigID ;
using PDesc = CYSAREX.DWPUB.BLL.t_Desc ;
using PText = CYSAREX.DWPUB.BLL.t_Text ;
using PNText = CYSAREX.DWPUB.BLL.t_nText ;
using PTinyDesc = CYSAREX.DWPUB.BLL.t_tDesc ;
using PSmallDesc = CYSAREX.DWPUB.BLL.t_sDesc ;
using PLongDesc = CYSAREX.DWPUB.BLL.t_lDesc ;
using PBigDesc = CYSAREX.DWPUB.BLL.t_bDesc ;
using PNDesc = CYSAREX.DWPUB.BLL.t_nDesc ;
using PFormula = CYSAREX.DWPUB.BLL.t_Formula ;
using VEstimateSBItemLineList = ZENROVIO.Base.V_Estimate_SBItemLineList;
using Const = CYSAREX.DWPUB.Contants.TSConstant.BLLConst;
using PEnDoorCheckedState = CYSAREX.DWPUB.BLL.enDoorCheckedState ;
using PEnDoorOrderRelaState = CYSAREX.DWPUB.BLL.enDoorOrderRelaState;
using DALFactory = ZENROVIO.DALFactoryMM;
using IDAL = ZENROVIO.IDALMM;

using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;
using StatusField = CYSAREX.DWPUB.ClientTaskMsgLib.StatusField;
using TSDbParameterCollection = ZENROVIO.DALProfile.TSDbParameterCollection ;
using DALExecuteArgs = ZENROVIO.DALProfile.DALExecuteArgs;
using IBLLWP = ZENROVIO.IBLLWP;


    namespace ZENROVIO.BLLWP
{

	public partial class BLLWPWindowHeader : ZENROVIO.BLLCommon.BLLObjectBase , ZENROVIO.IBLLWP.IBLLWPWindowHeader
	{  

		#region 参数处理
		/// <summary>
		/// Works on one line id per call. The `parms` and `paramCodes` built here exist only for
		/// this call. The detail table is the one part kept between calls: it is cached in cjm
		/// under the line id. The key prefixes used in the first loop (IC1_ to IC6_, CQ_, SQ_, QG_)
		/// must match the ones the second loop reads. If one side is renamed alone, that value
		/// silently becomes an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] 
        private void cmn(DALExecuteArgs e, PDesc windowNo, PBigID lineId, PFormula heightFormula, PFormula widthFormula, PFormula defaultAttrib4Formula, PFormula qtyFactor, PStatus status, PFormula incisionFormula, PBigID sourceId, PBigID ownerId, PID itemId, PID classId, PID defaultDetailIndex, PStatus colorStatus, PNDesc groupName, DataTable paramTable, PID firstId, PID secondId, PID thirdId, PID fourthId, PStatus defaultMaterialClassType, PNDesc glassDepth, ref DataTable resultTable, PBool mergeFlag, PNDesc position, int combineCount, PNText fillMethod)
        {
            DataTable detailTable;
            TSDbParameterCollection parms;
            // Maps each parameter code to its ParamCodeInfo. After evaluation, the second loop
            // reads `ParmValue` from these entries. Codes already present are never added again,
            // so the first registration of a code wins.
            Dictionary<string, IDALWP.ParamCodeInfo> paramCodes;
            string paramLog, formulaLog, colorText, colorParam, innerColorParam, outerColorParam;
            IDALWP.ParamCodeInfo paramInfo;
            string windowKey, glassText, glassParam;
            PStatus gapStatus;
            string logText;
            DataRow windowRow;
            string innerGlass, outerGlass;
            DataColumnCollection detailColumns;

            //加载本框或本扇的用料表
            if (cjm.ContainsKey(lineId.Value.Value))
            {
                // A detail table loaded by an earlier call for the same line id is reused. A
                // second window on the same line does not load it again.
                detailTable = cjm[lineId.Value.Value];
            }
            else
            {
                // On a cache miss the table is loaded through crb with cis and the line id, then
                // stored under that key. Later calls therefore get this same DataTable instance.
                detailTable = (DataTable)crb(cis, e, lineId);
                cjm.Add(lineId.Value.Value, detailTable);
            }

            // Fresh collections for each call, so parameters from a previous line are not carried
            // into this one.
            parms = new TSDbParameterCollection();
            paramCodes = new Dictionary<string, IDALWP.ParamCodeInfo>();
            paramLog = "";
            formulaLog = "";

            // The combined colour text lists the clf part after "内" first and the clg part after
            // "外" second. When ckw is 1 the order is swapped so the clg part leads.
            colorText = "内" + clf + "外" + clg;
            if (ckw == 1L)
            {
                colorText = "外" + clg + "内" + clf;
            }
            // When clk is true, the three colour parameters get the composed text, clf and clg.
            // When clk is false, all three get cle. Each value is wrapped in single quotes. For
            // example, with clk true, ckw 1, clf "A" and clg "B": YS is '外B内A', NYS is 'A' and WYS
            // is 'B'.
            colorParam = string.Format("'{0}'", clk ? colorText : cle);
            innerColorParam = string.Format("'{0}'", clk ? clf : cle);
            outerColorParam = string.Format("'{0}'", clk ? clg : cle);

            // Every fixed parameter below follows the same steps. A ParamCodeInfo is built with
            // the code as both code and name and the value twice. BuildParameters receives it
            // along with the current dictionary, adds to parms and appends to formulaLog. The info
            // is then added to paramCodes only if BuildParameters has not already put that code
            // there. The last flag is true for PH through BL and false for BLDC onward.
            paramInfo = new IDALWP.ParamCodeInfo("PH", IDALWP.enDoorParmDBType.Decimal,
            "PH", heightFormula.Value.ToString(), heightFormula.Value.ToString(), true);
            BuildParameters(e, paramInfo, paramCodes, ref parms, ref formulaLog);
            if (!paramCodes.ContainsKey("PH"))
            {
                paramCodes.Add("PH", paramInfo);
            }

            paramInfo = new IDALWP.ParamCodeInfo("PW", IDALWP.enDoorParmDBType.Decimal,
            "PW", widthFormula.Value.ToString(), widthFormula.Value.ToString(), true);
            BuildParameters(e, paramInfo, paramCodes, ref parms, ref formulaLog);
            if (!paramCodes.ContainsKey("PW"))
            {
                paramCodes.Add("PW", paramInfo);
            }

            paramInfo = new IDALWP.ParamCodeInfo("YS", IDALWP.enDoorParmDBType.String,
            "YS", colorParam, colorParam, true);
            BuildParameters(e, paramInfo, paramCodes, ref parms, ref formulaLog);
            if (!paramCodes.ContainsKey("YS"))
            {
                paramCodes.Add("YS", paramInfo);
            }

            paramInfo = new IDALWP.ParamCodeInfo("NYS", IDALWP.enDoorParmDBType.String,
            "NYS", innerColorParam, innerColorParam, true);
            BuildParameters(e, paramInfo, paramCodes, ref parms, ref formulaLog);
            if (!paramCodes.ContainsKey("NYS"))
            {
                paramCodes.Add("NYS", paramInfo);
            }

            paramInfo = new IDALWP.ParamCodeInfo("WYS", IDALWP.enDoorParmDBType.String,
            "WYS", outerColorParam, outerColorParam, true);
            BuildParameters(e, paramInfo, paramCodes, ref parms, ref formulaLog);
            if (!paramCodes.ContainsKey("WYS"))
            {
                paramCodes.Add("WYS", paramInfo);
            }

            paramInfo = new IDALWP.ParamCodeInfo("WPQG", IDALWP.enDoorParmDBType.String,
            "WPQG", incisionFormula.Value.ToString(), incisionFormula.Value.ToString(), true);
            BuildParameters(e, paramInfo, paramCodes, ref parms, ref formulaLog);
            if (!paramCodes.ContainsKey("WPQG"))
            {
                paramCodes.Add("WPQG", paramInfo);
            }

            paramInfo = new IDALWP.ParamCodeInfo("WPGD", IDALWP.enDoorParmDBType.String,
            "WPGD", glassDepth.Value.ToString(), glassDepth.Value.ToString(), true);
            BuildParameters(e, paramInfo, paramCodes, ref parms, ref formulaLog);
            if (!paramCodes.ContainsKey("WPGD"))
            {
                paramCodes.Add("WPGD", paramInfo);
            }

            // The glass build-up text is worked out only when the window number is non-null and
            // has a row in cjo. Otherwise glassParam stays an empty string with no quotes, and BL
            // is built from that.
            windowKey = windowNo.Value;
            glassText = "";
            glassParam = "";
            if (windowKey != null && cjo.ContainsKey(windowKey))
            {
                windowRow = cjo[windowKey];
                // A DBNull in IsWPDoubleGlass is treated as false, so such a window takes the
                // separate inner and outer glass branch.
                bool isDoubleGlass = windowRow["IsWPDoubleGlass"] != DBNull.Value && ObjToBool(windowRow["IsWPDoubleGlass"]);
                if (isDoubleGlass)
                {
                    // The name column is used when it exists and is non-blank after trimming.
                    // Otherwise the id column is looked up in ckq, but only for a positive id. If
                    // both fail, glassText stays empty and BL becomes ''.
                    if (windowRow.Table.Columns.Contains("WPDoubleGlassNCodeName"))
                    {
                        glassText = windowRow["WPDoubleGlassNCodeName"].ToString().TrimEnd();
                    }
                    if (glassText == "")
                    {
                        long doubleGlassId = windowRow["WPDoubleGlassNCodeID"] != DBNull.Value ? ObjToLong(windowRow["WPDoubleGlassNCodeID"]) : 0L;
                        if (doubleGlassId > 0L && ckq.ContainsKey(doubleGlassId))
                        {
                            glassText = ckq[doubleGlassId];
                        }
                    }
                }
                else
                {
                    // The inner and outer glass names are resolved one after the other. Each
                    // follows the same rule: the name column if it is present and non-blank, else
                    // a positive id found in ckq, else an empty string.
                    innerGlass = "";
                    if (windowRow.Table.Columns.Contains("WPInnerGlassNCodeName"))
                    {
                        innerGlass = windowRow["WPInnerGlassNCodeName"].ToString().TrimEnd();
                    }
                    if (innerGlass == "")
                    {
                        long innerGlassId = windowRow["WPInnerGlassNCodeID"] != DBNull.Value ? ObjToLong(windowRow["WPInnerGlassNCodeID"]) : 0L;
                        if (innerGlassId > 0L && ckq.ContainsKey(innerGlassId))
                        {
                            innerGlass = ckq[innerGlassId];
                        }
                    }

                    outerGlass = "";
                    if (windowRow.Table.Columns.Contains("WPOuterGlassNCodeName"))
                    {
                        outerGlass = windowRow["WPOuterGlassNCodeName"].ToString().TrimEnd();
                    }
                    if (outerGlass == "")
                    {
                        long outerGlassId = windowRow["WPOuterGlassNCodeID"] != DBNull.Value ? ObjToLong(windowRow["WPOuterGlassNCodeID"]) : 0L;
                        if (outerGlassId > 0L && ckq.ContainsKey(outerGlassId))
                        {
                            outerGlass = ckq[outerGlassId];
                        }
                    }

                    // The gap is written as "0" when cre(width, 0) is true. Otherwise it is the
                    // width formatted with no decimals. For example, outer "5", width 12 and inner
                    // "5" give 5+12A+5, which is then quoted as '5+12A+5'.
                    string spaceText = cre(ObjToDecimal(windowRow["GlassSpaceWidth"]), decimal.Zero) ? "0" : ObjToDecimal(windowRow["GlassSpaceWidth"]).ToString("0");
                    glassText = outerGlass + "+" + spaceText + "A+" + innerGlass;
                }
                glassParam = "'" + glassText + "'";
            }

            paramInfo = new IDALWP.ParamCodeInfo("BL", IDALWP.enDoorParmDBType.String,
            "BL", glassParam, glassParam, true);
            BuildParameters(e, paramInfo, paramCodes, ref parms, ref formulaLog);
            if (!paramCodes.ContainsKey("BL"))
            {
                paramCodes.Add("BL", paramInfo);
            }

            // BLDC, BFWZ, ZHGS and BFFS pass their values exactly as given, with no quotes added.
            // The call makes no change to cln, position or fillMethod.
            paramInfo = new IDALWP.ParamCodeInfo("BLDC", IDALWP.enDoorParmDBType.String,
            "BLDC", cln, cln, false);
            BuildParameters(e, paramInfo, paramCodes, ref parms, ref formulaLog);
            if (!paramCodes.ContainsKey("BLDC"))
            {
                paramCodes.Add("BLDC", paramInfo);
            }

            paramInfo = new IDALWP.ParamCodeInfo("BFWZ", IDALWP.enDoorParmDBType.String,
            "BFWZ", position.Value.ToString(), position.Value.ToString(), false);
            BuildParameters(e, paramInfo, paramCodes, ref parms, ref formulaLog);
            if (!paramCodes.ContainsKey("BFWZ"))
            {
                paramCodes.Add("BFWZ", paramInfo);
            }

            paramInfo = new IDALWP.ParamCodeInfo("ZHGS", IDALWP.enDoorParmDBType.String,
            "ZHGS", combineCount.ToString(), combineCount.ToString(), false);
            BuildParameters(e, paramInfo, paramCodes, ref parms, ref formulaLog);
            if (!paramCodes.ContainsKey("ZHGS"))
            {
                paramCodes.Add("ZHGS", paramInfo);
            }

            paramInfo = new IDALWP.ParamCodeInfo("BFFS", IDALWP.enDoorParmDBType.String,
            "BFFS", fillMethod.Value, fillMethod.Value, false);
            BuildParameters(e, paramInfo, paramCodes, ref parms, ref formulaLog);
            if (!paramCodes.ContainsKey("BFFS"))
            {
                paramCodes.Add("BFFS", paramInfo);
            }

            // SFLW is 1 only when colorStatus.Value equals 1. Any other value, including null,
            // gives 0.
            gapStatus = new PStatus((byte?)0);
            if (colorStatus.Value == 1)
            {
                gapStatus = new PStatus((byte?)1);
            }
            paramInfo = new IDALWP.ParamCodeInfo("SFLW", IDALWP.enDoorParmDBType.Long,
            "SFLW", gapStatus.Value.ToString(), gapStatus.Value.ToString(), false);
            BuildParameters(e, paramInfo, paramCodes, ref parms, ref formulaLog);
            if (!paramCodes.ContainsKey("SFLW"))
            {
                paramCodes.Add("SFLW", paramInfo);
            }

            // cob and cod can add more parameters to the same collections through ref. They run
            // after the fixed parameters, so any code those already hold is already in paramCodes
            // when they run.
            cob(e, firstId, secondId, thirdId, fourthId, ref parms, ref paramCodes);
            cod(e, windowNo.Value, ref parms, ref paramCodes);

            // Each paramTable row supplies a code (normalised through cpw), a database type and a
            // value. A row is skipped when its code is already registered. This means fixed, cob
            // and cod parameters take precedence over table rows with the same code, and the first
            // table row wins among duplicates. These builds write to paramLog, not formulaLog.
            foreach (DataRow paramRow in paramTable.Rows)
            {
                string paramCode = (string)cpw(paramRow["BOMParmCode"].ToString().TrimEnd());
                int paramDbType = ObjToInt(paramRow["DoorParmDBType"]);
                string paramValue = paramRow["BOMParmValue"].ToString().TrimEnd();
                if (paramCodes.ContainsKey(paramCode))
                {
                    continue;
                }
                IDALWP.ParamCodeInfo rowParamInfo = new IDALWP.ParamCodeInfo(paramCode, (IDALWP.enDoorParmDBType)paramDbType, paramCode, paramValue, paramValue, false);
                BuildParameters(e, rowParamInfo, paramCodes, ref parms, ref paramLog);
                if (!paramCodes.ContainsKey(paramCode))
                {
                    paramCodes.Add(paramCode, rowParamInfo);
                }
            }

            // Header text for the evaluation log. Only the first row of the table returned by
            // crf(cjc, e, lineId) contributes the material type, material alias and structure
            // names. With no rows the header stays the bare label. The `using` block disposes that
            // table once the text is built.
            logText = "绑定下层";
            using (DataTable profileTable = (DataTable)crf(cjc, e, lineId))
            {
                if (profileTable.Rows.Count > 0)
                {
                    logText = logText + "：【型材分类:" + profileTable.Rows[0]["MaterialTypeName"].ToString() + "】->【材料别名:" + profileTable.Rows[0]["SeriesMaterialName"].ToString() + "】->【结构:" + profileTable.Rows[0]["ConstText"].ToString() + "】";
                }
            }

            // First pass: for each detail row, rewrite its formulas as needed and add them as
            // parameters. Nothing is written to the output here.
            foreach (DataRow detailRow in detailTable.Rows)
            {
                string rowLog = "";
                PBigID detailId = new PBigID((long?)ObjToLong(detailRow["FactorySeriesStructDetailID"]));
                PNDesc structName = new PNDesc(detailRow["BOMDoorStructNCodeName"]);
                PFormula attrib1 = new PFormula(detailRow["ItemAttrib1Formula"]);
                PFormula attrib2 = new PFormula(detailRow["ItemAttrib2Formula"]);
                PFormula attrib3 = new PFormula(detailRow["ItemAttrib3Formula"]);
                PFormula attrib4 = new PFormula(detailRow["ItemAttrib4Formula"]);
                PFormula attrib5 = new PFormula(detailRow["ItemAttrib5Formula"]);
                PFormula attrib6 = new PFormula(detailRow["ItemAttrib6Formula"]);
                PFormula qtyFormula = new PFormula(detailRow["ChildItemQtyFormula"]);
                PFormula sndQtyFormula = new PFormula(detailRow["ChildItemSndQtyFormula"]);
                PID formulaType = new PID((int?)ObjToInt(detailRow["BOMDoorFormulaType"]));
                PStatus colorType = new PStatus(detailRow["DetailColorType"]);
                PFormula doorIncision = new PFormula(detailRow["DoorIncisionFormula"]);

                // An empty incision formula is turned into null, so the QG_ parameter below gets
                // null rather than "".
                if (doorIncision.Value != null && doorIncision.Value.ToString() == "")
                {
                    doorIncision.Value = null;
                }

                // For formula types 0 and 1, the secondary quantity formula becomes the main one
                // and the secondary one is cleared. For type 0 only, there are two more steps.
                // First, when cqq is true for attribute 1 and false for attribute 2, attribute 2's
                // formula moves into attribute 1. Second, attribute 4 takes defaultAttrib4Formula
                // when the row's colour type is 1 or cqq is true for attribute 4.
                if (formulaType.Value == 0 || formulaType.Value == 1)
                {
                    qtyFormula.Value = sndQtyFormula.Value;
                    sndQtyFormula.Value = "";
                    if (formulaType.Value == 0)
                    {
                        if (!cqq(attrib2.Value) && cqq(attrib1.Value))
                        {
                            attrib1.Value = attrib2.Value;
                            attrib2.Value = "";
                        }
                        if (colorType.Value == 1 || cqq(attrib4.Value))
                        {
                            attrib4.Value = defaultAttrib4Formula.Value;
                        }
                    }
                }

                // The quantity factor is appended as a multiplier to each non-empty quantity
                // formula. For example, "2*PH" with factor "3" becomes "2*PH*3". Null or empty
                // formulas are left as they are.
                if (qtyFormula.Value != null && qtyFormula.Value != "")
                {
                    qtyFormula.Value = qtyFormula.Value + "*" + qtyFactor.Value;
                }
                if (sndQtyFormula.Value != null && sndQtyFormula.Value != "")
                {
                    sndQtyFormula.Value = sndQtyFormula.Value + "*" + qtyFactor.Value;
                }

                // The structure label prefixes each formula's error label, so a failure reported
                // by BuildParameters_TryCatch names both the structure and the attribute.
                string structLog = "【结构描述：" + structName.Value + "】->";
                string formulaLabel = "";
                string key;
                IDALWP.ParamCodeInfo info;

                // Attribute formulas are added only when cqq is false for them. Keys are "IC1_" to
                // "IC6_" followed by the detail id, so rows sharing a detail id share one key and
                // the first row wins. Attributes 1 to 3 are Decimal and 4 to 6 are String. The
                // label text for each comes from ckg under the ItemAttribN column name.
                if (!cqq(attrib1.Value))
                {
                    key = "IC1_" + detailId.Value;
                    info = new IDALWP.ParamCodeInfo(key, IDALWP.enDoorParmDBType.Decimal, key, "", attrib1.Value, true);
                    formulaLabel = structLog + "【" + ckg["ItemAttrib1"] + "公式】";
                    BuildParameters_TryCatch(e, info, paramCodes, formulaLabel, ref parms, ref rowLog);
                    if (!paramCodes.ContainsKey(key))
                    {
                        paramCodes.Add(key, info);
                    }
                }
                if (!cqq(attrib2.Value))
                {
                    key = "IC2_" + detailId.Value;
                    info = new IDALWP.ParamCodeInfo(key, IDALWP.enDoorParmDBType.Decimal, key, "", attrib2.Value, true);
                    formulaLabel = structLog + "【" + ckg["ItemAttrib2"] + "公式】";
                    BuildParameters_TryCatch(e, info, paramCodes, formulaLabel, ref parms, ref rowLog);
                    if (!paramCodes.ContainsKey(key))
                    {
                        paramCodes.Add(key, info);
                    }
                }
                if (!cqq(attrib3.Value))
                {
                    key = "IC3_" + detailId.Value;
                    info = new IDALWP.ParamCodeInfo(key, IDALWP.enDoorParmDBType.Decimal, key, "", attrib3.Value, true);
                    formulaLabel = structLog + "【" + ckg["ItemAttrib3"] + "公式】";
                    BuildParameters_TryCatch(e, info, paramCodes, formulaLabel, ref parms, ref rowLog);
                    if (!paramCodes.ContainsKey(key))
                    {
                        paramCodes.Add(key, info);
                    }
                }
                if (!cqq(attrib4.Value))
                {
                    key = "IC4_" + detailId.Value;
                    info = new IDALWP.ParamCodeInfo(key, IDALWP.enDoorParmDBType.String, key, "", attrib4.Value, true);
                    formulaLabel = structLog + "【" + ckg["ItemAttrib4"] + "公式】";
                    BuildParameters_TryCatch(e, info, paramCodes, formulaLabel, ref parms, ref rowLog);
                    if (!paramCodes.ContainsKey(key))
                    {
                        paramCodes.Add(key, info);
                    }
                }
                if (!cqq(attrib5.Value))
                {
                    key = "IC5_" + detailId.Value;
                    info = new IDALWP.ParamCodeInfo(key, IDALWP.enDoorParmDBType.String, key, "", attrib5.Value, true);
                    formulaLabel = structLog + "【" + ckg["ItemAttrib5"] + "公式】";
                    BuildParameters_TryCatch(e, info, paramCodes, formulaLabel, ref parms, ref rowLog);
                    if (!paramCodes.ContainsKey(key))
                    {
                        paramCodes.Add(key, info);
                    }
                }
                if (!cqq(attrib6.Value))
                {
                    key = "IC6_" + detailId.Value;
                    info = new IDALWP.ParamCodeInfo(key, IDALWP.enDoorParmDBType.String, key, "", attrib6.Value, true);
                    formulaLabel = structLog + "【" + ckg["ItemAttrib6"] + "公式】";
                    BuildParameters_TryCatch(e, info, paramCodes, formulaLabel, ref parms, ref rowLog);
                    if (!paramCodes.ContainsKey(key))
                    {
                        paramCodes.Add(key, info);
                    }
                }

                // The CQ_, SQ_ and QG_ parameters are added for every detail row, even when their
                // formula is empty or null. Their labels use only the structure prefix.
                key = "CQ_" + detailId.Value;
                info = new IDALWP.ParamCodeInfo(key, IDALWP.enDoorParmDBType.Decimal, key, "", qtyFormula.Value, true);
                formulaLabel = structLog;
                BuildParameters_TryCatch(e, info, paramCodes, formulaLabel, ref parms, ref rowLog);
                if (!paramCodes.ContainsKey(key))
                {
                    paramCodes.Add(key, info);
                }

                key = "SQ_" + detailId.Value;
                info = new IDALWP.ParamCodeInfo(key, IDALWP.enDoorParmDBType.Decimal, key, "", sndQtyFormula.Value, true);
                formulaLabel = structLog;
                BuildParameters_TryCatch(e, info, paramCodes, formulaLabel, ref parms, ref rowLog);
                if (!paramCodes.ContainsKey(key))
                {
                    paramCodes.Add(key, info);
                }

                key = "QG_" + detailId.Value;
                info = new IDALWP.ParamCodeInfo(key, IDALWP.enDoorParmDBType.String, key, "", doorIncision.Value, true);
                formulaLabel = structLog;
                BuildParameters_TryCatch(e, info, paramCodes, formulaLabel, ref parms, ref rowLog);
                if (!paramCodes.ContainsKey(key))
                {
                    paramCodes.Add(key, info);
                }

                // This row's log is appended to the shared formula log. Whether anything gets
                // evaluated depends on that combined log below.
                formulaLog = formulaLog + rowLog;
            }

            // Evaluation runs only when some build wrote to formulaLog, so paramCodes holds the
            // evaluated values only then. With an empty log, the second loop reads whatever
            // ParmValue the builds left in place.
            if (formulaLog != "")
            {
                ExecuteParametersFormula(e, parms, formulaLog, logText, ref paramCodes);
            }

            // Second pass over the same rows in the same order. It re-reads the raw row values,
            // then replaces the formulas with the evaluated results before writing each output
            // row.
            detailColumns = detailTable.Columns;
            foreach (DataRow row in detailTable.Rows)
            {
                PBigID detailId = new PBigID((long?)ObjToLong(row["FactorySeriesStructDetailID"]));
                PBigID structId = new PBigID((long?)ObjToLong(row["BOMDoorStructNCodeID"]));
                PBigID childItemId = new PBigID((long?)ObjToLong(row["ChildItemNCodeID"]));
                PFormula attrib1 = new PFormula(row["ItemAttrib1Formula"]);
                PFormula attrib2 = new PFormula(row["ItemAttrib2Formula"]);
                PFormula attrib3 = new PFormula(row["ItemAttrib3Formula"]);
                PFormula attrib4 = new PFormula(row["ItemAttrib4Formula"]);
                PFormula attrib5 = new PFormula(row["ItemAttrib5Formula"]);
                PFormula attrib6 = new PFormula(row["ItemAttrib6Formula"]);
                PFormula childQty = new PFormula(row["ChildItemQtyFormula"]);
                PID formulaType = new PID((int?)ObjToInt(row["BOMDoorFormulaType"]));

                // A cut formula is set from the row only for formula type 0. In that case a blank
                // row incision falls back to incisionFormula. Other types keep the default unless
                // the QG_ value below is non-blank.
                PFormula cutFormula = default(PFormula);
                if (formulaType.Value == 0)
                {
                    cutFormula.SetValueWithObject(row["DoorIncisionFormula"].ToString().TrimEnd() == "" ? incisionFormula.Value : row["DoorIncisionFormula"].ToString().TrimEnd());
                }
                PID detailIndex = new PID((int?)ObjToInt(row["DetailIndex"]));
                // Direction is 1 when crh matches the row's install direction against "竖", and 0
                // otherwise.
                PStatus direction = new PStatus((object)(crh(row["InStallDirection"].ToString(), "竖") ? 1 : 0));
                PNDesc description = new PNDesc(row["Description"]);
                PStatus detailColorType = new PStatus(row["DetailColorType"]);
                PStatus materialClassType = new PStatus(row["ChildMaterialClassType"]);
                // A material class type of 4 is replaced by the caller's defaultMaterialClassType.
                // Every other value is kept as it is.
                if (materialClassType.Value == 4)
                {
                    materialClassType.Value = defaultMaterialClassType.Value;
                }

                PID childFormulaType = default(PID);
                PFloat scrapPercent = default(PFloat);
                PBool isBackFlush = default(PBool);
                PBigID workProcedureId = default(PBigID);
                PPrice unitPrice = default(PPrice);
                PFormula addPriceFormula = default(PFormula);
                PPrice evaluatePrice = default(PPrice);
                PFormula evaluateFormula = default(PFormula);
                PBigID purchaseProcedureId = default(PBigID);
                PFormula explainFormula = default(PFormula);
                PBool isRelateTask = default(PBool);
                PStatus isNotGenToChild = default(PStatus);
                PFormula purchaseProcedureFormula = default(PFormula);
                PNDesc seriesMaterialName = default(PNDesc);
                PDesc produceRemarks = default(PDesc);
                PBool notMerge = default(PBool);

                childFormulaType.SetValueWithObject(row["ChildItemFormulaType"]);
                scrapPercent.SetValueWithObject(row["ScrapPercent"]);
                isBackFlush.SetValueWithObject(row["IsBackFlush"]);
                workProcedureId.SetValueWithObject(row["WorkProcedureNCodeID"]);
                unitPrice.SetValueWithObject(row["BOMDoorUnitPrice"]);
                addPriceFormula.SetValueWithObject(row["BOMDoorAddPriceFormula"]);
                evaluatePrice.SetValueWithObject(row["ChildItemEvaluatePrice"]);
                evaluateFormula.SetValueWithObject(row["ChildItemEvaluateFormula"]);
                purchaseProcedureId.SetValueWithObject(row["PurchaseWorkProcedureNCodeID"]);
                explainFormula.SetValueWithObject(row["DoorExplainFormula"]);
                isRelateTask.SetValueWithObject(row["IsRelateProductionTask"]);
                isNotGenToChild.SetValueWithObject(row["IsNotGenToChild"]);
                seriesMaterialName.SetValueWithObject(row["SeriesMaterialName"]);
                PStatus useQtyFormulaType = new PStatus((byte?)0);
                produceRemarks.SetValueWithObject(row["ProduceRemarks"]);
                notMerge.SetValueWithObject(row["NotMerge"]);
                // UseQtyFormulaType is optional in the detail table. When the column is absent the
                // value stays 0.
                if (row.Table.Columns.Contains("UseQtyFormulaType"))
                {
                    useQtyFormulaType = new PStatus((object)ObjToInt(row["UseQtyFormulaType"]));
                }
                detailColorType.IsNullToZero();

                // When a group name is given, each row gets its own group suffixed with the detail
                // id. For example, group "G1" and detail id 105 give "G1_105". A null group name
                // is passed through unchanged.
                PNDesc rowGroupName = groupName;
                if (groupName.Value != null)
                {
                    rowGroupName.Value = groupName.Value.ToString() + "_" + detailId.Value;
                }

                // A row whose detail index is 0 takes defaultDetailIndex, but only when that
                // default is positive.
                if (detailIndex.Value == 0 && defaultDetailIndex.Value > 0)
                {
                    detailIndex.Value = defaultDetailIndex.Value;
                }

                string attrib1Value = "";
                string attrib2Value = "";
                string attrib3Value = "";
                string attrib4Value = "";
                string attrib5Value = "";
                string attrib6Value = "";
                string qtyValue = "";
                string cutValue = "";
                string attrib1Key = "IC1_" + detailId.Value;
                string attrib2Key = "IC2_" + detailId.Value;
                string attrib3Key = "IC3_" + detailId.Value;
                string attrib4Key = "IC4_" + detailId.Value;
                string attrib5Key = "IC5_" + detailId.Value;
                string attrib6Key = "IC6_" + detailId.Value;
                string qtyKey = "CQ_" + detailId.Value;
                string cutKey = "QG_" + detailId.Value;

                // Evaluated values are looked up under the same keys built in the first pass. A
                // key that was never added, such as an attribute skipped because cqq was true,
                // yields an empty string.
                if (paramCodes.ContainsKey(attrib1Key))
                {
                    attrib1Value = paramCodes[attrib1Key].ParmValue;
                }
                if (paramCodes.ContainsKey(attrib2Key))
                {
                    attrib2Value = paramCodes[attrib2Key].ParmValue;
                }
                if (paramCodes.ContainsKey(attrib3Key))
                {
                    attrib3Value = paramCodes[attrib3Key].ParmValue;
                }
                if (paramCodes.ContainsKey(attrib4Key))
                {
                    attrib4Value = paramCodes[attrib4Key].ParmValue;
                }
                if (paramCodes.ContainsKey(attrib5Key))
                {
                    attrib5Value = paramCodes[attrib5Key].ParmValue;
                }
                if (paramCodes.ContainsKey(attrib6Key))
                {
                    attrib6Value = paramCodes[attrib6Key].ParmValue;
                }
                if (paramCodes.ContainsKey(qtyKey))
                {
                    qtyValue = paramCodes[qtyKey].ParmValue;
                }
                if (paramCodes.ContainsKey(cutKey))
                {
                    cutValue = paramCodes[cutKey].ParmValue;
                }

                // The formula wrappers now carry evaluated results, so FillBOMDoorMaterialRow
                // receives values, not formulas. The quantity passed on is the CQ_ result, which
                // the first pass already multiplied by the factor.
                attrib1.Value = attrib1Value;
                attrib2.Value = attrib2Value;
                attrib3.Value = attrib3Value;
                attrib4.Value = attrib4Value;
                attrib5.Value = attrib5Value;
                attrib6.Value = attrib6Value;
                childQty.Value = qtyValue;
                // The evaluated cut replaces the cut formula only when cri gives a non-empty
                // string for it. Otherwise the type-0 formula, or the default for other types, is
                // kept.
                if ((string)cri(cutValue) != "")
                {
                    cutFormula.Value = cutValue;
                }

                // The purchase work procedure formula is optional in the detail table. It stays at
                // its default when the column is absent or holds DBNull.
                if (detailColumns.Contains("PurchaseWorkProcedureFormula") && row["PurchaseWorkProcedureFormula"] != DBNull.Value)
                {
                    purchaseProcedureFormula.SetValueWithObject(row["PurchaseWorkProcedureFormula"]);
                }

                // One output row is written for each detail row through the shared resultTable
                // reference. The remaining arguments come from the caller, such as windowNo,
                // ownerId, itemId, sourceId, classId, colorStatus and mergeFlag, or are fixed: a
                // "1" formula, defaults, and two zero floats at the end.
                FillBOMDoorMaterialRow(e, windowNo, new PID(formulaType.Value), ownerId, itemId, sourceId, default(PID),
                    attrib1, attrib2, attrib3, attrib4, attrib5, attrib6, childQty, direction,
                    default(PID), default(PID), default(PID), default(PID),
                    cutFormula, new PFormula("1"), detailIndex, default(PBigID), childItemId, structId,
                    default(PBool), classId, description, seriesMaterialName, colorStatus, default(PQty),
                    rowGroupName, childFormulaType, scrapPercent, isBackFlush, workProcedureId,
                    unitPrice, addPriceFormula, evaluatePrice, evaluateFormula, purchaseProcedureId,
                    explainFormula, isRelateTask, isNotGenToChild, purchaseProcedureFormula, materialClassType,
                    default(PNText), default(PNDesc), null, ref resultTable, useQtyFormulaType, default(PFloat),
                    produceRemarks, notMerge, mergeFlag, default(PDesc), default(PDesc),
                    new PFloat((decimal?)0m), new PFloat((decimal?)0m));
            }
		}
	#endregion
}
}
