/*
 * Restores a device from the backup at BackupPath as one IProcessor job that also passes progress
 * on to an outer IProgressor. Process checks its inputs and services in turn and gets the active
 * device's ID. It subscribes a RestoreMessageHandler only while DeviceRestore runs, then reports
 * failure and completion to the progressor it was given. Stop can be called during Process: it
 * sets a flag that OnProgressCancelled reads and, once the device ID is known, calls the device
 * manager's StopBackup with it.
 */
using System;

using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;
using CYSAREX.Service.MessageHandler.Restore;

namespace CYSAREX.Service.Processor.Restore
{
    public class iTunesRestoreProcessor : IProcessor, IProgressor
    {
        private readonly ApplicationContext objApplicationContext = null;
        
        private readonly IDeviceManager objDeviceManager = null;
        private readonly IDeviceService objDeviceService = null;
        private readonly IEventAggregator objEventAggregator = null;
        
        /// <summary>
        /// Services are fetched from the context once here, and any of them may be null; Process
        /// reports that as -2 or -3 instead of failing here. No device is touched until Process
        /// runs.
        /// </summary>
        public iTunesRestoreProcessor(ApplicationContext objApplicationContext, string backupPath, string password, DeviceRestoreTypeOptions options = DeviceRestoreTypeOptions.DEVICE_RESTORE_DEFAULT)
        {
            this.objApplicationContext = objApplicationContext;

            this.objDeviceManager = objApplicationContext.GetDeviceManager();
            this.objDeviceService = objApplicationContext.GetDeviceService();
            this.objEventAggregator = objApplicationContext.GetEventAggregator();

            this.BackupPath = backupPath;
            this.BackupFilePassword = password;
            this.RestoreTypeOptions = options;

            this.TypeOfProcessor = ProcessorType.iTunesRestorer;
            this.Progressor = null;
            this.Interrupted = false;
            this.Handle = null;
        }

        /// <summary>
        /// Called at the start of each Process, so a reused instance starts with no progressor, no
        /// handle and no pending interruption; a Stop called before Process is cleared by this.
        /// </summary>
        private void Initializer()
        {
            this.Progressor = null;
            this.Interrupted = false;
            this.Handle = null;
        }

        #region IProcessor

        public ProcessorType TypeOfProcessor { get; private set; }

        public ProcessorType Type()
        {
            return (this.TypeOfProcessor);
        }

        /// <summary>
        /// Returns 53,687,091,200 (50 × 2^30); the UL suffix keeps the product in 64-bit arithmetic
        /// so it cannot overflow int.
        /// </summary>
        public ulong Weight()
        {
            // 50 * 1024 * 1024 * 1024 = 50G
            return (50UL * 1024 * 1024 * 1024);
        }

        private IProgressor Progressor { get; set; }

        private bool Interrupted { get; set; }

        private string BackupPath { get; set; }
        private string BackupFilePassword { get; set; }
        private DeviceRestoreTypeOptions RestoreTypeOptions { get; set; }
        private string Handle { get; set; }

        /// <summary>
        /// Returns 0 on success, -1 to -5 from the checks below, or DeviceRestore's own nonzero
        /// code. Every path that does not throw sends OnStarted, then OnProgressFailured on a
        /// nonzero result, then OnCompleted.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            int iResult = 0;

            this.Initializer();

            this.Progressor = progressor;

            this.objApplicationContext.WriteLog("iTunesRestoreProcessor : iTunes Restore Started.");

            this.OnStarted();

            if ((string.IsNullOrEmpty(this.BackupPath)))
            {
                iResult = -1;
                goto EXIT;
            }

            if ((null == this.objDeviceManager))
            {
                iResult = -2;
                goto EXIT;
            }

            if ((null == this.objDeviceService))
            {
                iResult = -3;
                goto EXIT;
            }

            if ((null == this.objDeviceService.ActiveDevice))
            {
                iResult = -4;
                goto EXIT;
            }

            // The ID found here becomes the handle used by both DeviceRestore and Stop.
            string handle = this.objDeviceService.GetDeviceID(this.objDeviceService.ActiveDevice);
            if ((string.IsNullOrEmpty(handle)))
            {
                iResult = -5;
                goto EXIT;
            }

            // Stored before the restore starts so a Stop during the restore can address the
            // device; before this point Stop only sets the flag.
            this.Handle = handle;

            // The handler is given this instance as its IProgressor and stays subscribed only for
            // the span of the restore call.
            var objMessageHandler = new RestoreMessageHandler(this.objEventAggregator, this);
            objMessageHandler.Subscribe();
            try
            {
                iResult = this.objDeviceManager.DeviceRestore(handle, this.BackupPath, this.BackupFilePassword, this.RestoreTypeOptions);
            }
            finally
            {
                // Runs even if DeviceRestore throws, so the subscription is always removed.
                objMessageHandler.Unsubscribe();
            }

            // OnProgressSucceed is empty, so the outer progressor learns of success only from
            // OnCompleted arriving without a failure before it.
            if (0 == iResult)
            {
                this.OnProgressSucceed(this.TypeOfProcessor);
            }

            // Reached by every failed check and by normal flow. An exception from DeviceRestore
            // skips this block, so no failure, completion or end log is sent in that case.
            EXIT:

            if (0 != iResult)
            {
                this.OnProgressFailured(iResult, this.TypeOfProcessor);
            }

            this.OnCompleted();

            this.objApplicationContext.WriteLog("iTunesRestoreProcessor : iTunes Restore Ended.Result:{0}", iResult);

            return (iResult);
        }
        /// <summary>
        /// Sets Interrupted, which OnProgressCancelled then reports as true, and calls StopBackup
        /// with the handle if one has been stored.
        /// </summary>
        public void Stop()
        {
            this.Interrupted = true;

            if (null != this.objDeviceManager)
            {
                if (!string.IsNullOrEmpty(this.Handle))
                {
                    this.objDeviceManager.StopBackup(this.Handle);
                }
            }
        }

        #endregion // IProcessor

        #region IProgressor

        public void OnStarted()
        {
            if (null != this.Progressor)
            {
                this.Progressor.OnProgressStarted(null);
            }
        }

        public void OnCompleted()
        {
            if (null != this.Progressor)
            {
                this.Progressor.OnProgressCompleted(null);
            }
        }

        public void OnProgressStarted(object obj)
        {

        }

        public void OnProgressCompleted(object obj)
        {

        }

        /// <summary>
        /// Progress is forwarded unchanged, or dropped if no outer progressor is set.
        /// </summary>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (null != this.Progressor)
            {
                this.Progressor.OnProgressUpdated(dblProgress, args);
            }
        }

        public void OnProgressSucceed(object obj)
        {

        }

        /// <summary>
        /// The obj argument is ignored, and the processor type is sent in its place.
        /// </summary>
        public void OnProgressFailured(int iError, object obj)
        {
            if (null != this.Progressor)
            {
                this.Progressor.OnProgressFailured(iError, this.TypeOfProcessor);
            }
        }

        /// <summary>
        /// The local flag takes priority: after Stop, the outer progressor is not asked. Otherwise
        /// its answer is returned, or false if there is none.
        /// </summary>
        public bool OnProgressCancelled()
        {
            bool bCancelled = this.Interrupted;
            if (!bCancelled)
            {
                if (null != this.Progressor)
                {
                    bCancelled = this.Progressor.OnProgressCancelled();
                }
            }

            return (bCancelled);
        }

        #endregion // IProgressor
    }
}
