/*
 * Reads the album and photo lists of the active device through the photo manager in three steps:
 * refresh, albums and photos. It then links each photo to the album objects it belongs to.
 * OnProgressUpdated takes the album or photo carried in args.Obj and stores it according to the
 * current Step. During the album and photo steps, the matching message handler, built with this
 * processor, is subscribed. Each step owns a fixed share of a 0 to 1 progress scale:
 * ValueProcessed holds the shares of finished steps, and the current step adds its partial value
 * on top. Callers read the results afterwards through GetAlbums, GetPhotos and
 * GetAlbumQuickImportUUid.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Data.Photo;

using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;
using CYSAREX.Service.MessageHandler.Photo;

namespace CYSAREX.Service.Processor.Photo
{
    public class PhotoQueryProcessor : IProcessor, IProgressor
    {
        /// <summary>
        /// Gives the order of the three phases of Process; OnProgressUpdated switches on it.
        /// </summary>
        private enum WorkStep
        {
            Refresh = 0,
            Album,
            Photo
        }

        /// <summary>
        /// These are the progress shares per step. Together they cover 0.95, so the values sent
        /// during a run stay below 1.
        /// </summary>
        private const double REFRESH_WEIGHT = 0.35;
        private const double ALBUM_WEIGHT = 0.05;
        private const double PHOTO_WEIGHT = 0.55;

        /// <summary>
        /// The refresh ticker fires every 100 ms for at most 100 ticks, about 10 seconds, stepping
        /// toward REFRESH_WEIGHT.
        /// </summary>
        private const int TIMER_INTERVAL = 100;
        private const int TICK_TOTAL = 100;

        private ApplicationContext _AppContext;
        private IPhotoManager _PhotoManager;
        private IDeviceService _DeviceService;
        private IEventAggregator _EventAggregator;

        public PhotoQueryProcessor(ApplicationContext objAppContext)
        {
            _AppContext = objAppContext;
            _PhotoManager = objAppContext.GetPhotoManager();
            _DeviceService = objAppContext.GetDeviceService();
            _EventAggregator = objAppContext.GetEventAggregator();
            TypeOfProcessor = ProcessorType.DevicePhotoQuerier;

            // Albums are keyed by album UUID and photos by photo ID. Both are cleared at the start
            // of each run and handed out directly by the getters.
            Albums = new Dictionary<string, PhotoAlbum>();
            Photos = new Dictionary<UInt64, PhotoInfo>();

            AlbumQuickImportUUID = null;

            Progressor = null;
            Interrupted = false;
            TotalSpace = 0;
            ValueProcessed = 0;
            Step = WorkStep.Refresh;
        }

        /// <summary>
        /// AlbumQuickImportUUID is not reset here, so a UUID found in an earlier run is kept.
        /// </summary>
        private void Initializer()
        {
            Albums.Clear();
            Photos.Clear();

            Progressor = null;
            Interrupted = false;
            TotalSpace = 0;
            ValueProcessed = 0;
            Step = WorkStep.Refresh;
        }

        private ProcessorType TypeOfProcessor
        {
            get;
            set;
        }

        private IProgressor Progressor
        {
            get;
            set;
        }

        private bool Interrupted
        {
            get;
            set;
        }

        private WorkStep Step
        {
            get;
            set;
        }

        private Dictionary<string, PhotoAlbum> Albums
        {
            get;
            set;
        }

        private Dictionary<UInt64, PhotoInfo> Photos
        {
            get;
            set;
        }

        private UInt64 TotalSpace
        {
            get;
            set;
        }

        private double ValueProcessed
        {
            get;
            set;
        }

        private string AlbumQuickImportUUID
        {
            get;
            set;
        }
        

        public ProcessorType Type()
        {
            return TypeOfProcessor;
        }

        /// <summary>
        /// A fixed weight of 262,144,000,000, whatever the device holds.
        /// </summary>
        public UInt64 Weight()
        {
            return 1024 * 1024 * 1000UL * 250;
        }

        /// <summary>
        /// Returns 0 on success or on cancellation. Returns -1 to -5 for a missing photo manager,
        /// device service, active device or device ID, or a device not in data-sync mode. Otherwise
        /// returns the nonzero code from Refresh, GetAllAlbumInfo or GetAllPhotoInfo. A run
        /// cancelled between steps sends neither success nor failure, only completion.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            int iResult = 0;

            Initializer();
            Progressor = progressor;

            _AppContext.WriteLog("PhotoQueryProcessor : Photo Query Started.");
            OnStarted();

            if (_PhotoManager == null)
            {
                iResult = -1;
                goto PROC_END;
            }

            if(_DeviceService == null)
            {
                iResult = -2;
                goto PROC_END;
            }

            IDeviceContext objPhoneContext = _DeviceService.ActiveDevice;
            if (objPhoneContext == null)
            {
                iResult = -3;
                goto PROC_END;
            }

            string strDeviceId = _DeviceService.GetDeviceID(objPhoneContext);
            if (string.IsNullOrEmpty(strDeviceId))
            {
                iResult = -4;
                goto PROC_END;
            }

            if (_DeviceService.ActiveDevice.Mode != DeviceMode.DATA_SYNC_MODE)
            {
                iResult = -5;
                goto PROC_END;
            }

            bool bRefreshed = false;

            var objAlbumQueryHandler = new AlbumQueryMsgHandler(_EventAggregator, this);
            var objPhotoQueryHandler = new PhotoQueryMsgHandler(_EventAggregator, this);

            // While Refresh blocks, this background task sends made-up progress; tick 49, for
            // example, sends 0.35 * 50 / 100 = 0.175. It stops at the first tick that finds
            // bRefreshed set.
            Task.Factory.StartNew(() =>
            {
                for (int i = 0; i < TICK_TOTAL; i++)
                {
                    if (bRefreshed)
                        break;

                    OnProgressUpdated(REFRESH_WEIGHT * (i + 1) / TICK_TOTAL, null);
                    Thread.Sleep(TIMER_INTERVAL);
                }
            });

            _PhotoManager.SetProductVersionAndType(strDeviceId);

            iResult = _PhotoManager.Refresh(strDeviceId);
            bRefreshed = true;
            if (iResult != 0)
                goto PROC_END;
            // Cancellation is checked only between steps, so a cancel during a step takes effect
            // once that manager call returns.
            if (OnProgressCancelled())
            {
                _AppContext.WriteLog("PhotoQueryProcessor : Photo Query Interrupted.");
                goto PROC_END;
            }
            // Refresh's full share is added only once it succeeds, so later steps start from 0.35.
            ValueProcessed += REFRESH_WEIGHT;

            Step = WorkStep.Album;
            // The album handler is subscribed only around GetAllAlbumInfo, while Step is Album.
            objAlbumQueryHandler.Subscribe();
            iResult = _PhotoManager.GetAllAlbumInfo();
            
            objAlbumQueryHandler.Unsubscribe();

            if (iResult != 0)
                goto PROC_END;
            if (OnProgressCancelled())
            {
                _AppContext.WriteLog("PhotoQueryProcessor : Photo Query Interrupted.");
                goto PROC_END;
            }
            ValueProcessed += ALBUM_WEIGHT;

            Step = WorkStep.Photo;
            objPhotoQueryHandler.Subscribe();
            // No cancellation check follows this step. Once GetAllPhotoInfo returns 0, the run
            // links and reports success even if Stop was called.
            iResult = _PhotoManager.GetAllPhotoInfo();
            
            objPhotoQueryHandler.Unsubscribe();

            if (iResult != 0)
                goto PROC_END;
            
            // Links only when both lists are non-empty; every stored album has a non-null Photos
            // list from the album step. For each album reference of a photo whose UUID is in
            // Albums, the photo joins that album's Photos list and the reference is replaced by
            // the stored album object. A reference whose album already holds the photo is left as
            // it was.
            if (Albums != null && Albums.Count > 0 && Photos != null && Photos.Count > 0)
            {
                foreach (PhotoInfo target in Photos.Values)
                {
                    if (target.Albums != null && target.Albums.Count > 0)
                    {
                        for (int j = 0; j < target.Albums.Count; j++)
                        {
                            if (!string.IsNullOrEmpty(target.Albums[j].AlbumUUID))
                            {
                                if (Albums.ContainsKey(target.Albums[j].AlbumUUID))
                                {
                                    PhotoAlbum objModelAlbum = Albums[target.Albums[j].AlbumUUID];
                                    if (!objModelAlbum.Photos.Contains(target))
                                    {
                                        objModelAlbum.Photos.Add(target);
                                        target.Albums[j] = objModelAlbum;
                                    }
                                }
                            }
                        }
                    }
                }
            }
                        
            // Success is reported after albums and photos are linked.
            OnProgressSucceed(TypeOfProcessor);

        PROC_END:
            if (iResult != 0)
            {
                _AppContext.WriteLog("PhotoQueryProcessor : Photo Query Failed. Error Code : {0:D}", iResult);
                OnProgressFailured(iResult, TypeOfProcessor);
            }

            OnCompleted();

            int iAlbumCount = (Albums == null ? 0 : Albums.Count);
            int iPhotoCount = (Photos == null ? 0 : Photos.Count);
            _AppContext.WriteLog("PhotoQueryProcessor : Photo Query Ended. Album = {0:D}, Photo = {1:D}", iAlbumCount, iPhotoCount);
            return iResult;
        }

        /// <summary>
        /// Sets the flag checked between steps and asks the manager to cancel its photo-info
        /// operation.
        /// </summary>
        public void Stop()
        {
            Interrupted = true;
            if (_PhotoManager != null)
                _PhotoManager.CancelOperation(Foundation.Data.Photo.PhotoOperationType.GET_PHOTO_INFO);
        }

        public Dictionary<string, PhotoAlbum> GetAlbums()
        {
            return Albums;
        }

        public Dictionary<UInt64, PhotoInfo> GetPhotos()
        {
            return Photos;
        }

        public string GetAlbumQuickImportUUid()
        {
            return AlbumQuickImportUUID;
        }

        /// <summary>
        /// Reads photo bytes from the active device by path. Returns -2 without a device service
        /// and -3 without an active device; any other result comes from the photo manager.
        /// </summary>
        public int GetPhotoData(string thumbPath, ref byte[] thumbData, long thumbDataSize)
        {
            if (_DeviceService == null)
                return -2;

            if (_DeviceService.ActiveDevice == null)
                return -3;

            string strDeviceId = _DeviceService.GetDeviceID(_DeviceService.ActiveDevice);
            return _PhotoManager.GetPhotoData(strDeviceId, thumbPath, ref thumbData, ref thumbDataSize);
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

        public void OnProgressStarted(object obj)
        {
        }

        public void OnProgressCompleted(object obj)
        {
        }

        /// <summary>
        /// In the Refresh step, caps the value at the refresh share not yet added. In the Album
        /// step, stores a new album and scales by the count: 40 albums give 0.05 * 40 / 100 = 0.02,
        /// sent as 0.35 + 0.02 = 0.37, capped at 0.05 from 100 albums up. In the Photo step, 1000
        /// photos give 0.55 * 1000 / 5000 = 0.11, sent as 0.40 + 0.11 = 0.51, capped at 0.55.
        /// </summary>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            switch (Step)
            {
                case WorkStep.Refresh:
                    if (dblProgress > REFRESH_WEIGHT - ValueProcessed)
                        dblProgress = REFRESH_WEIGHT - ValueProcessed;
                    break;
                case WorkStep.Album:
                    {
                        var objAlbum = (args == null ? null : args.Obj as PhotoAlbum);
                        if (objAlbum != null)
                        {
                            // Only an album that arrives without a Photos list gets a new one and
                            // is checked for quick import. The first quick-import album seen sets
                            // AlbumQuickImportUUID, and later ones do not replace it.
                            if (objAlbum.Photos == null)
                            {
                                objAlbum.Photos = new List<PhotoInfo>();
                                if (PhotoAlbumType.QUICKIMPORT == objAlbum.AlbumType && AlbumQuickImportUUID == null)
                                    AlbumQuickImportUUID = objAlbum.AlbumUUID;
                            }

                            // A repeated UUID keeps the first album object.
                            if (!Albums.ContainsKey(objAlbum.AlbumUUID))
                                Albums.Add(objAlbum.AlbumUUID, objAlbum);
                        }

                        dblProgress = (double)ALBUM_WEIGHT * Albums.Count / 100;

                        if (dblProgress > ALBUM_WEIGHT)
                            dblProgress = ALBUM_WEIGHT;
                        break;
                    }
                case WorkStep.Photo:
                    {
                        var objPhoto = (args == null ? null : args.Obj as PhotoInfo);
                        if (objPhoto != null)
                        {
                            // A repeated photo ID is ignored, so TotalSpace counts each photo's
                            // ImageSize once.
                            if (!Photos.ContainsKey(objPhoto.PhotoID))
                            {
                                Photos.Add(objPhoto.PhotoID, objPhoto);
                                TotalSpace += objPhoto.ImageSize;
                            }
                        }

                        dblProgress = (double)PHOTO_WEIGHT * Photos.Count / 5000;

                        if(dblProgress > PHOTO_WEIGHT)
                            dblProgress = PHOTO_WEIGHT;
                        break;
                    }
            }

            if (Progressor != null)
                Progressor.OnProgressUpdated(ValueProcessed + dblProgress, args);
        }

        public void OnProgressSucceed(object obj)
        {
            if (Progressor != null)
                Progressor.OnProgressSucceed(TypeOfProcessor);
        }

        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor != null)
                Progressor.OnProgressFailured(iError, TypeOfProcessor);
        }

        /// <summary>
        /// Stop's flag is checked first, then the outer progressor.
        /// </summary>
        public bool OnProgressCancelled()
        {
            bool bCancelled = Interrupted;
            if (!bCancelled && Progressor != null)
                bCancelled = Progressor.OnProgressCancelled();
            return bCancelled;
        }
    }
}
