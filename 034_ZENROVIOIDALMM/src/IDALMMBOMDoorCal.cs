/*
 * Declares the data access used to calculate a door bill of materials. Readers return DataTables
 * keyed mostly by BOMDoorHeaderID: parameters, formulas, images, header and details.
 * String-returning methods evaluate a formula for a parameter code. Update methods write results
 * back and take SessionID and LoginName. Parameter codes, values and database types are passed as
 * separate lists. The 4Gen variants take only codes and formulas, with no values or types.
 */
using System.Collections.Generic;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{
    public interface IDALMMBOMDoorCal
    {
        /// <summary>
        /// Fixation parameters for one door header; their codes, values and DB types match the list
        /// shapes that the evaluators below accept.
        /// </summary>
        DataTable GetFixationParm(DALExecuteArgs args, t_BigID BOMDoorHeaderID);

        /// <summary>The parameters of an item's door header with their values and whether each must be filled in (CaculateCanEdit).</summary>
        DataTable GetBOMDoorAttrParmsMust(DALExecuteArgs args, t_BigID ItemNCodeID);

        /// <summary>
        /// Formulas defined for one door header.
        /// </summary>
        DataTable GetDoorFormula(DALExecuteArgs args, t_BigID BOMDoorHeaderID);

        /// <summary>
        /// Image rows of a door header; their BOMDoorDetailImageID keys feed
        /// GetMMBOMDoorImageFormula, UpdateImage and SetCurrentSteelImageID.
        /// </summary>
        DataTable GetMMBOMDoorImage(DALExecuteArgs args, t_BigID BOMDoorHeaderID);
        
        /// <summary>
        /// Keyed by an image ID, not by a header, so it returns the formulas of a single image.
        /// </summary>
        DataTable GetMMBOMDoorImageFormula(DALExecuteArgs args, t_BigID BOMDoorDetailImageID);

        DataTable GetBOMDoorHeader(DALExecuteArgs args, t_BigID BOMDoorHeaderID);

        DataTable GetBOMDoorDetail(DALExecuteArgs args, t_BigID BOMDoorHeaderID);

        /// <summary>
        /// A second detail query for the same header key, alongside GetBOMDoorDetail.
        /// </summary>
        DataTable GetBOMDoorDetailFew(DALExecuteArgs args, t_BigID BOMDoorHeaderID);


        /// <summary>
        /// Unlike the other GetFormulaParmValue overloads, it takes no parameter lists, only the
        /// code and the formula text.
        /// </summary>
        string GetFormulaParmValueNotParm(DALExecuteArgs args, string strCode, string strFormula);


        /// <summary>
        /// Returns a single t_Formula rather than a table; its type matches the
        /// strBOMDoorConstraint argument of VefiyBOMDoorConstraint.
        /// </summary>
        t_Formula GetBOMDoorConstraint(DALExecuteArgs args, t_BigID BOMDoorHeaderID);

        /// <summary>
        /// This overload also takes lstAllParms next to the parameter names, values and DB types.
        /// The overload further down takes CurrentCodeDBType instead.
        /// </summary>
        string GetFormulaParmValue(DALExecuteArgs args, string strCode, string strFormula, List<string> lstAllParms, List<string> lstParms, List<string> lstParmsValue, List<int> listFixationDBType);

        /// <summary>
        /// Returns nothing, so the check gives the caller no value back through its signature.
        /// </summary>
        void VefiyBOMDoorConstraint(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID lConfigurationHeaderID, t_Formula strBOMDoorConstraint, List<string> lstParms, List<string> lstParmsValue, List<int> listFixationDBType);

        /// <summary>
        /// Receives values and types as well as formulas. UpdateDetailFormula4Gen takes the same
        /// header and code list but only the formulas.
        /// </summary>
        void UpdateDetailFormula(DALExecuteArgs args
            ,t_BigID SessionID
            ,t_nUser LoginName
            ,t_BigID BOMDoorHeaderID
            ,List<string> listFormulaParmCode
            ,List<string> listFormulaParmValue
            ,List<int> listFormulaParmType
            ,List<string> listFixationParmFormula);

        /// <summary>
        /// Targets one image of a header through BOMDoorDetailImageID, with parameter codes and
        /// values plus the image formulas.
        /// </summary>
        void UpdateImage(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMDoorHeaderID, t_BigID BOMDoorDetailImageID, List<string> listFormulaParmCode, List<string> listFormulaParmValue, List<string> listImageFormula);

        /// <summary>
        /// Keyed by BomDetailID, not by header. It takes the computed attribute, quantity, price
        /// and GT values first, then the formula strings with the 4Gen suffix.
        /// </summary>
        void UpdateBOMDoorDetail(DALExecuteArgs args
            ,t_BigID SessionID
            ,t_nUser LoginName
            ,t_BigID BomDetailID
            ,t_Qty decItemAttrib1
            ,t_Qty decItemAttrib2
            ,t_Qty decItemAttrib3
            ,t_nDesc strItemAttrib4
            ,t_nDesc strItemAttrib5
            ,t_nDesc strItemAttrib6
            ,t_Qty decChildItemQty
            ,t_Qty decChildItemSndQty
            ,t_Price decBOMDoorAddPriceValue
            ,t_Float decChildSndUOMRate
            ,t_Price decBOMDoorAddPrice
            ,t_BigID GTStyleValue
            ,t_BigID GTFittingValue
            ,t_nDesc GTModelValue
            ,string strItemAttrib1Formula4Gen
            ,string strItemAttrib2Formula4Gen
            ,string strItemAttrib3Formula4Gen
            ,string strItemAttrib4Formula4Gen
            ,string strItemAttrib5Formula4Gen
            ,string strItemAttrib6Formula4Gen
            ,string strChildItemQtyFormula4Gen
            ,string strGTStyleFormula4Gen
            ,string strGTFittingFormula4Gen
            ,string strGTModelFormula4Gen);

        void UpdateDetailFormula4Gen(DALExecuteArgs args
                   , t_BigID SessionID
                   , t_nUser LoginName
                   , t_BigID BOMDoorHeaderID
                   , List<string> listFormulaParmCode
                   , List<string> listFixationParmFormula);

        void UpdateImage4Gen(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMDoorHeaderID, t_BigID BOMDoorDetailImageID, List<string> listFormulaParmCode, List<string> listImageFormula);

        /// <summary>
        /// Takes only the six attribute formulas and the child quantity formula; the GT style,
        /// fitting and model formulas of UpdateBOMDoorDetail are not part of it.
        /// </summary>
        void UpdateBOMDoorDetail4Gen(DALExecuteArgs args
            , t_BigID SessionID
            , t_nUser LoginName
            , t_BigID BomDetailID
            , string strItemAttrib1Formula4Gen
            , string strItemAttrib2Formula4Gen
            , string strItemAttrib3Formula4Gen
            , string strItemAttrib4Formula4Gen
            , string strItemAttrib5Formula4Gen
            , string strItemAttrib6Formula4Gen
            , string strChildItemQtyFormula4Gen);
                
        DataTable MMBOMDoorParmValue_Get(DALExecuteArgs args, t_BigID BOMDoorHeaderID);

        /// <summary>
        /// The dictionary is passed by ref, so the implementation may replace the caller's
        /// dictionary instance, not only change its entries.
        /// </summary>
        void GenFormulaParmValue(DALExecuteArgs args, ref Dictionary<string, ParmCodeInfo> dictParmInfo);

        DataTable GetChildBOMDoorDetail(DALExecuteArgs args, t_BigID lChildBOMDoorHeaderID);

        DataTable GetBOMDoorDetailCustomerSchema(DALExecuteArgs args);

        /// <summary>
        /// Both the code and its name come back through out parameters for one NCodeItemID.
        /// </summary>
        void GetNCodeNameByID(DALExecuteArgs args, t_BigID NCodeItemID, out t_nDesc NCode, out t_nDesc NCodeName);

        void GetBOMDoorStructNCodeIDByStructType(DALExecuteArgs args, t_ID BOMDoorStructType, out t_BigID BOMDoorStructNCodeID);

        /// <summary>
        /// Takes CurrentCodeDBType, the DB type of the code being evaluated, and has no lstAllParms
        /// list.
        /// </summary>
        string GetFormulaParmValue(DALExecuteArgs args, string strCode, string strFormula, List<string> lstParms, List<string> lstParmsValue, List<int> listFixationDBType, int CurrentCodeDBType);

        void SetCurrentSteelImageID(DALExecuteArgs args, t_BigID SteelImageID, t_BigID BOMDoorDetailImageID);

        /// <summary>
        /// Takes strSQLDeclare, text passed in by the caller, and needs no parameter lists.
        /// </summary>
        string GetFormulaParmValue_BOMDetail(DALExecuteArgs args, string strCode, string strFormula, int CurrentCodeDBType, string strSQLDeclare);

        /// <summary>
        /// Returns nothing and has no out or ref parameters, so any result can reach the caller
        /// only through changes to the collections it passes in.
        /// </summary>
        void GetFormulaParmValue_All(DALExecuteArgs args
                    , t_BigID BOMDoorHeaderID
                    , List<string> lstCodeSeq
                    , Dictionary<string, string> dictFormulaParm
                    , Dictionary<string, int> dicCodeAndDBType_temp
                    , List<string> listFixationParmCode_temp
                    , List<string> listFixationParmValue_temp
                    , List<int> listFixationDBType_temp
                    , Dictionary<string, string> dicCodeAndValue);
    }
}
