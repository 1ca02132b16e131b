using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.BLL.SM;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALFactorySM;
using ZENROVIO.Base;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.BLLWP.Function;
namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 工厂系列汇总逻辑层
    /// </summary>
    public partial class BLLWPFactorySeries : BLLObjectBase, IBLLWPFactorySeries
    {

    }
}
