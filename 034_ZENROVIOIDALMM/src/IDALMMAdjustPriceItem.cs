/*
 * Declares data access for adjust-price items of a project. Each item carries four formulas, for
 * price, number, condition and discount, and each formula is paired with a t_nDesc test value. The
 * item also holds a RoundType status and links to AdjustNCodeItemID and ProjectID.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{
    public interface IDALMMAdjustPriceItem
    {
        /// <summary>
        /// The new AdjustPriceItemID comes back as an out parameter, so callers have no key for the
        /// item until this call returns.
        /// </summary>
        void Insert(DALExecuteArgs args
            ,out t_BigID AdjustPriceItemID
            ,t_BigID AdjustNCodeItemID
            ,t_BigID ProjectID
            ,t_Formula PriceFormula
            ,t_nDesc PriceFormulaTestValue
            ,t_Formula NumFormula
            ,t_nDesc NumFormulaTestValue
            ,t_Formula ConditionFormula
            ,t_nDesc ConditionFormulaTestValue
            ,t_Formula DiscountFormula
            ,t_nDesc DiscountFormulaTestValue
            ,t_Status RoundType);

        /// <summary>
        /// Takes the same fields as Insert, but AdjustPriceItemID is an input that picks the row to
        /// overwrite.
        /// </summary>
        void Update(DALExecuteArgs args
            ,t_BigID AdjustPriceItemID
            ,t_BigID AdjustNCodeItemID
            ,t_BigID ProjectID
            ,t_Formula PriceFormula
            ,t_nDesc PriceFormulaTestValue
            ,t_Formula NumFormula
            ,t_nDesc NumFormulaTestValue
            ,t_Formula ConditionFormula
            ,t_nDesc ConditionFormulaTestValue
            ,t_Formula DiscountFormula
            ,t_nDesc DiscountFormulaTestValue
            ,t_Status RoundType);

        void Delete(DALExecuteArgs args
            ,t_BigID AdjustPriceItemID);
    }
}
