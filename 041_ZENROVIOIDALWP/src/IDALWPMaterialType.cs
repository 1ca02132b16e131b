/*
 * Declares insert, update and delete for material types. It also declares separate saves of the
 * display sequence and the class type, and an update of the produce flag.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPMaterialType
    {
        #region WPMaterialType
        void WPMaterialType_Insert(DALExecuteArgs args, out t_BigID MaterialTypeID, t_nDesc MaterialTypeName, t_BigID DoorStructSeriesID, t_Image MaterialTypeImage, t_Status MaterialColorSettingType, t_Status MaterialClassType);
        /// <summary>
        /// Unlike insert, update has no DoorStructSeriesID, so a type's series cannot change
        /// through this contract. Insert returns the new ID through an out parameter.
        /// </summary>
        void WPMaterialType_Update(DALExecuteArgs args, t_BigID MaterialTypeID, t_nDesc MaterialTypeName, t_Image MaterialTypeImage, t_Status MaterialColorSettingType, t_Status MaterialClassType);
        void WPMaterialType_Delete(DALExecuteArgs args, t_BigID MaterialTypeID);
        void WPFactoryMaterialTypeSeq_Save(DALExecuteArgs args, t_BigID MaterialTypeID, t_ID DisplayIndexSeq);
        void WPFactoryMaterialTypeClass_Save(DALExecuteArgs args, t_BigID MaterialTypeID, t_Status MaterialClassType);
        void WPMaterialType_UpdateIsNeedProduce(DALExecuteArgs args, t_BigID MaterialTypeID, t_Bool IsNeedProduce);
        #endregion
    }
}
