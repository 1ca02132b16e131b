/*
 * Declares data access for the condition and value formula pairs that belong to one door BOM
 * formula, keyed by BOMDoorFormulaDetailID.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{
    public interface IDALMMBOMDoorFormulaDetail
    {
        void Insert(DALExecuteArgs args
            , out t_BigID BOMDoorFormulaDetailID
            , t_BigID BOMDoorFormulaID
            , t_nDesc ConditionFormula
            , t_nDesc ValueFormula);

        void Update(DALExecuteArgs args
            , t_BigID BOMDoorFormulaDetailID
            , t_BigID BOMDoorFormulaID
            , t_nDesc ConditionFormula
            , t_nDesc ValueFormula);

        void Delete(DALExecuteArgs args
            , t_BigID BOMDoorFormulaDetailID);

        /// <summary>
        /// Returns void, so it gives no rows back to the caller through its signature.
        /// </summary>
        void GetList(DALExecuteArgs args
            , t_BigID BOMDoorFormulaDetailID);

        /// <summary>
        /// Takes the parent BOMDoorFormulaID along with the detail key, and that detail key is
        /// typed t_nDesc rather than t_BigID.
        /// </summary>
        void DeleteBOMDoorFormulaDetailID(DALExecuteArgs args, t_BigID BOMDoorFormulaID, t_nDesc BOMDoorConditionFormulaDetailID);

    }
}
