/*
 * Restores an Android app's data from a backup folder onto a device identified by its serial
 * number, in a fixed order of phases. Process first backs up the app from the device into a hidden
 * temporary folder. It then merges the source backup with that copy through an IAppDataRestore to
 * produce msgstore.db, swaps that database into the device backup, pushes attachment files and
 * restores the edited backup to the device. The ModeHelper property records the current phase:
 * Stop reads it to choose what to cancel, and OnProgressUpdated reads it to shape the progress
 * sent to the caller's IProgressor. A timer adds random increments between real progress events,
 * and the temporary folder is deleted at the shared exit.
 */
using System;
using System.Linq;
using System.Text;
using System.Timers;
using System.Threading;
using System.IO;

using CYSAREX.Foundation;
using CYSAREX.Service.Core;
using CYSAREX.Common.Helper;
using CYSAREX.Service.Service.Backup;
using CYSAREX.Service.Service.AndroidDevice;
using CYSAREX.Foundation.Data.AndroidBackup;
using CYSAREX.Foundation.Data.Restore;
using CYSAREX.Service.Processor.Backup;

namespace CYSAREX.Service.Processor.Restore
{
    public class AppDataRestoreToAndroidProcessor : IProgressor, IProcessor 
    {
        /// <summary>
        /// Services are fetched once here and may be null. Process checks them before use and
        /// returns -1 or -2 rather than throwing. The helper flags are created once per instance,
        /// so each phase's first-update message is sent at most once over the processor's lifetime.
        /// </summary>
        public AppDataRestoreToAndroidProcessor(ApplicationContext context, string sourceBackupFolder, string serialNumber)
        {
            this._ApplicationContext = context;
            this._AndroidDeviceSevice = _ApplicationContext.GetAndroidDeviceService();
            this._AndroidBackupAndRestoreService = _ApplicationContext.GetAndroidBackupAndRestoreService();
            this._BackupEditor = _ApplicationContext.GetBackupEditer();
            this.SourceBackupFolder = sourceBackupFolder;
            this.AndroidSerialNumber = serialNumber;

            this.HelperDeliver = new RestoreModeHelperDeliver();
        }

        #region Property
        public string SourceBackupFolder { get; set; }

        public string AndroidSerialNumber { get; set; }

        /// <summary>
        /// The caller's progressor, captured by Process. Failures and scaled progress are forwarded
        /// to it; when it is null, updates are computed nowhere and failures are dropped.
        /// </summary>
        private IProgressor Progressor { get; set; }

        /// <summary>
        /// Set only by Stop. Process checks it at phase boundaries and the attachment loop checks
        /// it per file, so an interrupt takes effect at the next check, not at once.
        /// </summary>
        private bool Interrupted { get; set; }

        /// <summary>
        /// The subfolder of DBPathCombined that receives the device backup; deleting DBPathCombined
        /// at the end removes it too.
        /// </summary>
        public string BackupPath {get; private set;}

        public string DBPathCombined { get; private set; }

        public string WhatsAppPath { get; private set;}

        /// <summary>
        /// Every phase change is logged by enum name. Timer callbacks and Stop read this value,
        /// possibly from other threads, to decide how to scale progress and what to cancel.
        /// </summary>
        public RestoreModeHelper ModeHelper
        {
            get { return this._ModeHelper; }
            set
            {
                this._ModeHelper = value;
                this._ApplicationContext.WriteLog("AppDataRestoreToAndroidProcessor.ModeHelper Step = {0}", Enum.GetName(typeof(RestoreModeHelper), _ModeHelper));
            }
        }

        /// <summary>
        /// Running total sent to the progressor. Only OnProgressUpdated changes it, and Process
        /// never resets it.
        /// </summary>
        private double OperationProgress { get; set; }    

        /// <summary>
        /// Formatted as the attachment count, a dash, then error_count divided by that count with a
        /// percent sign. For example, 40 files with 2 failed pushes give "40-0.05%".
        /// </summary>
        public string PushAttachmentSuccessRate { get; private set; }

