/*
 * Data-access contract for the detail rows of a custom unit program. Each row names a structure
 * code and a child item code. It carries formulas for six item attributes, quantities, incision,
 * added price, evaluation and explanation, plus material, install-direction and work-procedure
 * settings. Rows can be inserted, updated, deleted, listed per parent, copied from one parent to
 * another and queried for a series material name.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPUnitProgramCustomDetail
    {
        /// <summary>
        /// The key is passed by ref. The parent UnitProgramCustomID is set only here.
        /// </summary>
        void WPUnitProgramCustomDetail_Insert(DALExecuteArgs args, ref t_BigID UnitProgramCustomDetailID, t_BigID UnitProgramCustomID, t_BigID BOMDoorStructNCodeID
            , t_BigID ChildItemNCodeID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula
            , t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ChildItemQtyFormula
            , t_Formula ChildItemSndQtyFormula, t_Formula DoorIncisionFormula, t_Status BOMDoorFormulaType, t_nDesc Description, t_ID DetailIndex, t_Status IsNotGenToChild
            , t_Desc InStallDirection, t_Status MaterialColorType, t_Desc InnerMaterial, t_Desc OuterMaterial, t_Bool IsRelateProductionTask, t_BigID WorkProcedureNCodeID
            , t_Formula BOMDoorAddPriceFormula, t_Formula ChildItemEvaluateFormula, t_BigID PurchaseWorkProcedureNCodeID, t_Formula DoorExplainFormula, t_Status ChildItemFormulaType
            , t_Status MaterialClassType, t_Status GlassItemFormulaType, t_nDesc SeriesMaterialName, t_Status UseQtyFormulaType);
        /// <summary>
        /// Takes the same values as Insert in the same order, minus the parent key, so this call
        /// cannot move a row to another parent.
        /// </summary>
        void WPUnitProgramCustomDetail_Update(DALExecuteArgs args, t_BigID UnitProgramCustomDetailID, t_BigID BOMDoorStructNCodeID
            , t_BigID ChildItemNCodeID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula
            , t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ChildItemQtyFormula
            , t_Formula ChildItemSndQtyFormula, t_Formula DoorIncisionFormula, t_Status BOMDoorFormulaType, t_nDesc Description, t_ID DetailIndex, t_Status IsNotGenToChild
            , t_Desc InStallDirection, t_Status MaterialColorType, t_Desc InnerMaterial, t_Desc OuterMaterial, t_Bool IsRelateProductionTask, t_BigID WorkProcedureNCodeID
            , t_Formula BOMDoorAddPriceFormula, t_Formula ChildItemEvaluateFormula, t_BigID PurchaseWorkProcedureNCodeID, t_Formula DoorExplainFormula, t_Status ChildItemFormulaType
            , t_Status MaterialClassType, t_Status GlassItemFormulaType, t_nDesc SeriesMaterialName, t_Status UseQtyFormulaType);
        void WPUnitProgramCustomDetail_Delete(DALExecuteArgs args, t_BigID UnitProgramCustomDetailID);
        DataTable WPUnitProgramCustomDetail_Get(DALExecuteArgs args, t_BigID UnitProgramCustomID);
        /// <summary>
        /// The source parent key comes first and the target second.
        /// </summary>
        void WPUnitProgramCustomDetail_Copy(DALExecuteArgs args, t_BigID oldUnitProgramCustomID, t_BigID newUnitProgramCustomID);
        /// <summary>
        /// Reads by detail key, not by parent key, and returns a DataTable.
        /// </summary>
        DataTable WPUnitProgramCustomDetail_GetSeriesMaterialName(DALExecuteArgs args, t_BigID UnitProgramCustomDetailID);
    }
}
