/*
 * Deletes a given list of photos from the active device. After precondition checks, it groups the
 * photos into batches keyed by album type and album UUID. It then calls IPhotoManager.DeletePhotos
 * once per batch, with a fresh PhotoDeleteMsgHandler subscribed around each call; the handler's
 * callbacks reach OnProgressUpdated here. Batch failures are reported to the caller's progressor
 * but leave the return code unchanged, so it is nonzero only when a precondition fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;
using CYSAREX.Service.MessageHandler.Photo;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Photo;

namespace CYSAREX.Service.Processor.Photo
{
    public class PhotoDeleteProcessor : IProcessor, IProgressor
    {
        private ApplicationContext _AppContext = null;
        private IPhotoManager _PhotoManager = null;
        private IDeviceService _DeviceService = null;
        private IEventAggregator _EventAggregator = null;

        public PhotoDeleteProcessor(ApplicationContext objAppContext, List<PhotoInfo> photos)
        {
            _AppContext = objAppContext;
            _PhotoManager = objAppContext.GetPhotoManager();
            _DeviceService = objAppContext.GetDeviceService();
            _EventAggregator = objAppContext.GetEventAggregator();

            this.Photos = photos;
            this.TypeOfProcessor = ProcessorType.DevicePhotoDeleter;
            this.Progressor = null;
            this.Interrupted = false;
            this.TotalSpace = 0;
        }

        private void Initializer()
        {
            this.Progressor = null;
            this.Interrupted = false;
        }

        #region Properties

        private ProcessorType TypeOfProcessor { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        private List<PhotoInfo> Photos { get; set; }
        private ulong TotalSpace { get; set; }

        #endregion

        #region Interface of IProcessor

        public ProcessorType Type()
        {
            return this.TypeOfProcessor;
        }

        /// <summary>
        /// Returns the total ImageSize of all photos, cached in TotalSpace after the first nonzero
        /// sum. A null or empty list gives 0, and a zero sum is recomputed on each call.
        /// </summary>
        public ulong Weight()
        {
            if (TotalSpace > 0) return TotalSpace;

            if (Photos == null || Photos.Count <= 0) return 0;

            ulong ulWeight = 0;
            foreach (var photo in Photos)
            {
                ulWeight += photo.ImageSize;
            }

            TotalSpace = ulWeight;

            return ulWeight;
        }

        public int Process(IProgressor progressor)
        {
            int iResult = 0;
            Initializer();
            Progressor = progressor;

            _AppContext.WriteLog("PhotoDeleteProcessor : Photo Delete Started.");

            OnStarted(); // Notify started for update UI.

            // Single-pass loop: each break skips deletion and carries a precondition code to the
            // report below. The codes are -1 null list, -2 empty list, -3 no manager, -4 no device
            // service, -5 no active device, -6 no device ID.
            do
            {
                if (Photos == null)
                {
                    iResult = -1;
                    break;
                }
                if (Photos.Count <= 0)
                {
                    iResult = -2;
                    break;
                }

                if (_PhotoManager == null)
                {
                    iResult = -3;
                    break;
                }

                if (_DeviceService == null)
                {
                    iResult = -4;
                    break;
                }

                IDeviceContext activeDevice = _DeviceService.ActiveDevice;
                if (activeDevice == null)
                {
                    iResult = -5;
                    break;
                }

                string strDeviceID = _DeviceService.GetDeviceID(activeDevice);

                if (string.IsNullOrEmpty(strDeviceID))
                {
                    iResult = -6;
                    break;
                }

                // Builds the batches. Each key pairs the folded album type with an album UUID, and
                // each value lists PhotoID strings.
                var photoGroup = Photos.GroupBy(x => x.AlbumType);
                Dictionary<KeyValuePair<PhotoAlbumType, string>, List<string>> dict = new Dictionary<KeyValuePair<PhotoAlbumType, string>, List<string>>();

                foreach (var group in photoGroup)
                {
                    PhotoAlbumType albumType = PhotoAlbumType.UserAlbum;

                    // Folds each AlbumType group: the Burst bit takes priority over the IMBTGroup
                    // bit, and any type with neither is treated as a user album.
                    if ((group.Key & PhotoAlbumType.Burst) == PhotoAlbumType.Burst)
                    {
                        albumType = PhotoAlbumType.Burst;
                    }
                    else if ((group.Key & PhotoAlbumType.IMBTGroup) == PhotoAlbumType.IMBTGroup)
                    {
                        albumType = PhotoAlbumType.IMBTGroup;
                    }

                    List<string> ids = new List<string>();

                    string album = string.Empty;
                    // Reuses an album UUID already picked for the same folded type, so Burst or
                    // IMBTGroup groups that fold together share one key and their IDs are merged.
                    foreach (var obj in dict.Keys)
                    {
                        if (obj.Key == albumType)
                        {
                            album = obj.Value;
                            break;
                        }
                    }

                    foreach (var item in group)
                    {
                        // User-album photos are keyed by their own album UUID.
                        if (albumType == PhotoAlbumType.UserAlbum)
                        {
                            // A user-album photo goes into the batch of the first UserAlbum entry
                            // in its own Albums list, or into the empty-UUID batch if it has none.
                            // For example, photos in albums A and B make two batches.
                            var userAlbum = item.Albums.Find(x => x.AlbumType == albumType);
                            KeyValuePair<PhotoAlbumType, string> userKey = new KeyValuePair<PhotoAlbumType, string>(albumType, userAlbum != null ? userAlbum.AlbumUUID : string.Empty);
                            if (!dict.ContainsKey(userKey))
                            {
                                dict.Add(userKey, new List<string>());
                            }
                            dict[userKey].Add(item.PhotoID.ToString());
                            continue;
                        }

                        ids.Add(item.PhotoID.ToString());

                        // For Burst or IMBTGroup, the UUID comes from the first photo in the group
                        // that has an album of that type, unless one was already reused from an
                        // earlier group. If none is found, the key uses the empty string.
                        if (album == string.Empty)
                        {
                            var existAlbum = item.Albums.Find(x => x.AlbumType == albumType);
                            if (existAlbum != null)
                            {
                                album = existAlbum.AlbumUUID;
                            }
                        }
                    }

                    KeyValuePair<PhotoAlbumType, string> key = new KeyValuePair<PhotoAlbumType, string>(albumType, album);
                    // Adds the batch, or appends to an existing batch with the same key, so groups
                    // that fold together end up in one DeletePhotos call.
                    if (ids.Count > 0 && !dict.ContainsKey(key))
                    {
                        dict.Add(key, ids);
                    }
                    else if (ids.Count > 0)
                    {
                        List<string> exitIds;
                        dict.TryGetValue(key, out exitIds);
                        exitIds.AddRange(ids);
                    }
                }

                // Only the local Stop flag is checked between batches; a cancel from the caller's
                // progressor is handled in OnProgressUpdated instead.
                foreach (var pair in dict)
                {
                    if (Interrupted)
                        break;

                    PhotoDeleteMsgHandler photoDeleteHandler = new PhotoDeleteMsgHandler(_EventAggregator, this);
                    photoDeleteHandler.Subscribe();
                    // The album type is passed as its underlying integer value, together with the
                    // batch's album UUID.
                    var intResult = _PhotoManager.DeletePhotos(strDeviceID, pair.Value.ToArray(), pair.Value.Count, Convert.ToInt32(pair.Key.Key), pair.Key.Value);
                    photoDeleteHandler.Unsubscribe();

                    // A failed batch is logged and reported with its photo count as the payload.
                    // The next batch is still tried, and iResult stays 0.
                    if (intResult != 0)
                    {
                        _AppContext.WriteLog("PhotoDeleteProcessor : call PhotoManager.DeletePhotos but Delete Failed. Error Code : {0:D}", intResult);
                        OnProgressFailured(intResult, pair.Value.Count);
                    }
                }
            } while (false);

            // Reached only for precondition failures, which report null as the payload.
            if (iResult != 0)
            {
                _AppContext.WriteLog("PhotoDeleteProcessor : Delete Failed(Without call PhotoManager.DeletePhotos). Error Code : {0:D}", iResult);

                OnProgressFailured(iResult, null);
            }

            OnCompleted(); // Notify completed for update UI

            _AppContext.WriteLog("PhotoDeleteProcessor : Delete Ended.");

            return iResult;
        }

        public void Stop()
        {
            Interrupted = true;

            // Besides setting the flag that ends the batch loop, this asks the manager to stop a
            // running DeletePhotos call.
            if (_PhotoManager != null)
            {
                _PhotoManager.CancelOperation(PhotoOperationType.DeletePhotos);
            }
        }

        private void OnStarted()
        {
            if (Progressor != null)
                Progressor.OnProgressStarted(TypeOfProcessor);
        }

        private void OnCompleted()
        {
            if (Progressor != null)
                Progressor.OnProgressCompleted(TypeOfProcessor);
        }

        #endregion

        #region Interface of IProgressor

        public void OnProgressStarted(object obj)
        {
            // Not Do Anything here
        }

        public void OnProgressCompleted(object obj)
        {
            // Not Do Anything here
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            // Every delete callback checks both the local flag and the caller's progressor. On a
            // cancel it asks the manager to stop the running DeletePhotos.
            if (OnProgressCancelled())
            {
                _PhotoManager.CancelOperation(PhotoOperationType.DeletePhotos);
            }

            // Forwards a percentage of the whole list: Current 30 with 120 photos sends 25.
            if (Progressor != null)
                Progressor.OnProgressUpdated(((double)args.Current / (double)Photos.Count) * 100, args);
        }

        public void OnProgressSucceed(object obj)
        {
            // Not Do Anything here
        }

        public void OnProgressFailured(int iError, object obj)
        {
            // Passes the payload through unchanged, so a batch failure carries that batch's photo
            // count.
            if (Progressor != null)
                Progressor.OnProgressFailured(iError, obj);
        }

        public bool OnProgressCancelled()
        {
            // The local Stop flag wins; otherwise the caller's progressor decides.
            bool bInterrupt = Interrupted;
            if (!bInterrupt && Progressor != null)
                bInterrupt = Progressor.OnProgressCancelled();

            return bInterrupt;
        }

        #endregion
    }
}
