/*
 * Declares insert, update and delete for the picture rows of a put mode. Each row links a
 * FittingPutModeID to a picture unit ID.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPFittingPutModePicture
    {
        /// <summary>
        /// The ID is passed by ref. PutModePictureUnitID is a t_ID here, while the package project
        /// picture calls take the unit ID as a t_BigID.
        /// </summary>
        void WPFittingPutModePicture_Insert(DALExecuteArgs args, ref t_BigID FittingPutModePictureID,
           t_BigID FittingPutModeID, t_ID PutModePictureUnitID);

        /// <summary>
        /// Keyed by FittingPutModePictureID. Both link fields are passed again.
        /// </summary>
        void WPFittingPutModePicture_Update(DALExecuteArgs args, t_BigID FittingPutModePictureID,
           t_BigID FittingPutModeID, t_ID PutModePictureUnitID);

        void WPFittingPutModePicture_Delete(DALExecuteArgs args, t_BigID FittingPutModePictureID);

    }
}
