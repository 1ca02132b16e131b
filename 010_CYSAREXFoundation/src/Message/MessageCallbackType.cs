/*
 * Numbers every callback message kind, covering connection, backup, restore, firmware, repair,
 * books, contacts, files, photos, albums, database transfer, apps and media. The first member is 1
 * and each following member is one higher, so blank lines and grouping comments change nothing and
 * the default value 0 is unnamed. Inserting or removing a member renumbers everything after it.
 * Many names match the message types taken by the handler delegates.
 */
namespace CYSAREX.Foundation.Message
{
    public enum MessageCallbackType
    {
        /// <summary>
        /// This member is 1. The connection group runs to 14 and holds trust connect start and
        /// finish, then success and failure for connect and disconnect in normal, Dfu and recovery
        /// modes.
        /// </summary>
        DeviceTrustConnectStartMessage = 1,
        DeviceTrustConnectFinishMessage,
        DeviceNormalConnectSuccessMessage,
        DeviceNormalConnectFailureMessage,
        DeviceNormalDisconnectSuccessMessage,
        DeviceNormalDisconnectFailureMessage,
        DeviceDfuConnectSuccessMessage,
        DeviceDfuConnectFailureMessage,
        DeviceDfuDisconnectSuccessMessage,
        DeviceDfuDisconnectFailureMessage,
        DeviceRecoveryConnectSuccessMessage,
        DeviceRecoveryConnectFailureMessage,
        DeviceRecoveryDisconnectSuccessMessage,
        DeviceRecoveryDisconnectFailureMessage,

        /// <summary>
        /// This is 15, a single member between the connection group and the backup group.
        /// </summary>
        DetectAppleDeviceDriveSuccess,

        /// <summary>
        /// Backup members run from 16 here to DeviceBackupPasscodeShowedMessage at 30, and restore
        /// members take 31 to 36.
        /// </summary>
        DeviceBackupBeginMessage,
        DeviceBackupFinishMessage,
        DeviceBackupStopMessage,
        DeviceBackupFailMessage,
        DeviceBackupReadyMessage,
        DeviceBackupReadyCompleteMessage,
        DeviceBackingUpProgressMessage,
        DeviceBackupDidBackupFileMessage,
        DeviceBackupMoveFilesBeginMessage,
        DeviceBackupMoveFilesProgressMessage,
        DeviceBackupMoveFilesFinishMessage,
        DeviceBackupRemoveFilesBeginMessage,
        DeviceBackupRemoveFilesProgressMessage,
        DeviceBackupRemoveFilesFinishMessage,
        DeviceBackupPasscodeShowedMessage,

        DeviceRestoreBeginMessage,
        DeviceRestoreFinishMessage,
        DeviceRestoreFailMessage,
        DeviceRestoreReadyMessage,
        DeviceRestoreReadyCompleteMessage,
        DeviceRestoreProgressMessage,

        /// <summary>
        /// Firmware check takes 37 to 40 and firmware download 41 to 44, in the same stage order as
        /// the check and download handler delegates.
        /// </summary>
        DeviceCheckFirmwareStartedMessage,
        DeviceCheckFirmwareInfoMessage,
        DeviceCheckFirmwareCompletedMessage,
        DeviceCheckFirmwareCanceledMessage,

        DeviceDownloadFirmwareStartedMessage,
        DeviceDownloadFirmwareProgressMessage,
        DeviceDownloadFirmwareCompletedMessage,
        DeviceDownloadFirmwareCanceledMessage,
        
        /// <summary>
        /// Repair members are 45 to 52 and the extract group is 53 to 55. Each name matches the
        /// message type of a repair handler delegate.
        /// </summary>
        DeviceRepairStartedMessage,
        DeviceRepairProgressMessage,
        DeviceRepairCompletedMessage,
        DeviceRepairStartedCountMessage,
        DeviceRepairCompletedCountMessage,
        DeviceRepairCheckStartedMessage,
        DeviceRepairCheckProgressMessage,
        DeviceRepairCheckCompletedMessage,

        DeviceRepairExtractStartedMessage,
        DeviceRepairExtractProgressMessage,
        DeviceRepairExtractCompletedMessage,

