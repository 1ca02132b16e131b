/*
 * Declares data-access operations for module setting rows under a config header: effect flag,
 * formula text and field, and send time.
 */
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDMSBossModuleSetting
    {
        /// <summary>
        /// ChangeBy and ChangeTime are passed by the caller, in Update as well.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID ModuleSettingID, t_BigID ModuleConfgHeaderID, t_Bool IsTakeEffect, t_nText SMSFormulaText, t_nText SMSFormulaField, t_Desc SendTime, t_nUser ChangeBy, t_DTSmall ChangeTime);
        void Update(DALExecuteArgs args, t_BigID ModuleSettingID, t_BigID ModuleConfgHeaderID, t_Bool IsTakeEffect, t_nText SMSFormulaText, t_nText SMSFormulaField, t_Desc SendTime, t_nUser ChangeBy, t_DTSmall ChangeTime);
        void Delete(DALExecuteArgs args, t_BigID ModuleSettingID);
    }
}
