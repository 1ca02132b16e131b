/*
 * Opens a session with a separate data recovery service process and relays its progress to a
 * caller-supplied callback. Commands go out through SendMsg from NamedPipeBase, each as a JSON
 * PipeMsg whose Data is a JSON tuple of arguments. StartAnalysis also opens a shared memory block
 * and two named events that both carry this process's PID. A long-running task then waits on the
 * read event, decodes each message from the block and invokes the callback. Dispose cancels that
 * task, wakes it, and releases the memory, the events and the base pipe.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CYSAREX.Foundation.Enums;
using CYSAREX.Foundation.Helper;

namespace CYSAREX.Service.NamedPipes
{
    /// <summary>
    /// 数据恢复服务【单实例】【独立按需运行】【手动启停】
    /// </summary>
    /// <remarks>
    /// // 1、初始化日志
    /// // 2、对指定文件夹下的DB进行转化  
    /// // 3、转化完成后关闭服务
    /// </remarks>
    public class NamedPipeDataRecovery : NamedPipeBase
    {
        /// <summary>
        /// Opened by StartAnalysis; the listener always reads from offset 0 of this view, and
        /// Dispose releases and nulls both.
        /// </summary>
        private MemoryMappedFile _mappedFile;
        private MemoryMappedViewStream _mappedStream;
        private CancellationTokenSource _cancelToken;
        /// <summary>
        /// Dispose clears this under _tokenLock, so messages read after teardown starts are no
        /// longer forwarded.
        /// </summary>
        private Action<EnumCallbackType, string> _analysisCallback;

        #region 单例

        private static readonly object _objLock = new object();
        private static NamedPipeDataRecovery _instance;

        #endregion 单例

        #region base

        public override string ProcessName => "DataRecoveryService";

        public override string ServicePrefix => "data_recovery_service";

        /// <summary>
        /// StartAnalysis maps a view of exactly this many bytes from offset 0, so the service's
        /// mapping must be at least this large.
        /// </summary>
        public override long ShareMemorySize => 62914560; //60M

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test keeps two threads that both saw null from each creating one.
        /// </summary>
        public static NamedPipeDataRecovery Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new NamedPipeDataRecovery();
                        }
                    }
                }
                return _instance;
            }
        }

        #endregion base

        /// <summary>
        /// The read event marks a message waiting in shared memory, and the write event hands the
        /// buffer back to the service. They are volatile because the listener task reads them while
        /// Dispose zeroes them on another thread.
        /// </summary>
        private volatile IntPtr _readEvent = IntPtr.Zero;
        private volatile IntPtr _writeEvent = IntPtr.Zero;

        /// <summary>
        /// Keeps Dispose's Cancel from running while the exiting listener disposes and nulls the
        /// token.
        /// </summary>
        private readonly object _tokenLock = new object();

        private NamedPipeDataRecovery() { }

        /// <summary>
        /// 开始转化指定文件夹下的DB
        /// </summary>
        /// <returns>服务返回的结果码，-1：程序异常</returns>
        public int StartConvertDb(string osVersion, string inFolder, string outFolder, string tempFolder, string smsJson)
        {
            // Sends the conversion request and tears the connection down once the reply is in. The
            // result is -1 for both a failed Init and a missing reply.
            if (Init())
            {
                this.SendMsg(new PipeMsg<string>
                {
                    Cmd = (int)EnumDataRecoveryCmd.KStartConvertDB,
                    Data = (Tuple.Create(osVersion, inFolder, outFolder, tempFolder, smsJson)).JsonSerialize()
                }.JsonSerialize(), out PipeMsg<string> reply);
                Dispose();
                return reply?.Code ?? -1;
            }
            return -1;
        }

        /// <summary>
        /// 初始化日志路径
        /// </summary>
        /// <returns></returns>
        public bool Init(string logPath, string androidConfig, string tempPath)
        {
            // The connection is not disposed here. Only reply code 0 counts as success, and a
            // missing reply is false.
            if (Init())
            {
                this.SendMsg(new PipeMsg<string>
                {
                    Cmd = (int)EnumDataRecoveryCmd.KInitLog,
                    Data = (Tuple.Create(logPath, androidConfig, tempPath)).JsonSerialize()
                }.JsonSerialize(), out PipeMsg<string> reply);
                return reply?.Code == 0;
            }
            return false;
        }

        /// <summary>
        /// 开始解析
        /// </summary>
        /// <param name="backupFolder">需要解析的文件夹</param>
        /// <param name="scanTypes">需要解析的类型</param>
        /// <returns></returns>
        public int StartAnalysis(string backupFolder, List<EnumScanType> scanTypes, Action<EnumCallbackType, string> analysisCallback)
        {
            _analysisCallback = analysisCallback;
            // Names combine the prefix and this PID. PID 1234 gives
            // data_recovery_service_shared_mem_1234, plus the events ..._event_r and ..._event_w.
            // OpenExisting needs the service to have created the mapping first.
            _mappedFile = MemoryMappedFile.OpenExisting(ServicePrefix + "_shared_mem_" + Win32Helper.CurrentProcessPid, MemoryMappedFileRights.ReadWriteExecute);
            _mappedStream = _mappedFile?.CreateViewStream(0, ShareMemorySize, MemoryMappedFileAccess.ReadWriteExecute);
            if (_mappedFile == null || _mappedStream == null) { Dispose(); return -1; }
            var readerEvent = new StringBuilder($"{ServicePrefix}_shared_mem_{Win32Helper.CurrentProcessPid}_event_r");
            var writerEvent = new StringBuilder($"{ServicePrefix}_shared_mem_{Win32Helper.CurrentProcessPid}_event_w");
            _readEvent = Win32Helper.OpenEvent(2031619u, 0, readerEvent);
            _writeEvent = Win32Helper.OpenEvent(2031619u, 0, writerEvent);      //由进程端进行创建
            // If either event is missing, everything opened so far is released and -1 is returned.
            if (_readEvent == IntPtr.Zero || _writeEvent == IntPtr.Zero) { Dispose(); return -1; }
            // The listener starts before the start command is sent, so it is already waiting when
            // the service begins writing progress.
            _cancelToken = new CancellationTokenSource();
            //开启任务监听消息
            Task.Factory.StartNew(() =>
            {
                OnReadData();
            }, _cancelToken.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            //发送开始消息
            this.SendMsg(new PipeMsg<string>
            {
                Cmd = (int)EnumDataRecoveryCmd.KStartAnalysis,
                Data = (Tuple.Create(backupFolder, scanTypes)).JsonSerialize()
            }.JsonSerialize(), out PipeMsg<string> reply);
            // WaitForExit runs only after a reply. Without a reply, teardown is immediate.
            if (reply != null) WaitForExit();
            Dispose();
            return reply?.Code ?? -1;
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
                        // Any wait result other than 0 (WAIT_OBJECT_0) ends the listener, as does
                        // a released stream or a cancelled token. Dispose sets the read event so
                        // that this wait wakes up.
                        if (Win32Helper.WaitForSingleObject(_readEvent, uint.MaxValue) != 0 || _mappedStream == null || _cancelToken == null || _cancelToken.IsCancellationRequested) return;
                        // Each message starts at offset 0: a 4-byte type, then a 4-byte payload
                        // length, then the payload. For example, type 1 with length 5 is followed
                        // by five UTF-8 bytes.
                        _mappedStream.Seek(0, SeekOrigin.Begin);
                        var bytes = new byte[4];
                        _mappedStream.Read(bytes, 0, bytes.Length);
                        var valueType = BitConverter.ToInt32(bytes, 0);
                        Array.Clear(bytes, 0, bytes.Length);
                        _mappedStream.Read(bytes, 0, bytes.Length);
                        var totalLength = BitConverter.ToInt32(bytes, 0);
                        bytes = new byte[totalLength];
                        int offset = 0;
                        // Read can return fewer bytes than asked, so this loops until the payload
                        // is complete. A length of 0 skips the loop.
                        while (offset < totalLength)
                        {
                            var readCount = _mappedStream.Read(bytes, offset, totalLength - offset);
                            offset += readCount;
                        }
                        // Types not defined in EnumCallbackType are dropped. An empty payload is
                        // passed as string.Empty.
                        if (Enum.IsDefined(typeof(EnumCallbackType), valueType))
                        {
                            _analysisCallback?.Invoke((EnumCallbackType)valueType, bytes.Length > 0 ? Encoding.UTF8.GetString(bytes) : string.Empty);
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerHelper.Info(nameof(OnReadData), e);
                    }
                    finally
                    {
                        // This runs after every message, failed ones included. It clears the read
                        // event before the next wait and tells the service it may write again.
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
                // The listener disposes its own token on exit, under the same lock Dispose uses to
                // cancel it.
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
            // Cancelling and dropping the callback come first, so the listener stops forwarding
            // before the handles go away.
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
            // _disposeLock comes from the base class and guards the release of the memory and
            // events.
            lock (_disposeLock)
            {
                try
                {
                    _mappedStream?.Dispose();
                    _mappedFile?.Dispose();
                    if (_writeEvent != IntPtr.Zero) Win32Helper.CloseHandle(_writeEvent);
                    // The read event is set before it is closed. This wakes a listener blocked in
                    // WaitForSingleObject, which then sees the cancelled token or the null stream
                    // and returns.
                    if (_readEvent != IntPtr.Zero)
                    {
                        Win32Helper.SetEvent(_readEvent);
                        Win32Helper.CloseHandle(_readEvent);
                    }
                }
                finally
                {
                    // Fields are reset even if a release throws, so a second Dispose finds nothing
                    // left to close.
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
