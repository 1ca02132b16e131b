/*
 * Turns a formula into a SQL expression by prefixing known field names with "@", and returns the
 * distinct fields it uses. Quoted strings are first swapped for numbered placeholders, so their
 * contents are never taken as field names. Identifier tokens are then matched and checked against
 * the detail and master field lists. Finally the placeholders are restored in quotes. For example,
 * "A*2+'x'" with A listed becomes "@A*2+'x'" and returns [A].
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Formula
{
    /// <summary>
    /// 公共方法
    /// </summary>
    internal class FormulaParser
    {
        /// <summary>
        /// 公式解析函数：将【公式】拆解成【sql语句】，获取【公式中用到的字段】
        /// </summary>
        /// <param name="strFormulaVariablesName">变量名称</param>
        /// <param name="strFormula">输入：公式；输出：解析优化后的公式</param>
        /// <param name="strSqlFormula">输出：公式的sql表达式</param>
        /// <param name="lstDetailFieldsName">建模参数表中的字段的名称（数据表字段名称）</param>
        /// <param name="lstMasterFieldsName">建模参数表中的主字段的名称（数据表字段名称）</param>
        /// <returns>返回：公式中用到的字段</returns>
        public List<string> ParseFormula(string strFormulaVariablesName, string strFormula, out string strSqlFormula, List<string> lstDetailFieldsName, List<string> lstMasterFieldsName)
        {
            // Satisfies the out parameter; it is rebuilt further down.
            strSqlFormula = strFormula;

            //暂存公式中的字符串
            Dictionary<int, string> dic = new Dictionary<int, string>();
            string strOldFormula = strFormula;
            strFormula = "";
            int i;
            i = strOldFormula.IndexOf(@"'");
            int iStrNo = 0;
            while (i >= 0)
            {
                // Text before an opening quote is kept; the remainder is cut just after that
                // quote.
                strFormula = strFormula + strOldFormula.Substring(0, i);
                strOldFormula = strOldFormula.Substring(i + 1);

                i = strOldFormula.IndexOf(@"'");
                if (i < 0)
                {
                    // An opening quote with no closing quote throws an error that names the
                    // variable.
                    throw new Exception(string.Format("变量{0}的公式所包含的字符串书写不正确：单引号不匹配。", strFormulaVariablesName));
                }
                string strReplace = strOldFormula.Substring(0, i);
                iStrNo = iStrNo + 1;
                dic.Add(iStrNo, strReplace);
                // The placeholder is the marker text plus the number padded to five digits, so 1
                // gives 00001. The regex reads it as one token, which is copied unchanged unless a
                // field list holds that exact text.
                strFormula = strFormula + "公式所含字符串" + iStrNo.ToString().PadLeft(5, '0');
                strOldFormula = strOldFormula.Substring(i + 1);
                i = strOldFormula.IndexOf(@"'");
            }

            strFormula = strFormula + strOldFormula;

            //直接对字段进行替换（通过判断是否是字段名称，直接替换）
            strSqlFormula = "";
            List<string> lstFieldsName = new List<string>();
            // A token starts with a letter, underscore or CJK character. Digits alone never form a
            // token, so numbers and operators pass through as gap text.
            Regex reg = new Regex(@"[A-Za-z_\u4E00-\uFA29]+[0-9A-Za-z_\u4E00-\uFA29]*", RegexOptions.IgnoreCase);
            Match m = reg.Match(strFormula);
            if (!m.Success)
            {
                strSqlFormula = strFormula;
            }
            else
            {
                int lastIndex = 0;
                while (m.Success)
                {
                    string strValue = m.Value;
                    int Index = m.Index;
                    // Text before the first token is copied once.
                    if (lastIndex == 0 && Index != 0)
                    {
                        strSqlFormula = strFormula.Substring(0, Index);
                    }
                    lastIndex = 1;
                    // Lists are compared with the uppercased token, so they must hold uppercase
                    // names. The emitted token keeps its original case.
                    if (lstDetailFieldsName.Contains(strValue.ToUpper()) || lstMasterFieldsName.Contains(strValue.ToUpper()))
                    {
                        // The returned list is distinct by original case, in order of first
                        // appearance.
                        if (!lstFieldsName.Contains(strValue))
                        {
                            lstFieldsName.Add(strValue.TrimEnd());
                        }
                        if (Index > 0 && strSqlFormula == "")
                        {
                            strSqlFormula = strSqlFormula + strFormula.Substring(0, Index);
                        }

                        strSqlFormula = strSqlFormula + "@" + strValue;
                    }
                    else
                    {
                        strSqlFormula = strSqlFormula + strValue;
                    }
                    m = m.NextMatch();
                    if (!m.Success)
                    {
                        // After the last token, the rest of the formula is appended.
                        strSqlFormula = strSqlFormula + strFormula.Substring(Index + strValue.Length);
                    }
                    else
                    {
                        // Copies the gap text between this token and the next one.
                        strSqlFormula = strSqlFormula + strFormula.Substring(Index + strValue.Length, m.Index - Index - strValue.Length);
                    }
                }
            }

            foreach (KeyValuePair<int, string> k in dic)
            {
                string strOldValue = "公式所含字符串" + k.Key.ToString().PadLeft(5, '0');
                // Each placeholder is replaced by its original string, wrapped in single quotes.
                strSqlFormula = strSqlFormula.Replace(strOldValue, @"'" + k.Value + @"'");
            }
            return lstFieldsName;


        }

        /// <summary>
        /// 测试是否为数字
        /// </summary>
        /// <param name="strValue">输入值</param>
        /// <returns >True 或 False</returns>
        public bool IsNumeric(string strValue)
        {
            float formulaValue = 0;
            // Parses as float with the current culture, so empty or non-numeric input returns
            // false.
            return float.TryParse(strValue, out formulaValue);
        }
              
    }
}
