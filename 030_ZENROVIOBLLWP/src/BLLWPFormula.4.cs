/*
 * Copies a formula block, looked up by its ID, onto a new door-structure, program and
 * parameter-type target, choosing a copy path from the block's operate type. The copy is refused
 * when the target door structure is approved or, with no door structure given, when the source row
 * is approved; an unknown formula ID returns without doing anything. Types 0, 1 and 3 copy the
 * single formula row through CopyFormulaRow and then pass a helper object's copy method to
 * ExecInTrans. Type 2 copies up to five variable formulas and requires their new copies to resolve
 * to at most one multi-condition multi-variable header before picking a with-header or
 * without-header copy. One WPFormulaDetailCopy instance carries the source row and target IDs to
 * every helper.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 网派V5-公式。
    /// </summary>
    public partial class BLLWPFormula : BLLObjectBase, IBLLWPFormula
    {
        #region IBLLWPFormula 成员
        /// <summary>
        /// 根据公式id 复制公式
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FormulaID">公式id</param>
        /// <param name="NewBOMDoorHeaderID">结构id</param>
        /// <param name="NewProgramID">程序id</param>
        /// <param name="NewFormulaParmTypeRefID">公式设定类型id</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPFormula_Copy(DALExecuteArgs args
            , t_BigID FormulaID
            , t_BigID NewBOMDoorHeaderID
            , t_BigID NewProgramID
            , t_BigID NewFormulaParmTypeRefID)
        {
            #region 复制公式设置明细
            #region 创建要复制的数据
            // This shared key object is handed to every copy helper below, so all branches read
            // the same target IDs and the parsed source row from it.
            WPFormulaDetailCopy keydata = new WPFormulaDetailCopy();
            keydata.Owner = this;
            keydata.NewBOMDoorHeaderID = NewBOMDoorHeaderID;
            keydata.NewProgramID = NewProgramID;
            keydata.NewFormulaParmTypeRefID = NewFormulaParmTypeRefID;
            keydata.FormulaID = FormulaID;
            #endregion
            // The source row is read before the approval check because the else branch needs its
            // IsApproved column.
            DataTable dtFormulaDetail = idal.WPFormula_Get(args, keydata.FormulaID);
            bool isApprove = false;
            #region 在复制之前先检查新单据是否可修改
            // A door-structure target is checked through its own approval flag; without one, the
            // source formula row's flag decides instead.
            if (keydata.NewBOMDoorHeaderID.Value.HasValue)
            {
                #region 检查新的门体结构是否还未审核
                isApprove = idal.MMBOMDoorHeader_HasApproved(args, keydata.NewBOMDoorHeaderID);
                if (isApprove == true)
                {
                    throw new Exception("公式BOM已审核，不能复制新公式块");
                }
                #endregion
            }
            else
            {
                #region 检查公式块是否还未审核
                if (dtFormulaDetail != null && dtFormulaDetail.Rows.Count > 0)
                {
                    object approved = dtFormulaDetail.Rows[0]["IsApproved"];
                    // A null or DBNull IsApproved counts as not approved, so only a stored true
                    // value blocks the copy.
                    isApprove = approved != null && approved != DBNull.Value && Convert.ToBoolean(approved);
                }
                if (isApprove == true)
                {
                    throw new Exception("复制的新公式块已审核，不能复制");
                }
                #endregion
            }
            #endregion
            //没有找到公式
            if (dtFormulaDetail == null || dtFormulaDetail.Rows.Count == 0)
            {
                // Not finding the formula is a silent no-op rather than an error, and it happens
                // only after the approval check has passed.
                return;
            }
            // From here on the first row is taken as the formula; any further rows returned for
            // the ID are ignored.
            keydata.FormulaRow = dtFormulaDetail.Rows[0];
            #region 检查公式块类型
            //分析公式作用模式
            keydata.FormulaOperateType = DotNetToSqlBase.DotNetToSql
                .Int(keydata.FormulaRow["FormulaOperateType"]);
            //分析公式初始化类型
            keydata.FormulaParmInitType = DotNetToSqlBase.DotNetToSql
                .Int(keydata.FormulaRow["FormulaParmInitType"]);
            // Init type 2 is resolved to a concrete value. It becomes 0 when a nonzero
            // door-structure or program ID is supplied and 1 otherwise. For example, door
            // structure 0 with program 57 gives 0, and neither set gives 1.
            if (keydata.FormulaParmInitType == 2)
            {
                bool hasTarget = false;
                if (keydata.NewBOMDoorHeaderID.Value.HasValue
                    && Convert.ToInt64(keydata.NewBOMDoorHeaderID.Value) != 0L)
                {
                    hasTarget = true;
                }
                else if (keydata.NewProgramID.Value.HasValue
                    && Convert.ToInt64(keydata.NewProgramID.Value) != 0L)
                {
                    hasTarget = true;
                }
                keydata.FormulaParmInitType = hasTarget ? 0 : 1;
            }
            #endregion
            #region 针对不同的公式块进行处理
            // Operate types 0 and 1 share one helper class and differ only in which copy method
            // runs in the transaction. Types other than 0 to 3 fall through without copying.
            if (keydata.FormulaOperateType == 0 || keydata.FormulaOperateType == 1)
            {
                #region 单公式块复制
                WPFormulaCopy_FormulaSet_Base formulaCopy = new WPFormulaCopy_FormulaSet_Base();
                formulaCopy.Detail = keydata;
                formulaCopy.NewFormulaID = default(t_BigID);
                // NewFormulaID starts with no value and is filled by reference, so the
                // transactional copy that follows can use the ID CopyFormulaRow produced.
                CopyFormulaRow(args, formulaCopy.Detail.FormulaRow
                    , formulaCopy.Detail.NewBOMDoorHeaderID
                    , formulaCopy.Detail.NewProgramID
                    , formulaCopy.Detail.NewFormulaParmTypeRefID
                    , formulaCopy.Detail.FormulaOperateType
                    , out formulaCopy.CopyResult
                    , ref formulaCopy.NewFormulaID);
                if (formulaCopy.Detail.FormulaOperateType == 0)
                {
                    //公式执行
                    DBHelper.ExecInTransDelegate fnExecInTrans_FormulaSet
                        = new DBHelper.ExecInTransDelegate(formulaCopy.CopyForOperateType0);
                    //执行
                    ExecInTrans(args, fnExecInTrans_FormulaSet);
                }
                else if (formulaCopy.Detail.FormulaOperateType == 1)
                {
                    DBHelper.ExecInTransDelegate fnExecInTrans_FormulaValue
                        = new DBHelper.ExecInTransDelegate(formulaCopy.CopyForOperateType1);
                    ExecInTrans(args, fnExecInTrans_FormulaValue);
                }
                #endregion
            }
            else if (keydata.FormulaOperateType == 2)
            {
                #region 多条件多变量公式块复制
                WPFormulaCopy_MoreValueSet_Base moreValueCopy = new WPFormulaCopy_MoreValueSet_Base();
                moreValueCopy.Detail = keydata;
                // A type-2 block whose header row is missing is skipped silently, like a missing
                // formula.
                DataTable dtMoreVariable = idal.WPFormulaMoreVariableHeader_Get(args, moreValueCopy.Detail.FormulaID);
                if (dtMoreVariable == null || dtMoreVariable.Rows.Count == 0)
                {
                    return;
                }
                DataRow drMoreVariable = dtMoreVariable.Rows[0];
                moreValueCopy.MoreVariableHeaderID = new t_BigID(drMoreVariable["FormulaMoreVariableHeaderID"]);
                moreValueCopy.ConditionColumnCount = new t_ID(drMoreVariable["ConditionColumnCount"]);
                //计算公式使用的编码
                List<string> formulaCodes = new List<string>(0);
                //新的多条件多变量公式块设定及其编码
                Dictionary<long, List<string>> headerCodes = new Dictionary<long, List<string>>(0);
                moreValueCopy.FormulaRows = new Dictionary<int, DataRow>(0);
                moreValueCopy.NewFormulaIDs = new Dictionary<int, t_BigID>(0);
                // The header row holds the columns Variable1FormulaID to Variable5FormulaID. A
                // variable slot with a null ID, or whose formula can no longer be found, is
                // skipped and leaves no entry under its index.
                for (int i = 1; i <= 5; i++)
                {
                    t_BigID variableFormulaID = default(t_BigID);
                    string varFormulaColName = string.Format("Variable{0}FormulaID", i);
                    if (drMoreVariable[varFormulaColName] != DBNull.Value)
                    {
                        variableFormulaID.SetValueWithObject(drMoreVariable[varFormulaColName]);
                    }
                    if (!variableFormulaID.Value.HasValue)
                    {
                        continue;
                    }
                    DataTable dtVariableFormula = idal.WPFormula_Get(args, variableFormulaID);
                    if (dtVariableFormula == null || dtVariableFormula.Rows.Count == 0)
                    {
                        continue;
                    }
                    DataRow drVariableFormula = dtVariableFormula.Rows[0];
                    t_nDesc formulaCode = new t_nDesc(drVariableFormula["FormulaCode"]);
                    // Codes are trimmed at the end so they compare equal to the trimmed codes
                    // returned by GetWPFormulaMoreVariableCode.
                    formulaCodes.Add(formulaCode.Value.TrimEnd());
                    t_BigID newFormulaID = default(t_BigID);
                    int copyResult;
                    CopyFormulaRow(args, drVariableFormula
                        , moreValueCopy.Detail.NewBOMDoorHeaderID
                        , moreValueCopy.Detail.NewProgramID
                        , moreValueCopy.Detail.NewFormulaParmTypeRefID
                        , moreValueCopy.Detail.FormulaOperateType
                        , out copyResult
                        , ref newFormulaID);
                    // Only a variable whose copy produced a new ID takes part in the header check.
                    // Its new formula must have a header, and that header's code list must contain
                    // the variable's code.
                    if (newFormulaID.Value.HasValue)
                    {
                        //找到对应的多条件多变量公式块设定
                        DataTable dtNewHeader = idal.WPFormulaMoreVariableHeader_Get(args, newFormulaID);
                        if (dtNewHeader == null || dtNewHeader.Rows.Count == 0)
                        {
                            throw new Exception(string.Format("编码[{0}]:找不到对应的公式块设置", formulaCode.Value));
                        }
                        t_BigID newHeaderID = new t_BigID(dtNewHeader.Rows[0]["FormulaMoreVariableHeaderID"]);
                        // Each header's code list is loaded once. Later variables that map to the
                        // same header reuse the list and are not checked against it again.
                        if (!headerCodes.ContainsKey(newHeaderID.Value.Value))
                        {
                            List<string> codeList = GetWPFormulaMoreVariableCode(args, newHeaderID);
                            if (!codeList.Contains(formulaCode.Value.TrimEnd()))
                            {
                                throw new Exception(string.Format("编码[{0}]:找不到对应的公式块设置", formulaCode.Value));
                            }
                            headerCodes.Add(newHeaderID.Value.Value, codeList);
                        }
                    }
                    // Both maps are keyed by the variable slot number 1 to 5, so the helpers can
                    // pair each source row with its new ID.
                    moreValueCopy.FormulaRows.Add(i, drVariableFormula);
                    moreValueCopy.NewFormulaIDs.Add(i, newFormulaID);
                }
                long headerID = 0L;
                // When the copied variables point to more than one header, the message groups each
                // code under the first header that lists it. Example: headers A {X,Y} and B {Z}
                // with codes [X,Z,Y] give "(Y,X)和(Z)".
                if (headerCodes.Count > 1)
                {
                    //检查多条件多变量公式块设定只出现一次
                    StringBuilder sbError = new StringBuilder();
                    foreach (long key in headerCodes.Keys)
                    {
                        StringBuilder sb = new StringBuilder();
                        //对应的公式编码列表
                        List<string> codeList = headerCodes[key];
                        // Walking backwards keeps the remaining indexes valid after RemoveAt, and
                        // removing a matched code stops it from being listed again under a later
                        // header.
                        for (int i = formulaCodes.Count - 1; i >= 0; i--)
                        {
                            string code = formulaCodes[i];
                            if (codeList.Contains(code))
                            {
                                sb.AppendFormat("{0},", code);
                                formulaCodes.RemoveAt(i);
                            }
                        }
                        if (sb.Length > 0)
                        {
                            sb.Remove(sb.Length - 1, 1);
                            sbError.AppendFormat("({0})和", sb.ToString());
                        }
                    }
                    if (sbError.Length > 0)
                    {
                        // Only the trailing one-character separator is dropped, because each group
                        // was appended with it.
                        sbError.Remove(sbError.Length - 1, 1);
                    }
                    throw new Exception(string.Format("以下的编码存在于不同的多条件多变量公式块设置中，不能更新：\r\n{0}", sbError.ToString()));
                }
                else if (headerCodes.Count == 1)
                {
                    // With exactly one header, every code that header lists must be among the
                    // copied variables' codes; if any remain after removing the used ones, the
                    // copy is rejected.
                    foreach (long key in headerCodes.Keys)
                    {
                        headerID = key;
                        List<string> codeList = headerCodes[key];
                        List<string> allCodes = new List<string>(codeList);
                        for (int i = codeList.Count - 1; i >= 0; i--)
                        {
                            if (formulaCodes.Contains(codeList[i]))
                            {
                                codeList.RemoveAt(i);
                            }
                        }
                        if (codeList.Count > 0)
                        {
                            string codes = string.Join(",", allCodes.ToArray());
                            throw new Exception(string.Format("", codes));
                        }
                    }
                }
                // IndexMap starts empty on both paths and is left for the helper methods to fill.
                moreValueCopy.IndexMap = new Dictionary<int, int>(0);
                if (headerCodes.Count == 0)
                {
                    // With no header, the new IDs collected in the loop are discarded before the
                    // copy runs, so CopyWithoutHeader starts from an empty NewFormulaIDs.
                    moreValueCopy.NewFormulaIDs.Clear();
                    DBHelper.ExecInTransDelegate fnExecInTrans_FormulaSet
                        = new DBHelper.ExecInTransDelegate(moreValueCopy.CopyWithoutHeader);
                    ExecInTrans(args, fnExecInTrans_FormulaSet);
                    return;
                }
                //多条件多变量公式块
                WPFormulaCopy_MoreValueHeader headerCopy = new WPFormulaCopy_MoreValueHeader();
                headerCopy.MoreValueSet = moreValueCopy;
                // The single header key found above becomes the target header for the with-header
                // copy.
                headerCopy.NewHeaderID = new t_BigID(new long?(headerID));
                DBHelper.ExecInTransDelegate fnExecInTrans_MoreValueMoreVariableFormula
                    = new DBHelper.ExecInTransDelegate(headerCopy.CopyWithHeader);
                //执行更新多条件多变量公式块
                ExecInTrans(args, fnExecInTrans_MoreValueMoreVariableFormula);
                #endregion
            }
            else if (keydata.FormulaOperateType == 3)
            {
                // Type 3 follows the same two-step pattern as types 0 and 1: the row is copied
                // first, then its transactional copy runs.
                WPFormulaCopy_OtherSet_Base otherCopy = new WPFormulaCopy_OtherSet_Base();
                otherCopy.Detail = keydata;
                otherCopy.NewFormulaID = default(t_BigID);
                CopyFormulaRow(args, otherCopy.Detail.FormulaRow
                    , otherCopy.Detail.NewBOMDoorHeaderID
                    , otherCopy.Detail.NewProgramID
                    , otherCopy.Detail.NewFormulaParmTypeRefID
                    , otherCopy.Detail.FormulaOperateType
                    , out otherCopy.CopyResult
                    , ref otherCopy.NewFormulaID);
                DBHelper.ExecInTransDelegate fnExecInTrans_OtherSet
                    = new DBHelper.ExecInTransDelegate(otherCopy.Copy);
                ExecInTrans(args, fnExecInTrans_OtherSet);
            }
            #endregion
            #endregion
        }
        /// <summary>
        /// 获取公式块使用的编码列表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="formulaMoreVariableHeaderID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<string> GetWPFormulaMoreVariableCode(DALExecuteArgs args, t_BigID formulaMoreVariableHeaderID)
        {
            // The result is an empty list when no code row exists, and the callers treat that as a
            // header listing no codes.
            List<string> codes = new List<string>(0);
            DataTable dtCodes = idal.WPFormulaMoreVariableHeader_GetCodes(args, formulaMoreVariableHeaderID);
            if (dtCodes != null && dtCodes.Rows.Count > 0)
            {
                // Only the first returned row is read, from the columns FormulaCode1 to
                // FormulaCode5.
                DataRow drCodes = dtCodes.Rows[0];
                for (int i = 1; i <= 5; i++)
                {
                    string ReplaceColName = string.Format("FormulaCode{0}", i);
                    string tempCode = drCodes[ReplaceColName].ToString().TrimEnd();
                    // A DBNull column becomes an empty string through ToString and is skipped as
                    // blank. A repeated code is kept once, so the list holds distinct trimmed
                    // codes in column order.
                    if (string.IsNullOrWhiteSpace(tempCode) == false && codes.Contains(tempCode) == false)
                    {
                        codes.Add(tempCode);
                    }
                }
            }
            return codes;
        }
        #endregion
    }
}
