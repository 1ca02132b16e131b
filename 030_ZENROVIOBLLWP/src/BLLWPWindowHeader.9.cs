/*
 * Partial class code that reads a default parameter value for a door structure type from the rows
 * of cji, decides which structure types take the child-material handling, and rewrites parameter
 * formulas. Both formula methods work the same way. Quoted literals are swapped for numbered
 * placeholders, identifiers are found with FormulaVariablePattern and uppercased, and known
 * parameter codes are rewritten before the literals are put back. GetFormulaParmCodes marks each
 * reference as @CODE and returns the codes it found, while ExpandFormula inlines each referenced
 * parameter's own formula in parentheses. Lookups expect the dictionary keys to be uppercase
 * codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data.Common;
using ZENROVIO.IDALCommon;
using ZENROVIO.Base.Configuration;
using ZENROVIO.Base.Specialized;
using ZENROVIO.IDALMM;
using ZENROVIO.IDALWP;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALSB;
using ZENROVIO.PubFun;
using ZENROVIO.IDALSM;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.Contants;
using ParamCodeInfo = ZENROVIO.IDALWP.ParamCodeInfo;
namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// WPF门表头
    /// </summary>
    public partial class BLLWPWindowHeader: BLLObjectBase, IBLLWPWindowHeader
    {
        #region 内部私有变量
        /// <summary>
        /// 公式中字符串常量的占位前缀
        /// </summary>
        private const string FormulaStringPlaceholder = "公式所含字符串";

        /// <summary>
        /// 公式中变量名的匹配模式
        /// </summary>
        private const string FormulaVariablePattern = "[A-Za-z_\\u4E00-\\uFA29]+[0-9A-Za-z_\\u4E00-\\uFA29]*";

        /// <summary>
        /// 获取参数的默认值
        /// </summary>
        /// <param name="doorStructType">门结构形式</param>
        /// <param name="factorySeriesMaterialID">工厂系列材料ID</param>
        /// <returns></returns>
        private string GetParmValueDef(int doorStructType, long factorySeriesMaterialID)
        {
            // An empty string that survives every branch is parsed below and comes out as "0.0".
            string paramValue = "";
            // With the child-material scheme off, the first row under whatever RowFilter cji
            // already has is read; no new filter is set here.
            if (!this.HandleChildMaterialProperty())
            {
                if (this.cji.Count > 0)
                    paramValue = cji[0]["SeriesParmValue"].ToString().TrimEnd();
            }
            else if (doorStructType > 0)
            {
                if (factorySeriesMaterialID > 0)//材料ID>0;
                {
                    bool _HandleChild = this.HandleChildMaterialProperty();
                    // When SkipChildMaterialProperty is true, no filter is applied and the result
                    // stays "0.0".
                    if (!this.SkipChildMaterialProperty())
                    {
                        string MaterialParmCode = "X";
                        // The RowFilter stays set after this method returns, so later reads of cji
                        // see only this subset.
                        this.cji.RowFilter = "FactorySeriesMaterialID = " + factorySeriesMaterialID
                                    + " and BOMDoorStructType=" + doorStructType + " and MaterialParmCode='" + MaterialParmCode + "'";

                        if (this.cji.Count > 0)
                            paramValue = cji[0]["SeriesParmValue"].ToString().TrimEnd();
                    }
                }
                else
                {
                    string MaterialParmCode = "X";
                    // Without a material ID, the row flagged IsDefault is used; a null IsDefault
                    // counts as not default.
                    this.cji.RowFilter = " BOMDoorStructType=" + doorStructType + " and MaterialParmCode='" + MaterialParmCode + "' and isnull(IsDefault,0)=1";

                    if (this.cji.Count > 0)
                        paramValue = cji[0]["SeriesParmValue"].ToString().TrimEnd();
                }
            }

            decimal value;
            // TryParse leaves value at 0 on failure, so "" or non-numeric text gives "0.0", "7"
            // gives "7.0" and "2.34" gives "2.3".
            decimal.TryParse(paramValue, out value);
            return value.ToString("0.0");
        }
        #region 内部私有函数

        /// <summary>
        /// 是否处理子目录材料属性方案
        /// </summary>
        /// <param name="doorStructType"></param>
        /// <returns></returns>
        private bool GetHandleChildMaterialProperty(int doorStructType)
        {
            bool blRe = this.SkipChildMaterialProperty();
            // Type 11 qualifies only when HandleChildMaterialProperty is true. Types 12, 13 and 80
            // always qualify, and every other type returns false.
            if (this.HandleChildMaterialProperty())
            {
                if (doorStructType == 11)
                    return true;
            }
            if (doorStructType == 12 || doorStructType == 13)
                return true;
            if (doorStructType == 80)
                return true;

            return false;
        }

        /// <summary>
        /// 分析参数公式：返回公式中引用的参数代码，并把引用的参数替换为@参数代码
        /// </summary>
        /// <param name="paramInfo">参数信息</param>
        /// <param name="paramCodes">全部参数（键为大写参数代码）</param>
        /// <param name="formula">替换后的公式</param>
        /// <returns>公式引用的参数代码</returns>
        private List<string> GetFormulaParmCodes(ParamCodeInfo paramInfo, Dictionary<string, ParamCodeInfo> paramCodes, out string formula)
        {
            formula = paramInfo.ParmFormula;
            string sourceFormula = paramInfo.ParmFormula;
            Dictionary<int, string> stringValues = new Dictionary<int, string>();
            string workText = "";
            string restText = sourceFormula;
            int quoteIndex = restText.IndexOf("'");
            int stringNo = 0;

            //先把单引号括起来的字符串换成占位符
            while (quoteIndex >= 0)
            {
                // Each pass copies the text before an opening quote and then requires a closing
                // quote. For example, IF(a>0,'yes','no') becomes IF(a>0,公式所含字符串00001,公式所含字符串00002)
                // with stringValues {1: yes, 2: no}. An opening quote without a partner throws.
                workText += restText.Substring(0, quoteIndex);
                restText = restText.Substring(quoteIndex + 1);
                quoteIndex = restText.IndexOf("'");
                if (quoteIndex < 0)
                    throw new Exception(string.Format("变量{0}的公式[{1}]所包含的字符串书写不正确：单引号不匹配。", paramInfo.ParmCode, sourceFormula));

                stringNo++;
                stringValues.Add(stringNo, restText.Substring(0, quoteIndex));
                // Five-digit padding gives each literal its own placeholder, so the final Replace
                // cannot confuse number 1 with number 10.
                workText = workText + FormulaStringPlaceholder + stringNo.ToString().PadLeft(5, '0');
                restText = restText.Substring(quoteIndex + 1);
                quoteIndex = restText.IndexOf("'");
            }
            workText += restText;

            formula = "";
            List<string> usedCodes = new List<string>();
            // The placeholders also match this pattern, because they are CJK characters followed
            // by digits. Since they are not parameter keys, they are appended unchanged and
            // survive until the restore step.
            Regex variableRegex = new Regex(FormulaVariablePattern, RegexOptions.IgnoreCase);
            Match match = variableRegex.Match(workText);
            // A formula with no identifiers, such as "3*4", is kept exactly as it is.
            if (!match.Success)
            {
                formula = workText;
            }
            else
            {
                bool isFirst = true;
                while (match.Success)
                {
                    string name = match.Value;
                    int position = match.Index;
                    // The text before the first identifier, such as "(" in "(a+1)", is copied only
                    // once.
                    if (isFirst && position != 0)
                        formula = workText.Substring(0, position);
                    isFirst = false;

                    // Every identifier comes out uppercased, including function names that are not
                    // in paramCodes, because the lookup works on uppercase.
                    string upperName = name.ToUpper();
                    if (paramCodes.ContainsKey(upperName))
                    {
                        // Codes are kept in order of first appearance, without repeats. For
                        // example, "a+b*a" returns [A, B] with formula "@A+@B*@A".
                        if (!usedCodes.Contains(upperName))
                            usedCodes.Add(upperName.TrimEnd());
                        if (position > 0 && formula == "")
                            formula += workText.Substring(0, position);
                        formula += "@" + upperName;
                    }
                    else
                    {
                        formula += upperName;
                    }

                    // After each identifier, the text up to the next match is copied, or the rest
                    // of the formula when this was the last match.
                    match = match.NextMatch();
                    if (!match.Success)
                        formula += workText.Substring(position + name.Length);
                    else
                        formula += workText.Substring(position + name.Length, match.Index - position - name.Length);
                }
            }

            //还原字符串
            foreach (KeyValuePair<int, string> item in stringValues)
            {
                // Each placeholder is turned back into its quoted literal, giving for example
                // IF(@A>0,'yes','no').
                string placeholder = FormulaStringPlaceholder + item.Key.ToString().PadLeft(5, '0');
                formula = formula.Replace(placeholder, "'" + item.Value + "'");
            }
            return usedCodes;
        }

        /// <summary>
        /// 展开公式：把公式中引用的参数替换为该参数的公式
        /// </summary>
        /// <param name="sourceFormula">原公式</param>
        /// <param name="paramCodes">全部参数（键为大写参数代码）</param>
        /// <param name="formula">展开后的公式</param>
        private void ExpandFormula(string sourceFormula, Dictionary<string, ParamCodeInfo> paramCodes, out string formula)
        {
            // Null and empty formulas both yield "" and skip all scanning.
            formula = sourceFormula == null ? "" : sourceFormula;
            if (string.IsNullOrEmpty(sourceFormula))
                return;

            Dictionary<int, string> stringValues = new Dictionary<int, string>();
            string workText = "";
            string restText = formula;
            int quoteIndex = restText.IndexOf("'");
            int stringNo = 0;

            //先把单引号括起来的字符串换成占位符
            while (quoteIndex >= 0)
            {
                workText += restText.Substring(0, quoteIndex);
                restText = restText.Substring(quoteIndex + 1);
                quoteIndex = restText.IndexOf("'");
                if (quoteIndex < 0)
                    throw new Exception(string.Format("变量{0}的公式[{1}]所包含的字符串书写不正确：单引号不匹配。", "", sourceFormula));

                stringNo++;
                stringValues.Add(stringNo, restText.Substring(0, quoteIndex));
                workText = workText + FormulaStringPlaceholder + stringNo.ToString().PadLeft(5, '0');
                restText = restText.Substring(quoteIndex + 1);
                quoteIndex = restText.IndexOf("'");
            }
            workText += restText;

            formula = "";
            Regex variableRegex = new Regex(FormulaVariablePattern, RegexOptions.IgnoreCase);
            Match match = variableRegex.Match(workText);
            if (!match.Success)
            {
                formula = workText;
            }
            else
            {
                bool isFirst = true;
                while (match.Success)
                {
                    string name = match.Value;
                    int position = match.Index;
                    if (isFirst && position != 0)
                        formula = workText.Substring(0, position);
                    isFirst = false;

                    string upperName = name.ToUpper();
                    if (paramCodes.ContainsKey(upperName))
                    {
                        if (position > 0 && formula == "")
                            formula += workText.Substring(0, position);

                        // The referenced formula is inserted but not rescanned, so "A*2" with A's
                        // formula "B+1" gives "(B+1)*2" with B left as written. Each call expands
                        // only one level.
                        ParamCodeInfo info = paramCodes[upperName];
                        // A string-typed parameter with no formula becomes an empty literal ''
                        // instead of empty parentheses.
                        if (info.DoorParmDBType == enDoorParmDBType.String && info.ParmFormula == "")
                            formula += "''";
                        else
                            formula += "(" + info.ParmFormula + ")";
                    }
                    else
                    {
                        formula += upperName;
                    }

                    match = match.NextMatch();
                    if (!match.Success)
                        formula += workText.Substring(position + name.Length);
                    else
                        formula += workText.Substring(position + name.Length, match.Index - position - name.Length);
                }
            }

            //还原字符串
            foreach (KeyValuePair<int, string> item in stringValues)
            {
                // Only the outer formula's literals are restored here; inlined formulas keep their
                // quotes exactly as written.
                string placeholder = FormulaStringPlaceholder + item.Key.ToString().PadLeft(5, '0');
                formula = formula.Replace(placeholder, "'" + item.Value + "'");
            }
        }


        #endregion
        #endregion
    }
}
