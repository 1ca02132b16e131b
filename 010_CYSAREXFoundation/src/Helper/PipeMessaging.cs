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
    /// <summary>One request or reply on a helper pipe, sent as JSON: Cmd says what to do, Data carries the
    /// arguments (a JSON tuple when there are several) or the result, Code is the helper's return code.</summary>
    public class PipeMsg<T>
    {
        public int Cmd { get; set; }
        public int Code { get; set; }
        public T Data { get; set; }
    }
    /// <summary>JSON (Newtonsoft.Json) for pipe messages and stored settings.</summary>
    public static class SerializableHelper
    {
        public static string JsonSerialize(this object obj)
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(obj);
        }
        public static string ToJsonString(this object obj)
        {
            return JsonSerialize(obj);
        }
        public static T JsonDerialize<T>(this string json)
        {
            return global::Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }
        /// <summary>A protocol-buffers message (the helpers' shared-memory frames) read back (protobuf-net).</summary>
        public static T ProtoBufDerialize<T>(this byte[] bytes)
        {
            using (var stream = new global::System.IO.MemoryStream(bytes))
            {
                return global::ProtoBuf.Serializer.Deserialize<T>(stream);
            }
        }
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
    /// <summary>
    /// Command numbers of the helper programs' pipe protocol (PipeMsg.Cmd), one class a manager; every
    /// number is distinct so that a helper can tell any request apart.
    /// </summary>
    public static class TSAppMsgType
    {
        public const int AppCancelInstallApp = 1001;
        public const int AppGetApplications = 1002;
        public const int AppGetApplicationsIcon = 1003;
        public const int AppGetApplicationsSize = 1004;
        public const int AppGetHomeWallPaper = 1005;
        public const int AppInstallApp = 1006;
        public const int AppUninstallApp = 1007;
    }
    public static class TSBookmarkMsgType
    {
        public const int BookmarkDeleteBookmark = 2001;
        public const int BookmarkDeleteBookmarks = 2002;
        public const int BookmarkImportBookmark = 2003;
        public const int BookmarkImportBookmarks = 2004;
        public const int BookmarkModifyBookmark = 2005;
        public const int BookmarkParseHtmlToBookmarks = 2006;
        public const int BookmarkQueryBookmarks = 2007;
    }
    public static class TSBookMsgType
    {
        public const int BookCancelOperation = 3001;
        public const int BookDeleteBook = 3002;
        public const int BookExportBook = 3003;
        public const int BookGetBookInfo = 3004;
        public const int BookGetBookSize = 3005;
        public const int BookImportBook = 3006;
    }
    public static class TSCalendarMsgType
    {
        public const int CalendarAddCalendarkInfo = 4001;
        public const int CalendarDeleteCalendark = 4002;
        public const int CalendarFreeCalendarkInfo = 4003;
        public const int CalendarGetCalendarkDataInfo = 4004;
    }
    public static class TSContactMsgType
    {
        public const int ContactBuildHeadshot = 5001;
        public const int ContactDeleteContact = 5002;
        public const int ContactDeleteContacts = 5003;
        public const int ContactDeleteGroup = 5004;
        public const int ContactImportContact = 5005;
        public const int ContactImportContacts = 5006;
        public const int ContactImportGroup = 5007;
        public const int ContactInsertGroups = 5008;
        public const int ContactModifyContact = 5009;
        public const int ContactModifyContacts = 5010;
        public const int ContactModifyGroups = 5011;
        public const int ContactQueryContactAndGroup = 5012;
    }
    public static class TSDesktopMsgType
    {
        public const int StartScreenShotService = 6001;
        public const int StopScreenShotService = 6002;
        public const int TakeScreenShot = 6003;
    }
    public static class TSDeviceMsgType
    {
        public const int DeviceAppdataBackup = 7001;
        public const int DeviceAppdataBackupFake = 7002;
        public const int DeviceAppdataRestore = 7003;
        public const int DeviceBackup = 7004;
        public const int DeviceBackupAll = 7005;
        public const int DeviceBackupiTunesOnly = 7006;
        public const int DeviceCancelCheckFirmware = 7007;
        public const int DeviceCancelDownloadFirmware = 7008;
        public const int DeviceCheckFirmwareHash = 7009;
        public const int DeviceCheckFirmwareInfo = 7010;
        public const int DeviceDownloadFirmware = 7011;
        public const int DeviceEnableDeveloperModeMenu = 7012;
        public const int DeviceEnterBackupLimitedSection = 7013;
        public const int DeviceExtractFirmware = 7014;
        public const int DeviceFixInterruptedBackupDirectory = 7015;
        public const int DeviceiOS13PasswordRemove = 7016;
        public const int DeviceIsBackupEncrypted = 7017;
        public const int DeviceIsBackupEncryptionProtocolVersionConsistent = 7018;
        public const int DeviceIsDeviceHandleValid = 7019;
        public const int DeviceKakaotalkDBDectyptStop = 7020;
        public const int DeviceKakaotalkDBMessageDectypt = 7021;
        public const int DeviceLeaveBackupLimitedSection = 7022;
        public const int DeviceMountDeveloperImage = 7023;
        public const int DeviceReadRestoreLogCode = 7024;
        public const int DeviceRepairAdvanced = 7025;
        public const int DeviceRepairNormal = 7026;
        public const int DeviceRestoerApp = 7027;
        public const int DeviceRestore = 7028;
        public const int DeviceRestoreSystemApp = 7029;
        public const int DeviceRestoreSystemAppAndSelectApp = 7030;
        public const int DeviceRestoreSystemAppNew = 7031;
        public const int DeviceRestoreSystemAppNewByAppType = 7032;
        public const int DeviceSetActiveDevice = 7033;
        public const int DeviceStopBackup = 7034;
        public const int DeviceStopBackupAll = 7035;
        public const int DeviceStopRepair = 7036;
        public const int DeviceUpdateDBForiPad = 7037;
        public const int DeviceVerifyBackupFileIntegrity = 7038;
    }
    public static class TSFileMsgType
    {
        public const int FileCancelOperation = 8001;
        public const int FileCleanAppIdentifierHanderCache = 8002;
        public const int FileCleanTempFiles = 8003;
        public const int FileCopyOrMoveFileList = 8004;
        public const int FileDeleteFile = 8005;
        public const int FileDeleteFileOrDictionary = 8006;
        public const int FileExecuteFile = 8007;
        public const int FileGetDirInfo = 8008;
        public const int FileGetDirInfoExA = 8009;
        public const int FileGetFile = 8010;
        public const int FileGetFileData = 8011;
        public const int FileGetFileListForDir = 8012;
        public const int FileGetFileListForFilePath = 8013;
        public const int FileListFile = 8014;
        public const int FileMkDir = 8015;
        public const int FilePathIsExist = 8016;
        public const int FilePutFile = 8017;
        public const int FilePutFileData = 8018;
        public const int FilePutFileListForDir = 8019;
        public const int FilePutFileListForFilePath = 8020;
        public const int FileRenameFile = 8021;
        public const int FileStopIOFileList = 8022;
    }
    public static class TSiTunesBackupDecryptMsgType
    {
        public const int iTunesBackupDecryptFree = 9001;
        public const int iTunesBackupDecryptLoad = 9002;
        public const int iTunesBackupDecryptStart = 9003;
        public const int iTunesBackupDecryptStop = 9004;
    }
    public static class TSKeepAliveMessageType
    {
        public const int Heartbeat = 10001;
    }
    public static class TSMediaMsgType
    {
        public const int DeviceMediaAddMediaItem = 11001;
        public const int DeviceMediaAddMediaItemToMultiplePlaylist = 11002;
        public const int DeviceMediaAddMediaItemToPlaylist = 11003;
        public const int DeviceMediaAddMediaPlaylist = 11004;
        public const int DeviceMediaAddMultipleMediaPlaylist = 11005;
        public const int DeviceMediaCancelOperation = 11006;
        public const int DeviceMediaFreeVideoImage = 11007;
        public const int DeviceMediaGetMediaFileSize = 11008;
        public const int DeviceMediaGetMediaInfo = 11009;
        public const int DeviceMediaGetMediaThumbnail = 11010;
        public const int DeviceMediaGetVideoImage = 11011;
        public const int DeviceMediaiTunesSyncing = 11012;
        public const int DeviceMediaQueryMediaItem = 11013;
        public const int DeviceMediaQueryMediaPlaylist = 11014;
        public const int DeviceMediaRemoveMediaItem = 11015;
        public const int DeviceMediaRemoveMediaPlaylist = 11016;
        public const int DeviceMediaRenameMediaPlaylist = 11017;
        public const int DeviceMediaUpdateMediaItemToPlaylist = 11018;
        public const int MediaAddMediaItem = 11019;
        public const int MediaAddMediaItemToPlaylist = 11020;
        public const int MediaAddMediaPlaylist = 11021;
        public const int MediaAnalysizerGetMediaDuration = 11022;
        public const int MediaAnalysizerGetMediaFormat = 11023;
        public const int MediaAnalysizerGetMediaInfo = 11024;
        public const int MediaQueryMediaItem = 11025;
        public const int MediaQueryMediaPlaylist = 11026;
        public const int MediaRemoveMediaItem = 11027;
        public const int MediaRemoveMediaItemFromLibrary = 11028;
        public const int MediaRemoveMediaPlaylist = 11029;
    }
    public static class TSPackageMsgType
    {
        public const int CheckiTunesEnvironment = 12001;
        public const int PackageDownloadDestroy = 12002;
        public const int PackageDownloadPause = 12003;
        public const int PackageDownloadResume = 12004;
        public const int PackageDownloadStart = 12005;
        public const int PackageDownloadStop = 12006;
        public const int PackageInstall = 12007;
        public const int PackageUninstall = 12008;
    }
    public static class TSPhotoMsgType
    {
        public const int PhotoAddAlbum = 13001;
        public const int PhotoAddPhotoLibraryAlbum = 13002;
        public const int PhotoAddPhotosToAlbumByApp = 13003;
        public const int PhotoAlbumRename = 13004;
        public const int PhotoCancelOperation = 13005;
        public const int PhotoCreateAlbumByApp = 13006;
        public const int PhotoDecreaseGetSqlite = 13007;
        public const int PhotoDecreasePhotoSqlite = 13008;
        public const int PhotoDecreasePutSqlite = 13009;
        public const int PhotoDeleteAlbumByApp = 13010;
        public const int PhotoDeleteAlbums = 13011;
        public const int PhotoDeleteCameraRollPhotoToRecentlyDeleted = 13012;
        public const int PhotoDeleteCustomizAlbum = 13013;
        public const int PhotoDeletePhotoFromRecentlyDeleted = 13014;
        public const int PhotoDeletePhotos = 13015;
        public const int PhotoDeletePhotosByApp = 13016;
        public const int PhotoExportPhoto = 13017;
        public const int PhotoExportPhotos = 13018;
        public const int PhotoGetAllAlbumInfo = 13019;
        public const int PhotoGetAllPhotoInfo = 13020;
        public const int PhotoGetPhotoData = 13021;
        public const int PhotoGetPhotoInfo = 13022;
        public const int PhotoGetPhotoInfoByAlbumType = 13023;
        public const int PhotoImportLivePhotosByApp = 13024;
        public const int PhotoImportLivePhotosToAlbumByApp = 13025;
        public const int PhotoImportPhotos = 13026;
        public const int PhotoImportPhotosByApp = 13027;
        public const int PhotoImportPhotosToAlbumByApp = 13028;
        public const int PhotoIsAppInstalled = 13029;
        public const int PhotoIsAppOpened = 13030;
        public const int PhotoMessageQueue = 13031;
        public const int PhotoRefresh = 13032;
        public const int PhotoRemovePhotosFormAlbumByApp = 13033;
        public const int PhotoRenameCustomizAlbum = 13034;
        public const int PhotoResetOperation = 13035;
        public const int PhotoRestorePhotosDB = 13036;
        public const int PhotosAlbumOperate = 13037;
        public const int PhotoSetCancelFlag = 13038;
        public const int PhotoSetProductVersionAndType = 13039;
        public const int PhotoStartPhotoMessageQueue = 13040;
        public const int PhotosToFOrH = 13041;
        public const int PhotoStopPhotos = 13042;
    }
    public static class TSProfileMsgType
    {
        public const int InstallProfile = 14001;
        public const int QueryProfile = 14002;
        public const int RemoveProfile = 14003;
    }
    public static class TSToolBoxMsgType
    {
        public const int ChangeAccessibility = 15001;
        public const int CheckAccessibility = 15002;
    }
}
