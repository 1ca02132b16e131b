// SP 245400, the accessory materials page's (233) save of its ticked material categories (ItemNCodeIDStr, the ids
// joined by commas), which no BLL class served.
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSBBase;

namespace ZENROVIO.BLLSBBase
{
    public class BLLSBPutMeterialConfig : BLLObjectBase
    {
        public IDALSBPutMeterialConfig mPutMeterialConfig;

        public BLLSBPutMeterialConfig()
        {
            mPutMeterialConfig = DALFactorySBBase.DataOpeartion.CreateSBPutMeterialConfig();
        }

        protected override string OnGetSPTypeMethod(int iSPType)
        {
            return iSPType == 245400 ? "SaveCategories" : "";
        }

        public void SaveCategories(DALExecuteArgs args, t_BigDesc ItemNCodeIDStr)
        {
            mPutMeterialConfig.SaveCategories(args, ItemNCodeIDStr);
        }
    }
}
