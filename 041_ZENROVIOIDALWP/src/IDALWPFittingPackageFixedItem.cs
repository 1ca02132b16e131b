/*
 * Declares insert, update and delete for fixed items in a fitting package project. Each item
 * carries an item code, a quantity and a BOMDoorStructID.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPFittingPackageFixedItem
    {
        /// <summary>
        /// The item ID is passed by ref, so the caller's variable must be assigned first and may
        /// hold a new value afterwards.
        /// </summary>
        void WPFittingPackageFixedItem_Insert(DALExecuteArgs args, ref t_BigID FittingPackageFixedItemID,
            t_BigID FittingPackageProjectID, t_BigID ItemNCodeID, t_Qty ItemQty, t_BigID BOMDoorStructID);


        /// <summary>
        /// Keyed by FittingPackageFixedItemID. All fields are passed again.
        /// </summary>
        void WPFittingPackageFixedItem_Update(DALExecuteArgs args, t_BigID FittingPackageFixedItemID,
              t_BigID FittingPackageProjectID, t_BigID ItemNCodeID, t_Qty ItemQty, t_BigID BOMDoorStructID);


        void WPFittingPackageFixedItem_Delete(DALExecuteArgs args, t_BigID FittingPackageFixedItemID);
    }
}
