/*
 * Copies a chosen set of device photos into a local folder and turns the device's per-file
 * progress into whole-job progress for an outer IProgressor. Process checks its inputs and the
 * active device, then builds matching source and destination path lists. When LiveVideoNeeded is
 * set, a live photo's MOV video is inserted right after the photo. It subscribes a
 * PhotoExportMsgHandler with itself as the progressor, calls ExportPhotos and unsubscribes, so the
 * IProgressor methods below run while the export is under way. Those methods share the counters
 * that Initializer resets, and use LivePhotos to keep video entries from counting as photos.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Photo;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;
using CYSAREX.Service.MessageHandler.Photo;

namespace CYSAREX.Service.Processor.Photo
{
    public class PhotoExportProcessor : IProcessor, IProgressor
    {
        private ApplicationContext objAppContext;
        private IPhotoManager _PhotoManager;
        private IDeviceService _DeviceService;
        private IEventAggregator _EventAggregator;

        /// <summary>
        /// Sent with every outer callback so the receiver can tell which job is reporting.
        /// </summary>
        private ProcessorType TypeOfProcessor { get; set; } = ProcessorType.DevicePhotoExporter;

        /// <summary>
        /// The default is replaced by the constructor argument.
        /// </summary>
        private bool LiveVideoNeeded { get; set; } = true;

        public PhotoExportProcessor(ApplicationContext objAppContext, List<PhotoInfo> photos, string localFolder, bool isLiveVideoNeeded)
        {
            this.objAppContext = objAppContext;
            _PhotoManager = objAppContext.GetPhotoManager();
            _DeviceService = objAppContext.GetDeviceService();
            _EventAggregator = objAppContext.GetEventAggregator();

            this.Photos = photos;
            this.Folder = localFolder;
            this.LivePhotos = new List<int>();

            this.LiveVideoNeeded = isLiveVideoNeeded;
        }

        /// <summary>
        /// Resets per-run state at the start of each Process call so an instance can run again;
        /// SpaceTotal is not reset, so a size already summed by Weight stays cached.
        /// </summary>
        private void Initializer()
        {
            this.Progressor = null;
            this.Interrupted = false;

            this.SpaceProcessed = 0;
            this.Current = 0;
            this.LivePhotos.Clear();
            this.LiveProcessed = 0;
            this.Succeed = 0;
            this.Failed = 0;
        }

        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }

        private List<PhotoInfo> Photos { get; set; }
        private string Folder { get; set; }

        private ulong SpaceTotal { get; set; }
        private ulong SpaceProcessed { get; set; }
        /// <summary>
        /// Zero-based positions in the combined source list that hold live videos rather than
        /// photos; each is one past the position of its photo.
        /// </summary>
        private List<int> LivePhotos { get; set; }
        /// <summary>
        /// Count of live-video entries the device has moved on to; subtracting it from the device's
        /// position gives the photo's position.
        /// </summary>
        private int LiveProcessed { get; set; }
        /// <summary>
        /// Zero-based index into Photos of the photo now being reported.
        /// </summary>
        private int Current { get; set; }
        private int Succeed { get; set; }
        private int Failed { get; set; }

        #region IProcessor Interface
        public ProcessorType Type()
        {
            return this.TypeOfProcessor;
        }

        /// <summary>
        /// Sums ImageSize over all photos and caches the result in SpaceTotal; live videos add
        /// nothing, and a total of zero is not cached, so it is summed again on the next call.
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
            return nSpace;
        }

        /// <summary>
        /// Returns 0 on success, or the ExportPhotos code. A failed check gives a negative code: -1
        /// no list, -2 empty list, -3 no folder, -4 folder cannot be made, -5 no photo manager, -6
        /// no device service, -7 no active device, -8 no device ID.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            int iResult = 0;

            Initializer();
            this.Progressor = progressor;
            objAppContext.WriteLog("PhotoExportProcessor : Photo Export Started.");
            this.OnStarted();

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

            if (string.IsNullOrEmpty(this.Folder))
            {
                iResult = -3;
                goto Exit;
            }

            string strDir = this.Folder;
            // A failed create is only logged; the second Exists check decides whether to stop with
            // -4.
            if (!Directory.Exists(strDir))
            {

                try
                {
                    Directory.CreateDirectory(strDir);
                }
                catch (Exception e)
                {
                    objAppContext.WriteLog("PhotoExportProcessor : Directory Create Failed. {0}", e.Message);
                }

                if (!Directory.Exists(strDir))
                {
                    iResult = -4;
                    goto Exit;
                }
            }

            if (this._PhotoManager == null)
            {
                iResult = -5;
                goto Exit;
            }

            if (this._DeviceService == null)
            {
                iResult = -6;
                goto Exit;
            }

            IDeviceContext device = this._DeviceService.ActiveDevice;
            if (device == null)
            {
                iResult = -7;
                goto Exit;
            }

            string strDeviceID = this._DeviceService.GetDeviceID(device);
            if (string.IsNullOrEmpty(strDeviceID))
            {
                iResult = -8;
                goto Exit;
            }

            // Weight runs here so SpaceTotal, the divisor for progress, is set before any update
            // arrives.
            if (SpaceTotal <= 0)
            {
                Weight();
            }

            // The two lists stay in step: entry k of fileListSrc is copied to entry k of
            // fileListDest.
            List<string> fileListDest = new List<string>();
            List<string> fileListSrc = new List<string>();
            // Maps each device source path to its local path and creation time, and is handed to
            // the message handler.
            Dictionary<string, PhotoDateInfo> dictPhotoLocalpath2Info = new Dictionary<string, PhotoDateInfo>();

            for (int i = 0; i < Photos.Count; i++)
            {
                try
                {
                    // The local name keeps the base name of Path but takes the extension of
                    // whichever file is chosen as the source.
                    string fileName = System.IO.Path.GetFileNameWithoutExtension(Photos[i].Path);
                    string fileExt = null;
                    if (PhotoSite.PhotoSite_Slim == Photos[i].PhotoSite)
                    {
                        fileExt = Path.GetExtension(Photos[i].ThumbPath);
                        fileListSrc.Add(Photos[i].ThumbPath);
                    }
                    else
                    {
                        // An edited photo is exported from AdjustPath unless it is a GIF, a video
                        // or a live video; those fall back to the original Path.
                        if ((Photos[i].Adjustments > 0) && ((Photos[i].UniformType & UniformType.ImgTypeGif) == 0) && ((Photos[i].UniformType & UniformType.ImgTypeVideo) == 0) && ((Photos[i].UniformType & UniformType.ImgTypeVideo_Live) == 0)) 
                        {
                            fileExt = Path.GetExtension(Photos[i].AdjustPath);
                            fileListSrc.Add(Photos[i].AdjustPath);
                        }
                        else
                        {
                            fileExt = Path.GetExtension(Photos[i].Path);
                            fileListSrc.Add(Photos[i].Path);
                        }
                    }
                    
                    string fileDest = Extentions.Combined(strDir, fileName + fileExt);

                    // Only names chosen earlier in this run are checked, not files already in the
                    // folder; a second IMG_1.JPG becomes IMG_1(1).JPG and a third IMG_1(2).JPG,
                    // trying suffixes (1) through (100).
                    for (int m = 1; m <= 100; m++)
                    {
                        if (fileListDest.Contains(fileDest))
                        {
                            fileDest = String.Format("{0}({1}){2}", fileName, m, fileExt);
                            fileDest = Extentions.Combined(strDir, fileDest);
                        }
                        else
                            break;
                    }
                    fileListDest.Add(fileDest);

                    //add liveVideo
                    if (LiveVideoNeeded && ((Photos[i].UniformType & UniformType.ImgTypeLive) != 0))
                    {
                        // Records the position the video is about to take, which equals the number
                        // of entries before it; with a live photo first in the list, its video
                        // sits at position 1.
                        LivePhotos.Add(fileListSrc.Count);
                        // The video path swaps the extension of the photo's Path for MOV; a Path
                        // with no dot makes Substring throw, and the catch below drops the rest of
                        // that photo's handling.
                        int index = Photos[i].Path.LastIndexOf(".");
                        string filePath = Photos[i].Path.Substring(0, index);
                        string LiveVideoPath = string.Format("{0}.{1}", filePath, "MOV");
                        string liveDest = Path.Combine(strDir, Path.GetFileName(LiveVideoPath));
                        // Same numbered-suffix scheme as for photos, applied to the MOV name.
                        for (int m = 1; m <= 100 && fileListDest.Contains(liveDest); m++)
                            liveDest = Path.Combine(strDir, String.Format("{0}({1}).MOV", Path.GetFileNameWithoutExtension(LiveVideoPath), m));
                        fileListDest.Add(liveDest);
                        fileListSrc.Add(LiveVideoPath);
                    }
                }
                catch
                {
                    // An exception moves on to the next photo, and the finally block still runs.
                    continue;
                }
                finally
                {
                    try
                    {
                        // Records the last pair in the lists, which for a live photo is its video
                        // pair. Dictionary.Add throws on a repeated source path, and the empty
                        // catch then keeps the first entry.
                        var item = Photos[i];
                        PhotoDateInfo photoDateInfo = new PhotoDateInfo();
                        photoDateInfo.CreateTime = item.DateTimeCreated;
                        photoDateInfo.Path = fileListDest[fileListDest.Count - 1];
                        dictPhotoLocalpath2Info.Add(fileListSrc[fileListSrc.Count - 1], photoDateInfo);
                    }
                    catch
                    {
                    }
                }
            }
            //ProcessorMobile 导出照片监听
            PhotoExportMsgHandler objMsgHandler = new PhotoExportMsgHandler(this._EventAggregator, this, dictPhotoLocalpath2Info);
            objMsgHandler.Subscribe();
            // ExportPhotos runs while the handler is subscribed, so its progress messages reach
            // the IProgressor methods of this instance; its return code becomes the result.
            iResult = this._PhotoManager.ExportPhotos(strDeviceID, fileListDest.ToArray(), fileListSrc.ToArray(), fileListSrc.Count);
            objMsgHandler.Unsubscribe();
        // Every path reaching here sends OnCompleted; a nonzero code is first logged and sent as a
        // failure.
        Exit:
            if (iResult != 0)
            {
                objAppContext.WriteLog("PhotoExportProcessor : Photo Export Failed. Error Code : {0:D}", iResult);
                if (this.Progressor != null)
                    this.Progressor.OnProgressFailured(iResult, this.TypeOfProcessor);
            }
            OnCompleted();
            objAppContext.WriteLog("PhotoExportProcessor : Photo Export Ended.");
            return iResult;
        }

        /// <summary>
        /// Sets the flag read by OnProgressCancelled and asks the photo manager to cancel a running
        /// export.
        /// </summary>
        public void Stop()
        {
            this.Interrupted = true;
            if (this._PhotoManager != null)
            {
                this._PhotoManager.CancelOperation(PhotoOperationType.ExportPhoto);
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
        /// Converts a one-based device position over the combined list into a photo position. With
        /// live photo A then B (LivePhotos = [1]): position 1 is reported as 1. Position 2 is A's
        /// video, so LiveProcessed becomes 1 and 1 is reported again. Position 3 adds A's size to
        /// SpaceProcessed and reports 2, with Current = 1.
        /// </summary>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            // Positions outside 1 to the combined entry count are ignored.
            if (args.Current <= 0 || (Photos.Count + LivePhotos.Count) < args.Current)
            {
                return;
            }

            // A position past the last one seen means a new entry has started. If that entry is a
            // video, only LiveProcessed grows and the photo's bytes wait; otherwise the size of
            // the photo at Current, now finished, is added.
            if ((args.Current - 1) > (Current + LiveProcessed))
            {
                if(LiveVideoNeeded && LivePhotos.Contains(args.Current-1))
                    LiveProcessed ++;
                else
                    SpaceProcessed += Photos[Current].ImageSize;
                args.Current = args.Current - LiveProcessed;
                Current = args.Current - 1;
            }
            else
            {
                args.Current = args.Current - LiveProcessed;
            }

            if (this.Progressor == null)
            {
                return;
            }
            
            // Totals are rewritten in photo and byte terms; the finished photos' bytes are added
            // to the incoming TotalProcessed, and its ratio to SpaceTotal is the fraction passed
            // on.
            args.Total = Photos.Count;
            args.TotalSpace = this.SpaceTotal;
            args.TotalProcessed += this.SpaceProcessed;
            args.Obj = Photos[Current];

            this.Progressor.OnProgressUpdated((double)(args.TotalProcessed) / (double)(args.TotalSpace), args);
        }

        /// <summary>
        /// With live videos on, a success that has no ProgressMsgArgs or belongs to a video entry
        /// is dropped, so Succeed and the outer count cover photos only.
        /// </summary>
        public void OnProgressSucceed(object obj)
        {
            if (LiveVideoNeeded)
            {
                ProgressMsgArgs progressMsgArgs = obj as ProgressMsgArgs;
                if (progressMsgArgs == null || LivePhotos.Contains(progressMsgArgs.Current - 1))
                {
                    return;
                }
            }

            Succeed++;
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressSucceed(this.TypeOfProcessor);
            }
        }

        /// <summary>
        /// Failures are filtered the same way, so a video's failure is not reported outward.
        /// </summary>
        public void OnProgressFailured(int iError, object obj)
        {
            if (this.Progressor == null)
                return;

            if(LiveVideoNeeded)
            {
                ProgressMsgArgs progressMsgArgs = obj as ProgressMsgArgs;
                if (progressMsgArgs == null || LivePhotos.Contains(progressMsgArgs.Current - 1))
                {
                    return;
                }
            }

            this.Progressor.OnProgressFailured(iError, this.TypeOfProcessor);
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
