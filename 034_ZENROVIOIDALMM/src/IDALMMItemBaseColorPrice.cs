/*
 * Declares color price writes. Insert returns a new ColorPriceID through out and Update targets a
 * row by that id. Both record who made the change and when, and DeleteNotExists takes only args.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{
    public interface IDALMMItemBaseColorPrice
    {
        void DeleteNotExists(DALExecuteArgs args);

        void Update(DALExecuteArgs args, t_BigID ColorPriceID, t_BigID NCodeItemID, t_Price ColorPrice, t_nUser ChangeBy, t_DTSmall ChangeTime);

        void Insert(DALExecuteArgs args, out t_BigID ColorPriceID, t_BigID NCodeItemID, t_Price ColorPrice, t_nUser ChangeBy, t_DTSmall ChangeTime);      
    }
}
