// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Airplay;
using CYSAREX.Foundation.Data.AndroidBackup;
using CYSAREX.Foundation.Data.AndroidDevice;
using CYSAREX.Foundation.Data.App;
using CYSAREX.Foundation.Data.AppFile;
using CYSAREX.Foundation.Data.Attachment;
using CYSAREX.Foundation.Data.Backup;
using CYSAREX.Foundation.Data.BaseDataService;
using CYSAREX.Foundation.Data.Book;
using CYSAREX.Foundation.Data.Bookmark;
using CYSAREX.Foundation.Data.Calendar;
using CYSAREX.Foundation.Data.Contact;
using CYSAREX.Foundation.Data.Contract;
using CYSAREX.Foundation.Data.DataTransfer;
using CYSAREX.Foundation.Data.DecreaseSqlite;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Data.File;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Data.Message;
using CYSAREX.Foundation.Data.Message.Apple;
using CYSAREX.Foundation.Data.Note;
using CYSAREX.Foundation.Data.Photo;
using CYSAREX.Foundation.Data.ProfilesTrust;
using CYSAREX.Foundation.Data.RawDB;
using CYSAREX.Foundation.Data.Reminder;
using CYSAREX.Foundation.Data.Restore;
using CYSAREX.Foundation.Data.Voice;
using CYSAREX.Foundation.Diagnostics;
using CYSAREX.Foundation.Enums;
using CYSAREX.Foundation.Helper;
using CYSAREX.Foundation.Message.AndroidDevice;
using CYSAREX.Foundation.Message.App;
using CYSAREX.Foundation.Message.Book;
using CYSAREX.Foundation.Message.Bookmark;
using CYSAREX.Foundation.Message.Contact;
using CYSAREX.Foundation.Message.Device;
using CYSAREX.Foundation.Message.Photo;
using CYSAREX.Foundation.Utility;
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
    public static class LoggerHelper
    {
        public static void Error(string arg0, global::System.Exception ex) { throw new System.NotImplementedException(); }
        public static void Info(string arg0, global::System.Exception ex) { throw new System.NotImplementedException(); }
    }
    public class PipeMsg<T>
    {
        public int Cmd { get; set; }
        public object Code { get; set; }
        public string Data { get; set; }
        public object JsonSerialize() { throw new System.NotImplementedException(); }
        public object ToJsonString() { throw new System.NotImplementedException(); }
    }
    public class PROCESS_INFORMATION
    {
        public void Dispose() { throw new System.NotImplementedException(); }
        public global::System.IntPtr? hProcess { get; set; }
    }
    public static class SerializableHelper
    {
        public static global::CYSAREX.Foundation.Data.App.RootAppInfoFromStore JsonDerialize<T0>(string strAppdetailStore) { throw new System.NotImplementedException(); }
        public static object JsonSerialize(global::CYSAREX.Foundation.Helper.PipeMsg<string> arg0) { throw new System.NotImplementedException(); }
        public static object ProtoBufDerialize<T0>(byte[] bytes) { throw new System.NotImplementedException(); }
    }
    public class SQLiteDataAdapter
    {
        public void Fill(global::System.Data.DataSet ds, string arg1) { throw new System.NotImplementedException(); }
    }
    public class SQLiteException
    {
        public object Message { get; set; }
    }
    public class SQLiteParameter
    {
        public string Value { get; set; }
    }
    public class SQLiteTransaction
    {
        public void Commit() { throw new System.NotImplementedException(); }
        public void Rollback() { throw new System.NotImplementedException(); }
    }
    public class STARTUPINFO
    {
        public void Dispose() { throw new System.NotImplementedException(); }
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
    public static class Win32Helper
    {
        public static bool AssignProcessToJobObject(global::System.IntPtr hProcess, global::System.IntPtr processHandle) { throw new System.NotImplementedException(); }
        public static void CloseHandle(global::System.IntPtr writeEvent) { throw new System.NotImplementedException(); }
        public static global::System.IntPtr CreateEvent(string arg0, bool arg1, bool arg2, global::System.Text.StringBuilder readsb) { throw new System.NotImplementedException(); }
        public static bool CreateProcessW(string arg0, global::System.Text.StringBuilder cmdline, string arg2, string arg3, bool arg4, global::CYSAREX.Foundation.Helper.ProcessCreationFlags flags, global::System.IntPtr zero, string workingDirectory, global::CYSAREX.Foundation.Helper.STARTUPINFO lpStartupInfo, global::CYSAREX.Foundation.Helper.PROCESS_INFORMATION inforrmation) { throw new System.NotImplementedException(); }
        public static object CurrentProcessPid { get; set; }
        public static bool GetExitCodeProcess(object hProcess, out int code) { throw new System.NotImplementedException(); }
        public static global::System.IntPtr OpenEvent(uint arg0, int arg1, global::System.Text.StringBuilder readerEvent) { throw new System.NotImplementedException(); }
        public static void ResetEvent(global::System.IntPtr readEvent) { throw new System.NotImplementedException(); }
        public static void SetEvent(global::System.IntPtr writeEvent) { throw new System.NotImplementedException(); }
        public static void TerminateJobObject(global::System.IntPtr hProcess, int arg1) { throw new System.NotImplementedException(); }
        public static void TerminateProcess(object hProcess, int arg1) { throw new System.NotImplementedException(); }
        public static object WaitForSingleObject(global::System.IntPtr readEvent, uint maxValue) { throw new System.NotImplementedException(); }
    }
}
