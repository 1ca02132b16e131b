/*
 * Wraps the application's photo manager. Album, photo, import, export, delete and photo-database
 * calls are forwarded unchanged to an IPhotoManager that is fetched lazily on first use rather
 * than in the constructor. Events come back through the ManagerBase aggregator subscription and
 * are routed by message type to seventeen assignable Action fields, grouped as import, export,
 * delete, photo traversal and album traversal. Several methods take an array together with a
 * separate count, and the count is forwarded as given without being compared with the array
 * length. No state is kept besides the cached manager and the handlers.
 */
using System;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.DecreaseSqlite;
using CYSAREX.Foundation.Data.Photo;
using CYSAREX.Foundation.Enums;
using CYSAREX.Foundation.Message.Photo;

namespace CYSAREX.Service.ManagerEncaps
{
    public class PhotoManager : ManagerBase, IPhotoManager
    {
        /// <summary>
        /// Leaves the manager unfetched; the first call through the IPhotoManager property obtains
        /// it, so construction does nothing beyond what ManagerBase does.
        /// </summary>
        public PhotoManager()
        {
        }

        /// <summary>
        /// Lazy accessor used by every forwarding method below. On first read it asks the
        /// application context for the photo manager and caches it; if the context returns null,
        /// the field stays null and the next read asks again.
        /// </summary>
        public IPhotoManager IPhotoManager
        {
            get
            {
                if (_iPhotoManager == null)
                {
                    _iPhotoManager = _AppContext.GetPhotoManager();
                }

                return _iPhotoManager;
            }
        }

        /// <summary>
        /// Forwards deviceID only, and nothing is recorded here.
        /// </summary>
        public void SetProductVersionAndType(string deviceID)
        {
            IPhotoManager.SetProductVersionAndType(deviceID);
        }
        public int Refresh(string deviceID)
        {
            return IPhotoManager.Refresh(deviceID);
        }

        /// <summary>
        /// GetAllAlbumInfo, GetAllPhotoInfo and both GetPhotoInfo overloads take no device ID; they
        /// forward nothing but the album type where one is given.
        /// </summary>
        public int GetAllAlbumInfo()
        {
            return IPhotoManager.GetAllAlbumInfo();
        }

        public int GetAllPhotoInfo()
        {
            return IPhotoManager.GetAllPhotoInfo();
        }

        public int GetPhotoInfo(PhotoAlbumType albumType)
        {
            return IPhotoManager.GetPhotoInfo(albumType);
        }

        public int GetPhotoInfo()
        {
            return IPhotoManager.GetPhotoInfo();
        }

        /// <summary>
        /// thumbData and thumbDataSize are passed by ref, so the buffer and size the underlying
        /// manager assigns reach the caller; the int return is that manager's result.
        /// </summary>
        public int GetPhotoData(string deviceID, string thumbPath, ref byte[] thumbData, ref long thumbDataSize)
        {
            return IPhotoManager.GetPhotoData(deviceID, thumbPath, ref thumbData, ref thumbDataSize);
        }


        public string AddAlbum(string albumName)
        {
            return IPhotoManager.AddAlbum(albumName);
        }

        public int ExportPhoto(string deviceID, string localPath, string remotePath)
        {
            return IPhotoManager.ExportPhoto(deviceID, localPath, remotePath);
        }

        public int AlbumRename(string deviceID, string uuid, string newName)
        {
            return IPhotoManager.AlbumRename(deviceID, uuid, newName);
        }

        /// <summary>
        /// count is forwarded beside deleteUUID without being checked against the array's length.
        /// </summary>
        public int DeleteAlbums(string deviceID, string[] deleteUUID, int count)
        {
            return IPhotoManager.DeleteAlbums(deviceID, deleteUUID, count);
        }

        public int IsAppOpened(string deviceID)
        {
            return IPhotoManager.IsAppOpened(deviceID);
        }

        public bool IsAppInstalled(string deviceID)
        {
            return IPhotoManager.IsAppInstalled(deviceID);
        }

        public int ImportPhotosToAlbumByApp(string deviceID,string[] photosPath, int count,string albumUUID)
        {
            return IPhotoManager.ImportPhotosToAlbumByApp(deviceID, photosPath, count, albumUUID);
        }

