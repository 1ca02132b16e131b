/*
 * Builds SQL case expressions from stored formula definitions and evaluates formulas after
 * parameter values change. WPFormula_GetFormula reads one formula and, by its operate type 0 to 3,
 * assembles case/when text from single conditions, a vertical-by-horizontal condition grid,
 * variable detail rows or parameter conditions. When fixation codes are given, it rewrites each
 * piece through SetRelateParmsValue, which also collects the parameter codes referenced.
 * WPFormula_CalTempByChangeCondition gathers variable formula IDs, loads the formula table and the
 * door parameter list, and lines supplied values up with every door parameter code. It then passes
 * the \r-separated code, value and type strings to WPFormula_CalTempByChangeParm, which evaluates
 * each formula's GenSQL.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Text;
using CYSAREX.DWPUB.DAL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALMM;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IBLLMM;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;
using f1 = ZENROVIO.Base.Common.Attribute.FormulaAttribute;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPFormula : BLLObjectBase, IBLLWPFormula
    {
        /// <summary>
        /// 参数改变触发重算
        /// </summary>
        /// <param name="BOMParmCodeStr">参数列</param>
        /// <param name="BOMDoorParmValueStr">参数列值</param>
        /// <param name="BOMDoorParmDBType">传入参数类型1是双精度浮点，2是浮点型</param>
        /// <param name="FormulaCodes">返回公式ID</param>
        /// <param name="FormulaCodeValues">返回结果集</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFormula_CalTempByChangeParm(DALExecuteArgs args, t_Table Formula, t_nText BOMParmCodeStr, t_nText BOMDoorParmValueStr, t_nText BOMDoorParmDBType, out t_nText FormulaCodes, out t_nText FormulaCodeValues)
        {
            // Three arrays from splitting the inputs on carriage return; index i in each refers to
            // the same parameter.
            string[] strParmCodeVS;
            string[] strParmCodeVA;
            string[] strParmCodeDT;
            // The three lists stay aligned by position: entry k of lisRelParm, lisRelValue and
            // lisDbType describes one parameter, and GetFormulaParmValue receives them together.
            List<int> lisDbType = new List<int>();
            List<string> lisRelParm = new List<string>();
            List<string> lisRelValue = new List<string>();
            // Both builders put a leading \r before every entry, so the first character is dropped
            // once at the end instead of tracking which entry comes first.
            StringBuilder sbFormulaCodes = new StringBuilder();
            StringBuilder sbFormulaCodeValues = new StringBuilder();
            IDALMMBOMDoorCal dalMMBOMDoorCal = DALFactoryMM.DALMMBOMDoorCal.dcfa();
            // Split keeps empty pieces, so a trailing or doubled \r yields blank entries; e.g.
            // values "1200\r\r" give ["1200", "", ""], and the blank values are still passed on.
            strParmCodeVS = BOMParmCodeStr.Value.ToString().Split(new char[] { '\r' });
            strParmCodeVA = BOMDoorParmValueStr.Value.ToString().Split(new char[] { '\r' });
            strParmCodeDT = BOMDoorParmDBType.Value.ToString().Split(new char[] { '\r' });
            // Only the code and value counts are compared; the type string is then read by the
            // same index.
            if (strParmCodeVS.Length == strParmCodeVA.Length)
            {
                for (int index = 0; index < strParmCodeVS.Length; index++)
                {
                    // Blank codes are skipped together with their value and type, so an empty
                    // input (splitting "" gives one blank entry) leaves all three lists empty
                    // without failing the count check.
                    if (strParmCodeVS[index] != "")
                    {
                        lisRelParm.Add(strParmCodeVS[index]);
                        lisRelValue.Add(strParmCodeVA[index]);
                        lisDbType.Add(ZENROVIO.Base.stringHelper.getInteger(strParmCodeDT[index]));
                    }
                }
                // Each row of the Formula table is one formula to evaluate; rows are taken in
                // table order, and that order is kept in both outputs.
                foreach (DataRow drParm in Formula.Value.Rows)
                {
                    string FormulaID = drParm["FormulaID"].ToString().Trim();
                    string FormulaCode = drParm["FormulaCode"].ToString().Trim();
                    string GenSQL = drParm["GenSQL"].ToString().Trim();
                    // The formula's own result type goes with the call, separate from the
                    // per-parameter types gathered above; this conversion sits outside the try, so
                    // its failure is not rewrapped.
                    int DoorParmDBType = Convert.ToInt32(drParm["DoorParmDBType"]);
                    // Rows without GenSQL are skipped and add neither an ID nor a value, so the
                    // two outputs stay the same length.
                    if (GenSQL != "")
                    {
                        try
                        {
                            // Every formula is evaluated against the same full parameter lists,
                            // and the returned text is appended as is.
                            string result = dalMMBOMDoorCal.GetFormulaParmValue(args, FormulaCode, GenSQL, lisRelParm, lisRelValue, lisDbType, DoorParmDBType);
                            // ID and value are appended only after the call returns, so an ID is
                            // never written without its value.
                            sbFormulaCodes.Append("\r" + FormulaID);
                            sbFormulaCodeValues.Append("\r" + result);
                        }
                        catch (Exception ex)
                        {
                            // The message is prefixed with the formula code so the caller can tell
                            // which formula failed; only the inner message is kept, not the
                            // original exception object.
                            throw new Exception("参数[" + FormulaCode + "]" + "：\n    " + ex.Message);
                        }
                    }
                }
                // Both outputs start as default and are filled only when at least one formula
                // produced a result.
                FormulaCodes = default(t_nText);
                FormulaCodeValues = default(t_nText);
                if (sbFormulaCodes.Length > 0)
                {
                    // Substring(1) drops the leading \r; e.g. IDs 7 and 9 build "\r7\r9" and
                    // return "7\r9", with the values in the same order.
                    FormulaCodes.SetValueWithObject(sbFormulaCodes.ToString().Substring(1));
                    FormulaCodeValues.SetValueWithObject(sbFormulaCodeValues.ToString().Substring(1));
                }
            }
            else
            {
                // Raised when code and value counts differ, e.g. three codes with two values.
                throw new Exception("传入参数与参数值不对称！");
            }
        }

        /// <summary>
        /// 生成单个公式
        /// </summary>
        /// <param name="GenerateSQL">产生公式SQL语句</param>
        /// <param name="FormulaID">公式ID </param>
        /// <param name="lstRelateParm">用到的参数编码</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFormula_GetFormula(DALExecuteArgs args, t_BigID FormulaID, ref t_nText GenerateSQL, List<string> listFixationParmCode, List<string> lisCodeCal, out List<string> lstRelateParm, string strParmCode)
        {
            // Created fresh on each call and filled only by SetRelateParmsValue, which runs for
            // every piece when fixation codes are given and otherwise only for non-blank vertical
            // conditions in the operate type 1 branch.
            lstRelateParm = new List<string>();  //存放公式中包含的参数
            // isParmValue means no fixation codes were given: pieces are then appended as raw
            // text; otherwise each piece is rewritten by SetRelateParmsValue before it is
            // appended.
            bool isParmValue = listFixationParmCode == null || listFixationParmCode.Count == 0;
            // With no ID nothing is read and GenerateSQL keeps the caller's value; the same holds
            // when the lookup returns no rows or the operate type is not 0 to 3.
            if (FormulaID.Value != null)
            {
                DataTable dtFormula = idal.WPFormula_GetFew(args, FormulaID);
                if (dtFormula != null && dtFormula.Rows.Count > 0)
                {
                    // Only the first returned row is used as the formula definition.
                    DataRow row = dtFormula.Rows[0];
                    string FormulaParmType = row["FormulaParmType"].ToString();
                    string FormulaParmInitType = row["FormulaParmInitType"].ToString();
                    // Set for base types 0 and 1 with init type 1, and for types 5 and 6; any
                    // other combination leaves it false.
                    bool isFixationParmCode = false;

                    switch (FormulaParmType)
                    {
                        case "0":       //基本-实数
                        case "1":       //基本-整数
                            if (FormulaParmInitType == "1")    //初始化表达式
                                isFixationParmCode = true;
                            break;
                        case "5":       //公式-实数
                        case "6":       //公式-整数
                            isFixationParmCode = true;
                            break;
                    }
                    // When the flag is false and IsApproved holds true, the stored GenerateSQL is
                    // returned without building anything and lstRelateParm stays empty; flagged
                    // formulas are rebuilt even when approved.
                    if (!isFixationParmCode)    //如果是固化公式则重新生成公式
                    {
                        if (dtFormula.Rows[0]["IsApproved"] != DBNull.Value && Convert.ToBoolean(dtFormula.Rows[0]["IsApproved"]))
                        {
                            string s = dtFormula.Rows[0]["GenerateSQL"].ToString();
                            GenerateSQL.SetValueWithObject(s);
                            return;
                        }
                    }

                    // Fallback expression, used as the else branch or as the whole result when no
                    // condition yields a when clause; an empty value means no else branch is
                    // emitted.
                    string sElseValueFormula = dtFormula.Rows[0]["ElseValueFormula"].ToString().Trim();
                    if (sElseValueFormula != string.Empty)
                    {
                        // The formula code and a label go with the text to f1.cwb, whose result
                        // replaces the text; conditions and values below go through the same call
                        // with other labels.
                        sElseValueFormula = f1.cwb(dtFormula.Rows[0]["FormulaCode"].ToString().TrimEnd(), "不满足所有条件时", sElseValueFormula);
                    }
                    // DBNull counts as zero columns; the cap of 20 bounds the
                    // HorCondition1..HorConditionN columns read in the operate type 1 branch.
                    int MoreConditionColumnCount = dtFormula.Rows[0]["MoreConditionColumnCount"] == DBNull.Value ? 0 : Convert.ToInt32(dtFormula.Rows[0]["MoreConditionColumnCount"]);
                    if (MoreConditionColumnCount > 20) { MoreConditionColumnCount = 20; }
                    // DBNull maps to 0; only the operate type 1 and type 3 branches read this
                    // value.
                    int DoorParmDBType = row["DoorParmDBType"] == DBNull.Value ? 0 : Convert.ToInt32(row["DoorParmDBType"]);
                    string BOMParmCode = row["BOMParmCode"].ToString().Trim();

                    StringBuilder sb = new StringBuilder();
                    // Selects how the expression is assembled: 0 from single conditions, 1 from a
                    // vertical-by-horizontal grid, 2 from variable detail rows, 3 from parameter
                    // conditions.
                    int FormulaOperateType = Convert.ToInt32(dtFormula.Rows[0]["FormulaOperateType"]);
                    if (FormulaOperateType == 0)
                    {
                        DataTable dtSingleCondition = idalSingle.WPFormulaSingleCondition_Get(args, FormulaID);
                        // With no conditions the result is the else formula alone, with no case
                        // wrapper, and possibly an empty string.
                        if (dtSingleCondition == null || dtSingleCondition.Rows.Count == 0)
                        {
                            if (isParmValue)
                            {
                                sb.Append(sElseValueFormula);
                            }
                            else
                            {
                                sb.AppendFormat(SetRelateParmsValue(strParmCode, sElseValueFormula, listFixationParmCode, lisCodeCal, lstRelateParm));
                            }
                        }
                        else
                        {
                            // Each condition row becomes one when/then pair in row order, so in
                            // the SQL case the earliest matching row decides the value.
                            sb.Append("case ");
                            foreach (DataRow rowSingleCondition in dtSingleCondition.Rows)
                            {
                                string SingleCondition = rowSingleCondition["SingleCondition"].ToString();
                                string FormulaValue = rowSingleCondition["FormulaValue"].ToString();
                                SingleCondition = f1.cwb(dtFormula.Rows[0]["FormulaCode"].ToString().TrimEnd(), "条件", SingleCondition);
                                FormulaValue = f1.cwb(dtFormula.Rows[0]["FormulaCode"].ToString().TrimEnd(), "值", FormulaValue);
                                if (isParmValue)
                                {
                                    sb.AppendFormat(" when {0} then {1} ", SingleCondition, FormulaValue);
                                }
                                else
                                {
                                    string strParmStr = string.Format(" when {0} then {1} ", SingleCondition, FormulaValue);
                                    // In the rewrite path the whole when/then fragment is
                                    // rewritten at once, so codes referenced in both condition and
                                    // value are collected.
                                    sb.AppendFormat(SetRelateParmsValue(strParmCode, strParmStr, listFixationParmCode, lisCodeCal, lstRelateParm));
                                }
                            }
                            if (sElseValueFormula != string.Empty)
                            {
                                if (isParmValue)
                                    sb.AppendFormat(" else {0} ", sElseValueFormula);
                                else
                                {
                                    string strParmStr = string.Format(" else {0} ", sElseValueFormula);
                                    sb.AppendFormat(SetRelateParmsValue(strParmCode, strParmStr, listFixationParmCode, lisCodeCal, lstRelateParm));
                                }
                            }
                            // The case is closed even without an else branch; SQL then yields null
                            // when no condition matches.
                            sb.Append(" end");
                        }
                        GenerateSQL.SetValueWithObject(sb.ToString());
                    }
                    else if (FormulaOperateType == 1)        //大表头
                    {
                        DataTable dtMoreCondition = idalMore.WPFormulaMoreCondition_Get(args, FormulaID);
                        // The grid counts as empty when there is no table, no rows or no vertical
                        // rows (RowIsHorConditon = 0); only the else formula is used then.
                        if (dtMoreCondition == null || dtMoreCondition.Rows.Count == 0 || dtMoreCondition.Select("RowIsHorConditon = 0").Length == 0)
                        {
                            if (isParmValue)
                            {
                                sb.Append(sElseValueFormula);
                            }
                            else
                            {
                                sb.AppendFormat(SetRelateParmsValue(strParmCode, sElseValueFormula, listFixationParmCode, lisCodeCal, lstRelateParm));
                            }
                        }
                        else
                        {
                            // One slot per horizontal column; if no horizontal row exists the
                            // slots stay null, every column is skipped later, and no when clauses
                            // result.
                            string[] HorConditions = new string[MoreConditionColumnCount];                            //声明最大水平方向条件
                            DataRow[] rowHorCondition = dtMoreCondition.Select("RowIsHorConditon = 1");
                            if (rowHorCondition.Length != 0)
                            {
                                for (int i = 0; i < MoreConditionColumnCount; i++)
                                {
                                    // Only the first horizontal row supplies the column headers;
                                    // e.g. with a count of 3, HorCondition1 to HorCondition3 are
                                    // read.
                                    string HorCondition = rowHorCondition[0]["HorCondition" + (i + 1)].ToString();
                                    HorCondition = f1.cwb(dtFormula.Rows[0]["FormulaCode"].ToString().TrimEnd(), "水平方向条件", HorCondition);
                                    HorConditions[i] = HorCondition;
                                }
                            }
                            // The variable is reused to hold the vertical rows, each of which can
                            // become one outer when clause.
                            rowHorCondition = dtMoreCondition.Select("RowIsHorConditon = 0");
                            sb.Append(" case ");
                            foreach (DataRow rowVerCondition in rowHorCondition)
                            {

                                string VerCondition = rowVerCondition["VerCondition"].ToString();
                                // Blank vertical conditions are kept as they are; non-blank ones
                                // pass through f1.cwb and then through SetRelateParmsValue, even
                                // when isParmValue is true.
                                if (!string.IsNullOrWhiteSpace(VerCondition))
                                {
                                    VerCondition = f1.cwb(dtFormula.Rows[0]["FormulaCode"].ToString().TrimEnd(), "垂直方向条件", VerCondition);
                                    VerCondition = SetRelateParmsValue(strParmCode, VerCondition, listFixationParmCode, lisCodeCal, lstRelateParm);
                                }

                                // sbC gathers the inner when/then pairs of this vertical row, one
                                // for each horizontal column that has both a header and a cell
                                // value.
                                StringBuilder sbC = new StringBuilder();
                                for (int i = 0; i < HorConditions.Length; i++)
                                {
                                    // The cell of this vertical row under column i + 1 is the
                                    // value for that column's horizontal condition.
                                    string FormulaValue = rowVerCondition["HorCondition" + (i + 1)].ToString();
                                    if (!string.IsNullOrWhiteSpace(FormulaValue))
                                    {

                                        FormulaValue = f1.cwb(dtFormula.Rows[0]["FormulaCode"].ToString().TrimEnd(), "值", FormulaValue);
                                        string HorValue = HorConditions[i];//水平条件值
                                        // The two branches differ only in that a non-zero door
                                        // parameter type replaces a blank value with 0 before it
                                        // is emitted.
                                        if (DoorParmDBType != 0)
                                        {
                                            if (!string.IsNullOrWhiteSpace(HorValue))
                                            {
                                                if (string.IsNullOrWhiteSpace(FormulaValue)) FormulaValue = "0";
                                                if (isParmValue)
                                                {
                                                    sbC.AppendFormat(" when {0} then {1} ", HorValue, FormulaValue);
                                                }
                                                else
                                                {
                                                    string strParmStr = string.Format(" when {0} then {1} ", HorValue, FormulaValue);
                                                    sbC.AppendFormat(SetRelateParmsValue(strParmCode, strParmStr, listFixationParmCode, lisCodeCal, lstRelateParm));
                                                }

                                            }
                                        }
                                        else
                                        {
                                            if (!string.IsNullOrWhiteSpace(HorValue))
                                            {
                                                if (isParmValue)
                                                {
                                                    sbC.AppendFormat(" when {0} then {1} ", HorValue, FormulaValue);
                                                }
                                                else
                                                {
                                                    string strParmStr = string.Format(" when {0} then {1} ", HorValue, FormulaValue);
                                                    sbC.AppendFormat(SetRelateParmsValue(strParmCode, strParmStr, listFixationParmCode, lisCodeCal, lstRelateParm));
                                                }
                                            }
                                        }
                                    }
                                }
                                // Every when fragment is longer than five characters, so this
                                // tests that at least one inner pair was added before the else
                                // branch is attached to the inner case.
                                if (sbC.Length > 5)
                                {
                                    if (sElseValueFormula != string.Empty)
                                    {
                                        if (isParmValue)
                                        {
                                            sbC.AppendFormat(" else {0} ", sElseValueFormula);
                                        }
                                        else
                                        {
                                            string strParmStr = string.Format(" else {0} ", sElseValueFormula);
                                            sbC.AppendFormat(SetRelateParmsValue(strParmCode, strParmStr, listFixationParmCode, lisCodeCal, lstRelateParm));
                                        }

                                    }
                                }
                                // Vertical rows without any inner pair add nothing; the others
                                // become "when <vertical> then ( case <pairs> end )".
                                if (sbC.ToString() != "")
                                {
                                    sb.Append(" when " + VerCondition);
                                    sb.Append(" then (");
                                    sb.Append(" case ");
                                    sb.Append(sbC.ToString());
                                    sb.Append(" end ");
                                    sb.Append(" )");
                                }
                            }
                            // sb began with " case ", six characters, so a greater length means at
                            // least one vertical row added a clause.
                            if (sb.Length > 6)
                            {
                                if (sElseValueFormula != string.Empty)
                                {
                                    if (isParmValue)
                                    {
                                        sb.AppendFormat(" else {0} ", sElseValueFormula);
                                    }
                                    else
                                    {
                                        string strParmStr = string.Format(" else {0} ", sElseValueFormula);
                                        sb.AppendFormat(SetRelateParmsValue(strParmCode, strParmStr, listFixationParmCode, lisCodeCal, lstRelateParm));
                                    }
                                }
                                sb.AppendFormat(" end");
                            }
                            else
                            {
                                // With no clause, the unused " case " is discarded and the else
                                // formula stands alone.
                                sb.Clear();
                                if (isParmValue)
                                {
                                    sb.Append(sElseValueFormula);
                                }
                                else
                                {
                                    sb.AppendFormat(SetRelateParmsValue(strParmCode, sElseValueFormula, listFixationParmCode, lisCodeCal, lstRelateParm));
                                }
                            }
                        }
                        GenerateSQL.SetValueWithObject(sb.ToString());
                    }
                    else if (FormulaOperateType == 2)        //大变量
                    {
                        // The variable header gives the detail key, the number of condition
                        // columns and which VariableN column holds the values.
                        DataTable dtMoreVariableHeader = idal.WPFormulaMoreVariableHeader_Get(args, FormulaID);
                        if (dtMoreVariableHeader != null && dtMoreVariableHeader.Rows.Count > 0)
                        {
                            Int64 FormulaMoreVariableHeaderID = Convert.ToInt64(dtMoreVariableHeader.Rows[0]["FormulaMoreVariableHeaderID"]);
                            int ConditionColumnCount = dtMoreVariableHeader.Rows[0]["ConditionColumnCount"] == DBNull.Value ? 0 : Convert.ToInt32(dtMoreVariableHeader.Rows[0]["ConditionColumnCount"]);
                            int FormulaIDType = Convert.ToInt32(dtMoreVariableHeader.Rows[0]["FormulaIDType"]);
                            // A DBNull or zero count skips the details and leaves sb empty, so the
                            // fallback below applies; counts above 10 are cut to 10.
                            if (ConditionColumnCount > 0)
                            {
                                if (ConditionColumnCount > 10) { ConditionColumnCount = 10; }
                                DataTable dtMoreVariableDetail = idal.WPFormulaMoreVariableDetail_Get(args, new t_BigID(FormulaMoreVariableHeaderID));
                                if (dtMoreVariableDetail != null && dtMoreVariableDetail.Rows.Count > 0)
                                {
                                    // FormulaIDType picks the value column; e.g. 2 reads Variable2
                                    // from each detail row.
                                    string sVariable = "Variable" + FormulaIDType;
                                    sb.Append("case ");
                                    foreach (DataRow drMoreVariableDetail in dtMoreVariableDetail.Rows)
                                    {
                                        string FormulaValue = drMoreVariableDetail[sVariable].ToString();
                                        // Detail rows with a blank value are skipped entirely,
                                        // whatever their conditions hold.
                                        if (!string.IsNullOrWhiteSpace(FormulaValue))
                                        {
                                            FormulaValue = f1.cwb(dtFormula.Rows[0]["FormulaCode"].ToString().TrimEnd(), "值", FormulaValue);
                                            List<string> sbCs = new List<string>(0);
                                            // Non-blank condition cells are wrapped in parentheses
                                            // and joined with and; e.g. cells that come back from
                                            // f1.cwb as a>1 and b<2 give (a>1) and (b<2).
                                            for (int i = 0; i < ConditionColumnCount; i++)
                                            {
                                                string FormulaCondition = drMoreVariableDetail["HorCondition" + (i + 1)].ToString();
                                                if (!string.IsNullOrWhiteSpace(FormulaCondition))
                                                {
                                                    FormulaCondition = f1.cwb(dtFormula.Rows[0]["FormulaCode"].ToString().TrimEnd(), "条件", FormulaCondition);
                                                    sbCs.Add("(" + FormulaCondition + ")");
                                                }
                                            }
                                            // A row whose condition cells are all blank emits
                                            // nothing, so it cannot turn into an unconditional
                                            // match.
                                            if (sbCs.Count > 0)
                                            {
                                                string condition = string.Join(" and ", sbCs.ToArray());
                                                if (isParmValue)
                                                {
                                                    sb.AppendFormat(" when {0} then {1} ", condition, FormulaValue);
                                                }
                                                else
                                                {
                                                    string strParmStr = string.Format(" when {0} then {1} ", condition, FormulaValue);
                                                    sb.AppendFormat(SetRelateParmsValue(strParmCode, strParmStr, listFixationParmCode, lisCodeCal, lstRelateParm));
                                                }
                                            }
                                        }
                                    }

                                    // sb began with "case ", five characters, so a longer text
                                    // means at least one when pair was added.
                                    if (sb.Length > 5)
                                    {
                                        if (sElseValueFormula != string.Empty)
                                        {
                                            if (isParmValue)
                                            {
                                                sb.AppendFormat(" else {0} ", sElseValueFormula);
                                            }
                                            else
                                            {
                                                string strParmStr = string.Format(" else {0} ", sElseValueFormula);
                                                sb.AppendFormat(SetRelateParmsValue(strParmCode, strParmStr, listFixationParmCode, lisCodeCal, lstRelateParm));
                                            }
                                        }
                                        sb.AppendFormat(" end");
                                    }
                                    else
                                    {
                                        // With no pair, the unused "case " is dropped and the else
                                        // formula is used alone.
                                        sb.Clear();
                                        if (isParmValue)
                                        {
                                            sb.Append(sElseValueFormula);
                                        }
                                        else
                                        {
                                            sb.AppendFormat(SetRelateParmsValue(strParmCode, sElseValueFormula, listFixationParmCode, lisCodeCal, lstRelateParm));
                                        }
                                    }
                                }
                            }
                        }
                        // Covers the missing header, the zero condition count and the empty detail
                        // table, all of which leave sb untouched.
                        if (sb.Length == 0)
                        {
                            if (isParmValue)
                            {
                                sb.Append(sElseValueFormula);
                            }
                            else
                            {
                                sb.AppendFormat(SetRelateParmsValue(strParmCode, sElseValueFormula, listFixationParmCode, lisCodeCal, lstRelateParm));
                            }
                        }
                        GenerateSQL.SetValueWithObject(sb.ToString());
                    }
                    else if (FormulaOperateType == 3)        //参数条件
                    {
                        DataTable dtParmConditon = idalSingle.WPFormulaParmConditon_Get(args, FormulaID);
                        if (dtParmConditon == null || dtParmConditon.Rows.Count == 0)
                        {
                            if (isParmValue)
                            {
                                sb.Append(sElseValueFormula);
                            }
                            else
                            {
                                sb.AppendFormat(SetRelateParmsValue(strParmCode, sElseValueFormula, listFixationParmCode, lisCodeCal, lstRelateParm));
                            }
                        }
                        else
                        {
                            // f1.cwf receives the condition rows, the formula's BOMParmCode, its
                            // door parameter type and the else formula, and returns the builder
                            // whose text is the result.
                            StringBuilder sbTmp = f1.cwf(dtParmConditon, BOMParmCode, DoorParmDBType, sElseValueFormula);
                            if (isParmValue)
                            {
                                // The returned builder replaces sb directly; in the rewrite path
                                // its text is rewritten instead and copied into the cleared sb.
                                sb = sbTmp;
                            }
                            else
                            {
                                string strParmStr = sbTmp.ToString();
                                string strRelateParm = SetRelateParmsValue(strParmCode, strParmStr, listFixationParmCode, lisCodeCal, lstRelateParm);
                                sb.Clear();
                                sb.Append(strRelateParm);
                            }
                        }
                        GenerateSQL.SetValueWithObject(sb.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites strFormula through GetFormulaRelateParm and merges the codes it reports into
        /// lstRelateParm without duplicates, keeping first-seen order; e.g. an existing [W] plus
        /// reported [H, W] gives [W, H]. The rewritten text from the out argument is returned, and
        /// WPFormula_GetFormula uses it in place of the original piece.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SetRelateParmsValue(string strParmCode, string strFormula, List<string> listFixationParmCode, List<string> lisCodeCal, List<string> lstRelateParm)
        {
            string strResult;
            foreach (string strRelateParm in GetFormulaRelateParm(strParmCode, strFormula, out strResult, listFixationParmCode, lisCodeCal))
            {
                if (!lstRelateParm.Contains(strRelateParm))
                {
                    lstRelateParm.Add(strRelateParm);
                }
            }
            return strResult;
        }

        /// <summary>
        /// 参数改变触发重算
        /// </summary>
        /// <param name="BOMParmCodeStr">参数列</param>
        /// <param name="BOMDoorParmValueStr">参数列值</param>
        /// <param name="BOMDoorParmDBType">传入参数类型1是双精度浮点，2是浮点型</param>
        /// <param name="FormulaID">变量标志号ID</param>
        /// <param name="FormulaIDStr">返回变量标志号列表（以逗号分隔）</param>
        /// <param name="FormulaMoreVariableHeaderID">大变量ID</param>
        /// <param name="AutoID">修改后的标志ID</param>
        /// <param name="FormulaParmType">参数类型</param>
        /// <param name="FormulaParmInitType">初始化类型</param>
        /// <param name="FormulaParm">返回参数表</param>
        /// <param name="FormulaCodes">返回公式ID</param>
        /// <param name="FormulaCodeValues">返回结果集</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFormula_CalTempByChangeCondition(DALExecuteArgs args, t_nText BOMParmCodeStr, t_nText BOMDoorParmValueStr, t_nText BOMDoorParmDBType, t_BigID FormulaID, t_BigDesc FormulaIDStr, t_BigID FormulaMoreVariableHeaderID, t_BigID AutoID, t_Status FormulaParmType, t_Status FormulaParmInitType, out t_Table FormulaParm, out t_nText FormulaCodes, out t_nText FormulaCodeValues)
        {
            string[] strFormulaCodeSZ;
            string[] strFormulaValueSZ;
            Dictionary<string, string> dicFormulaCodeSZ = new Dictionary<string, string>();
            DataTable dtBOMDoor;

            StringBuilder sbFormulaCodeSZ, sbFormulaValueSZ, sbDoorParmDBType;

            #region {@S0166}
            // The variable-header block runs only when an ID is given; it clears FormulaIDStr
            // first, so FormulaIDStr ends as null when no args row exists.
            Int64? DaConditionFormulaID = FormulaMoreVariableHeaderID.Value;
            if (DaConditionFormulaID != null)
            {
                string strFormulaIDStr = string.Empty;
                FormulaIDStr.SetValueWithObject(null);
                DataTable dtCal = idal.WPFormulaMoreVariableArgs_Get(args, FormulaMoreVariableHeaderID);
                try
                {
                    if (dtCal != null && dtCal.Rows.Count > 0)
                    {
                        DataRow row = dtCal.Rows[0];
                        // Columns Variable1FormulaID to Variable5FormulaID are read in order, and
                        // the non-blank ones are joined with commas; e.g. 11, blank, 13, blank,
                        // blank gives "11,13".
                        for (int V = 1; V < 6; V++)
                        {
                            string variableValue = row[string.Format("Variable{0}FormulaID", V.ToString())].ToString().Trim();
                            if (variableValue != "")
                            {
                                if (strFormulaIDStr != string.Empty)
                                {
                                    strFormulaIDStr = strFormulaIDStr + ",";
                                }
                                strFormulaIDStr = strFormulaIDStr + variableValue;
                            }
                        }
                        FormulaIDStr.SetValueWithObject(strFormulaIDStr);
                    }
                }
                finally
                {
                    // The table is disposed even if reading a column throws.
                    if (dtCal != null) { dtCal.Dispose(); }
                }
            }
            #endregion
            strFormulaCodeSZ = BOMParmCodeStr.Value.ToString().Split(new char[] { '\r' });
            strFormulaValueSZ = BOMDoorParmValueStr.Value.ToString().Split(new char[] { '\r' });

            // Each non-blank code maps to the value at the same index; a repeated code makes
            // Dictionary.Add throw ArgumentException.
            for (int i = 0; i < strFormulaCodeSZ.Length; i++)
            {
                if (strFormulaCodeSZ[i] != "")
                {
                    dicFormulaCodeSZ.Add(strFormulaCodeSZ[i], strFormulaValueSZ[i]);
                }
            }
            // FormulaParm, produced here, is the formula table evaluated at the end; the
            // FormulaIDStr built above is passed in.
            WPFormula_GetCalParm(args, FormulaID, FormulaIDStr, AutoID, FormulaParmType, FormulaParmInitType, out FormulaParm);
            // The door parameter list, not the caller's list, decides which codes are sent for
            // evaluation.
            dtBOMDoor = DALFactoryMM.DALMMBOMDoorCal.GetCalParm(args);
            sbFormulaCodeSZ = new StringBuilder();
            sbFormulaValueSZ = new StringBuilder();
            sbDoorParmDBType = new StringBuilder();
            // With no door parameters, both results stay default and no formula is evaluated.
            if (dtBOMDoor == null || dtBOMDoor.Rows.Count <= 0)
            {
                FormulaCodes = default(t_nText);
                FormulaCodeValues = default(t_nText);
                return;
            }
            #region 计算办公室参数拼接
            // Every door parameter is sent in table order with its DoorParmDBType, carrying the
            // supplied value or an empty one; e.g. door codes W, H, D with W=1200 give codes
            // "W\rH\rD" and values "1200\r\r". Supplied codes not in the list are dropped.
            foreach (DataRow row in dtBOMDoor.Rows)
            {
                string BOMParmCode = row["BOMParmCode"].ToString().Trim();
                if (dicFormulaCodeSZ.ContainsKey(BOMParmCode))
                {
                    sbFormulaCodeSZ.Append("\r" + BOMParmCode);
                    sbFormulaValueSZ.Append("\r" + dicFormulaCodeSZ[BOMParmCode]);
                    sbDoorParmDBType.Append("\r" + row["DoorParmDBType"].ToString());

                    // The supplied value is also written into the row's DefaultValue column.
                    row.SetField("DefaultValue", dicFormulaCodeSZ[BOMParmCode]);
                }
                else
                {
                    sbFormulaCodeSZ.Append("\r" + BOMParmCode);
                    sbFormulaValueSZ.Append("\r");
                    sbDoorParmDBType.Append("\r" + row["DoorParmDBType"].ToString());
                }
            }
            dtBOMDoor.Dispose();
            #endregion
            // Substring(1) removes the leading \r each builder starts with; the three strings then
            // split into equal counts and pass the count check in WPFormula_CalTempByChangeParm.
            if (sbFormulaCodeSZ.Length > 0)
            {
                WPFormula_CalTempByChangeParm(args, FormulaParm, new t_nText(sbFormulaCodeSZ.ToString().Substring(1)), new t_nText(sbFormulaValueSZ.ToString().Substring(1)), new t_nText(sbDoorParmDBType.ToString().Substring(1)), out FormulaCodes, out FormulaCodeValues);
            }
            else
            {
                // Empty texts split into a single blank code that is skipped, so the formulas are
                // evaluated with empty parameter lists.
                WPFormula_CalTempByChangeParm(args, FormulaParm, new t_nText(""), new t_nText(""), new t_nText(""), out FormulaCodes, out FormulaCodeValues);
            }
        }
    }
}
