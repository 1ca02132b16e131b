// SP 118, the purchase price settings' (235) limit price list: no method of BLLSBConfig served it.
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLSBBase
{
    public partial class BLLSBConfig
    {
        /// <summary>The three limit price settings with their values and field descriptions, as GetList lists a category's.</summary>
        public void GetLimitPriceList(DALExecuteArgs args, t_BigID SessionID)
        {
            args.SelectResult = ZENROVIO.DALFactorySBBase.DataOpeartion.CreateSBConfigLimitPrice().GetLimitPriceList(args, SessionID);
        }
    }
}
