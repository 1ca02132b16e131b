/*
 * Declares insert, update and delete for bindings that tie a lattice material to a BOM door struct
 * and an item, with formulas and a colour type.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPLatticeMaterialBind
    {
        #region BLLWPLatticeMaterialBind
        void BLLWPLatticeMaterialBind_Insert(DALExecuteArgs args, t_BigID LatticeMaterialID, t_BigID BOMDoorStructNCodeID, t_BigID ItemNCodeID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib4Formula, t_Formula ChildItemSndQtyFormula, t_Status MaterialColorType, t_nUser ChangedBy, t_DTSmall ChangeTime, t_nUser CreatedBy, t_DTSmall CreateTime);
        /// <summary>
        /// Update takes only the three formulas and the colour type, so the linked material, struct
        /// and item cannot be changed through it.
        /// </summary>
        void BLLWPLatticeMaterialBind_Update(DALExecuteArgs args, t_BigID LatticeMaterialBindID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib4Formula, t_Formula ChildItemSndQtyFormula, t_Status MaterialColorType);
        void BLLWPLatticeMaterialBind_Delete(DALExecuteArgs args, t_BigID LatticeMaterialBindID);
        #endregion
    }
}
