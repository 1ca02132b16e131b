/*
 * Declares one rights check whose answer comes back through an out t_Bool.
 */
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALSBBase
{
    public interface IDALSBApplicationShop
    {
        void GetSBApplicationShopRight(DALExecuteArgs args, t_Desc ApplicationShopName, out t_Bool IsRightForAppShop);
    }
}
