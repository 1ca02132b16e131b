/*
 * Declares data-access calls for drivers: insert and delete by caller-supplied ID, and a max-code
 * read by prefix.
 */
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDOutStockDriver
    {
        void Insert(DALExecuteArgs args, t_BigID OutStockDriverID, t_Code OutStockDriverSNCode);
        void Delete(DALExecuteArgs args, t_BigID OutStockDriverID);
        /// <summary>
        /// The result comes back through the out parameter, not a return value.
        /// </summary>
        void GetMaxCode(DALExecuteArgs args, t_Desc HeaderFont, out t_nDesc MaxSNCode);
    }
}
