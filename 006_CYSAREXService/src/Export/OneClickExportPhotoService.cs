/*
 * Collects a device's photo albums and photos into an in-memory data source and hands that source
 * to a photo export processor, reporting to a callback supplied by the caller. StartExport checks
 * its dependencies synchronously. Then, on a background task, it gets the device ID and has the
 * photo manager go through albums and then photos, waiting for each pass to finish before the
 * next. Both passes arrive as messages on the event aggregator, and AlbumMessage and PhotoMessage
 * feed them into one shared PhotoDataSource and signal when they are done. StopExport can run from
 * another thread and works with that task through the _isStop flag and _stopLock.
 */
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Data.Photo;
using CYSAREX.Foundation.Message.Photo;
using CYSAREX.Service.Data;
using CYSAREX.Service.Process;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CYSAREX.Service.Export
{
    /// <summary>
    /// Holds albums in the order they arrive; the items it hands out by index are PhotoAlbum
    /// objects, each carrying its own list of photos.
    /// </summary>
    internal class PhotoDataSource : IDataSource
    {
        private List<PhotoAlbum> albumList;
        public PhotoDataSource()
        {
            albumList = new List<PhotoAlbum>();
        }

        public int GetItemCount()
        {
            return albumList.Count;
        }

        public object GetItem(int index)
        {
            // An index outside 0 to GetItemCount()-1 throws, as List indexing does.
            return albumList[index];
        }

        public void AddAlbum(PhotoAlbum album)
        {
            // Only these three album types are kept; albums of any other type are dropped, and
            // photos that belong only to them find no album to join.
            if (album.AlbumType == PhotoAlbumType.ALBUM_TYPE_NORMAL || 
                album.AlbumType == PhotoAlbumType.ALBUM_TYPE_TIMELINE ||
                album.AlbumType == PhotoAlbumType.ALBUM_TYPE_SENDTODEVICE)
            {
                albumList.Add(album);
            }

        }

        public void AddPhoto(PhotoInfo photo)
        {
            // Photos whose site is ICLOUDPHOTO are not collected.
            if (PhotoSite.ICLOUDPHOTO == photo.PhotoSite)
                return;

            // A photo is attached to each kept album whose UUID matches one of the photo's own
            // albums, so albums must be added before photos; a photo that arrives first matches
            // nothing and is not kept.
            foreach (PhotoAlbum pa in photo.Albums)
            {
                foreach (PhotoAlbum mypa in albumList)
                {
                    if (mypa.AlbumUUID.Equals(pa.AlbumUUID))
                    {
                        if (null == mypa.Photos)
                        {
                            mypa.Photos = new List<PhotoInfo>();
                        }
                        // A linear scan by PhotoID keeps an album from holding the same photo
                        // twice when that photo is reported again.
                        bool isExist = false;
                        for (int i = 0; i < mypa.Photos.Count; i++)
                        {
                            if (mypa.Photos[i].PhotoID == photo.PhotoID )
                            {
                                isExist = true;
                                break;
                            }
                        }
                        if (!isExist)
                        {
                            mypa.Photos.Add(photo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sizes are summed album by album, so a photo that sits in two kept albums is counted once
        /// for each.
        /// </summary>
        public long GetDataSize()
        {
            long size = 0;
            foreach (PhotoAlbum album in albumList)
                if (album.Photos != null)
                    foreach (PhotoInfo photo in album.Photos)
                        size += (long)photo.ImageSize;
            return size;
        }

        public IDataSource ToDataSource()
        {
            return this;
        }

    }

    /// <summary>
    /// Subscribes itself when constructed and adds each album from the pass to the shared data
    /// source.
    /// </summary>
    internal class AlbumMessage : Message.AsyncEventMessage,
                                  IHandle<AlbumTraverseBeginMessage>,
                                  IHandle<AlbumTraversingMessage>,
                                  IHandle<AlbumTraverseFinishMessage>
    {
        private PhotoDataSource dataSource;

        public AlbumMessage(IEventAggregator eventAggregator,PhotoDataSource dataSource):base(eventAggregator)
        {
            this.dataSource = dataSource;
            Subscribe();
        }

        public void Handle(AlbumTraverseBeginMessage message)
        {

        }

        public void Handle(AlbumTraversingMessage message)
        {
            dataSource.AddAlbum(message.Info);
        }

        public void Handle(AlbumTraverseFinishMessage message)
        {
            // A finish message without AlbumTotalCompleted is ignored, so WaitForMessageCompleted
            // keeps waiting until the final one arrives.
            if (message.AlbumTotalCompleted)
            {
                NotifyCompleteMessage();
                this.Unsubscribe();
            }
        }
    }

    internal class PhotoMessage : Message.AsyncEventMessage,
                                  IHandle<PhotoTraverseBeginMessage>,
                                  IHandle<PhotoTraversingMessage>,
                                  IHandle<PhotoTraverseFinishMessage>
    {
        private PhotoDataSource dataSource;

        public PhotoMessage(IEventAggregator eventAggregator, PhotoDataSource dataSource)
            : base(eventAggregator)
        {
            this.dataSource = dataSource;
            Subscribe();
        }

        public void Handle(PhotoTraverseBeginMessage message)
        {

        }

        public void Handle(PhotoTraversingMessage message)
        {
            dataSource.AddPhoto(message.Info);
        }

        /// <summary>
        /// Unlike the album handler, this one ends the photo wait on the first finish message.
        /// </summary>
        public void Handle(PhotoTraverseFinishMessage message)
        {
            NotifyCompleteMessage();
            this.Unsubscribe();
        }
    }

    public class OneClickExportPhotoService
    {
        private ApplicationContext application;
        private ISystemContext context;
        private IEventAggregator eventAggregator;
        private IPhotoManager photoManager;
        private PhotoExportProcessor photoExportProcessor;

        /// <summary>
        /// Codes passed to OnOneClickExportFailured: the context and manager checks fail
        /// synchronously, while the album, photo and device ID errors come from the background
        /// task.
        /// </summary>
        public readonly int ERROR_CODE_PARAM_CONTEXT = -1;
        public readonly int ERROR_CODE_PARAM_MANAGER = -2;
        public readonly int ERROR_CODE_DATA_ALBUM = -3;
        public readonly int ERROR_CODE_DATA_PHOTO = -4;
        public readonly int ERROR_CODE_DEVICEID_EMPTY = -5;
        /// <summary>
        /// Set by StopExport; it is volatile so the background task sees the change on its second
        /// check, which does not take the lock.
        /// </summary>
        private volatile bool _isStop;
        private readonly object _stopLock = new object();

        public OneClickExportPhotoService(ApplicationContext application)
        {
            this.application = application;
            this.context = application.GetSystemContext();
            this.eventAggregator = application.GetEventAggregator();
        }
        public void StartExport(IDeviceContext device, string path, IOneClickExportPhotoCallback callback)
        {
            // Reset at every start so a stop from an earlier run does not cancel this one.
            _isStop = false;
            callback.OnOneClickExportStarted();
            
            if (null == context)
            {
                callback.OnOneClickExportFailured(ERROR_CODE_PARAM_CONTEXT);
                return;
            }

            photoManager = context.GetPhotoManager();

            if (null == photoManager)
            {
                callback.OnOneClickExportFailured(ERROR_CODE_PARAM_MANAGER);
                return;
            }
            
            // Everything below runs on a thread-pool task, so StartExport returns right after the
            // checks above, and results come only through the callback.
            Task.Factory.StartNew(() =>
            {
                PhotoDataSource dataSource = new PhotoDataSource();
                string deviceID = this.application.GetDeviceService().GetDeviceID(device);
                // An empty device ID ends the task after the failure callback, and no completed
                // callback follows.
                if (deviceID == string.Empty)
                {
                    callback.OnOneClickExportFailured(ERROR_CODE_DEVICEID_EMPTY);
                    return;
                }
                photoManager.SetProductVersionAndType(deviceID);
                photoManager.Refresh(deviceID);
                // Creating the listener subscribes it, and that happens before GetAllAlbumInfo is
                // called, so it is already listening when the first album message goes out.
                AlbumMessage albumMessage = new AlbumMessage(eventAggregator,dataSource);
                int result = photoManager.GetAllAlbumInfo();
                if (0 != result)
                {
                    callback.OnOneClickExportFailured(ERROR_CODE_DATA_ALBUM);
                    return;
                }
                // Blocks this task until the album listener signals completion, so all albums are
                // in the data source before photos start arriving.
                albumMessage.WaitForMessageCompleted();

                PhotoMessage photoMessage = new PhotoMessage(eventAggregator,dataSource);
                result = photoManager.GetAllPhotoInfo();
                if (0 != result)
                {
                    callback.OnOneClickExportFailured(ERROR_CODE_DATA_PHOTO);
                    return;
                }
                photoMessage.WaitForMessageCompleted();

                // The stop check and the processor assignment share this lock with StopExport:
                // either StopExport sees the new processor and stops it, or this task sees the
                // flag and returns without exporting.
                lock (_stopLock)
                {
                    if (_isStop)
                    {
                        return;
                    }

                    photoExportProcessor = new PhotoExportProcessor(this.application, deviceID, path);
                }

                // The export runs on this task, and the data source is passed in as IDataSource.
                photoExportProcessor.SetCallback(callback).SetDevice(device).Process(dataSource.ToDataSource());

                // After a stop the completed callback is not sent.
                if (_isStop)
                {
                    return;
                }

                callback.OnOneClickExportCompleted();
            });
        }

        public void StopExport()
        {
            // StopExport can run from another thread; the flag is set under the same lock that
            // guards assigning the processor.
            lock (_stopLock)
            {
                _isStop = true;
            }

            // The processor is null until the task reaches the export step; before that, only the
            // flag and the cancellations below take effect.
            if (photoExportProcessor != null)
            {
                photoExportProcessor.StopExportPhotos();
            }

            if (null == photoManager)
            {
                return;
            }

            // Cancels the traversal as well as the export operations, so a stop during album or
            // photo collection also reaches the manager.
            photoManager.CancelOperation(PhotoOperationType.TRAVERSE);
            photoManager.CancelOperation(PhotoOperationType.BACKUP);
            photoManager.CancelOperation(PhotoOperationType.EXPORT_ORIGINAL);
            
        }
    }
}
