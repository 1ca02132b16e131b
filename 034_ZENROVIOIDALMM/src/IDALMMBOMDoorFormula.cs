/*
 * Declares data access for formulas attached to a door BOM header. Each formula has a code, name,
 * DB type, parameter formula, value, final formula and input type. Full insert, update and delete
 * are offered, along with a reduced update and a copy call.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{
    public interface IDALMMBOMDoorFormula
    {
        /// <summary>
        /// The new BOMDoorFormulaID comes back as an out parameter.
        /// </summary>
        void Insert(DALExecuteArgs args
            , out t_BigID BOMDoorFormulaID
            , t_BigID BOMDoorHeaderID
            , t_Code FormulaCode
            , t_nDesc FormulaName
            , t_Status DoorParmDBType
            , t_nText ParmFormula
            , t_nDesc FormulaValue
            , t_nDesc Description
            , t_Status FormulaType
            , t_Status BOMFormulaType
            , t_Formula FinalFormula
            , t_Status InputType);

        void Update(DALExecuteArgs args
            , t_BigID BOMDoorFormulaID
            , t_BigID BOMDoorHeaderID
            , t_Code FormulaCode
            , t_nDesc FormulaName
            , t_Status DoorParmDBType
            , t_nText ParmFormula
            , t_nDesc FormulaValue
            , t_nDesc Description
            , t_Status FormulaType
            , t_Status BOMDoorFormulaType
            , t_Formula FinalFormula
            , t_Status InputType);

        void Delete(DALExecuteArgs args
            , t_BigID BOMDoorFormulaID);

        /// <summary>
        /// Takes no key, unlike GetMMBOMDoorFormulaValue, so it does not narrow the result to one
        /// door header.
        /// </summary>
        DataTable GetMMBOMDoorFormula(DALExecuteArgs args);

        DataTable GetMMBOMDoorFormulaValue(DALExecuteArgs args, t_BigID BOMDoorHeaderID);

        /// <summary>
        /// Changes only code, name and type of an existing formula; the header, formulas and values
        /// are not part of this call.
        /// </summary>
        void Update4Detail(DALExecuteArgs args
            , t_BigID BOMDoorFormulaID
            , t_Code FormulaCode
            , t_nDesc FormulaName
            , t_Status FormulaType);

        /// <summary>
        /// Creates a formula from SourceBOMDoorFormulaID under a new code and name, and returns the
        /// new key through an out parameter.
        /// </summary>
        void Copy(DALExecuteArgs args
            , out t_BigID BOMDoorFormulaID
            , t_BigID SourceBOMDoorFormulaID
            , t_Code FormulaCode
            , t_nDesc FormulaName);
    }
}
