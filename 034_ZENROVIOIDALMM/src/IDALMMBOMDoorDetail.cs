/*
 * Declares data access for the detail lines of a door bill of materials. Each line holds a child
 * item, a material series, a structure reference and eight attribute formulas with their values.
 * Attributes 1–3 are t_Qty and 4–8 are t_nDesc. GT style, fitting and model formulas and values,
 * install and layout settings are stored too. InsertItemStruct creates the structure record whose
 * ID a detail row refers to.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{
    public interface IDALMMBOMDoorDetail
    {
        /// <summary>
        /// Returns the new BOMDetailID through an out parameter, so the row gets its key only when
        /// this call runs. BOMDoorHeaderID ties the line to its header.
        /// </summary>
        void Insert(DALExecuteArgs args
            , out t_BigID BOMDetailID
            , t_BigID ChildItemNCodeID
            , t_BigID MeterialSeriesNCodeID
            , t_BigID BOMDoorHeaderID
            , t_BigID BOMDoorStructID
            , t_Desc BOMDoorStructNCodeName
            , t_Formula ItemAttrib1Formula
            , t_Formula ItemAttrib2Formula
            , t_Formula ItemAttrib3Formula
            , t_Formula ItemAttrib4Formula
            , t_Formula ItemAttrib5Formula
            , t_Formula ItemAttrib6Formula
            , t_Formula ItemAttrib7Formula
            , t_Formula ItemAttrib8Formula
            , t_Qty ChildItemQty
            , t_nDesc Description
            , t_Qty ItemAttrib1Value
            , t_Qty ItemAttrib2Value
            , t_Qty ItemAttrib3Value
            , t_nDesc ItemAttrib4Value
            , t_nDesc ItemAttrib5Value
            , t_nDesc ItemAttrib6Value
            , t_nDesc ItemAttrib7Value
            , t_nDesc ItemAttrib8Value
            , t_Status BOMDoorFormulaType
            , t_Desc UOM
            , t_Desc DoorIncisionQty
            , t_Formula GTStyleFormula
            , t_nDesc GTStyleValue
            , t_Formula GTFittingFormula
            , t_BigID GTFittingValue
            , t_Formula GTModelFormula
            , t_nDesc GTModelValue
            , t_ID DetailIndex
            , t_Bool IsForbidLabel 
            , t_BigID ChildItemValueMode
            , t_nDesc InStallDirection
            , t_Status DoorFanNameType
            , t_Status FittingInstallType 
            , t_Status LeafUnitType 
            , t_Bool IsLockFitting);

        /// <summary>
        /// Takes neither BOMDoorHeaderID nor BOMDoorFormulaType, so a detail's header and formula
        /// type can be set only by Insert.
        /// </summary>
        void Update(DALExecuteArgs args
            , t_BigID BOMDetailID
            , t_BigID ChildItemNCodeID
            , t_BigID MeterialSeriesNCodeID
            , t_BigID BOMDoorStructID
            , t_Desc BOMDoorStructNCodeName
            , t_Formula ItemAttrib1Formula
            , t_Formula ItemAttrib2Formula
            , t_Formula ItemAttrib3Formula
            , t_Formula ItemAttrib4Formula
            , t_Formula ItemAttrib5Formula
            , t_Formula ItemAttrib6Formula
            , t_Formula ItemAttrib7Formula
            , t_Formula ItemAttrib8Formula
            , t_Qty ChildItemQty
            , t_nDesc Description
            , t_Qty ItemAttrib1Value
            , t_Qty ItemAttrib2Value
            , t_Qty ItemAttrib3Value
            , t_nDesc ItemAttrib4Value
            , t_nDesc ItemAttrib5Value
            , t_nDesc ItemAttrib6Value
            , t_nDesc ItemAttrib7Value
            , t_nDesc ItemAttrib8Value
            , t_Desc UOM
            , t_Desc DoorIncisionQty
            , t_Formula GTStyleFormula
            , t_nDesc GTStyleValue
            , t_Formula GTFittingFormula
            , t_BigID GTFittingValue
            , t_Formula GTModelFormula
            , t_nDesc GTModelValue
            , t_ID DetailIndex
            , t_Bool IsForbidLabel
            , t_BigID ChildItemValueMode
            , t_nDesc InStallDirection
            , t_Status DoorFanNameType
            , t_Status FittingInstallType
            , t_Status LeafUnitType
            , t_Bool IsLockFitting);

        /// <summary>
        /// Takes only the header key and returns nothing, so it covers all detail lines of that
        /// header, not a single line.
        /// </summary>
        void VerifyStatus(DALExecuteArgs args, t_BigID BOMDoorHeaderID);

        /// <summary>
        /// Hands back a BOMDoorStructID for a structure name; that pair matches the BOMDoorStructID
        /// and BOMDoorStructNCodeName arguments of Insert and Update.
        /// </summary>
        void InsertItemStruct(DALExecuteArgs args
            , out t_BigID BOMDoorStructID
            , t_Desc BOMDoorStructNCodeName);

        void Delete(DALExecuteArgs args
            , t_BigID BOMDetailID);
    }
}