        #endregion
        #region Method
        /// <summary>
        /// Returns 0 on success. It returns -1, -2 or -3 for a missing device service, backup
        /// service or serial number, -4 when no IAppDataRestore is available, -5 when either
        /// database file is missing, -6 when interrupted and -7 when the app is not activated. Any
        /// other nonzero value comes from the backup, merge or restore calls. Each failure jumps to
        /// the shared exit, which stops the timer, reports the failure and deletes the temporary
        /// folder.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            int result = 0;

            this.Progressor = progressor;
            OnProgressStarted(null);
            // Created before the early checks so the exit block can always stop and close it. Each
            // 200 ms tick passes a fresh random value in [0, 1) to OnProgressUpdated, which scales
            // it by the current phase.
            _FakeProgressTimer = new System.Timers.Timer(200);
            _FakeProgressTimer.Elapsed += (s, arg) => { OnProgressUpdated(new Random().NextDouble()); };

            if (_AndroidDeviceSevice == null)
            {
                result = -1;
                goto end;
            }

            if (_AndroidBackupAndRestoreService == null)
            {
                result = -2;
                goto end;
            }

            if (string.IsNullOrEmpty(this.AndroidSerialNumber))
            {
                result = -3;
                goto end;
            }

            this.ModeHelper = RestoreModeHelper.Backup;
            this._FakeProgressTimer.Start();
            // Temporary root on the drive that DiskHelper picks. BackupPath nests inside it, so
            // one recursive delete at the end clears both.
            this.DBPathCombined = Path.Combine(DiskHelper.GetHardDiskLargestFreeSpace(), "TS_iCareFone", "Msg_WhatsApp_Android");
            this.BackupPath = Path.Combine(this.DBPathCombined, "com.whatsapp");

            // A failure to create or hide the folder is only logged; the backup call that follows
            // then reports its own error code.
            try
            {
                Directory.CreateDirectory(this.BackupPath);
                File.SetAttributes(this.BackupPath, FileAttributes.Hidden);
            }
            catch (System.Exception e)
            {
                this._ApplicationContext.WriteLog("AppDataRestoreToAndroidProcessor.Process System.IO.Directory.CreateDirectory(this.BackupPath) throw exception! Message = {0}", e.Message);
            }

            
            result = this._AndroidBackupAndRestoreService.BackupWhatsApp(this.AndroidSerialNumber, this.BackupPath, this.DBPathCombined, this.WhatsApp_Package_Local_Path, this.WhatsApp_Package_Version, false);
            if (result != 0)
            {
                this._ApplicationContext.WriteLog("_AndroidBackupAndRestoreService.BackupWhatsApp: Error Code = {0}", result);
                goto end;
            }

            // Runs against the freshly backed-up folder, so the merge is attempted only when the
            // device copy shows the app as activated.
            if(!this._AndroidBackupAndRestoreService.CheckWhatsAppActived(Path.Combine(this.BackupPath), AppType.WhatsApp))
            {
                this._ApplicationContext.WriteLog("_AndroidBackupAndRestoreService.CheckWhatsAppActived return WhatsApp is not Avtived! ");
                result = -7;
                goto end;
            }

            // The phase is set before the interrupt check so that a Stop arriving now targets the
            // merge.
            this.ModeHelper = RestoreModeHelper.Combine;
            if (this.Interrupted)
            {
                result = -6;
                this._ApplicationContext.WriteLog("AppDataRestoreToAndroidProcessor.Process is Interrupted!");
                goto end;
            }

            IAppDataRestore appDataRestore = this._ApplicationContext.GetAppDataRestore();
            if (appDataRestore == null)
            {
                result = -4;
                goto end;
            }

            // Handlers are attached only for the duration of RestoreWhatsApp and detached right
            // after. Removing a newly built delegate works because delegates to the same method on
            // the same target compare equal.
            appDataRestore.RestoreProgressEvent_Start += new RestoreProgressStartEvent(RestoreProgressStartEventHandle);
            appDataRestore.RestoreProgressEvent_Changed += new RestoreProgressChangedEvent(RestoreProgressChangedEventHandle);
            appDataRestore.RestoreProgressEvent_End += new RestoreProgressEndEvent(RestoreProgressEndEventHandle);

