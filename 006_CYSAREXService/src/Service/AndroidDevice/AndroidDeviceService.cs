/*
 * Tracks the Android devices an adb-based device manager reports and turns each state change into
 * messages on the application's event aggregator and into the service's own C# events. The service
 * first optionally installs the driver, then starts the adb server and subscribes
 * AndroidDeviceManager_AndroidDeviceStateChangedEvent to the manager's state-change event; after
 * that, every device event flows through that handler. The handler keeps a map from serial key to
 * device context, creates contexts on first sight and updates their properties and connect mode on
 * each event. Disconnects are debounced with a two-second one-shot timer per serial key, so a
 * device that returns within that window is never reported as gone. Contexts are also kept in a
 * second map that survives disconnects, so a device that reconnects gets back the same context
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using CYSAREX.Foundation.Message.AndroidDevice;
using CYSAREX.Foundation.Data.AndroidDevice;
using CYSAREX.Foundation;
using Common_Peldabex;

namespace CYSAREX.Service.Service.AndroidDevice
{
    /// <summary>
    /// Android Device Service
    /// </summary>
    public class AndroidDeviceService : IAndroidDeviceService, IDisposable
    {
        #region Public Event

        // Driver Install Complete
        public event AndroidDeviceDriverInstallFinishHandler AndroidDeviceDriverInstallFinishEvent;

        // Android Device Connect
        public event AndroidDeviceConnectHandler AndroidDeviceConnectEvent;

        // Android Device Unauthorized
        public event AndroidDeviceUnauthorizedHandler AndroidDeviceUnauthorizedEvent;

        // Android Device Authorized
        public event AndroidDeviceAuthorizedHandler AndroidDeviceAuthorizedEvent;

        // Android Device Disconnect
        public event AndroidDeviceDisconnectHandler AndroidDeviceDisconnectEvent;

        // Android Device Debug Mode Changed Event
        public event AndroidDeviceDebugModeChangedEventHandler AndroidDeviceDebugModeChangedEvent;
        #endregion

        #region Constructlon/Destructors

        /// <summary>
        /// The constructed function for AndroidDeviceService
        /// </summary>
        /// <param name="context">Service Application Context</param>
        public AndroidDeviceService(ApplicationContext context)
        {
            // Per-serial-key debounce timers; a key mapped to null means no disconnect is pending
            // for that device.
            _dicTimers = new Dictionary<String, Timer>();
            // _dicDevices holds devices currently treated as present, while _tempDevices keeps
            // every context ever created, so a reconnecting device gets its earlier context back.
            _dicDevices = new Dictionary<String, IAndroidContext>();
            _tempDevices = new Dictionary<string, IAndroidContext>();
            _AppContext = context;
            _EventAggregator = _AppContext.GetEventAggregator();
            // The manager comes from its static Instance() accessor rather than from the context,
            // and all adb work in this class goes through it.
            _AndroidDeviceManager = AndroidDeviceManager.Instance();

            // All three flags start false; the install and listen methods set their flag before
            // doing the work, which makes repeat calls into logged no-ops.
            AndroidSeviceInstallDriverComplete = false;
            InstallDeviceDriverValue = false;
            StartListenningAndriodDeviceValue = false;
        }
        private Dictionary<string, Timer> _dicTimers;
        /// <summary>
        /// Guards creation, restart and cancellation of the debounce timers in the state-change
        /// handler.
        /// </summary>
        private readonly object debounceLock = new object();

        #endregion

        #region Public Properties

        private ApplicationContext _AppContext;
        private IEventAggregator _EventAggregator;
        private IAndroidDeviceManager _AndroidDeviceManager;
        private Dictionary<String, IAndroidContext> _dicDevices;
        private Dictionary<String, IAndroidContext> _tempDevices;
        #region IAndroidDeviceSevice members

        /// <summary>
        /// The API for getting active software android context which will be used for driver controller
        /// </summary>
        /// <returns>returns IAndroidContext object</returns>
        public IAndroidContext GetActiveAndroidContext()
        {
            // Returns the first entry in the dictionary's enumeration order, not a device picked
            // by connect mode or authorization state; an empty map is logged and yields null.
            IAndroidContext result = null;
            if (_dicDevices.Count <= 0)
            {
                _AppContext.WriteLog("IAndroidDeviceSevice.GetActiveAndroidContext AndroidDeviceSevice._dicDevices.Count <= 0 !");
                return null;
            }

            var android = _dicDevices.First();
            if (android.Value != null)
            {
                result = android.Value;
            }
            return result;
        }

        /// <summary>
        /// the API for get android context of special serial number device
        /// </summary>
        /// <param name="serialNum">serial number of the android device</param>
        /// <returns>return an android device object</returns>
        public IAndroidContext GetAndroidContext(string serialNum)
        {
            // A null or empty serial number returns null before the lookup. An unknown key also
            // returns null, because ContainsKey is checked before indexing.
            if (string.IsNullOrEmpty(serialNum))
            {
                return null;
            }
            if (_dicDevices.ContainsKey(serialNum))
            {
                IAndroidContext device = _dicDevices[serialNum];
                return device;
            }
            return null;
        }

        /// <summary>
        /// Runs the driver install at most once per service instance and returns the installer's
        /// code, or -1 on any repeat call. Each call still raises the finish event and publishes
        /// the finish message with Connected false, whether or not the install ran or succeeded.
        /// </summary>
        public int InstallDriverAndStrartADBSevice()
        {
            int errorCode = -1;

            if (InstallDeviceDriverValue)
            {
                _AppContext.WriteLog("AndroidDeviceSevice.InstallDriverAndStrartADBSevice InstallDriverAndStrartADBSevice has called!");
            }
            else
            {
                // The flag is set before the install starts, so a failed install is not retried by
                // later calls; those calls only log and return -1.
                InstallDeviceDriverValue = true;

                // Any installer still running is killed first, so the new install does not start
                // alongside it.
                _AndroidDeviceManager.KillAndroidDeviceDriverInstaller();
                errorCode = _AndroidDeviceManager.InstallAndroidDeviceDriver();

                if (errorCode != 0)
                {
                    _AppContext.WriteLog("AndroidDeviceSevice.InstallDriverAndStrartADBSevice InstallAndroidDeviceDriver return errorCode = {0}!", errorCode);
                }
                else
                {
                    // The public completion flag is set only when the installer returns 0.
                    AndroidSeviceInstallDriverComplete = true;
                }
            }

            // A single message instance goes to both the C# event subscribers and the event
            // aggregator.
            AndroidDeviceDriverInstallFinishMessage msg = new AndroidDeviceDriverInstallFinishMessage() { Connected = false };
            if (AndroidDeviceDriverInstallFinishEvent != null)
            {
                AndroidDeviceDriverInstallFinishEvent(this, msg);
            }
            _EventAggregator.Publish(msg);

            return errorCode;
        }

        /// <summary>
        /// Delegates to StartListenningAndroidDevice, so it also returns before listening has
        /// actually begun.
        /// </summary>
        public void StartListenningDebugModeChanged()
        {
            StartListenningAndroidDevice();
        }

        /// <summary>
        /// The API for popup Android Devcie Authenticate
        /// </summary>
        /// <param name="serialKey"></param>
        /// <returns></returns>
        public int PopupAndroidDaviceAuthenticate(string serialKey)
        {
            // Error codes: -2 for an empty key, -3 for an unknown key, -4 for a missing property
            // object and -5 for an empty serial number; otherwise the manager's own code is
            // returned.
            int errorCode = -1;

            if (string.IsNullOrEmpty(serialKey))
            {
                errorCode = -2;
                _AppContext.WriteLog("AndroidDeviceSevice.PopupAndroidDaviceAuthenticate serialKey IsNullOrEmpty ");
                return errorCode;
            }

            if (_dicDevices.ContainsKey(serialKey) == false)
            {
                errorCode = -3;
                _AppContext.WriteLog("AndroidDeviceSevice.PopupAndroidDaviceAuthenticate _dicDevices.ContainsKey == false");
                return errorCode;
            }

            if (_dicDevices[serialKey].AndroidDeviceProperty == null)
            {
                errorCode = -4;
                _AppContext.WriteLog("AndroidDeviceSevice.PopupAndroidDaviceAuthenticate _dicDevices[{0}].AndroidDeviceProperty is null", serialKey);
                return errorCode;
            }

            if (string.IsNullOrEmpty(_dicDevices[serialKey].AndroidDeviceProperty.SerialNumber))
            {
                errorCode = -5;
                _AppContext.WriteLog("AndroidDeviceSevice.PopupAndroidDaviceAuthenticate _dicDevices[{0}].AndroidDeviceProperty.SerialNumber is null", serialKey);
                return errorCode;
            }

            // The manager is called with the device's stored serial number, not with the serial
            // key used for the lookup.
            string serialNumber = _dicDevices[serialKey].AndroidDeviceProperty.SerialNumber;
            errorCode = _AndroidDeviceManager.AndroidDeviceShowAuthenticate(serialNumber);

            if (errorCode != 0)
            {
                _AppContext.WriteLog("AndroidDeviceSevice.PopupAndroidDaviceAuthenticate AndroidDeviceShowAuthenticate return errorCode = {0}!", errorCode);
            }

            return errorCode;
        }

        /// <summary>
        /// Fire-and-forget: the work runs on a thread-pool task with installAtFirst false, so the
        /// driver install is skipped, and the caller gets no error code or completion signal.
        /// </summary>
        public void StartListenningAndroidDevice()
        {
            System.Threading.Tasks.Task listenTask = new System.Threading.Tasks.Task(delegate
            {
                StartListenningAndroidDeviceInternal(false);
            });
            listenTask.Start(System.Threading.Tasks.TaskScheduler.Default);
        }

        public bool IsMultiDeviceConnected()
        {
            // Counts every entry in _dicDevices, whatever its connect mode, including a device
            // whose disconnect is still inside the two-second debounce window.
            return this.Devices.Count > 1;
        }

        /// <summary>
        /// Check Android Device Pacakge is installed
        /// </summary>
        /// <param name="serialNum"></param>
        /// <param name="appName"></param>
        /// <returns></returns>
        public bool IsInstallPackageOnAndroidDevice(string serialNum, string appName)
        {
            // Returns false without asking the manager when either argument is null or empty,
            // logging which argument was missing.
            bool isInstalled = false;

            if (string.IsNullOrEmpty(serialNum))
            {
                _AppContext.WriteLog("AndroidDeviceSevice.IsInstallPackageOnAndroidDevice serialNum IsNullOrEmpty");
            }
            else if (string.IsNullOrEmpty(appName))
            {
                _AppContext.WriteLog("AndroidDeviceSevice.IsInstallPackageOnAndroidDevice appName IsNullOrEmpty");
            }
            else
            {
                isInstalled = _AndroidDeviceManager.CheckPackageExistOnAndroidDevice(serialNum, appName);
            }

            return isInstalled;
        }

        public ulong GetFreeStorageOnAndroidDevice(string serialNumber)
        {
            // Passes the serial number straight to the manager without the empty checks used
            // elsewhere in this class.
            return _AndroidDeviceManager.GetDeviceFreeStorage(serialNumber);
        }

        #endregion

        #endregion

        #region Event Handler

        /// <summary>
        /// android device off connection state change event handler
        /// </summary>
        /// <param name="sender">the data transfer from</param>
        /// <param name="arg">event arguments</param>
        private void AndroidDeviceManager_AndroidDeviceStateChangedEvent(object sender, AndroidDeviceStateChangedBaseMessage arg)
        {
            // A null message is logged and dropped before any map is touched.
            if (arg == null)
            {
                _AppContext.WriteLog("AndroidDeviceManager_AndroidDeviceStateChangedEvent Get AndroidDeviceStateChangedBaseMessage == null");
                return;
            }

            _AppContext.WriteLog("IAndroidDeviceSevice Get AndroidDeviceStateChangedBaseMessage, current = {0}, before = {1}, serialKey = {2}",
                                         arg.ModeCurrent, arg.ModeBefore, arg.SerialKey);

            AndroidDeviceManufacture manufacturer;
            // The parse result is not checked, so an unknown manufacturer string leaves the
            // variable at the enum's default value. Matching ignores case.
            Enum.TryParse<AndroidDeviceManufacture>(arg.Manufacturer, true, out manufacturer);

            #region connect -> disconnect
            // Disconnects are reported only for keys already in _dicDevices; a disconnect for an
            // unknown key is ignored.
            if (AndroidDeviceConnectMode.OfflineDisConnect == arg.ModeCurrent)
            {
                if (_dicDevices.Keys.Contains(arg.SerialKey))
                {
                    lock (debounceLock)
                    {
                        // A timer is created when the key has none or its earlier timer was
                        // cleared, either by firing or by a reconnect cancelling it.
                        if (!_dicTimers.ContainsKey(arg.SerialKey) || _dicTimers[arg.SerialKey] == null)
                        {
                            _dicTimers[arg.SerialKey] = new Timer(2000);
                            // AutoReset false makes the timer fire at most once per start.
                            _dicTimers[arg.SerialKey].AutoReset = false;
                            _dicTimers[arg.SerialKey].Elapsed += (o, e) =>
                            {
                                // Returns early when a reconnect has already cleared this key's
                                // timer before the callback ran.
                                if (_dicTimers[arg.SerialKey] == null)
                                {
                                    return;
                                }
                                _dicTimers[arg.SerialKey].Stop();
                                _dicTimers[arg.SerialKey].Close();
                                // Clearing the entry lets the next disconnect for this key build a
                                // fresh timer.
                                _dicTimers[arg.SerialKey] = null;
                                _AppContext.WriteLog("IAndroidDeviceSevice.AndroidDeviceManager_AndroidDeviceStateChangedEvent Publish AndroidDeviceDisconnectMessage!");
                                _EventAggregator.Publish(new AndroidDeviceDisconnectMessage()
                                {
                                    SerialNumber = arg.SerialNumber,
                                    SerialKey = arg.SerialKey
                                });
                                //android device disconnect event
                                if (AndroidDeviceDisconnectEvent != null)
                                {
                                    // Subscribers to the C# event get their own message instance,
                                    // separate from the one published to the aggregator, and see
                                    // the manager as the sender.
                                    AndroidDeviceDisconnectEvent(sender, new AndroidDeviceDisconnectMessage()
                                    {
                                        SerialNumber = arg.SerialNumber,
                                        SerialKey = arg.SerialKey
                                    });
                                }
                                // The device leaves _dicDevices only here, after the two seconds
                                // pass, but its context stays in _tempDevices for reuse.
                                _dicDevices.Remove(arg.SerialKey);
                            };
                        }
                        // Stop then Start restarts the full 2000 ms countdown. Example:
                        // disconnects at t=0 s and t=1 s fire a single disconnect at t=3 s, while
                        // a disconnect at t=0 s followed by a reconnect at t=1.5 s fires none.
                        _dicTimers[arg.SerialKey].Stop();
                        _dicTimers[arg.SerialKey].Start();
                    }
                }
            }
            #endregion
            else
            {
                AndroidContext androidContext;
                if (!_dicDevices.Keys.Contains(arg.SerialKey))
                {
                    // Reusing the stored context keeps the serial number, model and OS version
                    // from before, because the property updates below overwrite them only with
                    // non-empty values.
                    if (_tempDevices.Keys.Contains(arg.SerialKey))
                    {
                        _dicDevices.Add(arg.SerialKey, _tempDevices[arg.SerialKey]);
                    }
                    else
                    {
                        androidContext = new AndroidContext() { AndroidDeviceProperty = new AndroidDeviceProperty() };
                        _dicDevices.Add(arg.SerialKey, androidContext);
                        _tempDevices.Add(arg.SerialKey, androidContext);
                    }
                    
                    // Published whenever a key enters _dicDevices, whether it is brand new or
                    // returning from the saved contexts.
                    _EventAggregator.Publish(new AndroidDeviceGetSerialKeyMessage() { SerialKey = arg.SerialKey });

                    // A device first seen in any mode other than OfflineConnect also gets an
                    // offline-connect-changed message.
                    if (arg.ModeCurrent != AndroidDeviceConnectMode.OfflineConnect)
                    {
                        _EventAggregator.Publish(new AndroidDeviceOfflineConnectChangedMessage() { SerialKey = arg.SerialKey });
                    }
                }
                else
                {
                    // Any non-disconnect event for a known key cancels the pending disconnect, so
                    // a drop shorter than two seconds produces no disconnect message.
                    if (_dicTimers.ContainsKey(arg.SerialKey) && _dicTimers[arg.SerialKey] != null)
                    {
                        lock (debounceLock)
                        {
                            // Checked again under the lock, because the timer callback can clear
                            // the entry between the outer check and acquiring the lock.
                            if (_dicTimers[arg.SerialKey] != null)
                            {
                                _dicTimers[arg.SerialKey].Stop();
                                _dicTimers[arg.SerialKey].Close();
                                _dicTimers[arg.SerialKey] = null;
                            }
                        }
                    }
                }
                // By this point the key is in _dicDevices, either from the branch above or from an
                // earlier event.
                androidContext = _dicDevices[arg.SerialKey] as AndroidContext;

                androidContext.AndroidDeviceProperty.DeviceManufacture = manufacturer;
                // DeviceName is reset on every event, while OS version, model and serial number
                // keep their previous values when the event carries empty strings.
                androidContext.AndroidDeviceProperty.DeviceName = string.Empty;
                if (!string.IsNullOrEmpty(arg.OSVersion))
                {
                    androidContext.AndroidDeviceProperty.DeviceOSVersion = arg.OSVersion;
                }
                if (!string.IsNullOrEmpty(arg.Model))
                {
                    androidContext.AndroidDeviceProperty.DeviceProductModel = arg.Model;
                }
                if (!string.IsNullOrEmpty(arg.SerialNumber))
                {
                    androidContext.AndroidDeviceProperty.SerialNumber = arg.SerialNumber;
                }
                
                // Example: with model "X1", NameWithType becomes the manufacturer enum's name
                // followed by "(X1)". When the model was never reported, it ends in empty
                // parentheses.
                androidContext.NameWithType = Enum.GetName(typeof(AndroidDeviceManufacture), manufacturer) + "(" + androidContext.AndroidDeviceProperty.DeviceProductModel + ")";
                // The old mode is captured before being overwritten; the offline-change check
                // after the switch needs it.
                AndroidDeviceConnectMode previousMode = androidContext.ConnectMode;
                androidContext.ConnectMode = arg.ModeCurrent;

                switch (arg.ModeCurrent)
                {
                    case AndroidDeviceConnectMode.ModeOpenDebug:
                        // Open-debug counts as neither authorized nor connected. The message goes
                        // both to the aggregator and to the debug-mode event, with OpenDebugMode
                        // false.
                        androidContext.AndroidDeviceProperty.Authorized = false;
                        androidContext.AndroidDeviceProperty.Connected = false;
                        AndroidDeviceDebugModeChangedMessage openDebugMsg = new AndroidDeviceDebugModeChangedMessage()
                        {
                            SerialNumber = arg.SerialNumber,
                            SerialKey = arg.SerialKey,
                            Manufacturer = androidContext.AndroidDeviceProperty.DeviceManufacture.ToString(),
                            Model = androidContext.AndroidDeviceProperty.DeviceProductModel,
                            OSVersion = androidContext.AndroidDeviceProperty.DeviceOSVersion,
                            ModeBefore = arg.ModeBefore,
                            ModeCurrent = arg.ModeCurrent,
                            OpenDebugMode = false,
                        };
                        _EventAggregator.Publish(openDebugMsg);
                        AndroidDeviceDebugModeChangedEvent?.Invoke(sender, openDebugMsg);
                        break;
                    case AndroidDeviceConnectMode.ModeCloseDebug:
                        // Close-debug also clears both Authorized and Connected.
                        androidContext.AndroidDeviceProperty.Authorized = false;
                        androidContext.AndroidDeviceProperty.Connected = false;
                        AndroidDeviceConnectCompleteMessage closeDebugMsg = new AndroidDeviceConnectCompleteMessage()
                        {
                            SerialNumber = arg.SerialNumber,
                            SerialKey = arg.SerialKey,
                            Manufacturer = androidContext.AndroidDeviceProperty.DeviceManufacture.ToString(),
                            Model = androidContext.AndroidDeviceProperty.DeviceProductModel,
                            OSVersion = androidContext.AndroidDeviceProperty.DeviceOSVersion,
                            ModeBefore = arg.ModeBefore,
                            ModeCurrent = arg.ModeCurrent,
                            Authorized = false
                        };
                        break;
                    case AndroidDeviceConnectMode.ModeUnauthorizedConnect:
                        androidContext.AndroidDeviceProperty.Authorized = false;
                        // Unauthorized devices count as connected but not authorized. The C# event
                        // here passes this service as sender, while the other events pass the
                        // manager.
                        androidContext.AndroidDeviceProperty.Connected = true;
                        AndroidDeviceUnauthorizedConnectMessage unauthorizedMsg = new AndroidDeviceUnauthorizedConnectMessage()
                        {
                            SerialNumber = arg.SerialNumber,
                            SerialKey = arg.SerialKey,
                            Manufacturer = androidContext.AndroidDeviceProperty.DeviceManufacture.ToString(),
                            Model = androidContext.AndroidDeviceProperty.DeviceProductModel,
                            OSVersion = androidContext.AndroidDeviceProperty.DeviceOSVersion,
                            ModeBefore = arg.ModeBefore,
                            ModeCurrent = arg.ModeCurrent
                        };
                        _EventAggregator.Publish(unauthorizedMsg);
                        if (AndroidDeviceUnauthorizedEvent != null)
                        {
                            AndroidDeviceUnauthorizedEvent(this, unauthorizedMsg);
                        }
                        break;
                    case AndroidDeviceConnectMode.OfflineConnect:
                        // Offline-connected devices are connected and unauthorized; this state is
                        // only published to the aggregator and has no C# event.
                        androidContext.AndroidDeviceProperty.Authorized = false;
                        androidContext.AndroidDeviceProperty.Connected = true;
                        AndroidDeviceOfflineConnectMessage offlineMsg = new AndroidDeviceOfflineConnectMessage()
                        {
                            SerialNumber = arg.SerialNumber,
                            SerialKey = arg.SerialKey,
                            Manufacturer = androidContext.AndroidDeviceProperty.DeviceManufacture.ToString(),
                            Model = androidContext.AndroidDeviceProperty.DeviceProductModel,
                            OSVersion = androidContext.AndroidDeviceProperty.DeviceOSVersion,
                            ModeBefore = arg.ModeBefore,
                            ModeCurrent = arg.ModeCurrent
                        };
                        _EventAggregator.Publish(offlineMsg);
                        break;
                    case AndroidDeviceConnectMode.AuthorizedConnect:
                        // The only state that sets Authorized true. Its message also carries the
                        // context's property object, in addition to the copied fields.
                        androidContext.AndroidDeviceProperty.Authorized = true;
                        androidContext.AndroidDeviceProperty.Connected = true;
                        AndroidDeviceAuthorizedConnectMessage authorizedMsg = new AndroidDeviceAuthorizedConnectMessage()
                        {
                            SerialNumber = arg.SerialNumber,
                            SerialKey = arg.SerialKey,
                            Manufacturer = androidContext.AndroidDeviceProperty.DeviceManufacture.ToString(),
                            Model = androidContext.AndroidDeviceProperty.DeviceProductModel,
                            OSVersion = androidContext.AndroidDeviceProperty.DeviceOSVersion,
                            ModeBefore = arg.ModeBefore,
                            ModeCurrent = arg.ModeCurrent,
                            AndroidDeviceProperty = androidContext.AndroidDeviceProperty
                        };
                        _EventAggregator.Publish(authorizedMsg);
                        if (AndroidDeviceAuthorizedEvent != null)
                        {
                            AndroidDeviceAuthorizedEvent(sender, authorizedMsg);
                        }
                        break;
                }

                // Leaving OfflineConnect for any other mode publishes an offline-connect-changed
                // message. A device first seen in a non-offline mode was already announced above,
                // so this only fires for a known device moving out of offline.
                if (previousMode == AndroidDeviceConnectMode.OfflineConnect && arg.ModeCurrent != AndroidDeviceConnectMode.OfflineConnect)
                {
                    _EventAggregator.Publish(new AndroidDeviceOfflineConnectChangedMessage() { SerialKey = arg.SerialKey });
                }
            }
        }

        #endregion

        #region Public Fileds

        /// <summary>
        /// if android device is Android device driver after driver installation complete then return true
        /// </summary>
        public bool AndroidSeviceInstallDriverComplete { get; private set; }

        #endregion

        /// <summary>
        /// Set on the first InstallDriverAndStrartADBSevice call, whatever its outcome.
        /// </summary>
        private bool InstallDeviceDriverValue;
        /// <summary>
        /// Set on the first call that gets past the install step, so the adb server starts and the
        /// state handler subscribes at most once.
        /// </summary>
        private bool StartListenningAndriodDeviceValue;

        #region Dispose Method of IAndroidDeviceService

        /// <summary>
        /// Kills any running driver installer and then asks the manager to kill other adb
        /// processes; the state-change subscription and the timers are left as they are.
        /// </summary>
        public void Dispose()
        {
            _AndroidDeviceManager.KillAndroidDeviceDriverInstaller();

            // kill other adb which is not working process
            AdbKillOtherADB();
        }

        public string GetAndroidDeviceSerialKey(IAndroidContext android)
        {
            string serialKey = string.Empty;

            // Reverse lookup from context to serial key; an empty map or an unknown context gives
            // an empty string rather than null.
            if (_dicDevices.Count > 0 && _dicDevices.ContainsValue(android))
            {
                serialKey = _dicDevices.FirstOrDefault(p => p.Value == android).Key;
            }
            return serialKey;
        }
        #endregion

        public List<IAndroidContext> Devices
        {
            // ToList returns a new list each call, so changing it does not change the tracked
            // devices.
            get { return _dicDevices.Values.ToList(); }
        }
        public int AdbKillOtherADB()
        {
            // Delegates directly to the manager and returns its code.
            return _AndroidDeviceManager.AdbKillOtherADB();
        }

        public int PushFile(string serialNum, string localFile, string remoteFile)
        {
            // Only pushes are logged; PullFile below passes through to the manager without
            // logging.
            _AppContext.WriteLog("IAndroidDeviceSevice.PushFile LocalPath = {0}, Android Path = {1}", localFile, remoteFile);
            return _AndroidDeviceManager.PushFile(serialNum, localFile, remoteFile);
        }

        public int PullFile(string serialNum, string remoteFile, string localFile)
        {
            return _AndroidDeviceManager.PullFile(serialNum, remoteFile, localFile);
        }

        private int StartListenningAndroidDeviceInternal(bool installAtFirst = true)
        {
            // With installAtFirst false and listening already started, the guard below returns
            // this -1. With install enabled and successful, the guard returns 0 instead.
            int errorCode = -1;

            if (_AndroidDeviceManager == null)
            {
                _AppContext.WriteLog("AndroidDeviceSevice.StartListenningAndroidDevice androidDeviceManager == null");
                return errorCode;
            }

            if (installAtFirst)
            {
                // When the install fails, its code is returned and neither the adb server nor the
                // listener is started.
                errorCode = InstallDriverAndStrartADBSevice();
                if (errorCode != 0)
                {
                    _AppContext.WriteLog("AndroidDeviceSevice.StartListenningAndroidDevice InstallDriverAndStrartADBSevice return error, control break!");
                    return errorCode;
                }   
            }

            if (StartListenningAndriodDeviceValue)
            {
                _AppContext.WriteLog("AndroidDeviceSevice.StartListenningAndroidDevice StartListenningAndroidDeviceInternal has been called!");
                return errorCode;
            }
            // The flag is set before the server starts, so a failure below still blocks later
            // attempts.
            StartListenningAndriodDeviceValue = true;

            // A failed adb server start is reported and logged, but the code still goes on to
            // subscribe and listen.
            errorCode = _AndroidDeviceManager.StartAndroidDeviceAdbServer(true);
            if (errorCode != 0)
            {
                WebLogService.GetInstance().GAReport(GA.Category.Connect, GA.Action.StartAdb, "Failed");
                _AppContext.WriteLog("AndroidDeviceSevice.StartListenningAndroidDevice StartAndroidDeviceAdbServer return errorCode = {0}!", errorCode);
            }
            else
                WebLogService.GetInstance().GAReport(GA.Category.Connect, GA.Action.StartAdb, "Success");
            // The handler subscribes once, guarded by the flag above, before listening starts, so
            // device events are received from the start.
            _AndroidDeviceManager.AndroidDeviceStateChangedEvent += new AndroidDeviceStateChangedBaseHandler(AndroidDeviceManager_AndroidDeviceStateChangedEvent);
            _AppContext.WriteLog("AndroidDeviceSevice.StartListenningAndroidDevice Call StartListenAndroidDevice.");
            errorCode = _AndroidDeviceManager.StartListenAndroidDevice();
            if (errorCode != 0)
            {
                _AppContext.WriteLog("AndroidDeviceSevice.StartListenningAndroidDevice StartListenAndroidDevice return errorCode = {0}!", errorCode);
            }

            // Returns the listen call's code, which replaces the earlier adb server result.
            return errorCode;
        }
    }
}
