/*
 * Saves the condition rows of a formula by replacing them wholesale: each public method deletes
 * the stored rows for a FormulaID, then inserts every live row of the caller's DataTable inside
 * one DBHelper.ExecInTrans call. Each new ID is written back into that row. OnGetSPTypeMethod maps
 * numeric SP type codes to the two method names. After the single-condition save, the formula is
 * reread through the shared mWPFormula and, for some parameter types, its SQL is regenerated and
 * approved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 单个条件
    /// </summary>
    public class BLLWPFormulaSingleCondition : BLLObjectBase
    {
        /// <summary>
        /// 关系接口
        /// </summary>
        public IDALWPFormulaSingleCondition mWPFormulaSingleCondition;
        /// <summary>
        /// Formula business object used only after single conditions are saved, to read the
        /// formula's parameter types and to regenerate and approve its SQL.
        /// </summary>
        public BLLWPFormula mWPFormula;
        /// <summary>
        /// 关系构造方法
        /// </summary>
        public BLLWPFormulaSingleCondition()
        {
            mWPFormulaSingleCondition = (IDALWPFormulaSingleCondition)DataOpeartion.CreateWPFormulaSingleCondition();
            mWPFormula = new BLLWPFormula();
        }

        /// <summary>
        /// 函数执行，返回函数名称
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sRet;
            // Any code other than the two listed yields an empty string rather than a method name.
            switch (iSPType)
            {
                case 1221603:
                    sRet = "WPFormulaSingleCondition_InsertUpdate";
                    break;
                case 1221630:
                    sRet = "WPFormulaParmConditon_InsertUpdate";
                    break;
                default:
                    sRet = "";
                    break;
            }
            return sRet;
        }
        /// <summary>
        /// 公式单个条件判断维护
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FormulaID"></param>
        /// <param name="ElseValueFormula"></param>
        /// <param name="FormulaOperateType"></param>
        /// <param name="DTSingleCondition"></param>
        public void WPFormulaSingleCondition_InsertUpdate(DALExecuteArgs args, t_BigID FormulaID,
              t_Formula ElseValueFormula,
              t_Status FormulaOperateType,
              t_Table DTSingleCondition)
        {

            ElseValueFormula.IsNullToEmpty();
            //可以将带有应1件事有两个不相关的操作进行回归处理
            DBHelper.ExecInTransDelegate func = delegate(DALExecuteArgs e)
            {
                // Runs first so the inserts below become the complete new set of conditions;
                // ElseValueFormula goes to the delete call, not to any insert.
                mWPFormulaSingleCondition.WPFormulaSingleCondition_Delete(e, FormulaID, ElseValueFormula);

                DataTable dtDel = DTSingleCondition.Value;

                if (dtDel != null)
                {
                    foreach (DataRow dr in dtDel.Rows)
                    {
                        // A row already marked Deleted is not inserted again, and its fields could
                        // not be read through the indexer anyway.
                        if (dr.RowState == DataRowState.Deleted)
                            continue;
                        t_BigID NFormulaSingleConditionID = null;
                        mWPFormulaSingleCondition.WPFormulaSingleCondition_Insert(e, FormulaID, new t_Formula(dr["SingleCondition"]), new t_Formula(dr["FormulaValue"]), new t_ID(dr["DetailIndex"]), out NFormulaSingleConditionID);

                        // Copies the generated ID back into the caller's row, so the table
                        // afterwards holds the database keys.
                        dr["FormulaSingleConditionID"] = Convert.ToInt64((object)NFormulaSingleConditionID.Value);
                    }
                    // Marks all rows Unchanged and removes rows marked Deleted, so the caller's
                    // table matches what was stored.
                    dtDel.AcceptChanges();

                    // Read inside the same delegate, after the inserts, so the formula's current
                    // settings decide the step below.
                    DataTable dt = (DataTable)mWPFormula.WPFormula_Get(e, FormulaID);
                    if (dt != null)
                    {
                        String FormulaType = dt.Rows[0]["FormulaParmType"].ToString();
                        string FormulaParaminitType = dt.Rows[0]["FormulaParmInitType"].ToString();
                        bool bForumlIsNull = false;

                        // The flag is set for type "0" or "1" only when the init type is "1", and
                        // for type "5" or "6" always; e.g. type "1" with init type "0" leaves it
                        // false and skips regeneration.
                        switch (FormulaType)
                        {
                            case "0":
                            case "1":
                                if (FormulaParaminitType == "1")
                                {
                                    bForumlIsNull = true;
                                }
                                break;
                            case "5":
                            case "6":
                                bForumlIsNull = true;
                                break;
                        }

                        if (bForumlIsNull)
                        {
                            t_nText GenerateSQL = null;
                            List<String> lstFormula;
                            // Fills GenerateSQL through the ref argument; the empty lists and
                            // empty string are the inputs, and lstFormula is not used afterwards.
                            mWPFormula.WPFormula_GetFormula(e, new t_BigID(FormulaID.Value), ref GenerateSQL, new List<String>(), new List<String>(), out lstFormula, "");
                            GenerateSQL.IsNullToEmpty();
                            // Stores the newly generated SQL for the formula within the same
                            // DBHelper.ExecInTrans call.
                            mWPFormula.WPFormula_ApproveOnly(e, new t_BigID(FormulaID.Value), GenerateSQL);
                        }
                    }
                }
            };

            // Passes the caller's args so the delete, inserts and any regeneration all run inside
            // this single ExecInTrans call.
            DBHelper.ExecInTrans(args, func);
        }
        /// <summary>
        /// 函数参数存在判断维护
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FormulaID"></param>
        /// <param name="ElseValueFormula"></param>
        /// <param name="FormulaOperateType"></param>
        /// <param name="DTSingleCondition"></param>
        public void WPFormulaParmConditon_InsertUpdate(DALExecuteArgs args, t_BigID FormulaID,
              t_Formula ElseValueFormula,
              t_Status FormulaOperateType,
              t_Table DTSingleCondition)
        {

            ElseValueFormula.IsNullToEmpty();
            //可以将带有应1件事有两个不相关的操作进行回归处理
            DBHelper.ExecInTransDelegate func = delegate(DALExecuteArgs e)
            {
                // Same replace pattern as the single-condition method, but on parameter-condition
                // rows, and without any formula regeneration afterwards.
                mWPFormulaSingleCondition.WPFormulaParmConditon_Delete(e, FormulaID, ElseValueFormula);
                DataTable dtDel = DTSingleCondition.Value;

                if (dtDel != null)
                {
                    foreach (DataRow dr in dtDel.Rows)
                    {
                        if (dr.RowState == DataRowState.Deleted)
                            continue;
                        t_BigID NFormulaParmConditonID = null;
                        // Reads ParmConditionValue, FormulaValue and DetailIndex, so the table
                        // must have these columns as well as FormulaParmConditonID.
                        mWPFormulaSingleCondition.WPFormulaParmConditon_Insert(e, FormulaID, new t_Formula(dr["ParmConditionValue"]), new t_Formula(dr["FormulaValue"]), new t_ID(dr["DetailIndex"]), out NFormulaParmConditonID);

                        dr["FormulaParmConditonID"] = Convert.ToInt64((object)NFormulaParmConditonID.Value);
                    }
                    dtDel.AcceptChanges();
                }
            };
            DBHelper.ExecInTrans(args, func);
        }
    }
}