        /// <summary>
        /// Book progress takes 56 to 58, and the book and bookmark query and edit messages follow
        /// at 59 to 68.
        /// </summary>
        BookProgressStart,
        BookProgressMessage,
        BookProgressFinish,

        BookQueryMessage,//初期数据通知
        BookmarkQueryCompletedMessage,//读取数据完成通知
        BookmarkImportBeginMessage,//导入开始
        BookmarkImportCompletedMessage,//导入完成
        BookmarkFolderImportBeginMessage,//书签夹导入开始
        BookmarkFolderImportCompletedMessage,//书签夹导入完成
        BookmarkDeleteBeginMessage,//删除开始
        BookmarkDeleteCompletedMessage,//删除完成
        BookmarkFolderDeleteBeginMessage,//书签夹删除开始
        BookmarkFolderDeleteCompletedMessage,//书签夹删除完成

        /// <summary>
        /// Contact import, delete and query messages take 69 to 75.
        /// </summary>
        ImportContactBegin,
        ImportContactEnd,
        ImportContactMessage,
        DeleteContactBegin,
        DeleteContactEnd,
        ContactAndGroupQueryMessage,
        ContactAndGroupQueryCompletedMessage,

        /// <summary>
        /// Numeric order is not event order here: progress is 76 and comes before start at 77.
        /// Single-file messages run to 80, batch messages are 81 to 84 and scanning is 85.
        /// </summary>
        LoadFileProgressMessage,
        LoadFileStartMessage,
        LoadFileEndMessage,
        LoadFileSuccessMessage,
        LoadFileFailedMessage,

        LoadFilesStartMessage,
        LoadFilesEndMessage,
        LoadFilesFailedMessage,
        /// <summary>
        /// The batch progress handler takes LoadFilesProgressInfo, not a type with this name.
        /// </summary>
        LoadFilesProgressMessage,

        ScanFileMessage,

        /// <summary>
        /// Backup decryption begin, end, progress and error take 86 to 89.
        /// </summary>
        iTunesBackupDecryptBeginMessage,
        iTunesBackupDecryptEndMessage,
        iTunesBackupDecryptProgressMessage,
        iTunesBackupDecryptErrorMessage,

        /// <summary>
        /// Photo traverse, import, export and delete messages run from 90 to 107. Album messages,
        /// including the single and batch operator steps, follow at 108 to 130.
        /// </summary>
        PhotoTraverseBeginMessage ,
        PhotoTraversingMessage ,
        PhotoTraverseFinishMessage ,
        PhotoImportBeginMessage ,
        PhotoImportingMessage ,
        PhotoImportFinishMessage ,
        PhotoImportSucceedMessage ,
        PhotoImportFailedMessage ,
        PhotoExportBeginMessage ,
        PhotoExportingMessage ,
        PhotoExportFinishMessage ,
        PhotoExportSuccessMessage ,
        PhotoExportFailedMessage ,
        PhotoDeleteBeginMessage ,
        PhotoDeletingMessage ,
        PhotoDeleteFinishMessage ,
        PhotoDeleteSucceedMessage ,
        PhotoDeleteFailedMessage,

        AlbumTraverseBeginMessage,
        AlbumTraversingMessage,
        AlbumTraverseFinishMessage,
        AlbumImportBeginMessage,
        AlbumImportingMessage,
        AlbumImportFinishMessage,
        AlbumDeleteBeginMessage,
        AlbumDeletingMessage,
        AlbumDeleteFinishMessage,
        AlbumOperatorBeginMessage,
        AlbumOperatorPullDBMessage,
        AlbumOperatorSqlingMessage,
        AlbumOperatorPushDBMessage,
        AlbumOperatorSuccessedMessage,
        AlbumOperatorFailedMessage,
        AlbumOperatorFinishMessage,
        AlbumBatchOperatorBeginMessage,
        AlbumBatchOperatorGetDBMessage,
        AlbumBatchOperatorSqlingMessage,
        AlbumBatchOperatorPutDBMessage,
        AlbumBatchOperatorSuccessedMessage,
        AlbumBatchOperatorFailedMessage,
        AlbumBatchOperatorFinishMessage,