        /// <summary>
        /// One-line forwards for the app-side operations. albumsId is a single string, while
        /// photosUuid is an array with its own count, and nothing here validates either.
        /// </summary>
        public int ImportPhotosByApp(string deviceID, string[] photosPath, int count) { return IPhotoManager.ImportPhotosByApp(deviceID, photosPath, count); }
        public int CreateAlbumByApp(string deviceID, string albumName) { return IPhotoManager.CreateAlbumByApp(deviceID, albumName); }
        public int DeleteAlbumByApp(string deviceID, string[] albumsUuid, int albumCount) { return IPhotoManager.DeleteAlbumByApp(deviceID, albumsUuid, albumCount); }
        public int AddPhotosToAlbumByApp(string deviceID, string albumsId, string[] photosUuid, int photoCount) { return IPhotoManager.AddPhotosToAlbumByApp(deviceID, albumsId, photosUuid, photoCount); }
        public int RemovePhotosFormAlbumByApp(string deviceID, string albumsId, string[] photosUuid, int photoCount) { return IPhotoManager.RemovePhotosFormAlbumByApp(deviceID, albumsId, photosUuid, photoCount); }

        /// <summary>
        /// ImportPhotos takes a target albumUUID, whereas ImportPhotosByApp takes none.
        /// </summary>
        public int ImportPhotos(string deviceID, string[] photoPath, int count , string albumUUID)
        {
            return IPhotoManager.ImportPhotos(deviceID, photoPath, count, albumUUID);
        }

        public int ExportPhotos(string deviceID, string[] localPath, string[] remotePath, int count)
        {
            return IPhotoManager.ExportPhotos(deviceID, localPath, remotePath, count);
        }

        /// <summary>
        /// albumtype is an int here and is passed as given; compare GetPhotoInfo, which takes the
        /// PhotoAlbumType enum.
        /// </summary>
        public int DeletePhotos(string deviceID, string[] id, int count, int albumtype, string albumuuid)
        {
            return IPhotoManager.DeletePhotos(deviceID, id, count, albumtype, albumuuid);
        }
        public int DeletePhotosByApp(string deviceID, string[] photosUuid, int count)
        {
            return IPhotoManager.DeletePhotosByApp(deviceID, photosUuid, count);
        }

        /// <summary>
        /// Forwards the operation type to cancel; ResetOperation below takes the same enum type.
        /// </summary>
        public void CancelOperation(PhotoOperationType opeartionType)
        {
            IPhotoManager.CancelOperation(opeartionType);
        }

        /// <summary>
        /// StopPhotos takes a device ID, whereas CancelOperation takes an operation type.
        /// </summary>
        public void StopPhotos(string deviceID)
        {
            IPhotoManager.StopPhotos(deviceID);
        }

