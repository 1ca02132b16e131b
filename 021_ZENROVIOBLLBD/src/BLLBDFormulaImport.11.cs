using ZENROVIO.IBLLBD;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactoryMM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLBD
{
    public partial class BLLBDFormulaImport : BLLObjectBase
    {
        
        
    }
}
