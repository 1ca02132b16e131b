/*
 * Business-layer wrapper for lattice formulas and their single-condition rows, using a data-access
 * object that the constructor creates only when IsUseDB() is true. Formula insert, update and
 * delete forward their arguments directly. WPLatticeFormulaSingleCondition_InsertUpdate replaces
 * all stored conditions of one formula under ExecInTrans, inserts the caller's DataTable rows and
 * writes the new IDs back into that table.
 */
using System;
using System.Data;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLWP
{
    public class BLLWPLatticeFormula : BLLObjectBase
    {
        /// <summary>
        /// Null unless the constructor ran with IsUseDB() true, and every operation below depends
        /// on it.
        /// </summary>
        private IDALWPLatticeFormula mWPLatticeFormula = null;

        public BLLWPLatticeFormula()
            : base()
        {
            if (IsUseDB())
            {
                mWPLatticeFormula = (IDALWPLatticeFormula)DataOpeartion.CreateWPLatticeFormula();
            }
        }

        /// <summary>
        /// Casts the integer code to SPType and returns a name equal to the enum member's name for
        /// the four formula operations.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string result = "";

            switch ((SPType)iSPType)
            {
                case SPType.WPLatticeFormula_Insert:
                    result = "WPLatticeFormula_Insert";
                    break;
                case SPType.WPLatticeFormula_Update:
                    result = "WPLatticeFormula_Update";
                    break;
                case SPType.WPLatticeFormula_Delete:
                    result = "WPLatticeFormula_Delete";
                    break;
                case SPType.WPLatticeFormulaSingleCondition_InsertUpdate:
                    result = "WPLatticeFormulaSingleCondition_InsertUpdate";
                    break;
                // Unknown codes map to an empty string.
                default:
                    result = "";
                    break;
            }
            return result;
        }

        #region 格子公式

        /// <summary>
        /// 格子公式设置的插入
        /// </summary>
        public void WPLatticeFormula_Insert(DALExecuteArgs args, ref t_BigID LatticeFormulaID, t_Code FormulaCode, t_nDesc FormulaName, t_Status FormulaOperateType, t_Formula ElseValueFormula, t_nDesc Description)
        {
            mWPLatticeFormula.WPLatticeFormula_Insert(args, ref LatticeFormulaID, FormulaCode, FormulaName, FormulaOperateType, ElseValueFormula, Description);
        }

        /// <summary>
        /// 格子公式设置的编辑
        /// </summary>
        public void WPLatticeFormula_Update(DALExecuteArgs args, t_BigID LatticeFormulaID, t_Code FormulaCode, t_nDesc FormulaName, t_Status FormulaOperateType, t_Formula ElseValueFormula, t_nDesc Description)
        {
            mWPLatticeFormula.WPLatticeFormula_Update(args, LatticeFormulaID, FormulaCode, FormulaName, FormulaOperateType, ElseValueFormula, Description);
        }

        /// <summary>
        /// 格子公式设置的删除
        /// </summary>
        public void WPLatticeFormula_Delete(DALExecuteArgs args, t_BigID LatticeFormulaID)
        {
            mWPLatticeFormula.WPLatticeFormula_Delete(args, LatticeFormulaID);
        }

        /// <summary>
        /// 描述：保存格子计算公式时，对单个格子公式的操作
        /// </summary>
        public void WPLatticeFormulaSingleCondition_InsertUpdate(DALExecuteArgs args, t_BigID LatticeFormulaID, t_Formula ElseValueFormula, t_Table DTWPLatticeFormulaSingleCondition)
        {
            // ElseValueFormula goes through IsNullToEmpty before it is handed to the condition
            // delete.
            ElseValueFormula.IsNullToEmpty();

            // The delete and every insert run inside one ExecInTrans call and use the dbargs it
            // supplies, not the outer args.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs dbargs)
            {
                // The formula's existing conditions are removed first, so the table rows become
                // the complete new set rather than being merged in. With a null table, the formula
                // ends up with no conditions.
                mWPLatticeFormula.WPLatticeFormulaSingleCondition_Delete(dbargs, LatticeFormulaID, ElseValueFormula);

                DataTable dt = DTWPLatticeFormulaSingleCondition.Value;
                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Rows marked Deleted are skipped because their field values cannot be
                        // read. Leaving them out is what keeps them out of storage after the
                        // delete above. Example: three rows with one marked Deleted gives two
                        // inserts.
                        if (row.RowState == DataRowState.Deleted)
                            continue;
                        // Each row gets a fresh default ID, which the insert fills through ref.
                        t_BigID ID = default(t_BigID);
                        mWPLatticeFormula.WPLatticeFormulaSingleCondition_Insert(dbargs, ref ID, LatticeFormulaID, new t_Formula(row["SingleCondition"]), new t_Formula(row["FormulaValue"]));
                        // Writes the stored ID back, so the caller's row now identifies its saved
                        // record.
                        row["LatticeFormulaSingleConditionID"] = Convert.ToInt64(ID.Value);
                    }
                    // AcceptChanges marks the written rows unchanged and drops the Deleted ones
                    // from the table, so the table matches what was saved.
                    dt.AcceptChanges();
                }
            });
        }
        #endregion
    }
}
