/*
 * Storage contract for backup file records, string key/value config entries and an Int32 photo
 * setting. Every call returns an int, and reads deliver their result through ref parameters that
 * the caller passes in.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Foundation.Data.Backup;

namespace CYSAREX.Service.Database
{
    public interface IDBAccessor
    {
        int LoadBackupFileInfos(ref List<BackupFileInfo> infos);

        int ReadLastestBackupFileInfo(ref BackupFileInfo info);

        int WriteBackupFileInfo(BackupFileInfo info);

        int DeleteBackupFileInfo(BackupFileInfo info);

        int ReadConfigTable(String strKey, ref String strValue);

        int WriteConfigTable(String strKey, String strValue);

        int ReadPhotoConfig(ref Int32 iConfig);

        int WritePhotoConfig(Int32 iConfig);
    }
}
