/*
 * Declares insert, update and deletes for fitting detail rows, each tied to a header by
 * LatticeFittingHeaderID. Deletion can target one detail, or every detail of one header.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPLatticeFittingDetail
    {
        #region DALWPLatticeFittingDetail
        /// <summary>
        /// The new ID is an out parameter, so the implementation must assign it and the caller
        /// needs no starting value.
        /// </summary>
        void DALWPLatticeFittingDetail_Insert(DALExecuteArgs args, out t_BigID LatticeFittingDetailID, t_BigID LatticeFittingHeaderID, t_BigID ItemNCodeID, t_nDesc FittingDetailName, t_Float FittingWidth, t_Float FittingHeight, t_Bool IsLockSizeScale, t_Status FittingConnectPointType, t_Status FittingType, t_nLongDesc FittingConnectLocationJson, t_Image FittingImage, t_Image FittingThumbnailImage);
        /// <summary>
        /// Update has no header ID, so a detail cannot be moved to another header through this
        /// contract.
        /// </summary>
        void DALWPLatticeFittingDetail_Update(DALExecuteArgs args, t_BigID LatticeFittingDetailID, t_BigID ItemNCodeID, t_nDesc FittingDetailName, t_Float FittingWidth, t_Float FittingHeight, t_Bool IsLockSizeScale, t_Status FittingConnectPointType, t_Status FittingType, t_nLongDesc FittingConnectLocationJson, t_Image FittingImage, t_Image FittingThumbnailImage);
        void DALWPLatticeFittingDetail_Delete(DALExecuteArgs args, t_BigID LatticeFittingDetailID);
        void DALWPLatticeFittingDetail_DeleteByHeader(DALExecuteArgs args, t_BigID LatticeFittingHeaderID);
        #endregion
    }
}
