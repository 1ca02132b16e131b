/*
 * Backs up the active device's photos into a "Photos" folder under the given local path by driving
 * IPhotoManager through five steps in order: refresh, album query, photo query, target-path
 * planning, then export of each photo's ThumbPath file. The query and export calls report back
 * through message handlers that get this object as their IProgressor. As a result,
 * OnProgressUpdated both collects albums and photos into shared state and rescales each step's
 * progress into one 0–1 value for the caller's progressor. Step must be set before each manager
 * call, because it decides how a callback is read. Process resets all state first and ends with
 * OnCompleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using CYSAREX.Downloader;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;
using CYSAREX.Service.MessageHandler.Photo;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Photo;
using Thumb = CYSAREX.Service.MessageHandler.Photo.PhotoDateInfo;

namespace CYSAREX.Service.Processor.Photo
{
    public class PhotoBackupProcessor : IProcessor, IProgressor
    {
        /// <summary>
        /// The step weights add up to 1.0 (0.15 + 0.05 + 0.05 + 0.20 + 0.55). Each finished step
        /// adds its weight to ValueProcessed, and OnProgressUpdated adds a clamped share of the
        /// current step's weight on top.
        /// </summary>
        const double REFRESH_WEIGHT = 0.15; // Light operation, 15% progress
        const double ALBUM_WEIGHT = 0.05;   // Light operation, 5% progress
        const double PHOTO_WEIGHT = 0.05;   // Light operation, 5% progress
        const double THUMB_WEIGHT = 0.20;   // Light operation, 20% progress
        const double EXPORT_WEIGHT = 0.55;  // Hard operation, depend on photo file size, 55% progress

        /// <summary>
        /// Marks the current phase of Process. OnProgressUpdated switches on it to decide what a
        /// callback's payload means and how to scale its progress. Thumb has no case there, so its
        /// ratio passes through unchanged.
        /// </summary>
        private enum WorkStep
        {
            Refresh,
            Album,
            Photo,
            Thumb,
            Export
        }

        #region Members

        private ApplicationContext _AppContext = null;
        private IPhotoManager _PhotoManager = null;
        private IDeviceService _DeviceService = null;
        private IEventAggregator _EventAggregator = null;

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Pulls the photo manager, device service and event aggregator from the context once;
        /// Process checks the first two for null later. A ulWeight of 0 makes Weight() fall back to
        /// its default.
        /// </summary>
        public PhotoBackupProcessor(ApplicationContext objAppContext, string localPath, ulong ulWeight = 0)
        {
            _AppContext = objAppContext;
            _PhotoManager = objAppContext.GetPhotoManager();
            _DeviceService = objAppContext.GetDeviceService();
            _EventAggregator = objAppContext.GetEventAggregator();

            this.Folder = localPath;
            this.WeightExpected = ulWeight;

            this.TypeOfProcessor = ProcessorType.DevicePhotoBackuper;
            this.Albums = new Dictionary<string, PhotoAlbum>();
            this.Photos = new List<PhotoInfo>();
            this.Progressor = null;
            this.Interrupted = false;
            this.SpaceTotal = 0;
            this.SpaceBackuped = 0;
            this.ValueProcessed = 0;
            this.CurrentIndex = 0;
            this.Step = WorkStep.Refresh;
        }

        /// <summary>
        /// Resets the per-run state that Process and the callbacks build up. This lets the same
        /// instance run Process again without carrying over albums, photos, byte counts or a stale
        /// Interrupted flag.
        /// </summary>
        private void Initializer()
        {
            this.Albums.Clear();
            this.Photos.Clear();
            this.Progressor = null;
            this.Interrupted = false;
            this.SpaceTotal = 0;
            this.SpaceBackuped = 0;
            this.ValueProcessed = 0;
            this.CurrentIndex = 0;
            this.Step = WorkStep.Refresh;
        }

        #endregion

        #region Properties

        private ProcessorType TypeOfProcessor { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        private WorkStep Step { get; set; }

        /// <summary>
        /// Root output folder. Process works in its "Photos" subfolder and creates "Photos\thumb"
        /// beneath that.
        /// </summary>
        private string Folder { get; set; }
        private ulong WeightExpected { get; set; }
        /// <summary>
        /// Albums reported during the Album step, keyed by AlbumUUID. They are later swapped in for
        /// the matching album entries on each photo.
        /// </summary>
        private Dictionary<string, PhotoAlbum> Albums { get; set; }
        /// <summary>
        /// Photos reported during the Photo step, with ClosedArea photos and repeated PhotoIDs left
        /// out. Its order fixes the order of the export arrays and the index that export callbacks
        /// refer to.
        /// </summary>
        private List<PhotoInfo> Photos { get; set; }
        /// <summary>
        /// SpaceTotal sums the ImageSize of every kept photo; SpaceBackuped sums the sizes of
        /// photos the export has moved past.
        /// </summary>
        private ulong SpaceTotal { get; set; }
        private ulong SpaceBackuped { get; set; }
        /// <summary>
        /// Sum of the weights of steps already finished, used as the base of every progress report.
        /// </summary>
        private double ValueProcessed { get; set; }
        /// <summary>
        /// Zero-based index into Photos of the photo being exported, advanced from the export
        /// callbacks' 1-based Current.
        /// </summary>
        private int CurrentIndex { get; set; }
        #endregion

        #region Interface of IProcessor

        /// <summary>
        /// 获取处理器类型
        /// </summary>
        /// <returns>处理器类型</returns>
        public ProcessorType Type()
        {
            return this.TypeOfProcessor;
        }

        /// <summary>
        /// 获取权值（执行进度时使用的权值）
        /// </summary>
        /// <returns>权值</returns>
        public ulong Weight()
        {
            ulong ulWeight = this.WeightExpected;
            // WeightExpected is unsigned, so this only triggers at 0, and a fixed default weight
            // is returned instead.
            if (ulWeight <= 0) ulWeight = 256UL * 1024 * 1000 * 1000;
            return ulWeight;
        }

        /// <summary>
        /// Process the photos of device, include Refresh, Get Album info, Get Photo info, Export
        /// </summary>
        /// <param name="progressor">for Display the progress</param>
        /// <returns>the operation result/0: OK ohter: Error occurred</returns>
        public int Process(IProgressor progressor)
        {
            int iResult = 0;
            Initializer();
            Progressor = progressor;

            _AppContext.WriteLog("PhotoBackupProcessor : Photo Backup Started.");

            OnStarted(); // Notify started for update UI.

            // Single-pass loop: every break jumps to the shared failure report below with iResult
            // holding the code. Codes -1 to -6 mean a missing folder, manager, device service,
            // active device, device ID or output folder. Code -7 means a cancel or an incomplete
            // export; otherwise the code is the manager's own nonzero result.
            do
            {
                if (string.IsNullOrEmpty(Folder))
                {
                    iResult = -1;
                    break;
                }

                if (_PhotoManager == null)
                {
                    iResult = -2;
                    break;
                }

                if (_DeviceService == null)
                {
                    iResult = -3;
                    break;
                }

                IDeviceContext devCtx = _DeviceService.ActiveDevice;
                if (devCtx == null)
                {
                    iResult = -4;
                    break;
                }

                string strDeviceID = _DeviceService.GetDeviceID(devCtx);
                if (string.IsNullOrEmpty(strDeviceID))
                {
                    iResult = -5;
                    break;
                }

                string strThumbFolder = Path.Combine(Folder, "Photos");
                string strThumbTotalFolder = Path.Combine(strThumbFolder, "thumb");
                // A creation failure is only logged; the Exists check below decides whether to
                // stop with -6.
                try
                {
                    Directory.CreateDirectory(strThumbTotalFolder);
                }
                catch (Exception e)
                {
                    _AppContext.WriteLog("PhotoBackupProcessor : Directory Create Failed. Exception : {0}", e.Message);
                }
                if (!Directory.Exists(strThumbTotalFolder))
                {
                    iResult = -6;
                    break;
                }

                // Both handlers get this object as their progressor, so their callbacks land in
                // OnProgressUpdated. Each is subscribed only around its own manager call.
                AlbumQueryMsgHandler albumInfoHandler = new AlbumQueryMsgHandler(_EventAggregator, this);
                PhotoQueryMsgHandler photoInfoHandler = new PhotoQueryMsgHandler(_EventAggregator, this);

                // Called on the caller's progressor directly, not through OnProgressUpdated, so
                // the full refresh weight of 0.15 is shown before Refresh runs.
                Progressor.OnProgressUpdated(REFRESH_WEIGHT, null);

                _PhotoManager.SetProductVersionAndType(strDeviceID);

                // A nonzero code from Refresh or any later manager call skips the remaining nested
                // steps and becomes the failure code reported below.
                iResult = _PhotoManager.Refresh(strDeviceID);
                if (iResult == 0)
                {
                    if (OnProgressCancelled())
                    {
                        _AppContext.WriteLog("PhotoBackupProcessor : Photot Backup Interrupted.");
                        // A cancel at this point is reported as a failure.
                        iResult = -7;
                        break;
                    }

                    ValueProcessed += REFRESH_WEIGHT;

                    // Step is switched before subscribing so that album callbacks are read as
                    // PhotoAlbum payloads and fill Albums.
                    Step = WorkStep.Album;
                    albumInfoHandler.Subscribe();
                    iResult = _PhotoManager.GetAllAlbumInfo();
                    albumInfoHandler.Unsubscribe();

                    if (iResult == 0)
                    {
                        if (OnProgressCancelled())
                        {
                            iResult = -7;
                            break;
                        }

                        ValueProcessed += ALBUM_WEIGHT;

                        Step = WorkStep.Photo;
                        photoInfoHandler.Subscribe();
                        iResult = _PhotoManager.GetAllPhotoInfo();
                        photoInfoHandler.Unsubscribe();

                        if (iResult == 0)
                        {
                            // A device with no kept photos counts as success: Succeed is sent and
                            // iResult stays 0.
                            if (Photos == null || Photos.Count <= 0)
                            {
                                OnProgressSucceed(TypeOfProcessor);
                                break;
                            }
                            if (OnProgressCancelled())
                            {
                                _AppContext.WriteLog("PhotoBackupProcessor : Photot Backup Interrupted.");
                                iResult = -7;
                                break;
                            }

                            // Links photos and albums. Each album entry on a photo whose UUID is
                            // in Albums is replaced by the full album object, which in turn gets
                            // the photo added to its Photos list. Entries with an empty or unknown
                            // UUID are left as they are.
                            foreach (var photo in Photos)
                            {
                                if (photo.Albums != null && photo.Albums.Count > 0)
                                {
                                    for (int j = 0; j < photo.Albums.Count; j++)
                                    {
                                        if (!string.IsNullOrEmpty(photo.Albums[j].AlbumUUID) && Albums.ContainsKey(photo.Albums[j].AlbumUUID))
                                        {
                                            string albumUUID = photo.Albums[j].AlbumUUID;
                                            PhotoAlbum album = Albums[albumUUID];
                                            album.Photos.Add(photo);
                                            photo.Albums[j] = album;
                                        }
                                    }
                                }
                            }

                            ValueProcessed += PHOTO_WEIGHT;

                            Step = WorkStep.Thumb;
                            List<string> saveFolderPaths = new List<string>();
                            List<string> exportFolderPath = new List<string>();
                            Dictionary<string, Thumb> dict = new Dictionary<string, Thumb>();
                            
                            // Plans one target path per photo in Photos order and records the
                            // matching source ThumbPath at the same index. This keeps
                            // saveFolderPaths and exportFolderPath parallel for ExportPhotos.
                            for (int i = 0; i < Photos.Count; i++)
                            {
                                string strSavePath = null;
                                try
                                {
                                    if (OnProgressCancelled())
                                    {
                                        iResult = -7;
                                        break;
                                    }

                                    // Share of the Thumb weight done so far. For example, 4 photos
                                    // at i = 1 give 0.20 * 2 / 4 = 0.10, which OnProgressUpdated
                                    // adds to ValueProcessed 0.25 to report 0.35.
                                    double dblRatio = THUMB_WEIGHT * (i + 1) / Photos.Count;
                                    OnProgressUpdated(dblRatio, null);

                                    // The target name keeps the photo's own file name, extension
                                    // included, and appends the ThumbPath extension. For example,
                                    // Path "IMG_1.HEIC" with ThumbPath ".../x.JPG" gives
                                    // "IMG_1.HEIC.JPG" in the Photos folder.
                                    string strFileName = Path.GetFileName(Photos[i].Path);
                                    string extension = null;
                                    extension = Path.GetExtension(Photos[i].ThumbPath);
                                    exportFolderPath.Add(Photos[i].ThumbPath);
                                    strSavePath = Extentions.Combined(strThumbFolder, strFileName + extension);

                                    // Avoids name clashes within this run only. If the path is
                                    // already planned, it tries "IMG_1.HEIC(1).JPG", then "(2)"
                                    // and so on, up to 10000 tries; files already on disk are not
                                    // checked.
                                    for (int j = 1; j <= 10000; j++)
                                    {
                                        if (!saveFolderPaths.Contains(strSavePath))
                                        {
                                            break;
                                        }
                                        strSavePath = string.Format("{0}({1}){2}", strFileName, j, extension);
                                        strSavePath = Extentions.Combined(strThumbFolder, strSavePath);
                                    }
                                    saveFolderPaths.Add(strSavePath);
                                }
                                catch
                                {
                                }
                                finally
                                {
                                    // Runs even after the cancel break above, pairing the newest
                                    // planned path with the newest ThumbPath and the creation time
                                    // for the export handler. A repeated ThumbPath makes Add
                                    // throw; the exception is ignored, so that photo gets no entry
                                    // in dict.
                                    try
                                    {
                                        PhotoInfo photo = Photos[i];
                                        Thumb value = new Thumb();
                                        value.CreateTime = photo.DateTimeCreated;
                                        value.Path = saveFolderPaths.Last();
                                        dict.Add(exportFolderPath.Last(), value);
                                    }
                                    catch
                                    {
                                        // ignored
                                    }
                                }
                            }

                            // The break inside the for loop only leaves that loop, so cancellation
                            // is checked again here to stop with -7.
                            if (OnProgressCancelled())
                            {
                                iResult = -7;
                                break;
                            }
                            ValueProcessed += THUMB_WEIGHT;
                            Step = WorkStep.Export;
                            // The handler receives dict, which maps each source ThumbPath to its
                            // target path and creation time. Its Succeed count is compared with
                            // Photos below.
                            var exportMessageHandler = new PhotoExportMsgHandler(_EventAggregator, this, dict);
                            exportMessageHandler.Subscribe();
                            iResult = _PhotoManager.ExportPhotos(strDeviceID, saveFolderPaths.ToArray(), exportFolderPath.ToArray(), exportFolderPath.Count);
                            exportMessageHandler.Unsubscribe();
                            if (iResult == 0)
                            {
                                // Even when ExportPhotos returns 0, any photo not counted as
                                // exported turns the run into failure code -7.
                                if (Photos.Count != exportMessageHandler.Succeed)
                                {
                                    iResult = -7;
                                    break;
                                }

                                OnProgressSucceed(TypeOfProcessor);
                            }
                        }
                    }
                }
            } while (false);

            // Failure is reported once here, after the loop, for every nonzero code from any break
            // or manager call.
            if (iResult != 0)
            {
                _AppContext.WriteLog("PhotoBackupProcessor : Backup Failed. Error Code : {0:D}", iResult);

                OnProgressFailured(iResult, TypeOfProcessor);
            }

            // Sent on success and failure alike, after Succeed or Failured.
            OnCompleted(); // Notify completed for update UI


            _AppContext.WriteLog("PhotoBackupProcessor : Backup Ended.");

            return iResult;
        }

        /// <summary>
        /// 中断进度（通知底层API停止执行）
        /// </summary>
        public void Stop()
        {
            // The flag makes OnProgressCancelled return true at the next check in Process. The
            // cancel calls ask the manager to stop a running GetPhotoData or ExportPhotos call.
            Interrupted = true;

            if (_PhotoManager != null)
            {
                _PhotoManager.CancelOperation(PhotoOperationType.GetPhotoData);
                _PhotoManager.CancelOperation(PhotoOperationType.ExportPhotos);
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
            {
                // Sends the same fixed progress value right before Completed, whatever the
                // outcome.
                Progressor.OnProgressUpdated(0.9500000000000001, null);
                Progressor.OnProgressCompleted(TypeOfProcessor);
            }
        }

        #endregion

        #region Interface of IProgressor

        public void OnProgressStarted(object obj)
        {
            // Not Do Anything here
        }

        /// <summary>
        /// 通知进度已完成（步骤已执行结束: Some App can re-write it for update progress UI of APP once completed.
        /// </summary>
        /// <param name="obj">信息</param>
        public void OnProgressCompleted(object obj)
        {
            // Not Do Anything here
        }

        /// <summary>
        /// 产生进度百分比（更新当前执行进度）
        /// </summary>
        /// <param name="dblProgress">进度[0...1]</param>
        /// <param name="args">Photo message</param>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            // Turns a raw callback into overall progress: ValueProcessed plus this step's share,
            // clamped to the step's weight.
            switch (Step)
            {
                case WorkStep.Refresh:
                    {
                        // For example, a Refresh callback of 0.4 is cut to 0.15.
                        if (dblProgress > REFRESH_WEIGHT) dblProgress = REFRESH_WEIGHT;
                    }
                    break;
                case WorkStep.Album:
                    {
                        // Each album callback adds one album. A second album with the same
                        // AlbumUUID makes Dictionary.Add throw.
                        PhotoAlbum album = args.Obj as PhotoAlbum;
                        if (album != null)
                        {
                            // Ensures Photos is non-null, because the linking pass in Process adds
                            // to it.
                            if (album.Photos == null) album.Photos = new List<PhotoInfo>();
                            Albums.Add(album.AlbumUUID, album);
                        }
                        // Progress is scaled against 100 albums: 40 albums give 0.05 * 40 / 100 =
                        // 0.02, and 100 or more give the full 0.05.
                        dblProgress = ALBUM_WEIGHT * Albums.Count / 100;
                        if (dblProgress > ALBUM_WEIGHT) dblProgress = ALBUM_WEIGHT;
                    }
                    break;
                case WorkStep.Photo:
                    {
                        PhotoInfo photo = args.Obj as PhotoInfo;
                        if (photo != null)
                        {
                            // Skips ClosedArea photos and repeats of an already kept PhotoID.
                            // Exists scans the whole list, so each callback costs time linear in
                            // Photos.
                            if (photo.PhotoSite != PhotoSite.ClosedArea && !Photos.Exists(p => p.PhotoID == photo.PhotoID))
                            {
                                Photos.Add(photo);
                                SpaceTotal += photo.ImageSize;
                            }
                        }
                        // Progress is scaled against 5000 photos: 2500 kept give 0.05 * 2500 /
                        // 5000 = 0.025, reported as 0.20 + 0.025 = 0.225.
                        dblProgress = PHOTO_WEIGHT * Photos.Count / 5000;
                        if (dblProgress > PHOTO_WEIGHT) dblProgress = PHOTO_WEIGHT;
                    }
                    break;
                case WorkStep.Export:
                    {
                        // Callbacks whose 1-based Current falls outside Photos are dropped without
                        // forwarding any progress.
                        if (Photos == null || args.Current <= 0 || args.Current > Photos.Count) return;
                        // When Current moves to a later photo, the photo at the old CurrentIndex
                        // counts as backed up and its size joins SpaceBackuped. For example, with
                        // Current 1, 1, 2, only at 2 is Photos[0]'s size added and CurrentIndex
                        // set to 1. If Current skips ahead, only the size at the old index is
                        // added.
                        if (args.Current - 1 > CurrentIndex)
                        {
                            SpaceBackuped += Photos[CurrentIndex].ImageSize;
                            CurrentIndex = args.Current - 1;
                        }
                        // Fills the args for the caller. TotalProcessed gains the finished-photo
                        // bytes on top of whatever value the callback carried, and Obj becomes the
                        // current photo.
                        args.Total = Photos.Count;
                        args.TotalSpace = SpaceTotal;
                        args.TotalProcessed += SpaceBackuped;
                        args.Obj = Photos[CurrentIndex];

                        // For example, SpaceTotal 1000 and TotalProcessed 400 give 0.55 * 0.4 =
                        // 0.22, reported as 0.45 + 0.22 = 0.67.
                        dblProgress = EXPORT_WEIGHT * args.TotalProcessed / SpaceTotal;
                        if (dblProgress > EXPORT_WEIGHT) dblProgress = EXPORT_WEIGHT;
                    }
                    break;
            }

            // Thumb, and any other step without a case, reaches here with dblProgress unchanged.
            Progressor.OnProgressUpdated(ValueProcessed + dblProgress, args);
        }

        /// <summary>
        /// 通知进度执行结果（操作成功）
        /// </summary>
        /// <param name="obj">信息</param>
        public void OnProgressSucceed(object obj)
        {
            if (Progressor != null)
                Progressor.OnProgressSucceed(TypeOfProcessor);
        }

        /// <summary>
        /// 通知进度执行结果（操作失败）
        /// </summary>
        /// <param name="iError">错误码／步骤的错误码</param>
        /// <param name="obj">步骤的错误码对应的消息</param>
        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor != null)
                Progressor.OnProgressFailured(iError, TypeOfProcessor);
        }

        /// <summary>
        /// 通知底层取消操作
        /// </summary>
        public bool OnProgressCancelled()
        {
            // The local Stop flag wins; otherwise the caller's progressor decides.
            bool bInterrupt = Interrupted;
            if (!bInterrupt && Progressor != null)
                bInterrupt = Progressor.OnProgressCancelled();

            return bInterrupt;
        }

        /// <summary>
        /// Reads a photo's thumbnail bytes from the device and writes them to localPath; nothing is
        /// written when the call fails or returns no data. FileMode.CreateNew makes an existing
        /// file throw, which, like any other exception here, is only logged. The stream is disposed
        /// afterwards either way.
        /// </summary>
        private void BuildThumb(string deviceId, PhotoInfo item, string localPath)
        {
            FileStream fs = null;
            try
            {
                byte[] thumbBytes = null;
                long readLength = 0;
                int thumbRet = _PhotoManager.GetPhotoData(deviceId, item.ThumbPath, ref thumbBytes, ref readLength);
                if ((thumbRet == 0) && (thumbBytes != null) && (thumbBytes.Length > 0))
                {
                    fs = new FileStream(localPath, FileMode.CreateNew, FileAccess.Write, FileShare.Write);
                    fs.Write(thumbBytes, 0, thumbBytes.Length);
                }
            }
            catch (Exception e)
            {
                _AppContext.WriteLog("PhotoBackupProcessor : Thumb Build Failed. Exception : {0}", e.Message);
            }
            if (fs != null)
                fs.Dispose();
        }

        #endregion
    }
}
