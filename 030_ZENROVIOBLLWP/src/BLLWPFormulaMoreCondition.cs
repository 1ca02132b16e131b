/*
 * Replaces the whole set of multi-condition formula rows for one formula and then, for some
 * formula types, regenerates and approves that formula's SQL. The DAL object for the
 * multi-condition table comes from the WP factory in the constructor, and a BLLWPFormula instance
 * handles reading and approving the parent formula. All database work in the save method runs
 * inside one transaction delegate. The new row ids are kept in a list and only copied onto the
 * caller's DataRows after that transaction call returns, and then the table's changes are
 * accepted.
 */
using System;
using System.Collections.Generic;
using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.BLLCommon;
using System.Data;
using ZENROVIO.DALFactorySBBase;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactorySM;

namespace ZENROVIO.BLLWP
{
    //数据处理：工序计价表多条件公式表
    public class BLLWPFormulaMoreCondition : BLLObjectBase
    {
        //工序计价表多条件公式表Opeartion   
        public IDALWPFormulaMoreCondition mWPFormulaMoreCondition;     

        /// <summary>
        /// Reads the parent formula's type flags and performs its SQL regeneration and approval
        /// after the conditions are saved.
        /// </summary>
        public BLLWPFormula mWPFormula;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLWPFormulaMoreCondition()
        {
            //根据数据库类型创建操作需要的所有对象实例
            mWPFormulaMoreCondition = (IDALWPFormulaMoreCondition)DALFactoryWP.DataOpeartion.CreateWPFormulaMoreCondition();            

            mWPFormula = new BLLWPFormula();
        }

        /// <summary>
        /// 获得存储过程类型的存储过程名字
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strReturn;
            // Only type 1221604 maps to a procedure name; any other value yields an empty string.
            switch (iSPType)
            {
                case 1221604:
                    strReturn = "WPFormulaMoreCondition_InsertUpdate";
                    break;
                default:
                    strReturn = "";
                    break;
            }

            return strReturn;
        }      
         
        #region 转向数据库操作部分