        /// <summary>
        /// Unlike the other managers, this does not call the base handler, which is empty in
        /// ManagerBase. The message is checked against five independent if-groups: import, export,
        /// delete, photo traversal and album traversal. Within a group only the first matching type
        /// fires, but the groups are tested one after another, so every group sees every message.
        /// </summary>
        protected override void BasementCallBack(object obj)
        {
            if (obj is PhotoImportBeginMessage)
            {
                if (null != this.ActionPhotoImportBegin)
                {
                    ActionPhotoImportBegin(obj as PhotoImportBeginMessage);
                }
            }
            else if (obj is PhotoImportFinishMessage)
            {
                if (null != this.ActionPhotoImportFinish)
                {
                    ActionPhotoImportFinish(obj as PhotoImportFinishMessage);
                }
            }
            else if (obj is PhotoImportingMessage)
            {
                if (null != this.ActionPhotoImporting)
                {
                    ActionPhotoImporting(obj as PhotoImportingMessage);
                }
            }
            else if (obj is PhotoImportFailedMessage)
            {
                if (null != this.ActionPhotoImportFailed)
                {
                    ActionPhotoImportFailed(obj as PhotoImportFailedMessage);
                }
            }
            else if (obj is PhotoImportSucceedMessage)
            {
                if (null != this.ActionPhotoImportSucceed)
                {
                    ActionPhotoImportSucceed(obj as PhotoImportSucceedMessage);
                }
            }


            // A separate if, not an else-if, so this group is tested even when an import branch
            // above has already matched.
            if (obj is PhotoExportBeginMessage)
            {
                if (null != this.ActionPhotoExportBegin)
                {
                    ActionPhotoExportBegin(obj as PhotoExportBeginMessage);
                }
            }
            else if (obj is PhotoExportFinishMessage)
            {
                if (null != this.ActionPhotoExportFinish)
                {
                    ActionPhotoExportFinish(obj as PhotoExportFinishMessage);
                }
            }
            else if (obj is PhotoExportingMessage)
            {
                if (null != this.ActionPhotoExporting)
                {
                    ActionPhotoExporting(obj as PhotoExportingMessage);
                }
            }
            else if (obj is PhotoExportFailedMessage)
            {
                if (null != this.ActionPhotoExportFailed)
                {
                    ActionPhotoExportFailed(obj as PhotoExportFailedMessage);
                }
            }
            else if (obj is PhotoExportSuccessMessage)
            {
                if (null != this.ActionPhotoExportSucceed)
                {
                    ActionPhotoExportSucceed(obj as PhotoExportSuccessMessage);
                }
            }


            // The delete group lists success before failure, the reverse of the import and export
            // groups. With distinct types the order matters only if one type derives from another.
            if (obj is PhotoDeleteBeginMessage)
            {
                if (null != this.ActionPhotoDeleteBegin)
                {
                    ActionPhotoDeleteBegin(obj as PhotoDeleteBeginMessage);
                }
            }
            else if (obj is PhotoDeleteFinishMessage)
            {
                if (null != this.ActionPhotoDeleteFinish)
                {
                    ActionPhotoDeleteFinish(obj as PhotoDeleteFinishMessage);
                }
            }
            else if (obj is PhotoDeletingMessage)
            {
                if (null != this.ActionPhotoDeleting)
                {
                    ActionPhotoDeleting(obj as PhotoDeletingMessage);
                }
            }
            else if (obj is PhotoDeleteSucceedMessage)
            {
                if (null != this.ActionPhotoDeleteSucceed)
                {
                    ActionPhotoDeleteSucceed(obj as PhotoDeleteSucceedMessage);
                }
            }
            else if (obj is PhotoDeleteFailedMessage)
            {
                if (null != this.ActionPhotoDeleteFailed)
                {
                    ActionPhotoDeleteFailed(obj as PhotoDeleteFailedMessage);
                }
            }

            // Each traversal message type has a one-branch group of its own.
            if (obj is PhotoTraversingMessage)
            {
                if (null != this.ActionPhotoTraversing)
                {
                    ActionPhotoTraversing(obj as PhotoTraversingMessage);
                }
            }

            if (obj is AlbumTraversingMessage)
            {
                if (null != this.ActionAlbumTraversing)
                {
                    ActionAlbumTraversing(obj as AlbumTraversingMessage);
                }
            }            
        }
      
        /// <summary>
        ///  Photos 新接口
        /// </summary>
        public int PhotosAlbumOperate(string deviceID, string[] photosId, string[] videosId, string albumsId, bool isAPTA)
        {
            // photosId and videosId are separate arrays with no count, unlike the older methods;
            // isAPTA is forwarded as given.
            return IPhotoManager.PhotosAlbumOperate(deviceID, photosId, videosId, albumsId, isAPTA);
        }

        /// <summary>
        /// iType is a uint forwarded unchanged, and this class assigns it no meaning.
        /// </summary>
        public int PhotosToFOrH(string deviceID, string[] photosId, string[] videosId, string albumsId,uint iType, bool isAPTA)
        {
            return IPhotoManager.PhotosToFOrH(deviceID, photosId, videosId, albumsId, iType, isAPTA);
        }

        public int AddPhotoLibraryAlbum(string deviceID, string albumName, string albumsId)
        {
            return IPhotoManager.AddPhotoLibraryAlbum(deviceID, albumName, albumsId);
        }

        public int RenameCustomizAlbum(string deviceID, string albumName, string albumsId)
        {
            return IPhotoManager.RenameCustomizAlbum(deviceID, albumName, albumsId);
        }

        /// <summary>
        /// albumIdCount is a uint here, while the older DeleteAlbums uses an int count.
        /// </summary>
        public int DeleteCustomizAlbum(string deviceId, string[] albumId, uint albumIdCount)
        {
            return IPhotoManager.DeleteCustomizAlbum(deviceId, albumId, albumIdCount);
        }

        public int DeleteCameraRollPhotoToRecentlyDeleted(string deviceId, string[] photosId, string[] videosId)
        {
            return IPhotoManager.DeleteCameraRollPhotoToRecentlyDeleted(deviceId, photosId, videosId);
        }

        public int DeletePhotoFromRecentlyDeleted(string deviceId, string[] photosId, string[] videosId)
        {
            return IPhotoManager.DeletePhotoFromRecentlyDeleted(deviceId, photosId, videosId);
        }

