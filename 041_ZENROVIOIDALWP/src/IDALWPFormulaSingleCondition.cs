/*
 * Declares two parallel sets of data-layer calls keyed by formula ID, one for single-condition
 * rows and one for parameter-condition rows. Each set has an insert, a read, a copy and two kinds
 * of delete.
 */
namespace ZENROVIO.IDALWP
{
    using System.Data;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// 公式单判断条件Common数据操作层接口
    /// </summary>
    public interface IDALWPFormulaSingleCondition
    {
        /// <summary>
        /// Unlike DeleteOnly, this also takes an else-value formula.
        /// </summary>
        void WPFormulaSingleCondition_Delete(DALExecuteArgs args, t_BigID FormulaID, t_Formula ElseValueFormula);
        /// <summary>
        /// A row pairs one condition with one value and is placed by DetailIndex. The new row's ID
        /// comes back through the out parameter.
        /// </summary>
        void WPFormulaSingleCondition_Insert(DALExecuteArgs args, t_BigID FormulaID, t_Formula SingleCondition, t_Formula FormulaValue, t_ID DetailIndex, out t_BigID FormulaSingleConditionID);
        DataTable WPFormulaSingleCondition_Get(DALExecuteArgs args, t_BigID FormulaID);
        void WPFormulaSingleCondition_DeleteOnly(DALExecuteArgs args, t_BigID FormulaID);

        void WPFormulaSingleCondition_Copy(DALExecuteArgs args, t_BigID FormulaID, t_BigID FormulaIDNew);

        void WPFormulaParmConditon_DeleteOnly(DALExecuteArgs args, t_BigID FormulaID);

        /// <summary>
        /// Takes the source formula ID first and the target second, as
        /// WPFormulaSingleCondition_Copy does.
        /// </summary>
        void WPFormulaParmConditon_Copy(DALExecuteArgs args, t_BigID FormulaID, t_BigID FormulaIDNew);

        /// <summary>
        /// Has the same signature as WPFormulaSingleCondition_Delete, taking an else-value formula
        /// besides the formula ID.
        /// </summary>
        void WPFormulaParmConditon_Delete(DALExecuteArgs args, t_BigID FormulaID, t_Formula ElseValueFormula);

        void WPFormulaParmConditon_Insert(DALExecuteArgs args, t_BigID FormulaID, t_Formula ParmConditionValue, t_Formula FormulaValue, t_ID DetailIndex, out t_BigID FormulaParmConditonID);

        DataTable WPFormulaParmConditon_Get(DALExecuteArgs args, t_BigID FormulaID);
    }
}
