/*
 * Declares data access for price-adjustment projects, the parent that bill parameters and
 * adjust-price items point to through ProjectID. It covers insert, rename, delete and copy, plus
 * one call that sets the project's pricing settings.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{
    public interface IDALMMAdjustPriceProject
    {
        void Insert(DALExecuteArgs args
            ,out t_BigID ProjectID
            ,t_nDesc ProjectName);

        void Update(DALExecuteArgs args
            ,t_BigID ProjectID
            ,t_nDesc ProjectName);

        void Delete(DALExecuteArgs args
            ,t_BigID ProjectID);

        /// <summary>
        /// Writes the project-level pricing settings, keyed only by ProjectID, and gives back
        /// nothing; these fields are not part of Insert or Update.
        /// </summary>
        void UpdateParmsFormula(DALExecuteArgs args
            ,t_BigID ProjectID
            ,t_Formula PriceFormula
            ,t_nDesc ProductName
            ,t_Qty PriceAreaQty
            ,t_Qty DoorFanQty
            ,t_Bool IsForbidEditPrice
            ,t_nDesc CustomerName
            ,t_Bool IsShowZeroAdjustPriceItem
            ,t_nDesc CustomerRegionNCodeName
            ,t_nDesc ProductClassification
            ,t_BigID CreditLevelNCodeID 
            ,t_Formula MeterialDiscountFormula 
            ,t_Formula DiscountFormula );

        /// <summary>
        /// The new project's key comes back through NewProjectID, built from SourceProjectID under
        /// the given ProjectName.
        /// </summary>
        void Copy(DALExecuteArgs args
            , out t_BigID NewProjectID
            ,t_BigID SourceProjectID
            ,t_nDesc ProjectName);
    }
}
