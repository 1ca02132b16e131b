/*
 * Connects this service to the AirplayLibService helper process and turns its callbacks into .NET
 * events. Commands go to the helper as JSON over the inherited named pipes: command 1 in Init, 2
 * in StartBroadcast, 3 in StopBroadcast and 4 in StopDevice. Callbacks arrive through three
 * shared-memory regions (control, video and audio), each paired with a named read event and write
 * event. StartBroadcast opens the regions and events, starts one long-running reader per region,
 * and only then sends command 2. Dispose cancels the readers and closes the regions; it sets each
 * read event before closing it, so a blocked reader wakes and exits.
 */
#region usings

using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CYSAREX.Foundation.Data.Airplay;
using CYSAREX.Foundation.Helper;

#endregion

namespace CYSAREX.Service.NamedPipes
{
    /// <summary>
    /// Singleton pipe client. Every pipe, memory-region and event name is ServicePrefix plus a
    /// suffix plus the current process id, so each host process gets its own set.
    /// </summary>
    public class NamedPipeAirplay : NamedPipeBase
    {
        #region Fields

        /// <summary>
        /// Capacity of the video region and length of its view, 6291456 bytes (6 MiB); a frame's
        /// 8-byte header and its payload must fit inside it.
        /// </summary>
        private readonly long _videoMemorySize = 6291456L;

        /// <summary>
        /// Capacity and view length of the audio region, 2097152 bytes (2 MiB).
        /// </summary>
        private readonly long _audioMemorySize = 2097152L;

        /// <summary>
        /// One source per reader task. Each reader disposes and nulls its own source under
        /// _tokenLock when it exits, and Dispose cancels them under the same lock.
        /// </summary>
        private CancellationTokenSource _cancelToken;
        private CancellationTokenSource _cancelVideoToken;
        private CancellationTokenSource _cancelAudioToken;

        /// <summary>
        /// The control region is opened with OpenExisting, so it has to exist before StartBroadcast
        /// runs. The video and audio regions use CreateOrOpen and may be created by either side.
        /// </summary>
        private MemoryMappedFile _mappedFile;
        private MemoryMappedViewStream _mappedStream;

        private MemoryMappedFile _videoMappedFile;
        private MemoryMappedViewStream _videoMappedStream;

        private MemoryMappedFile _audioMappedFile;
        private MemoryMappedViewStream _audioMappedStream;

        /// <summary>
        /// A read event is waited on by a reader until a frame is ready. The matching write event
        /// is set by the reader once it has consumed that frame. Zero means the handle was not
        /// created or has been closed.
        /// </summary>
        private IntPtr _readEvent = IntPtr.Zero;
        private IntPtr _writeEvent = IntPtr.Zero;

        private IntPtr _videoReadEvent = IntPtr.Zero;
        private IntPtr _videoWriteEvent = IntPtr.Zero;

        private IntPtr _audioReadEvent = IntPtr.Zero;
        private IntPtr _audioWriteEvent = IntPtr.Zero;

        /// <summary>
        /// Makes a reader disposing and nulling its token source exclusive with Dispose cancelling
        /// that source.
        /// </summary>
        private readonly object _tokenLock = new object();

        /// <summary>
        /// 广播设备连接事件
        /// </summary>
        public event Action<AirplayRemoteInfo> RaopDeviceConnectEvent;

        /// <summary>
        /// 广播设备断开事件
        /// </summary>
        public event Action<AirplayRemoteInfo> RaopDeviceDisconnectEvent;

        /// <summary>
        /// 视频数据转变事件
        /// </summary>
        public event Action<AirplayVideoFrameData> VideoDataChangedEvent;

        /// <summary>
        /// pcm数据转变事件
        /// </summary>
        public event Action<byte[]> PcmDataChangedEvent;

        /// <summary>
        /// 音量大小改变事件
        /// </summary>
        public event Action<float> VolumeChangedEvent;

