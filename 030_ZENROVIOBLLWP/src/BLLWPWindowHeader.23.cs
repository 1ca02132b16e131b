/*
 * Builds the formula parameters for one series and, when that series has quantity formulas turned
 * on, evaluates them into a one-row table of counts. Parameters are gathered in a fixed order:
 * basic BOM rows first, then the entries of m_dicBaseParam, then the series codes B04 to B30 and
 * the B18 flag. Each one goes through BuildParameters, which extends the shared outParamCollection
 * and fills dicOutParam. The series codes are also summed into the caller-owned dic_bom, so its
 * totals span every call that passes the same dictionary. The seven quantity formulas are then
 * built with BuildParameters_TryCatch and evaluated together by ExecuteParametersFormula, and
 * their results are read back from dicOutParam.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ZENROVIO.Base;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DBWork;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        /// <summary>
        /// 构造参数
        /// </summary>
        /// <returns>参数名称与公式信息</returns>
        private DataTable getWindowHeaderFormulaInfo(DALExecuteArgs e, t_BigID o, t_BigID s, DataTable dt_isUseSeriesFormula, DataTable dt_isUseBasicFormula, ref Dictionary<string, Object> dic_bom, out Dictionary<string, Object> dic_sn)
        {
            // dic_sn is recreated on every call and only receives codes that were not yet in
            // dic_bom, so it holds just the values this call introduced first.
            dic_sn = new Dictionary<string, object>();

            // The columns are typed string, so the Int32 results stored in the row are kept as
            // their text form. A row is added only when the series formulas are enabled; otherwise
            // the caller gets this table with columns and no rows.
            DataTable tsn = new DataTable("SNFormula");
            tsn.Columns.Add("DoorFrameCount", typeof(string));
            tsn.Columns.Add("DoorFanCount", typeof(string));
            tsn.Columns.Add("DoorWaist", typeof(string));
            tsn.Columns.Add("DoorFitting", typeof(string));
            tsn.Columns.Add("DoorGlass", typeof(string));
            tsn.Columns.Add("DoorBoard", typeof(string));
            tsn.Columns.Add("DoorOther", typeof(string));

            // Every BuildParameters call takes these by ref and extends them, so each call builds
            // on the parameters added before it.
            TSDbParameterCollection outParamCollection = new TSDbParameterCollection();
            Dictionary<string, ParamCodeInfo> dicOutParam = new Dictionary<string, ParamCodeInfo>();
            string strSNFomulaTag = "";
            ParamCodeInfo p;
            string sCode;

            foreach (DataRow dr in dt_isUseBasicFormula.Rows)
            {
                // Basic codes are trimmed and upper-cased, whereas series codes below are only
                // trimmed, so series codes must match the case used in the switch exactly.
                sCode = dr["BOMParmCode"].ToString().Trim().ToUpper();
                int iDBType = Convert.ToInt32(dr["DoorParmDBType"]);
                string sValue = dr["BOMParmValue"].ToString().Trim();
                // These codes are skipped here, and most of them are built later from series
                // values or from the B18 flag. Entries for them from the basic rows therefore
                // never reach dicOutParam.
                switch (sCode)
                {
                    case "B01":
                    case "B02":
                    case "B03":
                    case "B04":
                    case "B05":
                    case "B06":
                    case "B07":
                    case "B08":
                    case "B09":
                    case "B10":
                    case "B11":
                    case "B12":
                    case "B13":
                    case "B18":
                    case "B19":
                    case "B20":
                    case "B21":
                    case "B24":
                    case "B25":
                    case "B26":
                    case "B27":
                    case "B28":
                    case "B29":
                    case "B30":
                        continue;
                }
                // The first basic row for a code wins, and later duplicates are ignored. Codes
                // that also exist in m_dicBaseParam are left for the next loop, so the base
                // definition takes precedence.
                if (dicOutParam.ContainsKey(sCode) || m_dicBaseParam.ContainsKey(sCode))
                {
                    continue;
                }
                p = new ParamCodeInfo(sCode, (enDoorParmDBType)iDBType, sCode, sValue, sValue, false);
                BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
                // The guard keeps Dictionary.Add from throwing if the code is already present once
                // BuildParameters returns.
                if (!dicOutParam.ContainsKey(sCode))
                {
                    dicOutParam.Add(sCode, p);
                }
            }

            // A base code that is already in dicOutParam only has its entry replaced and is not
            // passed to BuildParameters again. Any other base code is built and then added.
            foreach (KeyValuePair<string, ParamCodeInfo> kvp in m_dicBaseParam)
            {
                string k = kvp.Key;
                if (dicOutParam.ContainsKey(k))
                {
                    dicOutParam[k] = kvp.Value;
                }
                else
                {
                    BuildParameters(e, kvp.Value, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
                    if (!dicOutParam.ContainsKey(k))
                    {
                        dicOutParam.Add(k, kvp.Value);
                    }
                }
            }

            // Each counter starts at 0, so a code that is missing from the series table is still
            // passed to the formulas, with the value 0.
            int iB05 = 0, iB04 = 0, iB11 = 0, iB12 = 0, iB13 = 0, iB18 = 0;
            decimal tB07 = 0, tB06 = 0;
            int iB19 = 0, iB20 = 0, iB21 = 0, iB24 = 0, iB25 = 0, iB26 = 0, iB27 = 0, iB28 = 0, iB29 = 0, iB30 = 0;
            string sB30 = "";

            // Convert.ToInt32 and Convert.ToDecimal throw on DBNull or non-numeric CodeValue, and
            // that failure ends the whole call.
            foreach (DataRow dr in dt_isUseSeriesFormula.Rows)
            {
                sCode = dr["Code"].ToString().Trim();
                object oValue = null;
                switch (sCode)
                {
                    case "B24":
                        iB24 = Convert.ToInt32(dr["CodeValue"]);
                        oValue = iB24;
                        break;
                    case "B25":
                        iB25 = Convert.ToInt32(dr["CodeValue"]);
                        oValue = iB25;
                        break;
                    case "B26":
                        iB26 = Convert.ToInt32(dr["CodeValue"]);
                        oValue = iB26;
                        break;
                    case "B27":
                        iB27 = Convert.ToInt32(dr["CodeValue"]);
                        oValue = iB27;
                        break;
                    case "B28":
                        iB28 = Convert.ToInt32(dr["CodeValue"]);
                        oValue = iB28;
                        break;
                    case "B29":
                        iB29 = Convert.ToInt32(dr["CodeValue"]);
                        oValue = iB29;
                        break;
                    case "B19":
                        iB19 = Convert.ToInt32(dr["CodeValue"]);
                        oValue = iB19;
                        break;
                    case "B20":
                        iB20 = Convert.ToInt32(dr["CodeValue"]);
                        oValue = iB20;
                        break;
                    case "B21":
                        iB21 = Convert.ToInt32(dr["CodeValue"]);
                        oValue = iB21;
                        break;
                    case "B13":
                        iB13 = Convert.ToInt32(dr["CodeValue"]);
                        oValue = iB13;
                        break;
                    case "B12":
                        iB12 = Convert.ToInt32(dr["CodeValue"]);
                        oValue = iB12;
                        break;
                    case "B11":
                        iB11 = Convert.ToInt32(dr["CodeValue"]);
                        oValue = iB11;
                        break;
                    case "B05":
                        iB05 = Convert.ToInt32(dr["CodeValue"]);
                        oValue = iB05;
                        break;
                    case "B04":
                        iB04 = Convert.ToInt32(dr["CodeValue"]);
                        oValue = iB04;
                        break;
                    case "B06":
                        tB06 = Convert.ToDecimal(dr["CodeValue"]);
                        oValue = tB06;
                        break;
                    case "B07":
                        tB07 = Convert.ToDecimal(dr["CodeValue"]);
                        oValue = tB07;
                        break;
                    // Only a positive B30 is recorded. For example, 3 becomes sB30 "C3" and oValue
                    // 3, while 0 or a negative value leaves sB30 empty and oValue null.
                    case "B30":
                        iB30 = Convert.ToInt32(dr["CodeValue"]);
                        if (iB30 > 0)
                        {
                            sB30 = "C" + iB30.ToString();
                            oValue = iB30;
                        }
                        break;
                }

                // Unrecognised codes and a non-positive B30 are not recorded in dic_bom or dic_sn.
                if (oValue == null)
                {
                    continue;
                }
                // The first occurrence of a code is added to both dictionaries. Later occurrences,
                // from this table or from earlier calls, are summed into dic_bom only. For
                // example, if dic_bom holds B04 = 2 and this row has 3, dic_bom ends with B04 = 5
                // while dic_sn keeps its earlier value.
                if (!dic_bom.ContainsKey(sCode))
                {
                    dic_sn.Add(sCode, oValue);
                    dic_bom.Add(sCode, oValue);
                }
                else if (oValue is decimal)
                {
                    // The stored value is widened with Convert, so a total first stored as int or
                    // decimal keeps accumulating in the type of this row's value.
                    dic_bom[sCode] = Convert.ToDecimal(dic_bom[sCode]) + (decimal)oValue;
                }
                else
                {
                    dic_bom[sCode] = Convert.ToInt32(dic_bom[sCode]) + (int)oValue;
                }
            }

            // When o is 4, the counters are replaced by the totals accumulated in dic_bom, so the
            // formulas see the sum over every call that shared dic_bom instead of this series
            // alone. B30 is not reloaded and keeps this series' own value.
            if (o.Value == 4)
            {
                iB04 = dic_bom.ContainsKey("B04") ? Convert.ToInt32(dic_bom["B04"]) : 0;
                iB05 = dic_bom.ContainsKey("B05") ? Convert.ToInt32(dic_bom["B05"]) : 0;
                tB06 = dic_bom.ContainsKey("B06") ? Convert.ToDecimal(dic_bom["B06"]) : 0;
                tB07 = dic_bom.ContainsKey("B07") ? Convert.ToDecimal(dic_bom["B07"]) : 0;
                iB11 = dic_bom.ContainsKey("B11") ? Convert.ToInt32(dic_bom["B11"]) : 0;
                iB12 = dic_bom.ContainsKey("B12") ? Convert.ToInt32(dic_bom["B12"]) : 0;
                iB13 = dic_bom.ContainsKey("B13") ? Convert.ToInt32(dic_bom["B13"]) : 0;
                iB19 = dic_bom.ContainsKey("B19") ? Convert.ToInt32(dic_bom["B19"]) : 0;
                iB20 = dic_bom.ContainsKey("B20") ? Convert.ToInt32(dic_bom["B20"]) : 0;
                iB21 = dic_bom.ContainsKey("B21") ? Convert.ToInt32(dic_bom["B21"]) : 0;
                iB24 = dic_bom.ContainsKey("B24") ? Convert.ToInt32(dic_bom["B24"]) : 0;
                iB25 = dic_bom.ContainsKey("B25") ? Convert.ToInt32(dic_bom["B25"]) : 0;
                iB26 = dic_bom.ContainsKey("B26") ? Convert.ToInt32(dic_bom["B26"]) : 0;
                iB27 = dic_bom.ContainsKey("B27") ? Convert.ToInt32(dic_bom["B27"]) : 0;
                iB28 = dic_bom.ContainsKey("B28") ? Convert.ToInt32(dic_bom["B28"]) : 0;
                iB29 = dic_bom.ContainsKey("B29") ? Convert.ToInt32(dic_bom["B29"]) : 0;
            }

            // Each counter is built as its own parameter. The indexer assignment, unlike Add,
            // overwrites any entry left by the basic or base loops, so these values take
            // precedence.
            p = new ParamCodeInfo("B05", enDoorParmDBType.Long, "B05", iB05.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B05"] = p;

            p = new ParamCodeInfo("B04", enDoorParmDBType.Long, "B04", iB04.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B04"] = p;

            p = new ParamCodeInfo("B11", enDoorParmDBType.Long, "B11", iB11.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B11"] = p;

            p = new ParamCodeInfo("B12", enDoorParmDBType.Long, "B12", iB12.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B12"] = p;

            p = new ParamCodeInfo("B13", enDoorParmDBType.Long, "B13", iB13.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B13"] = p;

            // decimal.ToString() formats with the current culture, so the decimal separator in
            // this value string follows that setting.
            p = new ParamCodeInfo("B07", enDoorParmDBType.Decimal, "B07", tB07.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B07"] = p;

            p = new ParamCodeInfo("B06", enDoorParmDBType.Decimal, "B06", tB06.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B06"] = p;

            // B18 never comes from the series table. It is 1 when m_bB18Flag is set and 0
            // otherwise, and it is not reloaded from dic_bom.
            iB18 = m_bB18Flag ? 1 : 0;
            p = new ParamCodeInfo("B18", enDoorParmDBType.Long, "B18", iB18.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B18"] = p;

            // B19 to B29 are held as int counters but are declared to BuildParameters as Decimal.
            p = new ParamCodeInfo("B19", enDoorParmDBType.Decimal, "B19", iB19.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B19"] = p;

            p = new ParamCodeInfo("B20", enDoorParmDBType.Decimal, "B20", iB20.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B20"] = p;

            p = new ParamCodeInfo("B21", enDoorParmDBType.Decimal, "B21", iB21.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B21"] = p;

            p = new ParamCodeInfo("B24", enDoorParmDBType.Decimal, "B24", iB24.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B24"] = p;

            p = new ParamCodeInfo("B25", enDoorParmDBType.Decimal, "B25", iB25.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B25"] = p;

            p = new ParamCodeInfo("B28", enDoorParmDBType.Decimal, "B28", iB28.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B28"] = p;

            p = new ParamCodeInfo("B26", enDoorParmDBType.Decimal, "B26", iB26.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B26"] = p;

            p = new ParamCodeInfo("B27", enDoorParmDBType.Decimal, "B27", iB27.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B27"] = p;

            p = new ParamCodeInfo("B29", enDoorParmDBType.Decimal, "B29", iB29.ToString(), "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B29"] = p;

            // B30 is passed as text, for example "C3", or as an empty string when no positive B30
            // was found.
            p = new ParamCodeInfo("B30", enDoorParmDBType.String, "B30", sB30, "", false);
            BuildParameters(e, p, dicOutParam, ref outParamCollection, ref strSNFomulaTag);
            dicOutParam["B30"] = p;

            // The formulas below collect their own tag in strSNCalcTag, so the tag text gathered
            // by the parameter calls above is not carried into the formula step.
            strSNFomulaTag = "";

            // Only the first row returned for s is read. The table is disposed on leaving the
            // block, after the values have been copied into tsn.
            using (DataTable dtSN = m_dal.GetSNFormula(e, s))
            {
                if (dtSN.Rows.Count > 0)
                {
                    DataRow drSN = dtSN.Rows[0];
                    // A DBNull flag is treated as 0, which Convert.ToBoolean turns into false, so
                    // no formulas run.
                    object oUseSeries = drSN["IsUseSeriesSNFormula"] == DBNull.Value ? (object)0 : drSN["IsUseSeriesSNFormula"];
                    if (Convert.ToBoolean(oUseSeries))
                    {
                        string strSNCalcTag = "";
                        string sFormula;
                        string sName;
                        string sLabel;

                        // Each formula is stored as a Long parameter whose value starts empty,
                        // with the last flag set to true, unlike the plain value parameters above.
                        // The label text is passed along with it to BuildParameters_TryCatch.
                        sFormula = drSN["DoorFrameCountFormula"].ToString().Trim();
                        sName = "DoorFrameCount";
                        p = new ParamCodeInfo(sName, enDoorParmDBType.Long, sName, "", sFormula, true);
                        sLabel = "【框】";
                        BuildParameters_TryCatch(e, p, dicOutParam, sLabel, ref outParamCollection, ref strSNCalcTag);
                        // The guard avoids a duplicate-key exception when the name is already in
                        // dicOutParam.
                        if (!dicOutParam.ContainsKey(sName))
                        {
                            dicOutParam.Add(sName, p);
                        }

                        sFormula = drSN["DoorFanCountFormula"].ToString().Trim();
                        sName = "DoorFanCount";
                        p = new ParamCodeInfo(sName, enDoorParmDBType.Long, sName, "", sFormula, true);
                        sLabel = "【扇】";
                        BuildParameters_TryCatch(e, p, dicOutParam, sLabel, ref outParamCollection, ref strSNCalcTag);
                        if (!dicOutParam.ContainsKey(sName))
                        {
                            dicOutParam.Add(sName, p);
                        }

                        sFormula = drSN["DoorWaistFormula"].ToString().Trim();
                        sName = "DoorWaist";
                        p = new ParamCodeInfo(sName, enDoorParmDBType.Long, sName, "", sFormula, true);
                        sLabel = "【腰头】";
                        BuildParameters_TryCatch(e, p, dicOutParam, sLabel, ref outParamCollection, ref strSNCalcTag);
                        if (!dicOutParam.ContainsKey(sName))
                        {
                            dicOutParam.Add(sName, p);
                        }

                        sFormula = drSN["DoorFittingFormula"].ToString().Trim();
                        sName = "DoorFitting";
                        p = new ParamCodeInfo(sName, enDoorParmDBType.Long, sName, "", sFormula, true);
                        sLabel = "【腰头】";
                        BuildParameters_TryCatch(e, p, dicOutParam, sLabel, ref outParamCollection, ref strSNCalcTag);
                        if (!dicOutParam.ContainsKey(sName))
                        {
                            dicOutParam.Add(sName, p);
                        }

                        sFormula = drSN["DoorGlassFormula"].ToString().Trim();
                        sName = "DoorGlass";
                        p = new ParamCodeInfo(sName, enDoorParmDBType.Long, sName, "", sFormula, true);
                        sLabel = "【玻璃】";
                        BuildParameters_TryCatch(e, p, dicOutParam, sLabel, ref outParamCollection, ref strSNCalcTag);
                        if (!dicOutParam.ContainsKey(sName))
                        {
                            dicOutParam.Add(sName, p);
                        }

                        sFormula = drSN["DoorBoardFormula"].ToString().Trim();
                        sName = "DoorBoard";
                        p = new ParamCodeInfo(sName, enDoorParmDBType.Long, sName, "", sFormula, true);
                        sLabel = "【板材】";
                        BuildParameters_TryCatch(e, p, dicOutParam, sLabel, ref outParamCollection, ref strSNCalcTag);
                        if (!dicOutParam.ContainsKey(sName))
                        {
                            dicOutParam.Add(sName, p);
                        }

                        sFormula = drSN["DoorOtherFormula"].ToString().Trim();
                        sName = "DoorOther";
                        p = new ParamCodeInfo(sName, enDoorParmDBType.Long, sName, "", sFormula, true);
                        sLabel = "【其他】";
                        BuildParameters_TryCatch(e, p, dicOutParam, sLabel, ref outParamCollection, ref strSNCalcTag);
                        if (!dicOutParam.ContainsKey(sName))
                        {
                            dicOutParam.Add(sName, p);
                        }

                        // All seven formulas are evaluated in a single pass over the accumulated
                        // outParamCollection, and results come back through dicOutParam by ref.
                        // When no formula added anything to strSNCalcTag, nothing is evaluated,
                        // and the values read below are whatever the entries already hold.
                        if (strSNCalcTag != "")
                        {
                            ExecuteParametersFormula(e, outParamCollection, strSNCalcTag, "计算下层玻璃", ref dicOutParam);
                        }

                        DataRow tsni = tsn.NewRow();
                        // A missing name gives 0. Otherwise ParmValue goes through
                        // Convert.ToInt32, which throws on non-numeric text, so a formula result
                        // that is not an integer stops the call here.
                        tsni["DoorFrameCount"] = !dicOutParam.ContainsKey("DoorFrameCount") ? 0 : Convert.ToInt32(dicOutParam["DoorFrameCount"].ParmValue);
                        tsni["DoorFanCount"] = !dicOutParam.ContainsKey("DoorFanCount") ? 0 : Convert.ToInt32(dicOutParam["DoorFanCount"].ParmValue);
                        tsni["DoorWaist"] = !dicOutParam.ContainsKey("DoorWaist") ? 0 : Convert.ToInt32(dicOutParam["DoorWaist"].ParmValue);
                        tsni["DoorFitting"] = !dicOutParam.ContainsKey("DoorFitting") ? 0 : Convert.ToInt32(dicOutParam["DoorFitting"].ParmValue);
                        tsni["DoorGlass"] = !dicOutParam.ContainsKey("DoorGlass") ? 0 : Convert.ToInt32(dicOutParam["DoorGlass"].ParmValue);
                        tsni["DoorBoard"] = !dicOutParam.ContainsKey("DoorBoard") ? 0 : Convert.ToInt32(dicOutParam["DoorBoard"].ParmValue);
                        tsni["DoorOther"] = !dicOutParam.ContainsKey("DoorOther") ? 0 : Convert.ToInt32(dicOutParam["DoorOther"].ParmValue);
                        // At most one row is ever added, because only the first SN formula row is
                        // read.
                        tsn.Rows.Add(tsni);
                    }
                }
            }

            // The table is returned with one row when series formulas ran, and with no rows when
            // there was no SN formula row or the flag was off.
            return tsn;
        }
    }
}
