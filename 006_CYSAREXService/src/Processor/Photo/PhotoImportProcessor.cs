/*
 * Sends local files into the active device's photo library, into the album given by AlbumUUID, and
 * turns the device's per-file progress into whole-job byte progress. Weight reads each file's size
 * and keeps it in Spaces, which OnProgressUpdated uses to place a file's partial progress within
 * the total. Process checks its inputs and the device, subscribes a PhotoImportMsgHandler with
 * itself as the progressor, runs one of two PhotoManager import calls, and unsubscribes. Meanwhile
 * the IProgressor methods pass results on to the outer progressor given to Process.
 */
using System;
using System.IO;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Photo;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;
using CYSAREX.Service.MessageHandler.Photo;

namespace CYSAREX.Service.Processor.Photo
{
    public class PhotoImportProcessor : IProcessor, IProgressor
    {
        private ApplicationContext _AppContext = null;
        private IPhotoManager _PhotoManager = null;
        private IDeviceService _DeviceService = null;
        private IEventAggregator _EventAggregator = null;

        private ProcessorType TypeOfProcessor { get; set; } = ProcessorType.DevicePhotoImporter;

        public PhotoImportProcessor(ApplicationContext objAppContext, string[] photos, string strAlbumUUID, bool isNeedApp)
        {
            this._AppContext = objAppContext;
            this._PhotoManager = objAppContext.GetPhotoManager();
            this._DeviceService = objAppContext.GetDeviceService();
            this._EventAggregator = objAppContext.GetEventAggregator();

            this.Photos = photos;
            this.AlbumUUID = strAlbumUUID;
            this.IsNeedApp = isNeedApp;
        }

        /// <summary>
        /// Resets per-run state; SpaceTotal and Spaces are kept, so sizes from an earlier Weight
        /// call are reused.
        /// </summary>
        private void Initializer()
        {
            this.Progressor = null;
            this.Interrupted = false;

            this.SpaceProcessed = 0;
            this.CurrentIndex = 0;
        }

        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }

        private string[] Photos { get; set; }
        private string AlbumUUID { get; set; }
        private bool IsNeedApp { get; set; }

        /// <summary>
        /// Byte size of each file in Photos, in the same order; only Weight builds it.
        /// </summary>
        private ulong[] Spaces { get; set; }
        private ulong SpaceTotal { get; set; }
        private ulong SpaceProcessed { get; set; }
        private int CurrentIndex { get; set; }

        #region IProcessor Interface
        public ProcessorType Type()
        {
            return this.TypeOfProcessor;
        }

        /// <summary>
        /// Sums the file sizes into SpaceTotal and returns the sum; once a nonzero total is cached,
        /// later calls return it without rebuilding Spaces.
        /// </summary>
        public ulong Weight()
        {
            if (this.SpaceTotal > 0)
            {
                return this.SpaceTotal;
            }

            if (this.Photos == null || this.Photos.Length == 0)
            {
                return 0;
            }

            ulong nSpace = 0;
            Spaces = new ulong[Photos.Length];
            for (int i = 0; i < Photos.Length; i++)
            {
                FileInfo file = null;
                try
                {
                    file = new FileInfo(this.Photos[i]);
                }
                catch
                {
                    file = null;
                }

                // A file that cannot be opened as FileInfo is weighted as 50 MB. A missing file
                // is weighted the same way.
                Spaces[i] = (ulong)(file == null || !file.Exists ? 50 * 1024 * 1024 : file.Length);
                nSpace += Spaces[i];
            }

            SpaceTotal = nSpace;
            return nSpace;
        }

        /// <summary>
        /// Returns 0 on success, a negative code from the checks (-1 no list, -2 empty list, -3 no
        /// photo manager, -4 no device service, -5 no active device, -6 no device ID), or the code
        /// from the import call.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            int iResult = 0;

            Initializer();

            this.Progressor = progressor;