        /// <summary>
        /// 正常退出
        /// </summary>
        public event Action StoppingEvent;

        /// <summary>
        /// Bonjour注册失败
        /// </summary>
        public event Action BonjourFailedEvent;

        /// <summary>
        /// 广播设备数量改变事件
        /// </summary>
        public event Action<int> BoardcastChangedEvent;

        #endregion

        #region Properties

        /// <summary>
        /// Used by the base ExePath to find AirplayLibService.exe next to the entry assembly.
        /// </summary>
        public override string ProcessName { get { return "AirplayLibService"; } }

        /// <summary>
        /// Root of all pipe, shared-memory and event names, for example
        /// "airplay_lib_service_shared_mem_" + pid.
        /// </summary>
        public override string ServicePrefix { get { return "airplay_lib_service"; } }

        /// <summary>
        /// Sent as Data with command 2 when StartBroadcast asks the helper to start broadcasting.
        /// </summary>
        public string BroadcastName { get; set; } = string.Empty;

        /// <summary>
        /// Length of the control-region view, 1 MiB, which replaces the base default of 10 MiB.
        /// </summary>
        public override long ShareMemorySize { get { return 1048576L; } }

        #endregion

        #region Singleton

        private static readonly object _objLock = new object();

        private static NamedPipeAirplay _instance;

