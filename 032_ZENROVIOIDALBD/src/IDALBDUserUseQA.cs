/*
 * User rows are inserted and checked here by UserID, and VerifyExists reports its answer through
 * an out t_Bool.
 */
namespace ZENROVIO.IDALBD
{
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    public interface IDALBDUserUseQA
    {
        void Insert(DALExecuteArgs args, t_ID UserID);
        void VerifyExists(DALExecuteArgs args, t_ID UserID, out t_Bool bExists);
    }
}
