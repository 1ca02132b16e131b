/*
 * Wraps an Android backup-and-restore manager so that the rest of the service works by device
 * serial number. The constructor takes the event aggregator from the application context, creates
 * the manager through its factory and then calls Init. Init points the manager at the Config, logs
 * and TS_Android folders beside the executable and subscribes to the manager's base event; Dispose
 * undoes both. Most public calls check their string arguments, log, and return -1, false or
 * nothing when one is null or empty; otherwise they forward to the manager. The size, time and
 * file queries answer only for WhatsApp, and outcomes go out as aggregator messages and .NET
 * events.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Device;
using CYSAREX.Foundation.Data.AndroidBackup;
using CYSAREX.Foundation.Message.AndroidDevice;
using System.Diagnostics;

namespace CYSAREX.Service.Service.Backup
{
    public partial class AndroidBackupAndRestoreService : IAndroidBackupAndRestoreService, CYSAREX.Foundation.IDisposer, CYSAREX.Foundation.IInitializer
    {
        #region Private Fields

        /// <summary>
        /// Supplies the event aggregator and the WriteLog calls made whenever an argument check
        /// fails.
        /// </summary>
        private ApplicationContext _ApplicationContext;

        /// <summary>
        /// Carries the install-original-version success and failure messages published after backup
        /// and restore.
        /// </summary>
        private CYSAREX.Foundation.IEventAggregator _EventAggregator;

        /// <summary>
        /// Does the device work. It is null only if the factory returned null, in which case Init
        /// logs and returns -1 and Dispose returns false.
        /// </summary>
        private CYSAREX.Foundation.IAndroidBackupAndRestoreManager _AndroidBackupAndRestoreManager;
        #endregion Private Fields


        public event AndroidDeviceBuackupUnlockAndConfirmEventHandler AndroidDeviceBuackupUnlockAndConfirmEvent;
        public event AndroidDeviceBuackupNeedPasswordEventHandler AndroidDeviceBuackupNeedPasswordEvent;
        public event AndroidDeviceRestoreUnlockAndConfirmEventHandler AndroidDeviceRestoreUnlockAndConfirmEvent;
        public event AndroidDeviceRebootNeedWaitEventHandler AndroidDeviceRebootNeedWaitEvent;
        public event AndroidDeviceBuackupInputWrongPasswordEventHandler AndroidDeviceBuackupInputWrongPasswordEvent;
        public event AndroidDeviceBuackupConfirmEventHandler AndroidDeviceBuackupConfirmEvent;
        public event AndroidDeviceBuackupCancelEventHandler AndroidDeviceBuackupCancelEvent;
        public event AndroidDeviceBuackupEndEventHandler AndroidDeviceBuackupEndEvent;
        public event AndroidDeviceRestoreConfirmEventHandler AndroidDeviceRestoreConfirmEvent;
        public event AndroidDeviceRestoreCancelEventHandler AndroidDeviceRestoreCancelEvent;
        public event AndroidDeviceRestoreEndEventHandler AndroidDeviceRestoreEndEvent;

        /// <summary>
        /// Raised by BackupWhatsApp with empty args after every manager call that got past the
        /// argument checks, whether it succeeded or not.
        /// </summary>
        public event EventHandler AndroidDeviceBuackupCompleteEvent;
        public event AndroidDeviceProcessingWaitedForReconnectEventHandler AndroidDeviceProcessingWaitedForReconnectEvent;

        /// <summary>
        /// Order matters: the aggregator and the manager are assigned before Init runs, because
        /// Init reads the manager and may log through the context.
        /// </summary>
        public AndroidBackupAndRestoreService(ApplicationContext context)
        {
            _ApplicationContext = context;
            this._EventAggregator = this._ApplicationContext.GetEventAggregator();
            _AndroidBackupAndRestoreManager = CYSAREX.Foundation.AndroidBackupRestoreManagerCreater.Create();

            this.Init();
        }

        /// <summary>
        /// Returns -1 without calling the manager if serialNum, localPath, apkPath or apkVersion is
        /// null or empty; tempPath is passed on unchecked. Otherwise it returns the manager's
        /// BackupAndroidApp result for WhatsApp, where 0 counts as success.
        /// </summary>
        public int   BackupWhatsApp(string serialNum, string localPath,string tempPath, string apkPath, string apkVersion, bool installOrgApk)
        {
            int result = -1;

            if (string.IsNullOrEmpty(serialNum))
            {
                _ApplicationContext.WriteLog("AndroidBackupAndRestoreService.BackupWhatsApp serialNum is null or empty!");
                return result;
            }

            if (string.IsNullOrEmpty(localPath))
            {
                _ApplicationContext.WriteLog("AndroidBackupAndRestoreService.BackupWhatsApp localPath is null or empty!");
                return result;
            }

            if (string.IsNullOrEmpty(apkPath))
            {
                _ApplicationContext.WriteLog("AndroidBackupAndRestoreService.BackupWhatsApp apkPath is null or empty!");
                return result;
            }
            if (string.IsNullOrEmpty(apkVersion))
            {
                _ApplicationContext.WriteLog("AndroidBackupAndRestoreService.BackupWhatsApp apkVersion is null or empty!");
                return result;
            }
            

            result = this._AndroidBackupAndRestoreManager.BackupAndroidApp(serialNum, localPath, tempPath, apkPath, apkVersion, AppType.WhatsApp, installOrgApk);
            // When installOrgApk is set, result 0 publishes the install-original success message
            // and any other value, say -1 or 2, publishes the failed one. Both carry the serial
            // number.
            if (installOrgApk)
            {
                if (result == 0)
                {
                    this._EventAggregator.Publish(new AndroidDeviceBuackupInstallOriginalVersionSuccessMessage() { SerialNumber = serialNum });
                }
                else
                {
                    this._EventAggregator.Publish(new AndroidDeviceBuackupInstallOriginalVersionFailedMessage() { SerialNumber = serialNum });
                }
            }
            
            // The null check skips raising when nobody has subscribed. The complete event fires on
            // success and on failure alike.
            if (null != AndroidDeviceBuackupCompleteEvent)
            {
                AndroidDeviceBuackupCompleteEvent(this, EventArgs.Empty);
            }
            return result;
        }

        /// <summary>
        /// Returns -1 before any manager call when either string is null or empty; otherwise it
        /// returns the manager's InputBackupPassword result for that device.
        /// </summary>
        public int InputBackupPassword(string serialNum, string password)
        {
            int result = -1;

            if (string.IsNullOrEmpty(serialNum))
            {
                _ApplicationContext.WriteLog("AndroidBackupAndRestoreService.InputBackupPassword serialNum is null or empty!");
                return result;
            }

            if (string.IsNullOrEmpty( password))
            {
                _ApplicationContext.WriteLog("AndroidBackupAndRestoreService.InputBackupPassword password is null or empty!");
                return result;
            }

            result = this._AndroidBackupAndRestoreManager.InputBackupPassword(serialNum, password);
            return result;
        }

        /// <summary>
        /// Runs the same checks and -1 early return as BackupWhatsApp, then a WhatsApp restore with
        /// the manager's last flag fixed at true. The install-original success message is published
        /// after the manager returns, without looking at result, and no complete event is raised.
        /// </summary>
        public int RestoreWhatsApp(string serialNum, string localPath, string tempPath, string apkPath, string apkVersion)
        {
            int result = -1;

            if (string.IsNullOrEmpty(serialNum))
            {
                _ApplicationContext.WriteLog("AndroidBackupAndRestoreService.RestoreWhatsApp serialNum is null or empty!");
                return result;
            }

            if (string.IsNullOrEmpty(localPath))
            {
                _ApplicationContext.WriteLog("AndroidBackupAndRestoreService.RestoreWhatsApp localPath is null or empty!");
                return result;
            }

            if (string.IsNullOrEmpty(apkPath))
            {
                _ApplicationContext.WriteLog("AndroidBackupAndRestoreService.RestoreWhatsApp apkPath is null or empty!");
                return result;
            }
            if (string.IsNullOrEmpty(apkVersion))
            {
                _ApplicationContext.WriteLog("AndroidBackupAndRestoreService.RestoreWhatsApp apkVersion is null or empty!");
                return result;
            }
            result = this._AndroidBackupAndRestoreManager.RestoreAndroidApp(serialNum, localPath, tempPath, apkPath, apkVersion, AppType.WhatsApp, true);
            this._EventAggregator.Publish(new AndroidDeviceBuackupInstallOriginalVersionSuccessMessage() { SerialNumber = serialNum });
            return result;
        }

        /// <summary>
        /// Returns false and does nothing if the manager is null. Otherwise it uninitialises the
        /// manager, removes the handler Init added and returns true. A second call uninitialises
        /// again, while removing an already-removed handler does nothing.
        /// </summary>
        public bool Dispose()
        {
            if (null == this._AndroidBackupAndRestoreManager)
            {
                return false;
            }

            this._AndroidBackupAndRestoreManager.UninitBackupAndRestore();
            this._AndroidBackupAndRestoreManager.AndroidDeviceBackupAndRestoreBaseEvent -= _AndroidBackupAndRestoreManager_AndroidDeviceBackupAndRestoreBaseEvent;

            return true;
        }

        /// <summary>
        /// Called from the constructor. Returns -1 after logging if the manager is null, and 0 once
        /// the manager is initialised and subscribed.
        /// </summary>
        public int Init()
        {
            if (null == this._AndroidBackupAndRestoreManager)
            {
                _ApplicationContext.WriteLog("AndroidBackupAndRestoreService.Init _AndroidBackupAndRestoreManager is null!");
                return -1;
            }

            // All three folders sit under the application base directory; for example, C:\App\
            // gives C:\App\Config, C:\App\logs and C:\App\TS_Android.
            string tools_folder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            string log_folder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs");
            string android_app_path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TS_Android");
            this._AndroidBackupAndRestoreManager.InitBackupAndRestore(tools_folder, log_folder, android_app_path);
            // The handler is attached after the manager has its folders. Calling Init a second
            // time would attach it again, so it would run twice per event.
            this._AndroidBackupAndRestoreManager.AndroidDeviceBackupAndRestoreBaseEvent += _AndroidBackupAndRestoreManager_AndroidDeviceBackupAndRestoreBaseEvent;

            return 0;
        }
        /// <summary>
        /// Tells the manager that the device has finished restarting. An empty serial number is
        /// logged and ignored.
        /// </summary>
        public void CheckDeviceHasConnect(string serialNum)
        {
            if (string.IsNullOrEmpty(serialNum))
            {
                _ApplicationContext.WriteLog("AndroidBackupAndRestoreService.InputBackupPassword serialNum is null or empty!");
                return;
            }
            this._ApplicationContext.WriteLog("AndroidBackupAndRestoreService.RestartComplete call this._AndroidBackupAndRestoreManager.DeviceRestartCompleteNotification!");
            this._AndroidBackupAndRestoreManager.DeviceRestartCompleteNotification(serialNum);
        }
        /// <summary>
        /// Logs the caller's stack trace, then asks the manager to cancel the device's current
        /// operation. serialNum is passed on without a check.
        /// </summary>
        public void Stop(string serialNum)
        {
            _ApplicationContext.WriteLog("AndroidBackupAndRestoreService.Stop Call stack = {0}", new StackTrace().ToString());
            _ApplicationContext.WriteLog("AndroidBackupAndRestoreService.Stop call this._AndroidBackupAndRestoreManager.CancelOperation!");
            this._AndroidBackupAndRestoreManager.CancelOperation(serialNum);
        }

        /// <summary>
        /// Returns false for a null or empty folder. Otherwise it returns the manager's
        /// IsWhatsappActive answer for appType on that backup folder, with appType defaulting to
        /// WhatsApp.
        /// </summary>
        public bool  CheckWhatsAppActived(string backupFolder, AppType appType = AppType.WhatsApp)
        {
            if (string.IsNullOrEmpty(backupFolder))
            {
                return false;
            }
            this._ApplicationContext.WriteLog("AndroidBackupAndRestoreService.CheckWhatsAppActived call this._AndroidBackupAndRestoreManager.IsWhatsappActive!");
            return this._AndroidBackupAndRestoreManager.IsWhatsappActive(appType, backupFolder);
        }
        /// <summary>
        /// Returns -1 for an empty serial number, otherwise the manager's InstallOriginWhatsapp
        /// result. Unlike BackupWhatsApp, it publishes no message.
        /// </summary>
        public int InstallOriginVersionWhatsapp(string serialNum, AppType appType = AppType.WhatsApp)
        {
            if (string.IsNullOrEmpty(serialNum))
            {
                return -1;
            }
            this._ApplicationContext.WriteLog("AndroidBackupAndRestoreService.InstallOriginVersionWhatsapp call this._AndroidBackupAndRestoreManager.InstallOriginWhatsapp!");
            return this._AndroidBackupAndRestoreManager.InstallOriginWhatsapp(appType, serialNum);
        }

        /// <summary>
        /// Asks the manager to show the backup/restore confirmation on the device again. Empty
        /// serial numbers are logged and dropped.
        /// </summary>
        public void   ShowBackupAndRestoreConfirmOnDevice(string serialNum)
        {
            if (string.IsNullOrEmpty(serialNum))
            {
                _ApplicationContext.WriteLog("AndroidBackupAndRestoreService.ShowBackupAndRestoreConfirmOnDevice serialNum is null or empty!");
                return;
            }
            this._ApplicationContext.WriteLog("AndroidBackupAndRestoreService.ShowBackupAndRestoreConfirmOnDevice call this._AndroidBackupAndRestoreManager.RedisplayBackupRestoreConfirmUI!");
            this._AndroidBackupAndRestoreManager.RedisplayBackupRestoreConfirmUI(serialNum);
        }

        /// <summary>
        /// Hands the caller's choice after a failure, afterFail, to the manager for the device's
        /// current operation. Empty serial numbers are logged and dropped.
        /// </summary>
        public void   CheckCurrentOperationContinue(string serialNum, OperatorTypeAfterFail afterFail)
        {
            if (string.IsNullOrEmpty(serialNum))
            {
                _ApplicationContext.WriteLog("AndroidBackupAndRestoreService.CheckCurrentOperationContinue serialNum is null or empty!");
                return;
            }
            this._ApplicationContext.WriteLog("AndroidBackupAndRestoreService.CheckCurrentOperationContinue call this._AndroidBackupAndRestoreManager.WhetherContinueCurrentOperation!");

            this._AndroidBackupAndRestoreManager.WhetherContinueCurrentOperation(serialNum, afterFail);
        }

        /// <summary>
        /// Returns 0 for any type other than WhatsApp, otherwise the manager's WhatsApp media size.
        /// The serial number is not checked.
        /// </summary>
        public long GetAppSize(string serialNum, AppType type)
        {
            long size = 0;
            if (type == AppType.WhatsApp)
            {
                size = this._AndroidBackupAndRestoreManager.GetWhatsappMediaSize(serialNum);
            }
            return size;
        }

        /// <summary>
        /// Reads both time and size from one GetWhatsappLastBackupInfo call and keeps the time. Any
        /// other type gives 0.
        /// </summary>
        public long GetAppBackupTime(string serialNum, AppType type)
        {
            long time = 0;
            if (type == AppType.WhatsApp)
            {
                long size = 0;
                this._AndroidBackupAndRestoreManager.GetWhatsappLastBackupInfo(serialNum, out time, out size);
            }
            return time;
        }
        /// <summary>
        /// Makes the same call as GetAppBackupTime but keeps the size instead, so getting both
        /// values costs two manager calls.
        /// </summary>
        public long GetAppBackupSize(string serialNum, AppType type)
        {
            long size = 0;
            if (type == AppType.WhatsApp)
            {
                long time = 0;

                this._AndroidBackupAndRestoreManager.GetWhatsappLastBackupInfo(serialNum, out time, out size);
            }
            return size;
        }

        /// <summary>
        /// Returns null for any type other than WhatsApp, so callers must handle a null list;
        /// otherwise it returns the manager's WhatsApp file list.
        /// </summary>
        public List<string> GetAppFiles(string serialNum, AppType type)
        {
           List<string> list = null;
            if (type == AppType.WhatsApp)
            {
                list = this._AndroidBackupAndRestoreManager.GetWhatsappFiles(serialNum);
            }
            return list;
        }

      
    }
}