        /// <summary>
        /// Double-checked locking: the unlocked null test skips the lock once the instance exists,
        /// and the second test inside the lock stops two racing threads from each creating one.
        /// </summary>
        public static NamedPipeAirplay Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new NamedPipeAirplay();
                        }
                    }
                }
                return _instance;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Private, so Instance is the only way to get an object.
        /// </summary>
        private NamedPipeAirplay()
        {
        }

        #endregion

        #region Member Functions

        /// <summary>
        /// Detaches every handler from all eight events by walking each event's invocation list and
        /// unsubscribing each delegate. This works because the event's backing delegate is
        /// reachable inside the class. Any exception is swallowed, so the handlers that were
        /// already removed stay removed.
        /// </summary>
        public void RemoveAllEvent()
        {
            try
            {
                if (RaopDeviceConnectEvent != null)
                {
                    // GetInvocationList returns an array, so unsubscribing inside the loop does
                    // not disturb the iteration.
                    foreach (Delegate item in RaopDeviceConnectEvent.GetInvocationList())
                    {
                        var aa = item as Action<AirplayRemoteInfo>;
                        if (aa != null)
                        {
                            RaopDeviceConnectEvent -= aa;
                        }
                    }
                }
                if (RaopDeviceDisconnectEvent != null)
                {
                    foreach (Delegate item in RaopDeviceDisconnectEvent.GetInvocationList())
                    {
                        var aa = item as Action<AirplayRemoteInfo>;
                        if (aa != null)
                        {
                            RaopDeviceDisconnectEvent -= aa;
                        }
                    }
                }
                if (VideoDataChangedEvent != null)
                {
                    foreach (Delegate item in VideoDataChangedEvent.GetInvocationList())
                    {
                        var aa = item as Action<AirplayVideoFrameData>;
                        if (aa != null)
                        {
                            VideoDataChangedEvent -= aa;
                        }
                    }
                }
                if (PcmDataChangedEvent != null)
                {
                    foreach (Delegate item in PcmDataChangedEvent.GetInvocationList())
                    {
                        var aa = item as Action<byte[]>;
                        if (aa != null)
                        {
                            PcmDataChangedEvent -= aa;
                        }
                    }
                }
                if (VolumeChangedEvent != null)
                {
                    foreach (Delegate item in VolumeChangedEvent.GetInvocationList())
                    {
                        var aa = item as Action<float>;
                        if (aa != null)
                        {
                            VolumeChangedEvent -= aa;
                        }
                    }
                }
                if (StoppingEvent != null)
                {
                    foreach (Delegate item in StoppingEvent.GetInvocationList())
                    {
                        var aa = item as Action;
                        if (aa != null)
                        {
                            StoppingEvent -= aa;
                        }
                    }
                }
                if (BonjourFailedEvent != null)
                {
                    foreach (Delegate item in BonjourFailedEvent.GetInvocationList())
                    {
                        var aa = item as Action;
                        if (aa != null)
                        {
                            BonjourFailedEvent -= aa;
                        }
                    }
                }
                if (BoardcastChangedEvent != null)
                {
                    foreach (Delegate item in BoardcastChangedEvent.GetInvocationList())
                    {
                        var aa = item as Action<int>;
                        if (aa != null)
                        {
                            BoardcastChangedEvent -= aa;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// base.Init disposes any earlier state, including this class's memory regions through the
        /// virtual Dispose, and starts the helper. Command 1 is then sent, and success requires a
        /// reply whose Code is 0. A null reply, from a dead process, unconnected pipes or a
        /// swallowed exception, returns false.
        /// </summary>
        public override bool Init()
        {
            //添加自己
            if (base.Init())
            {
                PipeMsg<string> result;
                var json = SerializableHelper.JsonSerialize(new PipeMsg<string> { Cmd = 1 });
                SendMsg(json, out result);
                return result != null && result.Code == 0;
            }
            return false;
        }

        /// <summary>
        /// 开始广播
        /// </summary>
        /// <returns></returns>
        public void StartBroadcast()
        {
            // OpenExisting throws if the helper has not created the region, and nothing here
            // catches it, so the exception reaches the caller.
            _mappedFile = MemoryMappedFile.OpenExisting(ServicePrefix + "_shared_mem_" + Win32Helper.CurrentProcessPid, MemoryMappedFileRights.ReadWriteExecute);
            _mappedStream = _mappedFile?.CreateViewStream(0, ShareMemorySize, MemoryMappedFileAccess.ReadWriteExecute);
            if (_mappedFile != null && _mappedStream != null)
            {
                // Video region name, for example "airplay_lib_service_video_shared_mem_<pid>",
                // created at the full 6 MiB if it does not exist yet.
                _videoMappedFile = MemoryMappedFile.CreateOrOpen(ServicePrefix + "_video_shared_mem_" + Win32Helper.CurrentProcessPid, _videoMemorySize, MemoryMappedFileAccess.ReadWriteExecute);
                _videoMappedStream = _videoMappedFile?.CreateViewStream(0, _videoMemorySize, MemoryMappedFileAccess.ReadWriteExecute);
                if (_videoMappedFile != null && _videoMappedStream != null)
                {
                    _audioMappedFile = MemoryMappedFile.CreateOrOpen(ServicePrefix + "_audio_shared_mem_" + Win32Helper.CurrentProcessPid, _audioMemorySize, MemoryMappedFileAccess.ReadWriteExecute);
                    _audioMappedStream = _audioMappedFile?.CreateViewStream(0, _audioMemorySize, MemoryMappedFileAccess.ReadWriteExecute);
                    if (_audioMappedFile != null && _audioMappedStream != null)
                    {
                        // Event names extend the region name, for example
                        // "..._shared_mem_<pid>_event_r" for the read event and "..._event_w" for
                        // the write event.
                        StringBuilder readsb = new StringBuilder();
                        readsb.Append(ServicePrefix + "_shared_mem_" + Win32Helper.CurrentProcessPid);
                        readsb.Append("_event_r");

                        StringBuilder writesb = new StringBuilder();
                        writesb.Append(ServicePrefix + "_shared_mem_" + Win32Helper.CurrentProcessPid);
                        writesb.Append("_event_w");

                        _readEvent = Win32Helper.CreateEvent(null, false, false, readsb);
                        _writeEvent = Win32Helper.CreateEvent(null, false, false, writesb);
                        // Each stage goes ahead only if the previous handles are nonzero. A failed
                        // stage silently skips everything after it, including the reader tasks and
                        // command 2; whatever was opened is released later by the Close methods in
                        // Dispose.
                        if (_readEvent != IntPtr.Zero && _writeEvent != IntPtr.Zero)
                        {
                            StringBuilder videoReadsb = new StringBuilder();
                            videoReadsb.Append(ServicePrefix + "_video_shared_mem_" + Win32Helper.CurrentProcessPid);
                            videoReadsb.Append("_event_r");

                            StringBuilder videoWritesb = new StringBuilder();
                            videoWritesb.Append(ServicePrefix + "_video_shared_mem_" + Win32Helper.CurrentProcessPid);
                            videoWritesb.Append("_event_w");

                            _videoReadEvent = Win32Helper.CreateEvent(null, false, false, videoReadsb);
                            _videoWriteEvent = Win32Helper.CreateEvent(null, false, false, videoWritesb);
                            if (_videoReadEvent != IntPtr.Zero && _videoWriteEvent != IntPtr.Zero)
                            {
                                StringBuilder audioReadsb = new StringBuilder();
                                audioReadsb.Append(ServicePrefix + "_audio_shared_mem_" + Win32Helper.CurrentProcessPid);
                                audioReadsb.Append("_event_r");

                                StringBuilder audioWritesb = new StringBuilder();
                                audioWritesb.Append(ServicePrefix + "_audio_shared_mem_" + Win32Helper.CurrentProcessPid);
                                audioWritesb.Append("_event_w");

                                _audioReadEvent = Win32Helper.CreateEvent(null, false, false, audioReadsb);
                                _audioWriteEvent = Win32Helper.CreateEvent(null, false, false, audioWritesb);
                                if (_audioReadEvent != IntPtr.Zero && _audioWriteEvent != IntPtr.Zero)
                                {
                                    // All three readers are started before command 2 is sent, so
                                    // they are already waiting on their read events when the
                                    // helper starts broadcasting.
                                    _cancelToken = new CancellationTokenSource();
                                    Task.Factory.StartNew(() =>
                                    {
                                        OnReadData();
                                    }, _cancelToken.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
                                    _cancelVideoToken = new CancellationTokenSource();
                                    Task.Factory.StartNew(() =>
                                    {
                                        OnReadVideoData();
                                    }, _cancelVideoToken.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
                                    _cancelAudioToken = new CancellationTokenSource();
                                    Task.Factory.StartNew(() =>
                                    {
                                        OnReadAudioData();
                                    }, _cancelAudioToken.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
                                    PipeMsg<string> result;
                                    var json = SerializableHelper.JsonSerialize(new PipeMsg<string> { Cmd = 2, Data = BroadcastName });
                                    SendMsg(json, out result);
                                    // Only reply code -3 gets a reaction here, raising
                                    // BonjourFailedEvent; any other code, or no reply, is ignored.
                                    if (result != null && result.Code == -3)
                                    {
                                        BonjourFailedEvent?.Invoke();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 停止广播
        /// </summary>
        public void StopBroadcast()
        {
            // Sends command 3 and ignores the reply; the nested type argument only affects how the
            // reply would be deserialized.
            PipeMsg<PipeMsg<string>> result;
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string> { Cmd = 3 });
            SendMsg(json, out result);
        }

        /// <summary>
        /// 强制停止所有设备
        /// </summary>
        public void StopDevice()
        {
            // Sends command 4 and ignores the reply.
            PipeMsg<PipeMsg<string>> result;
            var json = SerializableHelper.JsonSerialize(new PipeMsg<string> { Cmd = 4 });
            SendMsg(json, out result);
        }

        /// <summary>
        /// 读取数据
        /// type = 1
        /// 控制数据
        /// </summary>
        private void OnReadData()
        {
            // Reader for the control region. It waits for the read event, reads one frame from
            // offset 0, dispatches it by type, then hands the region back to the writer.
            try
            {
                while (!_cancelToken.IsCancellationRequested)
                {
                    try
                    {
                        // uint.MaxValue waits without a timeout. Any result other than 0
                        // (signalled) ends the reader, as do a closed stream and a requested
                        // cancellation; Dispose relies on this after it sets the read event.
                        if (Win32Helper.WaitForSingleObject(_readEvent, uint.MaxValue) != 0 ||
                            _mappedStream == null || _cancelToken == null ||
                            _cancelToken.IsCancellationRequested)
                        {
                            // Returning here still runs both finally blocks, so the events are
                            // reset and set and the token source is disposed.
                            return;
                        }
                        //读取数据主体
                        _mappedStream.Seek(0, SeekOrigin.Begin);
                        // 读取数据类型
                        byte[] byfType = new byte[4];
                        // Frame layout: an Int32 type, then an Int32 payload length, then the
                        // payload, read with BitConverter in machine byte order.
                        _mappedStream.Read(byfType, 0, byfType.Length);
                        int type = BitConverter.ToInt32(byfType, 0);
                        Array.Clear(byfType, 0, byfType.Length);
                        // 读取数据长度
                        _mappedStream.Read(byfType, 0, byfType.Length);
                        // Example: header bytes 05 00 00 00 08 00 00 00 give type 5 and an 8-byte
                        // payload.
                        int iLen = BitConverter.ToInt32(byfType, 0);
                        // 获取数据
                        var bytes = new byte[iLen];
                        int readed = 0;
                        // Stream.Read may return fewer bytes than requested, so reading repeats
                        // until iLen bytes have been collected.
                        while (readed < iLen)
                        {
                            var count = _mappedStream.Read(bytes, readed, iLen - readed);
                            readed += count;
                        }
                        // A type with no matching case is dropped, but the finally block still
                        // hands the region back.
                        switch ((RaopCallBackType)type)
                        {
                            case RaopCallBackType.ConnectedEvent:
                                // Connect and disconnect payloads are protobuf-encoded
                                // AirplayRemoteInfo.
                                RaopDeviceConnectEvent?.Invoke(SerializableHelper.ProtoBufDerialize<AirplayRemoteInfo>(bytes));
                                break;
                            case RaopCallBackType.DisconnectedEvent:
                                RaopDeviceDisconnectEvent?.Invoke(SerializableHelper.ProtoBufDerialize<AirplayRemoteInfo>(bytes));
                                break;
                            case RaopCallBackType.VolumeChangedEvent:
                                // The volume is the first four payload bytes read as a float.
                                VolumeChangedEvent?.Invoke(BitConverter.ToSingle(bytes, 0));
                                break;
                            case RaopCallBackType.StoppingEvent:
                                StoppingEvent?.Invoke();
                                break;
                            case RaopCallBackType.BoardcastNumberChanged:
                                // The broadcast count is the first four payload bytes read as an
                                // Int32.
                                BoardcastChangedEvent?.Invoke(BitConverter.ToInt32(bytes, 0));
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from reading, deserializing or the handlers (which run on
                        // this thread) are logged, and the loop carries on with the next frame.
                        LoggerHelper.Info("OnReadData", ex);
                    }
                    finally
                    {
                        // Reset the read event and set the write event after every frame,
                        // including failed ones, so the writer can reuse the region. Setting the
                        // write event is the only signal that the frame has been consumed.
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
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // The source is nulled under the same lock Dispose uses to cancel, so Dispose sees
                // either a live source or null.
                lock (_tokenLock)
                {
                    try
                    {
                        _cancelToken?.Dispose();
                        _cancelToken = null;
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 读取数据
        /// 视频数据
        /// </summary>
        private void OnReadVideoData()
        {
            // Video reader, with the same wait, frame layout and handshake as OnReadData. Its
            // payload is always a protobuf AirplayVideoFrameData, and errors are swallowed without
            // logging.
            try
            {
                while (!_cancelVideoToken.IsCancellationRequested)
                {
                    try
                    {
                        if (Win32Helper.WaitForSingleObject(_videoReadEvent, uint.MaxValue) != 0 ||
                            _videoMappedStream == null || _cancelVideoToken == null ||
                            _cancelVideoToken.IsCancellationRequested)
                        {
                            return;
                        }
                        //读取数据主体
                        _videoMappedStream.Seek(0, SeekOrigin.Begin);
                        // 读取数据类型
                        byte[] byfType = new byte[4];
                        _videoMappedStream.Read(byfType, 0, byfType.Length);
                        // The type is read only to move past the header; video frames are never
                        // dispatched by type.
                        var type = BitConverter.ToInt32(byfType, 0);
                        Array.Clear(byfType, 0, byfType.Length);
                        // 读取数据长度
                        _videoMappedStream.Read(byfType, 0, byfType.Length);
                        var iLen = BitConverter.ToInt32(byfType, 0);
                        // 获取数据
                        var bytes = new byte[iLen];
                        int readed = 0;
                        while (readed < iLen)
                        {
                            var count = _videoMappedStream.Read(bytes, readed, iLen - readed);
                            readed += count;
                        }
                        // Handlers run on this reader thread, and the write event is not set until
                        // they return.
                        VideoDataChangedEvent?.Invoke(SerializableHelper.ProtoBufDerialize<AirplayVideoFrameData>(bytes));
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        try
                        {
                            if (_videoReadEvent != IntPtr.Zero)
                            {
                                Win32Helper.ResetEvent(_videoReadEvent);
                            }
                            if (_videoWriteEvent != IntPtr.Zero)
                            {
                                Win32Helper.SetEvent(_videoWriteEvent);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                lock (_tokenLock)
                {
                    try
                    {
                        _cancelVideoToken?.Dispose();
                        _cancelVideoToken = null;
                    }
                    catch
                    {
                    }
                }
            }
        }


        /// <summary>
        /// 读取数据
        /// 音频数据
        /// </summary>
        private void OnReadAudioData()
        {
            // Audio reader with the same protocol; the payload is passed on as raw PCM bytes.
            try
            {
                while (!_cancelAudioToken.IsCancellationRequested)
                {
                    try
                    {
                        if (Win32Helper.WaitForSingleObject(_audioReadEvent, uint.MaxValue) != 0 ||
                            _audioMappedStream == null || _cancelAudioToken == null ||
                            _cancelAudioToken.IsCancellationRequested)
                        {
                            return;
                        }
                        //读取数据主体
                        _audioMappedStream.Seek(0, SeekOrigin.Begin);
                        // 读取数据类型
                        byte[] byfType = new byte[4];
                        _audioMappedStream.Read(byfType, 0, byfType.Length);
                        var type = BitConverter.ToInt32(byfType, 0);
                        Array.Clear(byfType, 0, byfType.Length);
                        // 读取数据长度
                        _audioMappedStream.Read(byfType, 0, byfType.Length);
                        var iLen = BitConverter.ToInt32(byfType, 0);
                        // 获取数据
                        var bytes = new byte[iLen];
                        int readed = 0;
                        while (readed < iLen)
                        {
                            var count = _audioMappedStream.Read(bytes, readed, iLen - readed);
                            readed += count;
                        }
                        // A new array is allocated for each frame, so handlers may keep it after
                        // returning.
                        PcmDataChangedEvent?.Invoke(bytes);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        try
                        {
                            if (_audioReadEvent != IntPtr.Zero)
                            {
                                Win32Helper.ResetEvent(_audioReadEvent);
                            }
                            if (_audioWriteEvent != IntPtr.Zero)
                            {
                                Win32Helper.SetEvent(_audioWriteEvent);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                lock (_tokenLock)
                {
                    try
                    {
                        _cancelAudioToken?.Dispose();
                        _cancelAudioToken = null;
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        [SecurityCritical]
        [SuppressUnmanagedCodeSecurity]
        [HandleProcessCorruptedStateExceptions]
        public override void Dispose()
        {
            // base.Dispose runs first: it kills the helper and closes the pipes under
            // _disposeLock. The readers are cancelled next, so that when the Close methods set the
            // read events, each woken reader sees the cancellation and returns.
            base.Dispose();
            lock (_tokenLock)
            {
                try
                {
                    _cancelToken?.Cancel();
                }
                catch
                {
                }
                try
                {
                    _cancelVideoToken?.Cancel();
                }
                catch
                {
                }
                try
                {
                    _cancelAudioToken?.Cancel();
                }
                catch
                {
                }
            }
            // The regions are closed under _disposeLock, the same lock SendMsg holds, so closing
            // never overlaps a command exchange.
            lock (_disposeLock)
            {
                //先关闭
                CloseStream();
                // Each region is closed separately, and every Close method catches its own
                // failures, so a failure in one does not stop the others.
                CloseVideoStream();
                CloseAudioStream();
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        private void CloseStream()
        {
            // The view is disposed before its file, and the write handle is closed. The read event
            // is set before its handle is closed so that a reader blocked in WaitForSingleObject
            // wakes up.
            try
            {
                _mappedStream?.Dispose();
                _mappedFile?.Dispose();
                if (_writeEvent != IntPtr.Zero)
                {
                    Win32Helper.CloseHandle(_writeEvent);
                }
                if (_readEvent != IntPtr.Zero)
                {
                    Win32Helper.SetEvent(_readEvent);
                    Win32Helper.CloseHandle(_readEvent);
                }
            }
            catch
            {
            }
            // The fields are cleared outside the try, so even after a failed close a later
            // StartBroadcast or Dispose sees no stale handles.
            _mappedStream = null;
            _mappedFile = null;
            _writeEvent = IntPtr.Zero;
            _readEvent = IntPtr.Zero;
        }

        /// <summary>
        /// 释放视频资源
        /// </summary>
        private void CloseVideoStream()
        {
            // Same order as CloseStream, for the video region and its events.
            try
            {
                _videoMappedStream?.Dispose();
                _videoMappedFile?.Dispose();
                if (_videoWriteEvent != IntPtr.Zero)
                {
                    Win32Helper.CloseHandle(_videoWriteEvent);
                }
                if (_videoReadEvent != IntPtr.Zero)
                {
                    // Wakes OnReadVideoData before its event handle is closed.
                    Win32Helper.SetEvent(_videoReadEvent);
                    Win32Helper.CloseHandle(_videoReadEvent);
                }
            }
            catch
            {
            }
            _videoMappedStream = null;
            _videoMappedFile = null;
            _videoWriteEvent = IntPtr.Zero;
            _videoReadEvent = IntPtr.Zero;
        }

        /// <summary>
        /// 释放音频资源
        /// </summary>
        private void CloseAudioStream()
        {
            // Same order as CloseStream, for the audio region and its events.
            try
            {
                _audioMappedStream?.Dispose();
                _audioMappedFile?.Dispose();
                if (_audioWriteEvent != IntPtr.Zero)
                {
                    Win32Helper.CloseHandle(_audioWriteEvent);
                }
                if (_audioReadEvent != IntPtr.Zero)
                {
                    // Wakes OnReadAudioData before its event handle is closed.
                    Win32Helper.SetEvent(_audioReadEvent);
                    Win32Helper.CloseHandle(_audioReadEvent);
                }
            }
            catch
            {
            }
            _audioMappedStream = null;
            _audioMappedFile = null;
            _audioWriteEvent = IntPtr.Zero;
            _audioReadEvent = IntPtr.Zero;
        }
        #endregion
    }
}
