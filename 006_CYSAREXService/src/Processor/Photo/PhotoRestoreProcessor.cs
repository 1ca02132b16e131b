/*
 * Puts a list of local photos back on the device in two steps, a library refresh and then an
 * import, and reports them as one progress value from 0 to 1. The refresh gets 0.15 of that range
 * and the import 0.85. ValueProcessed holds the weight of the finished step, and Step tells
 * OnProgressUpdated how to read an update. Process checks inputs and the device, refreshes, sets
 * each file's creation time, then imports while a PhotoImportMsgHandler feeds progress back into
 * this instance. The run counts as a success only if the import returns 0 and the handler counted
 * a success for every photo.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Photo;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;
using CYSAREX.Service.MessageHandler.Photo;

namespace CYSAREX.Service.Processor.Photo
{
    public class PhotoRestoreProcessor : IProcessor, IProgressor
    {
        private ApplicationContext _AppContext = null;
        private IPhotoManager _PhotoManager = null;
        private IDeviceService _DeviceService = null;
        private IEventAggregator _EventAggregator = null;

        /// <summary>
        /// Optional import hook given the device ID and file paths; when set it replaces
        /// ImportPhotos, and a nonzero result counts as failure.
        /// </summary>
        public Func<string, IList<string>, int> FuncImportPhotos = null;

        /// <summary>
        /// Shares of the progress range; the two add up to 1.0.
        /// </summary>
        private readonly double REFRESH_WEIGHT = 0.15;
        private readonly double IMPORT_WEIGHT = 0.85;

        private enum WorkStep
        {
            Refresh,
            Import,
        }

        public PhotoRestoreProcessor(ApplicationContext objAppContext, List<PhotoInfo> photos)
        {
            this._AppContext = objAppContext;
            this._PhotoManager = objAppContext.GetPhotoManager();
            this._DeviceService = objAppContext.GetDeviceService();
            this._EventAggregator = objAppContext.GetEventAggregator();

            this.Photos = photos;
            this.TypeOfProcessor = ProcessorType.LocalPhotoRestorer;

            this.Progressor = null;
            this.Interrupted = false;
            this.SpaceTotal = 0;
            this.SpaceProcessed = 0;

            ValueProcessed = 0;
            CurrentIndex = 0;
            Step = WorkStep.Refresh;
        }

        /// <summary>
        /// Resets per-run state to the refresh step; SpaceTotal is kept as cached by Weight.
        /// </summary>
        private void Initializer()
        {
            this.Progressor = null;
            this.Interrupted = false;

            this.SpaceProcessed = 0;
            ValueProcessed = 0;
            CurrentIndex = 0;
            Step = WorkStep.Refresh;
        }

        private ProcessorType TypeOfProcessor { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }

        private List<PhotoInfo> Photos { get; set; }

        private ulong SpaceTotal { get; set; }
        private ulong SpaceProcessed { get; set; }
        private double ValueProcessed { get; set; }
        private int CurrentIndex { get; set; }

        private WorkStep Step { get; set; }

        #region IProcessor Interface
        public ProcessorType Type()
        {
            return this.TypeOfProcessor;
        }

        /// <summary>
        /// Caches the raw byte sum in SpaceTotal, which drives import progress, but returns at
        /// least 50 MB; for 10 MB of photos SpaceTotal is 10 MB while 50 MB is returned. A total
        /// already cached is returned without that floor.
        /// </summary>
        public ulong Weight()
        {
            if (this.SpaceTotal > 0)
            {
                return this.SpaceTotal;
            }

            if (this.Photos == null || this.Photos.Count <= 0)
            {
                return 0;
            }

            ulong nSpace = 0;
            foreach (PhotoInfo photo in Photos)
            {
                nSpace += photo.ImageSize;
            }
            SpaceTotal = nSpace;
            nSpace = Math.Max(50 * 1024 * 1024, nSpace);

            return nSpace;
        }

        /// <summary>
        /// Returns 0 on success, a negative code from the checks (-1 no list, -2 empty list, -3 no
        /// photo manager, -4 no device service, -5 no active device, -6 no device ID), or -7 for a
        /// cancel after refresh or fewer successes than photos. Otherwise it returns the code of
        /// Refresh or of the import.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            int iResult = 0;

            Initializer();

            this.Progressor = progressor;

            _AppContext.WriteLog("PhotoRestoreProcessor : Photo Restore Started.Count={0}", Photos == null ? 0 : Photos.Count);
            this.OnStarted();

            try
            {
                if (Photos == null)
                {
                    iResult = -1;
                    goto Exit;
                }

                if (this.Photos.Count <= 0)
                {
                    iResult = -2;
                    goto Exit;
                }

                if (this._PhotoManager == null)
                {
                    iResult = -3;
                    goto Exit;
                }

                if (this._DeviceService == null)
                {
                    iResult = -4;
                    goto Exit;
                }

                IDeviceContext device = this._DeviceService.ActiveDevice;
                if (device == null)
                {
                    iResult = -5;
                    goto Exit;
                }

                string strDeviceID = this._DeviceService.GetDeviceID(device);
                if (string.IsNullOrEmpty(strDeviceID))
                {
                    iResult = -6;
                    goto Exit;
                }

                if (SpaceTotal <= 0)
                {
                    Weight();
                }

                // With Step still Refresh this sends 0.15 plus the 0 in ValueProcessed, so the
                // refresh share shows before the refresh runs.
                OnProgressUpdated(REFRESH_WEIGHT, null);

                _PhotoManager.SetProductVersionAndType(strDeviceID);

                iResult = this._PhotoManager.Refresh(strDeviceID);
                if (iResult != 0)
                {
                    goto Exit;
                }

                // Cancellation is checked only between the two steps, so a Stop during the refresh
                // takes effect here.
                if (this.OnProgressCancelled())
                {
                    iResult = -7;
                    goto Exit;
                }

                // From here on, import progress is added on top of the 0.15 refresh share.
                ValueProcessed += REFRESH_WEIGHT;

                Step = WorkStep.Import;

                string[] files = new string[Photos.Count];
                // Album ID passed to ImportPhotos; FuncImportPhotos is not given an album.
                string AlbumUUID = "00000000-0000-0000-0000-0000000000c8";

                for (int i = 0; i < Photos.Count; i++)
                {
                    files[i] = Photos[i].LocalPath;
                    // Each local file's creation time is set from DateTimeCreated before the file
                    // is sent.
                    Extentions.UpdateCreateTime(files[i], Photos[i].DateTimeCreated);
                }
                PhotoImportMsgHandler objMsgHandler = new PhotoImportMsgHandler(this._EventAggregator, this);
                objMsgHandler.Subscribe();
                if (FuncImportPhotos != null)
                {
                    iResult = FuncImportPhotos.Invoke(strDeviceID, files);
                }
                else
                {
                    iResult = this._PhotoManager.ImportPhotos(strDeviceID, files, files.Length, AlbumUUID);
                }
                objMsgHandler.Unsubscribe();
                if (iResult != 0)
                {
                    goto Exit;
                }
                // The handler counts successes itself; since this class's OnProgressSucceed is
                // empty, this check is where a partial import becomes -7.
                if (Photos.Count != objMsgHandler.Succeed)
                {
                    iResult = -7;
                    goto Exit;
                }
                this.OnSucceed();
            }
            catch (Exception e)
            {
                // An exception is logged and control falls through to Exit with whatever code
                // iResult holds at that moment.
                LogManager.GetLogger("PhotoRestoreProcessor").Error(string.Format("PhotoRestoreProcessor Restore exception:{0}", e));
            }

        Exit:
            if (iResult != 0)
            {
                _AppContext.WriteLog("PhotoRestoreProcessor : Photo Restore Failed. Error Code : {0:D}", iResult);
                OnProgressFailured(iResult, this.TypeOfProcessor);
            }
            OnCompleted();
            _AppContext.WriteLog("PhotoRestoreProcessor : Photo Restore Ended.");
            return iResult;
        }

        /// <summary>
        /// Sets the flag checked after the refresh and by OnProgressCancelled, and cancels a
        /// running import.
        /// </summary>
        public void Stop()
        {
            this.Interrupted = true;
            this._PhotoManager?.CancelOperation(PhotoOperationType.ImportPhoto);
        }

        private void OnStarted()
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressStarted(this.TypeOfProcessor);
            }
        }

        private void OnCompleted()
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressCompleted(this.TypeOfProcessor);
            }
        }

        private void OnSucceed()
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressSucceed(this.TypeOfProcessor);
            }
        }
        #endregion

        #region IProgressor Interface
        public void OnProgressStarted(object obj)
        {
        }

        public void OnProgressCompleted(object obj)
        {
        }

        /// <summary>
        /// During refresh the incoming args are replaced by fresh ones carrying the processor type.
        /// During import the file's fraction becomes bytes, is scaled to the 0.85 share and capped
        /// there, then ValueProcessed is added. Example: sizes [400, 600], SpaceTotal 1000, photo 2
        /// half done gives 400 + 300 = 700. Then 0.85 × 0.7 = 0.595, plus 0.15, sends 0.745.
        /// </summary>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (Progressor == null)
            {
                return;
            }
            if (Step == WorkStep.Refresh)
            {
                args = new ProgressMsgArgs();
                args.Obj = this.TypeOfProcessor;
            }
            else if (Step == WorkStep.Import)
            {
                if (args.Current <= 0 || args.Current > Photos.Count)
                {
                    return;
                }

                // Moving on to a later photo adds the size of the photo at the old index and jumps
                // CurrentIndex to the new one.
                if (args.Current - 1 > CurrentIndex)
                {
                    SpaceProcessed += Photos[CurrentIndex].ImageSize;
                    CurrentIndex = args.Current - 1;
                }

                ulong processvalue = (ulong)(((double)args.TotalProcessed / (double)args.TotalSpace) * Photos[args.Current - 1].ImageSize);

                args.Total = Photos.Count;
                args.TotalSpace = this.SpaceTotal;
                args.TotalProcessed = this.SpaceProcessed + processvalue;
                dblProgress = IMPORT_WEIGHT * args.TotalProcessed / args.TotalSpace;
                if (dblProgress > IMPORT_WEIGHT)
                {
                    dblProgress = IMPORT_WEIGHT;
                }
            }

            Progressor.OnProgressUpdated(dblProgress + ValueProcessed, args);
        }

        /// <summary>
        /// Per-photo successes are not forwarded; Process sends a single success through OnSucceed.
        /// </summary>
        public void OnProgressSucceed(object obj)
        {
        }

        public void OnProgressFailured(int iError, object obj)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressFailured(iError, this.TypeOfProcessor);
            }
        }

        public bool OnProgressCancelled()
        {
            bool bCancelled = this.Interrupted;
            if (!bCancelled && this.Progressor != null)
            {
                bCancelled = this.Progressor.OnProgressCancelled();
            }

            return bCancelled;
        }
        #endregion
    }
}
