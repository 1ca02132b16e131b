/*
 * Declares a lookup of a user by login name that returns DTUser as a t_Table.
 */
namespace ZENROVIO.IBLLSBBase
{
    public interface IBLLSBUser
    {
        void GetUserByName(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_nUser LoginName, out CYSAREX.DWPUB.BLL.t_Table DTUser);
    }
}
