/*
 * Declares typed lookups of a configuration value by session and key. Each overload differs only
 * in the out type of the value: a flag, a big ID, a quantity or text.
 */
namespace ZENROVIO.IBLLSBBase
{
    public interface IBLLSBConfig
    {
        /// <summary>
        /// Every getter takes the same args, SessionID and ConfigKey inputs and writes a ConfigSort
        /// alongside the value.
        /// </summary>
        void GetBool(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID, CYSAREX.DWPUB.BLL.t_Desc ConfigKey, out CYSAREX.DWPUB.BLL.t_Bool ConfigValue, out CYSAREX.DWPUB.BLL.t_SmallID ConfigSort);
        void GetBigint(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID, CYSAREX.DWPUB.BLL.t_Desc ConfigKey, out CYSAREX.DWPUB.BLL.t_BigID ConfigValue, out CYSAREX.DWPUB.BLL.t_SmallID ConfigSort);
        void GetDecimal(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID, CYSAREX.DWPUB.BLL.t_Desc ConfigKey, out CYSAREX.DWPUB.BLL.t_Qty ConfigValue, out CYSAREX.DWPUB.BLL.t_SmallID ConfigSort);
        void Get(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID, CYSAREX.DWPUB.BLL.t_Desc ConfigKey, out CYSAREX.DWPUB.BLL.t_nDesc ConfigValue, out CYSAREX.DWPUB.BLL.t_SmallID ConfigSort);
    }
}
