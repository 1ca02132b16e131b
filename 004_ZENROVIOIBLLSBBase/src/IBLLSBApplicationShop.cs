/*
 * Declares one query that reports, through an out flag, the right for a named application shop.
 */
namespace ZENROVIO.IBLLSBBase
{
    public interface IBLLSBApplicationShop
    {
        void GetSBApplicationShopRight(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_Desc ApplicationShopName, out CYSAREX.DWPUB.BLL.t_Bool IsRightForAppShop);
    }
}
