/*
 * Drives a separate similar-photo service process and relays its progress to a callback as
 * protobuf-decoded objects. Init adds a KInitialize handshake on top of the base pipe setup.
 * StartAnalysis opens a PID-named shared memory block and two events, starts a listener task and
 * sends the photo paths. It returns on the acknowledgement, while the listener keeps delivering
 * messages until Dispose cancels it, wakes it and releases the memory, events and pipe.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Photo;
using CYSAREX.Foundation.Enums;
using CYSAREX.Foundation.Helper;

namespace CYSAREX.Service.NamedPipes
{
    /// <summary>
    /// 相似照片服务【单实例】【独立按需运行】【手动启停】
    /// </summary>
    public class NamedPipeSimilarPhoto : NamedPipeBase
    {
        private MemoryMappedFile _mappedFile;
        private MemoryMappedViewStream _mappedStream;
        private CancellationTokenSource _cancelToken;
        /// <summary>
        /// Receives each decoded message; Dispose sets it to null under _tokenLock.
        /// </summary>
        private SimilarPhotosAnalyzeCallBack _analysisCallback;

        #region 单例

        private static readonly object _objLock = new object();
        private static NamedPipeSimilarPhoto _instance;

        #endregion 单例

        #region base

        public override string ProcessName => "SimilarPhotosService";

        public override string ServicePrefix => "similar_photo_service";

        /// <summary>
        /// The view is this many bytes from offset 0, so the service's mapping must be at least
        /// this large.
        /// </summary>
        public override long ShareMemorySize => 10485760; //10M

        /// <summary>
        /// Double-checked locking creates one instance even when first accessed from several
        /// threads.
        /// </summary>
        public static NamedPipeSimilarPhoto Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new NamedPipeSimilarPhoto();
                        }
                    }
                }
                return _instance;
            }
        }

        #endregion base

        /// <summary>
        /// The read event says a message is waiting; setting the write event frees the buffer for
        /// the service. They are volatile because the listener and Dispose use them on different
        /// threads.
        /// </summary>
        private volatile IntPtr _readEvent = IntPtr.Zero;
        private volatile IntPtr _writeEvent = IntPtr.Zero;

        private readonly object _tokenLock = new object();

        private NamedPipeSimilarPhoto() { }

        /// <summary>
        /// Returns false on a failed base Init or when the reply code is missing or non-zero.
        /// </summary>
        public override bool Init()
        {
            if (base.Init())
            {
                //初始化进程
                this.SendMsg(new PipeMsg<string>
                {
                    Cmd = (int)EnumSimilarPhotosCmd.KInitialize,
                }.JsonSerialize(), out PipeMsg<string> reply);
                return reply?.Code == 0;
            }
            return false;
        }

        /// <summary>
        /// 开始解析相似照片
        /// </summary>
        public bool StartAnalysis(string[] paths, SimilarPhotosAnalyzeCallBack callBack)
        {
            _analysisCallback = callBack;
            // With PID 1234 the names are similar_photo_service_shared_mem_1234, ..._event_r and
            // ..._event_w. OpenExisting needs the service to have created the mapping first.
            _mappedFile = MemoryMappedFile.OpenExisting(ServicePrefix + "_shared_mem_" + Win32Helper.CurrentProcessPid, MemoryMappedFileRights.ReadWriteExecute);
            _mappedStream = _mappedFile?.CreateViewStream(0, ShareMemorySize, MemoryMappedFileAccess.ReadWriteExecute);
            // On failure, false is returned and anything already opened stays in the fields until
            // Dispose.
            if (_mappedFile == null || _mappedStream == null) return false;
            var readerEvent = new StringBuilder($"{ServicePrefix}_shared_mem_{Win32Helper.CurrentProcessPid}_event_r");
            var writerEvent = new StringBuilder($"{ServicePrefix}_shared_mem_{Win32Helper.CurrentProcessPid}_event_w");
            _readEvent = Win32Helper.OpenEvent(2031619u, 0, readerEvent);
            _writeEvent = Win32Helper.OpenEvent(2031619u, 0, writerEvent);      //由进程端进行创建
            if (_readEvent == IntPtr.Zero || _writeEvent == IntPtr.Zero) return false;
            // The listener is started before KStartCalculate, so it already waits when the service
            // starts writing.
            _cancelToken = new CancellationTokenSource();
            //开启任务监听消息
            Task.Factory.StartNew(() =>
            {
                OnReadData();
            }, _cancelToken.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            //发送开始消息
            this.SendMsg(new PipeMsg<string>
            {
                Cmd = (int)EnumSimilarPhotosCmd.KStartCalculate,
                Data = paths.JsonSerialize(),
            }.JsonSerialize(), out PipeMsg<string> reply);
            // Returns once the service answers; the listener keeps running until Dispose cancels
            // it.
            return reply?.Code == 0;
        }

        #region private

        /// <summary>
        /// 读取数据回调进度
        /// </summary>
        private void OnReadData()
        {
            try
            {
                while (!_cancelToken.IsCancellationRequested)
                {
                    try
                    {
                        // Any wait result other than 0 (WAIT_OBJECT_0) ends the loop, as does a
                        // released stream or a cancelled token. Dispose sets the read event to
                        // wake this wait.
                        if (Win32Helper.WaitForSingleObject(_readEvent, uint.MaxValue) != 0 || _mappedStream == null || _cancelToken == null || _cancelToken.IsCancellationRequested) return;
                        // Each message has the layout 4-byte type, 4-byte length, payload, read
                        // from offset 0. A length of 0 leaves an empty payload.
                        _mappedStream.Seek(0, SeekOrigin.Begin);
                        var bytes = new byte[4];
                        _mappedStream.Read(bytes, 0, bytes.Length);
                        var valueType = BitConverter.ToInt32(bytes, 0);
                        Array.Clear(bytes, 0, bytes.Length);
                        _mappedStream.Read(bytes, 0, bytes.Length);
                        var totalLength = BitConverter.ToInt32(bytes, 0);
                        bytes = new byte[totalLength];
                        int offset = 0;
                        // Keeps reading, because a single Read can return fewer bytes than
                        // requested.
                        while (offset < totalLength)
                        {
                            var readCount = _mappedStream.Read(bytes, offset, totalLength - offset);
                            offset += readCount;
                        }
                        if (Enum.IsDefined(typeof(EnumSimilarPhotosCallbackType), valueType))
                        {
                            var type = (EnumSimilarPhotosCallbackType)valueType;
                            // KPhotoInfo and KPhotoGroup payloads are decoded as
                            // SimilarPhotoProgressInfo, and other defined types as
                            // SimilarPhotoProgressInfoBase. An empty payload is passed as null,
                            // and undefined types are dropped.
                            if (type == EnumSimilarPhotosCallbackType.KPhotoInfo || type == EnumSimilarPhotosCallbackType.KPhotoGroup)
                            {
                                _analysisCallback?.Invoke(type, bytes.Length > 0 ? bytes.ProtoBufDerialize<SimilarPhotoProgressInfo>() : null);
                            }
                            else
                            {
                                _analysisCallback?.Invoke(type, bytes.Length > 0 ? bytes.ProtoBufDerialize<SimilarPhotoProgressInfoBase>() : null);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerHelper.Info(nameof(OnReadData), e);
                    }
                    finally
                    {
                        // This runs after every message, failed or not, so the service is always
                        // released to write the next one.
                        try
                        {
                            //通知客户端可以读取
                            if (_readEvent != IntPtr.Zero) Win32Helper.ResetEvent(_readEvent);
                            if (_writeEvent != IntPtr.Zero) Win32Helper.SetEvent(_writeEvent);
                        }
                        catch { }
                    }
                }
            }
            catch { }
            finally
            {
                // Disposing and nulling the token happens under _tokenLock, so it cannot
                // interleave with Cancel in Dispose.
                lock (_tokenLock)
                {
                    try { _cancelToken?.Dispose(); _cancelToken = null; }
                    catch { }
                }
            }
        }

        /// <summary>
        /// 关闭资源
        /// </summary>
        [SecurityCritical]
        [SuppressUnmanagedCodeSecurity]
        [HandleProcessCorruptedStateExceptions]
        public override void Dispose()
        {
            // The callback is dropped and the token cancelled before the handles are released.
            lock (_tokenLock)
            {
                try
                {
                    _cancelToken?.Cancel();
                    _analysisCallback = null;
                }
                catch { }
            }
            base.Dispose();
            lock (_disposeLock)
            {
                try
                {
                    _mappedStream?.Dispose();
                    _mappedFile?.Dispose();
                    if (_writeEvent != IntPtr.Zero) Win32Helper.CloseHandle(_writeEvent);
                    // Setting the read event before closing it wakes a listener stuck in
                    // WaitForSingleObject so it can exit.
                    if (_readEvent != IntPtr.Zero)
                    {
                        Win32Helper.SetEvent(_readEvent);
                        Win32Helper.CloseHandle(_readEvent);
                    }
                }
                finally
                {
                    // Cleared even if a release throws, so a repeated Dispose skips them.
                    _mappedStream = null;
                    _mappedFile = null;
                    _writeEvent = IntPtr.Zero;
                    _readEvent = IntPtr.Zero;
                }
            }
        }

        #endregion private
    }
}