        /// <summary>
        /// 计价表多条件公式表-工序-插入，修改(新)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FormulaID"></param>
        /// <param name="ElseValueFormula"></param>
        /// <param name="FormulaOperateType"></param>
        /// <param name="MoreConditionColumnCount"></param>
        /// <param name="DTSingleCondition"></param>
        public void WPFormulaMoreCondition_InsertUpdate(
            DALExecuteArgs args, t_BigID FormulaID, t_Formula ElseValueFormula, t_Status FormulaOperateType,
            t_ID MoreConditionColumnCount, t_Table DTSingleCondition)
        {
            // Applied before the delegate is built, because the delete step also receives
            // ElseValueFormula.
            ElseValueFormula.IsNullToEmpty();  
            // Pairs each inserted DataRow with its new id, so the rows stay unmodified if the
            // transaction throws.
            List<KeyValuePair<DataRow, long>> listNewIds = new List<KeyValuePair<DataRow, long>>();
            // Stays null unless the delegate reaches the insert loop, which suppresses
            // AcceptChanges when no table was supplied.
            DataTable dtAccepted = null;
            DBHelper.ExecInTransDelegate execInTransDelegate = delegate(DALExecuteArgs e)
            {
                //删除原有的多条件公式
                mWPFormulaMoreCondition.WPFormulaMoreCondition_Delete(e, FormulaID, ElseValueFormula, MoreConditionColumnCount);

                DataTable DTMoreCondition = DTSingleCondition.Value;
                // With no table, the delete has already run, so the result is that every existing
                // condition row is removed and approval is skipped.
                if (DTMoreCondition == null)
                {
                    return;
                }
              
                foreach (DataRow row in DTMoreCondition.Rows)
                {
                    // A Deleted row's current values can't be read, so the row is not reinserted
                    // and its stored condition stays removed by the earlier delete.
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    t_BigID FormulaMoreConditionID = default(t_BigID);
                    //公式ID
                    mWPFormulaMoreCondition.WPFormulaMoreCondition_Insert(e,FormulaID ,
                        new t_Formula(row["VerCondition"]), 
                        new t_Formula(row["HorCondition1"]),
                        new t_Formula(row["HorCondition2"]),
                        new t_Formula(row["HorCondition3"]),
                        new t_Formula(row["HorCondition4"]),
                        new t_Formula(row["HorCondition5"]),
                        new t_Formula(row["HorCondition6"]),
                        new t_Formula(row["HorCondition7"]),
                        new t_Formula(row["HorCondition8"]),
                        new t_Formula(row["HorCondition9"]),
                        new t_Formula(row["HorCondition10"]),
                        new t_Formula(row["HorCondition11"]),
                        new t_Formula(row["HorCondition12"]),
                        new t_Formula(row["HorCondition13"]),
                        new t_Formula(row["HorCondition14"]),
                        new t_Formula(row["HorCondition15"]),
                        new t_Formula(row["HorCondition16"]),
                        new t_Formula(row["HorCondition17"]),
                        new t_Formula(row["HorCondition18"]),
                        new t_Formula(row["HorCondition19"]),
                        new t_Formula(row["HorCondition20"]),
                        new t_Bool(Convert.ToByte(row["RowIsHorConditon"] == null || row["RowIsHorConditon"] == System.DBNull.Value ? 0 : row["RowIsHorConditon"])),
                        new t_ID(row["DetailIndex"]),
                        out FormulaMoreConditionID);                    
                    
                    // The id returned through the out parameter is converted to long here so it
                    // can be written back later.
                    listNewIds.Add(new KeyValuePair<DataRow, long>(row, Convert.ToInt64(FormulaMoreConditionID.Value)));
                }

                // Set only after every insert succeeded inside the delegate.
                dtAccepted = DTMoreCondition;

                // A null result ends the delegate without approval; otherwise only the first row's
                // type flags are used.
                DataTable dtT = (DataTable)(mWPFormula.WPFormula_Get(e, FormulaID));
                if (dtT == null)
                {
                    return;
                }

                string strFormulaType = dtT.Rows[0]["FormulaParmType"].ToString();
                string strFormmlaIsSchema = dtT.Rows[0]["FormulaParmInitType"].ToString();//公式类型结构化标识

                bool bNeedApprove = false;
                // For example, type "0" with init type "1" needs approval, type "1" with init type
                // "0" does not, and types "5" or "6" always do whatever the init type is.
                if ("0" == strFormulaType || "1" == strFormulaType)
                {
                    if ("1" == strFormmlaIsSchema)
                    {
                        bNeedApprove = true;
                    }
                }
                else if ("5" == strFormulaType || "6" == strFormulaType)
                {
                    bNeedApprove = true;
                }

                if (bNeedApprove)
                {
                    t_nText GenerateSQL = default(t_nText);
                    //取导入的公式结构化内容，并解析公式
                    List<string> listFormulaResult;
                    // GenerateSQL is filled through the ref parameter; the empty lists and empty
                    // string are the other inputs for this call.
                    mWPFormula.WPFormula_GetFormula(e, new t_BigID(FormulaID.Value.Value), ref GenerateSQL,
                        new List<string>(), new List<string>(), out listFormulaResult, "");

                    // Normalized before being passed to the approval call.
                    GenerateSQL.IsNullToEmpty();
                    //修改公式的生成SQL
                    mWPFormula.WPFormula_ApproveOnly(e, new t_BigID(FormulaID.Value.Value), GenerateSQL);
                }
            };

            // Everything in the delegate runs in one transaction, so the delete, the inserts and
            // the approval stand or fail together; the ids are written back once it has committed.
            DBHelper.ExecInTrans(args, execInTransDelegate);
            // Runs only when ExecInTrans returns normally, so a failed save leaves the caller's
            // ids untouched.
            foreach (KeyValuePair<DataRow, long> item in listNewIds)
            {
                item.Key["FormulaMoreConditionID"] = item.Value;
            }
            if (dtAccepted != null)
            {
                // Marks the rows as unchanged, including the written-back ids, and drops the rows
                // that were in the Deleted state.
                dtAccepted.AcceptChanges();
            }
        }
        #endregion
    }
}
