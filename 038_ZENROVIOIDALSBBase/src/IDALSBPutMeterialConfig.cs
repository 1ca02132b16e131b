// The accessory materials page's (233) store of ticked material categories, written from its save (SP 245400,
// ItemNCodeIDStr: the ticked categories' ids joined by commas).
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALSBBase
{
    public interface IDALSBPutMeterialConfig
    {
        void SaveCategories(DALExecuteArgs args, t_BigDesc ItemNCodeIDStr);
    }
}
