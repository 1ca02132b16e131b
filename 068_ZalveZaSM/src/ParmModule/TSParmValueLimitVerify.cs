/*
 * Checks bill parameter values for a door BOM header. VerifyBillParmValue builds a lookup of
 * parameter codes to values from the incoming rows. It then packs the header ID and the whole
 * parameter table into a one-row condition table and passes it to the shared ExecuteSP client
 * helper under procedure number 1022904. VerifyRuleCondition tests one "code operator number"
 * condition against such a lookup and returns false only when the comparison holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZalveZa.UIBase;
using System.Windows.Forms;
using ZalveZa.SLDBAction;
using ZalveZa.AppShop;
using ZalveZa.ConfigData;
using ZalveZa.WP;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;

namespace ZalveZa.SM.ParmModule
{
    public class TSParmValueLimitVerify
    {
        /// <summary>
        /// The parameter table must have BOMParmCode and BOMParmValue columns, which are read as
        /// text.
        /// </summary>
        public static void VerifyBillParmValue(long lBOMDoorHeaderID,DataTable dtParmValue)
        {
            Dictionary<string, string> dicParm;
            {//将值转化为字典
                // Codes and values are trimmed only at the end, so " H" and "H" are different
                // keys. When a code appears more than once, the first row's value is kept and
                // later ones are skipped rather than throwing.
                dicParm = new Dictionary<string, string>();
                foreach (DataRow dt in dtParmValue.Rows)
                {
                    string ParmCode = dt["BOMParmCode"].ToString().TrimEnd();
                    string ParmValue = dt["BOMParmValue"].ToString().TrimEnd();
                    if (!dicParm.ContainsKey(ParmCode))
                        dicParm.Add(ParmCode, ParmValue); 
                }
            }
            // ExecuteSP takes a DataTable as its argument, so the header ID and the nested
            // parameter table travel as the two cells of a single row. The second column is typed
            // DataTable so the whole table can be held in one cell.
            DataTable dtParmCondition = new DataTable();
            dtParmCondition.Columns.Add("BOMDoorHeaderID",typeof(long));
            dtParmCondition.Columns.Add("DTParmValue", typeof(DataTable));
            DataRow dr = dtParmCondition.NewRow();
            dr["BOMDoorHeaderID"] = lBOMDoorHeaderID;
            dr["DTParmValue"] = dtParmValue;
            dtParmCondition.Rows.Add(dr);
            // Marks the one added row as Unchanged before it is passed on.
            dtParmCondition.AcceptChanges();
            DataView dvResult = null;
            DataSet dsResult = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1022904, dtParmCondition, ref dvResult, ref dsResult);
        }

        /// <summary>
        /// The condition is cast to string, so a non-string object throws InvalidCastException. An
        /// empty string returns true. A code that is missing from dicParm, or a value or bound that
        /// does not parse as decimal, also returns true. For example, "Height &gt;= 2000" with
        /// Height "2100" returns false, but with Height "abc" it returns true.
        /// </summary>
        private static bool VerifyRuleCondition(object m_BOMPartRule_Condition,Dictionary<string,string> dicParm)
        {
            if ((string)m_BOMPartRule_Condition == "") return true;//为空则跳过验证
            // Two-character operators are tested before their one-character prefixes. Otherwise
            // "W>=5" would split on ">" into "W" and "=5", the bound "=5" would not parse, and the
            // method would return true.
            if (((string)m_BOMPartRule_Condition).Contains(">="))
            {
                // The text before the operator is the parameter code and the text after it is the
                // numeric bound, each trimmed on both sides.
                var tempSplit = ((string)m_BOMPartRule_Condition).Split(new string[] { ">=" }, StringSplitOptions.RemoveEmptyEntries);
                string strParm = tempSplit[0].TrimEnd().TrimStart();
                decimal iSplitDecimal;
                if (decimal.TryParse(tempSplit[1].TrimEnd().TrimStart(), out iSplitDecimal) && dicParm.ContainsKey(strParm) )//判断当前参数赋值为数值
                {
                    if (decimal.TryParse(dicParm[strParm], out decimal iValue))
                    {
                        if (iValue >= iSplitDecimal)//跳过验证
                        {
                            return false;
                        }
                    }
                }
            }
            else if (((string)m_BOMPartRule_Condition).Contains(">"))
            {
                // This branch is reached only when ">=" is absent, so it handles a strict
                // greater-than such as "W > 5".
                var tempSplit = ((string)m_BOMPartRule_Condition).Split(new string[] { ">" }, StringSplitOptions.RemoveEmptyEntries);
                string strParm = tempSplit[0].TrimEnd().TrimStart();
                decimal iSplitDecimal;
                if (decimal.TryParse(tempSplit[1].TrimEnd().TrimStart(), out iSplitDecimal) && dicParm.ContainsKey(strParm))//判断当前参数赋值为数值
                {
                    if (decimal.TryParse(dicParm[strParm], out decimal iValue))
                    {
                        if (iValue > iSplitDecimal)//跳过验证
                        {
                            return false;
                        }
                    }
                }
            }
            else if (((string)m_BOMPartRule_Condition).Contains("<="))
            {
                // As with >=, "<=" is checked before "<" so that "W<=5" is not split into "W" and
                // "=5".
                var tempSplit = ((string)m_BOMPartRule_Condition).Split(new string[] { "<=" }, StringSplitOptions.RemoveEmptyEntries);
                string strParm = tempSplit[0].TrimEnd().TrimStart();
                decimal iSplitDecimal;
                if (decimal.TryParse(tempSplit[1].TrimEnd().TrimStart(), out iSplitDecimal) && dicParm.ContainsKey(strParm))//判断当前参数赋值为数值
                {
                    if (decimal.TryParse(dicParm[strParm], out decimal iValue))
                    {
                        if (iValue <= iSplitDecimal)//跳过验证
                        {
                            return false;
                        }
                    }
                }
            }
            else if (((string)m_BOMPartRule_Condition).Contains("<"))
            {
                var tempSplit = ((string)m_BOMPartRule_Condition).Split(new string[] { "<" }, StringSplitOptions.RemoveEmptyEntries);
                string strParm = tempSplit[0].TrimEnd().TrimStart();
                decimal iSplitDecimal;
                if (decimal.TryParse(tempSplit[1].TrimEnd().TrimStart(), out iSplitDecimal) && dicParm.ContainsKey(strParm))//判断当前参数赋值为数值
                {
                    if (decimal.TryParse(dicParm[strParm], out decimal iValue))
                    {
                        if (iValue < iSplitDecimal)//跳过验证
                        {
                            return false;
                        }
                    }
                }
            }
            else if (((string)m_BOMPartRule_Condition).Contains("=="))
            {
                // A condition such as "W = 5" with a single equals sign matches no branch and
                // falls through to return true.
                var tempSplit = ((string)m_BOMPartRule_Condition).Split(new string[] { "==" }, StringSplitOptions.RemoveEmptyEntries);
                string strParm = tempSplit[0].TrimEnd().TrimStart();
                decimal iSplitDecimal;
                if (decimal.TryParse(tempSplit[1].TrimEnd().TrimStart(), out iSplitDecimal) && dicParm.ContainsKey(strParm))//判断当前参数赋值为数值
                {
                    if (decimal.TryParse(dicParm[strParm], out decimal iValue))
                    {
                        if (iValue == iSplitDecimal)//跳过验证
                        {
                            return false;
                        }
                    }
                }
            }
            else if (((string)m_BOMPartRule_Condition).Contains("!="))
            {
                // "!=" is checked last. Because it contains neither "<" nor ">", no earlier branch
                // catches it.
                var tempSplit = ((string)m_BOMPartRule_Condition).Split(new string[] { "!=" }, StringSplitOptions.RemoveEmptyEntries);
                string strParm = tempSplit[0].TrimEnd().TrimStart();
                decimal iSplitDecimal;
                if (decimal.TryParse(tempSplit[1].TrimEnd().TrimStart(), out iSplitDecimal) && dicParm.ContainsKey(strParm))//判断当前参数赋值为数值
                {
                    if (decimal.TryParse(dicParm[strParm], out decimal iValue))
                    {
                        if (iValue != iSplitDecimal)//跳过验证
                        {
                            return false;
                        }
                    }
                }
            }
            // True is reached whenever no branch found a comparison that held.
            return true;
        }
    }
}
