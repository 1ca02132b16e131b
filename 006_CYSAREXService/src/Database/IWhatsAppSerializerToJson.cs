/*
 * Mirrors the backup file record calls of IDBAccessor (load into a ref list, write, delete), each
 * returning an int.
 */
using System.Collections.Generic;
using CYSAREX.Foundation.Data.Backup;

namespace CYSAREX.Service.Database
{
    public interface IWhatsAppSerializerToJson
    {
        int LoadBackupFileInfos(ref List<BackupFileInfo> infos);

        int WriteBackupFileInfo(BackupFileInfo info);

        int DeleteBackupFileInfo(BackupFileInfo info);
    }
}
