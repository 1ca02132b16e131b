/*
 * Turns BOM header formula settings into SQL expression text, and rewrites user-written formulas
 * so that known parameter codes carry an @ prefix. BuildBomFormulaSql chooses its output by the
 * header's FormulaType: either the stored SQL text, or a CASE expression built from formula rows
 * whose branch values are all cast to one type. The two marking methods use the same steps. Quoted
 * literals are first swapped for numbered placeholders. Identifier-like tokens are then found with
 * a regex, uppercased, and prefixed with @ when known, and finally the literals are put back.
 * ExtractFormulaParamCodes checks tokens against a dictionary and also returns the codes it found,
 * while GetFormulaRelateParmInner checks against a list and returns only the rewritten formula.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALMM;
using ZENROVIO.IBLLMM;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMHeaderCal : BLLObjectBase, IBLLMMBOMHeaderCal
    {
        #region 获取BOM主档ValueCal的公式
        /// <summary>
        /// 得到BOM主档ValueCal的计算公式
        /// </summary>
        /// <param name="drHeader"></param>
        /// <param name="dtFormula">公式列表</param>
        private string BuildBomFormulaSql(DALExecuteArgs DALObject, DataRow drHeader, DataTable dtFormula)
        {
            // The header's FormulaType picks the output form and FormulaDBType picks the cast
            // target for each branch value; both are compared through their Value.
            CYSAREX.DWPUB.BLL.t_Status FormulaType = new CYSAREX.DWPUB.BLL.t_Status(drHeader["FormulaType"]);
            CYSAREX.DWPUB.BLL.t_Status FormulaDBType = new CYSAREX.DWPUB.BLL.t_Status(drHeader["FormulaDBType"]);

            string strFormula = string.Empty;

            // Types 0 and 3 already hold finished SQL in FormulaSQL, which is returned with
            // trailing spaces trimmed; the formula rows are not read.
            if (FormulaType.Value == 0 || FormulaType.Value == 3)
            {
                return drHeader["FormulaSQL"].ToString().TrimEnd();
            }

            // Type 1 builds a searched CASE in which each ConditionFormula is a full SQL
            // predicate. With FormulaDBType 3 and rows (Qty>5, 10) and (Qty<=5, 20), the result is
            // case, when Qty>5 then cast(10 as numeric(10,4)), when Qty<=5 then cast(20 as
            // numeric(10,4)), end, with each part on its own line.
            if (FormulaType.Value == 1)
            {
                strFormula = "";
                if (dtFormula.Rows.Count <= 0)    //如果没有传入公式行
                    return strFormula;

                strFormula = "case ";
                foreach (DataRow drFormula in dtFormula.Rows)
                {
                    string Condition = drFormula["ConditionFormula"].ToString().TrimEnd();
                    string Value = drFormula["ValueFormula"].ToString().TrimEnd();

                    // Every branch is cast to the same type so the CASE has a single result type;
                    // a FormulaDBType of 3 gives numeric(10,4) and any other value gives
                    // varchar(255).
                    if (FormulaDBType.Value == 3)
                        Value = "cast(" + Value + " as numeric(10,4))";
                    else
                        Value = "cast(" + Value + " as varchar(255))"; //避免数据类型优先级造成结果为NULL

                    // A row with a blank condition is dropped, and its value is never emitted.
                    if (Condition == "")
                        continue;

                    strFormula += "\n";
                    strFormula += " when " + Condition + " then " + Value;
                }
                // Only the opening "case " remains when every row had a blank condition, so an
                // empty string is returned instead of an incomplete CASE.
                if (strFormula == "case ")
                    return "";
                strFormula += "\n";
                strFormula += "end";

                return strFormula;
            }

            // Type 2 compares the header's BOMParmCode, uppercased, against each condition treated
            // as a string literal.
            if (FormulaType.Value == 2)
            {
                string BOMParmCode = drHeader["BOMParmCode"].ToString().ToUpper();
                strFormula = "";
                if (dtFormula.Rows.Count <= 0)    //如果没有传入公式行
                    return strFormula;

                strFormula = "case ";
                foreach (DataRow drFormula in dtFormula.Rows)
                {
                    string Condition = drFormula["ConditionFormula"].ToString().TrimEnd();
                    string Value = drFormula["ValueFormula"].ToString().TrimEnd();

                    if (FormulaDBType.Value == 3)
                        Value = "cast(" + Value + " as numeric(10,4))";
                    else
                        Value = "cast(" + Value + " as varchar(255))"; //避免数据类型优先级造成结果为NULL

                    if (Condition == "")
                        continue;

                    strFormula += "\n";
                    // Quotes inside the condition are doubled so it stays one SQL string. For
                    // example, BOMParmCode color with condition Red's yields when COLOR='Red''s'
                    // then a cast value.
                    strFormula += " when " + BOMParmCode + "='" + Condition.Replace("'", "''") + "' then " + Value;
                }
                if (strFormula == "case ")
                    return "";
                strFormula += "\n";
                strFormula += "end";

                return strFormula;
            }

            // Any other FormulaType yields an empty expression.
            return "";
        }
        #endregion

        #region 获取计算公式中的定义变量
        /// <summary>
        /// 获得公式中的变量
        /// </summary>
        /// <param name="ParmFormula">公式中的所有条件和结果都列上去了</param>
        /// <param name="BOMParmeeOldName2CodeList">已定义的变量</param>
        /// <param name="strNewFormula">返回的公式，变量用"@变量"表示，如果调用处要替换回来，要判断第一个字符是@然后移去它</param>
        /// <returns>公式中含有的变量列表</returns>
        private List<string> ExtractFormulaParamCodes(ParamCodeInfo ParmFormula, Dictionary<string, ParamCodeInfo> BOMParmeeOldName2CodeList, out string strNewFormula)
        {
            strNewFormula = ParmFormula.ParmFormula;
            string strTempFormula = ParmFormula.ParmFormula;
            Dictionary<int, string> listStringInFormula = new Dictionary<int, string>();    //将公式中的字符串替换为避免和变量冲突的字符串

            // Quoted literals are cut out first and replaced by numbered placeholders, so words
            // inside them are not taken as parameter codes. For example, A+'x y' becomes
            // A+公式所含字符串00001, and entry 1 keeps x y.
            string strFormula = strTempFormula;
            strTempFormula = "";
            int iIndex = strFormula.IndexOf("'");
            int iSerial = 0;
            while (iIndex >= 0)
            {
                strTempFormula += strFormula.Substring(0, iIndex);
                strFormula = strFormula.Substring(iIndex + 1);  //移去了它
                iIndex = strFormula.IndexOf("'");

                // An opening quote with no closing quote aborts the method with an error naming
                // the parameter whose formula is malformed.
                if (iIndex < 0)
                    throw new Exception(string.Format("变量{0}的公式所包含的字符串书写不正确：单引号不匹配。", ParmFormula.ParmCode));

                string singleStr = strFormula.Substring(0, iIndex);

                iSerial++;
                listStringInFormula.Add(iSerial, singleStr);

                // The serial is zero-padded to five digits so no placeholder is contained in
                // another during restoring; for example, 00001 does not occur inside 00010.
                strTempFormula += "公式所含字符串" + iSerial.ToString().PadLeft(5, '0');

                strFormula = strFormula.Substring(iIndex + 1);
                iIndex = strFormula.IndexOf("'");
            }

            strTempFormula += strFormula;

            strNewFormula = "";
            List<string> listUsedProjectCode = new List<string>();    //公式中含有的参变量

            //识别所有的变量，以字母或下划线开头，并且由字母，数字，下划线组成
            System.Text.RegularExpressions.Regex regVariable = new System.Text.RegularExpressions.Regex(@"[A-Za-z_\u4E00-\uFA29]+[0-9A-Za-z_\u4E00-\uFA29]*", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // A token starts with an ASCII letter, underscore or CJK character and may go on with
            // digits, so numbers such as 2 and operators are never matched and pass through as gap
            // text.
            System.Text.RegularExpressions.Match mVariable = regVariable.Match(strTempFormula);
            if (!mVariable.Success)   //没有任何其他变量
            {
                strNewFormula = strTempFormula;
            }
            else
            {
                // iMatchType ensures the text before the first token is copied exactly once.
                int iMatchType = 0;   //0.第一个非变量匹配，1.非第一个变量匹配
                while (mVariable.Success)
                {
                    string strMatchParmCode = mVariable.Value;
                    int iMatchIndex = mVariable.Index;
                    if (iMatchType == 0 && iMatchIndex != 0)
                    {
                        strNewFormula = strTempFormula.Substring(0, iMatchIndex);  //取要匹配项的前面部分，添加到strNewFormula中
                    }
                    iMatchType = 1;

                    // Codes are looked up in uppercase, so dictionary keys must be uppercase to
                    // match; each matched code is added to the result list once.
                    if (BOMParmeeOldName2CodeList.ContainsKey(strMatchParmCode.ToUpper()))
                    {
                        if (!listUsedProjectCode.Contains(strMatchParmCode.ToUpper()))
                            listUsedProjectCode.Add(strMatchParmCode.ToUpper().TrimEnd());

                        //引用了变量，变量用@表示
                        //先把前面部分加上（公式中可能含有字符串）
                        if (iMatchIndex > 0 && strNewFormula == "")
                        {
                            strNewFormula += strTempFormula.Substring(0, iMatchIndex);
                        }

                        // A known code becomes @CODE. An unknown token, including a literal
                        // placeholder, is written uppercased, which leaves the CJK-and-digit
                        // placeholder unchanged.
                        strNewFormula += "@" + strMatchParmCode.ToUpper();
                    }
                    else    //不是变量
                    {
                        strNewFormula += strMatchParmCode.ToUpper();
                    }

                    //换成下一个匹配项并下移查找点
                    mVariable = mVariable.NextMatch();

                    // The text between this token and the next, or the tail after the last token,
                    // is copied unchanged, so spaces, operators and numbers keep their places.
                    if (!mVariable.Success)  //没有了，把剩下的
                    {
                        strNewFormula += strTempFormula.Substring(iMatchIndex + strMatchParmCode.Length);
                    }
                    else
                    {
                        strNewFormula +=
                            strTempFormula.Substring(iMatchIndex + strMatchParmCode.Length,
                            mVariable.Index - iMatchIndex - strMatchParmCode.Length);
                    }
                }
            }

            #region 在公式中加入对应的已经去掉的''中的测试字符串
            // Literals go back verbatim inside quotes, so their case survives the uppercasing. For
            // example, with LEN known, len*2+'abc' ends as @LEN*2+'abc' and the returned list is
            // [LEN].
            foreach (KeyValuePair<int, string> KeyValue in listStringInFormula)
            {
                string strReplaceKey = "公式所含字符串" + KeyValue.Key.ToString().PadLeft(5, '0');
                strNewFormula = strNewFormula.Replace(strReplaceKey, "'" + KeyValue.Value + "'");
            }
            #endregion

            return listUsedProjectCode;
        }

        /// <summary>
        /// 将公式中已确定的变量标记为"@变量"
        /// </summary>
        /// <param name="ParmFormula">公式</param>
        /// <param name="listFixationParmCode">外部传入已经确定的所有变量</param>
        /// <returns>标记后的公式</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public String GetFormulaRelateParmInner(String ParmFormula, List<String> listFixationParmCode)
        {
            // This uses the same marking as ExtractFormulaParamCodes, but known codes come from
            // listFixationParmCode, whose entries must be uppercase to match, and only the
            // rewritten formula is returned. For example, with [W], w/2 becomes @W/2.
            string strNewFormula;
            string strTempFormula = ParmFormula;
            Dictionary<int, string> listStringInFormula = new Dictionary<int, string>();    //将公式中的字符串替换为避免和变量冲突的字符串

            string strFormula = strTempFormula;
            strTempFormula = "";
            int iIndex = strFormula.IndexOf("'");
            int iSerial = 0;
            while (iIndex >= 0)
            {
                strTempFormula += strFormula.Substring(0, iIndex);
                strFormula = strFormula.Substring(iIndex + 1);  //移去了它
                iIndex = strFormula.IndexOf("'");

                if (iIndex < 0)
                    throw new Exception(string.Format("公式\"{0}\"所包含的字符串书写不正确：单引号不匹配。", ParmFormula));

                string singleStr = strFormula.Substring(0, iIndex);

                iSerial++;
                listStringInFormula.Add(iSerial, singleStr);

                strTempFormula += "公式所含字符串" + iSerial.ToString().PadLeft(5, '0');

                strFormula = strFormula.Substring(iIndex + 1);
                iIndex = strFormula.IndexOf("'");
            }

            strTempFormula += strFormula;

            strNewFormula = "";

            //识别所有的变量，以字母或下划线开头，并且由字母，数字，下划线组成
            System.Text.RegularExpressions.Regex regVariable = new System.Text.RegularExpressions.Regex(@"[A-Za-z_\u4E00-\uFA29]+[0-9A-Za-z_\u4E00-\uFA29]*", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            System.Text.RegularExpressions.Match mVariable = regVariable.Match(strTempFormula);
            if (!mVariable.Success)   //没有任何其他变量
            {
                strNewFormula = strTempFormula;
            }
            else
            {
                int iMatchType = 0;   //0.第一个非变量匹配，1.非第一个变量匹配
                while (mVariable.Success)
                {
                    string strMatchParmCode = mVariable.Value;
                    int iMatchIndex = mVariable.Index;
                    if (iMatchType == 0 && iMatchIndex != 0)
                    {
                        strNewFormula = strTempFormula.Substring(0, iMatchIndex);
                    }
                    iMatchType = 1;

                    // No list of used codes is gathered here, and a code that appears twice is
                    // marked at both places.
                    if (listFixationParmCode.Contains(strMatchParmCode.ToUpper()))
                    {
                        //引用了变量，变量用@表示
                        if (iMatchIndex > 0 && strNewFormula == "")
                        {
                            strNewFormula += strTempFormula.Substring(0, iMatchIndex);
                        }

                        strNewFormula += "@" + strMatchParmCode.ToUpper();
                    }
                    else    //不是变量
                    {
                        strNewFormula += strMatchParmCode.ToUpper();
                    }

                    mVariable = mVariable.NextMatch();

                    if (!mVariable.Success)  //没有了，把剩下的
                    {
                        strNewFormula += strTempFormula.Substring(iMatchIndex + strMatchParmCode.Length);
                    }
                    else
                    {
                        strNewFormula +=
                            strTempFormula.Substring(iMatchIndex + strMatchParmCode.Length,
                            mVariable.Index - iMatchIndex - strMatchParmCode.Length);
                    }
                }
            }

            // Placeholders are restored only after marking, so quoted text is never prefixed with
            // @ or uppercased.
            foreach (KeyValuePair<int, string> KeyValue in listStringInFormula)
            {
                string strReplaceKey = "公式所含字符串" + KeyValue.Key.ToString().PadLeft(5, '0');
                strNewFormula = strNewFormula.Replace(strReplaceKey, "'" + KeyValue.Value + "'");
            }

            return strNewFormula;
        }
        #endregion
    }
}
