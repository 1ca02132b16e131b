/*
 * Approves and unapproves process-route formulas by turning their stored condition rows into a SQL
 * case expression and saving it with the approval. WPFormula_Approve loads the formula header
 * through idal and picks a build path from FormulaOperateType: 0 for single conditions, 1 for a
 * horizontal/vertical matrix, 2 for multi-variable and 3 for BOM parameters. Each condition, value
 * and else text is passed through FormulaAttribute.cwb with the formula code and a label, and the
 * finished text goes to idal.WPFormula_Approve. Type 2 builds one expression per ID in the
 * comma-separated list and saves them all inside one DBHelper.ExecInTrans call.
 * WPFormula_UnApprove reverses this, and WPFormula_OutPutSQL only forwards to the data layer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Data;
using System.Linq;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;

using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DBWork;


namespace ZENROVIO.BLLWP
{
    #region BLLWPFormula 类
    /// <summary>
    /// 业务逻辑类
    /// </summary>
    public partial class BLLWPFormula : BLLObjectBase, IBLLWPFormula
    {
        #region WPFormula_Approve 方法
        /// <summary>
        /// 审批工艺路线配方
        /// </summary>
        /// <param name="FormulaID">工艺路线配方ID</param>
        /// <param name="FormulaIDStr">工艺路线配方ID数组，多个以“,”隔开</param>
        public void WPFormula_Approve(DALExecuteArgs args, t_BigID FormulaID, t_BigDesc FormulaIDStr)
        {
            //未传入配方ID时，取ID数组中的第一个
            if (!FormulaID.Value.HasValue)
            {
                // The ID list is consulted only when FormulaID has no value; a null or empty list
                // ends the call with nothing read or saved.
                string firstIDStr = FormulaIDStr.Value;
                if (string.IsNullOrEmpty(firstIDStr))
                {
                    return;
                }
                // RemoveEmptyEntries drops blank entries, so an input of ",12,15" yields 12 as the
                // first ID.
                string[] firstIDs = firstIDStr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                FormulaID = new t_BigID(Convert.ToInt64(firstIDs[0]));
            }
            //根据条件搜索配方单头
            DataTable dt = (DataTable)idal.WPFormula_Get(args, FormulaID);
            // A missing header makes the whole call a silent no-op.
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }
            DataRow headerRow = dt.Rows[0];
            //已审批的配方不再处理
            if (headerRow["IsApproved"] != DBNull.Value && Convert.ToBoolean(headerRow["IsApproved"]))
            {
                return;
            }
            // formulaCode goes into every cwb call for types 0 and 1, together with a label naming
            // the part being translated.
            string formulaCode = headerRow["FormulaCode"].ToString().Trim();
            string sElse = headerRow["ElseValueFormula"].ToString().Trim();
            // An empty else text stays empty, and the branches below then either omit the else
            // clause or store an empty expression.
            if (sElse != string.Empty)
            {
                // The else expression is translated once here and reused by all single-table
                // types. Type 2 reads and translates it again for each formula.
                sElse = ZENROVIO.Base.Common.Attribute.FormulaAttribute.cwb(formulaCode, "不满足所有条件时", sElse);
            }
            // A null column count means zero; with zero columns type 1 appends no when clauses and
            // falls back to the else text.
            int horColumnCount;
            if (headerRow["MoreConditionColumnCount"] == DBNull.Value)
            {
                horColumnCount = 0;
            }
            else
            {
                horColumnCount = Convert.ToInt32(headerRow["MoreConditionColumnCount"]);
            }
            // A header value of 25 is cut to 20, so at most HorCondition1 through HorCondition20
            // are read.
            if (horColumnCount > 20)
            {
                horColumnCount = 20;
            }
            // bomParmCode and doorParmDBType are used only by the type 3 cwf call.
            string bomParmCode = headerRow["BOMParmCode"].ToString().Trim();
            StringBuilder sbSQL = new StringBuilder();
            // A FormulaOperateType outside 0 to 3 matches no branch, so nothing is saved and the
            // formula stays unapproved.
            int formulaType = Convert.ToInt32(headerRow["FormulaOperateType"]);
            int doorParmDBType;
            if (headerRow["DoorParmDBType"] == DBNull.Value)
            {
                doorParmDBType = 0;
            }
            else
            {
                doorParmDBType = Convert.ToInt32(headerRow["DoorParmDBType"]);
            }

            if (formulaType == 0)
            {
                //单一条件
                DataTable detailTable = (DataTable)idalSingle.WPFormulaSingleCondition_Get(args, FormulaID);
                // With no detail rows the stored expression is only the else text, which may be
                // empty.
                if (detailTable != null && detailTable.Rows.Count != 0)
                {
                    sbSQL.Append("case ");
                    foreach (DataRow detailRow in detailTable.Rows)
                    {
                        string condition = detailRow["SingleCondition"].ToString();
                        string result = detailRow["FormulaValue"].ToString();
                        condition = ZENROVIO.Base.Common.Attribute.FormulaAttribute.cwb(formulaCode, "条件", condition);
                        result = ZENROVIO.Base.Common.Attribute.FormulaAttribute.cwb(formulaCode, "值", result);
                        // Each detail row becomes one when clause in row order; rows (c1, v1) and
                        // (c2, v2) with else e give "case  when c1 then v1  when c2 then v2  else
                        // e  end", where each part is the translated text.
                        sbSQL.AppendFormat(" when {0} then {1} ", condition, result);
                    }
                    if (sElse != string.Empty)
                    {
                        sbSQL.AppendFormat(" else {0} ", sElse);
                    }
                    sbSQL.Append(" end");
                }
                else
                {
                    sbSQL.Append(sElse);
                }
                //将配方修改为审批
                idal.WPFormula_Approve(args, FormulaID, new t_nText(sbSQL.ToString()));
            }
            else if (formulaType == 1)
            {
                //水平、垂直方向条件
                DataTable dtMoreCondition = (DataTable)idalMore.WPFormulaMoreCondition_Get(args, FormulaID);
                // Without at least one vertical row (RowIsHorConditon = 0) there is nothing to
                // tabulate, so only the else text is stored.
                if (dtMoreCondition == null || dtMoreCondition.Rows.Count == 0 || dtMoreCondition.Select("RowIsHorConditon = 0").Length == 0)
                {
                    sbSQL.Append(sElse);
                }
                else
                {
                    // The array length sets how many HorConditionN cell columns each vertical row
                    // is read for; if there is no horizontal row, its entries stay null and only
                    // the vertical conditions are used.
                    string[] horConditions = new string[horColumnCount];
                    DataRow[] horRows = dtMoreCondition.Select("RowIsHorConditon = 1");
                    if (horRows.Length != 0)
                    {
                        // Only the first horizontal row supplies column conditions; any further
                        // horizontal rows are ignored.
                        for (int i = 0; i < horColumnCount; i++)
                        {
                            string horCondition = horRows[0]["HorCondition" + (i + 1)].ToString();
                            horConditions[i] = ZENROVIO.Base.Common.Attribute.FormulaAttribute.cwb(formulaCode, "水平方向条件", horCondition);
                        }
                    }
                    DataRow[] verRows = dtMoreCondition.Select("RowIsHorConditon = 0");
                    sbSQL.Append("case ");
                    foreach (DataRow verRow in verRows)
                    {
                        string verCondition = verRow["VerCondition"].ToString();
                        // An empty vertical condition is not translated, so a cell can rest on its
                        // column condition alone.
                        if (!string.IsNullOrEmpty(verCondition))
                        {
                            verCondition = ZENROVIO.Base.Common.Attribute.FormulaAttribute.cwb(formulaCode, "垂直方向条件", verCondition);
                        }
                        // Cell j of a vertical row pairs with horizontal condition j, and empty
                        // cells are skipped; vertical "H>200", column "W>100" and cell "3" give "
                        // when (H>200) and (W>100) then 3 ". A cell whose row and column
                        // conditions are both empty is dropped.
                        for (int j = 0; j < horConditions.Length; j++)
                        {
                            string result = verRow["HorCondition" + (j + 1)].ToString();
                            if (string.IsNullOrEmpty(result))
                            {
                                continue;
                            }
                            result = ZENROVIO.Base.Common.Attribute.FormulaAttribute.cwb(formulaCode, "值", result);
                            string horCondition = horConditions[j];
                            // The parentheses in the combined form keep any or inside either side
                            // from binding across the and.
                            if (!string.IsNullOrEmpty(verCondition) && !string.IsNullOrEmpty(horCondition))
                            {
                                sbSQL.AppendFormat(" when ({0}) and ({1}) then {2} ", verCondition, horCondition, result);
                            }
                            else if (!string.IsNullOrEmpty(verCondition))
                            {
                                sbSQL.AppendFormat(" when {0} then {1} ", verCondition, result);
                            }
                            else if (!string.IsNullOrEmpty(horCondition))
                            {
                                sbSQL.AppendFormat(" when {0} then {1} ", horCondition, result);
                            }
                        }
                    }
                    //没有生成任何条件时，只保留不满足所有条件时的值
                    if (sbSQL.Length <= 5)
                    {
                        sbSQL.Clear();
                        sbSQL.Append(sElse);
                    }
                    else
                    {
                        if (sElse != string.Empty)
                        {
                            sbSQL.AppendFormat(" else {0} ", sElse);
                        }
                        sbSQL.Append(" end");
                    }
                }
                //将配方修改为审批
                idal.WPFormula_Approve(args, FormulaID, new t_nText(sbSQL.ToString()));
            }
            else if (formulaType == 2)
            {
                //多变量，按配方ID数组逐个生成sql，在同一事务中保存
                string formulaIDStr = FormulaIDStr.Value;
                if (string.IsNullOrEmpty(formulaIDStr))
                {
                    return;
                }
                string[] formulaIDs = formulaIDStr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // Keyed by ID so a repeated entry, as in "7,7", is built and saved only once,
                // keeping the first.
                Dictionary<long, string> multiVariableDict = new Dictionary<long, string>(0);
                foreach (string formulaIDItem in formulaIDs)
                {
                    // Convert.ToInt64 throws on a non-numeric entry, which happens before any
                    // approval is written.
                    long formulaID = Convert.ToInt64(formulaIDItem);
                    // A fresh builder for each formula keeps one ID's clauses out of the next ID's
                    // expression.
                    sbSQL = new StringBuilder();
                    dt = (DataTable)idal.WPFormula_Get(args, new t_BigID(formulaID));
                    // The else value is read from each formula's own header, not from the header
                    // loaded first, and translated with that formula's code like its conditions
                    // and values. A missing header gives an empty else.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        sElse = dt.Rows[0]["ElseValueFormula"].ToString().Trim();
                        if (sElse != string.Empty)
                        {
                            sElse = ZENROVIO.Base.Common.Attribute.FormulaAttribute.cwb(dt.Rows[0]["FormulaCode"].ToString().Trim(), "不满足所有条件时", sElse);
                        }
                    }
                    else
                    {
                        sElse = string.Empty;
                    }
                    DataTable dtMoreCondition = (DataTable)idal.WPFormulaMoreVariableHeader_Get(args, new t_BigID(formulaID));
                    if (dtMoreCondition != null && dtMoreCondition.Rows.Count > 0)
                    {
                        // Only the first variable header row is used.
                        long variableHeaderID = Convert.ToInt64(dtMoreCondition.Rows[0]["FormulaMoreVariableHeaderID"]);
                        int conditionColumnCount;
                        if (dtMoreCondition.Rows[0]["ConditionColumnCount"] == DBNull.Value)
                        {
                            conditionColumnCount = 0;
                        }
                        else
                        {
                            conditionColumnCount = Convert.ToInt32(dtMoreCondition.Rows[0]["ConditionColumnCount"]);
                        }
                        // FormulaIDType chooses which VariableN column of the detail rows supplies
                        // the value, e.g. 2 reads Variable2.
                        int variableWay = Convert.ToInt32(dtMoreCondition.Rows[0]["FormulaIDType"]);
                        if (conditionColumnCount > 0)
                        {
                            // At most ten condition columns, HorCondition1 through HorCondition10,
                            // are read.
                            if (conditionColumnCount > 10)
                            {
                                conditionColumnCount = 10;
                            }
                            DataTable dtMoreVariableDetail = (DataTable)idal.WPFormulaMoreVariableDetail_Get(args, new t_BigID(variableHeaderID));
                            if (dtMoreVariableDetail != null && dtMoreVariableDetail.Rows.Count > 0)
                            {
                                string variableColumn = "Variable" + variableWay;
                                sbSQL.Append("case ");
                                foreach (DataRow multiVariableRow in dtMoreVariableDetail.Rows)
                                {
                                    string result = multiVariableRow[variableColumn].ToString();
                                    if (string.IsNullOrEmpty(result))
                                    {
                                        continue;
                                    }
                                    result = ZENROVIO.Base.Common.Attribute.FormulaAttribute.cwb(dt.Rows[0]["FormulaCode"].ToString().Trim(), "值", result);
                                    // A detail row's non-empty condition columns are wrapped in
                                    // parentheses and joined with and; conditions "A=1" and "B=2"
                                    // with value "5" give " when (A=1) and (B=2) then 5 ". A row
                                    // with no value or no condition is skipped.
                                    List<string> conditions = new List<string>(0);
                                    for (int k = 0; k < conditionColumnCount; k++)
                                    {
                                        string condition = multiVariableRow["HorCondition" + (k + 1)].ToString();
                                        if (string.IsNullOrEmpty(condition))
                                        {
                                            continue;
                                        }
                                        condition = ZENROVIO.Base.Common.Attribute.FormulaAttribute.cwb(dt.Rows[0]["FormulaCode"].ToString().Trim(), "条件", condition);
                                        conditions.Add("(" + condition + ")");
                                    }
                                    if (conditions.Count <= 0)
                                    {
                                        continue;
                                    }
                                    string allCondition = string.Join(" and ", conditions.ToArray());
                                    sbSQL.AppendFormat(" when {0} then {1} ", allCondition, result);
                                }
                                // The same five-character "case " check as type 1 falls back to
                                // the else text when every row was skipped.
                                if (sbSQL.Length <= 5)
                                {
                                    sbSQL.Clear();
                                    sbSQL.Append(sElse);
                                }
                                else
                                {
                                    if (sElse != string.Empty)
                                    {
                                        sbSQL.AppendFormat(" else {0} ", sElse);
                                    }
                                    sbSQL.Append(" end");
                                }
                            }
                        }
                    }
                    // The builder is still empty when there is no variable header, no condition
                    // columns or no detail rows; the formula then gets only its else text.
                    if (sbSQL.Length == 0)
                    {
                        sbSQL.Append(sElse);
                    }
                    if (!multiVariableDict.ContainsKey(formulaID))
                    {
                        multiVariableDict.Add(formulaID, sbSQL.ToString());
                    }
                }
                //将配方修改为审批
                DBHelper.ExecInTrans(args, delegate(DALExecuteArgs transArgs)
                {
                    foreach (KeyValuePair<long, string> item in multiVariableDict)
                    {
                        idal.WPFormula_Approve(transArgs, new t_BigID(item.Key), new t_nText(item.Value));
                    }
                });
            }
            else if (formulaType == 3)
            {
                //BOM参数
                DataTable dtBOMParm = (DataTable)idalSingle.WPFormulaParmConditon_Get(args, FormulaID);
                if (dtBOMParm != null && dtBOMParm.Rows.Count != 0)
                {
                    // cwf builds the entire expression from the parameter rows, the BOM parameter
                    // code, the door parameter DB type and the translated else text; with no rows
                    // only the else text is stored.
                    sbSQL = ZENROVIO.Base.Common.Attribute.FormulaAttribute.cwf(dtBOMParm, bomParmCode, doorParmDBType, sElse);
                }
                else
                {
                    sbSQL.Append(sElse);
                }
                //将配方修改为审批
                idal.WPFormula_Approve(args, FormulaID, new t_nText(sbSQL.ToString()));
            }
        }
        #endregion
        #region WPFormula_UnApprove 方法
        /// <summary>
        /// 反审批工艺路线配方
        /// </summary>
        /// <param name="FormulaID">工艺路线配方ID</param>
        /// <param name="FormulaIDStr">工艺路线配方ID数组，多个以“,”隔开</param>
        public void WPFormula_UnApprove(DALExecuteArgs args, t_BigID FormulaID, t_BigDesc FormulaIDStr)
        {
            //根据条件搜索配方单头
            DataTable dt = (DataTable)idal.WPFormula_Get(args, FormulaID);
            // A missing header means nothing is unapproved.
            if (dt != null && dt.Rows.Count != 0)
            {
                int formulaType = Convert.ToInt32(dt.Rows[0]["FormulaOperateType"]);

                // For these types, only the approval state of FormulaID changes, and the generated
                // text is not cleared.
                if (formulaType == 0 || formulaType == 1 || formulaType == 3)
                {
                    //将配方修改为反审批
                    idal.WPFormula_UnApprove(args, FormulaID);
                    return;
                }
                // Type 2, or any other value, needs the ID list; an empty list returns without
                // unapproving anything, and FormulaID is used exactly as passed.
                string formulaIDStr = FormulaIDStr.Value;
                if (string.IsNullOrEmpty(formulaIDStr))
                {
                    return;
                }
                string[] formulaIDs = formulaIDStr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                //清除生成的sql，并将配方修改为反审批
                DBHelper.ExecInTrans(args, delegate(DALExecuteArgs transArgs)
                {
                    foreach (string formulaIDItem in formulaIDs)
                    {
                        idal.WPFormula_UpdateGenFormula(transArgs, new t_BigID(Convert.ToInt64(formulaIDItem)), new t_nText(""));
                    }
                    idal.WPFormula_UnApprove(transArgs, FormulaID);
                });
            }
        }
        #endregion

        #region WPFormula_OutPutSQL 方法
        /// <summary>
        /// 根据查询条件,查询配方，并生成最终SQL
        /// </summary>
        /// <param name="FormulaIDStr">工艺路线配方ID数组，多个以“,”隔开</param>
        /// <param name="GenSQL">生成的最终SQL</param>
        public void WPFormula_OutPutSQL(DALExecuteArgs args, t_BigDesc FormulaIDStr, out t_nText GenSQL)
        {
            // GenSQL is set entirely by the data-layer call.
            idal.WPFormula_OutPutSQL(args, FormulaIDStr, out GenSQL);
        }
        #endregion
    }
    #endregion
}
