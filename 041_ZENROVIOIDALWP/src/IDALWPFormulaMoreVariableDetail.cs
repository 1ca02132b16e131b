/*
 * Declares the data-layer calls for the detail rows of a many-variable formula header, each keyed
 * by FormulaMoreVariableHeaderID.
 */
namespace ZENROVIO.IDALWP
{
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// 型材公式多变量判断条件表头Common数据操作层接口
    /// </summary>
    public interface IDALWPFormulaMoreVariableDetail
    {
        /// <summary>
        /// Takes a FormulaIDs string, a column count and an else-value formula along with the
        /// header ID.
        /// </summary>
        void WPFormulaMoreVariableDetail_Delete(DALExecuteArgs args, t_BigID FormulaMoreVariableHeaderID, t_nDesc FormulaIDs, t_ID MoreConditionColumnCount, t_Formula ElseValueFormula);
        /// <summary>
        /// A row has ten condition slots and five variable slots, with ConditionColumnCount and
        /// DetailIndex passed beside them. The new row's ID comes back through the out parameter.
        /// </summary>
        void WPFormulaMoreVariableDetail_Insert(DALExecuteArgs args, t_BigID FormulaMoreVariableHeaderID, t_Formula HorCondition1, t_Formula HorCondition2, t_Formula HorCondition3, t_Formula HorCondition4, t_Formula HorCondition5, t_Formula HorCondition6, t_Formula HorCondition7, t_Formula HorCondition8, t_Formula HorCondition9, t_Formula HorCondition10, t_Formula Variable1, t_Formula Variable2, t_Formula Variable3, t_Formula Variable4, t_Formula Variable5, t_ID ConditionColumnCount, t_ID DetailIndex, out t_BigID FormulaMoreVariableDetailID);
    }
}
