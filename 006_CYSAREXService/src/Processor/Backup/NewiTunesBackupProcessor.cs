/*
 * Runs an iTunes-style backup of one device into a local folder and passes its progress to an
 * outer progressor. Process checks the folder, managers and device, then keeps the device ID as
 * the stop handle. It splits the progress weight among the backup types and subscribes a
 * BackupMsgHandler, given this object as its progressor, around the DeviceBackupiTunesOnly call.
 * OnProgressUpdated combines per-type progress into one weighted total, and Process reports
 * success or failure and then completion. GetFiles and GetMediaFiles scan remote paths into a
 * shared list and export the files not yet present locally.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.File;
using CYSAREX.Foundation.Enums;
using CYSAREX.Foundation.Helper;
using CYSAREX.Foundation.Message.Device;

namespace CYSAREX.Service.Processor.Backup
{
    public class NewiTunesBackupProcessor : Core.IProcessor, Core.IProgressor
    {

        private ApplicationContext objApplicationContext;
        private IDeviceManager objDeviceManager;
        private Device.IDeviceService objDeviceService;
        private IEventAggregator objEventAggregator;

        private Service.Manager.IDeviceFileManageService _deviceFileManageService;
        /// <summary>
        /// OnGetRemotePathEvent fills this list while the file service scans, and GetFiles and
        /// GetMediaFiles read it. Neither of them clears it, so entries from earlier scans stay in
        /// it. Only the first Process overload clears it, just before the backup call.
        /// </summary>
        private readonly List<FileInfo> _remoteFileInfos = new List<FileInfo>();
        /// <summary>
        /// Resolves the managers and the file service once. Process later reports -2 or -3 if the
        /// device manager or the device service came back null. A weight of 0 makes Weight fall
        /// back to its default, and every per-type weight and progress value starts at 0.
        /// </summary>
        public NewiTunesBackupProcessor(
            ApplicationContext objApplicationContext,
            bool isIncrement,
            string localPath,
            ulong ulWeight = 0)
        {
            this.objApplicationContext = objApplicationContext;
            this.objDeviceManager = objApplicationContext.GetDeviceManager();
            this.objDeviceService = objApplicationContext.GetDeviceService();
            this.objEventAggregator = objApplicationContext.GetEventAggregator();
            this._deviceFileManageService = Service.Manager.DeviceFileManageService.GetInstance();
            this.IsIncrement = isIncrement;
            this.Folder = localPath;
            this.WeightExpected = ulWeight;
            this.TypeOfProcessor = Data.ProcessorType.iTunesBackuper;
            this.Progressor = null;
            this.Interrupted = false;
            this.Handle = null;
            this.WeightITunesType = 0.0;
            this.WeightMusicVideosType = 0.0;
            this.WeightPhotoType = 0.0;
            this.ProgressITunesType = 0.0;
            this.ProgressMusicVideosType = 0.0;
            this.ProgressPhotoType = 0.0;
        }

        /// <summary>
        /// Resets per-run state at the start of each Process overload. Interrupted goes back to
        /// false here, so a Stop made before Process starts does not carry into the new run. The
        /// per-type progress values are not reset, so a later run starts from the previous run's
        /// shares until new progress arrives.
        /// </summary>
        private void Initializer()
        {
            this.Progressor = null;
            this.Interrupted = false;
            this.Handle = null;
        }

        public Data.ProcessorType TypeOfProcessor { get; set; }

        private Core.IProgressor Progressor { get; set; }

        private bool Interrupted { get; set; }

        public string Folder { get; private set; }

        private ulong WeightExpected { get; set; }

        /// <summary>
        /// Device ID of the current run. Stop calls StopBackupAll only while this is non-empty,
        /// that is, after Process has resolved the device.
        /// </summary>
        private string Handle { get; set; }

        /// <summary>
        /// Share of the total progress that AllocateWeight gives each backup type. A type that is
        /// not selected keeps its previous value.
        /// </summary>
        private double WeightITunesType { get; set; }

        private double WeightMusicVideosType { get; set; }

        private double WeightPhotoType { get; set; }

        /// <summary>
        /// Latest weighted progress of each type, equal to its weight times the last progress
        /// reported for it. OnProgressUpdated sums all three.
        /// </summary>
        private double ProgressITunesType { get; set; }

        private double ProgressMusicVideosType { get; set; }

        private double ProgressPhotoType { get; set; }

        public bool IsIncrement { get; private set; }
        #region IProcessor Members

        public Data.ProcessorType Type()
        {
            return this.TypeOfProcessor;
        }

        /// <summary>
        /// The field is unsigned, so only 0 triggers the default of 50 × 1024³ = 53,687,091,200.
        /// </summary>
        public ulong Weight()
        {
            ulong ulWeight = this.WeightExpected;
            if (ulWeight <= 0)
            {
                // 50 GB
                ulWeight = 53687091200;
            }
            return ulWeight;
        }
        /// <summary>
        /// Backs up the active device and returns 0 on success or the backup call's own code on
        /// failure. The codes -1 to -5 mark, in check order, an empty folder, no device manager, no
        /// device service, no active device and an empty device ID. Success or failure is reported
        /// first and completion always last.
        /// </summary>
        public int Process(Core.IProgressor progressor)
        {
            int rtnCode = 0;
            this.Initializer();
            this.Progressor = progressor;
            // Started is sent before any check, so even a run that ends with -1 sends started,
            // failed and completed.
            this.OnStarted();

            LoggerHelper.Info("iTunesBackupProcessor : iTunes Backup Started.");

            if (string.IsNullOrEmpty(this.Folder))
            {
                rtnCode = -1;
            }
            else if (this.objDeviceManager == null)
            {
                rtnCode = -2;
            }
            else if (this.objDeviceService == null)
            {
                rtnCode = -3;
            }
            else
            {
                Foundation.Data.Device.IDeviceContext objDeviceContext = this.objDeviceService.ActiveDevice;
                if (objDeviceContext == null)
                {
                    rtnCode = -4;
                }
                else
                {
                    string strDeviceID = this.objDeviceService.GetDeviceID(objDeviceContext);
                    if (string.IsNullOrEmpty(strDeviceID))
                    {
                        rtnCode = -5;
                    }
                    else
                    {
                        // Stored before the backup call so that a Stop made while the call is
                        // running has a device to stop.
                        this.Handle = strDeviceID;
                        // Filter 0 is passed. The else branch of AllocateWeight matches no bit of
                        // 0, so the weights get set only if EnumBackupFileType.ALL equals 0.
                        // Otherwise AllocateWeight throws before the handler is subscribed.
                        this.AllocateWeight(0);

                        MessageHandler.Backup.BackupMsgHandler objBackupMsgHandler = new MessageHandler.Backup.BackupMsgHandler(this.objEventAggregator, this);
                        // The handler listens only between Subscribe and Unsubscribe, and these
                        // two calls bracket the backup call.
                        objBackupMsgHandler.Subscribe();

                        this._remoteFileInfos.Clear();
                        rtnCode = this.objDeviceManager.DeviceBackupiTunesOnly(
                            strDeviceID,
                            this.Folder,
                            this.IsIncrement);

                        objBackupMsgHandler.Unsubscribe();

                        LoggerHelper.Info("iTunesBackupProcessor : iTunes Backup Result:{0}", rtnCode);

                        if (rtnCode == 0)
                        {
                            // On success Folder becomes the folder the handler recorded during the
                            // run. On failure the path given to the constructor stays.
                            this.Folder = objBackupMsgHandler.Folder;
                        }
                    }
                }
            }

            if (rtnCode != 0)
            {
                LoggerHelper.Info("iTunesBackupProcessor : iTunes Backup Failed. Error Code : {0:D}", rtnCode);
                // The null obj is not used, because OnProgressFailured forwards TypeOfProcessor to
                // the outer progressor instead.
                this.OnProgressFailured(rtnCode, null);
            }
            else
            {
                this.OnProgressSucceed(null);
            }

            this.OnCompleted();

            LoggerHelper.Info("iTunesBackupProcessor : iTunes Backup Ended.");

            return rtnCode;
        }

        /// <summary>
        /// Adds each scanned entry reported during Open to _remoteFileInfos as a new FileInfo built
        /// from its fields. Arguments of any other type are ignored.
        /// </summary>
        private void OnGetRemotePathEvent(object sender, object args)
        {
            if (args is Foundation.Message.Files.ScanFileMessage)
            {
                _remoteFileInfos.Add(
                    new FileInfo()
                    {
                        DirCount = ((FileInfo)args).DirCount,
                        File = ((FileInfo)args).File,
                        IsFolder = ((FileInfo)args).IsFolder,
                        Size = ((FileInfo)args).Size,
                        Time = ((FileInfo)args).Time,
                        ModifyTime = ((FileInfo)args).ModifyTime,
                        Name = ((FileInfo)args).Name
                    }
                );
            }
        }
        /// <summary>
        /// Follows the same steps and codes as the other overload, but uses the given device
        /// context instead of the active device. It does not call OnStarted, so Process sends no
        /// started notification here. It also leaves _remoteFileInfos as it is.
        /// </summary>
        public int Process(Core.IProgressor progressor, Foundation.Data.Device.IDeviceContext _objDeviceContext)
        {
            int rtnCode = 0;
            this.Initializer();
            this.Progressor = progressor;

            LoggerHelper.Info("iTunesBackupProcessor : iTunes Backup Started.");

            if (string.IsNullOrEmpty(this.Folder))
            {
                rtnCode = -1;
            }
            else if (this.objDeviceManager == null)
            {
                rtnCode = -2;
            }
            else if (this.objDeviceService == null)
            {
                rtnCode = -3;
            }
            else
            {
                Foundation.Data.Device.IDeviceContext objDeviceContext = _objDeviceContext;
                if (objDeviceContext == null)
                {
                    rtnCode = -4;
                }
                else
                {
                    string strDeviceID = this.objDeviceService.GetDeviceID(objDeviceContext);
                    if (string.IsNullOrEmpty(strDeviceID))
                    {
                        rtnCode = -5;
                    }
                    else
                    {
                        this.Handle = strDeviceID;
                        this.AllocateWeight(0);

                        MessageHandler.Backup.BackupMsgHandler objBackupMsgHandler = new MessageHandler.Backup.BackupMsgHandler(this.objEventAggregator, this);
                        objBackupMsgHandler.Subscribe();

                        rtnCode = this.objDeviceManager.DeviceBackupiTunesOnly(
                            strDeviceID,
                            this.Folder,
                            this.IsIncrement);

                        objBackupMsgHandler.Unsubscribe();

                        if (rtnCode == 0)
                        {
                            this.Folder = objBackupMsgHandler.Folder;
                        }
                    }
                }
            }

            if (rtnCode != 0)
            {
                LoggerHelper.Info("iTunesBackupProcessor : iTunes Backup Failed. Error Code : {0:D}", rtnCode);
                this.OnProgressFailured(rtnCode, null);
            }
            else
            {
                this.OnProgressSucceed(null);
            }

            this.OnCompleted();

            LoggerHelper.Info("iTunesBackupProcessor : iTunes Backup Ended.");

            return rtnCode;
        }

        public void Stop()
        {
            // OnProgressCancelled reports this flag to anyone polling for cancellation. Process
            // resets it when a run starts.
            this.Interrupted = true;
            // Before Process has stored a device ID, Stop only sets the flag.
            if (this.objDeviceManager != null && !string.IsNullOrEmpty(this.Handle))
            {
                LoggerHelper.Info("iTunesBackupProcessor : Backup Stopping ...");
                this.objDeviceManager.StopBackupAll(this.Handle);
                LoggerHelper.Info("iTunesBackupProcessor : Backup Stopped.");
            }
        }

        #endregion
        /// <summary>
        /// Mirrors the remote path into Folder\UniqueDeviceID and skips files already present
        /// there. Any exception is logged and not rethrown, so the caller gets no failure signal.
        /// </summary>
        private void GetFiles(Foundation.Data.Device.IDeviceContext deviceContext, string path)
        {
            try
            {
                string destPath = System.IO.Path.Combine(Folder, deviceContext.Property.UniqueDeviceID);
                if (!System.IO.Directory.Exists(destPath))
                {
                    System.IO.Directory.CreateDirectory(destPath);
                }

                // The handler is attached only for the Open call, so entries scanned during it
                // land in _remoteFileInfos and later scans by other users of the service do not.
                this._deviceFileManageService.CheckRemotePathEvent += this.OnGetRemotePathEvent;
                this._deviceFileManageService.Open(deviceContext.DeviceID, path, true, null);
                this._deviceFileManageService.CheckRemotePathEvent -= this.OnGetRemotePathEvent;

                List<IOFilePath> pullFileList = new List<IOFilePath>();
                foreach (var item in _remoteFileInfos)
                {
                    // Remote paths start with '/', so the first part is empty. For example,
                    // /DCIM/100APPLE/a.jpg splits into 4 parts and gets DirPath /DCIM, while
                    // /a.txt splits into 2 parts and keeps /.
                    string[] filePath = item.File.Split('/');
                    string dirPath = "/";
                    if (filePath.Length > 2)
                    {
                        dirPath = "/" + filePath[1];
                    }
                    IOFilePath ioPath = new IOFilePath()
                    {
                        IsFodler = item.IsFolder,
                        DirPath = dirPath,
                        FilePullPath = item.File
                    };

                    // Joins destPath and the remote path with slashes turned to backslashes, for
                    // example destPath + \DCIM\100APPLE\a.jpg. A file already found there is not
                    // pulled again.
                    if (!System.IO.File.Exists(destPath + item.File.Replace('/', '\\')))
                    {
                        pullFileList.Add(ioPath);
                    }
                }

                // Export is skipped when every listed file already exists locally.
                if (pullFileList.Count > 0)
                {
                    _deviceFileManageService.Export(deviceContext.DeviceID, pullFileList, destPath, null);
                }
            }
            catch (Exception exp)
            {
                LoggerHelper.Error("Get media file failed", exp);
            }
        }
        /// <summary>
        /// Does the same mirroring as GetFiles for the /Music and /Podcasts trees, with both scans
        /// collected into one list before export. Exceptions are logged and not rethrown.
        /// </summary>
        private void GetMediaFiles(Foundation.Data.Device.IDeviceContext deviceContext)
        {
            try
            {
                string destPath = System.IO.Path.Combine(Folder, deviceContext.Property.UniqueDeviceID);
                if (!System.IO.Directory.Exists(destPath))
                {
                    System.IO.Directory.CreateDirectory(destPath);
                }

                this._deviceFileManageService.CheckRemotePathEvent += this.OnGetRemotePathEvent;
                this._deviceFileManageService.Open(deviceContext.DeviceID, "/Music", true, null);
                this._deviceFileManageService.Open(deviceContext.DeviceID, "/Podcasts", true, null);
                this._deviceFileManageService.CheckRemotePathEvent -= this.OnGetRemotePathEvent;

                List<IOFilePath> pullFileList = new List<IOFilePath>();
                foreach (var item in _remoteFileInfos)
                {
                    string[] filePath = item.File.Split('/');
                    // Short paths fall back to /Music rather than /. For example, /Podcasts/x.mp3
                    // splits into 3 parts and gets /Podcasts, while /x.mp3 splits into 2 parts and
                    // gets /Music.
                    string dirPath = "/Music";
                    if (filePath.Length > 2)
                    {
                        dirPath = "/" + filePath[1];
                    }
                    IOFilePath ioPath = new IOFilePath()
                    {
                        IsFodler = item.IsFolder,
                        DirPath = dirPath,
                        FilePullPath = item.File
                    };

                    if (!System.IO.File.Exists(destPath + item.File.Replace('/', '\\')))
                    {
                        pullFileList.Add(ioPath);
                    }
                }

                if (pullFileList.Count > 0)
                {
                    _deviceFileManageService.Export(deviceContext.DeviceID, pullFileList, destPath, null);
                }
            }
            catch (Exception exp)
            {
                LoggerHelper.Error("Get media file failed", exp);
            }
        }
        #region IProgressor Members

        /// <summary>
        /// Sends the outer progressor the processor type rather than any message object. Process
        /// calls it once at the start.
        /// </summary>
        public void OnStarted()
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressStarted(this.TypeOfProcessor);
            }
        }

        /// <summary>
        /// The only path by which completion reaches the outer progressor. Each Process overload
        /// calls it once at the end.
        /// </summary>
        public void OnCompleted()
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressCompleted(this.TypeOfProcessor);
            }
        }

        public void OnProgressStarted(object obj)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressStarted(this.TypeOfProcessor);
            }
        }

        /// <summary>
        /// Forwards nothing, so completion is reported only through OnCompleted.
        /// </summary>
        public void OnProgressCompleted(object obj)
        {
        }

        /// <summary>
        /// Converts per-type backup progress into one overall value. For example, with weights of
        /// 1/3 each, iTunes at 0.6 and photos at 0.3 give 0.2 + 0.1 + 0 = 0.3. Message types other
        /// than the two handled here are dropped, as is everything when no outer progressor is set.
        /// </summary>
        public void OnProgressUpdated(double dblProgress, Core.ProgressMsgArgs args)
        {
            if (this.Progressor != null)
            {
                if (args == null || args.Obj == null)
                {
                    return;
                }
                if (args.Obj is DeviceBackingUpProgressMessage)
                {
                    DeviceBackingUpProgressMessage objDeviceBackingUpProgressMessage = args.Obj as DeviceBackingUpProgressMessage;
                    if (objDeviceBackingUpProgressMessage == null)
                    {
                        return;
                    }
                    // Only the share of the reported type changes, and the other two keep their
                    // last values, so the sum does not go back down when another type reports.
                    if (objDeviceBackingUpProgressMessage.ProgressType == EnumBackupProgressType.ITUNES_TYPE)
                    {
                        this.ProgressITunesType = this.WeightITunesType * dblProgress;
                    }
                    if (objDeviceBackingUpProgressMessage.ProgressType == EnumBackupProgressType.MUSIC_VIDEOS_TYPE)
                    {
                        this.ProgressMusicVideosType = this.WeightMusicVideosType * dblProgress;
                    }
                    if (objDeviceBackingUpProgressMessage.ProgressType == EnumBackupProgressType.PHOTO_TYPE)
                    {
                        this.ProgressPhotoType = this.WeightPhotoType * dblProgress;
                    }
                    this.Progressor.OnProgressUpdated(this.ProgressITunesType + this.ProgressMusicVideosType + this.ProgressPhotoType, args);
                }
                else if (args.Obj is DeviceBackupPasscodeShowedMessage)
                {
                    // A passcode message carries no new progress, so the current total is sent
                    // again together with the message.
                    this.Progressor.OnProgressUpdated(this.ProgressITunesType + this.ProgressMusicVideosType + this.ProgressPhotoType, args);
                }
            }
        }

        /// <summary>
        /// Forwards the processor type instead of the incoming object.
        /// </summary>
        public void OnProgressSucceed(object obj)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressSucceed(this.TypeOfProcessor);
            }
        }

        public void OnProgressFailuring(int iError, ref object obj)
        {
        }

        public void OnProgressFailured(int iError, object obj)
        {
            // The failure is reported to the web log service before forwarding, even when no outer
            // progressor is set.
            WebLogService.GetInstance().GAReport(GA.Category.Bakcup, GA.Action.iTunesBackupFailed,"",true);
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressFailured(iError, this.TypeOfProcessor);
            }
        }

        /// <summary>
        /// The local interrupt flag wins. The outer progressor is asked only when this run has not
        /// been stopped.
        /// </summary>
        public bool OnProgressCancelled()
        {
            bool value = this.Interrupted;
            if (value == false && this.Progressor != null)
            {
                value = this.Progressor.OnProgressCancelled();
            }
            return value;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Splits the progress equally among the backup types that iFilter selects, at 1/n each.
        /// For example, a filter with SMS and PHOTO gives n = 2, so iTunes and photo get 0.5 each
        /// and music/videos keeps its old weight.
        /// </summary>
        private void AllocateWeight(int iFilter)
        {
            bool bHadProcessITunesType = false;
            bool bHadProcessMusicVideosType = false;
            bool bHadProcessPhotoType = false;
            int iTypeCount = 0;
            if (iFilter == (int)EnumBackupFileType.ALL)
            {
                bHadProcessITunesType = true;
                bHadProcessMusicVideosType = true;
                bHadProcessPhotoType = true;
                iTypeCount = 3;
            }
            else
            {
                // Each of these data kinds counts toward the iTunes share. Several of them
                // together still add only one to the count.
                if (((int)EnumBackupFileType.SMS & iFilter) != 0 ||
                    ((int)EnumBackupFileType.CONTACTS & iFilter) != 0 ||
                    ((int)EnumBackupFileType.CALENDAR & iFilter) != 0 ||
                    ((int)EnumBackupFileType.TODOLIST & iFilter) != 0 ||
                    ((int)EnumBackupFileType.NOTES & iFilter) != 0 ||
                    ((int)EnumBackupFileType.BOOKMARK & iFilter) != 0 ||
                    ((int)EnumBackupFileType.APPPREFENCE & iFilter) != 0 ||
                    ((int)EnumBackupFileType.CALLS & iFilter) != 0 ||
                    ((int)EnumBackupFileType.APPS & iFilter) != 0 ||
                    ((int)EnumBackupFileType.IBOOKS & iFilter) != 0 ||
                    ((int)EnumBackupFileType.BOOKMARKS & iFilter) != 0 ||
                    ((int)EnumBackupFileType.CALLBLACKS & iFilter) != 0 ||
                    ((int)EnumBackupFileType.APPSINCLUDED & iFilter) != 0 ||
                    ((int)EnumBackupFileType.APPPASSWORD & iFilter) != 0 ||
                    ((int)EnumBackupFileType.DEVICESETTING & iFilter) != 0 ||
                    ((int)EnumBackupFileType.WIFISETTING & iFilter) != 0 ||
                    ((int)EnumBackupFileType.NOTIFICATIONSETTING & iFilter) != 0 ||
                    ((int)EnumBackupFileType.WALLPAPERSETTING & iFilter) != 0 ||
                    ((int)EnumBackupFileType.WHATSAPP & iFilter) != 0)
                {
                    iTypeCount++;
                    bHadProcessITunesType = true;
                }
                if (((int)EnumBackupFileType.PHOTO & iFilter) != 0)
                {
                    iTypeCount++;
                    bHadProcessPhotoType = true;
                }
                if (((int)EnumBackupFileType.ALBUMSALL & iFilter) != 0 ||
                    ((int)EnumBackupFileType.ALBUMPART & iFilter) != 0)
                {
                    iTypeCount++;
                    bHadProcessMusicVideosType = true;
                }
            }

            // With no type selected there is no share to divide, so the method throws instead of
            // dividing by zero.
            if (iTypeCount == 0)
            {
                throw new Exception("除数是0");
            }

            // With ALL, n is 3 and each weight is 1/3 ≈ 0.333, so the three shares add up to 1.
            if (bHadProcessITunesType)
            {
                this.WeightITunesType = 1.00 / iTypeCount;
            }
            if (bHadProcessPhotoType)
            {
                this.WeightPhotoType = 1.00 / iTypeCount;
            }
            if (bHadProcessMusicVideosType)
            {
                this.WeightMusicVideosType = 1.00 / iTypeCount;
            }
        }
        #endregion
    }
}
