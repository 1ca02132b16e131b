/*
 * Declares data-access calls for item locations: a max-code read by prefix, and insert and delete
 * by caller-supplied ID.
 */
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDItemLocation
    {
        /// <summary>
        /// The result comes back through the out parameter, not a return value.
        /// </summary>
        void GetMaxCode(DALExecuteArgs args, t_Desc HeaderFont, out t_nDesc MaxSNCode);
        void Insert(DALExecuteArgs args, t_BigID ItemLocationID, t_Code LocationSNCode);
        void Delete(DALExecuteArgs args, t_BigID ItemLocationID);
    }
}
