using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLSM
{
    /// <summary>The add/minus items' member the price-item dialog's code 1026609 names and no piece declares: a
    /// plan's items cleared before its save writes them again, through the DAL method CMProgramSetting_Delete uses.</summary>
    public partial class BLLCMProductionAddPriceConfig
    {
        public void DeleteByProductionPriceID(DALExecuteArgs args, t_BigID ProductionPriceID)
        {
            mDALCMProductionAddPriceConfig.DeleteByProductionPriceID(args, ProductionPriceID);
        }
    }
}
