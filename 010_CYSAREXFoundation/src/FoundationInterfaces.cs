// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation
{
    public class BookmarkQueryCompletedMessage
    {
    }
    public interface IAndroidBackupAndRestoreManager
    {
        event global::CYSAREX.Foundation.Message.AndroidDevice.AndroidDeviceBackupAndRestoreBaseEventHandler AndroidDeviceBackupAndRestoreBaseEvent;
        int BackupAndroidApp(string serialNum, string localPath, string tempPath, string apkPath, string apkVersion, object whatsApp, bool installOrgApk);
        void CancelOperation(string serialNum);
        void DeviceRestartCompleteNotification(string serialNum);
        global::System.Collections.Generic.List<string> GetWhatsappFiles(string serialNum);
        void GetWhatsappLastBackupInfo(string serialNum, out long time, out long size);
        long GetWhatsappMediaSize(string serialNum);
        void InitBackupAndRestore(string tools_folder, string log_folder, string android_app_path);
        int InputBackupPassword(string serialNum, string password);
        int InstallOriginWhatsapp(global::CYSAREX.Foundation.Data.AndroidBackup.AppType appType, string serialNum);
        bool IsWhatsappActive(global::CYSAREX.Foundation.Data.AndroidBackup.AppType appType, string backupFolder);
        void RedisplayBackupRestoreConfirmUI(string serialNum);
        int RestoreAndroidApp(string serialNum, string localPath, string tempPath, string apkPath, string apkVersion, object whatsApp, bool arg6);
        void UninitBackupAndRestore();
        void WhetherContinueCurrentOperation(string serialNum, global::CYSAREX.Foundation.Data.AndroidBackup.OperatorTypeAfterFail afterFail);
    }
    public interface IAppDataRestore
    {
        event global::CYSAREX.Foundation.Data.AndroidBackup.RestoreProgressChangedEvent RestoreProgressEvent_Changed;
        event global::CYSAREX.Foundation.Data.AndroidBackup.RestoreProgressEndEvent RestoreProgressEvent_End;
        event global::CYSAREX.Foundation.Data.AndroidBackup.RestoreProgressStartEvent RestoreProgressEvent_Start;
        global::CYSAREX.Foundation.Data.Restore.RestoredFilesInfo RestoreWhatsApp();
        void SetRestoreParams(global::CYSAREX.Foundation.Data.Restore.RestoreAppDataParams args);
        void Stop();
        void CloseDBFiles();
    }
    public interface IDisposer
    {
        bool Dispose();
    }
    public interface IInitializer
    {
        int Init();
    }
    public interface IAppManager
    {
        void CancelInstallApp();
        int GetApplications(string deviceId, ref global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.App.AppInfoWrapper> apps, bool getUserApps = true);
        int GetApplicationsIcon(string deviceId, ref global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.App.AppInfoWrapper> apps);
        int GetApplicationsSize(string deviceId, ref global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.App.AppInfoWrapper> apps);
        byte[] GetHomeWallPaper(string deviceId);
        int InstallApp(string deviceId, string pkg);
        int UninstallApp(string deviceId, string appid);
    }
    public interface IBackupEditor
    {
        void Close();
        int Open(string backup, bool arg1);
        int StartEdit();
        int UpdateFile(string fileDomain, string relativePath, string localPath, global::CYSAREX.Foundation.Data.Device.ForUpdateBackupFileType fileType);
    }
    public interface IBackupInfoAnalysis
    {
    }
    public interface IBookManager
    {
        void CancelOperation();
        int DeleteBook(string strDeviceID, ref global::CYSAREX.Foundation.Data.Book.BookInfoWrapper book);
        int ExportBook(string strDeviceID, ref global::CYSAREX.Foundation.Data.Book.BookInfoWrapper sameNameBook, string arg2);
        int GetBookInfo(string strDeviceID);
        int GetBookSize(string deviceId, ref global::CYSAREX.Foundation.Data.Book.BookInfoWrapper bookInfo);
        int ImportBook(string deviceId, string ebookFile);
    }
    public interface IBookmarkManager
    {
        int DeleteBookmark(string handle, string key);
        int DeleteBookmarks(string handle, global::System.Collections.Generic.List<string> key);
        int ImportBookmark(string handle, global::CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper bookmark);
        int ImportBookmarks(string handle, global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper> bookmarks);
        int ModifyBookmark(string handle, global::CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper bookmark);
        int ParseHtmlToBookmarks(string handle, string htmlPath, string name, int iFile);
        int QueryBookmarks(string handle, ref global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.Bookmark.BookmarkInfoWrapper> bookmarks);
    }
    public interface IContactManager
    {
        int BuildHeadshot(string handle, string localPath, ref byte[] headshot);
        int DeleteContact(string handle, string key);
        int DeleteContacts(string handle, global::System.Collections.Generic.List<string> keys);
        int DeleteGroup(string handle, string key);
        int ImportContact(string handle, ref global::CYSAREX.Foundation.Data.Contact.ContactInfoWrapper contact);
        int ImportContacts(string handle, global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.Contact.ContactInfoWrapper> contacts);
        int ImportGroup(string handle, global::CYSAREX.Foundation.Data.Contact.GroupInfoWrapper group);
        int InsertGroups(string handle, global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.Contact.GroupInfoWrapper> groups);
        int ModifyContact(string handle, ref global::CYSAREX.Foundation.Data.Contact.ContactInfoWrapper contact);
        int ModifyContacts(string handle, ref global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.Contact.ContactInfoWrapper> contacts);
        int ModifyGroups(string handle, global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.Contact.GroupInfoWrapper> groups);
        int QueryContactAndGroup(string handle, ref global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.Contact.GroupInfoWrapper> groups, ref global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.Contact.ContactInfoWrapper> contacts);
    }
    public interface IDesktopManager
    {
        long StartScreenShotService(string deviceID);
        void StopScreenShotService(string deviceID);
        long TakeScreenShot(string deviceID, ref byte[] imagedata, ref long imagesize);
    }
    public interface IDeviceManager
    {
        void CancelCheckFirmware();
        void CancelDownloadFirmware();
        bool ChangedDevicePassword(string deviceID, string oldPassword, string newPassword);
        int CheckFirmwareHash(string deviceId, string firmwareFile, string firmwareSHA1);
        int CheckFirmwareInfo(string deviceId);
        int DeactivateDevice(string deviceID);
        int DeviceAppdataBackup(string deviceID, string localPath, global::CYSAREX.Foundation.RestoreAppType appType);
        int DeviceAppdataRestore(string deviceID, string localPath, global::CYSAREX.Foundation.RestoreAppType appType);
        int DeviceBackup(string deviceID, string localPath, int filterFlag, int increment);
        int DeviceBackupAll(string deviceID, string localPath, int filterFlag);
        int DeviceBackupiTunesOnly(string strDeviceID, string folder, bool isIncrement);
        int DeviceErase(string deviceID);
        int DeviceiOS13PasswordRemove(string deviceID, string originalPassword, string newPassword);
        int DevicePasswordOperation(string deviceID, string oldPassword, string newPassword, global::CYSAREX.Foundation.Data.Device.BackupPasswordOperation operation);
        int DeviceReset(string deviceID);
        int DeviceResetTime(string deviceID);
        int DeviceRestoerApp(string deviceID, global::CYSAREX.Foundation.RestoreAppType appType, string localPath);
        int DeviceRestore(string deviceID, string localPath, string passWord, global::CYSAREX.Foundation.Data.Device.DeviceRestoreTypeOptions restoreOption);
        int DownloadFirmware(string deviceId, string firmwareURL, string savePath);
        void EnterBackupLimitedSection(string deviceId);
        int ExtractFirmware(string deviceId, string firmwareFile, string extractDir);
        global::CYSAREX.Foundation.Data.Device.DeviceBatteryProperty GetDeviceBatteryProperties(string deviceID);
        global::CYSAREX.Foundation.Data.Device.DeviceDiskProperty GetDeviceDiskProperties(string deviceID);
        string GetDeviceName(string deviceID);
        global::CYSAREX.Foundation.Data.Device.DeviceProperty GetDeviceProperties(string deviceID);
        string GetDevicePropertyString(string deviceID, string propertyName);
        global::CYSAREX.Foundation.Data.Device.DeviceDiskInfo GetDiskInfo(string deviceID, bool isNeedDetail);
        int IntoDeviceRecovery(string deviceID);
        bool IsDeviceActived(string deviceID);
        bool IsDeviceEncrypted(string deviceID);
        bool IsDeviceHandleValid(string deviceID);
        bool IsDeviceOpeniCloud(string deviceID, global::CYSAREX.Foundation.Data.iCloud.iCloudType icloudType);
        bool IsDevicePasswordProtected(string strDeviceID);
        bool IsDeviceTrusted(string deviceID);
        bool IsDeviceUnlocked(string deviceID);
        void KakaotalkDBDectyptStop();
        int KakaotalkDBMessageDectypt(string backupPath, int iDectyptType);
        void LeaveBackupLimitedSection(string deviceId);
        int MountDeveloperImage(string deviceId, string strFileName);
        int OutDeviceRecovery(string deviceID);
        int ReadRestoreLogCode(string ecid);
        void RegisterDeviceConnectionListener(long trustConnectionTimeout);
        bool RenameDevice(string deviceID, string newName);
        int RepairAdvanced(string deviceId, string extractDir);
        int RepairNormal(string deviceId, string extractDir);
        int RestartDevice(string deviceID);
        void SetActiveDevice(string deviceId);
        int SetupDevice(string deviceID);
        int ShutdownDevice(string deviceID);
        void StopBackup(string deviceID);
        void StopBackupAll(string deviceID);
        void StopRepair();
        int SubscribeNotification();
        int UnsubscribeNotification();
        void UpdateJsonDevInfo();
    }
    public interface IDeviceMediaManager
    {
        int AddMediaItem(string deviceId, int mediaType, long playlistId, string[] mediaFiles);
        int AddMediaItemToMultiplePlaylist(string deviceId, int mediaType, global::System.Collections.Generic.List<long> lstPlaylistId, global::System.Collections.Generic.List<global::System.Collections.Generic.List<long>> lstMediaIds);
        int AddMediaItemToPlaylist(string deviceId, int mediaType, long playlistId, global::System.Collections.Generic.List<long> mediaIds, string title);
        int AddMediaPlaylist(string deviceId, int mediaType, string title, ref long playListId);
        int AddMultipleMediaPlaylist(string deviceId, int mediaType, global::System.Collections.Generic.List<string> lstTitle, ref global::System.Collections.Generic.List<long> lstPlayListId);
        void CancelOperation();
        void FreeVideoImage(ref byte[] ucImage);
        int GetMediaFileSize(string deviceId, ref ulong ulAudioSize, ref ulong ulVideoSize);
        bool GetMediaInfo(int mediaType, string localPath, ref global::CYSAREX.Foundation.Data.Media.DeviceMediaItem item);
        int GetMediaThumbnail(string deviceId, int mediaType, string mediaFile, ref byte[] thumbData, ref int thumbRotation);
        int GetVideoImage(string videoPath, long nFrame, int iWidth, int iHeight, ref byte[] ucImage);
        int iTunesSyncing(string deviceId, string arg1);
        void QueryMediaItem(string strDeviceID, int arg1);
        void QueryMediaPlaylist(string strDeviceID, int arg1);
        int RemoveMediaItem(string strPhoneID, int iTypeMedia, global::System.Collections.Generic.List<long> mediaIDs);
        int RemoveMediaPlaylist(string deviceId, int mediaType, long playlistId);
        int RenameMediaPlaylist(string deviceId, int mediaType, long playlistId, string title);
        int UpdateMediaItemToPlaylist(string deviceId, int mediaType, global::System.Collections.Generic.List<long> mediaIds, long playlistId);
    }
    public interface IEventDeviceManager
    {
    }
    public interface IEventManagerBase
    {
    }
    public interface IFileManager
    {
        void CancelOperation();
        void CleanAppIdentifierHanderCache();
        int CleanTempFiles(string deviceID);
        int CopyOrMoveFileList(string deviceID, string remoteSourcePath, string remoteDestPath, bool isDir, bool delSourceFile, string arg5);
        int DeleteFile(string deviceId, string remotePath, string appIdentifier);
        int DeleteFileOrDictionary(string deviceId, string remotePath, string appIdentifier);
        int ExecuteFile(string deviceId, string remotePath, string appIdentifier);
        global::CYSAREX.Foundation.Data.File.FileInfo GetDirInfo(string deviceID, string remotePath, string arg2);
        int GetDirInfoExA(string deviceId, string remotePath, ref global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.File.FileInfo> lstFileInfos, bool deep = true, string appIdentifier = null);
        int GetFile(string deviceID, string remoteName, string localName, string appIdentifier = null);
        byte[] GetFileData(string deviceID, string remoteName, string arg2);
        int GetFileList(string deviceId, string remotePath, string localPath, bool isDir, string extentName = null, string appIdentifier = null);
        int GetFileList(string deviceId, global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.File.IOFilePath> lstRemotePath, string localPath, string appIdentifier = null);
        global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.File.FileInfo> ListFile(string deviceID, string remoteName, string arg2);
        int MkDir(string deviceId, string strNewDir, string appIdentifier);
        bool PathIsExist(string deviceId, string remotePath, string appIdentifier);
        int PutFile(string deviceID, string localPath, string remoteName, string arg3);
        int PutFileData(string deviceID, string remoteName, byte[] data, long filesize, string arg4);
        int PutFileList(string deviceId, string remotePath, string localPath, bool isDir, string appIdentifier);
        int PutFileList(string deviceId, global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.File.IOFilePath> lstLocalPath, string remotePath, string appIdentifier);
        int RenameFile(string deviceId, string oldPath, string newPath, string appIdentifier = null);
        void StopIOFileList(string deviceId);
    }
    /// <summary>Marks a message subscriber; IHandle&lt;TMessage&gt; says which messages it takes.</summary>
    public interface IHandle
    {
    }
    public interface IHandle<TMessage> : IHandle
    {
        void Handle(TMessage message);
    }
    /// <summary>The message bus the services subscribe to (Subscribe(this)) and publish device and job messages on.</summary>
    public interface IEventAggregator
    {
        void Subscribe(object subscriber);
        void Unsubscribe(object subscriber);
        void Publish(object message);
        /// <summary>Every published message, for the managers that take all of them (ManagerBase.BasementCallBack).</summary>
        event global::System.Action<object> CallBack;
        void Dispose();
    }
    /// <summary>Which app's data a device app-data backup or restore is about; the values are the toolkit's.</summary>
    public enum RestoreAppType
    {
    }
    /// <summary>The core's backup parse pool: parses the chosen item types of a backup folder and reports through the callback.</summary>
    public interface IBackupAnalysisPool
    {
        void AsynParseData(string backupPath, global::CYSAREX.Foundation.Data.Restore.RestoreOptionType[] itemTypes, global::CYSAREX.Foundation.Data.Restore.IBackupAnalysisPoolCallback callback);
        void StopParse();
        global::CYSAREX.Foundation.Data.Restore.IBackupData GetBackupDataMgr(global::CYSAREX.Foundation.Data.Restore.RestoreOptionType type);
    }
    /// <summary>The App Store account and catalogue calls the media helper program makes (written from its
    /// pipe client, NamedPipeTSFoundationMedia).</summary>
    public interface IiTunesApi
    {
        bool Init(bool allowProxy, int port);
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus Authenticate(int timeOut = -1);
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus CreateDescriptionFile(string ipaFullName, string trackId);
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus DownloadProduct(ref string result, ref string md5, string trackId, int timeOut = -1);
        void FreeDecriptionFile(string trackId);
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus GetPhoneNumbersInfoFromAppId(ref string phoneNumber, int timeOut = -1);
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus GetUserProfile(ref string countryCode, ref string countryName, int timeOut = -1);
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus Login(string appleId, string password, int timeOut = -1);
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus LogOut();
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus LookupAppByBundleId(ref string result, string bundleId, string country, string language, int timeOut = -1);
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus LookupAppByTrackId(ref string result, string trackId, string country, string language, int timeOut = -1);
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus LookupAppByTrackIdWithToken(ref string result, string trackId, int timeOut = -1);
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus PurchaseApp(string trackId, string country, int timeOut = -1);
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus PurchasedList(ref string result, int timeOut = -1);
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus ResendSecurityCode(int timeOut = -1);
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus ResendSecurityCodeToPhoneNumbers(int phoneNumberId, int timeOut = -1);
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus SearchAppStore(ref string result, string term, global::CYSAREX.Foundation.Data.App.SoftWarePlatform softWarePlatform, string country = "us", string language = "en_us", uint limit = 50, int timeOut = -1);
        void Stop(global::CYSAREX.Foundation.Data.App.iTunesApiCancelType cancelType);
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus Validate(string verificationCode, int timeOut = -1);
        global::CYSAREX.Foundation.Data.App.iTunesApiResultStatus Validate(string verificationCode, int phoneNumberId, int timeOut = -1);
        bool MakeItunesMetadata(string trackId, string b64Metadata, string b64Sinf);
    }
    public interface IHeicConverter
    {
        int Heic2Jpg(string arg0, string destPath, int arg2);
    }
    public interface ILocalMediaManager
    {
        int AddMediaItem(int mediaType, long playlistId, global::CYSAREX.Foundation.Data.Media.LocalMediaItem[] mediaFiles);
        int AddMediaItemToPlaylist(long playlistId, int mediaId, long mediaPid);
        long AddMediaPlaylist(int mediaType, string title);
        void QueryMediaItem(long arg0);
        void QueryMediaPlaylist(int arg0);
        int RemoveMediaItem(int mediaid, long mediaPid);
        int RemoveMediaItemFromLibrary(int mediaType, long mediaId);
        int RemoveMediaPlaylist(int mediaType, long playlistId);
    }
    public interface IMediaAnalysizer
    {
        long GetMediaDuration(string arg0);
        string GetMediaFormat(string fileName);
    }
    public interface IMediaConverter
    {
        int HEVC2H264(string videoPath, string savePath, double timeLen);
    }
    public interface IPhotoManager
    {
        string AddAlbum(string albumName);
        int AddPhotoLibraryAlbum(string deviceID, string albumName, string albumsId);
        int AddPhotosToAlbumByApp(string DeviceId, string arg1, string[] arg2, int count);
        int AlbumRename(string deviceID, string uuid, string newName);
        void CancelOperation(global::CYSAREX.Foundation.Data.Photo.PhotoOperationType opeartionType);
        int CreateAlbumByApp(string DeviceId, string albumName);
        long DecreaseGetSqlite(string devUdId, string folderPath, global::CYSAREX.Foundation.Data.DecreaseSqlite.enumDecreaseType decreasedDbType);
        long DecreasePhotoSqlite(string devUdId, string folderPath, global::CYSAREX.Foundation.Data.DecreaseSqlite.enumDecreaseType decreasedDbType);
        long DecreasePutSqlite(string devUdId, string dbFilePath, string dbShmFilePath, string dbWalFilePath, int arg4, global::CYSAREX.Foundation.Data.DecreaseSqlite.enumDecreaseType decreasedDbType);
        int DeleteAlbumByApp(string DeviceId, string[] albumsUUId, int length);
        int DeleteAlbums(string deviceID, string[] deleteUUID, int count);
        int DeleteCameraRollPhotoToRecentlyDeleted(string deviceId, string[] photosId, string[] videosId);
        int DeleteCustomizAlbum(string deviceId, string[] albumId, uint albumIdCount);
        int DeletePhotoFromRecentlyDeleted(string deviceId, string[] photosId, string[] videosId);
        int DeletePhotos(string deviceID, string[] id, int count, int albumtype, string albumuuid);
        int DeletePhotosByApp(string deviceID, string[] photosUuid, int count);
        int ExportPhoto(string deviceID, string localPath, string remotePath);
        int ExportPhotos(string deviceId, string[] arg1, string[] arg2, int arg3);
        int GetAllAlbumInfo();
        int GetAllPhotoInfo();
        int GetPhotoData(string strDeviceId, string thumbPath, ref byte[] thumbData, ref long thumbDataSize);
        int GetPhotoInfo(global::CYSAREX.Foundation.Data.Photo.PhotoAlbumType albumType);
        int GetPhotoInfo();
        int ImportPhotos(string deviceID, string[] photoPath, int count, string albumUUID);
        int ImportPhotosByApp(string deviceID, string[] photosPath, int count);
        int ImportPhotosToAlbumByApp(string deviceID, string[] photosPath, int count, string albumUUID);
        bool IsAppInstalled(string deviceID);
        int IsAppOpened(string deviceID);
        int PhotoMessageQueue(global::CYSAREX.Foundation.Enums.EnumOperatePhotoType operatePhotoType, string[] photosId, string[] videosId, string[] albumId, uint albumIdCount, uint iForH, bool isAPTA, string albumName);
        int PhotosAlbumOperate(string deviceID, string[] photosId, string[] videosId, string albumsId, bool isAPTA);
        int PhotosToFOrH(string deviceID, string[] photosId, string[] videosId, string albumsId, uint iType, bool isAPTA);
        int Refresh(string deviceID);
        int RemovePhotosFormAlbumByApp(string DeviceId, string arg1, string[] arg2, int count);
        int RenameCustomizAlbum(string deviceID, string albumName, string albumsId);
        void ResetOperation(global::CYSAREX.Foundation.Data.Photo.PhotoOperationType opeartionType);
        int RestorePhotosDB(string deviceId);
        long SetCancelFlag(int arg0);
        void SetProductVersionAndType(string deviceID);
        int StartPhotoMessageQueue(string deviceId);
        void StopPhotos(string deviceID);
    }
    public interface ISimilarPhotosAnalyzer
    {
        void Init(int arg0, int arg1);
        int StartAnalyze(string[] lstPaths, int nCount, global::CYSAREX.Foundation.Data.Photo.SimilarPhotosAnalyzeCallBack similarPhotosAnalyzeCallBackHandler);
        void Stop();
    }
    public interface ISimilarPhotosContext
    {
        global::CYSAREX.Foundation.ISimilarPhotosAnalyzer GetSimilarPhotosAnalyzer();
    }
    public interface ISystemContext
    {
        void Dispose();
        global::CYSAREX.Foundation.IAppDataRestore GetAppDataRestore();
        global::CYSAREX.Foundation.IAppManager GetAppManager();
        global::CYSAREX.Foundation.iTunesBackupDecrypter GetBackupDecrypter();
        global::CYSAREX.Foundation.IBackupEditor GetBackupEditor();
        global::CYSAREX.Foundation.Data.Contract.IBackupEditorEx GetBackupEditorEx();
        global::CYSAREX.Foundation.IBookManager GetBookManager();
        global::CYSAREX.Foundation.IBookmarkManager GetBookmarkManager();
        global::CYSAREX.Foundation.Data.Calendar.ICalendarManager GetCalendarManager();
        global::CYSAREX.Foundation.IContactManager GetContactManager();
        global::CYSAREX.Foundation.IDesktopManager GetDesktopManager();
        global::CYSAREX.Foundation.IDeviceManager GetDeviceManager();
        global::CYSAREX.Foundation.IDeviceMediaManager GetDeviceMediaManager();
        global::CYSAREX.Foundation.Data.Contract.iTunesEnvManager GetEnvFitManager();
        global::CYSAREX.Foundation.IFileManager GetFileManager();
        global::CYSAREX.Foundation.IHeicConverter GetHeicConverter();
        global::CYSAREX.Foundation.ILocalMediaManager GetLocalMediaManager();
        global::CYSAREX.Foundation.IMediaAnalysizer GetMediaAnalysizer();
        global::CYSAREX.Foundation.IMediaConverter GetMediaConverter();
        global::CYSAREX.Foundation.Service.iTunes.IPackageManager GetPackageManager();
        global::CYSAREX.Foundation.IPhotoManager GetPhotoManager();
        int iTunesToolInitializer();
        int SimplestToolInitializer();
        void WriteLog(string cformat);
    }
    /// <summary>Decrypts an encrypted iTunes backup (written from its pipe client, NamedPipeTSFoundationManager).</summary>
    public interface iTunesBackupDecrypter
    {
        bool Load();
        bool Start(string src, string dst, string pwd);
        void Stop();
        void Free();
    }
    public class RegisterState
    {
    }
}
