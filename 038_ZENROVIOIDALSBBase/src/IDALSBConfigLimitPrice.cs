// The purchase price settings' limit price list (page 235's SP 118), written from its request (SessionID, LoginName)
// and the three settings its save writes back by row.
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALSBBase
{
    public interface IDALSBConfigLimitPrice
    {
        DataTable GetLimitPriceList(DALExecuteArgs args, t_BigID SessionID);
    }
}