            RestoreAppDataParams args = new RestoreAppDataParams();
            args.dest_dev_serial_num = this.AndroidSerialNumber;
            args.in_folder = this.SourceBackupFolder;
            // The merge writes its output, including msgstore.db, into the temporary root, which
            // differs from the backup subfolder it will be copied into.
            args.out_folder = this.DBPathCombined;                     
            args.resource_folder = this.WhatsApp_Package_Resource_Path;
            args.RestoreType = AppDataRestoreType.RESTORE_ANDROID;
            args.adb_folder = this.WhatsApp_ADB_Service_Folder;
            // Progress events raised during RestoreWhatsApp reach
            // RestoreProgressChangedEventHandle and are merged into the overall progress.
            args.temp_folder = null;

            appDataRestore.SetRestoreParams(args);
            RestoredFilesInfo restored_files_info = appDataRestore.RestoreWhatsApp();

            appDataRestore.RestoreProgressEvent_Start -= new RestoreProgressStartEvent(RestoreProgressStartEventHandle);
            appDataRestore.RestoreProgressEvent_Changed -= new RestoreProgressChangedEvent(RestoreProgressChangedEventHandle);
            appDataRestore.RestoreProgressEvent_End -= new RestoreProgressEndEvent(RestoreProgressEndEventHandle);

            result = restored_files_info.restore_status;
            if (result != 0)
            {
                this._ApplicationContext.WriteLog("_AndroidBackupAndRestoreService.BackupWhatsApp: Error Code = {0}", result);
                goto end;
            }            

            this.ModeHelper = RestoreModeHelper.CopyDB;
            if (this.Interrupted)
            {
                result = -6;
                this._ApplicationContext.WriteLog("AppDataRestoreToAndroidProcessor.Process is Interrupted!");
                goto end;
            }
            // msgDBPath is the merged database; msgDBPathCopyTo is the one inside the device
            // backup that will be replaced.
            string msgDBPath = Path.Combine(this.DBPathCombined, "msgstore.db");
            string msgDBPathCopyTo = Path.Combine(this.BackupPath, "apps", "com.whatsapp", "db", "msgstore.db");

            // The SQLite shared-memory and write-ahead-log files beside the old database are
            // removed first. Otherwise they would be paired with the replacement msgstore.db when
            // the backup is restored.
            string msgDBPathShm = Path.Combine(this.BackupPath, "apps", "com.whatsapp", "db", "msgstore.db-shm");
            string msgDBPathWal = Path.Combine(this.BackupPath, "apps", "com.whatsapp", "db", "msgstore.db-wal");
            if (File.Exists(msgDBPathShm))
            {
                File.Delete(msgDBPathShm);
            }
            if (File.Exists(msgDBPathWal))
            {
                File.Delete(msgDBPathWal);
            }

            // The copy happens only when the destination already exists. A backup that lacks a
            // database is treated as a failure (-5) instead of gaining a new file.
            if (File.Exists(msgDBPath) && File.Exists(msgDBPathCopyTo))
            {
                File.Copy(msgDBPath, msgDBPathCopyTo, true);
            }
            else
            {
                result = -5;
                this._ApplicationContext.WriteLog("System.IO.File.Exists(msgDBPath) == false!");
                goto end;
            }


            this.ModeHelper = RestoreModeHelper.PushAttachment;
            if (this.Interrupted)
            {
                result = -6;
                this._ApplicationContext.WriteLog("AppDataRestoreToAndroidProcessor.Process is Interrupted!");
                goto end;
            }

            // Push errors are counted and logged but never change result, so the restore proceeds
            // even if some attachments failed.
            this.PushWhatsAppMessageAttenmentFileToDevice(this.AndroidSerialNumber, restored_files_info);

            
            this.ModeHelper = RestoreModeHelper.Restore;
            if (this.Interrupted)
            {
                result = -6;
                this._ApplicationContext.WriteLog("AppDataRestoreToAndroidProcessor.Process is Interrupted!");
                goto end;
            }
            this._ApplicationContext.WriteLog("AppDataRestoreToAndroidProcessor Call _AndroidBackupAndRestoreService.RestoreWhatsApp !");
            // Pushes the edited backup, now holding the merged database, back to the device with
            // the same package path and version as the initial backup.
            result = this._AndroidBackupAndRestoreService.RestoreWhatsApp(this.AndroidSerialNumber, this.BackupPath, this.DBPathCombined, this.WhatsApp_Package_Local_Path, this.WhatsApp_Package_Version);
            if (result != 0)
            {
                this._ApplicationContext.WriteLog("_AndroidBackupAndRestoreService.RestoreWhatsApp: Error Code = {0}", result);
                goto end;
            }