        /// <summary>
        /// Database pull, decrease and push steps take 131 to 146, starting with the two
        /// PhotoOperator members.
        /// </summary>
        PhotoOperatorPullDB,
        PhotoOperatorPushDB,
        PullDbFileBeginMessage,
        PullDbFileProgressMessage,
        PullDbFileSuccessMessage,
        PullDbFillFailedMessage,
        DecreaseDbFileBeginMessage,
        DecreaseDbFileExecuteMessage,
        DecreaseDbFileProcessIdMessage,
        DecreaseDbFileExecuteEndMessage,
        DecreaseDbFileFailedMessage,
        DecreaseDbFileSucceedMessage,
        PushDbFileBeginMessage,
        PushDbFileProgressMessage,
        PushDbFileFailedMessage,
        PushDbFileSucceedMessage,

        /// <summary>
        /// App install takes 147 to 152 and uninstall 153 to 157. The install, uninstall and
        /// download group below has its own comments and takes 158 to 172.
        /// </summary>
        AppInstallPutFile,
        AppInstallBeginMessage,
        AppInstallingMessage,
        AppInstallSuccessMessage,
        AppInstallErrorMessage,
        AppInstallFinishMessage,

        AppUninstallBeginMessage,
        AppUninstallingMessage,
        AppUninstallSuccessMessage,
        AppUninstallErrorMessage,
        AppUninstallFinishMessage,

        InstallStartMessage,            // 应用程序安装开始
        InstallEndMessage,              // 应用程序安装结束
        InstallProgressMessage,         // 应用程序安装进度
        InstallCompleteMessage,         // 应用程序安装完成
        InstallFailure,          // 应用程序安装出错
        UninstallStartMessage,          // 应用程序卸载开始
        UninstallEndMessage,            // 应用程序卸载结束
        UninstallProgressMessage,       // 应用程序卸载进度
        UninstallCompleteMessage,       // 应用程序卸载完成
        UninstallFailure,        // 应用程序卸载出错
        DownloadStartMessage,           // 应用程序下载开始
        DownloadEndMessage,             // 应用程序下载结束
        DownloadProgressMessage,        // 应用程序下载进度
        DownloadCompleteMessage,        // 应用程序下载完成
        DownloadFailure,         // 应用程序下载出错

        /// <summary>
        /// Media query and add messages run from 173 to 197. They cover device items, device
        /// playlists, local items, added local items and local playlists, in the same groups as the
        /// media handler delegates.
        /// </summary>
        QueryDeviceItemStartedMessage,
        QueryDeviceItemNextMessage,
        QueryDeviceItemCompletedMessage,
        QueryDeviceItemFailureMessage,

        AddDeviceItemStartedMessage,
        AddDeviceItemSuccessMessage,       
        AddDeviceItemFailureMessage,
        AddDeviceItemCompletedMessage,
        AddDeviceMediaItemProgressMessage,

        QueryDevicePlaylistStartedMessage,
        QueryDevicePlaylistNextMessage,
        QueryDevicePlaylistCompletedMessage,
        QueryDevicePlaylistFailureMessage,

        QueryLocalItemStartedMessage,
        QueryLocalItemNextMessage,
        QueryLocalItemCompletedMessage,
        QueryLocalItemFailureMessage,

        AddLocalItemStartedMessage,
        AddLocalItemSuccessMessage,
        AddLocalItemFailureMessage,
        AddLocalItemCompletedMessage,

        QueryLocalPlaylistStartedMessage,
        QueryLocalPlaylistNextMessage,
        QueryLocalPlaylistCompletedMessage,
        QueryLocalPlaylistFailureMessage,

        /// <summary>
        /// The last group starts at 198 and ends with AppUpdateMessage at 212, the highest value. A
        /// member appended after it gets 213 without changing any existing number.
        /// </summary>
        TSManagerMessage,
        AppAlbumCreateFinishMessage,
        AppAlbumDeleteFinishMessage,
        AppAlbumImportBeginMessage,
        AppAlbumImportEndMessage,
        AppAlbumImportingMessage,
        AppAlbumRemoveBeginMessage,
        AppAlbumRemoveEndMessage,
        AppAlbumRemoveingMessage,
        AppLivePhotoImportBeginMessage,
        AppLivePhotoImportFailedMessage,
        AppLivePhotoImportSucceedListMessage,
        AppLivePhotoImportSucceedMessage,
        AppLivePhotoImportingMessage,
        AppUpdateMessage,
    }
}
