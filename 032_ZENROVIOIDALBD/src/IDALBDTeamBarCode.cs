/*
 * Team bar code rows can be deleted and inserted, and GetMaxCode returns its result through an out
 * parameter for a given HeaderFont.
 */
namespace ZENROVIO.IDALBD
{
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    public interface IDALBDTeamBarCode
    {
        void Delete(DALExecuteArgs args, t_BigID BDTeamBarCodeID);
        void GetMaxCode(DALExecuteArgs args, t_Desc HeaderFont, out t_nDesc MaxSNCode);
        void Insert(DALExecuteArgs args, t_BigID BDTeamBarCodeID, t_BigID TeamBarCode);
    }
}
