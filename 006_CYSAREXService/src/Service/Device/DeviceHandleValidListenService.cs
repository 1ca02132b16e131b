/*
 * Runs one background loop, shared process-wide, that polls whether the connection handle of the
 * currently selected device is valid and raises an event when the recorded validity changes.
 * StartListenDeviceHandle launches the loop on a task; Pause and Continue gate it through an
 * AutoResetEvent, and Stop ends it at its next check, with Stop(true) also cancelling its token.
 * UpdateListenDeviceId and RemoveListenDeviceId choose the device, and the last reported state per
 * device lives in a dictionary under curDeviceIdLock. Each pass waits if paused, reads the device
 * id, checks the device is usable, probes the handle with retries, records any change, raises the
 * event outside the lock, then sleeps two seconds.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CYSAREX.Common.Data.Enum;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Helper;
using CYSAREX.Service.Event;
using CYSAREX.Service.Device;

namespace CYSAREX.Service.Service.Device
{
    /// <summary>
    /// 设备句柄有效性通知
    /// </summary>
    public class DeviceHandleValidNotifyArgs
    {
        /// <summary>
        /// Values are set only here; outside code can read them but not change them.
        /// </summary>
        public DeviceHandleValidNotifyArgs(string deviceId, bool isValid)
        {
            DeviceId = deviceId;
            IsValid = isValid;
        }
        public string DeviceId { get; protected set; }
        public bool IsValid { get; protected set; }
    }

    /// <summary>
    /// 设备句柄监控服务（一直监控当前选中设备的连接句柄，句柄失效发送通知）
    /// </summary>
    public class DeviceHandleValidListenService : IDeviceHandleValidListenService
    {
        private ApplicationContext _AppContext;
        private IEventAggregator _EventAggregator;
        private IDeviceManager _DeviceManager;
        /// <summary>
        /// One instance per process; later Instance calls ignore the context they pass.
        /// </summary>
        private static IDeviceHandleValidListenService serviceInstance = null;
        private static readonly object serviceInstanceLock = new object();

        /// <summary>
        /// The stored task is the continuation returned by ContinueWith, so it completes only after
        /// the fields have been cleared.
        /// </summary>
        private Task deviceHandleListenTask;
        private CancellationTokenSource deviceHandleListenTaskCTS;

        public event DeviceHandleValidListenServiceStartHandler DeviceHandleValidListenServiceStartEvent;
        public event DeviceHandleValidListenServiceCompleteHandler DeviceHandleValidListenServiceCompleteEvent;
        public event DeviceHandleValidListenServiceValidChangedHandler DeviceHandleValidListenServiceValidChangedEvent;

        /// <summary>
        /// Starts true, meaning no loop is running; DeviceHandleValidListen reads and clears it
        /// when a loop starts.
        /// </summary>
        private bool serviceInterrupted = true;
        private readonly object serviceInterruptedLock = new object();

        /// <summary>
        /// Last validity reported per device id; read and written only under curDeviceIdLock.
        /// </summary>
        private Dictionary<string, bool> dicDeviceIdHandle = new Dictionary<string, bool>();
        private string curDeviceId = string.Empty;
        private readonly object curDeviceIdLock = new object();

        private AutoResetEvent pauseAutoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Starts true, so a freshly started loop blocks in WaitOne on its first pass until
        /// Continue or Stop signals the event.
        /// </summary>
        private bool isPause = true;
        private readonly object pauseLock = new object();

        /// <summary>
        /// Retry counter for one probe cycle, reset to 0 after each cycle.
        /// </summary>
        private int _TryedCount = 0;
        private const int _TryMaxCount = 3;

        /// <summary>
        /// Protected, so instances come from Instance; the instance subscribes itself to the event
        /// aggregator when one is available.
        /// </summary>
        protected DeviceHandleValidListenService(ApplicationContext objAppContext)
        {
            _AppContext = objAppContext;
            _EventAggregator = objAppContext?.GetEventAggregator();
            _DeviceManager = _AppContext?.GetDeviceManager();

            _EventAggregator?.Subscribe(this);
        }

        public static IDeviceHandleValidListenService Instance(ApplicationContext objAppContext)
        {
            // Creation is checked under the lock so concurrent first calls build a single
            // instance.
            lock (serviceInstanceLock)
            {
                if (serviceInstance == null)
                {
                    serviceInstance = new DeviceHandleValidListenService(objAppContext);
                }
            }
            return serviceInstance;
        }

        /// <summary>
        /// 开始监听
        /// </summary>
        public void StartListenDeviceHandle()
        {
            DeviceHandleValidListen();
        }

        /// <summary>
        /// 停止，或彻底退出监听
        /// </summary>
        /// <param name="isExit">true 完全退出监听线程；false 停止监听</param>
        public void Stop(bool isExit = false)
        {
            // Wakes a paused loop first; otherwise it would stay blocked in WaitOne and never see
            // the interrupted flag. This also clears the paused state, so a later start runs
            // without Continue.
            lock (pauseLock)
            {
                if (isPause)
                {
                    isPause = false;
                    pauseAutoResetEvent.Set();
                }
            }

            lock (serviceInterruptedLock)
            {
                serviceInterrupted = true;
            }

            if (isExit)
            {
                // Only isExit cancels the token; plain Stop relies on the interrupted flag alone.
                deviceHandleListenTaskCTS?.Cancel();
            }
        }

        /// <summary>
        /// 暂停监听
        /// </summary>
        public void Pause()
        {
            // Only sets the flag; the loop finishes its current pass and blocks at the top of the
            // next one.
            lock (pauseLock)
            {
                if (!isPause)
                {
                    isPause = true;
                }
            }
        }

        /// <summary>
        /// 继续监听
        /// </summary>
        public void Continue()
        {
            // Set releases the loop blocked in WaitOne; when no loop is waiting, the event stays
            // signalled for the next WaitOne.
            lock (pauseLock)
            {
                if (isPause)
                {
                    isPause = false;
                    pauseAutoResetEvent.Set();
                }
            }
        }

        public void UpdateListenDeviceId(string deviceId)
        {
            // Blank ids are ignored, and the dictionary is kept, so a device seen before raises an
            // event only when its state changes.
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return;
            }

            lock (curDeviceIdLock)
            {
                curDeviceId = deviceId;
            }
        }

        public void RemoveListenDeviceId(string deviceId)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return;
            }

            // Forgetting the device's recorded state means its next check is treated as a first
            // result again.
            lock (curDeviceIdLock)
            {
                if (curDeviceId == deviceId)
                {
                    curDeviceId = string.Empty;
                }

                if (dicDeviceIdHandle.ContainsKey(deviceId))
                {
                    dicDeviceIdHandle.Remove(deviceId);
                }
            }
        }

        /// <summary>
        /// 句柄监控核心方法
        /// </summary>
        private void DeviceHandleValidListen()
        {
            // Reading and clearing the flag together tells whether a Stop came before this start.
            bool wasInterrupted;
            lock (serviceInterruptedLock)
            {
                wasInterrupted = serviceInterrupted;
                serviceInterrupted = false;
            }

            // A second start while the loop task is running and not stopped does nothing. A loop
            // still winding down after Stop is cancelled through its own token source instead,
            // and a new loop is started.
            if (deviceHandleListenTask != null && !deviceHandleListenTask.IsCompleted)
            {
                // Returns only when a live, unstopped loop with an uncancelled token already
                // exists.
                if (!wasInterrupted && deviceHandleListenTaskCTS != null && !deviceHandleListenTaskCTS.IsCancellationRequested)
                {
                    return;
                }
                // Dropping the old token source means the old loop's clean-up CompareExchange no
                // longer matches and leaves the new fields alone.
                deviceHandleListenTaskCTS?.Cancel();
                deviceHandleListenTaskCTS = null;
            }

            if (deviceHandleListenTaskCTS == null)
            {
                deviceHandleListenTaskCTS = new CancellationTokenSource();
            }

            // The loop keeps its own token source, so replacing the field later does not change
            // which token it watches.
            CancellationTokenSource listenCTS = deviceHandleListenTaskCTS;
            Task listenTask = null;
            listenTask = Task.Run(() =>
            {
                try
                {
                    // Raised on the background thread with null arguments.
                    DeviceHandleValidListenServiceStartEvent?.Invoke(this, null);

                    while (true)
                    {
                        if (serviceInterrupted || listenCTS.IsCancellationRequested)
                        {
                            break;
                        }

                        #region 暂停功能
                        bool? bPause = null;
                        lock (pauseLock)
                        {
                            bPause = isPause;
                        }
                        if (bPause != null && bPause.Value)
                        {
                            // No timeout: only Continue or Stop ends this wait, and cancelling the
                            // token alone does not.
                            pauseAutoResetEvent.WaitOne();
                        }
                        #endregion

                        #region 获取句柄次数
                        bool? bIsValid = null;

                        string deviceId;
                        lock (curDeviceIdLock)
                        {
                            deviceId = curDeviceId;
                        }

                            // With no device id, or an unusable device, no probe runs and bIsValid
                            // stays null, so nothing is recorded this pass.
                            if (!string.IsNullOrWhiteSpace(deviceId))
                            {
                                if (_DeviceManager == null)
                                {
                                    // The device manager is fetched again here when it was not
                                    // available at construction.
                                    _DeviceManager = _AppContext?.GetDeviceManager();
                                }

                                if (_DeviceManager != null)
                                {
                                    var deviceContext = _AppContext?.GetDeviceService()?.GetDevice(deviceId);
                                    if (CanQueryDevice(deviceContext))
                                    {
                                        // If a file named TestHandleValid.txt exists in the
                                        // working directory, the probe counts as invalid without
                                        // asking the device manager.
                                        string strPath = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), "TestHandleValid.txt");
                                        // An invalid result is retried: _TryedCount++ < 3 holds
                                        // for 0, 1 and 2, so there are at most four probes, with
                                        // one-second sleeps before the last three.
                                        do
                                        {
                                            if (bIsValid == false)
                                            {
                                                Thread.Sleep(1000);
                                            }

                                            if (serviceInterrupted || listenCTS.IsCancellationRequested)
                                            {
                                                break;
                                            }

                                            if (System.IO.File.Exists(strPath))
                                            {
                                                bIsValid = false;
                                            }
                                            else
                                            {
                                                bIsValid = _DeviceManager.IsDeviceHandleValid(deviceId);
                                            }

                                            // A valid result ends the retries at once.
                                            if (bIsValid != false)
                                            {
                                                break;
                                            }

                                        } while (this._TryedCount++ < _TryMaxCount);

                                        this._TryedCount = 0;
                                    }
                                }
                            }

                        // Null means no probe ran this pass.
                        if (bIsValid != null)
                        {
                            // The result is recorded under curDeviceIdLock only if the checked
                            // device is still the one being listened to.
                            DeviceHandleValidNotifyArgs objArgs = null;
                            lock (curDeviceIdLock)
                            {
                                // A result is dropped if the selected device changed while it was
                                // being probed.
                                if (curDeviceId == deviceId)
                                {
                                    if (dicDeviceIdHandle.ContainsKey(deviceId))
                                    {
                                        // An event is raised only when the stored state flips.
                                        if (dicDeviceIdHandle[deviceId] != bIsValid.Value)
                                        {
                                            dicDeviceIdHandle[deviceId] = bIsValid.Value;
                                            objArgs = new DeviceHandleValidNotifyArgs(deviceId, bIsValid.Value);
                                        }
                                    }
                                    else
                                    {
                                        // A device's first result is always stored and reported as
                                        // valid, whatever the probe said; e.g. a first probe of
                                        // false is reported as true, and the next false differs
                                        // and is reported as false.
                                        bIsValid = true;
                                        dicDeviceIdHandle.Add(deviceId, bIsValid.Value);
                                        objArgs = new DeviceHandleValidNotifyArgs(deviceId, bIsValid.Value);
                                    }
                                }
                            }
                            // The event is raised after the lock has been released.
                            if (objArgs != null)
                            {
                                DeviceHandleValidListenServiceValidChangedEvent?.Invoke(this, objArgs);
                            }
                        }
                        #endregion

                        if (serviceInterrupted || listenCTS.IsCancellationRequested)
                        {
                            break;
                        }

                        // Two seconds pass between checks, on top of any retry sleeps.
                        System.Threading.Thread.Sleep(2000);
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Raised whether the loop ended by flag, by cancellation or by an exception
                    // swallowed by the catch above.
                    DeviceHandleValidListenServiceCompleteEvent?.Invoke(this, null);
                }
            }, listenCTS.Token).ContinueWith(p =>
            {
                // Clears both fields after the task ends, if they still belong to this run, so
                // that the next start builds a new task and a new token source.
                Interlocked.CompareExchange(ref deviceHandleListenTask, null, listenTask);
                Interlocked.CompareExchange(ref deviceHandleListenTaskCTS, null, listenCTS);
            });
            deviceHandleListenTask = listenTask;
        }

        /// <summary>
        /// 检查设备是否达到了可查询连接句柄的条件
        /// </summary>
        /// <param name="objDeviceContext"></param>
        /// <returns></returns>
        private bool CanQueryDevice(IDeviceContext objDeviceContext)
        {
            // A device is probed only when it exists, is in Normal mode, is not locked and is
            // trusted.
            if (objDeviceContext == null
                || objDeviceContext.Mode != DeviceMode.Normal
                || objDeviceContext.IsLocked
                || !objDeviceContext.IsTrust)
            {
                return false;
            }

            return true;
        }
    }
}
