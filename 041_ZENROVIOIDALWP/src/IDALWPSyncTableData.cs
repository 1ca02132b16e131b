/*
 * Data-access contract for records that name a table to synchronise. Insert returns the new key
 * through an out parameter, and there are update and delete calls.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPSyncTableData
    {
        void WPSyncTableData_Insert(DALExecuteArgs args, out t_BigID SyncTableDataID, t_nDesc TableName);
        void WPSyncTableData_Update(DALExecuteArgs args, t_BigID SyncTableDataID, t_nDesc TableName);
        void WPSyncTableData_Delete(DALExecuteArgs args, t_BigID SyncTableDataID);
    }
}
