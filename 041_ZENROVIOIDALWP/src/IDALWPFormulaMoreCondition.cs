/*
 * Declares the data-layer calls for a formula's many-condition grid, each keyed by a formula ID
 * and taking a DALExecuteArgs first: rows are inserted one per call with an out ID, and a
 * formula's rows can be read back as a DataTable, deleted or copied to another formula.
 */
namespace ZENROVIO.IDALWP
{
    using System.Data;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// 公式多条件判断Common数据操作层接口
    /// </summary>
    public interface IDALWPFormulaMoreCondition
    {
        /// <summary>
        /// Besides the formula ID, this takes an else-value formula and a condition column count,
        /// which DeleteOnly does not.
        /// </summary>
        void WPFormulaMoreCondition_Delete(DALExecuteArgs args, t_BigID FormulaID, t_Formula ElseValueFormula, t_ID MoreConditionColumnCount);
        /// <summary>
        /// A row has fixed slots HorCondition1 to HorCondition20 plus VerCondition, so at most 20
        /// horizontal conditions fit in a row. DetailIndex places the row, and the new row's ID
        /// comes back through the out parameter.
        /// </summary>
        void WPFormulaMoreCondition_Insert(DALExecuteArgs args, t_BigID FormulaID, t_Formula VerCondition, t_Formula HorCondition1, t_Formula HorCondition2, t_Formula HorCondition3, t_Formula HorCondition4, t_Formula HorCondition5, t_Formula HorCondition6, t_Formula HorCondition7, t_Formula HorCondition8, t_Formula HorCondition9, t_Formula HorCondition10, t_Formula HorCondition11, t_Formula HorCondition12, t_Formula HorCondition13, t_Formula HorCondition14, t_Formula HorCondition15, t_Formula HorCondition16, t_Formula HorCondition17, t_Formula HorCondition18, t_Formula HorCondition19, t_Formula HorCondition20, t_Bool RowIsHorConditon, t_ID DetailIndex, out t_BigID FormulaMoreConditionID);
        DataTable WPFormulaMoreCondition_Get(DALExecuteArgs args, t_BigID FormulaID);
        void WPFormulaMoreCondition_DeleteOnly(DALExecuteArgs args, t_BigID FormulaID);

        /// <summary>
        /// Takes the source formula ID first and the target FormulaIDNew second.
        /// </summary>
        void WPFormulaMoreCondition_Copy(DALExecuteArgs args, t_BigID FormulaID, t_BigID FormulaIDNew);
    }
}
