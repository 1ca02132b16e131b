/*
 * Declares data-access operations for per-item window settings keyed by ItemNCodeID: a save of
 * three boolean flags, and a separate update of the version value.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPItemWindowSetting
    {
        #region WPItemWindowSetting
        void WPItemWindowSetting_Save(DALExecuteArgs args, t_BigID ItemNCodeID, t_Bool IsUsed, t_Bool IsForbiddenDrawNew, t_Bool IsForbiddenCommon);        
        void UpdateWPItemWindowSettingVersion(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigID WPItemWindowVersion);
        #endregion
    }
}
