/*
 * One update writes a t_Status value to the setting identified by its field name.
 */
namespace ZENROVIO.IDALBD
{
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    public interface IDALSBSetting
    {
        void Update(DALExecuteArgs args, t_Status SettingFieldValue, t_nText SettingFieldName);
    }
}
