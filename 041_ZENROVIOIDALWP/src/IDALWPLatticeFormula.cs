/*
 * Declares insert, update and delete for lattice formulas, each with a code, name, operate type,
 * else-value formula and description. It also declares insert and delete for single conditions
 * tied to a formula by LatticeFormulaID.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPLatticeFormula
    {
        #region WPLatticeFormula
        void WPLatticeFormula_Insert(DALExecuteArgs args, ref t_BigID LatticeFormulaID, t_Code FormulaCode, t_nDesc FormulaName, t_Status FormulaOperateType, t_Formula ElseValueFormula, t_nDesc Description);
        void WPLatticeFormula_Update(DALExecuteArgs args, t_BigID LatticeFormulaID, t_Code FormulaCode, t_nDesc FormulaName, t_Status FormulaOperateType, t_Formula ElseValueFormula, t_nDesc Description);
        void WPLatticeFormula_Delete(DALExecuteArgs args, t_BigID LatticeFormulaID);
        void WPLatticeFormulaSingleCondition_Delete(DALExecuteArgs args, t_BigID LatticeFormulaID, t_Formula ElseValueFormula);
        /// <summary>
        /// The condition ID is passed by ref, so the caller must assign it before the call and
        /// reads the value left in it afterwards.
        /// </summary>
        void WPLatticeFormulaSingleCondition_Insert(DALExecuteArgs args, ref t_BigID LatticeFormulaSingleConditionID, t_BigID LatticeFormulaID, t_Formula SingleCondition, t_Formula FormulaValue);
        #endregion
    }
}
