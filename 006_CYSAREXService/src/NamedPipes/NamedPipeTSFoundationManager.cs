/*
 * Acts as the client end of a request/reply bridge to a separate service process and implements
 * many manager interfaces by forwarding each call over a named pipe. Every interface method packs
 * its arguments into a JSON PipeMsg with a command enum. It sends the message on the pipe
 * registered under an interface-name key or StopPipeName, then turns the reply's Code or Data into
 * its return value, using -1, false or null when no reply comes back. Init builds the pipe table,
 * confirms the link with a heartbeat, attaches to a shared-memory block and two named events, and
 * starts a background reader. That reader decodes each pushed frame in OnMsgCallback, which either
 * updates the shared device table under _connectLock or publishes the message onward. Dispose
 * tears down the pipes, shared memory and event handles in a fixed order and collects any
 * failures.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.App;
using CYSAREX.Foundation.Data.Book;
using CYSAREX.Foundation.Data.Bookmark;
using CYSAREX.Foundation.Data.Calendar;
using CYSAREX.Foundation.Data.Contact;
using CYSAREX.Foundation.Data.DecreaseSqlite;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Data.File;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Data.Photo;
using CYSAREX.Foundation.Enums;
using CYSAREX.Foundation.Helper;
using CYSAREX.Foundation.Message;
using CYSAREX.Foundation.Message.App;
using CYSAREX.Foundation.Message.Book;
using CYSAREX.Foundation.Message.Bookmark;
using CYSAREX.Foundation.Message.Contact;
using CYSAREX.Foundation.Message.Device;
using CYSAREX.Foundation.Message.Files;
using CYSAREX.Foundation.Message.iTunesDecrypt;
using CYSAREX.Foundation.Message.Media;
using CYSAREX.Foundation.Message.Package;
using CYSAREX.Foundation.Message.Photo;
using CYSAREX.Service.Device;
using FileInfo = CYSAREX.Foundation.Data.File.FileInfo;

namespace CYSAREX.Service.NamedPipes
{
    /// <summary>
    /// Singleton proxy whose interface methods do no local work apart from the device table. Each
    /// method builds a PipeMsg and waits synchronously for the reply on one pipe, so a call takes
    /// as long as the other process takes to answer. The class also implements
    /// IHandle&lt;TSManagerMessage&gt;, and Init registers this instance with the event aggregator
    /// through Subscribe(this). Incoming callbacks run on the reader thread started by Init, not on
    /// the caller's thread.
    /// </summary>
    public class NamedPipeTSFoundationManager : NamedPipeTSFoundationBase, IDesktopManager, IFileManager, IBookManager, IBookmarkManager, ICalendarManager, IContactManager, IPhotoManager, IToolBoxManager, IProfileManager, IDeviceMediaManager, ILocalMediaManager, IAppManager, IPackageManager, IMediaAnalysizer, iTunesBackupDecrypter, IHandle<TSManagerMessage>, IHandle
    {
        /// <summary>
        /// Guards only the lazy creation of _instance in Instance. It is static because no instance
        /// exists yet when the first caller needs the lock.
        /// </summary>
        private static readonly object _objLock = new object();

        #region 属性

        /// <summary>
        /// Win32 event handle opened by Init. OnReadData blocks on it and treats the signalled
        /// state as "one frame is waiting in shared memory". ReleaseSharedMemory and Dispose also
        /// set it to wake a blocked reader. IntPtr.Zero means not open. The field is volatile
        /// because Init, ReleaseSharedMemory and Dispose write it on one thread while the reader
        /// thread reads it.
        /// </summary>
        private volatile IntPtr _readEvent = IntPtr.Zero;

        /// <summary>
        /// Second event handle, used in the opposite direction. The reader never waits on it; it
        /// sets it once after every pass, whether the frame decoded, failed, or the loop is
        /// exiting. IntPtr.Zero means not open.
        /// </summary>
        private volatile IntPtr _writeEvent = IntPtr.Zero;

        /// <summary>
        /// Mapping opened with OpenExisting, so this process only attaches to a block created
        /// elsewhere under the PID-based name and never creates it. Disposed after the view stream
        /// that was made from it.
        /// </summary>
        private MemoryMappedFile _mappedFile;

        /// <summary>
        /// View over bytes 0 to ShareMemorySize-1 of the mapping. Reads always seek back to offset
        /// 0, so the view holds one frame at a time: a 4-byte command, a 4-byte length, then the
        /// payload.
        /// </summary>
        private MemoryMappedViewStream _mappedStream;

        /// <summary>
        /// Serialises Cancel calls on _cancelToken with the reader thread's dispose-and-null of the
        /// same field. Because of this, a Cancel from ReleaseSharedMemory or Dispose either runs
        /// before the token is disposed or finds null.
        /// </summary>
        private readonly object _tokenLock = new object();

        /// <summary>
        /// Stops the reader loop. Init creates a new one per reader, and only the reader's own
        /// finally block disposes it and sets it to null.
        /// </summary>
        private CancellationTokenSource _cancelToken;
        /// <summary>
        /// The background reader started by Init. ReleaseSharedMemory joins it before disposing the
        /// stream it reads from, and then sets the field to null.
        /// </summary>
        private Thread _thread;

        public override string ProcessName => "TSFoundationManagerService";

        /// <summary>
        /// Prefix for every kernel object name built in this class. Pipes are
        /// {prefix}_{key}_receive_{pid} and {prefix}_{key}_return_{pid}, and the mapping is
        /// {prefix}_shared_mem_{pid}. For PID 1234 and key IFileManager, the write pipe is
        /// ts_foundation_manager_service_IFileManager_receive_1234.
        /// </summary>
        public override string ServicePrefix => "ts_foundation_manager_service";

        /// <summary>
        /// 10 * 1024 * 1024 = 10,485,760 bytes. Init maps exactly this many bytes from offset 0, so
        /// a frame (8 header bytes plus the payload) can occupy at most this much of the view.
        /// </summary>
        public override long ShareMemorySize => 10 * 1024 * 1024;


        private static NamedPipeTSFoundationManager _instance;
        /// <summary>
        /// Double-checked lazy creation. The unlocked null test keeps later reads lock-free. The
        /// second test inside the lock stops two threads that both saw null from each constructing
        /// an instance.
        /// </summary>
        public static NamedPipeTSFoundationManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new NamedPipeTSFoundationManager();
                        }
                    }
                }
                return _instance;
            }
        }
        #endregion


        #region 构造函数
        /// <summary>
        /// Private, so Instance is the only way to get the object. No pipes, memory or threads are
        /// created here; all of that waits for Init.
        /// </summary>
        private NamedPipeTSFoundationManager()
        {
        }
        #endregion

        #region 公开方法 - 实现TSFoundationServiceBase的初始化处理
        /// <summary>
        /// Brings the link up in a fixed order and returns false at the first failed step. The
        /// steps are: subscribe to the aggregator once, base.Init, rebuild the pipe table,
        /// heartbeat, attach shared memory, open both events, start the reader. A second call is
        /// allowed, because old pipes are disposed and ReleaseSharedMemory stops the earlier reader
        /// and closes old handles before new ones are opened. Any exception is logged, shared
        /// memory is released inside its own try, and false is returned.
        /// </summary>
        public override bool Init()
        {
            try
            {
                // The aggregator is fetched and subscribed only while _eventAggregator is still
                // null, so repeated Init calls do not register this instance twice.
                if (_eventAggregator == null)
                {
                    _eventAggregator = IoC.Get<ApplicationContext>().GetEventAggregator();
                    _eventAggregator.Subscribe(this);
                }
                // Runs after the subscription, so if base.Init fails the instance stays subscribed
                // even though Init returns false.
                if (!base.Init()) return false;
                // One pipe pair per key: sixteen interface-name literals plus StopPipeName.
                // Interface methods send on nameof(...) keys or the literal "IDeviceManager".
                // Handle(TSManagerMessage) looks entries up by message.PipeName. A key missing
                // from this list therefore has no PipeInfo in _pipeDic.
                var lstPipeKey = new List<string> { "IDeviceManager", "IDesktopManager", "IFileManager", 
                    "IBookManager", "IBookmarkManager", "ICalendarManager", 
                    "IContactManager", "IPhotoManager", "IToolBoxManager", "IProfileManager","iTunesBackupDecrypter","IDeviceMediaManager","ILocalMediaManager","IAppManager","IPackageManager","IMediaAnalysizer",
                    StopPipeName };
                // Disposes and drops any PipeInfo left from an earlier Init before the new set is
                // created.
                foreach (var pipe in _pipeDic.Values)
                {
                    pipe.Dispose();
                }
                _pipeDic.Clear();
                // Every key gets its own PipeInfo with PID-suffixed names. Interface calls and
                // stop requests therefore travel on different pipes.
                foreach (var key in lstPipeKey)
                {

                    // WritePipeName ends in _receive_ and ReadPipeName in _return_. SendMsg writes
                    // requests to WritePipe and reads replies from ReadPipe. The PID suffix ties
                    // every name to this process.
                    var info = new PipeInfo
                    {
                        WritePipeName = $"{ServicePrefix}_{key}_receive_{Win32Helper.CurrentProcessPid}",
                        ReadPipeName = $"{ServicePrefix}_{key}_return_{Win32Helper.CurrentProcessPid}",
                        PipeKey = key
                    };
                    // _pipeDic was just cleared. If two keys in the list were equal, TryAdd would
                    // keep the first PipeInfo and skip the second, whose InitEvent would still run
                    // on an object no longer stored.
                    _pipeDic.TryAdd(key, info);
                    info.InitEvent();
                }
                #region 心跳处理
                // Round-trip check over the IDeviceManager pipe before shared memory is touched.
                // Init continues only when a reply is parsed and its Code is 0.
                var msg = new PipeMsg<string> { Cmd = TSKeepAliveMessageType.Heartbeat };
                var heartBeatRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
                // No reply (pipe missing, empty answer) or any non-zero Code fails Init here. At
                // this point the pipes exist but no shared memory, events or reader have been set
                // up yet.
                if (pipeMsg == null || pipeMsg.Code != 0) return false;
                #endregion

                //共享内存
                ReleaseSharedMemory();
                // Releasing first stops a reader from an earlier Init and closes its handles
                // before reattaching. OpenExisting throws if no mapping with this name exists, and
                // the catch below turns that into a false return.
                _mappedFile = MemoryMappedFile.OpenExisting($"{ServicePrefix}_shared_mem_{Win32Helper.CurrentProcessPid}",
                    MemoryMappedFileRights.ReadWriteExecute);
                // ReadWriteExecute matches the rights requested when opening the mapping. The view
                // starts at offset 0 and spans ShareMemorySize bytes.
                _mappedStream = _mappedFile?.CreateViewStream(0,
                    ShareMemorySize, MemoryMappedFileAccess.ReadWriteExecute);
                // Both failure paths below release whatever was opened so far, so the next Init
                // starts from closed handles.
                if (_mappedFile == null || _mappedStream == null)
                {
                    ReleaseSharedMemory();
                    return false;
                }
                // The event names extend the mapping name with _event_r and _event_w. For PID
                // 1234, the read event is ts_foundation_manager_service_shared_mem_1234_event_r.
                var readEventName =
                    new StringBuilder($"{ServicePrefix}_shared_mem_{Win32Helper.CurrentProcessPid}_event_r");
                var writeEventName =
                    new StringBuilder($"{ServicePrefix}_shared_mem_{Win32Helper.CurrentProcessPid}_event_w");

                // EVENT_ALL_ACCESS
                _readEvent = Win32Helper.OpenEvent(
                    0x1F0003u,
                    0,
                    readEventName);
                // In both OpenEvent calls the 0 is bInheritHandle = FALSE, so child processes do
                // not inherit the handles. OpenEvent returns IntPtr.Zero when the named event does
                // not exist, which the next check catches.
                _writeEvent = Win32Helper.OpenEvent(
                    0x1F0003u,
                    0,
                    writeEventName);
                // Both events are required. If either failed to open, the mapping, view and
                // whichever event did open are all released, and Init fails.
                if (_readEvent == IntPtr.Zero || _writeEvent == IntPtr.Zero)
                {
                    ReleaseSharedMemory();
                    return false;
                }

                // A fresh token for this reader. The previous reader disposed and cleared its own
                // token on exit, and ReleaseSharedMemory waited for that exit.
                _cancelToken = new CancellationTokenSource();
                // Started only after the mapping, view and both events are valid, so the reader's
                // first wait is on an open handle.
                _thread = new Thread(() => OnReadData());
                _thread.IsBackground = true;
                // SetApartmentState must be called before Start, which is the order here.
                // IsBackground lets the process end while this thread is still blocked waiting on
                // the read event.
                _thread.SetApartmentState(ApartmentState.STA);
                _thread.Start();
                // Success is logged only after the reader thread has started.
                LoggerHelper.Info($"init {ProcessName} success");
                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged at Info level with the exception attached. Execution then
                // falls through to return false.
                LoggerHelper.Info($"{ProcessName} init failed", ex);
                // Cleanup after a failure is wrapped in its own try so a second exception during
                // release does not escape Init.
                try
                {
                    ReleaseSharedMemory();
                }
                catch { }
            }

            // Reached only through the catch block; every path inside the try returns explicitly.
            return false;
        }
        #endregion

        #region 私有方法 - 共享内存交互

        /// <summary>
        /// Stops the reader thread and releases the shared memory view, mapping and event handles.
        /// </summary>
        private void ReleaseSharedMemory()
        {
            // Cancel runs under _tokenLock so it cannot interleave with the reader disposing the
            // token. The ?. covers a token already set to null by a reader that has exited.
            lock (_tokenLock)
            {
                _cancelToken?.Cancel();
            }
            // Cancel alone cannot wake the reader, which is blocked in WaitForSingleObject with no
            // timeout. Setting the read event makes the wait return 0. The reader then sees the
            // cancellation, runs its finally steps and exits.
            if (_readEvent != IntPtr.Zero) Win32Helper.SetEvent(_readEvent);
            // Waits for the reader to stop touching _mappedStream before the stream is disposed.
            // Skipped when this runs on the reader thread itself, where joining would wait on its
            // own exit.
            if (_thread != null && _thread != Thread.CurrentThread) _thread.Join();
            _thread = null;
            // Order matters: the view stream is disposed before the mapping it came from, and both
            // only after the reader has been joined.
            _mappedStream?.Dispose();
            _mappedStream = null;
            _mappedFile?.Dispose();
            _mappedFile = null;
            // Handles are closed and set to IntPtr.Zero, so a later call skips them and
            // OnReadData's zero checks treat them as closed.
            if (_writeEvent != IntPtr.Zero) Win32Helper.CloseHandle(_writeEvent);
            _writeEvent = IntPtr.Zero;
            if (_readEvent != IntPtr.Zero) Win32Helper.CloseHandle(_readEvent);
            _readEvent = IntPtr.Zero;
        }

        /// <summary>
        /// Reader loop on the background thread. Each pass blocks until the read event is
        /// signalled, then parses one frame from offset 0 of shared memory and passes it to
        /// OnMsgCallback. It then resets the read event and sets the write event. An exception in
        /// one pass is logged and the loop waits for the next signal. The loop ends when the wait
        /// fails, the stream is gone or cancellation is requested; on exit the token is disposed
        /// and cleared under _tokenLock.
        /// </summary>
        private void OnReadData()
        {
            try
            {
                // Read without the lock. While this loop runs, the only code that sets
                // _cancelToken to null is this method's own finally block.
                while (!_cancelToken.IsCancellationRequested)
                {
                    try
                    {
                        // uint.MaxValue is INFINITE and 0 is WAIT_OBJECT_0, so any other result (a
                        // failed or abandoned wait) ends the thread. The checks after waking are
                        // what let ReleaseSharedMemory and Dispose stop the loop by setting the
                        // event. A return here still runs the inner finally, which sets the write
                        // event once more.
                        if (Win32Helper.WaitForSingleObject(_readEvent, uint.MaxValue) != 0 || _mappedStream == null ||
                            _cancelToken == null || _cancelToken.IsCancellationRequested) return;
                        // Seeking to 0 on every pass means one frame is read per signal; the
                        // mapping is not treated as a queue.
                        _mappedStream.Seek(0, SeekOrigin.Begin);
                        var buf = new byte[4];
                        _mappedStream.Read(buf, 0, buf.Length);
                        // The header is two Int32 values decoded by BitConverter in host byte
                        // order (little-endian on x86/x64): first the command, then the payload
                        // length. Example: bytes 05 00 00 00 0C 00 00 00 give cmd 5 and len 12, so
                        // the next 12 bytes are the payload.
                        var cmd = BitConverter.ToInt32(buf, 0);
                        // Clears the 4-byte buffer before reusing it for the length field. Only if
                        // a read returned fewer than four bytes would stale bytes otherwise
                        // remain.
                        Array.Clear(buf, 0, buf.Length);
                        _mappedStream.Read(buf, 0, buf.Length);
                        var len = BitConverter.ToInt32(buf, 0);
                        // The payload buffer is sized from the header. With len 0 the loop below
                        // does not run, and an empty array reaches OnMsgCallback, which decodes it
                        // to an empty string.
                        buf = new byte[len];
                        var bytes = 0;
                        // Stream.Read may return fewer bytes than requested, so reading repeats
                        // from the current offset until len bytes are in the buffer. Example: len
                        // 3000 read as 2048 and then 952 takes bytes from 0 to 2048 to 3000 and
                        // exits.
                        while (bytes < len)
                        {
                            var n = _mappedStream.Read(buf, bytes, len - bytes);
                            bytes = bytes + n;
                        }

                        // Commands that are not a defined MessageCallbackType value are dropped
                        // silently. The frame is still acknowledged by the finally block below.
                        if (Enum.IsDefined(typeof(MessageCallbackType), cmd))
                            OnMsgCallback((MessageCallbackType)cmd, buf);
                    }
                    catch (Exception ex)
                    {
                        // A failed read or handler exception is logged, and the loop goes back to
                        // waiting for the next signal.
                        LoggerHelper.Info($"{ProcessName} callback read failed", ex);
                    }
                    finally
                    {
                        // Runs after every pass, including the early returns and after exceptions.
                        // The read event is reset so the next wait blocks until a new signal, and
                        // the write event is set. Setting the write event is the only signal this
                        // side gives back after a frame.
                        try
                        {
                            if (_readEvent != IntPtr.Zero)
                            {
                                Win32Helper.ResetEvent(_readEvent);
                            }

                            if (_writeEvent != IntPtr.Zero)
                            {
                                Win32Helper.SetEvent(_writeEvent);
                            }
                        }
                        catch { }
                    }
                }
            }
            catch
            {
                // ignored
            }
            finally
            {
                // The token is disposed under _tokenLock. A Cancel from ReleaseSharedMemory or
                // Dispose therefore runs before the dispose or sees null afterwards. Errors here
                // are swallowed because the thread is ending anyway.
                lock (_tokenLock)
                {
                    try
                    {
                        _cancelToken?.Dispose();
                        _cancelToken = null;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Synchronous request/reply on one PipeInfo, so it overrides the base's PipeInfo-level
        /// send. The steps are: ResetEvent, write the UTF-8 JSON, flush, wait for the pipe to
        /// drain, and read the reply in 1 KB chunks until the message is complete. It then
        /// deserializes the reply as PipeMsg&lt;T&gt; and, only if an object came back, calls
        /// WaitEvent. SetEvent in the finally runs on every exit. Returns null when either pipe is
        /// missing or nothing was read. Write and read exceptions propagate after SetEvent.
        /// </summary>
        protected override PipeMsg<T> SendMsg<T>(PipeInfo info, string json)
        {
            try
            {
                // ResetEvent runs before anything is written, and WaitEvent only after a reply is
                // parsed. Any WaitEvent in this call therefore comes after this request's reset.
                info.ResetEvent();
                // Returns null when the pipes were never opened; the finally still calls SetEvent.
                // Callers map null to -1, false, 0, an empty string or null depending on their
                // return type.
                if (info.WritePipe == null || info.ReadPipe == null)
                {
                    return null;
                }
                // The request is the whole JSON text as UTF-8 with no length prefix. The reply
                // loop below relies on pipe message boundaries instead.
                var buf = Encoding.UTF8.GetBytes(json);
                info.WritePipe.Write(buf, 0, buf.Length);
                info.WritePipe.Flush();
                // WaitForPipeDrain blocks until the other end has read every written byte, so
                // reading the reply starts only after the request was consumed.
                info.WritePipe.WaitForPipeDrain();
                var lst = new List<byte>();
                buf = new byte[1024];
                var n = 0;
                // Message-mode read: the loop repeats while the last read returned data and
                // IsMessageComplete is false. Example: a 2500-byte reply arrives as 1024, 1024 and
                // 452 bytes, and after the third read the message is complete with 2500 bytes in
                // lst. A zero-byte read also ends the loop.
                do
                {
                    n = info.ReadPipe.Read(buf, 0, buf.Length);
                    if (n > 0)
                    {
                        lst.AddRange(buf.Take(n));
                    }
                } while (n > 0 && !info.ReadPipe.IsMessageComplete);
                // Decoding happens once after all chunks are joined, so a multi-byte UTF-8
                // character split across two 1024-byte reads still decodes correctly. An empty
                // reply gives null.
                var jsonStr = lst.Count > 0 ? Encoding.UTF8.GetString(lst.ToArray(), 0, lst.Count) : null;
                var ret = jsonStr?.JsonDerialize<PipeMsg<T>>();
                // WaitEvent is called only when a reply object was produced. A missing or unparsed
                // reply returns straight away.
                if (ret != null)
                {
                    info.WaitEvent();
                }
                return ret;
            }
            finally
            {
                // SetEvent runs on every exit path, including the null return above and exceptions
                // thrown by the write or read.
                info.SetEvent();
            }
        }

        /// <summary>
        /// Maps one frame to a typed message. The payload is decoded as UTF-8 JSON and deserialized
        /// into the class chosen by its MessageCallbackType. The fourteen trust, connect and
        /// disconnect types go to the private Handle overloads, which update _deviceDic and are
        /// never published. Every other type with a case is published under its _msgTypeDic key. A
        /// TSManagerMessage with no _msgTypeDic entry is published under its own PipeName instead.
        /// Types without a case, or payloads that deserialize to null, are dropped.
        /// </summary>
        private void OnMsgCallback(MessageCallbackType type, byte[] buffer)
        {
            //判断buffer是否为空，由于读到的数据为空，导致的异常，会提示和设备有异常
            if (buffer == null)
            {
                // Logs the callback type and drops the frame without publishing anything.
                LoggerHelper.Info($"Callback: {type} buffer is null");
                return;            
            }
            // Stays null for the fourteen device-state cases and for any type without a case,
            // which sends both to the early return after the switch.
            object msg = null;
            // The whole buffer is decoded, so the payload must be exactly the JSON text with no
            // padding after it.
            var json = Encoding.UTF8.GetString(buffer);
            switch (type)
            {
                // The device-state cases call the Handle overloads at the end of this class on the
                // reader thread. Those overloads take _connectLock and may call SetActiveDevice or
                // IsDeviceHandleValid, which send pipe requests from this same thread.
                case MessageCallbackType.DeviceTrustConnectStartMessage:
                    Handle(json.JsonDerialize<DeviceTrustConnectStartMessage>());
                    break;
                case MessageCallbackType.DeviceTrustConnectFinishMessage:
                    Handle(json.JsonDerialize<DeviceTrustConnectFinishMessage>());
                    break;
                case MessageCallbackType.DeviceNormalConnectSuccessMessage:
                    Handle(json.JsonDerialize<DeviceNormalConnectSuccessMessage>());
                    break;
                case MessageCallbackType.DeviceNormalConnectFailureMessage:
                    Handle(json.JsonDerialize<DeviceNormalConnectFailureMessage>());
                    break;
                case MessageCallbackType.DeviceNormalDisconnectSuccessMessage:
                    Handle(json.JsonDerialize<DeviceNormalDisconnectSuccessMessage>());
                    break;
                case MessageCallbackType.DeviceNormalDisconnectFailureMessage:
                    Handle(json.JsonDerialize<DeviceNormalDisconnectFailureMessage>());
                    break;
                case MessageCallbackType.DeviceDfuConnectSuccessMessage:
                    Handle(json.JsonDerialize<DeviceDfuConnectSuccessMessage>());
                    break;
                case MessageCallbackType.DeviceDfuConnectFailureMessage:
                    Handle(json.JsonDerialize<DeviceDfuConnectFailureMessage>());
                    break;
                case MessageCallbackType.DeviceDfuDisconnectSuccessMessage:
                    Handle(json.JsonDerialize<DeviceDfuDisconnectSuccessMessage>());
                    break;
                case MessageCallbackType.DeviceDfuDisconnectFailureMessage:
                    Handle(json.JsonDerialize<DeviceDfuDisconnectFailureMessage>());
                    break;
                case MessageCallbackType.DeviceRecoveryConnectSuccessMessage:
                    Handle(json.JsonDerialize<DeviceRecoveryConnectSuccessMessage>());
                    break;
                case MessageCallbackType.DeviceRecoveryConnectFailureMessage:
                    Handle(json.JsonDerialize<DeviceRecoveryConnectFailureMessage>());
                    break;
                case MessageCallbackType.DeviceRecoveryDisconnectSuccessMessage:
                    Handle(json.JsonDerialize<DeviceRecoveryDisconnectSuccessMessage>());
                    break;
                case MessageCallbackType.DeviceRecoveryDisconnectFailureMessage:
                    Handle(json.JsonDerialize<DeviceRecoveryDisconnectFailureMessage>());
                    break;
                // From here on each case only deserializes into msg, and publishing happens once
                // after the switch. A new callback type therefore needs both a case here and an
                // entry in _msgTypeDic (or to be TSManagerMessage) to reach anyone.
                case MessageCallbackType.DeviceBackupBeginMessage:
                    msg = json.JsonDerialize<DeviceBackupBeginMessage>();
                    break;
                case MessageCallbackType.DeviceBackupFinishMessage:
                    msg = json.JsonDerialize<DeviceBackupFinishMessage>();
                    break;
                case MessageCallbackType.DeviceBackupStopMessage:
                    msg = json.JsonDerialize<DeviceBackupStopMessage>();
                    break;
                case MessageCallbackType.DeviceBackupFailMessage:
                    msg = json.JsonDerialize<DeviceBackupFailMessage>();
                    break;
                case MessageCallbackType.DeviceBackupReadyMessage:
                    msg = json.JsonDerialize<DeviceBackupReadyMessage>();
                    break;
                case MessageCallbackType.DeviceBackupReadyCompleteMessage:
                    msg = json.JsonDerialize<DeviceBackupReadyCompleteMessage>();
                    break;
                case MessageCallbackType.DeviceBackingUpProgressMessage:
                    msg = json.JsonDerialize<DeviceBackingUpProgressMessage>();
                    break;
                case MessageCallbackType.DeviceBackupDidBackupFileMessage:
                    msg = json.JsonDerialize<DeviceBackupDidBackupFileMessage>();
                    break;
                case MessageCallbackType.DeviceBackupMoveFilesBeginMessage:
                    msg = json.JsonDerialize<DeviceBackupMoveFilesBeginMessage>();
                    break;
                case MessageCallbackType.DeviceBackupMoveFilesProgressMessage:
                    msg = json.JsonDerialize<DeviceBackupMoveFilesProgressMessage>();
                    break;
                case MessageCallbackType.DeviceBackupMoveFilesFinishMessage:
                    msg = json.JsonDerialize<DeviceBackupMoveFilesFinishMessage>();
                    break;
                case MessageCallbackType.DeviceBackupRemoveFilesBeginMessage:
                    msg = json.JsonDerialize<DeviceBackupRemoveFilesBeginMessage>();
                    break;
                case MessageCallbackType.DeviceBackupRemoveFilesProgressMessage:
                    msg = json.JsonDerialize<DeviceBackupRemoveFilesProgressMessage>();
                    break;
                case MessageCallbackType.DeviceBackupRemoveFilesFinishMessage:
                    msg = json.JsonDerialize<DeviceBackupRemoveFilesFinishMessage>();
                    break;
                case MessageCallbackType.DeviceBackupPasscodeShowedMessage:
                    msg = json.JsonDerialize<DeviceBackupPasscodeShowedMessage>();
                    break;
                case MessageCallbackType.DeviceRestoreBeginMessage:
                    msg = json.JsonDerialize<DeviceRestoreBeginMessage>();
                    break;
                case MessageCallbackType.DeviceRestoreFinishMessage:
                    msg = json.JsonDerialize<DeviceRestoreFinishMessage>();
                    break;
                case MessageCallbackType.DeviceRestoreFailMessage:
                    msg = json.JsonDerialize<DeviceRestoreFailMessage>();
                    break;
                case MessageCallbackType.DeviceRestoreReadyMessage:
                    msg = json.JsonDerialize<DeviceRestoreReadyMessage>();
                    break;
                case MessageCallbackType.DeviceRestoreReadyCompleteMessage:
                    msg = json.JsonDerialize<DeviceRestoreReadyCompleteMessage>();
                    break;
                case MessageCallbackType.DeviceRestoreProgressMessage:
                    msg = json.JsonDerialize<DeviceRestoreProgressMessage>();
                    break;
                case MessageCallbackType.DeviceCheckFirmwareStartedMessage:
                    msg = json.JsonDerialize<DeviceCheckFirmwareStartedMessage>();
                    break;
                case MessageCallbackType.DeviceCheckFirmwareInfoMessage:
                    msg = json.JsonDerialize<DeviceCheckFirmwareInfoMessage>();
                    break;
                case MessageCallbackType.DeviceCheckFirmwareCompletedMessage:
                    msg = json.JsonDerialize<DeviceCheckFirmwareCompletedMessage>();
                    break;
                case MessageCallbackType.DeviceCheckFirmwareCanceledMessage:
                    msg = json.JsonDerialize<DeviceCheckFirmwareCanceledMessage>();
                    break;
                case MessageCallbackType.DeviceDownloadFirmwareStartedMessage:
                    msg = json.JsonDerialize<DeviceDownloadFirmwareStartedMessage>();
                    break;
                case MessageCallbackType.DeviceDownloadFirmwareProgressMessage:
                    msg = json.JsonDerialize<DeviceDownloadFirmwareProgressMessage>();
                    break;
                case MessageCallbackType.DeviceDownloadFirmwareCompletedMessage:
                    msg = json.JsonDerialize<DeviceDownloadFirmwareCompletedMessage>();
                    break;
                case MessageCallbackType.DeviceDownloadFirmwareCanceledMessage:
                    msg = json.JsonDerialize<DeviceDownloadFirmwareCanceledMessage>();
                    break;
                case MessageCallbackType.DeviceRepairStartedMessage:
                    msg = json.JsonDerialize<DeviceRepairStartedMessage>();
                    break;
                case MessageCallbackType.DeviceRepairProgressMessage:
                    msg = json.JsonDerialize<DeviceRepairProgressMessage>();
                    break;
                case MessageCallbackType.DeviceRepairCompletedMessage:
                    msg = json.JsonDerialize<DeviceRepairCompletedMessage>();
                    break;
                case MessageCallbackType.DeviceRepairStartedCountMessage:
                    msg = json.JsonDerialize<DeviceRepairStartedCountMessage>();
                    break;
                case MessageCallbackType.DeviceRepairCompletedCountMessage:
                    msg = json.JsonDerialize<DeviceRepairCompletedCountMessage>();
                    break;
                case MessageCallbackType.DeviceRepairCheckStartedMessage:
                    msg = json.JsonDerialize<DeviceRepairCheckStartedMessage>();
                    break;
                case MessageCallbackType.DeviceRepairCheckProgressMessage:
                    msg = json.JsonDerialize<DeviceRepairCheckProgressMessage>();
                    break;
                case MessageCallbackType.DeviceRepairCheckCompletedMessage:
                    msg = json.JsonDerialize<DeviceRepairCheckCompletedMessage>();
                    break;
                case MessageCallbackType.DeviceRepairExtractStartedMessage:
                    msg = json.JsonDerialize<DeviceRepairExtractStartedMessage>();
                    break;
                case MessageCallbackType.DeviceRepairExtractProgressMessage:
                    msg = json.JsonDerialize<DeviceRepairExtractProgressMessage>();
                    break;
                case MessageCallbackType.DeviceRepairExtractCompletedMessage:
                    msg = json.JsonDerialize<DeviceRepairExtractCompletedMessage>();
                    break;
                // Enum member names and class names do not always match here: BookProgressStart
                // maps to BookProgressStartMessage and BookProgressFinish to
                // BookProgressFinishMessage. Each case has to be checked on its own.
                case MessageCallbackType.BookProgressStart:
                    msg = json.JsonDerialize<BookProgressStartMessage>();
                    break;
                case MessageCallbackType.BookProgressMessage:
                    msg = json.JsonDerialize<BookProgressMessage>();
                    break;
                case MessageCallbackType.BookProgressFinish:
                    msg = json.JsonDerialize<BookProgressFinishMessage>();
                    break;
                case MessageCallbackType.BookQueryMessage:
                    msg = json.JsonDerialize<BookQueryMessage>();
                    break;
                case MessageCallbackType.BookmarkQueryCompletedMessage:
                    msg = json.JsonDerialize<BookmarkQueryCompletedMessage>();
                    break;
                case MessageCallbackType.BookmarkImportBeginMessage:
                    msg = json.JsonDerialize<BookmarkImportBeginMessage>();
                    break;
                case MessageCallbackType.BookmarkImportCompletedMessage:
                    msg = json.JsonDerialize<BookmarkImportCompletedMessage>();
                    break;
                case MessageCallbackType.BookmarkFolderImportBeginMessage:
                    msg = json.JsonDerialize<BookmarkFolderImportBeginMessage>();
                    break;
                case MessageCallbackType.BookmarkFolderImportCompletedMessage:
                    msg = json.JsonDerialize<BookmarkFolderImportCompletedMessage>();
                    break;
                case MessageCallbackType.BookmarkDeleteBeginMessage:
                    msg = json.JsonDerialize<BookmarkDeleteBeginMessage>();
                    break;
                case MessageCallbackType.BookmarkDeleteCompletedMessage:
                    msg = json.JsonDerialize<BookmarkDeleteCompletedMessage>();
                    break;
                case MessageCallbackType.BookmarkFolderDeleteBeginMessage:
                    msg = json.JsonDerialize<BookmarkFolderDeleteBeginMessage>();
                    break;
                case MessageCallbackType.BookmarkFolderDeleteCompletedMessage:
                    msg = json.JsonDerialize<BookmarkFolderDeleteCompletedMessage>();
                    break;
                case MessageCallbackType.ImportContactBegin:
                    msg = json.JsonDerialize<ImportContactBegin>();
                    break;
                case MessageCallbackType.ImportContactEnd:
                    msg = json.JsonDerialize<ImportContactEnd>();
                    break;
                case MessageCallbackType.ImportContactMessage:
                    msg = json.JsonDerialize<ImportContactMessage>();
                    break;
                case MessageCallbackType.DeleteContactBegin:
                    msg = json.JsonDerialize<DeleteContactBegin>();
                    break;
                case MessageCallbackType.DeleteContactEnd:
                    msg = json.JsonDerialize<DeleteContactEnd>();
                    break;
                case MessageCallbackType.ContactAndGroupQueryMessage:
                    msg = json.JsonDerialize<ContactAndGroupQueryMessage>();
                    break;
                case MessageCallbackType.ContactAndGroupQueryCompletedMessage:
                    msg = json.JsonDerialize<ContactAndGroupQueryCompletedMessage>();
                    break;
                case MessageCallbackType.LoadFileProgressMessage:
                    msg = json.JsonDerialize<LoadFileProgressMessage>();
                    break;
                case MessageCallbackType.LoadFileStartMessage:
                    msg = json.JsonDerialize<LoadFileStartMessage>();
                    break;
                case MessageCallbackType.LoadFileEndMessage:
                    msg = json.JsonDerialize<LoadFileEndMessage>();
                    break;
                case MessageCallbackType.LoadFileSuccessMessage:
                    msg = json.JsonDerialize<LoadFileSuccessMessage>();
                    break;
                case MessageCallbackType.LoadFileFailedMessage:
                    msg = json.JsonDerialize<LoadFileFailedMessage>();
                    break;
                case MessageCallbackType.LoadFilesStartMessage:
                    msg = json.JsonDerialize<LoadFilesStartMessage>();
                    break;
                case MessageCallbackType.LoadFilesEndMessage:
                    msg = json.JsonDerialize<LoadFilesEndMessage>();
                    break;
                case MessageCallbackType.LoadFilesFailedMessage:
                    msg = json.JsonDerialize<LoadFilesFailedMessage>();
                    break;
                case MessageCallbackType.LoadFilesProgressMessage:
                    // LoadFilesProgressMessage deserializes to LoadFilesProgressInfo, not to a
                    // class named after the enum member.
                    msg = json.JsonDerialize<LoadFilesProgressInfo>();
                    break;
                case MessageCallbackType.ScanFileMessage:
                    msg = json.JsonDerialize<ScanFileMessage>();
                    break;
                case MessageCallbackType.PhotoTraverseBeginMessage:
                    msg = json.JsonDerialize<PhotoTraverseBeginMessage>();
                    break;
                case MessageCallbackType.PhotoTraversingMessage:
                    // Photo traversal goes through JsonConvert with PointFJsonConverter, not the
                    // JsonDerialize extension used by nearly every other case, so PointF members
                    // in this message are read by that converter.
                    msg = JsonConvert.DeserializeObject<PhotoTraversingMessage>(json, new PointFJsonConverter());
                    break;
                case MessageCallbackType.PhotoTraverseFinishMessage:
                    msg = json.JsonDerialize<PhotoTraverseFinishMessage>();
                    break;
                case MessageCallbackType.PhotoImportBeginMessage:
                    msg = json.JsonDerialize<PhotoImportBeginMessage>();
                    break;
                case MessageCallbackType.PhotoImportingMessage:
                    msg = json.JsonDerialize<PhotoImportingMessage>();
                    break;
                case MessageCallbackType.PhotoImportFinishMessage:
                    msg = json.JsonDerialize<PhotoImportFinishMessage>();
                    break;
                case MessageCallbackType.PhotoImportSucceedMessage:
                    msg = json.JsonDerialize<PhotoImportSucceedMessage>();
                    break;
                case MessageCallbackType.PhotoImportFailedMessage:
                    msg = json.JsonDerialize<PhotoImportFailedMessage>();
                    break;
                case MessageCallbackType.PhotoExportBeginMessage:
                    msg = json.JsonDerialize<PhotoExportBeginMessage>();
                    break;
                case MessageCallbackType.PhotoExportingMessage:
                    msg = json.JsonDerialize<PhotoExportingMessage>();
                    break;
                case MessageCallbackType.PhotoExportFinishMessage:
                    msg = json.JsonDerialize<PhotoExportFinishMessage>();
                    break;
                case MessageCallbackType.PhotoExportSuccessMessage:
                    msg = json.JsonDerialize<PhotoExportSuccessMessage>();
                    break;
                case MessageCallbackType.PhotoExportFailedMessage:
                    msg = json.JsonDerialize<PhotoExportFailedMessage>();
                    break;
                case MessageCallbackType.PhotoDeleteBeginMessage:
                    msg = json.JsonDerialize<PhotoDeleteBeginMessage>();
                    break;
                case MessageCallbackType.PhotoDeletingMessage:
                    msg = json.JsonDerialize<PhotoDeletingMessage>();
                    break;
                case MessageCallbackType.PhotoDeleteFinishMessage:
                    msg = json.JsonDerialize<PhotoDeleteFinishMessage>();
                    break;
                case MessageCallbackType.PhotoDeleteSucceedMessage:
                    msg = json.JsonDerialize<PhotoDeleteSucceedMessage>();
                    break;
                case MessageCallbackType.PhotoDeleteFailedMessage:
                    msg = json.JsonDerialize<PhotoDeleteFailedMessage>();
                    break;
                case MessageCallbackType.AlbumTraverseBeginMessage:
                    msg = json.JsonDerialize<AlbumTraverseBeginMessage>();
                    break;
                case MessageCallbackType.AlbumTraversingMessage:
                    // Album traversal uses the same JsonConvert and PointFJsonConverter path as
                    // photo traversal.
                    msg = JsonConvert.DeserializeObject<AlbumTraversingMessage>(json, new PointFJsonConverter());
                    break;
                case MessageCallbackType.AlbumTraverseFinishMessage:
                    msg = json.JsonDerialize<AlbumTraverseFinishMessage>();
                    break;
                case MessageCallbackType.AlbumImportBeginMessage:
                    msg = json.JsonDerialize<AlbumImportBeginMessage>();
                    break;
                case MessageCallbackType.AlbumImportingMessage:
                    msg = json.JsonDerialize<AlbumImportingMessage>();
                    break;
                case MessageCallbackType.AlbumImportFinishMessage:
                    msg = json.JsonDerialize<AlbumImportFinishMessage>();
                    break;
                case MessageCallbackType.AlbumDeleteBeginMessage:
                    msg = json.JsonDerialize<AlbumDeleteBeginMessage>();
                    break;
                case MessageCallbackType.AlbumDeletingMessage:
                    msg = json.JsonDerialize<AlbumDeletingMessage>();
                    break;
                case MessageCallbackType.AlbumDeleteFinishMessage:
                    msg = json.JsonDerialize<AlbumDeleteFinishMessage>();
                    break;
                case MessageCallbackType.AlbumOperatorBeginMessage:
                    msg = json.JsonDerialize<AlbumOperatorBeginMessage>();
                    break;
                case MessageCallbackType.AlbumOperatorPullDBMessage:
                    msg = json.JsonDerialize<AlbumOperatorPullDBMessage>();
                    break;
                case MessageCallbackType.AlbumOperatorSqlingMessage:
                    msg = json.JsonDerialize<AlbumOperatorSqlingMessage>();
                    break;
                case MessageCallbackType.AlbumOperatorPushDBMessage:
                    msg = json.JsonDerialize<AlbumOperatorPushDBMessage>();
                    break;
                case MessageCallbackType.AlbumOperatorSuccessedMessage:
                    msg = json.JsonDerialize<AlbumOperatorSuccessedMessage>();
                    break;
                case MessageCallbackType.AlbumOperatorFailedMessage:
                    msg = json.JsonDerialize<AlbumOperatorFailedMessage>();
                    break;
                case MessageCallbackType.AlbumOperatorFinishMessage:
                    msg = json.JsonDerialize<AlbumOperatorFinishMessage>();
                    break;
                case MessageCallbackType.AlbumBatchOperatorBeginMessage:
                    msg = json.JsonDerialize<AlbumBatchOperatorBeginMessage>();
                    break;
                case MessageCallbackType.AlbumBatchOperatorGetDBMessage:
                    msg = json.JsonDerialize<AlbumBatchOperatorGetDBMessage>();
                    break;
                case MessageCallbackType.AlbumBatchOperatorSqlingMessage:
                    msg = json.JsonDerialize<AlbumBatchOperatorSqlingMessage>();
                    break;
                case MessageCallbackType.AlbumBatchOperatorPutDBMessage:
                    msg = json.JsonDerialize<AlbumBatchOperatorPutDBMessage>();
                    break;
                case MessageCallbackType.AlbumBatchOperatorSuccessedMessage:
                    msg = json.JsonDerialize<AlbumBatchOperatorSuccessedMessage>();
                    break;
                case MessageCallbackType.AlbumBatchOperatorFailedMessage:
                    msg = json.JsonDerialize<AlbumBatchOperatorFailedMessage>();
                    break;
                case MessageCallbackType.AlbumBatchOperatorFinishMessage:
                    msg = json.JsonDerialize<AlbumBatchOperatorFinishMessage>();
                    break;

                case MessageCallbackType.PhotoOperatorPullDB:
                    msg = json.JsonDerialize<PhotoOperatorPullDB>();
                    break;
                case MessageCallbackType.PhotoOperatorPushDB:
                    msg = json.JsonDerialize<PhotoOperatorPushDB>();
                    break;

                case MessageCallbackType.PullDbFileBeginMessage:
                    msg = json.JsonDerialize<PullDbFileBeginMessage>();
                    break;
                case MessageCallbackType.PullDbFileProgressMessage:
                    msg = json.JsonDerialize<PullDbFileProgressMessage>();
                    break;
                case MessageCallbackType.PullDbFileSuccessMessage:
                    msg = json.JsonDerialize<PullDbFileSuccessMessage>();
                    break;
                // The member and the class are both spelled PullDbFillFailedMessage; a rename
                // would have to change both together.
                case MessageCallbackType.PullDbFillFailedMessage:
                    msg = json.JsonDerialize<PullDbFillFailedMessage>();
                    break;
                case MessageCallbackType.DecreaseDbFileBeginMessage:
                    msg = json.JsonDerialize<DecreaseDbFileBeginMessage>();
                    break;
                case MessageCallbackType.DecreaseDbFileExecuteMessage:
                    msg = json.JsonDerialize<DecreaseDbFileExecuteMessage>();
                    break;
                case MessageCallbackType.DecreaseDbFileProcessIdMessage:
                    msg = json.JsonDerialize<DecreaseDbFileProcessIdMessage>();
                    break;
                case MessageCallbackType.DecreaseDbFileExecuteEndMessage:
                    msg = json.JsonDerialize<DecreaseDbFileExecuteEndMessage>();
                    break;
                case MessageCallbackType.DecreaseDbFileFailedMessage:
                    msg = json.JsonDerialize<DecreaseDbFileFailedMessage>();
                    break;
                case MessageCallbackType.DecreaseDbFileSucceedMessage:
                    msg = json.JsonDerialize<DecreaseDbFileSucceedMessage>();
                    break;
                case MessageCallbackType.PushDbFileBeginMessage:
                    msg = json.JsonDerialize<PushDbFileBeginMessage>();
                    break;
                case MessageCallbackType.PushDbFileProgressMessage:
                    msg = json.JsonDerialize<PushDbFileProgressMessage>();
                    break;
                case MessageCallbackType.PushDbFileFailedMessage:
                    msg = json.JsonDerialize<PushDbFileFailedMessage>();
                    break;
                case MessageCallbackType.PushDbFileSucceedMessage:
                    msg = json.JsonDerialize<PushDbFileSucceedMessage>();
                    break;
                case MessageCallbackType.AppLivePhotoImportingMessage:
                    msg = json.JsonDerialize<AppLivePhotoImportingMessage>();
                    break;
                case MessageCallbackType.AppLivePhotoImportFailedMessage:
                    msg = json.JsonDerialize<AppLivePhotoImportFailedMessage>();
                    break;
                case MessageCallbackType.AppLivePhotoImportSucceedListMessage:
                    msg = json.JsonDerialize<AppLivePhotoImportSucceedListMessage>();
                    break;
                case MessageCallbackType.AppLivePhotoImportSucceedMessage:
                    msg = json.JsonDerialize<AppLivePhotoImportSucceedMessage>();
                    break;
                case MessageCallbackType.AppLivePhotoImportBeginMessage:
                    msg = json.JsonDerialize<AppLivePhotoImportBeginMessage>();
                    break;
                case MessageCallbackType.AppAlbumImportBeginMessage:
                    msg = json.JsonDerialize<AppAlbumImportBeginMessage>();
                    break;
                case MessageCallbackType.AppAlbumImportingMessage:
                    msg = json.JsonDerialize<AppAlbumImportingMessage>();
                    break;
                case MessageCallbackType.AppAlbumImportEndMessage:
                    msg = json.JsonDerialize<AppAlbumImportEndMessage>();
                    break;
                case MessageCallbackType.AppAlbumRemoveBeginMessage:
                    msg = json.JsonDerialize<AppAlbumRemoveBeginMessage>();
                    break;
                case MessageCallbackType.AppAlbumRemoveingMessage:
                    msg = json.JsonDerialize<AppAlbumRemoveingMessage>();
                    break;
                case MessageCallbackType.AppAlbumRemoveEndMessage:
                    msg = json.JsonDerialize<AppAlbumRemoveEndMessage>();
                    break;
                case MessageCallbackType.AppAlbumDeleteFinishMessage:
                    msg = json.JsonDerialize<AppAlbumDeleteFinishMessage>();
                    break;
                case MessageCallbackType.AppAlbumCreateFinishMessage:
                    msg = json.JsonDerialize<AppAlbumCreateFinishMessage>();
                    break;
                case MessageCallbackType.AppInstallPutFile:
                    msg = json.JsonDerialize<AppInstallPutFileMessage>();
                    break;
                case MessageCallbackType.AppInstallBeginMessage:
                    msg = json.JsonDerialize<AppInstallBeginMessage>();
                    break;
                case MessageCallbackType.AppInstallingMessage:
                    msg = json.JsonDerialize<AppInstallingMessage>();
                    break;
                case MessageCallbackType.AppInstallSuccessMessage:
                    msg = json.JsonDerialize<AppInstallSuccessMessage>();
                    break;
                case MessageCallbackType.AppInstallErrorMessage:
                    msg = json.JsonDerialize<AppInstallErrorMessage>();
                    break;
                case MessageCallbackType.AppInstallFinishMessage:
                    msg = json.JsonDerialize<AppInstallFinishMessage>();
                    break;
                case MessageCallbackType.AppUninstallBeginMessage:
                    msg = json.JsonDerialize<AppUninstallBeginMessage>();
                    break;
                case MessageCallbackType.AppUninstallingMessage:
                    msg = json.JsonDerialize<AppUninstallingMessage>();
                    break;
                case MessageCallbackType.AppUninstallSuccessMessage:
                    msg = json.JsonDerialize<AppUninstallSuccessMessage>();
                    break;
                case MessageCallbackType.AppUninstallErrorMessage:
                    msg = json.JsonDerialize<AppUninstallErrorMessage>();
                    break;
                case MessageCallbackType.AppUninstallFinishMessage:
                    msg = json.JsonDerialize<AppUninstallFinishMessage>();
                    break;
                case MessageCallbackType.AppUpdateMessage:
                    msg = json.JsonDerialize<AppUpdateMessage>();
                    break;
                case MessageCallbackType.InstallStartMessage:
                    msg = json.JsonDerialize<InstallStartMessage>();
                    break;
                case MessageCallbackType.InstallEndMessage:
                    msg = json.JsonDerialize<InstallEndMessage>();
                    break;
                case MessageCallbackType.InstallProgressMessage:
                    msg = json.JsonDerialize<InstallProgressMessage>();
                    break;
                case MessageCallbackType.InstallCompleteMessage:
                    msg = json.JsonDerialize<InstallCompleteMessage>();
                    break;
                // The Install, Uninstall and Download failure members drop the Message suffix,
                // while their classes keep it: InstallFailure maps to InstallFailureMessage.
                case MessageCallbackType.InstallFailure:
                    msg = json.JsonDerialize<InstallFailureMessage>();
                    break;
                case MessageCallbackType.UninstallStartMessage:
                    msg = json.JsonDerialize<UninstallStartMessage>();
                    break;
                case MessageCallbackType.UninstallEndMessage:
                    msg = json.JsonDerialize<UninstallEndMessage>();
                    break;
                case MessageCallbackType.UninstallProgressMessage:
                    msg = json.JsonDerialize<UninstallProgressMessage>();
                    break;
                case MessageCallbackType.UninstallCompleteMessage:
                    msg = json.JsonDerialize<UninstallCompleteMessage>();
                    break;
                case MessageCallbackType.UninstallFailure:
                    msg = json.JsonDerialize<UninstallFailureMessage>();
                    break;
                case MessageCallbackType.DownloadStartMessage:
                    msg = json.JsonDerialize<DownloadStartMessage>();
                    break;
                case MessageCallbackType.DownloadEndMessage:
                    msg = json.JsonDerialize<DownloadEndMessage>();
                    break;
                case MessageCallbackType.DownloadProgressMessage:
                    msg = json.JsonDerialize<DownloadProgressMessage>();
                    break;
                case MessageCallbackType.DownloadCompleteMessage:
                    msg = json.JsonDerialize<DownloadCompleteMessage>();
                    break;
                case MessageCallbackType.DownloadFailure:
                    msg = json.JsonDerialize<DownloadFailureMessage>();
                    break;
                case MessageCallbackType.QueryDeviceItemStartedMessage:
                    msg = json.JsonDerialize<QueryDeviceItemStartedMessage>();
                    break;
                case MessageCallbackType.QueryDeviceItemNextMessage:
                    msg = json.JsonDerialize<QueryDeviceItemNextMessage>();
                    break;
                case MessageCallbackType.QueryDeviceItemCompletedMessage:
                    msg = json.JsonDerialize<QueryDeviceItemCompletedMessage>();
                    break;
                case MessageCallbackType.QueryDeviceItemFailureMessage:
                    msg = json.JsonDerialize<QueryDeviceItemFailureMessage>();
                    break;
                case MessageCallbackType.AddDeviceItemStartedMessage:
                    msg = json.JsonDerialize<AddDeviceItemStartedMessage>();
                    break;
                case MessageCallbackType.AddDeviceItemSuccessMessage:
                    msg = json.JsonDerialize<AddDeviceItemSuccessMessage>();
                    break;
                case MessageCallbackType.AddDeviceItemFailureMessage:
                    msg = json.JsonDerialize<AddDeviceItemFailureMessage>();
                    break;
                case MessageCallbackType.AddDeviceItemCompletedMessage:
                    msg = json.JsonDerialize<AddDeviceItemCompletedMessage>();
                    break;
                case MessageCallbackType.AddDeviceMediaItemProgressMessage:
                    msg = json.JsonDerialize<AddDeviceMediaItemProgressMessage>();
                    break;
                case MessageCallbackType.QueryDevicePlaylistStartedMessage:
                    msg = json.JsonDerialize<QueryDevicePlaylistStartedMessage>();
                    break;
                case MessageCallbackType.QueryDevicePlaylistNextMessage:
                    msg = json.JsonDerialize<QueryDevicePlaylistNextMessage>();
                    break;
                case MessageCallbackType.QueryDevicePlaylistCompletedMessage:
                    msg = json.JsonDerialize<QueryDevicePlaylistCompletedMessage>();
                    break;
                case MessageCallbackType.QueryDevicePlaylistFailureMessage:
                    msg = json.JsonDerialize<QueryDevicePlaylistFailureMessage>();
                    break;
                case MessageCallbackType.QueryLocalItemStartedMessage:
                    msg = json.JsonDerialize<QueryLocalItemStartedMessage>();
                    break;
                case MessageCallbackType.QueryLocalItemNextMessage:
                    msg = json.JsonDerialize<QueryLocalItemNextMessage>();
                    break;
                case MessageCallbackType.QueryLocalItemCompletedMessage:
                    msg = json.JsonDerialize<QueryLocalItemCompletedMessage>();
                    break;
                case MessageCallbackType.QueryLocalItemFailureMessage:
                    msg = json.JsonDerialize<QueryLocalItemFailureMessage>();
                    break;
                case MessageCallbackType.AddLocalItemStartedMessage:
                    msg = json.JsonDerialize<AddLocalItemStartedMessage>();
                    break;
                case MessageCallbackType.AddLocalItemSuccessMessage:
                    msg = json.JsonDerialize<AddLocalItemSuccessMessage>();
                    break;
                case MessageCallbackType.AddLocalItemFailureMessage:
                    msg = json.JsonDerialize<AddLocalItemFailureMessage>();
                    break;
                case MessageCallbackType.AddLocalItemCompletedMessage:
                    msg = json.JsonDerialize<AddLocalItemCompletedMessage>();
                    break;
                case MessageCallbackType.QueryLocalPlaylistStartedMessage:
                    msg = json.JsonDerialize<QueryLocalPlaylistStartedMessage>();
                    break;
                case MessageCallbackType.QueryLocalPlaylistNextMessage:
                    msg = json.JsonDerialize<QueryLocalPlaylistNextMessage>();
                    break;
                case MessageCallbackType.QueryLocalPlaylistCompletedMessage:
                    msg = json.JsonDerialize<QueryLocalPlaylistCompletedMessage>();
                    break;
                case MessageCallbackType.QueryLocalPlaylistFailureMessage:
                    msg = json.JsonDerialize<QueryLocalPlaylistFailureMessage>();
                    break;
                case MessageCallbackType.iTunesBackupDecryptBeginMessage:
                    msg = json.JsonDerialize<iTunesBackupDecryptBeginMessage>();
                    break;
                case MessageCallbackType.iTunesBackupDecryptEndMessage:
                    msg = json.JsonDerialize<iTunesBackupDecryptEndMessage>();
                    break;
                case MessageCallbackType.iTunesBackupDecryptProgressMessage:
                    msg = json.JsonDerialize<iTunesBackupDecryptProgressMessage>();
                    break;
                case MessageCallbackType.iTunesBackupDecryptErrorMessage:
                    msg = json.JsonDerialize<iTunesBackupDecryptErrorMessage>();
                    break;
                // The only type that can be published without a _msgTypeDic entry; it is routed by
                // its PipeName below.
                case MessageCallbackType.TSManagerMessage:
                    msg = json.JsonDerialize<TSManagerMessage>();
                    break;
            }
            // A null from the deserializer, a device-state case or an unmatched type ends here
            // with nothing published.
            if (msg == null)
            {
                return;
            }
            // A _msgTypeDic entry wins over PipeName routing. If TSManagerMessage were listed
            // there, it would be published under the mapped key and the branch below would not
            // run.
            if (_msgTypeDic.ContainsKey(type))
            {
                PublishMsg(_msgTypeDic[type], msg);
            }
            else if (type == MessageCallbackType.TSManagerMessage)
            {
                if (msg is TSManagerMessage tsMsg)
                {
                    // The publish key comes from the message itself, not from this class's tables.
                    PublishMsg(tsMsg.PipeName, tsMsg);
                }
            }
        }

        #endregion
        #region 公开方法 - 释放资源
        /// <summary>
        /// Tears everything down even when steps fail: each step's exception is collected and the
        /// rest still run. Order: cancel the token, base.Dispose, then under _disposeLock clear
        /// devices, dispose and clear pipes, dispose the stream and mapping, close the write event,
        /// and set then close the read event. One collected exception is rethrown with its original
        /// stack, several are thrown as one AggregateException, and none means a normal return.
        /// HandleProcessCorruptedStateExceptions lets this method's catch blocks see
        /// corrupted-state exceptions on .NET Framework.
        /// </summary>
        [SecurityCritical]
        [SuppressUnmanagedCodeSecurity]
        [HandleProcessCorruptedStateExceptions]
        public override void Dispose()
        {
            // Collects failures from every step, so a throwing step does not skip the steps after
            // it.
            var disposeExceptions = new List<Exception>();
            // Cancel runs under _tokenLock, as in ReleaseSharedMemory. The blocked reader is woken
            // later by the SetEvent on the read handle, when it sees the cancellation and exits.
            lock (_tokenLock)
            {
                try
                {
                    _cancelToken?.Cancel();
                }
                catch (Exception e)
                {
                    disposeExceptions.Add(e);
                }
            }
            try
            {
                // base.Dispose runs before the local pipe and shared-memory teardown. Its
                // exception is recorded rather than stopping the rest.
                base.Dispose();
            }
            catch (Exception e)
            {
                disposeExceptions.Add(e);
            }
            // The local teardown runs under _disposeLock. The finally zeroing below happens inside
            // the same lock.
            lock (_disposeLock)
            {
                try
                {
                    // Each step goes through CaptureDisposeException, so one failure is recorded
                    // and the next step still runs.
                    CaptureDisposeException(disposeExceptions, () => {_deviceDic?.Clear(); });
                    try
                    {
                        // Each pipe is disposed separately, so one failing pipe does not stop the
                        // others. The surrounding catch covers an exception from enumerating
                        // _pipeDic itself.
                        foreach (var pipe in _pipeDic.Values)
                        {
                            CaptureDisposeException(disposeExceptions, pipe.Dispose);
                        }
                    }
                    catch (Exception e)
                    {
                        disposeExceptions.Add(e);
                    }
                    // Cleared only after every pipe has had its Dispose call.
                    CaptureDisposeException(disposeExceptions, () => { _pipeDic.Clear(); });
                    CaptureDisposeException(disposeExceptions, () => { _mappedStream?.Dispose(); });
                    CaptureDisposeException(disposeExceptions, () => { _mappedFile?.Dispose(); });
                    // The write handle is closed first. The read handle is set before it is
                    // closed, so a reader blocked on it wakes up and sees the cancelled token.
                    if (_writeEvent != IntPtr.Zero)
                    {
                        CaptureDisposeException(disposeExceptions, () => { Win32Helper.CloseHandle(_writeEvent); });
                    }

                    if (_readEvent != IntPtr.Zero)
                    {
                        CaptureDisposeException(disposeExceptions, () => { Win32Helper.SetEvent(_readEvent); });
                        CaptureDisposeException(disposeExceptions, () => { Win32Helper.CloseHandle(_readEvent); });
                    }
                }
                finally
                {
                    // The fields are reset in finally, so later checks treat them as closed even
                    // if a step above threw.
                    _mappedStream = null;
                    _mappedFile = null;
                    _writeEvent = IntPtr.Zero;
                    _readEvent = IntPtr.Zero;
                }
            }
            // Exactly one failure is rethrown through ExceptionDispatchInfo, keeping its original
            // stack trace. Two or more are wrapped together in one AggregateException.
            if (disposeExceptions.Count == 1)
            {
                ExceptionDispatchInfo.Capture(disposeExceptions[0]).Throw();
            }
            if (disposeExceptions.Count > 1)
            {
                throw new AggregateException(disposeExceptions);
            }
        }

        /// <summary>
        /// Runs one cleanup action and appends any exception to the shared list instead of letting
        /// it escape.
        /// </summary>
        private static void CaptureDisposeException(List<Exception> disposeExceptions, Action cleanup)
        {
            try
            {
                cleanup();
            }
            catch (Exception e)
            {
                disposeExceptions.Add(e);
            }
        }
        #endregion

        #region IDeviceManager

        /// <summary>
        /// Local lookup in _deviceDic; no pipe request. True once a connect or trust-start callback
        /// has added the device, and until OnDeviceDisconnected removes it.
        /// </summary>
        public bool IsExistDevice(string deviceId)
        {
            return _deviceDic.ContainsKey(deviceId);
        }

        /// <summary>
        /// When NamedPipeTSFoundation.Instance already has an ActiveDevice, its DeviceID replaces
        /// the argument. The argument is sent only when no device is active. Example: calling with
        /// "B" while "A" is active sends "A". The reply is discarded.
        /// </summary>
        public void SetActiveDevice(string deviceId)
        {
            if (NamedPipeTSFoundation.Instance.ActiveDevice != null)
            {
                deviceId = NamedPipeTSFoundation.Instance.ActiveDevice.DeviceID;
            }
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceSetActiveDevice, Data = deviceId };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out _);
        }

        /// <summary>
        /// True only for a reply with Code 0; a missing reply counts as invalid.
        /// OnDeviceDisconnected uses this result to decide whether to drop a device.
        /// </summary>
        public bool IsDeviceHandleValid(string deviceID)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceIsDeviceHandleValid, Data = deviceID };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null && pipeMsg.Code == 0;
        }

        /// <summary>
        /// The arguments are packed positionally into a Tuple that is serialized into Data, and the
        /// PipeMsg is then serialized again. The other end reads Item1 to Item4 in this order:
        /// deviceID, localPath, filterFlag, increment. The reply Code is returned as is, and -1
        /// stands for no reply.
        /// </summary>
        public int DeviceBackup(string deviceID, string localPath, int filterFlag, int increment)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceBackup, Data = Tuple.Create(deviceID, localPath, filterFlag, increment).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Same packing without the increment flag: a three-item tuple under the DeviceBackupAll
        /// command.
        /// </summary>
        public int DeviceBackupAll(string deviceID, string localPath, int filterFlag)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceBackupAll, Data = Tuple.Create(deviceID, localPath, filterFlag).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Sends only the path string as Data, with no tuple wrapper. The Code is returned
        /// unchanged, and -1 means no reply.
        /// </summary>
        public int IsBackupEncryptionProtocolVersionConsistent(string localPath)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceIsBackupEncryptionProtocolVersionConsistent, Data = localPath };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Collapses the reply to a bool: Code 0 is true, while any other Code or no reply is
        /// false.
        /// </summary>
        public bool VerifyBackupFileIntegrity(string localPath)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceVerifyBackupFileIntegrity, Data = localPath };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null && pipeMsg.Code == 0;
        }

        public bool IsBackupEncrypted(string localPath)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceIsBackupEncrypted, Data = localPath };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null && pipeMsg.Code == 0;
        }

        /// <summary>
        /// Sends only the backup directory path and returns the Code, or -1 without a reply.
        /// </summary>
        public int FixInterruptedBackupDirectory(string localPath)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceFixInterruptedBackupDirectory, Data = localPath };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int DeviceBackupiTunesOnly(string deviceID, string localPath, bool isIncrement)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceBackupiTunesOnly, Data = Tuple.Create(deviceID, localPath, isIncrement).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// restoreOption defaults to default(DeviceRestoreTypeOptions), the enum's zero value, and
        /// is always sent. The password travels as a plain string inside the serialized tuple.
        /// </summary>
        public int DeviceRestore(string deviceID, string localPath, string passWord, DeviceRestoreTypeOptions restoreOption = default(DeviceRestoreTypeOptions))
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceRestore, Data = Tuple.Create(deviceID, localPath, passWord, restoreOption).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Tuple order here is deviceID, appType, localPath. DeviceAppdataBackup and
        /// DeviceAppdataRestore use deviceID, localPath, appType, so each command has its own item
        /// order.
        /// </summary>
        public int DeviceRestoerApp(string deviceID, RestoreAppType appType, string localPath)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceRestoerApp, Data = Tuple.Create(deviceID, appType, localPath).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// The reply is discarded, so the caller gets no sign of failure. LeaveBackupLimitedSection
        /// sends the matching command in the same way.
        /// </summary>
        public void EnterBackupLimitedSection(string deviceId)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceEnterBackupLimitedSection, Data = deviceId };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out _);
        }

        public void LeaveBackupLimitedSection(string deviceId)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceLeaveBackupLimitedSection, Data = deviceId };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out _);
        }

        /// <summary>
        /// Sent on StopPipeName rather than on the IDeviceManager pipe that DeviceBackup uses. The
        /// reply is discarded.
        /// </summary>
        public void StopBackup(string deviceID)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceStopBackup, Data = deviceID };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out _);
        }

        public void StopBackupAll(string deviceID)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceStopBackupAll, Data = deviceID };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out _);
        }

        /// <summary>
        /// Sends the device ID alone as Data and returns the reply Code, or -1.
        /// </summary>
        public int CheckFirmwareInfo(string deviceId)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceCheckFirmwareInfo, Data = deviceId };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// The URL and save path are only forwarded. No download happens in this process, and
        /// CancelDownloadFirmware sends its cancel on the stop pipe.
        /// </summary>
        public int DownloadFirmware(string deviceId, string firmwareURL, string savePath)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceDownloadFirmware, Data = Tuple.Create(deviceId, firmwareURL, savePath).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// The expected SHA-1 string is forwarded with the file path. This method compares nothing
        /// itself and returns the Code, or -1.
        /// </summary>
        public int CheckFirmwareHash(string deviceId, string firmwareFile, string firmwareSHA1)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceCheckFirmwareHash, Data = Tuple.Create(deviceId, firmwareFile, firmwareSHA1).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int ExtractFirmware(string deviceId, string firmwareFile, string extractDir)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceExtractFirmware, Data = Tuple.Create(deviceId, firmwareFile, extractDir).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Differs from RepairAdvanced only in the command value; both send (deviceId, extractDir).
        /// </summary>
        public int RepairNormal(string deviceId, string extractDir)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceRepairNormal, Data = Tuple.Create(deviceId, extractDir).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int RepairAdvanced(string deviceId, string extractDir)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceRepairAdvanced, Data = Tuple.Create(deviceId, extractDir).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Sends no Data, so the stop command names no device or repair.
        /// </summary>
        public void StopRepair()
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceStopRepair };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out _);
        }

        public void CancelCheckFirmware()
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceCancelCheckFirmware };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out _);
        }

        public void CancelDownloadFirmware()
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceCancelDownloadFirmware };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out _);
        }

        /// <summary>
        /// Both password strings are placed as plain tuple items in Data; the Code is returned, or
        /// -1.
        /// </summary>
        public int DeviceiOS13PasswordRemove(string deviceID, string originalPassword, string newPassword)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceiOS13PasswordRemove, Data = Tuple.Create(deviceID, originalPassword, newPassword).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int DeviceAppdataBackup(string deviceID, string localPath, RestoreAppType appType)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceAppdataBackup, Data = Tuple.Create(deviceID, localPath, appType).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int DeviceAppdataRestore(string deviceID, string localPath, RestoreAppType appType)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceAppdataRestore, Data = Tuple.Create(deviceID, localPath, appType).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int MountDeveloperImage(string deviceID, string imageFile)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceMountDeveloperImage, Data = Tuple.Create(deviceID, imageFile).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int EnableDeveloperModeMenu(string deviceID)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceEnableDeveloperModeMenu, Data = deviceID };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Takes no device ID, only a backup directory and an app type.
        /// </summary>
        public int DeviceAppdataBackupFake(string lpBackupDir, RestoreAppType app_type)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceAppdataBackupFake, Data = Tuple.Create(lpBackupDir, app_type).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int DeviceRestoreSystemApp(string deviceId, int filterFlag, string localPath)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceRestoreSystemApp, Data = Tuple.Create(deviceId, filterFlag, localPath).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// This DeviceRestoreSystemApp_New overload takes an int filterFlag and sends
        /// DeviceRestoreSystemAppNew. The overload below takes RestoreAppType and sends a different
        /// command. A call with an int argument selects this one.
        /// </summary>
        public int DeviceRestoreSystemApp_New(string deviceID, int filterFlag, string localPath)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceRestoreSystemAppNew, Data = Tuple.Create(deviceID, filterFlag, localPath).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// RestoreAppType overload, sending DeviceRestoreSystemAppNewByAppType with the tuple
        /// (deviceID, appType, localPath).
        /// </summary>
        public int DeviceRestoreSystemApp_New(string deviceID, RestoreAppType appType, string localPath)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceRestoreSystemAppNewByAppType, Data = Tuple.Create(deviceID, appType, localPath).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int DeviceRestoreSystemAppAndSelectApp(string deviceID, int nFilter, string localPath)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceRestoreSystemAppAndSelectApp, Data = Tuple.Create(deviceID, nFilter, localPath).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Sends only the ECID string. The log code is the reply Code itself, so a missing reply
        /// also yields -1.
        /// </summary>
        public int ReadRestoreLogCode(string ecid)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceReadRestoreLogCode, Data = ecid };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Tuple order is backupPath then iDectyptType; no device ID is sent. The stop counterpart
        /// below goes on the stop pipe with no data.
        /// </summary>
        public int KakaotalkDBMessageDectypt(string backupPath, int iDectyptType)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceKakaotalkDBMessageDectypt, Data = Tuple.Create(backupPath, iDectyptType).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public void KakaotalkDBDectyptStop()
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceKakaotalkDBDectyptStop };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out _);
        }

        /// <summary>
        /// Sends the backup path and app type and returns the Code, or -1.
        /// </summary>
        public int UpdateDBForiPad(string backupPath, RestoreAppType app_type)
        {
            var msg = new PipeMsg<String> { Cmd = TSDeviceMsgType.DeviceUpdateDBForiPad, Data = Tuple.Create(backupPath, app_type).ToJsonString() };
            var pipeRet = SendMsg("IDeviceManager", msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }
        #endregion

        #region IDesktopManager

        /// <summary>
        /// nameof(IDesktopManager) yields "IDesktopManager", the same string listed in Init. Init
        /// uses string literals, so renaming the interface would make the two keys differ. The int
        /// Code is widened to long.
        /// </summary>
        public long StartScreenShotService(string deviceID)
        {
            var msg = new PipeMsg<string> { Cmd = TSDesktopMsgType.StartScreenShotService, Data = deviceID };
            var pipeRet = SendMsg(nameof(IDesktopManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        /// <summary>
        /// Stopping the screenshot service goes on the stop pipe, while starting it uses the
        /// desktop pipe.
        /// </summary>
        public void StopScreenShotService(string deviceID)
        {
            var msg = new PipeMsg<string> { Cmd = TSDesktopMsgType.StopScreenShotService, Data = deviceID };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out _);
        }


        /// <summary>
        /// The ref inputs are also serialized into the request. The reply is read as
        /// PipeMsg&lt;Tuple&lt;byte[], long&gt;&gt;, and only a reply with Data overwrites
        /// imagedata and imagesize. On failure the caller's values stay as they were. Returns the
        /// Code, or -1.
        /// </summary>
        public long TakeScreenShot(string deviceID, ref byte[] imagedata, ref long imagesize)
        {
            var msg = new PipeMsg<String> { Cmd = TSDesktopMsgType.TakeScreenShot, Data = Tuple.Create(deviceID, imagedata, imagesize).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDesktopManager), msg.ToJsonString(), out PipeMsg<Tuple<byte[], long>> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
            {
                imagedata = pipeMsg.Data.Item1;
                imagesize = pipeMsg.Data.Item2;
            }
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        #endregion

        #region IFileManager

        /// <summary>
        /// Explicit implementation, reachable only through an IFileManager reference. A call to
        /// CancelOperation() on the class type binds to the public parameterless method, which
        /// sends the media cancel command instead.
        /// </summary>
        void IFileManager.CancelOperation()
        {
            var msg = new PipeMsg<String> { Cmd = TSFileMsgType.FileCancelOperation };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out _);
        }

        /// <summary>
        /// Sent on the stop pipe with no data; the reply is discarded.
        /// </summary>
        public void CleanAppIdentifierHanderCache()
        {
            var msg = new PipeMsg<String> { Cmd = TSFileMsgType.FileCleanAppIdentifierHanderCache };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out _);

        }

        /// <summary>
        /// One of the few stop-pipe calls whose reply Code is returned; IsAppOpened and
        /// SetCancelFlag are the others.
        /// </summary>
        public int CleanTempFiles(string deviceID)
        {
            var msg = new PipeMsg<String> { Cmd = TSFileMsgType.FileCleanTempFiles, Data = deviceID };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Six-item tuple. The optional delSourceFile and appIdentifier are always sent, as false
        /// and null when omitted, so the other end sees every position filled.
        /// </summary>
        public int CopyOrMoveFileList(string deviceID, string remoteSourcePath, string remoteDestPath, bool isDir, bool delSourceFile = false, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FileCopyOrMoveFileList,
                Data = Tuple.Create(deviceID, remoteSourcePath, remoteDestPath, isDir, delSourceFile, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }
        /// <summary>
        /// appIdentifier defaults to null and is sent in position three; the same pattern repeats
        /// across the file methods below.
        /// </summary>
        public int DeleteFile(string deviceID, string remotePath, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FileDeleteFile,
                Data = Tuple.Create(deviceID, remotePath, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }
        public int DeleteFileOrDictionary(string deviceID, string remoteName, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FileDeleteFileOrDictionary,
                Data = Tuple.Create(deviceID, remoteName, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }
        public int ExecuteFile(string deviceID, string remoteName, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FileExecuteFile,
                Data = Tuple.Create(deviceID, remoteName, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// FileInfo here is the alias for CYSAREX.Foundation.Data.File.FileInfo, not
        /// System.IO.FileInfo. Returns the reply's Data, which may be null even when a reply
        /// arrived; the Code is not consulted.
        /// </summary>
        public FileInfo GetDirInfo(string deviceID, string remotePath, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FileGetDirInfo,
                Data = Tuple.Create(deviceID, remotePath, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out PipeMsg<FileInfo> pipeMsg);
            if (pipeMsg == null) return null;
            return pipeMsg.Data;
        }

        /// <summary>
        /// The caller's current list is sent too, then replaced by the reply's list when Data is
        /// non-null. With no reply the list is kept and -1 is returned. deepFlag defaults to true.
        /// </summary>
        public int GetDirInfoExA(string deviceID, string remotePath, ref List<FileInfo> lstLileInfo, bool deepFlag = true, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FileGetDirInfoExA,
                Data = Tuple.Create(deviceID, remotePath, lstLileInfo, deepFlag, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out PipeMsg<List<FileInfo>> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
            {
                lstLileInfo = pipeMsg.Data;
            }
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int GetFile(string deviceID, string remoteName, string localName, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FileGetFile,
                Data = Tuple.Create(deviceID, remoteName, localName, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// The file contents travel inside the JSON reply as a byte[]. The whole file therefore
        /// passes through SendMsg's 1 KB read loop, and the result is returned without looking at
        /// Code.
        /// </summary>
        public byte[] GetFileData(string deviceID, string remoteName, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FileGetFileData,
                Data = Tuple.Create(deviceID, remoteName, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out PipeMsg<byte[]> pipeMsg);
            if (pipeMsg == null) return null;
            return pipeMsg.Data;
        }

        /// <summary>
        /// This overload takes one remote path with an isDir flag and an optional extension filter,
        /// and sends FileGetFileListForDir. The next overload takes a list of IOFilePath and sends
        /// FileGetFileListForFilePath.
        /// </summary>
        public int GetFileList(string deviceID, string remotePath, string localPath, bool isDir, string extentName = null, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FileGetFileListForDir,
                Data = Tuple.Create(deviceID, remotePath, localPath, isDir, extentName, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// List overload: all IOFilePath entries go in one request, so a single Code covers the
        /// whole batch.
        /// </summary>
        public int GetFileList(string deviceID, List<IOFilePath> lstRemotePath, string localPath, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FileGetFileListForFilePath,
                Data = Tuple.Create(deviceID, lstRemotePath, localPath, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public List<FileInfo> ListFile(string deviceID, string remoteName, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FileListFile,
                Data = Tuple.Create(deviceID, remoteName, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out PipeMsg<List<FileInfo>> pipeMsg);
            if (pipeMsg == null) return null;
            return pipeMsg.Data;
        }

        public int MkDir(string deviceID, string Path, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FileMkDir,
                Data = Tuple.Create(deviceID, Path, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Existence is reported through Code: 0 means present, and any other Code or no reply
        /// reads as false.
        /// </summary>
        public bool PathIsExist(string deviceID, string path, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FilePathIsExist,
                Data = Tuple.Create(deviceID, path, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null && pipeMsg.Code == 0;
        }

        public int PutFile(string deviceID, string localPath, string remoteName, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FilePutFile,
                Data = Tuple.Create(deviceID, localPath, remoteName, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Both the bytes and filesize are serialized into the request, so the request message
        /// grows with the data.
        /// </summary>
        public int PutFileData(string deviceID, string remoteName, byte[] data, long filesize, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FilePutFileData,
                Data = Tuple.Create(deviceID, remoteName, data, filesize, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// This overload takes remotePath before localPath. The list overload below takes the local
        /// paths before remotePath, and each tuple keeps its own method's parameter order.
        /// </summary>
        public int PutFileList(string deviceID, string remotePath, string localPath, bool isDir, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FilePutFileListForDir,
                Data = Tuple.Create(deviceID, remotePath, localPath, isDir, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int PutFileList(string deviceID, List<IOFilePath> lstLocalPath, string remotePath, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FilePutFileListForFilePath,
                Data = Tuple.Create(deviceID, lstLocalPath, remotePath, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int RenameFile(string deviceID, string remotePath, string newPath, string appIdentifier = null)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSFileMsgType.FileRenameFile,
                Data = Tuple.Create(deviceID, remotePath, newPath, appIdentifier).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IFileManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }
        /// <summary>
        /// Stop request on the stop pipe carrying only the device ID; the reply is discarded.
        /// </summary>
        public void StopIOFileList(string deviceID)
        {
            var msg = new PipeMsg<String> { Cmd = TSFileMsgType.FileStopIOFileList, Data = deviceID };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out _);

        }

        #endregion

        #region IBookManager

        /// <summary>
        /// Explicit IBookManager implementation, sending BookCancelOperation on the stop pipe. As
        /// with IFileManager, it is reachable only through an interface-typed reference.
        /// </summary>
        void IBookManager.CancelOperation()
        {
            var msg = new PipeMsg<String> { Cmd = TSBookMsgType.BookCancelOperation };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out _);
        }

        /// <summary>
        /// When the reply carries Data, bookInfo is replaced by that object, so the caller's
        /// reference then points at what came back. Without Data the original is kept.
        /// </summary>
        public int DeleteBook(string deviceId, ref BookInfoWrapper bookInfo)
        {
            var msg = new PipeMsg<String> { Cmd = TSBookMsgType.BookDeleteBook, Data = Tuple.Create(deviceId, bookInfo).ToJsonString() };
            var pipeRet = SendMsg(nameof(IBookManager), msg.ToJsonString(), out PipeMsg<BookInfoWrapper> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
            {
                bookInfo = pipeMsg.Data;
            }
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int ExportBook(string deviceId, ref BookInfoWrapper bookInfo, string localDestPath)
        {
            var msg = new PipeMsg<String> { Cmd = TSBookMsgType.BookExportBook, Data = Tuple.Create(deviceId, bookInfo, localDestPath).ToJsonString() };
            var pipeRet = SendMsg(nameof(IBookManager), msg.ToJsonString(), out PipeMsg<BookInfoWrapper> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
            {
                bookInfo = pipeMsg.Data;
            }
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;

        }

        /// <summary>
        /// Returns only the Code. No book list is read from the reply.
        /// </summary>
        public int GetBookInfo(string deviceId)
        {
            var msg = new PipeMsg<String> { Cmd = TSBookMsgType.BookGetBookInfo, Data = deviceId };
            var pipeRet = SendMsg(nameof(IBookManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Unlike DeleteBook and ExportBook, only Size is copied from the reply into the caller's
        /// object. The reference itself is kept.
        /// </summary>
        public int GetBookSize(string deviceId, ref BookInfoWrapper bookInfo)
        {
            var msg = new PipeMsg<String> { Cmd = TSBookMsgType.BookGetBookSize, Data = Tuple.Create(deviceId, bookInfo).ToJsonString() };
            var pipeRet = SendMsg(nameof(IBookManager), msg.ToJsonString(), out PipeMsg<BookInfoWrapper> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
            {
                bookInfo.Size = pipeMsg.Data.Size;
            }
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Sends the device ID and the local book path; the Code is returned, or -1.
        /// </summary>
        public int ImportBook(string deviceId, string addLocalBook)
        {
            var msg = new PipeMsg<String> { Cmd = TSBookMsgType.BookImportBook, Data = Tuple.Create(deviceId, addLocalBook).ToJsonString() };
            var pipeRet = SendMsg(nameof(IBookManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        #endregion

        #region IBookmarkManager

        /// <summary>
        /// The first argument is a string handle rather than a device ID and is forwarded
        /// unchanged, like every bookmark method here.
        /// </summary>
        public int DeleteBookmark(string handle, string key)
        {
            var msg = new PipeMsg<String> { Cmd = TSBookmarkMsgType.BookmarkDeleteBookmark, Data = Tuple.Create(handle, key).ToJsonString() };
            var pipeRet = SendMsg(nameof(IBookmarkManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int DeleteBookmarks(string handle, List<string> key)
        {
            var msg = new PipeMsg<String> { Cmd = TSBookmarkMsgType.BookmarkDeleteBookmarks, Data = Tuple.Create(handle, key).ToJsonString() };
            var pipeRet = SendMsg(nameof(IBookmarkManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int ImportBookmark(string handle, BookmarkInfoWrapper bookmark)
        {
            var msg = new PipeMsg<String> { Cmd = TSBookmarkMsgType.BookmarkImportBookmark, Data = Tuple.Create(handle, bookmark).ToJsonString() };
            var pipeRet = SendMsg(nameof(IBookmarkManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int ImportBookmarks(string handle, List<BookmarkInfoWrapper> bookmarks)
        {
            var msg = new PipeMsg<String> { Cmd = TSBookmarkMsgType.BookmarkImportBookmarks, Data = Tuple.Create(handle, bookmarks).ToJsonString() };
            var pipeRet = SendMsg(nameof(IBookmarkManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int ModifyBookmark(string handle, BookmarkInfoWrapper bookmark)
        {
            var msg = new PipeMsg<String> { Cmd = TSBookmarkMsgType.BookmarkModifyBookmark, Data = Tuple.Create(handle, bookmark).ToJsonString() };
            var pipeRet = SendMsg(nameof(IBookmarkManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Four-item tuple: handle, htmlPath, name and the iFile number, forwarded unchanged.
        /// </summary>
        public int ParseHtmlToBookmarks(string handle, string htmlPath, string name, int iFile)
        {
            var msg = new PipeMsg<String> { Cmd = TSBookmarkMsgType.BookmarkParseHtmlToBookmarks, Data = Tuple.Create(handle, htmlPath, name, iFile).ToJsonString() };
            var pipeRet = SendMsg(nameof(IBookmarkManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// The existing list is sent and then replaced by the reply's list when Data is non-null;
        /// otherwise it is kept.
        /// </summary>
        public int QueryBookmarks(string handle, ref List<BookmarkInfoWrapper> bookmarks)
        {
            var msg = new PipeMsg<String> { Cmd = TSBookmarkMsgType.BookmarkQueryBookmarks, Data = Tuple.Create(handle, bookmarks).ToJsonString() };
            var pipeRet = SendMsg(nameof(IBookmarkManager), msg.ToJsonString(), out PipeMsg<List<BookmarkInfoWrapper>> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
            {
                bookmarks = pipeMsg.Data;
            }
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        #endregion

        #region ICalendarManager
        /// <summary>
        /// The calendar descriptions list and the anchor key are serialized together with the
        /// device ID.
        /// </summary>
        public int AddCalendarkInfo(string deviceID, List<CalendarDesInfo> calendarDesInfos, string pAncKey)
        {
            var msg = new PipeMsg<String> { Cmd = TSCalendarMsgType.CalendarAddCalendarkInfo, Data = Tuple.Create(deviceID, calendarDesInfos, pAncKey).ToJsonString() };
            var pipeRet = SendMsg(nameof(ICalendarManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int DeleteCalendark(string deviceID, string pKey)
        {
            var msg = new PipeMsg<String> { Cmd = TSCalendarMsgType.CalendarDeleteCalendark, Data = Tuple.Create(deviceID, pKey).ToJsonString() };
            var pipeRet = SendMsg(nameof(ICalendarManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// The list is serialized directly as Data with no tuple wrapper, and the reply is ignored.
        /// Nothing is freed in this process.
        /// </summary>
        public void FreeCalendarkInfo(List<CalendarAncInfo> calendarAncInfos)
        {
            var msg = new PipeMsg<String> { Cmd = TSCalendarMsgType.CalendarFreeCalendarkInfo, Data = calendarAncInfos.ToJsonString() };
            var pipeRet = SendMsg(nameof(ICalendarManager), msg.ToJsonString(), out _);
        }

        /// <summary>
        /// The out parameter is always assigned: null without a reply, otherwise the reply's Data,
        /// which may itself be null.
        /// </summary>
        public int GetCalendarkDataInfo(string deviceID, out List<CalendarAncInfo> calendarAncInfos)
        {
            var msg = new PipeMsg<String> { Cmd = TSCalendarMsgType.CalendarGetCalendarkDataInfo, Data = deviceID };
            var pipeRet = SendMsg(nameof(ICalendarManager), msg.ToJsonString(), out PipeMsg<List<CalendarAncInfo>> pipeMsg);
            calendarAncInfos = pipeMsg?.Data;
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }
        #endregion

        #region IContactManager
        /// <summary>
        /// The current headshot bytes are sent as well and replaced when the reply carries Data.
        /// </summary>
        public int BuildHeadshot(string handle, string localPath, ref byte[] headshot)
        {
            var msg = new PipeMsg<String> { Cmd = TSContactMsgType.ContactBuildHeadshot, Data = Tuple.Create(handle, localPath, headshot).ToJsonString() };
            var pipeRet = SendMsg(nameof(IContactManager), msg.ToJsonString(), out PipeMsg<byte[]> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
            {
                headshot = pipeMsg.Data;
            }
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int DeleteContact(string handle, string key)
        {
            var msg = new PipeMsg<String> { Cmd = TSContactMsgType.ContactDeleteContact, Data = Tuple.Create(handle, key).ToJsonString() };
            var pipeRet = SendMsg(nameof(IContactManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int DeleteContacts(string handle, List<string> contacts)
        {
            var msg = new PipeMsg<String> { Cmd = TSContactMsgType.ContactDeleteContacts, Data = Tuple.Create(handle, contacts).ToJsonString() };
            var pipeRet = SendMsg(nameof(IContactManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int DeleteGroup(string handle, string key)
        {
            var msg = new PipeMsg<String> { Cmd = TSContactMsgType.ContactDeleteGroup, Data = Tuple.Create(handle, key).ToJsonString() };
            var pipeRet = SendMsg(nameof(IContactManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// The contact object is replaced by the reply's one when Data is present, so the caller
        /// keeps the updated object.
        /// </summary>
        public int ImportContact(string handle, ref ContactInfoWrapper contact)
        {
            var msg = new PipeMsg<String> { Cmd = TSContactMsgType.ContactImportContact, Data = Tuple.Create(handle, contact).ToJsonString() };
            var pipeRet = SendMsg(nameof(IContactManager), msg.ToJsonString(), out PipeMsg<ContactInfoWrapper> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
            {
                contact = pipeMsg.Data;
            }
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int ImportContacts(string handle, List<ContactInfoWrapper> contacts)
        {
            var msg = new PipeMsg<String> { Cmd = TSContactMsgType.ContactImportContacts, Data = Tuple.Create(handle, contacts).ToJsonString() };
            var pipeRet = SendMsg(nameof(IContactManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int ImportGroup(string handle, GroupInfoWrapper group)
        {
            var msg = new PipeMsg<String> { Cmd = TSContactMsgType.ContactImportGroup, Data = Tuple.Create(handle, group).ToJsonString() };
            var pipeRet = SendMsg(nameof(IContactManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int InsertGroups(string handle, List<GroupInfoWrapper> groups)
        {
            var msg = new PipeMsg<String> { Cmd = TSContactMsgType.ContactInsertGroups, Data = Tuple.Create(handle, groups).ToJsonString() };
            var pipeRet = SendMsg(nameof(IContactManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int ModifyContact(string handle, ref ContactInfoWrapper contact)
        {
            var msg = new PipeMsg<String> { Cmd = TSContactMsgType.ContactModifyContact, Data = Tuple.Create(handle, contact).ToJsonString() };
            var pipeRet = SendMsg(nameof(IContactManager), msg.ToJsonString(), out PipeMsg<ContactInfoWrapper> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
            {
                contact = pipeMsg.Data;
            }
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int ModifyContacts(string handle, ref List<ContactInfoWrapper> contacts)
        {
            var msg = new PipeMsg<String> { Cmd = TSContactMsgType.ContactModifyContacts, Data = Tuple.Create(handle, contacts).ToJsonString() };
            var pipeRet = SendMsg(nameof(IContactManager), msg.ToJsonString(), out PipeMsg<List<ContactInfoWrapper>> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
            {
                contacts = pipeMsg.Data;
            }
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int ModifyGroups(string handle, List<GroupInfoWrapper> groups)
        {
            var msg = new PipeMsg<String> { Cmd = TSContactMsgType.ContactModifyGroups, Data = Tuple.Create(handle, groups).ToJsonString() };
            var pipeRet = SendMsg(nameof(IContactManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Both lists are sent, and both are replaced together from the reply's Tuple. If Data is
        /// null neither list is touched.
        /// </summary>
        public int QueryContactAndGroup(string handle, ref List<GroupInfoWrapper> groups, ref List<ContactInfoWrapper> contacts)
        {
            var msg = new PipeMsg<String> { Cmd = TSContactMsgType.ContactQueryContactAndGroup, Data = Tuple.Create(handle, groups, contacts).ToJsonString() };
            var pipeRet = SendMsg(nameof(IContactManager), msg.ToJsonString(), out PipeMsg<Tuple<List<GroupInfoWrapper>, List<ContactInfoWrapper>>> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
            {
                groups = pipeMsg.Data.Item1;
                contacts = pipeMsg.Data.Item2;
            }
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        #endregion

        #region IPhotoManager

        /// <summary>
        /// Returns the reply's Data string instead of the Code, and null without a reply.
        /// </summary>
        public string AddAlbum(string albumName)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoAddAlbum, Data = albumName };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return null;
            return pipeMsg.Data;
        }

        public int AddPhotoLibraryAlbum(string deviceID, string albumName, string albumsId)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoAddPhotoLibraryAlbum, Data = Tuple.Create(deviceID, albumName, albumsId).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;

        }

        public int AlbumRename(string deviceID, string uuid, string newName)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoAlbumRename, Data = Tuple.Create(deviceID, uuid, newName).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;

        }

        /// <summary>
        /// The enum is wrapped in a one-item Tuple before serializing, so it arrives as an object
        /// with Item1 rather than a bare value. ResetOperation does the same, but on the photo pipe
        /// instead of the stop pipe.
        /// </summary>
        public void CancelOperation(PhotoOperationType opeartionType)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoCancelOperation, Data = Tuple.Create(opeartionType).ToJsonString() };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out _);
        }

        /// <summary>
        /// The three Decrease methods return long from the int Code, or -1 without a reply. The put
        /// variant also sends the -shm and -wal companion file paths.
        /// </summary>
        public long DecreaseGetSqlite(string deviceId, string sqlPath, enumDecreaseType dbType)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoDecreaseGetSqlite, Data = Tuple.Create(deviceId, sqlPath, dbType).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;

        }

        public long DecreasePhotoSqlite(string deviceId, string sqlPath, enumDecreaseType dbType)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoDecreasePhotoSqlite, Data = Tuple.Create(deviceId, sqlPath, dbType).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;

        }

        public long DecreasePutSqlite(string deviceId, string sqlPath, string sqlShmPath, string sqlWalPath, int iType, enumDecreaseType dbType)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoDecreasePutSqlite, Data = Tuple.Create(deviceId, sqlPath, sqlShmPath, sqlWalPath, iType, dbType).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        /// <summary>
        /// count travels as its own tuple item next to the array; this method does not compare it
        /// with deleteUUID.Length.
        /// </summary>
        public int DeleteAlbums(string deviceID, string[] deleteUUID, int count)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoDeleteAlbums, Data = Tuple.Create(deviceID, deleteUUID, count).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int DeleteCameraRollPhotoToRecentlyDeleted(string deviceId, string[] photosId, string[] videosId)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoDeleteCameraRollPhotoToRecentlyDeleted, Data = Tuple.Create(deviceId, photosId, videosId).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int DeleteCustomizAlbum(string deviceId, string[] albumId, uint albumIdCount)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoDeleteCustomizAlbum, Data = Tuple.Create(deviceId, albumId, albumIdCount).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int DeletePhotoFromRecentlyDeleted(string deviceId, string[] photosId, string[] videosId)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoDeletePhotoFromRecentlyDeleted, Data = Tuple.Create(deviceId, photosId, videosId).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Five items: the ID array, its count, the album type as an int and the album UUID.
        /// </summary>
        public int DeletePhotos(string deviceID, string[] id, int count, int albumtype, string albumuuid)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoDeletePhotos, Data = Tuple.Create(deviceID, id, count, albumtype, albumuuid).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int DeletePhotosByApp(string deviceID, string[] photosUuid, int count)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoDeletePhotosByApp, Data = Tuple.Create(deviceID, photosUuid, count).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int AddPhotosToAlbumByApp(string deviceID, string albumsId, string[] photosUuid, int photo_count)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoAddPhotosToAlbumByApp, Data = Tuple.Create(deviceID, albumsId, photosUuid, photo_count).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int RemovePhotosFormAlbumByApp(string deviceID, string albumsId, string[] photosUuid, int photo_count)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoRemovePhotosFormAlbumByApp, Data = Tuple.Create(deviceID, albumsId, photosUuid, photo_count).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int CreateAlbumByApp(string deviceID, string albumName)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoCreateAlbumByApp, Data = Tuple.Create(deviceID, albumName).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int ImportLivePhotosByApp(string deviceID, string[] photosPath, int count)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoImportLivePhotosByApp, Data = Tuple.Create(deviceID, photosPath, count).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int ExportPhoto(string deviceID, string localPath, string remotePath)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoExportPhoto, Data = Tuple.Create(deviceID, localPath, remotePath).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int ExportPhotos(string deviceID, string[] localPath, string[] remotePath, int count)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoExportPhotos, Data = Tuple.Create(deviceID, localPath, remotePath, count).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Sends no data. Only the Code is returned, and no album list is read from the reply.
        /// </summary>
        public int GetAllAlbumInfo()
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoGetAllAlbumInfo };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int GetAllPhotoInfo()
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoGetAllPhotoInfo };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Both ref values are sent and then overwritten from the reply's (byte[], long) tuple when
        /// Data is present.
        /// </summary>
        public int GetPhotoData(string deviceID, string thumbPath, ref byte[] thumbData, ref long thumbDataSize)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoGetPhotoData, Data = Tuple.Create(deviceID, thumbPath, thumbData, thumbDataSize).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out PipeMsg<Tuple<byte[], long>> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
            {
                thumbData = pipeMsg.Data.Item1;
                thumbDataSize = pipeMsg.Data.Item2;
            }
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// This overload sends the album type wrapped in a one-item tuple under a different command
        /// from the parameterless GetPhotoInfo below.
        /// </summary>
        public int GetPhotoInfo(PhotoAlbumType albumType)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoGetPhotoInfoByAlbumType, Data = Tuple.Create(albumType).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int GetPhotoInfo()
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoGetPhotoInfo };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int ImportPhotos(string deviceID, string[] photoPath, int count, string albumUUID)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoImportPhotos, Data = Tuple.Create(deviceID, photoPath, count, albumUUID).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int ImportPhotosByApp(string deviceID, string[] photosPath, int count)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoImportPhotosByApp, Data = Tuple.Create(deviceID, photosPath, count).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Code 0 means true, while any other Code or no reply gives false.
        /// </summary>
        public bool IsAppInstalled(string deviceID)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoIsAppInstalled, Data = deviceID };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null && pipeMsg.Code == 0;
        }

        /// <summary>
        /// Asked over the stop pipe and returns the raw Code, whereas IsAppInstalled on the photo
        /// pipe reduces Code 0 to true.
        /// </summary>
        public int IsAppOpened(string deviceID)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoIsAppOpened, Data = deviceID };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Tuple.Create takes at most eight items, and here the last three arguments are nested by
        /// hand. The result is a six-item outer tuple whose Item6 holds (iForH, isAPTA, albumName).
        /// No device ID is sent.
        /// </summary>
        public int PhotoMessageQueue(EnumOperatePhotoType operatePhotoType, string[] photosId, string[] videosId, string[] albumId, uint albumIdCount, uint iForH, bool isAPTA, string albumName)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoMessageQueue, Data = Tuple.Create(operatePhotoType, photosId, videosId, albumId, albumIdCount, Tuple.Create(iForH, isAPTA, albumName)).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int PhotosAlbumOperate(string deviceID, string[] photosId, string[] videosId, string albumsId, bool isAPTA)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotosAlbumOperate, Data = Tuple.Create(deviceID, photosId, videosId, albumsId, isAPTA).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// iType is a uint and isAPTA a bool; both are forwarded in this position order.
        /// </summary>
        public int PhotosToFOrH(string deviceID, string[] photosId, string[] videosId, string albumsId, uint iType, bool isAPTA)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotosToFOrH, Data = Tuple.Create(deviceID, photosId, videosId, albumsId, iType, isAPTA).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int Refresh(string deviceID)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoRefresh, Data = deviceID };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int RenameCustomizAlbum(string deviceID, string albumName, string albumsId)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoRenameCustomizAlbum, Data = Tuple.Create(deviceID, albumName, albumsId).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Same one-item tuple wrapping as CancelOperation, but sent on the photo pipe instead of
        /// the stop pipe; the reply is discarded.
        /// </summary>
        public void ResetOperation(PhotoOperationType opeartionType)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoResetOperation, Data = Tuple.Create(opeartionType).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out _);
        }

        public int RestorePhotosDB(string deviceId)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoRestorePhotosDB, Data = deviceId };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Sent on the stop pipe with the PID in a one-item tuple; the Code is returned as long.
        /// </summary>
        public long SetCancelFlag(int iPid)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoSetCancelFlag, Data = Tuple.Create(iPid).ToJsonString() };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        public void SetProductVersionAndType(string deviceID)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoSetProductVersionAndType, Data = deviceID };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out _);
        }

        public int StartPhotoMessageQueue(string deviceId)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoStartPhotoMessageQueue, Data = deviceId };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        /// <summary>
        /// Stop request for the device's photo work on the stop pipe; no result.
        /// </summary>
        public void StopPhotos(string deviceID)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoStopPhotos, Data = deviceID };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out _);
        }

        public int ImportLivePhotosToAlbumByApp(string deviceID, string[] photosPath, int count, string albumUUID)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoImportLivePhotosToAlbumByApp, Data = Tuple.Create(deviceID, photosPath, count, albumUUID).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int ImportPhotosToAlbumByApp(string deviceID, string[] photosPath, int count, string albumUUID)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoImportPhotosToAlbumByApp, Data = Tuple.Create(deviceID, photosPath, count, albumUUID).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }

        public int DeleteAlbumByApp(string deviceID, string[] albumsUuid, int album_count)
        {
            var msg = new PipeMsg<String> { Cmd = TSPhotoMsgType.PhotoDeleteAlbumByApp, Data = Tuple.Create(deviceID, albumsUuid, album_count).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPhotoManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return -1;
            return pipeMsg.Code;
        }
        #endregion

        #region IToolBoxManager

        /// <summary>
        /// Reduces the reply to a bool: Code 0 is true, and anything else or no reply is false.
        /// </summary>
        public bool ChangeAccessibility(string deviceID, EnumAppleDevSwitchType switchType, bool isEnable)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSToolBoxMsgType.ChangeAccessibility,
                Data = Tuple.Create(deviceID, switchType, isEnable).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IToolBoxManager), msg.ToJsonString(), out var pipeMsg);
            var result = pipeMsg != null && pipeMsg.Code == 0;

            return result;
        }

        public bool CheckAccessibility(string deviceID, EnumAppleDevSwitchType switchType)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSToolBoxMsgType.CheckAccessibility,
                Data = Tuple.Create(deviceID, switchType).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IToolBoxManager), msg.ToJsonString(), out var pipeMsg);
            var result = pipeMsg != null && pipeMsg.Code == 0;

            return result;
        }

        #endregion

        #region IProfileManager

        /// <summary>
        /// The profile calls return the int Code widened to long, with -1 for no reply.
        /// </summary>
        public long InstallProfile(string deviceId, string filePath)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSProfileMsgType.InstallProfile,
                Data = Tuple.Create(deviceId, filePath).ToJsonString()
            };
            var pipeRet = SendMsg(nameof(IProfileManager), msg.ToJsonString(), out var pipeMsg);
            var result = pipeMsg != null ? pipeMsg.Code : -1;

            return result;
        }

        public long QueryProfile(string deviceId)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSProfileMsgType.QueryProfile,
                Data = deviceId
            };
            var pipeRet = SendMsg(nameof(IProfileManager), msg.ToJsonString(), out var pipeMsg);
            var result = pipeMsg != null ? pipeMsg.Code : -1;

            return result;
        }

        public long RemoveProfile(string deviceId)
        {
            var msg = new PipeMsg<String>
            {
                Cmd = TSProfileMsgType.RemoveProfile,
                Data = deviceId
            };
            var pipeRet = SendMsg(nameof(IProfileManager), msg.ToJsonString(), out var pipeMsg);
            var result = pipeMsg != null ? pipeMsg.Code : -1;

            return result;
        }

        #endregion

        #region IDeviceMediaManager

        /// <summary>
        /// Two GetMediaInfo methods exist. This device-media one updates a ref item and returns
        /// Code == 0, while the single-string IMediaAnalysizer one below returns the item itself.
        /// The ref item is replaced only when the reply carries Data.
        /// </summary>
        public bool GetMediaInfo(int mediaType, string localPath, ref DeviceMediaItem item)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaGetMediaInfo, Data = Tuple.Create(mediaType, localPath, item).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out PipeMsg<DeviceMediaItem> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
                item = pipeMsg.Data;
            return pipeMsg != null && pipeMsg.Code == 0;
        }

        /// <summary>
        /// Returns nothing; the reply is read and dropped.
        /// </summary>
        public void QueryMediaItem(string deviceId, int mediaType)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaQueryMediaItem, Data = Tuple.Create(deviceId, mediaType).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out var pipeMsg);
        }

        public int AddMediaItem(string deviceId, int mediaType, long playlistId, string[] mediaFiles)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaAddMediaItem, Data = Tuple.Create(deviceId, mediaType, playlistId, mediaFiles).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        public int AddMediaItemToPlaylist(string deviceId, int mediaType, long playlistId, List<long> mediaIds, string title)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaAddMediaItemToPlaylist, Data = Tuple.Create(deviceId, mediaType, playlistId, mediaIds, title).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        public int AddMediaItemToMultiplePlaylist(string deviceId, int mediaType, List<long> lstPlaylistId, List<List<long>> lstMediaIds)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaAddMediaItemToMultiplePlaylist, Data = Tuple.Create(deviceId, mediaType, lstPlaylistId, lstMediaIds).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        public int RemoveMediaItem(string deviceId, int mediaType, List<long> ids)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaRemoveMediaItem, Data = Tuple.Create(deviceId, mediaType, ids).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        public int GetMediaThumbnail(string deviceId, int mediaType, string mediaFile, ref byte[] thumbData, ref int thumbRotation)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaGetMediaThumbnail, Data = Tuple.Create(deviceId, mediaType, mediaFile, thumbData, thumbRotation).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out PipeMsg<Tuple<byte[], int>> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
            {
                thumbData = pipeMsg.Data.Item1;
                thumbRotation = pipeMsg.Data.Item2;
            }
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        public void QueryMediaPlaylist(string deviceId, int mediaType)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaQueryMediaPlaylist, Data = Tuple.Create(deviceId, mediaType).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out var pipeMsg);
        }

        /// <summary>
        /// The reply is read as PipeMsg&lt;long&gt;. playListId is overwritten whenever any reply
        /// exists, even with a non-zero Code, because long has no null to test for.
        /// </summary>
        public int AddMediaPlaylist(string deviceId, int mediaType, string title, ref long playListId)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaAddMediaPlaylist, Data = Tuple.Create(deviceId, mediaType, title, playListId).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out PipeMsg<long> pipeMsg);
            if (pipeMsg != null)
                playListId = pipeMsg.Data;
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        /// <summary>
        /// Appends the returned IDs to the caller's list instead of replacing it. Example: a list
        /// [7] and a reply [12, 13] give [7, 12, 13].
        /// </summary>
        public int AddMultipleMediaPlaylist(string deviceId, int mediaType, List<string> lstTitle, ref List<long> lstPlayListId)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaAddMultipleMediaPlaylist, Data = Tuple.Create(deviceId, mediaType, lstTitle, lstPlayListId).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out PipeMsg<List<long>> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
                lstPlayListId.AddRange(pipeMsg.Data);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        public int RemoveMediaPlaylist(string deviceId, int mediaType, long playlistId)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaRemoveMediaPlaylist, Data = Tuple.Create(deviceId, mediaType, playlistId).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        /// <summary>
        /// Both sizes are replaced from the reply's (ulong, ulong) tuple when Data is present;
        /// otherwise the caller's values stay.
        /// </summary>
        public int GetMediaFileSize(string deviceId, ref ulong ulAudioSize, ref ulong ulVideoSize)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaGetMediaFileSize, Data = Tuple.Create(deviceId, ulAudioSize, ulVideoSize).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out PipeMsg<Tuple<ulong, ulong>> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
            {
                ulAudioSize = pipeMsg.Data.Item1;
                ulVideoSize = pipeMsg.Data.Item2;
            }
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        /// <summary>
        /// Only the reply's Code is used, although it is parsed with a tuple Data type.
        /// </summary>
        public int UpdateMediaItemToPlaylist(string deviceId, int mediaType, List<long> mediaIds, long playlistId)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaUpdateMediaItemToPlaylist, Data = Tuple.Create(deviceId, mediaType, mediaIds, playlistId).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out PipeMsg<Tuple<ulong, ulong>> pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        public int RenameMediaPlaylist(string deviceId, int mediaType, long playlistId, string title)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaRenameMediaPlaylist, Data = Tuple.Create(deviceId, mediaType, playlistId, title).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        public int iTunesSyncing(string deviceId, string url)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaiTunesSyncing, Data = Tuple.Create(deviceId, url).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        /// <summary>
        /// The public parameterless CancelOperation. The file and book versions are explicit, so a
        /// call on the class type lands here and sends the media cancel command on the stop pipe.
        /// </summary>
        public void CancelOperation()
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaCancelOperation };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out var pipeMsg);
        }

        /// <summary>
        /// Uses the device-media pipe although no device ID is sent; the frame index and target
        /// size are forwarded.
        /// </summary>
        public int GetVideoImage(string videoPath, long nFrame, int iWidth, int iHeight, ref byte[] ucImage)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaGetVideoImage, Data = Tuple.Create(videoPath, nFrame, iWidth, iHeight, ucImage).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out PipeMsg<byte[]> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
                ucImage = pipeMsg.Data;
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        /// <summary>
        /// The image bytes are sent back over the pipe, and ucImage is replaced when the reply has
        /// Data. Nothing is released in this process.
        /// </summary>
        public void FreeVideoImage(ref byte[] ucImage)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.DeviceMediaFreeVideoImage, Data = Tuple.Create(ucImage).ToJsonString() };
            var pipeRet = SendMsg(nameof(IDeviceMediaManager), msg.ToJsonString(), out PipeMsg<byte[]> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null)
                ucImage = pipeMsg.Data;
        }
        #endregion

        #region ILocalMediaManager

        /// <summary>
        /// Takes one long parameter, unlike the device version's (string, int), so a call with a
        /// single numeric argument resolves here.
        /// </summary>
        public void QueryMediaItem(long mediaType)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.MediaQueryMediaItem, Data = Tuple.Create(mediaType).ToJsonString() };
            var pipeRet = SendMsg(nameof(ILocalMediaManager), msg.ToJsonString(), out var pipeMsg);
        }

        public int AddMediaItem(int mediaType, long playlistId, LocalMediaItem[] mediaFiles)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.MediaAddMediaItem, Data = Tuple.Create(mediaType, playlistId, mediaFiles).ToJsonString() };
            var pipeRet = SendMsg(nameof(ILocalMediaManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        public int AddMediaItemToPlaylist(long playlistId, int mediaId, long mediaPid)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.MediaAddMediaItemToPlaylist, Data = Tuple.Create(playlistId, mediaId, mediaPid).ToJsonString() };
            var pipeRet = SendMsg(nameof(ILocalMediaManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        public int RemoveMediaItem(int mediaid, long mediaPid)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.MediaRemoveMediaItem, Data = Tuple.Create(mediaid, mediaPid).ToJsonString() };
            var pipeRet = SendMsg(nameof(ILocalMediaManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }
        public int RemoveMediaItemFromLibrary(int mediaType, long mediaId)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.MediaRemoveMediaItemFromLibrary, Data = Tuple.Create(mediaType, mediaId).ToJsonString() };
            var pipeRet = SendMsg(nameof(ILocalMediaManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        public void QueryMediaPlaylist(int mediaType)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.MediaQueryMediaPlaylist, Data = Tuple.Create(mediaType).ToJsonString() };
            var pipeRet = SendMsg(nameof(ILocalMediaManager), msg.ToJsonString(), out var pipeMsg);
        }

        /// <summary>
        /// Returns the reply Code as the long result. The device-media version instead returns the
        /// new ID through a ref parameter.
        /// </summary>
        public long AddMediaPlaylist(int mediaType, string title)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.MediaAddMediaPlaylist, Data = Tuple.Create(mediaType, title).ToJsonString() };
            var pipeRet = SendMsg(nameof(ILocalMediaManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        public int RemoveMediaPlaylist(int mediaType, long playlistId)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.MediaRemoveMediaPlaylist, Data = Tuple.Create(mediaType, playlistId).ToJsonString() };
            var pipeRet = SendMsg(nameof(ILocalMediaManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        #endregion

        #region IAppManager
        /// <summary>
        /// getUserApps defaults to true and is always sent. apps is replaced only when the reply
        /// carries Data.
        /// </summary>
        public int GetApplications(string deviceId, ref List<AppInfoWrapper> apps, bool getUserApps = true)
        {
            var msg = new PipeMsg<String> { Cmd = TSAppMsgType.AppGetApplications, Data = Tuple.Create(deviceId, apps, getUserApps).ToJsonString() };
            var pipeRet = SendMsg(nameof(IAppManager), msg.ToJsonString(), out PipeMsg<List<AppInfoWrapper>> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null) apps = pipeMsg.Data;
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        public int GetApplicationsSize(string deviceId, ref List<AppInfoWrapper> apps)
        {
            var msg = new PipeMsg<String> { Cmd = TSAppMsgType.AppGetApplicationsSize, Data = Tuple.Create(deviceId, apps).ToJsonString() };
            var pipeRet = SendMsg(nameof(IAppManager), msg.ToJsonString(), out PipeMsg<List<AppInfoWrapper>> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null) apps = pipeMsg.Data;
            return pipeMsg != null ? pipeMsg.Code : -1;
        }
        public int GetApplicationsIcon(string deviceId, ref List<AppInfoWrapper> apps)
        {
            var msg = new PipeMsg<String> { Cmd = TSAppMsgType.AppGetApplicationsIcon, Data = Tuple.Create(deviceId, apps).ToJsonString() };
            var pipeRet = SendMsg(nameof(IAppManager), msg.ToJsonString(), out PipeMsg<List<AppInfoWrapper>> pipeMsg);
            if (pipeMsg != null && pipeMsg.Data != null) apps = pipeMsg.Data;
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        public int InstallApp(string deviceId, string pkg)
        {
            var msg = new PipeMsg<String> { Cmd = TSAppMsgType.AppInstallApp, Data = Tuple.Create(deviceId, pkg).ToJsonString() };
            var pipeRet = SendMsg(nameof(IAppManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        public void CancelInstallApp()
        {
            var msg = new PipeMsg<String> { Cmd = TSAppMsgType.AppCancelInstallApp };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out var pipeMsg);
        }

        public int UninstallApp(string deviceId, string appid)
        {
            var msg = new PipeMsg<String> { Cmd = TSAppMsgType.AppUninstallApp, Data = Tuple.Create(deviceId, appid).ToJsonString() };
            var pipeRet = SendMsg(nameof(IAppManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        /// <summary>
        /// Returns Data directly, which is null both without a reply and when the reply had no
        /// data.
        /// </summary>
        public byte[] GetHomeWallPaper(string deviceId)
        {
            var msg = new PipeMsg<String> { Cmd = TSAppMsgType.AppGetHomeWallPaper, Data = deviceId };
            var pipeRet = SendMsg(nameof(IAppManager), msg.ToJsonString(), out PipeMsg<byte[]> pipeMsg);
            return pipeMsg?.Data;
        }
        #endregion

        #region IPackageManager

        public int CheckiTunesEnvironment()
        {
            var msg = new PipeMsg<String> { Cmd = TSPackageMsgType.CheckiTunesEnvironment };
            var pipeRet = SendMsg(nameof(IPackageManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null ? pipeMsg.Code : -1;
        }

        /// <summary>
        /// Code 0 maps to true, and any other Code or no reply to false.
        /// </summary>
        public bool DownloadStart(string downloadFile)
        {
            var msg = new PipeMsg<String> { Cmd = TSPackageMsgType.PackageDownloadStart, Data = downloadFile };
            var pipeRet = SendMsg(nameof(IPackageManager), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null && pipeMsg.Code == 0;
        }

        /// <summary>
        /// Pause, resume and destroy go on the package pipe and discard their replies; only
        /// DownloadStop uses the stop pipe.
        /// </summary>
        public void DownloadPause()
        {
            var msg = new PipeMsg<String> { Cmd = TSPackageMsgType.PackageDownloadPause };
            var pipeRet = SendMsg(nameof(IPackageManager), msg.ToJsonString(), out var pipeMsg);
        }

        public void DownloadResume()
        {
            var msg = new PipeMsg<String> { Cmd = TSPackageMsgType.PackageDownloadResume };
            var pipeRet = SendMsg(nameof(IPackageManager), msg.ToJsonString(), out var pipeMsg);
        }

        public void DownloadDestroy()
        {
            var msg = new PipeMsg<String> { Cmd = TSPackageMsgType.PackageDownloadDestroy };
            var pipeRet = SendMsg(nameof(IPackageManager), msg.ToJsonString(), out var pipeMsg);
        }

        public void DownloadStop()
        {
            var msg = new PipeMsg<String> { Cmd = TSPackageMsgType.PackageDownloadStop };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out var pipeMsg);
        }

        /// <summary>
        /// Sends the package and extract paths; false when there is no reply or the Code is not 0.
        /// </summary>
        public bool Install(string packageFile, string extractFile)
        {
            var msg = new PipeMsg<String> { Cmd = TSPackageMsgType.PackageInstall, Data = Tuple.Create(packageFile, extractFile).ToJsonString() };
            var pipeRet = SendMsg(nameof(IPackageManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return false;
            return pipeMsg.Code == 0;
        }

        public bool Uninstall()
        {
            var msg = new PipeMsg<String> { Cmd = TSPackageMsgType.PackageUninstall };
            var pipeRet = SendMsg(nameof(IPackageManager), msg.ToJsonString(), out var pipeMsg);
            if (pipeMsg == null) return false;
            return pipeMsg.Code == 0;
        }
        #endregion
        #region IMediaAnalysizer
        /// <summary>
        /// Returns 0 without a reply; otherwise returns Data with Code ignored.
        /// </summary>
        public long GetMediaDuration(string fileName)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.MediaAnalysizerGetMediaDuration, Data = fileName };
            var pipeRet = SendMsg(nameof(IMediaAnalysizer), msg.ToJsonString(), out PipeMsg<long> pipeMsg);
            if (pipeMsg == null) return 0L;
            return pipeMsg.Data;
        }

        /// <summary>
        /// string.Empty without a reply, but a reply with no Data yields null, so the two cases
        /// look different to callers.
        /// </summary>
        public string GetMediaFormat(string fileName)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.MediaAnalysizerGetMediaFormat, Data = fileName };
            var pipeRet = SendMsg(nameof(IMediaAnalysizer), msg.ToJsonString(), out PipeMsg<string> pipeMsg);
            if (pipeMsg == null) return string.Empty;
            return pipeMsg.Data;
        }

        public DeviceMediaItem GetMediaInfo(string fileName)
        {
            var msg = new PipeMsg<String> { Cmd = TSMediaMsgType.MediaAnalysizerGetMediaInfo, Data = fileName };
            var pipeRet = SendMsg(nameof(IMediaAnalysizer), msg.ToJsonString(), out PipeMsg<DeviceMediaItem> pipeMsg);
            if (pipeMsg == null) return null;
            return pipeMsg.Data;
        }
        #endregion
        #region iTunesBackupDecrypter
        public void Free()
        {
            var msg = new PipeMsg<String> { Cmd = TSiTunesBackupDecryptMsgType.iTunesBackupDecryptFree };
            var pipeRet = SendMsg(nameof(iTunesBackupDecrypter), msg.ToJsonString(), out _);
        }

        /// <summary>
        /// Load, Start and Free all go on the decrypter's interface pipe; only Stop uses the stop
        /// pipe.
        /// </summary>
        public bool Load()
        {
            var msg = new PipeMsg<String> { Cmd = TSiTunesBackupDecryptMsgType.iTunesBackupDecryptLoad };
            var pipeRet = SendMsg(nameof(iTunesBackupDecrypter), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null && pipeMsg.Code == 0;
        }

        /// <summary>
        /// Source, destination and password are packed into one tuple, with the password as a plain
        /// string. Code 0 means true.
        /// </summary>
        public bool Start(string src, string dst, string pwd)
        {
            var msg = new PipeMsg<String> { Cmd = TSiTunesBackupDecryptMsgType.iTunesBackupDecryptStart, Data = Tuple.Create(src, dst, pwd).ToJsonString() };
            var pipeRet = SendMsg(nameof(iTunesBackupDecrypter), msg.ToJsonString(), out var pipeMsg);
            return pipeMsg != null && pipeMsg.Code == 0;
        }

        public void Stop()
        {
            var msg = new PipeMsg<String> { Cmd = TSiTunesBackupDecryptMsgType.iTunesBackupDecryptStop };
            var pipeRet = SendMsg(StopPipeName, msg.ToJsonString(), out _);
        }
        #endregion
        #region IHandle

        /// <summary>
        /// Aggregator callback that calls SetEvent on the PipeInfo whose key equals PipeName, the
        /// same call SendMsg makes in its finally. Names with no PipeInfo are ignored.
        /// </summary>
        public void Handle(TSManagerMessage message)
        {
            if (message == null)
            {
                return;
            }

            if (_pipeDic.TryGetValue(message.PipeName, out var info))
            {
                info?.SetEvent();
            }
        }
        #endregion
        #region NormalConnect

        /// <summary>
        /// First sighting adds a context with RemainConnectCount 1, Normal mode, IsTrust true and
        /// IsLocked from the message, then calls SetActiveDevice. A device already present gets
        /// mode Normal and RemainConnectCount 2, while its IsTrust and IsLocked stay unchanged.
        /// </summary>
        private void Handle(DeviceNormalConnectSuccessMessage message)
        {
            if (message == null || message.DeviceID == null)
            {
                return;
            }

            lock (_connectLock)
            {
                // ContainsKey and TryAdd both run under _connectLock, so two connect messages for
                // one ID cannot each create a context here.
                if (!_deviceDic.ContainsKey(message.DeviceID))
                {
                    _deviceDic.TryAdd(message.DeviceID, new DeviceContext()
                    {
                        RemainConnectCount = 1,
                        DeviceID = message.DeviceID,
                        Mode = DeviceMode.Normal,
                        IsTrust = true,
                        IsLocked = message.IsLocked
                    });
                    // Sends a pipe request while _connectLock is held, on the reader thread.
                    // Because of the ActiveDevice check in SetActiveDevice, the ID sent is the
                    // already-active device when one exists.
                    SetActiveDevice(message.DeviceID);
                }
                else
                {
                    var objContext = _deviceDic[message.DeviceID];
                    objContext.Mode = DeviceMode.Normal;
                    // Sets the count to 2 rather than incrementing it, so an existing 1 or 5 both
                    // become 2. Two disconnect or failure messages then bring it to 0.
                    objContext.RemainConnectCount = 2;
                }
            }
        }

        /// <summary>
        /// A connect failure is handled like a disconnect: the count drops by one, and the device
        /// is removed once it reaches zero or the handle check fails. Unknown IDs are ignored.
        /// </summary>
        private void Handle(DeviceNormalConnectFailureMessage message)
        {
            if (message == null || message.DeviceID == null)
            {
                return;
            }

            lock (_connectLock)
            {
                if (_deviceDic.TryGetValue(message.DeviceID, out var deviceContext))
                {
                    OnDeviceDisconnected(deviceContext);
                }
            }
        }

        /// <summary>
        /// A disconnect success passes through the same OnDeviceDisconnected path under
        /// _connectLock.
        /// </summary>
        private void Handle(DeviceNormalDisconnectSuccessMessage message)
        {
            if (message == null || message.DeviceID == null)
            {
                return;
            }

            lock (_connectLock)
            {
                if (_deviceDic.TryGetValue(message.DeviceID, out var deviceContext))
                {
                    OnDeviceDisconnected(deviceContext);
                }
            }
        }

        /// <summary>
        /// A failed disconnect is still counted as a disconnect against the device.
        /// </summary>
        private void Handle(DeviceNormalDisconnectFailureMessage message)
        {
            if (message == null || message.DeviceID == null)
            {
                return;
            }

            lock (_connectLock)
            {
                if (_deviceDic.TryGetValue(message.DeviceID, out var deviceContext))
                {
                    OnDeviceDisconnected(deviceContext);
                }
            }
        }

        #endregion

        #region DfuConnect

        /// <summary>
        /// A new DFU device gets count 1 and IsTrust true, and IsLocked keeps the DeviceContext
        /// default. A known device changes only mode and trust, and keeps its RemainConnectCount.
        /// </summary>
        private void Handle(DeviceDfuConnectSuccessMessage message)
        {
            if (message == null || message.DeviceID == null)
            {
                return;
            }

            lock (_connectLock)
            {
                if (!_deviceDic.ContainsKey(message.DeviceID))
                {
                    _deviceDic.TryAdd(message.DeviceID, new DeviceContext()
                    {
                        RemainConnectCount = 1,
                        DeviceID = message.DeviceID,
                        Mode = DeviceMode.Dfu,
                        IsTrust = true,
                    });
                    SetActiveDevice(message.DeviceID);
                }
                else
                {
                    var objContext = _deviceDic[message.DeviceID];
                    objContext.Mode = DeviceMode.Dfu;
                    objContext.IsTrust = true;
                }
            }
        }

        /// <summary>
        /// The DFU failure and disconnect handlers all go through OnDeviceDisconnected under
        /// _connectLock.
        /// </summary>
        private void Handle(DeviceDfuConnectFailureMessage message)
        {
            if (message == null || message.DeviceID == null)
            {
                return;
            }

            lock (_connectLock)
            {
                if (_deviceDic.TryGetValue(message.DeviceID, out var deviceContext))
                {
                    OnDeviceDisconnected(deviceContext);
                }
            }
        }

        private void Handle(DeviceDfuDisconnectSuccessMessage message)
        {
            if (message == null || message.DeviceID == null)
            {
                return;
            }

            lock (_connectLock)
            {
                if (_deviceDic.TryGetValue(message.DeviceID, out var deviceContext))
                {
                    OnDeviceDisconnected(deviceContext);
                }
            }
        }

        private void Handle(DeviceDfuDisconnectFailureMessage message)
        {
            if (message == null || message.DeviceID == null)
            {
                return;
            }

            lock (_connectLock)
            {
                if (_deviceDic.TryGetValue(message.DeviceID, out var deviceContext))
                {
                    OnDeviceDisconnected(deviceContext);
                }
            }
        }

        #endregion

        #region RecoveryConnect

        /// <summary>
        /// Recovery mode mirrors DFU: a new device gets count 1 and is made active, while a known
        /// device keeps its count and gets mode Recovery and IsTrust true.
        /// </summary>
        private void Handle(DeviceRecoveryConnectSuccessMessage message)
        {
            if (message == null || message.DeviceID == null)
            {
                return;
            }

            lock (_connectLock)
            {
                if (!_deviceDic.ContainsKey(message.DeviceID))
                {
                    _deviceDic.TryAdd(message.DeviceID, new DeviceContext()
                    {
                        RemainConnectCount = 1,
                        DeviceID = message.DeviceID,
                        Mode = DeviceMode.Recovery,
                        IsTrust = true,
                    });
                    SetActiveDevice(message.DeviceID);
                }
                else
                {
                    var objContext = _deviceDic[message.DeviceID];
                    objContext.Mode = DeviceMode.Recovery;
                    objContext.IsTrust = true;
                }
            }
        }

        /// <summary>
        /// The recovery failure and disconnect handlers use the same decrement-and-maybe-remove
        /// path as the other modes.
        /// </summary>
        private void Handle(DeviceRecoveryConnectFailureMessage message)
        {
            if (message == null || message.DeviceID == null)
            {
                return;
            }

            lock (_connectLock)
            {
                if (_deviceDic.TryGetValue(message.DeviceID, out var deviceContext))
                {
                    OnDeviceDisconnected(deviceContext);
                }
            }
        }

        private void Handle(DeviceRecoveryDisconnectSuccessMessage message)
        {
            if (message == null || message.DeviceID == null)
            {
                return;
            }

            lock (_connectLock)
            {
                if (_deviceDic.TryGetValue(message.DeviceID, out var deviceContext))
                {
                    OnDeviceDisconnected(deviceContext);
                }
            }
        }

        private void Handle(DeviceRecoveryDisconnectFailureMessage message)
        {
            if (message == null || message.DeviceID == null)
            {
                return;
            }

            lock (_connectLock)
            {
                if (_deviceDic.TryGetValue(message.DeviceID, out var deviceContext))
                {
                    OnDeviceDisconnected(deviceContext);
                }
            }
        }

        #endregion

        #region TrustConnect

        /// <summary>
        /// Adds or updates the device in Normal mode with IsTrust false. A new entry gets count 1
        /// and becomes the active device.
        /// </summary>
        private void Handle(DeviceTrustConnectStartMessage message)
        {
            if (message == null || message.DeviceID == null)
            {
                return;
            }
            lock (_connectLock)
            {
                if (!_deviceDic.ContainsKey(message.DeviceID))
                {
                    _deviceDic.TryAdd(message.DeviceID, new DeviceContext()
                    {
                        RemainConnectCount = 1,
                        DeviceID = message.DeviceID,
                        Mode = DeviceMode.Normal,
                        IsTrust = false
                    });
                    SetActiveDevice(message.DeviceID);
                }
                else
                {
                    var objContext = _deviceDic[message.DeviceID];
                    objContext.Mode = DeviceMode.Normal;
                    objContext.IsTrust = false;
                }
            }
        }

        /// <summary>
        /// Does nothing unless an earlier message already added the device. It then sets Normal
        /// mode and copies IsTrusted and IsLocked from the message.
        /// </summary>
        private void Handle(DeviceTrustConnectFinishMessage message)
        {
            if (message == null || message.DeviceID == null)
            {
                return;
            }

            lock (_connectLock)
            {
                if (_deviceDic.ContainsKey(message.DeviceID))
                {
                    var objContext = _deviceDic[message.DeviceID];
                    objContext.Mode = DeviceMode.Normal;
                    objContext.IsTrust = message.IsTrusted;
                    objContext.IsLocked = message.IsLocked;
                }
            }
        }

        /// <summary>
        /// Decrements RemainConnectCount but not below 0, then removes the device when the count is
        /// 0 or less or IsDeviceHandleValid returns false. Because of the || order, the pipe query
        /// runs only while the count is still positive. Example: count 2 becomes 1, then the handle
        /// is checked, and Code 0 keeps the device. Every caller shown holds _connectLock.
        /// </summary>
        private void OnDeviceDisconnected(DeviceContext objContext)
        {
            if (objContext.RemainConnectCount > 0)
            {
                objContext.RemainConnectCount--;
            }

            if (objContext.RemainConnectCount <= 0 || !IsDeviceHandleValid(objContext.DeviceID))
            {
                _deviceDic.TryRemove(objContext.DeviceID, out _);
            }
        }

        #endregion
    }
}
