/*
 * Declares insert, update and delete for variable items of a fitting package project. Each item is
 * placed at a put-mode place, with an item code, a quantity and a BOMDoorStructID.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPFittingPackageVariableItem
    {
        /// <summary>
        /// The item ID is passed by ref, so the caller's variable must be assigned before the call.
        /// </summary>
        void WPFittingPackageVariableItem_Insert(DALExecuteArgs args, ref t_BigID FittingPackageVariableItemID,
             t_BigID FittingPackageProjectID, t_BigID FittingPutModePlaceID, t_BigID ItemNCodeID, t_Qty ItemQty, t_BigID BOMDoorStructID);


        /// <summary>
        /// Keyed by FittingPackageVariableItemID. All fields are passed again.
        /// </summary>
        void WPFittingPackageVariableItem_Update(DALExecuteArgs args, t_BigID FittingPackageVariableItemID,
             t_BigID FittingPackageProjectID, t_BigID FittingPutModePlaceID, t_BigID ItemNCodeID, t_Qty ItemQty, t_BigID BOMDoorStructID);


        void WPFittingPackageVariableItem_Delete(DALExecuteArgs args, t_BigID FittingPackageVariableItemID);

        /// <summary>
        /// Bulk delete scoped by both FittingPackageProjectID and FittingPutModeID.
        /// </summary>
        void WPFittingPackageVariableItem_DeleteByProjectID(DALExecuteArgs args, t_BigID FittingPackageProjectID,
            t_BigID FittingPutModeID);
    }
}
