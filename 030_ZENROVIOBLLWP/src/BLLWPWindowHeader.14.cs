/*
 * Builds the parameter tables used for a window header and rewrites parameter formulas.
 * GenGeneralParmValue fills ckm from door-structure defaults and overrides them with default
 * factory-series values. It then fills ckn with config parameters whose values come from the
 * factory series info row, followed by bill settings from cjt. ckp collects every upper-cased code
 * it registers. FormulaHandle separately protects quoted strings in a formula, replaces codes
 * found in a given list with generated aliases, and records the code-to-alias map on the element.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLMM;
using System.Text.RegularExpressions;
using ZENROVIO.IBLLWP;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.DALFactorySM;
using CYSAREX.DWPUB.BLL;

using CYSAREX.DWPUB.SYSBase;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// BLLWP窗口表头 运行窗口的业务类
    /// </summary>
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        /// <summary>
        /// 生成一般变量的配置值
        /// </summary>
        /// <param name="args">参数</param>
        /// <param name="DoorStructSeriesID">账房系列序号</param>
        /// <param name="FactorySeriesID">工厂系列序号</param>
        public void GenGeneralParmValue(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_BigID FactorySeriesID)
        {
            using (DataTable dtDoorStructParm = (DataTable)cis.GetDefsetting(args, DoorStructSeriesID))
            {
                foreach (DataRow dr in dtDoorStructParm.Rows)//账房变量
                {
                    // The code kept in ckp is upper-cased, while the ckm key keeps its original
                    // case. The factory lookup below therefore only matches a door variable by
                    // exact trimmed text.
                    string billCode = dr["StructParmCode"].ToString().Trim().ToUpper();
                    // Each door variable is first registered as a String type, with its
                    // upper-cased code in the code and formula positions.
                    ckm.Add(dr["StructParmCode"].ToString().Trim(), new ParamCodeInfo(
                            billCode,
                            (enDoorParmDBType)enDoorParmDBType.String,
                            billCode,
                            "",
                            "0",
                            false)
                            );
                    // ckp keeps each upper-cased code once; a repeated code is skipped here.
                    if (this.ckp.Contains(billCode))
                        continue;
                    this.ckp.Add(billCode);
                }

                DataTable dtFactoryParm = (DataTable)cis.GetSeriesDefsetting(args, FactorySeriesID);
                // cji is given a view over the whole factory table, including the non-default rows
                // that the loop below skips.
                cji = new DataView(dtFactoryParm);
                foreach (DataRow dr in dtFactoryParm.Rows)//获取工厂变量
                {
                    bool isdefault = Convert.ToBoolean(dr["IsDefault"]);
                    string classCode = dr["StructParmCode"].ToString().Trim();
                    string factoryFormula = dr["SeriesParmValue"].ToString().Trim();
                    if (!isdefault)
                        continue;
                    // Only default factory rows whose code matches an existing door variable take
                    // effect. For example, a default row "W" with value "1200" sets both the
                    // formula and the value of ckm["W"] to "1200".
                    if (!ckm.ContainsKey(classCode))
                        continue;
                    ckm[classCode].ParmFormula = factoryFormula;
                    ckm[classCode].ParmValue = factoryFormula;
                }
            }

            #region 窗口表头对应的设备档案配置表的配置
            // Config parameters take their default value from a column of the factory series info,
            // named by ConfigParmColumnName.
            DataTable dtConfigParm = (DataTable)cis.GetConfigParmSetting(args, DoorStructSeriesID);
            DataTable dtFactoryInform = (DataTable)cja.GetFactorySeriesInfo(args, FactorySeriesID);
            foreach (DataRow dr in dtConfigParm.Rows)
            {
                string carrierCode = dr["ConfigParmCode"].ToString().Trim().ToUpper();
                string configCode = dr["ConfigParmName"].ToString().Trim();
                string columnName = dr["ConfigParmColumnName"].ToString().Trim();

                // The stored integer is cast straight to enDoorParmDBType below.
                int dbType = Convert.ToInt32(dr["DoorParmDBType"]);

                ParamCodeInfo defaultInfo=null;

                #region defaultInfo
                // Only the first factory info row is read. If there are no rows or the named
                // column is missing, the value falls back to empty strings.
                if (dtFactoryInform.Rows.Count > 0 && dtFactoryInform.Columns.Contains(columnName))
                {
                    DataRow drFactoryInform = dtFactoryInform.Rows[0];

                    defaultInfo = new ParamCodeInfo(carrierCode, (enDoorParmDBType)dbType,
                   carrierCode,
                   drFactoryInform[columnName].ToString(),
                   drFactoryInform[columnName].ToString(), false);

                }
                else
                {
                    defaultInfo = new ParamCodeInfo(carrierCode, (enDoorParmDBType)dbType,
                   carrierCode,
                   "",
                   "", false);
                }
                #endregion

                // A later config row with the same upper-cased code replaces the earlier entry.
                if (ckn.ContainsKey(carrierCode))
                    ckn[carrierCode] = defaultInfo;
                else
                    ckn.Add(carrierCode, defaultInfo);

                if (!this.ckp.Contains(carrierCode))
                    this.ckp.Add(carrierCode);
            }
            #endregion

            // Bill settings are read from a table copied from cjt's current view. They are applied
            // last, so their values win over the config defaults.
            foreach (DataRow dr in cjt.ToTable().Rows)//单据变量
            {
                string codeParm = dr["BillSettingCode"].ToString().Trim();
                string value = dr["BillSettingValue"].ToString().Trim();
                int ceType = Convert.ToInt32(dr["DoorParmDBType"]);
                // Boolean settings are normalised to "1" or "0". Only the exact texts "True" and
                // "1" give "1", so "true" or "yes" become "0".
                if (ceType == (Int32)enDoorParmDBType.Boolean)
                {
                    if (value.Equals("True") || value.Equals("1"))
                        value = "1";
                    else
                        value = "0";
                }
                // A setting code that is not yet in ckn is added with the value read here.
                if (!ckn.ContainsKey(codeParm))
                {
                    ckn.Add(codeParm, new ParamCodeInfo(codeParm, (enDoorParmDBType)ceType, codeParm, value, "", false));
                    continue;
                }
                // An existing entry, for example one from the config loop, keeps its own type but
                // takes the bill value.
                ckn[codeParm].ParmValue = value;
            }
        }

        /// <summary>
        /// Works in three passes: quoted strings are swapped for numbered placeholders, identifiers
        /// are upper-cased or aliased, then the placeholders are restored. eloemnt gets the new
        /// formula and the alias map.
        /// </summary>
        private void FormulaHandle(ref ParamCodeInfo eloemnt, List<string> lstParmCodeHandled)
        {
            // Aliases are codeBack plus a counter starting at 100. The first distinct handled code
            // becomes "ABCDERFDFGDFGS100", the next "ABCDERFDFGDFGS101".
            int iStart = 100;
            string codeBack = "ABCDERFDFGDFGS";

            Dictionary<string, string> dictParmCodeRelateCode = new Dictionary<string, string>();

            string loseformula = eloemnt.ParmFormula;
            string preResult = eloemnt.ParmFormula;

            //标记公式中含有的字符串（公式中的字符串以“'”开始，和结束）
            Dictionary<int, string> dictFormulaStr = new Dictionary<int, string>();
            string preResultOld = preResult;
            string preResultOld2 = preResult;

            preResult = "";
            // For example, A+'x y' becomes A+公式所含字符串00001, with entry 1 = "x y". An opening quote
            // without a closing one throws.
            int iIndexTemp = preResultOld2.IndexOf("'");
            int iIndex = 0;
            while (iIndexTemp >= 0)
            {
                preResult = preResult + preResultOld2.Substring(0, iIndexTemp);
                preResultOld2 = preResultOld2.Substring(iIndexTemp + 1);
                iIndexTemp = preResultOld2.IndexOf("'");
                if (iIndexTemp < 0)
                    throw new Exception(string.Format("变量{0}的公式[{1}]所包含的字符串书写不正确：单引号不匹配。", eloemnt.ParmCode, preResultOld));
                string strTemp = preResultOld2.Substring(0, iIndexTemp);

                iIndex++;
                dictFormulaStr.Add(iIndex, strTemp);
                preResult = preResult + "公式所含字符串" +
                        iIndex.ToString().PadLeft(5, '0');
                preResultOld2 = preResultOld2.Substring(iIndexTemp + 1);
                iIndexTemp = preResultOld2.IndexOf("'");
            }
            preResult = preResult + preResultOld2;

            loseformula = "";
            // An identifier starts with a letter, an underscore or a CJK character. A placeholder
            // also matches as one identifier, and upper-casing leaves it unchanged, so the quoted
            // text escapes both aliasing and upper-casing.
            Regex rex = new Regex("[A-Za-z_\\u4E00-\\uFA29]+[0-9A-Za-z_\\u4E00-\\uFA29]*", RegexOptions.IgnoreCase);
            Match m = rex.Match(preResult);
            if (!m.Success)
            {
                loseformula = preResult;
            }
            int matchStart = 0;
            while (m.Success)
            {
                string matchValue = m.Value;
                string matchValueOldTemp = matchValue;
                int matchIndex = m.Index;
                // Any text before the first identifier, such as a leading "(" or number, is copied
                // once.
                if (matchStart == 0 && matchIndex != 0)
                {
                    loseformula = preResult.Substring(0, matchIndex);
                }
                matchStart = 1;
                // Codes are compared upper-case against lstParmCodeHandled. The same code always
                // maps to the same alias within one formula.
                if (lstParmCodeHandled.Contains(matchValue.ToUpper()))
                {
                    //变量的编码签名，运算时使用，以防加入公式所含字符串
                    if (!dictParmCodeRelateCode.ContainsKey(matchValue.ToUpper()))
                    {

                        string strCode = codeBack + iStart.ToString();
                        iStart++;
                        dictParmCodeRelateCode.Add(matchValue.ToUpper(), strCode);
                        matchValue = strCode;
                    }
                    else
                    {
                        matchValue = dictParmCodeRelateCode[matchValue.ToUpper()];
                    }
                    if (matchIndex > 0)
                    {
                        if (loseformula == "")
                        {
                            loseformula = loseformula + preResult.Substring(0, matchIndex);
                        }
                    }
                    loseformula = loseformula + matchValue.ToUpper();
                }
                else
                {
                    loseformula = loseformula + matchValue.ToUpper();
                }
                // The text between this identifier and the next one, or the tail after the last,
                // is copied unchanged. For example, with A handled, "A+b*2" gives
                // "ABCDERFDFGDFGS100+B*2".
                m = m.NextMatch();
                if (!m.Success)
                    loseformula = loseformula + preResult.Substring(matchIndex + matchValueOldTemp.Length);
                else
                    loseformula = loseformula + preResult.Substring(matchIndex + matchValueOldTemp.Length, m.Index - matchIndex - matchValueOldTemp.Length);
            }
            //将公式所含字符串加上
            foreach (KeyValuePair<int, string> kvp in dictFormulaStr)
            {
                // Each placeholder is swapped back for its original text, wrapped again in single
                // quotes.
                string strReplace = "公式所含字符串" + kvp.Key.ToString().PadLeft(5, '0');

                loseformula = loseformula.Replace(strReplace, "'" + kvp.Value + "'");
            }
            eloemnt.ParmFormula = loseformula;
            // DictRelateCode maps each upper-cased handled code to the alias used in the rewritten
            // formula.
            eloemnt.DictRelateCode = dictParmCodeRelateCode;
        }
    }
}
