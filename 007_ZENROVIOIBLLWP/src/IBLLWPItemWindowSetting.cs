/*
 * Declares one version-update operation keyed by an item code ID that returns nothing.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IBLLWP
{
    /// <summary>
    /// 普通材料的门窗设置
    /// </summary>
    public interface IBLLWPItemWindowSetting
    {        
        void WPItemWindowSetting_UpdateVersion(DALExecuteArgs args, t_BigID ItemNCodeID);
    }
}