        // All paths reach here, including success. The progressor is told of failure only for a
        // nonzero result, and nothing is reported on success.
        end:
            _FakeProgressTimer.Stop();
            _FakeProgressTimer.Close();
            _FakeProgressTimer = null;
            if (result != 0)
            {
                OnProgressFailured(result, this);
            }
            // Setting this phase marks the deletion step; the timer is already closed, so only
            // later calls to OnProgressUpdated see it.
            this.ModeHelper = RestoreModeHelper.DeleteTempDir;
            try
            {
                // When Process exits before the paths are set, DBPathCombined is null and the
                // resulting exception is caught and logged like any other delete failure.
                Directory.Delete(this.DBPathCombined, true);
            }
            catch (System.Exception e)
            {
                this._ApplicationContext.WriteLog("AppDataRestoreToAndroidProcessor.Process System.IO.Directory.Delete(backupPath, true) exception, Message = {0}", e.Message);
            }
            

            return result;
        }

        public Data.ProcessorType Type() { return Data.ProcessorType.LocalWhatsAppRestorer; } // as the iOS app-data restore
        public ulong Weight() { return 0; } // the merge reports its own progress ratio

        /// <summary>
        /// Only sets the flag and cancels the active operation. The long-running calls are asked to
        /// stop, while Process itself notices at its next check and returns -6.
        /// </summary>
        public void Stop()
        {
            this.Interrupted = true;
            // During the device backup or restore, the service is stopped for this serial and
            // InstallOriginVersionWhatsapp is called for the device. In any other phase only the
            // flag takes effect.
            if (ModeHelper == RestoreModeHelper.Backup || ModeHelper == RestoreModeHelper.Restore)
            {
                this._AndroidBackupAndRestoreService.Stop(this.AndroidSerialNumber);
                this._AndroidBackupAndRestoreService.InstallOriginVersionWhatsapp(this.AndroidSerialNumber, AppType.WhatsApp);
            }
            else if(ModeHelper == RestoreModeHelper.Combine)
            {
                // The restore object is fetched from the context again here rather than held from
                // Process.
                this._ApplicationContext.GetAppDataRestore().Stop();
            }
        }

        #endregion

        /// <summary>
        /// Sends each merged attachment to its device path through the device service. Null entries
        /// and entries with an empty local or device path are skipped without counting as errors. A
        /// Size of 0 or a null list returns without setting PushAttachmentSuccessRate.
        /// </summary>
        private void PushWhatsAppMessageAttenmentFileToDevice(string serialName, RestoredFilesInfo restored_files_info)
        {
            if (restored_files_info.Size == 0 || restored_files_info.FilesInfo == null)
            {
                return;
            }

            int error_count = 0;
            foreach (var fileInfo in restored_files_info.FilesInfo)
            {
                if (fileInfo != null)
                {
                    //close while it being cancalled.
                    if (this.Interrupted)
                    {
                        this._ApplicationContext.WriteLog("AppDataRestoreToAndroidProcessor.PushWhatsAppMessageAttenmentFileToDevice is Interrupted!");
                        break;
                    }

                    if (fileInfo.an_device_path.Length > 0 && fileInfo.local_path.Length > 0)
                    {
                        if (this._AndroidDeviceSevice.PushFile(serialName, fileInfo.local_path, fileInfo.an_device_path) != 0)
                        {
                            error_count++;
                        }
                    }
                }
            }

            PushAttachmentSuccessRate = new StringBuilder(restored_files_info.Size.ToString()).Append("-").Append((double)error_count / (double)restored_files_info.Size).Append("%").ToString();
            this._ApplicationContext.WriteLog("AppDataRestoreToAndroidProcessor->PushWhatsAppMessageAttenmentFileToDevice PushAttachmentSuccessRate = {0}", PushAttachmentSuccessRate);
        }

        #region IProgressor Members

        /// <summary>
        /// Always reports true, whatever the phase.
        /// </summary>
        public bool OnProgressCancelled()
        {
            return true;
        }

