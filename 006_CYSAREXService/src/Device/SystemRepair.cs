/*
 * Runs the repair flow for one connected device: fetch firmware info, download the firmware
 * package, verify its hash, extract it, then run a normal or advanced repair. Each step is a
 * public method that checks the bound device, calls IDeviceManager and returns 0 or a negative
 * local error code. Progress then arrives as event-aggregator messages, which the Handle methods
 * log and pass to optional callbacks registered through the Set*Callback methods. Connect messages
 * for normal, DFU and recovery modes rebind DeviceID and RepairDevice through UpdateContext, which
 * copies firmware info forward so later steps still find it. The download, hash and repair calls
 * each need firmware info first, and the hash, extract and repair calls read the package that the
 * download writes, so callers follow that order.
 */
#region Using

using System;
using System.IO;
using System.Threading;
using System.Windows;

using CYSAREX.Foundation;
using CYSAREX.Foundation.Message;
using CYSAREX.Foundation.Message.Device;
using CYSAREX.Foundation.Data.Device;

#endregion

namespace CYSAREX.Service.Device
{
    /// <summary>
    /// The constructor subscribes the instance to the event aggregator and Dispose unsubscribes it,
    /// so the Handle methods below can run at any time in between, alongside the public step
    /// methods.
    /// </summary>
    public class SystemRepair : ISystemRepair,
                                IHandle<DeviceCheckFirmwareStartedMessage>,         // Firmware Info Check Started
                                IHandle<DeviceCheckFirmwareInfoMessage>,            // Firmware Info Checked
                                IHandle<DeviceCheckFirmwareCompletedMessage>,       // Firmware Info Check Completed
                                IHandle<DeviceDownloadFirmwareStartedMessage>,      // Download Firmware Started
                                IHandle<DeviceDownloadFirmwareProgressMessage>,     // Download Firmware Progress
                                IHandle<DeviceDownloadFirmwareCompletedMessage>,    // Download Firmware Ended
                                IHandle<DeviceRepairStartedMessage>,                // Repair Started
                                IHandle<DeviceRepairProgressMessage>,               // Repair Progress
                                IHandle<DeviceRepairCompletedMessage>,              // Repair Ended
                                IHandle<DeviceRepairCheckStartedMessage>,           // Repair Firmware Hash Check Started
                                IHandle<DeviceRepairCheckProgressMessage>,          // Repair Firmware Hash Check Progress
                                IHandle<DeviceRepairCheckCompletedMessage>,         // Repair Firmware Hash Check Ended
                                IHandle<DeviceRepairExtractStartedMessage>,         // Repair Firmware Extract Started
                                IHandle<DeviceRepairExtractProgressMessage>,        // Repair Firmware Extract Progress
                                IHandle<DeviceRepairExtractCompletedMessage>,       // Repair Firmware Extract Ended
                                IHandle<DeviceNormalConnectSuccessMessage>,         // Repair Device Normal Connect
                                IHandle<DeviceNormalDisconnectSuccessMessage>,      // Repair Device Normal Disconnect
                                IHandle<DeviceDfuConnectSuccessMessage>,            // Repair Device DFU Connected
                                IHandle<DeviceDfuDisconnectSuccessMessage>,         // Repair Device DFU Disconnected
                                IHandle<DeviceRecoveryConnectSuccessMessage>,       // Repair Device Recovery Connected
                                IHandle<DeviceRecoveryDisconnectSuccessMessage>,    // Repair Device Recovery Disconnected
                                IDisposable
    {
        #region Members
        
        // Kept after construction because it is used for all logging and because Dispose fetches
        // the event aggregator again from it in order to unsubscribe.
        ApplicationContext _AppContext;
        IDeviceService _DeviceService;
        IDeviceManager _DeviceManager;
        
        // Each callback may be null, and every forwarding site checks for null first, so a step
        // whose callback was never set runs without notifying anyone; Dispose sets all four back
        // to null.
        IConnentionChangedProcessor     _ConnentionCallback;
        IFirmwareChecker                _CheckFirmwareCallback;
        IFirmwareDownloader             _DownloadCallback;
        IRepairSystemProcessor          _RepairCallback;

        // Only the download-started message sets this and only the download-completed message
        // clears it, so it reflects what the device manager has reported, not whether
        // StartDownload was called.
        bool _IsDownloading;
        // Created signaled so the first WaitOne in UpdateContext passes at once; the WaitOne/Set
        // pair lets only one caller at a time replace RepairDevice.
        AutoResetEvent _DeviceUpdateEvent = new AutoResetEvent(true);

        #endregion

        #region Constructor

        // Binds to whatever device is active at construction; with no active device, DeviceID
        // stays null and each step method returns -1 until a connect message binds a device
        // through OnConnected.
        public SystemRepair(ApplicationContext objAppContext)
        {
            _AppContext = objAppContext;
            _DeviceService = objAppContext.GetDeviceService();
            _DeviceManager = objAppContext.GetDeviceManager();

            var objEventAggregator = _AppContext.GetEventAggregator();
            if (objEventAggregator != null)
            {
                // Subscribing happens before the active device is read, so a connect message
                // handled during construction can be overwritten by the assignments below.
                objEventAggregator.Subscribe(this);
            }

            if (_DeviceService != null 
                && _DeviceService.ActiveDevice != null)
            {
                RepairDevice = _DeviceService.ActiveDevice;
                DeviceID = _DeviceService.GetDeviceID(RepairDevice);
            }
            else
            {
                RepairDevice = null;
                DeviceID = null;
            }
            // FirmwareFolder and FirmwarePackage start null and must be set by the caller before
            // StartDownload, since the folder is created and the package path is passed on from
            // them.
            FirmwareFolder = null;
            FirmwarePackage = null;
            IsAdvanced = false;
            IsWaitingForConnect = false;
            Owner = null;
        }

        #endregion
        
        #region Properties

        public System.Windows.Window Owner { get; set; }

        public IDeviceContext RepairDevice { get; private set; }

        // Null until RepairDevice carries FirmwareInfo, which a firmware-info message writes onto
        // the device context and UpdateContext brings into RepairDevice.
        public string FirmwareVersion 
        { 
            get
            {
                string version = null;
                if (RepairDevice != null
                    && RepairDevice.FirmwareInfo != null)
                {
                    version = RepairDevice.FirmwareInfo.ProductVersion;
                }

                return version;
            }
        }

        public string FirmwareURL
        { 
            get
            {
                string url = null;
                if (RepairDevice != null
                    && RepairDevice.FirmwareInfo != null)
                {
                    url = RepairDevice.FirmwareInfo.FirmwareURL;
                }

                return url;
            }
        }

        // Key passed to every IDeviceManager call; set by the constructor or by OnConnected, and
        // never cleared on disconnect.
        public string DeviceID { get; private set; }

        // StartDownload creates this folder; its drive root is also the base of the extraction
        // folder used by ExtractFirmware and StartRepair.
        public string FirmwareFolder { get; set; }

        // Used as the download target, as the file hashed by CheckFirmwareHash and as the
        // extraction input; its file name without extension also names the extraction folder.
        public string FirmwarePackage { get; set; }

        // Read only by StartRepair, to choose RepairAdvanced over RepairNormal.
        public bool IsAdvanced { get; set; }

        public bool IsWaitingForConnect { get; set; }

        public bool IsDownload { get; set; }

        #endregion

        #region Public Method

        // Returns -1 with no bound device, otherwise the device manager's code; the firmware data
        // itself comes later through the started, info and completed messages. Unlike the other
        // steps it does not refresh RepairDevice.
        public int CheckFirmwareInfo()
        {
            int ret = 0;

            _AppContext.WriteLog("System Repair Service : Call Check Firmware.");

            if (string.IsNullOrEmpty(DeviceID))
            {
                ret = -1;
                _AppContext.WriteLog("System Repair Service : Call Check Firmware Failed. Invalid Device ID.");
                return ret;
            }

            // Call device manager CheckFirmwareInfo
            ret = _DeviceManager.CheckFirmwareInfo(DeviceID);

            if (ret != 0)
            {
                _AppContext.WriteLog("System Repair Service : Call Check Firmware Failed. Error Code = {0}", ret.ToString());
            }

            return ret;
        }

        void OnFirmwareVersionCheckStarted()
        {
            _AppContext.WriteLog("System Repair Service : Firmware Version Check Started.");

            if (_CheckFirmwareCallback != null)
            {
                _CheckFirmwareCallback.OnStart();
            }
        }

        // Only relays to the callback; the Handle method that calls this stores the same data into
        // the device context once this returns.
        void OnFirmwareVersionInfoCheck(string strBuildVersion, string strProductVersion, string strFirmwareURL, string strFirmwareSHA1)
        {
            _AppContext.WriteLog("System Repair Service : Firmware Version Checked.");

            if (_CheckFirmwareCallback != null)
            {
                _CheckFirmwareCallback.OnFirmwareInfo(strBuildVersion, strProductVersion, strFirmwareURL, strFirmwareSHA1);
            }
        }

        void OnFirmwareVersionCheckCompleted(int iError)
        {
            _AppContext.WriteLog("System Repair Service : Firmware Version Check Ended. Error Code : {0}", iError.ToString());

            if (_CheckFirmwareCallback != null)
            {
                _CheckFirmwareCallback.OnCompleted(iError);
            }
        }

        // Checks run in order: download already reported (-1), no DeviceID (-2), no context from
        // the device service (-3), no firmware info (-4), then any exception (-5); otherwise the
        // device manager's code is returned.
        public int StartDownload()
        {
            int ret = 0;

            if (_IsDownloading)
            {
                ret = -1;
                _AppContext.WriteLog("System Repair Service : Call Download Failed. Download Already Started");
                return ret;
            }

            if (string.IsNullOrEmpty(DeviceID))
            {
                ret = -2;
                _AppContext.WriteLog("System Repair Service : Call Download Failed. Invalid Device ID");
                return ret;
            }

            IDeviceContext devCtx = _DeviceService.GetDevice(DeviceID);
            if (devCtx == null)
            {
                ret = -3;
                _AppContext.WriteLog("System Repair Service : Call Download Failed. Invalid Device Context");
                return ret;
            }
            // Runs before the firmware-info check on purpose: if a device reconnects in DFU mode
            // and GetDevice returns a new context without FirmwareInfo, UpdateContext copies the
            // previous info across and the check below passes.
            UpdateContext(devCtx);

            if (devCtx.FirmwareInfo == null)
            {
                ret = -4;
                _AppContext.WriteLog("System Repair Service : Call Download Failed. Invalid Firmware Info");
                return ret;
            }

            try
            {
                // With FirmwareFolder still null, Directory.Exists returns false and
                // CreateDirectory throws ArgumentNullException, which the catch turns into -5.
                if (!Directory.Exists(FirmwareFolder))
                {                    
                    Directory.CreateDirectory(FirmwareFolder);
                }

                _AppContext.WriteLog("System Repair Service : Call Firmware Download.");
                // A zero result only means the request was accepted; the started, progress and
                // completed messages report what actually happens.
                ret = _DeviceManager.DownloadFirmware(DeviceID, devCtx.FirmwareInfo.FirmwareURL, FirmwarePackage);
                
                if (ret != 0)
                {
                    _AppContext.WriteLog("System Repair Service : Call Download Failed. Error Code = {0}", ret.ToString());
                }
            }
            catch (Exception ex)
            {
                ret = -5;
                _AppContext.WriteLog("System Repair Service : Call Download Failed. Exception = {0}", ex.Message);
            }

            return ret;
        }

        // Does nothing until a download-started message has set _IsDownloading, so a stop
        // requested before that message arrives is dropped.
        public void StopDownload()
        {
            if (!_IsDownloading)
            {
                return;
            }

            _AppContext.WriteLog("System Repair Service : Call Stop Download.");
            _DeviceManager.CancelDownloadFirmware();        
        }

        void OnDownloadStarted()
        {
            _AppContext.WriteLog("System Repair Service : Firmware Download Started.");
            _IsDownloading = true;
            if (_DownloadCallback != null)
            {
                _DownloadCallback.OnStart();
            }
        }

        void OnDownloading(long lDownloaded, long lTotal)
        {
            if (_DownloadCallback != null)
            {
                _DownloadCallback.OnDownloading(lDownloaded, lTotal);
            }
        }

        // Clears the flag whatever the error code, so a failed or cancelled download still lets
        // StartDownload run again.
        void OnDownloadCompleted(int iError)
        {
            _AppContext.WriteLog("System Repair Service : Firmware Download Ended. Error Code : {0:D}", iError);
            _IsDownloading = false;

            if (_DownloadCallback != null)
            {
                _DownloadCallback.OnCompleted(iError);
            }
        }

        // Returns -1 with no DeviceID, -2 without a device context, -3 without firmware info, or
        // the device manager's code from comparing FirmwarePackage with the SHA1 in the firmware
        // info. A non-zero manager code is logged twice, once specifically and once in the shared
        // message below.
        public int CheckFirmwareHash()
        {
            int ret = 0;
            if (string.IsNullOrEmpty(DeviceID))
            {
                ret = -1;
                _AppContext.WriteLog("System Repair Service : Call Check Firmware Hash. Invalid Device ID}");
            }
            else
            {
                IDeviceContext devCtx = _DeviceService.GetDevice(DeviceID);
                if (devCtx == null)
                {
                    ret = -2;
                    _AppContext.WriteLog("System Repair Service : Call Check Firmware Hash. Invalid Device Context");
                }
                else
                {
                    UpdateContext(devCtx);

                    if (devCtx.FirmwareInfo == null)
                    {
                        ret = -3;
                        _AppContext.WriteLog("System Repair Service : Call Check Firmware Hash. Invalid Firmware Info");
                    }
                    else
                    {
                        ret = _DeviceManager.CheckFirmwareHash(DeviceID, FirmwarePackage, devCtx.FirmwareInfo.FirmwareSHA1);
                        if (ret != 0)
                        {
                            _AppContext.WriteLog("System Repair Service : Call Check Firmware Hash. Check Failed");                
                        }
                    }
                }
            }

            if (ret != 0)
            {
                _AppContext.WriteLog(string.Format("System Repair Service : Check Firmware Hash Failed. Error Code = {0}", ret.ToString()));
            }

            return ret;
        }

        // Unlike the other steps, this one reads RepairDevice directly instead of fetching a
        // context from the device service, so it relies on an earlier step or connect message
        // having refreshed RepairDevice; the codes are -1, -2, -3 or the manager's code.
        public int ExtractFirmware()
        {
            int ret = 0;

            if (string.IsNullOrEmpty(DeviceID))
            {
                ret = -1;
                _AppContext.WriteLog("System Repair Service : Call Extract Firmware. Invalid Device ID}");
            }
            else if (RepairDevice == null)
            {
                ret = -2;
                _AppContext.WriteLog("System Repair Service : Call Extract Firmware. Invalid Device Context");
            }
            else if (RepairDevice.FirmwareInfo == null)
            {
                ret = -3;
                _AppContext.WriteLog("System Repair Service : Call Extract Firmware. Invalid Firmware Info");
            }
            else
            {
                // For FirmwareFolder "D:\fw" and FirmwarePackage "D:\fw\pkg.ipsw", the result is
                // the D:\ root, then the fixed subfolder, then "pkg". StartRepair builds the same
                // path, so both must see the same two property values.
                string strOutputFolder = Path.Combine(Path.GetPathRoot(FirmwareFolder), "iCarefone", Path.GetFileNameWithoutExtension(FirmwarePackage));
                // A failure to create the folder is ignored and extraction is tried anyway; any
                // resulting problem shows up only as the device manager's return code.
                try
                {
                    if (!Directory.Exists(strOutputFolder))
                    {
                        Directory.CreateDirectory(strOutputFolder);
                    }
                }
                catch
                { 
                    // Do Nothing, take a chance
                }

                ret = _DeviceManager.ExtractFirmware(DeviceID, FirmwarePackage, strOutputFolder);
                if (ret != 0)
                {
                    _AppContext.WriteLog("System Repair Service : Call Extract Firmware. Extract Failed");                
                }
            }

            if (ret != 0)
            {
                _AppContext.WriteLog(string.Format("System Repair Service : Extract Firmware Failed. Error Code = {0}", ret.ToString()));
            }

            return ret;
        }

        // Returns -1 with no DeviceID, -2 without a device context, -3 without firmware info, or
        // the code from RepairAdvanced or RepairNormal, both pointed at the folder ExtractFirmware
        // filled.
        public int StartRepair()
        {
            int ret = 0;
            
            if (string.IsNullOrEmpty(DeviceID))
            {
                ret = -1;
                _AppContext.WriteLog("System Repair Service : Call Repair Failed. Invalid Device ID}");
            }
            else
            {
                IDeviceContext devCtx = _DeviceService.GetDevice(DeviceID);
                if (devCtx == null)
                {
                    ret = -2;
                    _AppContext.WriteLog("System Repair Service : Call Repair Failed. Invalid Device Context");
                }
                else
                {
                    UpdateContext(devCtx);

                    if (devCtx.FirmwareInfo == null)
                    {
                        ret = -3;
                        _AppContext.WriteLog("System Repair Service : Call Repair Failed. Invalid Firmware Info");
                    }
                    else
                    {
                        // Must stay identical to the path in ExtractFirmware, or the repair reads
                        // a folder the extraction never wrote.
                        string strOutputFolder = Path.Combine(Path.GetPathRoot(FirmwareFolder), "iCarefone", Path.GetFileNameWithoutExtension(FirmwarePackage));

                        if (IsAdvanced)
                        {
                            _AppContext.WriteLog("System Repair Service : Call Advance Repair.");
                            ret = _DeviceManager.RepairAdvanced(DeviceID, strOutputFolder);
                        }
                        else
                        {
                            _AppContext.WriteLog("System Repair Service : Call Normal Repair.");
                            ret = _DeviceManager.RepairNormal(DeviceID, strOutputFolder);
                        }
                    }
                }
            }
            
            if (ret != 0)
            {
                _AppContext.WriteLog(string.Format("System Repair Service : Check Repair Failed. Error Code = {0}", ret.ToString()));
            }

            return ret;
        }

        // Unlike StopDownload, this has no state guard and always reaches the device manager.
        public void StopRepair()
        {
            _AppContext.WriteLog("System Repair Service : Call Stop Repair.");
            _DeviceManager.StopRepair();
        }

        // Each setter replaces the previous callback and accepts null, which turns that group of
        // notifications off.
        public void SetConnectionChangedCallback(IConnentionChangedProcessor objCallback)
        {
            _ConnentionCallback = objCallback;
        }

        public void SetCheckFirmwareCallback(IFirmwareChecker objCallback)
        {
            _CheckFirmwareCallback = objCallback;
        }

        public void SetDownloadFirmwareCallback(IFirmwareDownloader objCallback)
        {
            _DownloadCallback = objCallback;
        }

        public void SetRepairCallback(IRepairSystemProcessor objCallback)
        {
            _RepairCallback = objCallback;
        }
  
        #region IDisposable Members

        // Clears callbacks and state, unsubscribes, then closes the event. After this, any
        // UpdateContext call would fail in WaitOne on the closed handle, so no step method may be
        // called once disposed.
        public void Dispose()
        {
            _ConnentionCallback = null;
            _CheckFirmwareCallback = null;
            _DownloadCallback = null;
            _RepairCallback = null;

            DeviceID = null;
            RepairDevice = null;
            FirmwareFolder = null;
            FirmwarePackage = null;
            IsAdvanced = false;

            var objEventAggregator = _AppContext.GetEventAggregator();
            if (objEventAggregator != null)
            {
                objEventAggregator.Unsubscribe(this);
            }

            _DeviceUpdateEvent.Close();
        }
        #endregion

        #endregion

        #region IHandle<Message> Members
        public void Handle(DeviceCheckFirmwareStartedMessage msg)
        {
            OnFirmwareVersionCheckStarted();
        }

        // The callback sees the data before it is stored. It is then written as a fresh
        // DeviceFirmwareInfo onto the context for the current DeviceID, replacing any earlier
        // info, and is skipped entirely when no device is bound.
        public void Handle(DeviceCheckFirmwareInfoMessage msg)
        {
            OnFirmwareVersionInfoCheck(msg.BuildVersion, msg.ProductVersion, msg.FirmwareURL, msg.FirmwareSHA1);

            //Update the firmware information
            if (string.IsNullOrEmpty(DeviceID))
            {
                return;
            }
            var devCtx = _DeviceService.GetDevice(DeviceID);
            if (devCtx !=  null)
            {
                devCtx.FirmwareInfo = new DeviceFirmwareInfo();
                devCtx.FirmwareInfo.BuildVersion = msg.BuildVersion;
                devCtx.FirmwareInfo.FirmwareSHA1 = msg.FirmwareSHA1;
                devCtx.FirmwareInfo.FirmwareURL = msg.FirmwareURL;
                devCtx.FirmwareInfo.ProductVersion = msg.ProductVersion;
            }
        }

        public void Handle(DeviceCheckFirmwareCompletedMessage msg)
        {
            OnFirmwareVersionCheckCompleted(msg.Result);
        }

        public void Handle(DeviceDownloadFirmwareStartedMessage msg)
        {
            OnDownloadStarted();
        }

        public void Handle(DeviceDownloadFirmwareProgressMessage msg)
        {
            OnDownloading(msg.DownloadSize, msg.FileSize);
        }

        public void Handle(DeviceDownloadFirmwareCompletedMessage msg)
        {
            OnDownloadCompleted(msg.Result);
        }
              
        // The hash-check, extract and repair phases all report to the same _RepairCallback; start
        // and end are logged here while progress messages are only forwarded.
        public void Handle(DeviceRepairCheckStartedMessage msg)
        {
            _AppContext.WriteLog("System Repair Service : Firmware Check Started.");

            if (_RepairCallback != null)
            {
                _RepairCallback.OnCheckStarted();
            }
        }

        public void Handle(DeviceRepairCheckProgressMessage msg)
        {
            if (_RepairCallback != null)
            {
                _RepairCallback.OnCheckProgress(msg.CurrentProgress, msg.TotalProgress);
            }
        }

        // The check and extract phases report a success flag, while the repair phase reports an
        // integer result code.
        public void Handle(DeviceRepairCheckCompletedMessage msg)
        {
            _AppContext.WriteLog("System Repair Service : Firmware Check Ended. Succeed = {0}", (msg.Success)? "True" : "False");

            if (_RepairCallback != null)
            {
                _RepairCallback.OnCheckCompleted(msg.Success);
            }
        }

        public void Handle(DeviceRepairExtractStartedMessage msg)
        {
            _AppContext.WriteLog("System Repair Service : Firmware Extract Started.");

            if (_RepairCallback != null)
            {
                _RepairCallback.OnExtractStarted();
            }
        }

        public void Handle(DeviceRepairExtractProgressMessage msg)
        {
            if (_RepairCallback != null)
            {
                _RepairCallback.OnExtractProgress(msg.CurrentProgress, msg.TotalProgress);
            }
        }

        public void Handle(DeviceRepairExtractCompletedMessage msg)
        {
            _AppContext.WriteLog("System Repair Service : Firmware Extract Ended. Succeed = {0}", (msg.Success) ? "True" : "False");

            if (_RepairCallback != null)
            {
                _RepairCallback.OnExtractCompleted(msg.Success);
            }
        }
        
        public void Handle(DeviceRepairStartedMessage msg)
        {
            _AppContext.WriteLog("System Repair Service : Repair Started.");

            if (_RepairCallback != null)
            {
                _RepairCallback.OnRepairStarted();
            }
        }

        // Progress is forwarded without logging, including the operation and message text the
        // device manager supplies.
        public void Handle(DeviceRepairProgressMessage msg)
        {
            if (_RepairCallback != null)
            {
                _RepairCallback.OnRepairProgress(msg.Operation, msg.CurrentProgress, msg.TotalProgress, msg.Message);
            }
        }

        public void Handle(DeviceRepairCompletedMessage msg)
        {
            _AppContext.WriteLog("System Repair Service : Repair Ended. Error Code = {0:D}", msg.Result);

            if (_RepairCallback != null)
            {
                _RepairCallback.OnRepairCompleted(msg.Result);
            }
        }

        #endregion

        #region IHandle<DeviceStateChangedBaseMessage> Members

        // Accepts a device only when it matches DeviceID or no device is bound yet. For example,
        // with DeviceID null, a DFU connect for "A" binds "A", and a later connect for "B" is
        // ignored. Binding and the callback happen only when the device service returns a context.
        void OnConnected(string deviceId)
        {
            if (DeviceID == deviceId
                || string.IsNullOrEmpty(DeviceID))
            {
                var context = (_DeviceService == null) ? null : _DeviceService.GetDevice(deviceId);
                if (context != null)
                {
                    DeviceID = deviceId;
                    UpdateContext(context);
                    if (_ConnentionCallback != null)
                    {
                        _ConnentionCallback.OnConnected();
                    }
                }
            }
        }

        // Leaves DeviceID and RepairDevice as they are, so when the same device reconnects in
        // another mode, OnConnected rebinds it through the matching-ID branch.
        void OnDisconnected(string deviceId)
        {
            if (DeviceID != deviceId)
            {
                return;
            }
            if (_ConnentionCallback == null)
            {
                return;
            }
            _ConnentionCallback.OnDisconnected();
        }

        #region IHandle<Message> Members

        // Normal, DFU and recovery connects share one path, so the mode a device came back in is
        // not recorded here.
        public void Handle(DeviceNormalConnectSuccessMessage msg)
        {
            OnConnected(msg.DeviceID);
        }

        public void Handle(DeviceNormalDisconnectSuccessMessage msg)
        {
            OnDisconnected(msg.DeviceID);
        }

        public void Handle(DeviceDfuConnectSuccessMessage msg)
        {
            OnConnected(msg.DeviceID);
        }

        public void Handle(DeviceDfuDisconnectSuccessMessage msg)
        {
            OnDisconnected(msg.DeviceID);
        }

        public void Handle(DeviceRecoveryConnectSuccessMessage msg)
        {
            OnConnected(msg.DeviceID);
        }

        public void Handle(DeviceRecoveryDisconnectSuccessMessage msg)
        {
            OnDisconnected(msg.DeviceID);
        }

        #endregion

        #endregion

        // In three cases: when either RepairDevice or the new context is null, it is simply
        // replaced. When a different context object arrives without FirmwareInfo, it first
        // inherits RepairDevice's info. When it is the same object, nothing changes.
        private void UpdateContext(IDeviceContext objContext)
        {
            _DeviceUpdateEvent.WaitOne();

            if (RepairDevice == null || objContext == null)
            {
                RepairDevice = objContext;
            }
            else if (objContext != RepairDevice)
            {
                // This carry-over keeps the firmware info fetched before a mode switch, so the
                // later download, hash and repair checks on firmware info still pass against the
                // new context.
                if (objContext.FirmwareInfo == null)
                {
                    objContext.FirmwareInfo = RepairDevice.FirmwareInfo;
                }
                RepairDevice = objContext;
            }
            _DeviceUpdateEvent.Set();
        }
    }

    /// <summary>
    /// Event arguments that carry one device context for a refresh notification.
    /// </summary>
    public class RefreshDataEventArgs : EventArgs 
    {
        public IDeviceContext DeviceContext { get; set; }
    }
}
