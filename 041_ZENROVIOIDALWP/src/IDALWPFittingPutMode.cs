/*
 * Declares insert, update and delete for fitting put modes. Each mode has a name, a flag and a
 * t_Image picture.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPFittingPutMode
    {
        /// <summary>
        /// The ID is passed by ref, so it must be assigned before the call and may change.
        /// </summary>
        void WPFittingPutMode_Insert(DALExecuteArgs args, ref t_BigID FittingPutModeID,
            t_nDesc FittingPutModeName,
            t_Bool IsContainsShaShan,
            t_Image FittingPutModeImage);

        /// <summary>
        /// Keyed by FittingPutModeID. The name, flag and image are all passed again.
        /// </summary>
        void WPFittingPutMode_Update(DALExecuteArgs args, t_BigID FittingPutModeID, t_nDesc FittingPutModeName,
            t_Bool IsContainsShaShan, t_Image FittingPutModeImage);

        void WPFittingPutMode_Delete(DALExecuteArgs args, t_BigID FittingPutModeID);

    }
}
