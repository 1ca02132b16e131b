/*
 * Declares a lock and unlock pair scoped to a session.
 */
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALSBBase
{
    public interface IDALSBLocker
    {
        /// <summary>
        /// LockerID comes back through out and is what Unlock needs. Locked is ref, so a value goes
        /// in and a value comes out.
        /// </summary>
        void SBLocker_Lock(
            DALExecuteArgs args,
            t_BigID SessionID, out t_BigID LockerID, t_nUser LoginName, t_Desc LockTable, t_nDesc LockPKeyValue, t_nDesc LockDesc, ref t_Bool Locked);
        void Unlock(DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID);
    }
}
