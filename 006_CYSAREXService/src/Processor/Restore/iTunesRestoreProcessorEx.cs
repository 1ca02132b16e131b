/*
 * Restores a device from the backup at BackupPath, like the non-Ex restore processor, but targets
 * the device context given to the constructor instead of the service's active device. Process
 * checks the path, the services and that context, and turns the context into a device ID. It
 * subscribes a RestoreMessageHandler only for the DeviceRestore call, then sends failure and
 * completion to the outer progressor. Stop may run during Process: it sets a flag read by
 * OnProgressCancelled and, once the ID is stored, calls StopBackup with it.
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
    public class iTunesRestoreProcessorEx : IProcessor, IProgressor
    {
        private readonly ApplicationContext objApplicationContext = null;
        
        private readonly IDeviceManager objDeviceManager = null;
        private readonly IDeviceService objDeviceService = null;
        private readonly IEventAggregator objEventAggregator = null;
        
        /// <summary>
        /// deviceContext defaults to null, and a processor built without one always ends Process
        /// with -4. The services looked up here may be null too, and are only checked in Process.
        /// </summary>
        public iTunesRestoreProcessorEx(ApplicationContext objApplicationContext, string backupPath, string password, DeviceRestoreTypeOptions options = DeviceRestoreTypeOptions.DEVICE_RESTORE_DEFAULT, IDeviceContext deviceContext = null)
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

            this.DeviceContext = deviceContext;
        }

        /// <summary>
        /// Runs at the start of every Process. It clears the progressor, handle and interruption
        /// flag but keeps DeviceContext, so the same instance restores to the same device each time
        /// it is run.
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
        /// Returns 53,687,091,200 (50 × 2^30); the UL suffix makes the product 64-bit so it does
        /// not overflow int.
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
        /// Set only by the constructor. It is the sole source of the target device, and the
        /// service's active device is never consulted.
        /// </summary>
        private IDeviceContext DeviceContext { get; set; }

        /// <summary>
        /// Returns 0 on success, -1 to -5 for failed preconditions, or DeviceRestore's nonzero
        /// result. Unless an exception escapes, the progressor always gets OnStarted first and
        /// OnCompleted last.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            int iResult = 0;

            this.Initializer();

            this.Progressor = progressor;

            this.objApplicationContext.WriteLog("iTunesRestoreProcessorEx : iTunes Restore Started.");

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

            // A copy of the property is checked and used, so the device checked for null is the
            // same one whose ID is read next.
            IDeviceContext deviceContext = this.DeviceContext;
            if ((null == deviceContext))
            {
                iResult = -4;
                goto EXIT;
            }

            // The resulting ID is the handle passed to DeviceRestore and later used by Stop. An
            // empty ID gives -5.
            string handle = this.objDeviceService.GetDeviceID(deviceContext);
            if ((string.IsNullOrEmpty(handle)))
            {
                iResult = -5;
                goto EXIT;
            }

            // Saved before the restore begins so a Stop issued meanwhile can reach the device;
            // until then Stop only sets Interrupted.
            this.Handle = handle;

            // The handler receives this instance as its IProgressor and is unsubscribed as soon as
            // the restore call returns or throws.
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

            // The success callback here is empty, so success reaches the outer progressor only as
            // OnCompleted with no failure before it.
            if (0 == iResult)
            {
                this.OnProgressSucceed(this.TypeOfProcessor);
            }

            // Both the early exits and the normal path land here. An exception from DeviceRestore
            // bypasses it, so neither failure, completion nor the end log is emitted then.
            EXIT:

            if (0 != iResult)
            {
                this.OnProgressFailured(iResult, this.TypeOfProcessor);
            }

            this.OnCompleted();

            this.objApplicationContext.WriteLog("iTunesRestoreProcessorEx : iTunes Restore Ended.Result:{0}", iResult);

            return (iResult);
        }
        /// <summary>
        /// Sets Interrupted and, if a handle has been stored, calls the device manager's StopBackup
        /// with it.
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
        /// Forwards progress unchanged; with no outer progressor the update is dropped.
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
        /// The obj argument is not used; the processor type is always passed on instead.
        /// </summary>
        public void OnProgressFailured(int iError, object obj)
        {
            if (null != this.Progressor)
            {
                this.Progressor.OnProgressFailured(iError, this.TypeOfProcessor);
            }
        }

        /// <summary>
        /// Returns true at once after Stop without asking the outer progressor. Otherwise it
        /// returns that progressor's answer, or false when none is set.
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
