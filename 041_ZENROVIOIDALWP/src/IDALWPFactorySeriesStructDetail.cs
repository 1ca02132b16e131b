/*
 * Declares data access for the detail rows of a series structure record. Each row holds formulas
 * for six item attributes, two quantities and an incision value, plus type, index, direction,
 * colour and remark fields. Insert and update take the same field list in the same order, with
 * update adding the row's own ID first. Any new field therefore has to go into both signatures and
 * both implementations together. Reads come back as a DataTable keyed one level higher, by series
 * material.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// Most parameters are positional t_Formula, t_Status or t_Desc values of the same type.
    /// Swapping two of them still compiles, so call sites must follow the declared order exactly.
    /// </summary>
    public interface IDALWPFactorySeriesStructDetail
    {
        /// <summary>
        /// The new row's key comes back through the out FactorySeriesStructDetailID, which C#
        /// requires the implementation to assign before returning.
        /// </summary>
        void WPFactorySeriesStructDetail_Insert(DALExecuteArgs args,
                                             out t_BigID FactorySeriesStructDetailID,
                                             t_BigID FactorySeriesStructID,
                                             t_BigID BOMDoorStructNCodeID,
                                             t_BigID ChildItemNCodeID,
                                             t_Formula ItemAttrib1Formula,
                                             t_Formula ItemAttrib2Formula,
                                             t_Formula ItemAttrib3Formula,
                                             t_Formula ItemAttrib4Formula,
                                             t_Formula ItemAttrib5Formula,
                                             t_Formula ItemAttrib6Formula,
                                             t_Formula ChildItemQtyFormula,
                                             t_Formula ChildItemSndQtyFormula,
                                             t_Formula DoorIncisionFormula,
                                             t_Status BOMDoorFormulaType,
                                             t_nDesc Description,
                                             t_ID DetailIndex,
                                             t_Status IsNotGenToChild,
                                             t_Desc InStallDirection,
                                             t_Status DetailColorType,
                                             t_Bool IsRelateProductionTask,
                                             t_Status ChildMaterialClassType,
                                             t_nDesc SeriesMaterialName,
                                             t_Status UseQtyFormulaType,
                                             t_Desc ProduceRemarks,
                                             t_Bool NotMerge
                                               );

        /// <summary>
        /// Along with the row key, it takes FactorySeriesStructID, so the parent link is part of
        /// every update call.
        /// </summary>
        void WPFactorySeriesStructDetail_Update(DALExecuteArgs args,
                     t_BigID FactorySeriesStructDetailID,
                     t_BigID FactorySeriesStructID,
                     t_BigID BOMDoorStructNCodeID,
                     t_BigID ChildItemNCodeID,
                     t_Formula ItemAttrib1Formula,
                     t_Formula ItemAttrib2Formula,
                     t_Formula ItemAttrib3Formula,
                     t_Formula ItemAttrib4Formula,
                     t_Formula ItemAttrib5Formula,
                     t_Formula ItemAttrib6Formula,
                     t_Formula ChildItemQtyFormula,
                     t_Formula ChildItemSndQtyFormula,
                     t_Formula DoorIncisionFormula,
                     t_Status BOMDoorFormulaType,
                     t_nDesc Description,
                     t_ID DetailIndex,
                     t_Status IsNotGenToChild,
                     t_Desc InStallDirection,
                     t_Status DetailColorType,
                     t_Bool IsRelateProductionTask,
                     t_Status ChildMaterialClassType,
                     t_nDesc SeriesMaterialName,
                     t_Status UseQtyFormulaType,
                     t_Desc ProduceRemarks,
                     t_Bool NotMerge
                                               );

        /// <summary>
        /// Removes one detail row by its own ID.
        /// </summary>
        void WPFactorySeriesStructDetail_Delete(DALExecuteArgs args, t_BigID FactorySeriesStructDetailID);

        /// <summary>
        /// Scoped to one FactorySeriesStructID. DetailID is typed t_nDesc here, unlike every other
        /// ID parameter in this interface, which is a t_BigID.
        /// </summary>
        void WPFactorySeriesStructDetail_DeleteIDNotInStr(DALExecuteArgs args, t_BigID FactorySeriesStructID, t_nDesc DetailID);

        /// <summary>
        /// Keyed by FactorySeriesMaterialID, not by the FactorySeriesStructID that the write calls
        /// use.
        /// </summary>
        DataTable WPFactorySeriesStructDetail_GetAll(DALExecuteArgs args, t_BigID FactorySeriesMaterialID);
    }
}
