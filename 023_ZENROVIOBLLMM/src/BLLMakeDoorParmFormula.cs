/*
 * Evaluates door parameter formulas by building one SQL batch and running it through the
 * data-access layer. CalculateParmValue reads the parameter rows and picks the rows that carry a
 * formula, optionally filtered for wood calculation. It sends each formula to
 * GetFormulaRelateParm, which rewrites parameter references as "@code" and reports which
 * parameters the formula uses. Those dependency lists are ordered so each formula follows the
 * formula parameters it reads, and a cycle throws. The batch declares every parameter as a
 * variable, sets the formula parameters in sorted order, selects them, and stores the resulting
 * table in args.SelectResult.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IDALMM;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLMM;
using ZENROVIO.DBWork;
using ZENROVIO.IDALBD;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// Business object for door parameter formulas; the numeric type codes handled in
    /// OnGetSPTypeMethod resolve to the two public methods below.
    /// </summary>
    public class BLLMakeDoorParmFormula : BLLObjectBase, IBLLMakeDoorParmFormula
    {
        /// <summary>
        /// Data-access object created by the constructor; the code shown calls only its
        /// GetFormulaValue, with the finished SQL batch.
        /// </summary>
        public IDALMakeDoorParmFormula mMakeDoorParmFormula;

        public BLLMakeDoorParmFormula()
        {
            mMakeDoorParmFormula = (IDALMakeDoorParmFormula)DataOpeartion.CreateMakeDoorParmFormula();
        }

        /// <summary>
        /// Maps code 1001802 to "MakeDoorParmFormula" and 1001806 to "CalculateParmValue"; any
        /// other code yields an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string spMethod = "";
            switch (iSPType)
            {
                case 1001802:
                    spMethod = "MakeDoorParmFormula";
                    break;
                case 1001806:
                    spMethod = "CalculateParmValue";
                    break;
                default:
                    break;
            }
            return spMethod;
        }
        /// <summary>
        /// 生成木门变量数据
        /// </summary>
        public void MakeDoorParmFormula(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_Bool IsGenByBOMDoor)
        {
        }
        /// <summary>
        /// 获取公式涉及的变量代码
        /// </summary>
        /// <param name="strCode">变量代码</param>
        /// <param name="strFormula">公式</param>
        /// <param name="strFormulaInSP">可用于sp的公式</param>
        /// <param name="lstParms">所有变量列表</param>
        /// <param name="lstFormulaCode">公式列表</param>
        /// <returns>公式涉及到的变量列表</returns>
        public List<string> GetFormulaRelateParm(string strCode,string strFormula
            ,out string strFormulaInSP,List<string> lstParms,List<string> lstFormulaCode)
        {
            //抽取公式中的字符串(被单引号包围的)
            strFormulaInSP = strFormula;
            // Holds each quoted string literal, keyed by a 1-based counter that matches the
            // numbered placeholder left in its place.
            Dictionary<int, string> dicFormulaString = new Dictionary<int, string>();
            string strFormuleTemp = strFormula;
            //抽取公式内的字符串
            strFormula = "";
            // Walks the formula quote by quote: text before an opening quote is kept, the quoted
            // text is stored, and a numbered placeholder is put in its place. Example: "IIF(A>1,'x
            // y',B)" becomes "IIF(A>1,公式所含字符串00001,B)", with entry 1 holding "x y".
            Int32 Start = strFormuleTemp.IndexOf("'");
            Int32 i = 0;
            while (Start >= 0)
            {
                strFormula += strFormuleTemp.Substring(0, Start);
                strFormuleTemp = strFormuleTemp.Substring(Start + 1);
                Start = strFormuleTemp.IndexOf("'");
                if (Start<0)
                {
                    // An opening quote with no closing quote, i.e. an odd quote count, aborts with
                    // the parameter code in the message.
                    throw new Exception(string.Format("变量{0}的公式所包含的字符串书写不正确：单引号不匹配。", strCode));
                }
                string strT = strFormuleTemp.Substring(0, Start);//获取字符串
                i++;
                //保存字符串
                dicFormulaString.Add(i, strT);
                //为数据库变量赋值并将公式中的字符串替换为变量
                strFormula=strFormula + "公式所含字符串" + i.ToString().PadLeft(5, '0');
                strFormuleTemp = strFormuleTemp.Substring(Start + 1);
                Start = strFormuleTemp.IndexOf("'");
            }
            strFormula += strFormuleTemp;
            strFormulaInSP = "";
            //选择出公式引用的所有变量(公式已去除单引号包围的内容)
            List<String> lstParmInFormula = new List<string>();
            // An identifier starts with a Latin letter, underscore or CJK character and may
            // continue with digits. Numbers, operators and spaces lie between matches.
            Regex rg = new Regex(@"[A-Za-z_\u4e00-\ufa29]+[0-9A-Za-z_\u4e00-\ufa29]*", RegexOptions.IgnoreCase);//标识符正则表达式
            Match iMatch = rg.Match(strFormula);
            if (!iMatch.Success)
            {
                strFormulaInSP = strFormula;
            }
            else
            {
                Int32 number = 0;
                while (iMatch.Success)
                {
                    string strS = iMatch.Value;
                    int iPos = iMatch.Index;
                    // Text that comes before the first identifier, such as a leading "(" or
                    // number, is copied before any token is handled.
                    if (number == 0 && iPos != 0)
                    {
                        strFormulaInSP = strFormula.Substring(0, iPos);
                    }
                    number = 1;
                    // The lookup uses the upper-cased token, but the token is emitted and recorded
                    // in its original case. Matches found in neither list, such as function names,
                    // are copied unchanged.
                    if (lstParms.Contains(strS.ToUpper())
                        || lstFormulaCode.Contains(strS.ToUpper()))
                    {
                        // Each referenced code is recorded once, in order of first appearance,
                        // even when the formula uses it several times.
                        if (!lstParmInFormula.Contains(strS))
                        {
                            lstParmInFormula.Add(strS);
                        }
                        if (iPos > 0 && strFormulaInSP == "")
                        {
                            strFormulaInSP = strFormulaInSP + strFormula.Substring(0, iPos);
                        }
                        // A known code becomes a T-SQL variable reference. With A and B in the
                        // lists, "IIF(A>1,…,B)" turns into "IIF(@A>1,…,@B)" and the method returns
                        // [A, B].
                        strFormulaInSP = strFormulaInSP + "@" + strS;
                    }
                    else
                    {
                        strFormulaInSP = strFormulaInSP + strS;
                    }
                    iMatch = iMatch.NextMatch();
                    // After each token, the code appends the text up to the next match. After the
                    // last token, it appends the remainder of the formula, so no operator or
                    // literal is lost.
                    if (!iMatch.Success)
                    {
                        strFormulaInSP = strFormulaInSP + strFormula.Substring(iPos + strS.Length);
                    }
                    else
                    {
                        strFormulaInSP = strFormulaInSP + strFormula.Substring(iPos + strS.Length, iMatch.Index - iPos - strS.Length);
                    }
                }
            }
            // Swaps each placeholder back to its original literal inside single quotes, giving
            // "IIF(@A>1,'x y',@B)" in the example.
            foreach (KeyValuePair<int, string> iKey in dicFormulaString)
            {
                    string strF = "公式所含字符串" + iKey.Key.ToString().PadLeft(5, '0');
                    strFormulaInSP = strFormulaInSP.Replace(strF, "'" + iKey.Value + "'");
            }
            return lstParmInFormula;
        }
        /// <summary>
        /// 计算变量值
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="CurrentBOMDoorParmID">当前计算的变量ID</param>
        /// <param name="CurrentBOMParmCode">当前计算的变量代码</param>
        /// <param name="IsWoodCalculate">是否是计算木方变量价格</param>
        public void CalculateParmValue(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_Table DTParmValue,
            t_BigID CurrentBOMDoorParmID,t_Desc CurrentBOMParmCode, t_Bool IsWoodCalculate)
        {
            #region 准备工作
            // Only a value of exactly 1 turns on the wood-calculation filtering further down.
            bool bWoodCalculate = IsWoodCalculate.Value == 1;
            Dictionary<string, string> dicFormula = new Dictionary<string, string>();//存放变量公式的字典
            List<string> lstParmCode = new List<string>();//待排序的公式变量集合
            Dictionary<string, List<string>> dicRelateParm = new Dictionary<string, List<string>>();//存放公式变量所引用变量的字典
            Dictionary<string, string> dicParmFormula=new Dictionary<string,string>();//变量及其计算公式的字典
            // The copy serves the row filter and the variable declarations. The original table is
            // read for codes and values.
            DataTable dtParmValue = (DataTable)DTParmValue.Value.Copy();//特定值块所有变量集
            List<string> lstAllParmCode = new List<string>();//所有变量代码的集合
            #endregion
            #region 获取数据
            using (DataTable dtSource = DTParmValue.Value)
            {
                foreach (DataRow dr in dtSource.Rows)
                {
                    lstAllParmCode.Add(dr["BOMParmCode"].ToString().TrimEnd());
                    // dicFormula maps each trimmed code to its stored value text. A duplicate code
                    // makes Add throw.
                    dicFormula.Add(dr["BOMParmCode"].ToString().TrimEnd(), dr["BOMParmValue"].ToString().TrimEnd());
                }
            }
            #endregion

            #region 是否需要过滤计算的数据
            Int32 iSPMethod = 0;//匹配条件
            if (bWoodCalculate)
            {
                foreach (DataRow dr in DTParmValue.Value.Rows)
                {
                    string strParmValue = dr["BOMParmValue"].ToString();
                    // In wood mode, the first row whose ParmCodeContent is 131, 132 or 137 and
                    // whose value is "1" selects the extra exclusion. A null ParmCodeContent
                    // counts as 0.
                    Int32 iParmCodeContent = dr["ParmCodeContent"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ParmCodeContent"]);
                    if ((iParmCodeContent == 131 || iParmCodeContent == 132 || iParmCodeContent == 137)
                        && strParmValue == "1")
                    {
                        iSPMethod = iParmCodeContent;
                        break;
                    }
                }
            }
            #endregion

            #region 获取公式变量及其引用的变量
            List<string> lstFormulaParmCode = new List<string>();//公式变量代码的集合
            using (DataView dv = new DataView(dtParmValue))
            {
                // Keeps every row except the one being calculated that has a non-empty active
                // formula. The active formula is ParamFormula when UseSpecialParmFormula is 1,
                // otherwise BOMDoorParmFormula.
                string strFilter = "BOMDoorParmID<>" + CurrentBOMDoorParmID.Value 
                    + " and ((UseSpecialParmFormula=1 and ParamFormula<>'') " +
			          "or (UseSpecialParmFormula=0 and BOMDoorParmFormula<>''))";
                // Code 131 excludes ParmCodeContent 1 and 2, code 132 excludes 135 and 136, and
                // code 137 excludes 133 and 134. Wood mode with no matching row excludes all six.
                if (iSPMethod > 0)
                {
                    if (iSPMethod == 131)
                        strFilter = strFilter + " and ParmCodeContent not in (1,2)";
                    else if (iSPMethod == 132)
                        strFilter = strFilter + " and ParmCodeContent not in (135,136)";
                    else if (iSPMethod == 137)
                        strFilter = strFilter + " and ParmCodeContent not in (133,134)";
                }
                else if (bWoodCalculate && iSPMethod == 0)
                {
                    strFilter = strFilter + " and ParmCodeContent not in (1,2,135,136,133,134)";    
                }
                dv.RowFilter = strFilter;
                dv.Sort = "BOMParmCode asc";

                // A first pass collects all formula codes, so a reference to a formula parameter
                // is recognised even if that parameter is parsed later.
                foreach (DataRowView dr in dv)
                {
                    lstFormulaParmCode.Add(dr["BOMParmCode"].ToString().TrimEnd());
                }
                //计算变量公式
                foreach (DataRowView dr in dv)
                {
                    bool bUseSpecialParmFormula = dr["UseSpecialParmFormula"] != DBNull.Value
                        && Convert.ToBoolean(dr["UseSpecialParmFormula"]);
                    string strFormula = "";
                    if (bUseSpecialParmFormula)
                    {
                        strFormula = dr["ParamFormula"].ToString().TrimEnd();
                    }
                    else
                    {
                        strFormula = dr["BOMDoorParmFormula"].ToString().TrimEnd();
                    }

                    string strFormulaInSP;
                    // Each formula row yields its SQL-ready expression and its reference list. A
                    // code appearing twice in the view makes the dictionary Add calls throw.
                    List<string> lstParmInFomula = GetFormulaRelateParm(dr["BOMParmCode"].ToString().TrimEnd(), strFormula, out strFormulaInSP, lstAllParmCode, lstFormulaParmCode);
                    dicParmFormula.Add(dr["BOMParmCode"].ToString().TrimEnd(), strFormulaInSP);//将变量及其计算公式添加到列表中
                    dicRelateParm.Add(dr["BOMParmCode"].ToString().TrimEnd(), lstParmInFomula);
                    lstParmCode.Add(dr["BOMParmCode"].ToString().TrimEnd());
                }
            }
            #endregion

            #region 对变量涉及的公式进行排序
            List<string> lstSortedParm = new List<string>();
            // iMaxLoop is the initial count of pending formulas. Any pass without a cycle places
            // at least one formula, so needing more passes than that means some formulas can never
            // be placed.
            Int32 iMaxLoop = lstParmCode.Count;
            Int32 iLoop = 0;
            while (lstParmCode.Count > 0)
            {
                for (int i = 0; i < lstParmCode.Count; i++)
                {
                    bool bReady = true;
                    // A formula is ready when every code it references is either already sorted,
                    // or present in dicFormula and not itself pending. Example: with A = B + 1 and
                    // B = 2 * C, C plain, pass 1 places B and pass 2 places A, giving [B, A].
                    foreach (string strRelateParm in dicRelateParm[lstParmCode[i]])
                    {
                        string strUpperParm = strRelateParm.ToUpper();
                        if (!lstSortedParm.Contains(strUpperParm) && !dicFormula.ContainsKey(strUpperParm))
                        {
                            bReady = false;
                            break;
                        }
                        if (!lstSortedParm.Contains(strUpperParm) && lstParmCode.Contains(strUpperParm))
                        {
                            bReady = false;
                            break;
                        }
                    }
                    if (bReady)
                    {
                        if (!lstSortedParm.Contains(lstParmCode[i]))
                        {
                            lstSortedParm.Add(lstParmCode[i]);
                        }
                        // Removing while iterating requires stepping i back, so the element that
                        // shifts into this slot is not skipped.
                        lstParmCode.RemoveAt(i);
                        i--;
                    }
                }
                iLoop++;
                // Reports every still-pending code, comma separated, as part of a circular
                // reference.
                if (iLoop > iMaxLoop && lstParmCode.Count > 0)
                {
                    string strCircleParm = "";
                    foreach (string strParm in lstParmCode)
                    {
                        strCircleParm = strCircleParm + (strCircleParm == "" ? "" : ",") + strParm;
                    }
                    throw new Exception("公式块以下公式存在循环引用，请修正：" + strCircleParm);
                }
            }

            lstParmCode = new List<string>();
            foreach (string strSortedParm in lstSortedParm)
            {
                if (dicRelateParm.ContainsKey(strSortedParm) && dicRelateParm[strSortedParm].Contains(CurrentBOMParmCode.Value.ToLower()))
                {
                    List<string> lstTempRelatedParm = new List<string>();
                    RelateParm(strSortedParm, dicRelateParm, ref lstTempRelatedParm);
                    foreach (var tempRelatedParm in lstTempRelatedParm)
                    {
                        lstParmCode.Add(tempRelatedParm);
                    }
                }
            }
            #endregion

            #region  声明变量
            // Declares every row of the copied table as a variable, formula parameters included.
            // Each starts with its stored value until the sorted set statements overwrite it.
            StringBuilder sqlstr = new StringBuilder();
            for (int i = 0; i < dtParmValue.Rows.Count; i++)
            {
                DataRow dr = dtParmValue.Rows[i];
                string strFieldName = dr["BOMParmCode"].ToString().TrimEnd();
                switch (Convert.ToByte(dr["DoorParmDBType"]))
                {
                    // Type 3 is numeric(18,2). The stored value is inserted as an unquoted
                    // expression, and an empty value becomes 0.
                    case 3:
                        sqlstr.AppendLine("declare @" + strFieldName + "\tnumeric(18,2)");
                        if (dicFormula.ContainsKey(strFieldName) && dicFormula[strFieldName] != "")
                        {
                            sqlstr.AppendLine("set @" + strFieldName + "=" + dicFormula[strFieldName]);
                        }
                        else
                        {
                            sqlstr.AppendLine("set @" + strFieldName + "=0");
                        }
                        break;
                    case 0:
                    case 4:
                        sqlstr.AppendLine("declare @" + strFieldName + "\tnvarchar(100)");
                        if (dicFormula.ContainsKey(strFieldName))
                        {
                            // Types 0 and 4 are nvarchar(100). The value is wrapped in quotes with
                            // inner quotes doubled, and a missing code gets an empty string.
                            sqlstr.AppendLine("set @" + strFieldName + "='" + dicFormula[strFieldName].Replace("'", "''") + "'");
                        }
                        else
                        {
                            sqlstr.AppendLine("set @" + strFieldName + "=''");
                        }
                        break;
                    default:
                        // Every other type code is declared int and filled the same way as type 3.
                        sqlstr.AppendLine("declare @" + strFieldName + "\tint");
                        if (dicFormula.ContainsKey(strFieldName) && dicFormula[strFieldName] != "")
                        {
                            sqlstr.AppendLine("set @" + strFieldName + "=" + dicFormula[strFieldName]);
                        }
                        else
                        {
                            sqlstr.AppendLine("set @" + strFieldName + "=0");
                        }
                        break;
                }
            }
            #endregion

            #region 依次计算变量公式并返回结果
            StringBuilder sqlAll = new StringBuilder();
            sqlAll.AppendLine(sqlstr.ToString());
            // The set statements follow dependency order, so each formula reads values already
            // updated by earlier formulas in the same batch.
            for (int i = 0; i < lstSortedParm.Count; i++)
            {
                string strParmCode = lstSortedParm[i];
                string strFormulaInSP = dicParmFormula[strParmCode].TrimEnd();
                sqlAll.AppendLine("set @" + strParmCode + " = " + strFormulaInSP);
            }
            string strSelect = "";
            for (int i = 0; i < lstSortedParm.Count; i++)
            {
                string parmCode = lstSortedParm[i];
                if (strSelect != "")
                {
                    strSelect = strSelect + ",";
                }
                // Adds one column per formula parameter, named after its code, e.g. "select @B as
                // B,@A as A".
                strSelect = strSelect + "@" + parmCode + " as " + parmCode;
            }
            if (strSelect == "")
            {
                // With no formula parameters nothing is executed, and args.SelectResult is left
                // unchanged.
                return;
            }
            strSelect = "select " + strSelect;
            sqlAll.AppendLine(strSelect);
            // Runs the whole batch (declarations, set statements, select) as one script through
            // the data-access object.
            DataTable dtReturn =  mMakeDoorParmFormula.GetFormulaValue(args, sqlAll.ToString());
            args.SelectResult = dtReturn;
            #endregion

        }

        /// <summary>
        /// Collects, recursively, the codes of every formula whose reference list contains the
        /// given code, so direct and indirect dependents are gathered into the shared list.
        /// </summary>
        private void RelateParm(string strParmCode, Dictionary<string, List<string>> dicRelateParm, ref List<string> lstParmCode)
        {
            // The collected count reaching the dictionary size, once at entry and again before
            // each add, ends the recursion.
            if (lstParmCode.Count==dicRelateParm.Count)
            {
                return;
            }
            foreach (KeyValuePair<string, List<string>> keyValue in dicRelateParm)
            {
                // The lookup compares the lower-cased code against the reference lists, while the
                // key is added in its stored form.
                if (keyValue.Value.Contains(strParmCode.ToLower()) && !lstParmCode.Contains(keyValue.Key.ToLower()))
                {
                    if (lstParmCode.Count == dicRelateParm.Count)
                    {
                        return;
                    }
                    lstParmCode.Add(keyValue.Key);
                    RelateParm(keyValue.Key, dicRelateParm, ref lstParmCode);
                }
            }
        }

    }
}
