/*
 * SMS setting rows keyed by SMSSettingID are inserted, updated and deleted here. Insert and Update
 * carry the same columns, with Insert returning the new key through out.
 */
namespace ZENROVIO.IDALBD
{
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    public interface IDALSMSSetting
    {
        void Delete(DALExecuteArgs args, t_BigID SMSSettingID);
        void Insert(DALExecuteArgs args, out t_BigID SMSSettingID, t_Status OrderType, t_nDesc SMSTempletName, t_nDesc SMSStart, t_nDesc SMSEnd, t_Bool SMSAuto, t_nText SMSFormulaText, t_nText SMSFormulaField);
        void Update(DALExecuteArgs args, t_BigID SMSSettingID, t_Status OrderType, t_nDesc SMSTempletName, t_nDesc SMSStart, t_nDesc SMSEnd, t_Bool SMSAuto, t_nText SMSFormulaText, t_nText SMSFormulaField);
    }
}
