// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Helper
{
    public enum EnumDataRecoveryCmd
    {
        KInitLog,
        KStartAnalysis,
        KStartConvertDB,
    }
    public interface IDeveloperPluginService
    {
    }
    public interface ITransactionAccessor
    {
    }
    /// <summary>The service layer's log: lines go to the trace listeners (the host adds its own).</summary>
    public static class LoggerHelper
    {
        public static void Info(string format, params object[] args)
        {
            global::System.Diagnostics.Trace.TraceInformation(args == null || args.Length == 0 ? format : string.Format(format, args));
        }
        public static void Error(string message, global::System.Exception ex)
        {
            global::System.Diagnostics.Trace.TraceError(message + " " + ex);
        }
        public static void Error(global::System.Exception ex)
        {
            global::System.Diagnostics.Trace.TraceError(ex.ToString());
        }
    }
    public enum TSAppMsgType
    {
        AppCancelInstallApp,
        AppGetApplications,
        AppGetApplicationsIcon,
        AppGetApplicationsSize,
        AppGetHomeWallPaper,
        AppInstallApp,
        AppUninstallApp,
    }
    public enum TSBookmarkMsgType
    {
        BookmarkDeleteBookmark,
        BookmarkDeleteBookmarks,
        BookmarkImportBookmark,
        BookmarkImportBookmarks,
        BookmarkModifyBookmark,
        BookmarkParseHtmlToBookmarks,
        BookmarkQueryBookmarks,
    }
    public enum TSBookMsgType
    {
        BookCancelOperation,
        BookDeleteBook,
        BookExportBook,
        BookGetBookInfo,
        BookGetBookSize,
        BookImportBook,
    }
    public enum TSCalendarMsgType
    {
        CalendarAddCalendarkInfo,
        CalendarDeleteCalendark,
        CalendarFreeCalendarkInfo,
        CalendarGetCalendarkDataInfo,
    }
    public enum TSContactMsgType
    {
        ContactBuildHeadshot,
        ContactDeleteContact,
        ContactDeleteContacts,
        ContactDeleteGroup,
        ContactImportContact,
        ContactImportContacts,
        ContactImportGroup,
        ContactInsertGroups,
        ContactModifyContact,
        ContactModifyContacts,
        ContactModifyGroups,
        ContactQueryContactAndGroup,
    }
    public enum TSDesktopMsgType
    {
        StartScreenShotService,
        StopScreenShotService,
        TakeScreenShot,
    }
    public enum TSDeviceMsgType
    {
        DeviceAppdataBackup,
        DeviceAppdataBackupFake,
        DeviceAppdataRestore,
        DeviceBackup,
        DeviceBackupAll,
        DeviceBackupiTunesOnly,
        DeviceCancelCheckFirmware,
        DeviceCancelDownloadFirmware,
        DeviceCheckFirmwareHash,
        DeviceCheckFirmwareInfo,
        DeviceDownloadFirmware,
        DeviceEnableDeveloperModeMenu,
        DeviceEnterBackupLimitedSection,
        DeviceExtractFirmware,
        DeviceFixInterruptedBackupDirectory,
        DeviceiOS13PasswordRemove,
        DeviceIsBackupEncrypted,
        DeviceIsBackupEncryptionProtocolVersionConsistent,
        DeviceIsDeviceHandleValid,
        DeviceKakaotalkDBDectyptStop,
        DeviceKakaotalkDBMessageDectypt,
        DeviceLeaveBackupLimitedSection,
        DeviceMountDeveloperImage,
        DeviceReadRestoreLogCode,
        DeviceRepairAdvanced,
        DeviceRepairNormal,
        DeviceRestoerApp,
        DeviceRestore,
        DeviceRestoreSystemApp,
        DeviceRestoreSystemAppAndSelectApp,
        DeviceRestoreSystemAppNew,
        DeviceRestoreSystemAppNewByAppType,
        DeviceSetActiveDevice,
        DeviceStopBackup,
        DeviceStopBackupAll,
        DeviceStopRepair,
        DeviceUpdateDBForiPad,
        DeviceVerifyBackupFileIntegrity,
    }
    public enum TSFileMsgType
    {
        FileCancelOperation,
        FileCleanAppIdentifierHanderCache,
        FileCleanTempFiles,
        FileCopyOrMoveFileList,
        FileDeleteFile,
        FileDeleteFileOrDictionary,
        FileExecuteFile,
        FileGetDirInfo,
        FileGetDirInfoExA,
        FileGetFile,
        FileGetFileData,
        FileGetFileListForDir,
        FileGetFileListForFilePath,
        FileListFile,
        FileMkDir,
        FilePathIsExist,
        FilePutFile,
        FilePutFileData,
        FilePutFileListForDir,
        FilePutFileListForFilePath,
        FileRenameFile,
        FileStopIOFileList,
    }
    public enum TSiTunesBackupDecryptMsgType
    {
        iTunesBackupDecryptFree,
        iTunesBackupDecryptLoad,
        iTunesBackupDecryptStart,
        iTunesBackupDecryptStop,
    }
    public enum TSKeepAliveMessageType
    {
        Heartbeat,
    }
    public enum TSMediaMsgType
    {
        DeviceMediaAddMediaItem,
        DeviceMediaAddMediaItemToMultiplePlaylist,
        DeviceMediaAddMediaItemToPlaylist,
        DeviceMediaAddMediaPlaylist,
        DeviceMediaAddMultipleMediaPlaylist,
        DeviceMediaCancelOperation,
        DeviceMediaFreeVideoImage,
        DeviceMediaGetMediaFileSize,
        DeviceMediaGetMediaInfo,
        DeviceMediaGetMediaThumbnail,
        DeviceMediaGetVideoImage,
        DeviceMediaiTunesSyncing,
        DeviceMediaQueryMediaItem,
        DeviceMediaQueryMediaPlaylist,
        DeviceMediaRemoveMediaItem,
        DeviceMediaRemoveMediaPlaylist,
        DeviceMediaRenameMediaPlaylist,
        DeviceMediaUpdateMediaItemToPlaylist,
        MediaAddMediaItem,
        MediaAddMediaItemToPlaylist,
        MediaAddMediaPlaylist,
        MediaAnalysizerGetMediaDuration,
        MediaAnalysizerGetMediaFormat,
        MediaAnalysizerGetMediaInfo,
        MediaQueryMediaItem,
        MediaQueryMediaPlaylist,
        MediaRemoveMediaItem,
        MediaRemoveMediaItemFromLibrary,
        MediaRemoveMediaPlaylist,
    }
    public enum TSPackageMsgType
    {
        CheckiTunesEnvironment,
        PackageDownloadDestroy,
        PackageDownloadPause,
        PackageDownloadResume,
        PackageDownloadStart,
        PackageDownloadStop,
        PackageInstall,
        PackageUninstall,
    }
    public enum TSPhotoMsgType
    {
        PhotoAddAlbum,
        PhotoAddPhotoLibraryAlbum,
        PhotoAddPhotosToAlbumByApp,
        PhotoAlbumRename,
        PhotoCancelOperation,
        PhotoCreateAlbumByApp,
        PhotoDecreaseGetSqlite,
        PhotoDecreasePhotoSqlite,
        PhotoDecreasePutSqlite,
        PhotoDeleteAlbumByApp,
        PhotoDeleteAlbums,
        PhotoDeleteCameraRollPhotoToRecentlyDeleted,
        PhotoDeleteCustomizAlbum,
        PhotoDeletePhotoFromRecentlyDeleted,
        PhotoDeletePhotos,
        PhotoDeletePhotosByApp,
        PhotoExportPhoto,
        PhotoExportPhotos,
        PhotoGetAllAlbumInfo,
        PhotoGetAllPhotoInfo,
        PhotoGetPhotoData,
        PhotoGetPhotoInfo,
        PhotoGetPhotoInfoByAlbumType,
        PhotoImportLivePhotosByApp,
        PhotoImportLivePhotosToAlbumByApp,
        PhotoImportPhotos,
        PhotoImportPhotosByApp,
        PhotoImportPhotosToAlbumByApp,
        PhotoIsAppInstalled,
        PhotoIsAppOpened,
        PhotoMessageQueue,
        PhotoRefresh,
        PhotoRemovePhotosFormAlbumByApp,
        PhotoRenameCustomizAlbum,
        PhotoResetOperation,
        PhotoRestorePhotosDB,
        PhotosAlbumOperate,
        PhotoSetCancelFlag,
        PhotoSetProductVersionAndType,
        PhotoStartPhotoMessageQueue,
        PhotosToFOrH,
        PhotoStopPhotos,
    }
    public enum TSProfileMsgType
    {
        InstallProfile,
        QueryProfile,
        RemoveProfile,
    }
    public enum TSToolBoxMsgType
    {
        ChangeAccessibility,
        CheckAccessibility,
    }
}
