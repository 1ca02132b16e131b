using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALProfile.SystemIDFactory;
using ZENROVIO.DALProfile.SystemConfiguration;
using ZENROVIO.WebService;

namespace ZENROVIO.BLLBD
{
       /// <summary>
        ///实现:大门Solid制具公式表根据服务器端重新更新公式的Business Logic Layer
        /// [2011/06/14批次：Rule ID:222436;ITC: 200-1450-0294;服务器端重新更新公式]
        /// </summary>
    public partial class BLLBDUpdateFormulaFromServer : BLLObjectBase
    {

    }
}
