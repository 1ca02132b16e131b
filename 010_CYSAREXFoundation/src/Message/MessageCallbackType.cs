namespace CYSAREX.Foundation.Message
{
    public enum MessageCallbackType
    {
        /// <summary>
        /// Starts at 1 and every later member takes the next number, so 0 is never a named kind;
        /// adding a member anywhere but the end renumbers every kind after it.
        /// </summary>
        DeviceTrustConnectStart = 1,
        DeviceTrustConnectFinish,
        DeviceNormalConnectSuccess,
        DeviceNormalConnectFailure,
        DeviceNormalDisconnectSuccess,
        DeviceNormalDisconnectFailure,
        DeviceDfuConnectSuccess,
        DeviceDfuConnectFailure,
        DeviceDfuDisconnectSuccess,
        DeviceDfuDisconnectFailure,
        DeviceRecoveryConnectSuccess,
        DeviceRecoveryConnectFailure,
        DeviceRecoveryDisconnectSuccess,
        DeviceRecoveryDisconnectFailure,

        /// <summary>
        /// Sits alone between the connect kinds and the backup kinds; moving it would renumber
        /// every backup kind.
        /// </summary>
        DetectAppleDeviceDriveSuccess,

        /// <summary>
        /// Backup kinds cover the begin, ready, progress and finish stages plus the stop and fail
        /// endings; listeners should expect one of finish, stop or fail to close a run.
        /// </summary>
        DeviceBackupBegin,
        DeviceBackupFinish,
        DeviceBackupStop,
        DeviceBackupFail,
        DeviceBackupReady,
        DeviceBackupReadyComplete,
        DeviceBackingUpProgress,
        DeviceBackupDidBackupFile,
        DeviceBackupMoveFilesBegin,
        DeviceBackupMoveFilesProgress,
        DeviceBackupMoveFilesFinish,
        DeviceBackupRemoveFilesBegin,
        DeviceBackupRemoveFilesProgress,
        DeviceBackupRemoveFilesFinish,
        DeviceBackupPasscodeShowed,

        /// <summary>
        /// Restore has a fail kind but no stop kind, unlike backup, so listeners must not wait for
        /// a restore stop kind.
        /// </summary>
        DeviceRestoreBegin,
        DeviceRestoreFinish,
        DeviceRestoreFail,
        DeviceRestoreReady,
        DeviceRestoreReadyComplete,
        DeviceRestoreProgress,

        DeviceCheckFirmwareStarted,
        DeviceCheckFirmwareInfo,
        DeviceCheckFirmwareCompleted,
        DeviceCheckFirmwareCanceled,

        DeviceDownloadFirmwareStarted,
        DeviceDownloadFirmwareProgress,
        DeviceDownloadFirmwareCompleted,
        DeviceDownloadFirmwareCanceled,
        
        DeviceRepairStarted,
        DeviceRepairProgress,
        DeviceRepairCompleted,
        /// <summary>
        /// The count kinds sit among the repair stages; handlers must tell them apart from progress
        /// values.
        /// </summary>
        DeviceRepairStartedCount,
        DeviceRepairCompletedCount,
        DeviceRepairCheckStarted,
        DeviceRepairCheckProgress,
        DeviceRepairCheckCompleted,

        DeviceRepairExtractStarted,
        DeviceRepairExtractProgress,
        DeviceRepairExtractCompleted,

        BookProgressStart,
        BookProgress,
        BookProgressFinish,

        /// <summary>
        /// Bookmark and book kinds form their own group; the inline notes give the meaning of each.
        /// </summary>
        BookQuery,//初期数据通知
        BookmarkQueryCompleted,//读取数据完成通知
        BookmarkImportBegin,//导入开始
        BookmarkImportCompleted,//导入完成
        BookmarkFolderImportBegin,//书签夹导入开始
        BookmarkFolderImportCompleted,//书签夹导入完成
        BookmarkDeleteBegin,//删除开始
        BookmarkDeleteCompleted,//删除完成
        BookmarkFolderDeleteBegin,//书签夹删除开始
        BookmarkFolderDeleteCompleted,//书签夹删除完成

        ImportContactBegin,
        ImportContactEnd,
        ImportContactMessage,
        DeleteContactBegin,
        DeleteContactEnd,
        ContactAndGroupQuery,
        ContactAndGroupQueryCompleted,

        /// <summary>
        /// The single file kinds and the batch file kinds are separate groups; a batch sends
        /// LoadFiles kinds, not one LoadFile kind per file.
        /// </summary>
        LoadFileProgress,
        LoadFileStart,
        LoadFileEnd,
        LoadFileSuccess,
        LoadFileFailed,

        LoadFilesStart,
        LoadFilesEnd,
        LoadFilesFailed,
        LoadFilesProgress,

        ScanFile,

        iTunesBackupDecryptBegin,
        iTunesBackupDecryptEnd,
        iTunesBackupDecryptProgress,
        iTunesBackupDecryptError,

        PhotoTraverseBegin ,
        PhotoTraversing ,
        PhotoTraverseFinish ,
        PhotoImportBegin ,
        PhotoImporting ,
        PhotoImportFinish ,
        PhotoImportSucceed ,
        PhotoImportFailed ,
        PhotoExportBegin ,
        PhotoExporting ,
        PhotoExportFinish ,
        PhotoExportSuccess ,
        PhotoExportFailed ,
        PhotoDeleteBegin ,
        PhotoDeleting ,
        PhotoDeleteFinish ,
        PhotoDeleteSucceed ,
        PhotoDeleteFailed,

        AlbumTraverseBegin,
        AlbumTraversing,
        AlbumTraverseFinish,
        AlbumImportBegin,
        AlbumImporting,
        AlbumImportFinish,
        AlbumDeleteBegin,
        AlbumDeleting,
        AlbumDeleteFinish,
        AlbumOperatorBegin,
        AlbumOperatorPullDB,
        AlbumOperatorSqling,
        AlbumOperatorPushDB,
        AlbumOperatorSuccessed,
        AlbumOperatorFailed,
        AlbumOperatorFinish,
        AlbumBatchOperatorBegin,
        AlbumBatchOperatorGetDB,
        AlbumBatchOperatorSqling,
        AlbumBatchOperatorPutDB,
        AlbumBatchOperatorSuccessed,
        AlbumBatchOperatorFailed,
        AlbumBatchOperatorFinish,

        PhotoOperatorPullDB,
        PhotoOperatorPushDB,
        PullDbFileBegin,
        PullDbFileProgress,
        PullDbFileSuccess,
        /// <summary>
        /// Named PullDbFillFailed and not PullDbFileFailed; search by this exact name.
        /// </summary>
        PullDbFillFailed,
        DecreaseDbFileBegin,
        DecreaseDbFileExecute,
        DecreaseDbFileProcessId,
        DecreaseDbFileExecuteEnd,
        DecreaseDbFileFailed,
        DecreaseDbFileSucceed,
        PushDbFileBegin,
        PushDbFileProgress,
        PushDbFileFailed,
        PushDbFileSucceed,

        /// <summary>
        /// The AppInstall kinds and the later Install and Download kinds are two separate sets with
        /// different numbers, so a listener for one set will not receive the other.
        /// </summary>
        AppInstallPutFile,
        AppInstallBegin,
        AppInstalling,
        AppInstallSuccess,
        AppInstallError,
        AppInstallFinish,

        AppUninstallBegin,
        AppUninstalling,
        AppUninstallSuccess,
        AppUninstallError,
        AppUninstallFinish,

        InstallStart,            // 应用程序安装开始
        InstallEnd,              // 应用程序安装结束
        InstallProgress,         // 应用程序安装进度
        InstallComplete,         // 应用程序安装完成
        InstallFailure,          // 应用程序安装出错
        UninstallStart,          // 应用程序卸载开始
        UninstallEnd,            // 应用程序卸载结束
        UninstallProgress,       // 应用程序卸载进度
        UninstallComplete,       // 应用程序卸载完成
        UninstallFailure,        // 应用程序卸载出错
        DownloadStart,           // 应用程序下载开始
        DownloadEnd,             // 应用程序下载结束
        DownloadProgress,        // 应用程序下载进度
        DownloadComplete,        // 应用程序下载完成
        DownloadFailure,         // 应用程序下载出错

        /// <summary>
        /// Device and local media query groups follow the same order: started, next for each batch,
        /// completed, failure.
        /// </summary>
        QueryDeviceItemStarted,
        QueryDeviceItemNext,
        QueryDeviceItemCompleted,
        QueryDeviceItemFailure,

        AddDeviceItemStarted,
        AddDeviceItemSuccess,       
        AddDeviceItemFailure,
        AddDeviceItemCompleted,
        AddDeviceMediaItemProgress,

        QueryDevicePlaylistStarted,
        QueryDevicePlaylistNext,
        QueryDevicePlaylistCompleted,
        QueryDevicePlaylistFailure,

        QueryLocalItemStarted,
        QueryLocalItemNext,
        QueryLocalItemCompleted,
        QueryLocalItemFailure,

        AddLocalItemStarted,
        AddLocalItemSuccess,
        AddLocalItemFailure,
        AddLocalItemCompleted,

        QueryLocalPlaylistStarted,
        QueryLocalPlaylistNext,
        QueryLocalPlaylistCompleted,
        QueryLocalPlaylistFailure,

        /// <summary>
        /// The last member; appending new kinds after it keeps every earlier number stable.
        /// </summary>
        TSManagerMessage,
    }
}