        public void OnProgressCompleted(object obj)
        {

        }

        /// <summary>
        /// Forwards to the caller's progressor when one was supplied; Process passes itself as obj.
        /// </summary>
        public void OnProgressFailured(int iError, object obj = null)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressFailured(iError, obj);
            }
        }

        public void OnProgressStarted(object obj)
        {

        }

        public void OnProgressSucceed(object obj)
        {

        }

        /// <summary>
        /// Both the timer and the merge's progress event call this. TryEnter drops a call outright
        /// when another is in progress instead of queuing it, so overlapping ticks are lost, not
        /// delayed.
        /// </summary>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args = null)
        {
            if (!Monitor.TryEnter(progressLock))
            {
                return;
            }
            if (this.Progressor != null)
            {         
                // Default multiplier once a phase's cap is passed. For example, in Backup at 20.5,
                // a tick of 0.4 adds only 0.0004.
                double progress = 0.001;
                switch (ModeHelper)
                {

                    case RestoreModeHelper.Backup:
                        #region Backup
                        // The first update in each phase carries a message whose Obj is the phase.
                        // This replaces any args passed in, so the first merge event in Combine
                        // loses its counts.
                        if (!HelperDeliver.BackupDeliver)
                        {
                            args = new ProgressMsgArgs { Obj = RestoreModeHelper.Backup };
                            HelperDeliver.BackupDeliver = true;
                        }
                        // Below the cap the multiplier is 0.15, so from 10.0 a tick of 0.5 moves
                        // progress to 10.075.
                        if (this.OperationProgress <= 20.0)
                        {
                            progress = 0.15;
                        }
                        break;
                        #endregion
                    case RestoreModeHelper.Combine:
                        #region Combine
                        if (!HelperDeliver.CombineDeliver)
                        {
                            args = new ProgressMsgArgs { Obj = RestoreModeHelper.Combine };
                            HelperDeliver.CombineDeliver = true;
                        }
                        // dblProgress here is either a random tick or the merge's ProgressRatio,
                        // both scaled by 0.1 while at or below 25.
                        if (this.OperationProgress <= 25.0)
                        {
                            progress = 0.1;
                        }
                        break;
                        #endregion
                    case RestoreModeHelper.CopyDB:
                        #region CopyDB
                        if (!HelperDeliver.CopyDBDeliver)
                        {
                            args = new ProgressMsgArgs { Obj = RestoreModeHelper.CopyDB };
                            HelperDeliver.CopyDBDeliver = true;
                        }
                        // No multiplier is set, so the jump to 30 is followed by the 0.001 default
                        // on the same call.
                        if (this.OperationProgress < 30.0)
                        {
                            this.OperationProgress = 30;
                        }
                        break;
                        #endregion
                    case RestoreModeHelper.PushAttachment:
                        #region PushAttachment
                        if (!HelperDeliver.PushAttachmentDeliver)
                        {
                            args = new ProgressMsgArgs { Obj = RestoreModeHelper.PushAttachment };
                            HelperDeliver.PushAttachmentDeliver = true;
                        }
                        if (this.OperationProgress <= 65.0)
                        {
                            progress = 0.1;
                        }
                        break;
                        #endregion
                    case RestoreModeHelper.Restore:
                        #region Restore
                        if (!HelperDeliver.RestoreDeliver)
                        {
                            args = new ProgressMsgArgs { Obj = RestoreModeHelper.Restore };
                            HelperDeliver.RestoreDeliver = true;
                        }
                        // Below 65 progress jumps to 65. At exactly 65 the 0.001 default applies,
                        // and between 65 and 90 the multiplier is 0.1.
                        if (this.OperationProgress < 65.0)
                        {
                            this.OperationProgress = 65;
                        }
                        else if (this.OperationProgress > 65.0 && this.OperationProgress <= 90.0)
                        {
                            progress = 0.1;
                        }
                        break;
                        #endregion
                    case RestoreModeHelper.DeleteTempDir:
                        #region DeleteTempDir
                        if (!HelperDeliver.DeleteTempDirDeliver)
                        {
                            args = new ProgressMsgArgs { Obj = RestoreModeHelper.DeleteTempDir };
                            HelperDeliver.DeleteTempDirDeliver = true;
                        }
                        if (this.OperationProgress <= 98.0)
                        {
                            progress = 0.15;
                        }
                        break;
                        #endregion

                    default:
                        break;

                }
                // No upper clamp is applied; the caps only switch the multiplier to 0.001, so the
                // total keeps creeping past them.
                OperationProgress = OperationProgress + (dblProgress * progress);

                this.Progressor.OnProgressUpdated(this.OperationProgress, args);
            }
            Monitor.Exit(progressLock);
        }

        #endregion

        public void RestoreProgressStartEventHandle(object sender, RestoreProgressMessageEventArgs EventArgs)
        {

        }

        private readonly object progressCombine = new object();
        /// <summary>
        /// Converts a merge event into progress details: ratio truncated to Int32 as Current,
        /// total, and items done as TotalProcessed. The ratio is then fed in as the raw increment.
        /// </summary>
        public void RestoreProgressChangedEventHandle(object sender, RestoreProgressMessageEventArgs EventArgs)
        {
            ProgressMsgArgs args = new ProgressMsgArgs();
            args.Obj = RestoreModeHelper.Combine;
            args.Current = (Int32)EventArgs.ProgressRatio;
            args.Total = EventArgs.Total;
            args.TotalProcessed = (UInt64)EventArgs.CurrentDone;
            args.TotalSpace = 0;

            // This lock serialises merge events among themselves only; a timer tick holding
            // progressLock still causes the inner call to be skipped.
            lock (progressCombine)
            {
                OnProgressUpdated(EventArgs.ProgressRatio, args);
            }
        }

        public void RestoreProgressEndEventHandle(object sender, RestoreProgressMessageEventArgs EventArgs)
        {

        }


        /// <summary>
        /// One-shot flags, one per phase, that OnProgressUpdated uses to attach the phase message
        /// only on the phase's first update.
        /// </summary>
        internal class RestoreModeHelperDeliver
        {          
            public bool BackupDeliver { set; get; }
            public bool CombineDeliver { set; get; }
            public bool CopyDBDeliver { set; get; }
            public bool PushAttachmentDeliver { set; get; }
            public bool RestoreDeliver { set; get; }
            public bool DeleteTempDirDeliver { set; get; }
        }

        /// <summary>
        /// These paths are built from the application base directory and passed unchanged to the
        /// backup, restore and merge calls.
        /// </summary>
        private readonly string WhatsApp_Package_Local_Path = System.AppDomain.CurrentDomain.BaseDirectory + @"appData.config";
        private readonly string WhatsApp_Package_Version = "2.11.152";
        private readonly string WhatsApp_Package_Resource_Path = System.AppDomain.CurrentDomain.BaseDirectory + @"AndroidResource";
        private readonly string WhatsApp_ADB_Service_Folder = System.AppDomain.CurrentDomain.BaseDirectory + @"adb";

        /// <summary>
        /// Guards OnProgressUpdated via TryEnter so that timer and merge updates never change
        /// OperationProgress at the same time.
        /// </summary>
        private readonly object progressLock = new object();
        private ApplicationContext _ApplicationContext;
        //With Restore
        private IAndroidBackupAndRestoreService _AndroidBackupAndRestoreService;
        private IAndroidDeviceService _AndroidDeviceSevice;
        private IBackupEditor _BackupEditor;
        private System.Timers.Timer _FakeProgressTimer;
        private RestoreModeHelperDeliver HelperDeliver;
        private RestoreModeHelper _ModeHelper;

        /// <summary>
        /// Values follow the order in which Process moves through phases. They are logged by name,
        /// compared in Stop and sent as Obj in the first progress message of each phase.
        /// </summary>
        public enum RestoreModeHelper : int//进度显示模式
        {
            // 恢复备份    0
            Backup = 0,
            //合并消息和儿歌附件的数据库, 生成 msgstore.db          1
            Combine,
            //把 cbackUp 下的恢复手机的数据库, 替换为步骤1中合成的 msgstore.db  2
            CopyDB,
            //恢复数据库之前：推送附件文件到手机  3
            PushAttachment,
            //恢复数据库                       4
            Restore,
            //删除临时文件夹         5
            DeleteTempDir,
        }
    }
}