            _AppContext.WriteLog("PhotoImportProcessor : Photo Import Started.");

            this.OnStarted();

            if (Photos == null)
            {
                iResult = -1;
                goto Exit;
            }

            if (this.Photos.Length == 0)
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

            // Weight fills Spaces and SpaceTotal, which OnProgressUpdated reads, so it must run
            // before the import begins.
            if (SpaceTotal <= 0)
            {
                Weight();
            }

            //ProcessorMobile 导入照片监听
            PhotoImportMsgHandler objMsgHandler = new PhotoImportMsgHandler(this._EventAggregator, this);
            objMsgHandler.Subscribe();
            // IsNeedApp picks the import made through the app; both calls get the same device,
            // files, count and album.
            if (IsNeedApp)
            {
                iResult = this._PhotoManager.ImportPhotosToAlbumByApp(strDeviceID, Photos, Photos.Length, AlbumUUID);
            }
            else
            {
                iResult = this._PhotoManager.ImportPhotos(strDeviceID, Photos, Photos.Length, AlbumUUID);
            }
            objMsgHandler.Unsubscribe();
        // A nonzero code is logged and sent through OnProgressFailured; OnCompleted follows on
        // every path that reaches here.
        Exit:
            if (iResult != 0)
            {
                _AppContext.WriteLog("PhotoImportProcessor : Photo Import Failed. Error Code : {0:D}", iResult);
                OnProgressFailured(iResult, null);
            }
            OnCompleted();
            _AppContext.WriteLog("PhotoImportProcessor : Photo Import Ended.");
            return iResult;
        }

        /// <summary>
        /// Sets the flag read by OnProgressCancelled and asks the photo manager to cancel a running
        /// import.
        /// </summary>
        public void Stop()
        {
            this.Interrupted = true;
            if (this._PhotoManager != null)
            {
                this._PhotoManager.CancelOperation(PhotoOperationType.ImportPhoto);
            }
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
        #endregion

        #region IProgressor Interface
        public void OnProgressStarted(object obj)
        {
        }

        public void OnProgressCompleted(object obj)
        {
        }

        /// <summary>
        /// Treats the incoming TotalProcessed over TotalSpace as the fraction done of file Current
        /// (one-based) and turns it into bytes of the whole job. Example: with Spaces = [100, 300]
        /// and file 2 half done, SpaceProcessed becomes 100 and the file adds 150. That sends 250
        /// of 400, so 0.625.
        /// </summary>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (this.Progressor == null)
            {
                return;
            }

            _AppContext.WriteLog("PhotoImportProcessor : OnProgressUpdated. arg.TotalProcessed = {0}, args.TotalSpace = {1}", args.TotalProcessed, args.TotalSpace);
            // Positions outside 1 to the number of files are ignored.
            if (args.Current <= 0 || args.Current > Photos.Length)
            {
                return;
            }

            // Progress moving forward adds the finished files' sizes, keeping SpaceProcessed as the
            // bytes of all files before the current one.
            while (args.Current - 1 > CurrentIndex)
            {
                SpaceProcessed += Spaces[CurrentIndex];
                CurrentIndex++;
            }

            ulong processvalue = (ulong)(((double)args.TotalProcessed / (double)args.TotalSpace) * Spaces[args.Current - 1]);

            args.Total = Photos.Length;
            args.TotalSpace = this.SpaceTotal;
            args.TotalProcessed = this.SpaceProcessed + processvalue;
            args.Obj = Photos[args.Current - 1];

            this.Progressor.OnProgressUpdated((double)(args.TotalProcessed) / (double)(args.TotalSpace), args);
        }

        public void OnProgressSucceed(object obj)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressSucceed(this.TypeOfProcessor);
            }
        }

        public void OnProgressFailured(int iError, object obj)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressFailured(iError, this.TypeOfProcessor);
            }
        }

        /// <summary>
        /// True when Stop has been called or the outer progressor asks to cancel.
        /// </summary>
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