        /// <summary>
        /// No queue exists in this class; operatePhotoType and the arrays go straight to the
        /// underlying manager. Starting is a separate call, StartPhotoMessageQueue, which takes a
        /// device ID, while this one does not.
        /// </summary>
        public int PhotoMessageQueue(EnumOperatePhotoType operatePhotoType, string[] photosId, string[] videosId, string[] albumId, uint albumIdCount, uint iForH, bool isAPTA, string albumName)
        {
            return IPhotoManager.PhotoMessageQueue(operatePhotoType, photosId, videosId, albumId, albumIdCount,iForH,isAPTA,albumName);
        }

        public int StartPhotoMessageQueue(string deviceId)
        {
            return IPhotoManager.StartPhotoMessageQueue(deviceId);
        }

        public int RestorePhotosDB(string deviceId)
        {
            return IPhotoManager.RestorePhotosDB(deviceId);
        }

        public void ResetOperation(PhotoOperationType opeartionType)
        {
            IPhotoManager.ResetOperation(opeartionType);
        }

        /// <summary>
        /// Returns the underlying long result for the given iPid as is.
        /// </summary>
        public long SetCancelFlag(int iPid)
        {
            return IPhotoManager.SetCancelFlag(iPid);
        }

        /// <summary>
        /// The three Decrease methods take an enumDecreaseType and return the underlying manager's
        /// long result; DecreasePutSqlite additionally forwards the shm and wal paths beside the
        /// database path.
        /// </summary>
        public long DecreaseGetSqlite(string deviceId, string sqlPath, enumDecreaseType dbType)
        {
            return IPhotoManager.DecreaseGetSqlite(deviceId, sqlPath, dbType);
        }

        public long DecreasePhotoSqlite(string deviceId, string sqlPath, enumDecreaseType dbType)
        {
            return IPhotoManager.DecreasePhotoSqlite(deviceId, sqlPath, dbType);
        }

        public long DecreasePutSqlite(string deviceId, string sqlPath, string sqlShmPath, string sqlWalPath, int iType, enumDecreaseType dbType)
        {
            return IPhotoManager.DecreasePutSqlite(deviceId, sqlPath, sqlShmPath, sqlWalPath, iType, dbType);
        }

        /// <summary>
        /// Null until the IPhotoManager property first fetches it, so read it only through that
        /// property.
        /// </summary>
        private IPhotoManager _iPhotoManager = null;
        /// <summary>
        /// Import handlers. All seventeen fields are invoked synchronously from BasementCallBack,
        /// and assigning one replaces any earlier handler.
        /// </summary>
        public Action<PhotoImportBeginMessage> ActionPhotoImportBegin;
        public Action<PhotoImportFinishMessage> ActionPhotoImportFinish;
        public Action<PhotoImportingMessage> ActionPhotoImporting;
        public Action<PhotoImportFailedMessage> ActionPhotoImportFailed;
        public Action<PhotoImportSucceedMessage> ActionPhotoImportSucceed;
        /// <summary>
        /// Export handlers; the success message type is PhotoExportSuccessMessage, while its field
        /// ends in Succeed.
        /// </summary>
        public Action<PhotoExportBeginMessage> ActionPhotoExportBegin;
        public Action<PhotoExportFinishMessage> ActionPhotoExportFinish;
        public Action<PhotoExportingMessage> ActionPhotoExporting;
        public Action<PhotoExportFailedMessage> ActionPhotoExportFailed;
        public Action<PhotoExportSuccessMessage> ActionPhotoExportSucceed;
        /// <summary>
        /// Delete handlers, fired from the delete group of BasementCallBack.
        /// </summary>
        public Action<PhotoDeleteBeginMessage> ActionPhotoDeleteBegin;
        public Action<PhotoDeleteFinishMessage> ActionPhotoDeleteFinish;
        public Action<PhotoDeletingMessage> ActionPhotoDeleting;
        public Action<PhotoDeleteSucceedMessage> ActionPhotoDeleteSucceed;
        public Action<PhotoDeleteFailedMessage> ActionPhotoDeleteFailed;
        /// <summary>
        /// Traversal handlers, one per message type, each with its own group in the dispatch.
        /// </summary>
        public Action<PhotoTraversingMessage> ActionPhotoTraversing;
        public Action<AlbumTraversingMessage> ActionAlbumTraversing;
    }
}
