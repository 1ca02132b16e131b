using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLWP     //等同于namespace BLL
{
    /// <summary>
    /// 工程发票卖方标的关联表 Class
    /// </summary>
    public partial class BLLSMInvoiceDetailWPSubject : BLLObjectBase, IBLLSMInvoiceDetailWPSubject
    {
    }
}
