/*
 * Keeps the connected iOS devices in a dictionary keyed by device ID and turns connect and
 * disconnect messages from the event aggregator into device contexts, modes and published
 * messages. Each Handle method calls OnCreated to find or build a context, sets its mode and
 * trust, and then calls OnConnected. When no device is active, OnConnected makes the new one
 * active through OnChanged, and OnDisconnected drops the entry and promotes another.
 * EnterRecoveryMode and ExitRecoveryMode block the calling thread and poll the context mode, which
 * the Handle methods change on other threads, until it changes or a timeout passes. A background
 * task polls queued devices until each reports unlocked, sharing _UnlockDevicesList with callers
 * under _UnlockDevicesLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;


using CYSAREX.Common.iOSUtil;
using CYSAREX.Downloader;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Device;
using CYSAREX.Foundation.Utility;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Service.Device.Message;

namespace CYSAREX.Service.Device
{
    public class DeviceService : IDeviceService, IDisposable
    {
        /// <summary>
        /// Static, so every GetDiskInfo call in the process is serialized, even for different
        /// devices or different DeviceService instances.
        /// </summary>
        static readonly object _DiskInfoLock = new object();
        /// <summary>
        /// Static lock held while OnChanged starts the RefreshDataEvent handlers.
        /// </summary>
        static readonly object _RefreshDataEventLock = new object();
        private ApplicationContext _AppContext;
        private IEventAggregator _EventAggregator;
        /// <summary>
        /// May be null; most methods check it and return a default value instead of calling it.
        /// </summary>
        IDeviceManager _DeviceManager;
        /// <summary>
        /// hashmap,where key is deviceID while value is devicecontext
        /// </summary>
        Dictionary<string, IDeviceContext> _dicDevices = new Dictionary<string, IDeviceContext>();
        /// <summary>
        /// Devices still waiting to be seen unlocked. It is read and changed by the polling task
        /// and by callers under _UnlockDevicesLock.
        /// </summary>
        List<IDeviceContext> _UnlockDevicesList = new List<IDeviceContext>();
        /// <summary>
        /// Guards _UnlockDevicesList and the assignment of _UnlockTask, both in IsDeviceUnlocked
        /// and in HasUnlockDevices.
        /// </summary>
        readonly object _UnlockDevicesLock = new object();
        //检测ios设备是否已经解锁的task
        Task _UnlockTask = null;
        /// <summary>
        /// Cancelled only by Dispose. The polling loop checks it once per pass, so a running task
        /// stops after finishing its current pass over the list.
        /// </summary>
        CancellationTokenSource _UnlockTaskCancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Raised from OnChanged only when the newly active device is in Normal mode, unlocked and
        /// trusted.
        /// </summary>
        public event RefreshDataEventHandler RefreshDataEvent = null;
        /// <summary>
        /// Raised on the thread that called ExitRecoveryMode, before the unlock check is queued.
        /// </summary>
        public event ExitRecoveryModeCompleteEventHandler ExitRecoveryModeCompleteEvent = null;

        //
        // Summary:
        //     Gets all the devices
        public List<IDeviceContext> Devices
        {
            get
            {
                // Returns a new list, so later additions to or removals from the dictionary do not
                // change a list a caller already holds.
                return _dicDevices.Values.ToList();
            }
        }
        /// <summary>
        /// Set by OnChanged and cleared by OnDisconnected. OnConnected announces a new device only
        /// while this is null.
        /// </summary>
        public IDeviceContext ActiveDevice { get; set; }

        public DeviceService( ApplicationContext objAppContext)
        {
            _AppContext = objAppContext;
            _EventAggregator = objAppContext.GetEventAggregator();
           
            _DeviceManager = _AppContext.GetDeviceManager();
            // Subscribing routes the aggregator's device messages to the Handle methods below;
            // Dispose undoes it.
            _EventAggregator.Subscribe(this);
        }
        /// <summary>
        /// Prefers the context's own DeviceID. When that is empty, it searches the dictionary for
        /// the same context and returns its key. Returns null when neither finds an ID.
        /// </summary>
        public string GetDeviceID(IDeviceContext objContext)
        {
            string strID = null;
            if (objContext != null && objContext.DeviceID != null && !string.IsNullOrEmpty(objContext.DeviceID))
            {
                strID = objContext.DeviceID;
            }
            else if (_dicDevices.Count > 0)
            {
            if (_dicDevices.ContainsValue(objContext))
            {
                // Linear search over all stored entries, comparing contexts by reference.
                strID = _dicDevices.FirstOrDefault(p => p.Value == objContext).Key;
            }
            }
            return strID;
        }
        /// <summary>
        /// the device by the device'id
        /// </summary>
        /// <param name="deviceId">the device'id</param>
        /// <returns>the deviceContext</returns>
        public IDeviceContext GetDevice(string deviceId)
        {
            IDeviceContext objReturn = null;
            // A null or empty ID returns null without touching the dictionary.
            if (!string.IsNullOrEmpty(deviceId) && _dicDevices.ContainsKey(deviceId))
            {
                objReturn = _dicDevices[deviceId];
            }
            return objReturn;
        }

        public string GetDeviceType(IDeviceContext objContext)
        {
            string strReturn = null;
            if (objContext != null && objContext.Property != null)
            {
                // Maps the raw product type to a display name through iOSDeviceNameHelper.
                strReturn = ProductTypeToModel(objContext.Property.ProductType);
            }
            return strReturn;
        }


        public void StartListeningDevice()
        {
            if (_DeviceManager != null)
            {
                // 60 * 60 * 1000 evaluates to 3,600,000.
                _DeviceManager.RegisterDeviceConnectionListener(60 * 60 * 1000);
                _DeviceManager.SubscribeNotification();
            }
        }

        public void ChangeDevice(IDeviceContext objContext)
        {
            if (_DeviceManager != null)
            {
                // OnChanged does nothing when this context is already the active device.
                OnChanged(objContext);
            }
        }


        /// <summary>
        /// Blocks the caller for up to iTimeOut seconds, checking the mode once per second. The
        /// completion action is called in every case, with false when a precondition fails, the
        /// exit call fails, the device returns to Recovery or the time runs out. Example: with
        /// iTimeOut = 30 and the device reconnecting in Normal mode after 12 s, the check after
        /// that reconnect returns true.
        /// </summary>
        public void ExitRecoveryMode(IDeviceContext objDevice, int iTimeOut, Action<bool> objCompletedAction)
        {
            bool blnResult = false;
            DeviceContext objContext = objDevice as DeviceContext;
            // ExitRecoveryHandled is set while an exit is in progress, so a second call for the
            // same device reports false at once.
            if (objContext != null && !objContext.ExitRecoveryHandled)
            {
                if (_DeviceManager != null)
                {
                    string strDeviceID = GetDeviceID(objContext);
                    if (!string.IsNullOrEmpty(strDeviceID))
                    {
                        // Only a return code of 0 starts the wait; any other code leaves the
                        // result false.
                        int iCode = _DeviceManager.OutDeviceRecovery(strDeviceID);
                        if (iCode == 0)
                        {
                            // Checking is neither Normal nor Recovery, so the loop keeps waiting
                            // until a connect handler sets one of those modes.
                            objContext.Mode = DeviceMode.Checking;
                            // While this flag is set, OnDisconnected keeps the dictionary entry
                            // and the Recovery disconnect handler is skipped. The same context
                            // object therefore survives the device's reboot, and the Normal
                            // connect handler updates its mode in place.
                            objContext.ExitRecoveryHandled = true;
                            DateTime objRecord = DateTime.Now;
                            TimeSpan objSpan = TimeSpan.FromSeconds(iTimeOut);
                            while (true)
                            {
                                //超时
                                if (DateTime.Now - objRecord > objSpan)
                                {
                                    // Cleared before OnDisconnected, so the entry is really
                                    // removed on timeout.
                                    objContext.ExitRecoveryHandled = false;
                                    OnDisconnected(strDeviceID);
                                    break;
                                }
                                else
                                {
                                    //退出Recovery模式成功
                                    if (DeviceMode.Normal == objContext.Mode)
                                    {
                                        blnResult = true;
                                        objContext.ExitRecoveryHandled = false;
                                        // Reloads the properties and display name, because the
                                        // device reconnected after leaving recovery.
                                        OnContextChanged(strDeviceID, objContext);
                                        if (this.ExitRecoveryModeCompleteEvent != null)
                                            this.ExitRecoveryModeCompleteEvent(this, new DeviceMessageBase() { Context = objDevice });
                                        //解锁判断
                                        IsDeviceUnlocked(objContext);
                                        break;
                                    }
                                    else if (DeviceMode.Recovery == objContext.Mode)
                                    {
                                        //退出recovery模式失败
                                        objContext.ExitRecoveryHandled = false;
                                        break;
                                    }
                                }
                                // The mode is seen up to one second after a handler changes it.
                                Thread.Sleep(1000);
                            }
                        }
                    }
                }
            }
            if (objCompletedAction != null)
            {
                objCompletedAction(blnResult);
            }
        }


        /// <summary>
        /// 进入recovery模式
        /// </summary>
        /// <param name="objContext"></param>
        /// <returns></returns>
        public int EnterRecoveryMode(IDeviceContext objContext, Action<bool,Exception> callback)
        {
            // Each early return of -1 happens before any request is sent to the device manager.
            if (objContext == null)
            {
                return -1;
            }
            if (_DeviceManager == null)
            {
                return -1;
            }
            string strDeviceID = GetDeviceID(objContext);
            if (string.IsNullOrEmpty(strDeviceID))
            {
                return -1;
            }
            // The start time is taken before IntoDeviceRecovery, so the 80-second limit includes
            // the time that call takes.
            DateTime objNow = DateTime.Now;
            // The poll below runs whatever this code is, and the code is returned regardless of
            // the poll's outcome.
            int iCode = _DeviceManager.IntoDeviceRecovery(strDeviceID);
            while (true)
            {
                //超时
                if (DateTime.Now - objNow > new TimeSpan(0, 0, 80))
                {
                    // On timeout the callback receives false, but the method still returns iCode.
                    callback?.Invoke(false, null);
                    break;
                }
                else
                {
                    // The passed context can be stale. A Normal disconnect removes its entry, and
                    // the later Recovery connect creates a new context under the same ID, so the
                    // current dictionary entry is checked as well.
                    IDeviceContext objCurrent = GetDevice(strDeviceID);
                    if (objContext.Mode == DeviceMode.Recovery || (objCurrent != null && objCurrent.Mode == DeviceMode.Recovery))
                    {
                        callback?.Invoke(true, null);
                        break;
                    }
                }
                // Polls every 200 ms, so a timed-out call makes about 400 checks.
                Thread.Sleep(200);
            }

            return iCode;
        }
        public void Handle(DeviceNormalConnectSuccessMessage message)
        {
            _AppContext.WriteLog("Device Connected. State = Normal. Flag = Succeed.");
            // Evaluated before OnCreated, which adds the entry, so it tells whether this device
            // was already known.
            var blnIsNew = !_dicDevices.ContainsKey(message.DeviceID);
            // Null when the ID is empty, the manager is null, or iTunesUpdateNeeded rejects the
            // device.
            DeviceContext objContext = this.OnCreated(message.DeviceID);
            if (objContext != null)
            {
                objContext.Mode = DeviceMode.Normal;
                objContext.IsTrust = true;
                objContext.IsLocked = message.IsLocked;
                // A known device only gets its fields updated, which is how ExitRecoveryMode sees
                // the Normal mode. A device that is new but still marked as exiting recovery is
                // not announced either.
                if (blnIsNew && !objContext.ExitRecoveryHandled)
                {
                    this.OnConnected(message.DeviceID, objContext, true);
                }
            }

        }
        public void Handle(DeviceDfuConnectSuccessMessage message)
        {
            _AppContext.WriteLog("Device Connected. State = DFU. Flag = Succeed.");
            //修改为无条件触发
            DeviceContext objContext = this.OnCreated(message.DeviceID);
            if (objContext != null)
            {
                objContext.Mode = DeviceMode.Dfu;
                objContext.IsTrust = true;
                this.OnConnected(message.DeviceID, objContext, true);
            }
        }
        public void Handle(DeviceRecoveryConnectSuccessMessage message)
        {
            _AppContext.WriteLog("Device Connected. State = Recovery. Flag = Succeed.");
            DeviceContext objContext = this.OnCreated(message.DeviceID);
            if (objContext != null)
            {
                objContext.Mode = DeviceMode.Recovery;
                objContext.IsTrust = true;
                this.OnConnected(message.DeviceID, objContext, true);
            }

        }
        public void Handle(DeviceNormalDisconnectSuccessMessage message)
        {
            _AppContext.WriteLog("Device Disconnected. State = Normal. Flag = Succeed.");
            // Normal and DFU disconnects always go to OnDisconnected, which itself keeps the entry
            // while ExitRecoveryHandled is set.
            this.OnDisconnected(message.DeviceID);
        }
        public void Handle(DeviceDfuDisconnectSuccessMessage message)
        {
            _AppContext.WriteLog("Device Disconnected. State = DFU. Flag = Succeed.");
            this.OnDisconnected(message.DeviceID);
        }
        public void Handle(DeviceRecoveryDisconnectSuccessMessage message)
        {
            _AppContext.WriteLog("Device Disconnected. State = Recovery. Flag = Succeed.");
            DeviceContext objContext = GetDevice(message.DeviceID) as DeviceContext;
            // Ignored for unknown devices and while ExitRecoveryMode is waiting for this device to
            // come back.
            if (objContext != null && !objContext.ExitRecoveryHandled)
            {
                this.OnDisconnected(message.DeviceID);
            }
        }
        public void Handle(DeviceNormalConnectFailureMessage message)
        {
            _AppContext.WriteLog("Device Connected. State = Normal. Flag = Failed.");
        }
        public void Handle(DeviceTrustConnectStartMessage message)
        {
            _AppContext.WriteLog("Device Connected. State = Trust. Flag = Succeed.");
            DeviceContext objContext = this.OnCreated(message.DeviceID);
            if (objContext != null)
            {
                objContext.Mode = DeviceMode.Normal;
                // Marked untrusted until the trust finish message arrives with the result.
                objContext.IsTrust = false;
                this.OnConnected(message.DeviceID, objContext, true);
            }
        }
        public void Handle(DeviceTrustConnectFinishMessage message)
        {
            _AppContext.WriteLog(string.Format("Device Connected. State = Trust. Flag = Finished. IsTrusted = {0}. IsLocked = {1}",
                    message.IsTrusted ? "True" : "False", message.IsLocked ? "True" : "False"));
            // Updates an existing entry only; a finish message for an unknown ID is logged and
            // otherwise ignored.
            DeviceContext objContext = GetDevice(message.DeviceID) as DeviceContext;
            if (objContext != null)
            {
                objContext.Mode = DeviceMode.Normal;
                objContext.IsTrust = message.IsTrusted;
                objContext.IsLocked = message.IsLocked;
                // DeviceTrustedMessage is published only for a trusted device; an untrusted result
                // only updates the flags.
                if (objContext.IsTrust)//信任设备后发送信任消息
                {
                    DeviceTrustedMessage objTrustMessage = new DeviceTrustedMessage();
                    objTrustMessage.ID = message.DeviceID;
                    objTrustMessage.Context = objContext;
                    // Each published message falls back to the device ID when the property has no
                    // UniqueChipID.
                    if (string.IsNullOrEmpty(objContext.Property.UniqueChipID))
                    {
                        objContext.Property.UniqueChipID = message.DeviceID;
                    }
                    _EventAggregator.Publish(objTrustMessage);

                }
            }
        }
        public bool IsDeviceConnected(string deviceId)
        {
            // Checks only the local dictionary, not the device manager.
            return !string.IsNullOrEmpty(deviceId) && _dicDevices.ContainsKey(deviceId);
        }
        /// <summary>
        /// Returns nothing; the result arrives later as DeviceUnlockedMessage. It queues the device
        /// and starts at most one polling task. Each pass walks the list from its end, asks the
        /// manager about one device, then sleeps one second. Example: with [A, B] where only A is
        /// unlocked, B is checked, one second passes, then A is checked and published. A is removed
        /// after another second and the pass restarts with [B].
        /// </summary>
        public void IsDeviceUnlocked(IDeviceContext objDevice)
        {
            if (_DeviceManager == null)
            {
                return;
            }
            DeviceContext objContext = objDevice as DeviceContext;
            if (objContext == null)
            {
                return;
            }
            lock (_UnlockDevicesLock)
            {
            if (!_UnlockDevicesList.Contains(objContext))
            {
                this._UnlockDevicesList.Add(objContext);
            }
            // A task that has not completed, whether scheduled or running, still polls the list,
            // so no second task is started.
            if (_UnlockTask != null && !_UnlockTask.IsCompleted)
            {
                return;
            }
            // Started while the lock is held. HasUnlockDevices clears _UnlockTask under the same
            // lock when the list empties, so a device added after that point always starts a new
            // task.
            _UnlockTask = Task.Factory.StartNew(() =>
            {
                while (!_UnlockTaskCancellationTokenSource.IsCancellationRequested && HasUnlockDevices())
                {
                    // Count is read without the lock. Only element reads and removals below take
                    // it, so other callers can keep adding devices meanwhile.
                    for (int i = _UnlockDevicesList.Count - 1; i >= 0; i--)
                    {
                        bool blnIsRemove = false;
                        DeviceContext objDeviceContext;
                        lock (_UnlockDevicesLock)
                        {
                            objDeviceContext = _UnlockDevicesList[i] as DeviceContext;
                        }
                        if (objDeviceContext == null)
                            blnIsRemove = true;
                        else
                        {

                            // A context that no longer has an ID is dropped from the queue without
                            // being published.
                            string deviceID = GetDeviceID(objDeviceContext);
                            if (string.IsNullOrEmpty(deviceID))
                                blnIsRemove = true;
                            else
                            {
                                // The IsLocked flag is refreshed on every check, even when the
                                // device stays locked.
                                objDeviceContext.IsLocked = !_DeviceManager.IsDeviceUnlocked(deviceID);
                                if (!objDeviceContext.IsLocked)
                                {
                                    //设备状态解锁时候发送信息
                                    DeviceUnlockedMessage objGUIMessage = new DeviceUnlockedMessage();
                                    objGUIMessage.Context = objDeviceContext;
                                    if (string.IsNullOrEmpty(objDeviceContext.Property.UniqueChipID))
                                    {
                                        objDeviceContext.Property.UniqueChipID = deviceID;
                                    }
                                    _EventAggregator.Publish(objGUIMessage);
                                    blnIsRemove = true;
                                }
                            }
                        }
                        // The one-second wait follows every check, including ones that end in
                        // removal.
                        Thread.Sleep(1000);
                        lock (_UnlockDevicesLock)
                        {
                        // After a removal the for loop stops, so the next pass starts from the new
                        // end of the list instead of using indexes that removal has shifted.
                        if (blnIsRemove && _UnlockDevicesList.Contains(objDeviceContext))
                        {
                            _UnlockDevicesList.Remove(objDeviceContext);
                            break;
                        }
                        }
                    }

                }

            }, _UnlockTaskCancellationTokenSource.Token);
            }
        }

        /// <summary>
        /// Returns true while devices are queued. When the list is empty it clears _UnlockTask
        /// under the lock, so the next queued device starts a new task.
        /// </summary>
        private bool HasUnlockDevices()
        {
            lock (_UnlockDevicesLock)
            {
                if (_UnlockDevicesList.Count > 0)
                {
                    return true;
                }
                _UnlockTask = null;
                return false;
            }
        }

        public bool IsDeviceEncrypted(string deviceID)
        {
            // Reports true when there is no device manager.
            bool blnResult = true;
            if (_DeviceManager != null)
            {
                blnResult = _DeviceManager.IsDeviceEncrypted(deviceID);
            }
            return blnResult;
        }

        public bool IsDeviceRestartUnlock(string deviceID)
        {
            bool blnResult = true;
            if (_DeviceManager != null)
            {
                // Asks the manager whether the device is unlocked; reports true when there is no
                // manager.
                blnResult = this._DeviceManager.IsDeviceUnlocked(deviceID);
            }
            return blnResult;
        }

        //判断device对象是否可用
        public bool IsDeviceHandleValid(string deviceID)
        {
            // Reports true when there is no device manager.
            bool blnResult = true;
            if (this._DeviceManager != null)
            {
                blnResult = this._DeviceManager.IsDeviceHandleValid(deviceID);
            }
            return blnResult;
        }

        /// <summary>
        /// 类似于加载或者刷新设备的时候，activedevice为null的时候为手机进入不同状态需要设置
        /// </summary>
        /// <param name="obj"></param>
        public void SetCurrentDevice(IDeviceContext obj)
        {
            // Sets the field directly, without publishing DeviceChangedMessage or calling
            // SetActiveDevice on the manager.
            this.ActiveDevice = obj;
        }

        public bool IsDeviceActived(string deviceID)
        {
            // Reports true when there is no device manager.
            bool blnResult = true;
            if (_DeviceManager != null)
            {
                blnResult = _DeviceManager.IsDeviceActived(deviceID);
            }
            return blnResult;
        }

        public bool IsDeviceTrusted(string deviceID)
        {
            // Reports true when there is no device manager.
            bool blnResult = true;
            if (_DeviceManager != null)
            {
                blnResult = _DeviceManager.IsDeviceTrusted(deviceID);
            }
            return blnResult;
        }
        public bool ChangedDevicePassword(string deviceID, string oldPassword, string newPassword)
        {
            // Reports false when there is no device manager.
            bool blnResult = false;
            if (_DeviceManager != null)
            {
                blnResult = _DeviceManager.ChangedDevicePassword(deviceID, oldPassword, newPassword);
            }
            return blnResult;
        }
        public int DevicePasswordOperation(string deviceID, string oldPassword, string newPassword, BackupPasswordOperation operation)
        {
            // Returns -1 when there is no device manager.
            int iResult = -1;
            if (_DeviceManager != null)
            {
                iResult = _DeviceManager.DevicePasswordOperation(deviceID, oldPassword, newPassword, operation);
            }
            return iResult;
        }
        #region 获取硬盘信息等相关信息

        /// <summary>
        /// get the device's diskinfo
        /// </summary>
        /// <param name="deviceID">the device's id</param>
        /// <returns>the diskinfo </returns>
        public DeviceDiskInfo GetDiskInfo(string deviceID, bool isNeedDetail = false)
        {
            DeviceDiskInfo objResult = null;
            // Held for the whole query, including the manager call, so a slow query delays disk
            // queries for all other devices.
            lock (_DiskInfoLock)
            {
                if (string.IsNullOrEmpty(deviceID))
                {
                    _AppContext.WriteLog("Query Disk Info Failed. Invalid ID");
                }
                else
                {
                    IDeviceContext objContext = GetDevice(deviceID);
                    if (objContext == null)
                    {
                        _AppContext.WriteLog("Query Disk Info Failed. Invalid Context");
                    }
                    else
                    {
                        // Disk info is queried only for devices in Normal mode; in any other mode
                        // the result is null.
                        if (objContext.Mode != DeviceMode.Normal)
                        {
                            _AppContext.WriteLog("Query Disk Info Failed. Invalid Mode");
                        }
                        else
                        {
                            try
                            {
                                objResult = _DeviceManager.GetDiskInfo(deviceID, isNeedDetail);
                                // The result is also stored on the context, so callers holding the
                                // context can read it later.
                                objContext.DiskInfo = objResult;
                            }
                            catch (Exception ex)
                            {
                                // Failures are logged and return null instead of throwing.
                                _AppContext.WriteLog("Query Disk Info Failed. Exception = {0}", ex.Message);
                            }
                        }
                    }
                }
            }
            return objResult;
        }
        #endregion
        public string ProductTypeToModel(string productType)
        {
            string strName = iOSDeviceNameHelper.GetDeviceName(productType);
            return strName;
        }

        #region private methods
        /// <summary>
        /// Returns the stored context when one exists. Otherwise it builds one from the manager's
        /// properties and stores it, unless iTunesUpdateNeeded rejects the device, in which case
        /// nothing is stored and null is returned.
        /// </summary>
        DeviceContext OnCreated(string deviceID)
        {
            DeviceContext objContext = null;
            if (!string.IsNullOrEmpty(deviceID))
            {
                if (_dicDevices.ContainsKey(deviceID))
                {
                    objContext = _dicDevices[deviceID] as DeviceContext;
                }
                else if (_DeviceManager != null)
                {
                    DeviceProperty objProperty = _DeviceManager.GetDeviceProperties(deviceID);
                    if (!this.iTunesUpdateNeeded(deviceID, objProperty))
                    {
                        objContext = new DeviceContext();
                        objContext.Property = objProperty;
                        objContext.DeviceType = this.GetDeviceType(objContext);

                        if (String.IsNullOrEmpty(objProperty.DeviceName))
                        {
                            objContext.NameWithType = objContext.DeviceType;
                        }
                        else
                        {
                            // Example: a device named "Phone" whose DeviceType is "Model" gets
                            // "Phone(Model)"; with no name it gets "Model" alone.
                            objContext.NameWithType = objProperty.DeviceName + "(" + objContext.DeviceType + ")";
                        }
                        _dicDevices.Add(deviceID, objContext);
                    }
                }
            }

            return objContext;
        }
        /// <summary>
        /// Always logs. It publishes DeviceConnectedMessage and makes the device active only when
        /// NameWithType is non-empty, no device is active and isSucceed is true. A second device
        /// connecting while another is active is only stored.
        /// </summary>
        void OnConnected(string deviceID, DeviceContext objContext, bool isSucceed)
        {
            if (objContext != null)
            {
                _AppContext.WriteLog("IOS Device OnConnected:Trusted = {0},Locked = {1},DeviceType = {2},NameWithType={3},Mode={4},deviceID={5}",
                        objContext.IsTrust, objContext.IsLocked, objContext.DeviceType, objContext.NameWithType, objContext.Mode,deviceID);
                if (objContext.Property != null)
                {
                    _AppContext.WriteLog("ProductType = {0},ProductVersion = {1}", objContext.Property.ProductType, objContext.Property.ProductVersion);
                }
                if (!String.IsNullOrEmpty(objContext.NameWithType))
                {
                    if (ActiveDevice == null && objContext != null && isSucceed)
                    {
                        DeviceConnectedMessage objConnectedMessage = new DeviceConnectedMessage();
                        objConnectedMessage.ID = deviceID;
                        objConnectedMessage.Context = objContext;
                        objConnectedMessage.Succeed = isSucceed;

                        if (string.IsNullOrEmpty(objContext.Property.UniqueChipID))
                        {
                            objContext.Property.UniqueChipID = deviceID;
                        }
                        _EventAggregator.Publish(objConnectedMessage);
                        // Activates the device right after it is announced, which also starts the
                        // data refresh when the device allows it.
                        this.OnChanged(objContext);
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing for null or for the device that is already active. Otherwise it tells the
        /// manager, updates ActiveDevice, publishes DeviceChangedMessage and, when allowed, starts
        /// the refresh handlers.
        /// </summary>
        void OnChanged(IDeviceContext objContext)
        {
            if (objContext != null && objContext != ActiveDevice)
            {
                string strID = GetDeviceID(objContext);
                if (!string.IsNullOrEmpty(strID))
                {
                    // Called before ActiveDevice changes; this path needs a non-null device
                    // manager.
                    this._DeviceManager.SetActiveDevice(strID);
                    ActiveDevice = objContext;
                    DeviceChangedMessage objChangedMessage = new DeviceChangedMessage();
                    objChangedMessage.ID = strID;
                    objChangedMessage.Context = objContext;
                    if (string.IsNullOrEmpty(objContext.Property.UniqueChipID))
                    {
                        objContext.Property.UniqueChipID = strID;
                    }
                    _EventAggregator.Publish(objChangedMessage);

                    //刷新数据
                    lock (_RefreshDataEventLock)
                    {
                        // A refresh is started only for a device in Normal mode that is unlocked
                        // and trusted.
                        if (objChangedMessage.Context != null &&
                            objChangedMessage.Context.Mode == DeviceMode.Normal &&
                            !objChangedMessage.Context.IsLocked &&
                            objChangedMessage.Context.IsTrust)
                        {
                            if (this.RefreshDataEvent != null)
                            {
                                // BeginInvoke runs the handlers on the thread pool, so the lock
                                // only serializes starting them, not the handlers themselves. Each
                                // handler is started on its own, as BeginInvoke needs a single target.
                                foreach (RefreshDataEventHandler objHandler in this.RefreshDataEvent.GetInvocationList())
                                {
                                    objHandler.BeginInvoke(this,
                                        new RefreshDataEventArgs() { DeviceContext = objChangedMessage.Context }, null, null);
                                }
                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Removes the entry unless an exit from recovery is in progress. DeviceDisconnectedMessage
        /// is published only when the active device leaves, with Focused set. The first remaining
        /// entry then becomes active.
        /// </summary>
        void OnDisconnected(string deviceID)
        {
            if (!string.IsNullOrEmpty(deviceID))
            {
                if (this._dicDevices.ContainsKey(deviceID))
                {
                    DeviceContext objDeviceContext = this._dicDevices[deviceID] as DeviceContext;
                    if (objDeviceContext != null)
                    {
                        if (!objDeviceContext.ExitRecoveryHandled)
                        {
                            this._dicDevices.Remove(deviceID);
                        }

                        DeviceDisconnectedMessage objDisconnectedMessage = new DeviceDisconnectedMessage();
                        objDisconnectedMessage.ID = deviceID;
                        objDisconnectedMessage.Context = objDeviceContext;
                        if (string.IsNullOrEmpty(objDeviceContext.Property.UniqueChipID))
                        {
                            objDeviceContext.Property.UniqueChipID = deviceID;
                        }
                        if (objDeviceContext == this.ActiveDevice)
                        {
                            objDisconnectedMessage.Focused = true;
                            this.ActiveDevice = null;
                            _EventAggregator.Publish(objDisconnectedMessage);
                            // Which entry comes first follows the dictionary's enumeration order.
                            // When the entry was kept for an exit from recovery, this can be the
                            // same context, which then becomes active again.
                            IDeviceContext objContext = this._dicDevices.FirstOrDefault().Value;
                            if (objContext != null)
                            {
                                this.OnChanged(objContext);
                            }
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Parses the number after the "iPhone" or "iPad" prefix of the product type and compares
        /// it with a threshold for each prefix. Example: "iPhone11,2" yields "11,2", split to
        /// ["11", "2"], so main is 11. "iPad8,1" yields 8. Text that does not parse leaves main at
        /// 0, which never passes the check.
        /// </summary>
        bool iTunesUpdateNeeded(string deviceID, DeviceProperty objProperty)//过滤掉老设备
        {
            bool blnNeedUpdate = false;

            if (objProperty != null && !string.IsNullOrEmpty(objProperty.ProductType))
            {
                // The prefix test ignores case, and the length check requires at least one
                // character after the prefix.
                if (objProperty.ProductType.Length > 6 && string.Compare(objProperty.ProductType, 0, "iPhone", 0, 6, true) == 0)
                {
                    string[] numbers = objProperty.ProductType.Substring(6, objProperty.ProductType.Length - 6).Split(new char[] { ',' });
                    if (numbers != null && numbers.Length > 0)
                    {
                        int main = 0;
                        int.TryParse(numbers[0], out main);

                        // The device is rejected only when both the threshold and the component
                        // version condition hold.
                        if (main >= 11 && 3 > (int)_AppContext.VersionOfComponent)
                        {
                            blnNeedUpdate = true;
                        }
                    }
                }
                else if (objProperty.ProductType.Length > 4 && string.Compare(objProperty.ProductType, 0, "iPad", 0, 4, true) == 0)
                {
                    string[] numbers = objProperty.ProductType.Substring(4, objProperty.ProductType.Length - 4).Split(new char[] { ',' });
                    if (numbers != null && numbers.Length > 0)
                    {
                        int main = 0;
                        int.TryParse(numbers[0], out main);

                        if (main >= 8 && 3 > (int)_AppContext.VersionOfComponent)
                        {
                            blnNeedUpdate = true;
                        }
                    }
                }
            }

            if (blnNeedUpdate)
            {
                // A temporary context that is never stored; OnConnected is called with isSucceed
                // false, so it only logs the device.
                DeviceContext objContext = new DeviceContext();
                objContext.Property = objProperty;
                objContext.DeviceType = this.ProductTypeToModel( objProperty.ProductType);
                this.OnConnected(deviceID, objContext, false);
                
            }
            return blnNeedUpdate;
        }
        /// <summary>
        /// Reloads the properties from the manager and rebuilds DeviceType and NameWithType the
        /// same way OnCreated does. It then publishes DeviceContextChangedMessage for the same
        /// context object.
        /// </summary>
        void OnContextChanged(string deviceID, DeviceContext objContext)
        {
            if (_DeviceManager == null)
            {
                return;
            }
            var newProp = _DeviceManager.GetDeviceProperties(deviceID);
            // Replacing Property drops any UniqueChipID set earlier, so the fallback below is
            // applied again.
            objContext.Property = newProp;
            objContext.DeviceType = GetDeviceType(objContext);
            if (String.IsNullOrEmpty(newProp.DeviceName))
            {
                objContext.NameWithType = objContext.DeviceType;
            }
            else
            {
                objContext.NameWithType = newProp.DeviceName + "(" + objContext.DeviceType + ")";
            }
            _AppContext.WriteLog("Trusted = {0}", objContext.IsTrust ? "True" : "False");
            _AppContext.WriteLog("Locked = {0}", objContext.IsLocked ? "True" : "False");
            _AppContext.WriteLog("DeviceType = {0}", objContext.DeviceType);
            _AppContext.WriteLog("ProductType = {0}", newProp.ProductType);
            _AppContext.WriteLog("ProductVersion = {0}", newProp.ProductVersion);


            DeviceContextChangedMessage objMessage = new DeviceContextChangedMessage();
            objMessage.ID = deviceID;
            objMessage.Context = objContext;
            if (string.IsNullOrEmpty(objContext.Property.UniqueChipID))
            {
                objContext.Property.UniqueChipID = deviceID;
            }
            _EventAggregator.Publish(objMessage);
        }
        #endregion
        public void Dispose()
        {
            // Stops the unlock polling task after its current pass. Nothing else in this class
            // cancels it.
            this._UnlockTaskCancellationTokenSource.Cancel();
            if (_EventAggregator != null)
            {
                _EventAggregator.Unsubscribe(this);
              
            }
            
            
        }
    }
}
