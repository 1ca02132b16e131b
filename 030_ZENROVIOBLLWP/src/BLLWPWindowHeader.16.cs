/*
 * Turns parameter definitions and formula text into SQL parameters and `set @CODE=...` statements.
 * It also substitutes values of related parameters into a formula and reads product settings into
 * the shared `ckr` lookup. `SplitFormulaVariables` turns a ';' list of codes plus "name=value"
 * pairs into decimal parameters. `CalculateBaseParameter` rewrites a formula from up to four
 * dictionaries, in priority order, before `cis.CalculateFormula` runs it. `BuildParameters` adds
 * one typed parameter per code and, for computed codes, calls `RebuildFormulaByDictionary` to
 * prefix known variables with '@'. The `GetProductSetting*` readers return only defaults until
 * `LoadProductSettings` has filled `ckr`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using System.Data;
using CYSAREX.DWPUB.BLL;
using System.Text.RegularExpressions;
using ZENROVIO.BLLCommon;
namespace ZENROVIO.BLLWP
{
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        /// <summary>
        /// 拆分公式的变量
        /// </summary>
        /// <param name="strFormula"></param>
        /// <param name="strVariables"></param>
        /// <param name="dictParmCode"></param>
        private void SplitFormulaVariables(string strFormula, string strVariables, ref Dictionary<string, ParamCodeInfo> dictParmCode)
        {
            // An empty formula adds nothing to `dictParmCode` or `ckp`.
            if (strFormula.Length == 0)
            {
                return;
            }
            // `strFormula` is a ';'-separated list of codes. `strVariables` is a ';'-separated
            // list of "name=value" pairs, for example "L=1200;W=800".
            string[] @arrFormula = strFormula.Split(new char[] { ';' });
            string[] @arrVariables = strVariables.Split(new char[] { ';' });
            if (@arrFormula.Length == 0)
            {
                return;
            }
            // `dictDone` makes a code that repeats in the formula get handled only once.
            // `dictValues` maps each variable name to its parsed value.
            Dictionary<string, decimal> @dictDone = new Dictionary<string, decimal>();
            Dictionary<string, decimal> @dictValues = new Dictionary<string, decimal>();
            foreach (string @strVariable in @arrVariables)
            {
                // Segments without '=' cannot give a value and are ignored.
                if (!@strVariable.Contains("="))
                {
                    continue;
                }
                string @strName = @strVariable.Split(new char[] { '=' })[0];
                decimal @decValue = 0;
                // The value is the text between the first and second '='. If it does not parse as
                // a decimal, `TryParse` leaves 0, so "H=x" gives H=0.
                decimal.TryParse(@strVariable.Split(new char[] { '=' })[1], out @decValue);
                // For a duplicate name, the first pair wins and later pairs are ignored.
                if (@dictValues.ContainsKey(@strName))
                {
                    continue;
                }
                @dictValues.Add(@strName, @decValue);
            }
            // Worked example: formula "L;W;L" with variables "L=1200;W=800" gives L=1200 and
            // W=800. The second L is skipped by `dictDone`. A code that has no pair gets 0.
            foreach (string @strCode in @arrFormula)
            {
                if (@dictDone.ContainsKey(@strCode))
                {
                    continue;
                }
                decimal @decValue = 0;
                if (@dictValues.ContainsKey(@strCode))
                {
                    @decValue = @dictValues[@strCode];
                }
                @dictDone.Add(@strCode, @decValue);
                // The parameter is typed `Decimal`. The same value text fills both value
                // arguments, and the last argument is false.
                ParamCodeInfo @parmInfo = new ParamCodeInfo(GetStdParmCode(@strCode), enDoorParmDBType.Decimal, @strCode, @decValue.ToString(), @decValue.ToString(), false);
                // An entry the caller already placed under this code is kept; only codes not yet
                // present are added.
                if (!dictParmCode.ContainsKey(@strCode))
                {
                    dictParmCode.Add(@strCode, @parmInfo);
                }
                // `ckp` receives each code at most once, even across repeated calls.
                if (!ckp.Contains(@strCode))
                {
                    ckp.Add(@strCode);
                }
            }
        }
        /// <summary>
        /// 计算基础参数
        /// </summary>
        /// <param name="args"></param>
        /// <param name="parmCodeInfo">需要计算的参数</param>
        /// <param name="dictFirst"></param>
        /// <param name="dictSecond"></param>
        /// <param name="dictThird"></param>
        /// <param name="dictFourth"></param>
        private void CalculateBaseParameter(DALExecuteArgs args, ref ParamCodeInfo parmCodeInfo, Dictionary<string, ParamCodeInfo> dictFirst, Dictionary<string, ParamCodeInfo> dictSecond, Dictionary<string, ParamCodeInfo> dictThird, Dictionary<string, ParamCodeInfo> dictFourth)
        {
            // When `NeedCalculate` is false, the formula is passed to `CalculateFormula`
            // unchanged.
            if (parmCodeInfo.NeedCalculate)
            {
                // For each pair, `Key` is the code to look up and `Value` is the text in the
                // formula that gets replaced. `Replace` swaps every occurrence of that text.
                foreach (KeyValuePair<string, string> kvpRelate in parmCodeInfo.DictRelateCode)
                {
                    // Lookup goes `dictFirst`, then `dictSecond`, `dictThird` and `dictFourth`;
                    // the first dictionary holding the key supplies the value. If no dictionary
                    // holds it, the text stays in the formula as written.
                    if (dictFirst.ContainsKey(kvpRelate.Key))
                    {
                        {
                            // String-typed values go in as quoted SQL literals, so their text is
                            // compared as data rather than parsed as an expression.
                            if (dictFirst[kvpRelate.Key].DoorParmDBType == enDoorParmDBType.String)
                            {
                                {
                                    // An empty value becomes '', which is the same text
                                    // `ToSqlStringLiteral("")` would produce.
                                    if (dictFirst[kvpRelate.Key].ParmValue == "")
                                    {
                                        parmCodeInfo.ParmFormula = parmCodeInfo.ParmFormula.Replace(kvpRelate.Value, "''");
                                    }
                                    else
                                    {
                                        parmCodeInfo.ParmFormula = parmCodeInfo.ParmFormula.Replace(kvpRelate.Value, ToSqlStringLiteral(dictFirst[kvpRelate.Key].ParmValue));
                                    }
                                }
                            }
                            else
                            {
                                // Non-string values are wrapped in parentheses so precedence
                                // holds. For example, "X*2" with X="1+1" becomes "(1+1)*2", which
                                // is 4, not 3.
                                parmCodeInfo.ParmFormula = parmCodeInfo.ParmFormula.Replace(kvpRelate.Value, "(" + dictFirst[kvpRelate.Key].ParmValue + ")");
                            }
                        }
                    }
                    else
                    {
                        {
                            // Reached only when `dictFirst` lacks the key; the branch does the
                            // same string/non-string substitution using `dictSecond`.
                            if (dictSecond.ContainsKey(kvpRelate.Key) == true)
                            {
                                {
                                    if (dictSecond[kvpRelate.Key].DoorParmDBType == enDoorParmDBType.String)
                                    {
                                        {
                                            if (dictSecond[kvpRelate.Key].ParmValue == "")
                                            {
                                                parmCodeInfo.ParmFormula = parmCodeInfo.ParmFormula.Replace(kvpRelate.Value, "''");
                                            }
                                            else
                                            {
                                                parmCodeInfo.ParmFormula = parmCodeInfo.ParmFormula.Replace(kvpRelate.Value, ToSqlStringLiteral(dictSecond[kvpRelate.Key].ParmValue));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        parmCodeInfo.ParmFormula = parmCodeInfo.ParmFormula.Replace(kvpRelate.Value, "(" + dictSecond[kvpRelate.Key].ParmValue + ")");
                                    }
                                }
                            }
                            else
                            {
                                {
                                    // Third-priority lookup, used only when neither of the first
                                    // two dictionaries holds the key.
                                    if (dictThird.ContainsKey(kvpRelate.Key) == true)
                                    {
                                        {
                                            if (dictThird[kvpRelate.Key].DoorParmDBType == enDoorParmDBType.String)
                                            {
                                                {
                                                    if (dictThird[kvpRelate.Key].ParmValue == "")
                                                    {
                                                        parmCodeInfo.ParmFormula = parmCodeInfo.ParmFormula.Replace(kvpRelate.Value, "''");
                                                    }
                                                    else
                                                    {
                                                        parmCodeInfo.ParmFormula = parmCodeInfo.ParmFormula.Replace(kvpRelate.Value, ToSqlStringLiteral(dictThird[kvpRelate.Key].ParmValue));
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                parmCodeInfo.ParmFormula = parmCodeInfo.ParmFormula.Replace(kvpRelate.Value, "(" + dictThird[kvpRelate.Key].ParmValue + ")");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        {
                                            // Last-priority lookup; if `dictFourth` also lacks the
                                            // key, nothing is replaced for this pair.
                                            if (dictFourth.ContainsKey(kvpRelate.Key) == true)
                                            {
                                                {
                                                    if (dictFourth[kvpRelate.Key].DoorParmDBType == enDoorParmDBType.String)
                                                    {
                                                        {
                                                            if (dictFourth[kvpRelate.Key].ParmValue == "")
                                                            {
                                                                parmCodeInfo.ParmFormula = parmCodeInfo.ParmFormula.Replace(kvpRelate.Value, "''");
                                                            }
                                                            else
                                                            {
                                                                parmCodeInfo.ParmFormula = parmCodeInfo.ParmFormula.Replace(kvpRelate.Value, ToSqlStringLiteral(dictFourth[kvpRelate.Key].ParmValue));
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        parmCodeInfo.ParmFormula = parmCodeInfo.ParmFormula.Replace(kvpRelate.Value, "(" + dictFourth[kvpRelate.Key].ParmValue + ")");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Runs after every pair has been substituted, on the rewritten `ParmFormula`. Because
            // `parmCodeInfo` is passed by ref, the callee can update the caller's instance.
            cis.CalculateFormula(args, ref parmCodeInfo);
        }
        /// <summary>
        /// 生成SQL字符串常量（单引号加倍）
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private static string ToSqlStringLiteral(string strValue)
        {
            // Doubling embedded quotes keeps the value one literal. For example, "it's" becomes
            // 'it''s', and null becomes ''.
            return "'" + (strValue ?? "").Replace("'", "''") + "'";
        }
        /// <summary>
        /// 执行计算公式，根据基础参数进行转换
        /// </summary>
        /// <param name="args"></param>
        /// <param name="parms"></param>
        /// <param name="strFormula"></param>
        /// <param name="strErrorPosition"></param>
        /// <param name="dictParmCode"></param>
        private void ExecuteParametersFormula(DALExecuteArgs args, ZENROVIO.DALProfile.TSDbParameterCollection parms, string strFormula, string strErrorPosition, ref Dictionary<string, ParamCodeInfo> dictParmCode)
        {
            try
            {
                {
                    // The evaluation of `strFormula` over `dictParmCode` into `parms` is delegated
                    // entirely to this call.
                    cis.CalculateParametersValue(args, dictParmCode, parms, strFormula);
                }
            }
            catch(Exception ex)
            {
                {
                    // The rethrown exception carries the original message, then a header line,
                    // then `strErrorPosition`. The original exception is not attached as the inner
                    // exception.
                    throw new Exception(((ex.Message+"\n\n系统已找到公式错误位置如下：\n")+strErrorPosition));
                }
            }
        }
        /// <summary>
        /// 执行转换旧的产品基础参数代码
        /// </summary>
        /// <param name="args"></param>
        /// <param name="parmCodeInfo"></param>
        /// <param name="dictInfo"></param>
        /// <param name="strErrorMsg"></param>
        /// <param name="parms"></param>
        /// <param name="strSPFormulaReturn"></param>
        public void BuildParameters_TryCatch(DALExecuteArgs args, ParamCodeInfo parmCodeInfo, Dictionary<string, ParamCodeInfo> dictInfo, string strErrorMsg, ref TSDbParameterCollection parms, ref string strSPFormulaReturn)
        {
            // A local buffer collects only the statements from this call, so they can be formatted
            // with `strErrorMsg` before being added to the caller's text. This method catches
            // nothing itself; `BuildParameters` swallows its own exceptions.
            string @strSPFormulaReturnBase = "";
            this.BuildParameters(args, parmCodeInfo, dictInfo, ref parms, ref @strSPFormulaReturnBase);
            if (@strSPFormulaReturnBase != "")
            {
                // Nothing is appended when the code already existed in `parms` or needs no
                // computed statement.
                strSPFormulaReturn += this.GetSpFormulaReturnFormat(@strSPFormulaReturnBase, strErrorMsg);
            }
        }
        /// <summary>
        /// 执行转换旧的产品基础参数代码
        /// </summary>
        /// <param name="args"></param>
        /// <param name="parmCodeInfo"></param>
        /// <param name="dictInfo"></param>
        /// <param name="parms"></param>
        /// <param name="strSPFormulaReturn"></param>
        public void BuildParameters(DALExecuteArgs args, ParamCodeInfo parmCodeInfo, Dictionary<string, ParamCodeInfo> dictInfo, ref TSDbParameterCollection parms, ref string strSPFormulaReturn)
        {
            // Holds the `set` statement for this code, if it gets one. Any exception in the try
            // block, such as a value that fails to convert, is swallowed. In that case no
            // statement is returned, and the parameter is missing if the failure came before
            // `parms.Add`.
            StringBuilder @sbCaculateParm = new StringBuilder();
            try
            {
                // 构造参数
                string @strParmCode = parmCodeInfo.ParmCode.ToString().TrimEnd();
                int @intDataType = (int)parmCodeInfo.DoorParmDBType;
                // First definition wins: a code already in `parms` gets neither a second parameter
                // nor a statement.
                if (parms.Contains(@strParmCode))
                {
                    return;
                }
                string @strSpStatement = string.Empty;
                // The enum's integer picks the type: 0 text, 1 boolean, 2 long, 3 decimal, 4 date.
                // Any other value adds nothing.
                switch (@intDataType)
                {
                    case 0:
                        {
                            {
                                // 文本
                                string @strParmValue = parmCodeInfo.ParmValue.ToString().TrimEnd();
                                string @strParmFormula = parmCodeInfo.ParmFormula.ToString().TrimEnd();
                                t_nDesc @t_String = new t_nDesc(@strParmValue);
                                // A statement is produced only when there is a formula and
                                // `NeedCalculate` is set. Otherwise the parameter just carries
                                // `ParmValue`.
                                if (@strParmFormula != "" && parmCodeInfo.NeedCalculate)
                                {
                                    // A formula that already has '@' references is used as
                                    // written. Otherwise bare variable names found in `dictInfo`
                                    // are prefixed with '@'. Only the rewritten formula is used
                                    // here; the returned dictionary is discarded. The rewrite
                                    // happens before `parms.Add`, so an unbalanced quote leaves
                                    // `parms` unchanged.
                                    if (!parmCodeInfo.HasAtSymbol)
                                    {
                                        this.RebuildFormulaByDictionary(@strParmFormula, dictInfo, out @strParmFormula);
                                    }
                                    // The extra `true` argument is passed only for parameters that
                                    // get a computed statement.
                                    parms.Add(new TSDbParameter(@strParmCode, @t_String, true));
                                    // 生成计算语句
                                    @strSpStatement = "set @" + @strParmCode + "=isnull(" + @strParmFormula + ",'')";
                                    // The statement has the form "set @CODE=isnull(formula,'')",
                                    // so a NULL result becomes an empty string.
                                    @sbCaculateParm.AppendLine(@strSpStatement);
                                }
                                else
                                {
                                    parms.Add(new TSDbParameter(@strParmCode, @t_String));
                                }
                            }
                            break;
                        }
                    case 1:
                        {
                            {
                                // 布尔
                                string @strParmValue = parmCodeInfo.ParmValue.ToString().TrimEnd();
                                string @strParmFormula = parmCodeInfo.ParmFormula.ToString().TrimEnd();
                                // An empty value defaults to 0. Otherwise the text must parse as a
                                // byte, so "1" works and "true" throws into the swallowed catch.
                                byte @dbType = 0;
                                if (@strParmValue != "")
                                {
                                    @dbType = Convert.ToByte(@strParmValue);
                                }
                                t_Bool @t_Bool = new t_Bool((byte?)@dbType);
                                if (@strParmFormula != "" && parmCodeInfo.NeedCalculate)
                                {
                                    if (!parmCodeInfo.HasAtSymbol)
                                    {
                                        this.RebuildFormulaByDictionary(@strParmFormula, dictInfo, out @strParmFormula);
                                    }
                                    parms.Add(new TSDbParameter(@strParmCode, @t_Bool, true));
                                    // 生成计算语句
                                    @strSpStatement = "set @" + @strParmCode + "=isnull(" + @strParmFormula + ",0)";
                                    // A NULL result from the formula is stored as 0.
                                    @sbCaculateParm.AppendLine(@strSpStatement);
                                }
                                else
                                {
                                    parms.Add(new TSDbParameter(@strParmCode, @t_Bool));
                                }
                                break;

                            }
                        }
                    case 2:
                        {
                            {
                                // 长整型
                                string @strParmValue = parmCodeInfo.ParmValue.ToString().TrimEnd();
                                string @strParmFormula = parmCodeInfo.ParmFormula.ToString().TrimEnd();
                                long @dbType = 0;
                                if (@strParmValue != "")
                                {
                                    // The text is parsed as a decimal first, so "12.0" is
                                    // accepted. `Convert.ToInt64` rounds halves to even: "2.5"
                                    // gives 2 and "3.5" gives 4.
                                    @dbType = Convert.ToInt64(Convert.ToDecimal(@strParmValue));
                                }
                                t_BigID @t_BigID = new t_BigID((long?)@dbType);
                                if (@strParmFormula != "" && parmCodeInfo.NeedCalculate)
                                {
                                    if (!parmCodeInfo.HasAtSymbol)
                                    {
                                        this.RebuildFormulaByDictionary(@strParmFormula, dictInfo, out @strParmFormula);
                                    }
                                    parms.Add(new TSDbParameter(@strParmCode, @t_BigID, true));
                                    // 生成计算语句
                                    @strSpStatement = "set @" + @strParmCode + "=isnull(" + @strParmFormula + ",0)";
                                    @sbCaculateParm.AppendLine(@strSpStatement);
                                }
                                else
                                {
                                    parms.Add(new TSDbParameter(@strParmCode, @t_BigID));
                                }
                                break;

                            }
                        }
                    case 3:
                        {
                            {
                                // 小数
                                string @strParmValue = parmCodeInfo.ParmValue.ToString().TrimEnd();
                                string @strParmFormula = parmCodeInfo.ParmFormula.ToString().TrimEnd();
                                decimal @dbType = 0;
                                if (@strParmValue != "")
                                {
                                    @dbType = Convert.ToDecimal(@strParmValue);
                                }
                                t_Qty @t_Qty = new t_Qty((decimal?)@dbType);
                                if (@strParmFormula != "" && parmCodeInfo.NeedCalculate)
                                {
                                    if (!parmCodeInfo.HasAtSymbol)
                                    {
                                        this.RebuildFormulaByDictionary(@strParmFormula, dictInfo, out @strParmFormula);
                                    }
                                    parms.Add(new TSDbParameter(@strParmCode, @t_Qty, true));
                                    // 生成计算语句
                                    @strSpStatement = "set @" + @strParmCode + "=round(isnull(" + @strParmFormula + ",0),4)";
                                    // Worked example: code H with formula "W*2", where W is in
                                    // `dictInfo`, gives "set @H=round(isnull(@W*2,0),4)". A NULL
                                    // result becomes 0, and the value is rounded to 4 decimal
                                    // places.
                                    @sbCaculateParm.AppendLine(@strSpStatement);
                                }
                                else
                                {
                                    parms.Add(new TSDbParameter(@strParmCode, @t_Qty));
                                }
                                break;

                            }
                        }
                    case 4:
                        {
                            {
                                // 日期
                                string @strParmValue = parmCodeInfo.ParmValue.ToString().TrimEnd();
                                string @strParmFormula = parmCodeInfo.ParmFormula.ToString().TrimEnd();
                                System.DateTime @dbType;
                                if (@strParmValue != "")
                                {
                                    // `Convert.ToDateTime` parses with the current culture. Text
                                    // that is not a date throws into the swallowed catch.
                                    @dbType = Convert.ToDateTime(@strParmValue);
                                }
                                else
                                {
                                    // 默认取1900年1月1日
                                    @dbType = Convert.ToDateTime("1900-01-01");
                                }
                                // An empty value becomes 1900-01-01.
                                t_DTSmall @t_DTSmall = new t_DTSmall((System.DateTime?)@dbType);
                                if (@strParmFormula != "" && parmCodeInfo.NeedCalculate)
                                {
                                    if (!parmCodeInfo.HasAtSymbol)
                                    {
                                        this.RebuildFormulaByDictionary(@strParmFormula, dictInfo, out @strParmFormula);
                                    }
                                    parms.Add(new TSDbParameter(@strParmCode, @t_DTSmall, true));
                                    // 生成计算语句
                                    @strSpStatement = "set @" + @strParmCode + "=" + @strParmFormula;
                                    // Unlike the other types, no `isnull` default is applied, so a
                                    // NULL formula result stays NULL.
                                    @sbCaculateParm.AppendLine(@strSpStatement);
                                }
                                else
                                {
                                    parms.Add(new TSDbParameter(@strParmCode, @t_DTSmall));
                                }
                                break;
                            }
                        }
                    default:
                        {
                            break;
                        }
                }
                // 生成SP语句返回
                if (@sbCaculateParm.ToString() != "")
                {
                    // Each batch of statements is prefixed with a newline so it starts on its own
                    // line after earlier text.
                    strSPFormulaReturn += "\n" + @sbCaculateParm.ToString();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 替换base.Formula里面的所有计算变量为@XXXXXX，可以变量的信息存放在返回值Dictionary
        /// </summary>
        /// <param name="@strFormula"></param>
        /// <param name="@dicAllVariables"></param>
        /// <param name="@strNewFormula"></param>
        /// <returns></returns>
        private Dictionary<string, ParamCodeInfo> RebuildFormulaByDictionary(string @strFormula, Dictionary<string, ParamCodeInfo> @dicAllVariables, out string @strNewFormula)
        {
            // `result` gets one copy of each recognised variable. `strNewFormula` starts as the
            // input, or "" for null, so the early return yields the formula unchanged.
            Dictionary<string, ParamCodeInfo> @result = new Dictionary<string, ParamCodeInfo>();
            @strNewFormula = @strFormula == null ? "" : @strFormula;
            string @copyFormula = @strNewFormula;
            if (@strFormula == "")
            {
                return @result;
            }
            // Phase one cuts out every quoted literal and replaces it with a numbered marker, so
            // that text inside quotes is never treated as a variable name. `dicString` keeps each
            // literal's content under its number.
            Dictionary<int, string> @dicString = new Dictionary<int, string>();
            string @strCopyFormula = @copyFormula;
            string @tempFormula = @copyFormula;
            copyFormula = "";
            int @tempIndex = @tempFormula.IndexOf("'");
            int @tempCount = 0;
            Match theMatch = null;
            // Each pass copies the text before an opening quote, takes the text up to the closing
            // quote as a literal, and appends a marker. For example, "A+'x'" becomes
            // "A+公式所含字符串00001" with `dicString[1]="x"`.
            while (@tempIndex >= 0)
            {
                copyFormula += @tempFormula.Substring(0, @tempIndex);
                tempFormula = @tempFormula.Substring(@tempIndex + 1);
                @tempIndex = @tempFormula.IndexOf("'");
                if (@tempIndex < 0)
                {
                    // An opening quote with no closing quote throws, quoting the whole original
                    // formula.
                    throw new Exception(@"变量" + "" + "的公式[" + @strCopyFormula + "]所包含的字符串书写不正确：单引号不匹配。");
                }
                string tempString = @tempFormula.Substring(0, @tempIndex);
                @tempCount++;
                @dicString.Add(@tempCount, tempString);
                // Markers use the number padded to five digits with '0' (character 48), for
                // example 1 gives 00001. This keeps markers of different numbers distinct, so 1
                // and 10 don't collide.
                copyFormula = copyFormula + @"公式所含字符串" + @tempCount.ToString().PadLeft(5, Convert.ToChar(48));
                @tempFormula = @tempFormula.Substring(@tempIndex + 1);
                @tempIndex = @tempFormula.IndexOf("'");
            }
            copyFormula += @tempFormula;
            @strNewFormula = "";
            // Identifiers are runs that start with a Latin letter, '_' or a character in
            // U+4E00–U+FA29, followed by those characters or digits. Numbers such as "2" are never
            // matched, but markers are.
            Regex theRegex = new Regex("[A-Za-z_\u4e00-\ufa29]+[0-9A-Za-z_\u4e00-\ufa29]*", RegexOptions.IgnoreCase);
            theMatch = theRegex.Match(copyFormula);
            // With no identifier at all, the text is used as is.
            if (@theMatch.Success == false)
            {
                @strNewFormula = @copyFormula;
            }
            else
            {
                int @theFlage = 0;
                while (@theMatch.Success)
                {
                    {
                        string @theValue = @theMatch.Value;
                        int @theIndex = @theMatch.Index;
                        // The text before the first identifier, such as "(" in "(A+B)", is copied
                        // once.
                        if(@theFlage==0 && @theIndex!=0)
                        {
                            @strNewFormula = copyFormula.Substring(0, @theIndex);
                        }
                        @theFlage = 1;
                        // Matching is case-insensitive only because names are upper-cased before
                        // lookup, so `dicAllVariables` keys must be upper case.
                        if (@dicAllVariables.ContainsKey(@theValue.ToUpper())==true)
                        {
                            if(@theIndex>0&&@strNewFormula=="")
                            {
                                @strNewFormula = @strNewFormula + copyFormula.Substring(0, @theIndex);
                            }
                            if (@result.ContainsKey(@theValue.ToUpper()) == false)
                            {
                                // Each variable is copied into `result` once, however often it
                                // appears.
                                ParamCodeInfo @copyParamCode = @dicAllVariables[@theValue.ToUpper()].Copy();
                                @result.Add(@theValue.ToUpper(), @copyParamCode);
                            }
                            @strNewFormula = @strNewFormula + "@" + @theValue.ToUpper();
                        }
                        else
                        {
                            // Unknown identifiers, such as SQL function names, are still
                            // upper-cased. Markers come through unchanged because case does not
                            // affect CJK characters or digits.
                            @strNewFormula = @strNewFormula + @theValue.ToUpper();
                        }
                        theMatch = theMatch.NextMatch();
                        if (theMatch.Success == false)
                        {
                            // After the last identifier, the rest of the text is appended. Between
                            // identifiers, only the gap up to the next match is copied, so
                            // operators and numbers are kept in place.
                            @strNewFormula = @strNewFormula + copyFormula.Substring(@theIndex + @theValue.Length);
                        }
                        else
                        {
                            @strNewFormula = @strNewFormula + copyFormula.Substring(@theIndex + @theValue.Length, theMatch.Index - @theIndex - @theValue.Length);
                        }
                    }
                }
            }
            // Phase two puts each literal back in its quotes. For example, "@A+公式所含字符串00001"
            // becomes "@A+'x'". An escaped 'it''s' is split into two adjacent literals and rebuilt
            // exactly.
            foreach (var tempShuoGuo in @dicString)
            {
                string @key = @"公式所含字符串" + tempShuoGuo.Key.ToString().PadLeft(5, Convert.ToChar(48));
                @strNewFormula = @strNewFormula.Replace(@key, "'" + tempShuoGuo.Value + "'");
            }
            return @result;
        }
        /// <summary>
        /// 加载生产设置
        /// </summary>
        /// <param name="args"></param>
        private void LoadProductSettings(DALExecuteArgs args)
        {
            string @sProductSettingName = default(string);
            string @sProductSettingValue = default(string);
            // Each setting row adds its trimmed name and value to `ckr`.
            foreach (DataRow dr in ciz.GetProductSettingTable(args).Rows)
            {
                {
                    @sProductSettingName = dr["ProductSettingName"].ToString().TrimEnd();
                    @sProductSettingValue = dr["ProductSettingValue"].ToString().TrimEnd();
                    // For a duplicate name, the first row wins. `ckr` is never cleared, so a later
                    // call does not overwrite values already loaded.
                    if (ckr.ContainsKey(@sProductSettingName) == false)
                    {
                        ckr.Add(@sProductSettingName, @sProductSettingValue);
                    }
                }
            }
        }
        /// <summary>
        /// 获取生产设置的decimal值，不存在时返回0
        /// </summary>
        /// <param name="strProductSetting"></param>
        /// <param name="decValue"></param>
        private void GetProductSettingDecimal(string strProductSetting, out decimal decValue)
        {
            decValue = default(decimal);
            if (ckr.ContainsKey(strProductSetting))
            {
                // A missing setting gives 0, but a stored value that is not numeric makes
                // `Convert.ToDecimal` throw.
                decValue = Convert.ToDecimal(ckr[strProductSetting]);
            }
        }
        /// <summary>
        /// 获取生产设置的string值，不存在时返回""
        /// </summary>
        /// <param name="strProductSetting"></param>
        /// <param name="strValue"></param>
        private void GetProductSettingString(string strProductSetting, out string strValue)
        {
            strValue = "";
            if (ckr.ContainsKey(strProductSetting))
            {
                // A missing setting gives "".
                strValue = ckr[strProductSetting].ToString();
            }
        }
        /// <summary>
        /// 获取生产设置的int值，不存在时返回0
        /// </summary>
        /// <param name="strProductSetting"></param>
        /// <param name="intValue"></param>
        private void GetProductSettingInt(string strProductSetting, out int intValue)
        {
            intValue = 0;
            if (ckr.ContainsKey(strProductSetting))
            {
                // A missing setting gives 0, but non-integer text makes `Convert.ToInt32` throw.
                intValue = Convert.ToInt32(ckr[strProductSetting]);
            }
        }
        /// <summary>
        /// 获得窗框型材代码对应的结构系列ID,作为匹配时的一个条件
        /// </summary>
        /// <returns></returns>
        public void GetMaterialParmValue(DALExecuteArgs args, t_BigID ItemNCodeID, out t_BigID DoorStructSeriesID, out t_BigID FactorySeriesID)
        {
            // Both outputs start at their default. They keep it when the lookup returns no rows.
            FactorySeriesID = default(t_BigID);
            DoorStructSeriesID = default(t_BigID);
            DataTable dt = null;
            try
            {
                {
                    // Only the first row is read. If the call throws, the exception propagates
                    // after the `finally` block runs.
                    dt = cis.GetStructSeriesID(args, ItemNCodeID);
                    if (dt.Rows.Count > 0)
                    {
                        {
                            DataRow dr = dt.Rows[0];
                            // A database NULL in either column is stored as 0.
                            DoorStructSeriesID.Value = dr["DoorStructSeriesID"] == DBNull.Value ? 0 : Convert.ToInt64(dr["DoorStructSeriesID"]);
                            FactorySeriesID.Value = dr["WPFactorySeriesID"] == DBNull.Value ? 0 : Convert.ToInt64(dr["WPFactorySeriesID"]);
                        }
                    }
                }
            }
            finally
            {
                // The table is disposed whether or not reading it succeeded.
                if (!(dt == null))
                {
                    dt.Dispose();
                }
            }
            // This runs even when no row was found, using whatever values the two outputs hold at
            // that point.
            GetMaterialParmValues(args, DoorStructSeriesID, FactorySeriesID);
        }
    }
}
