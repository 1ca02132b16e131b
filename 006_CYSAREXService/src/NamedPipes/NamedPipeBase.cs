/*
 * Starts a helper executable and exchanges JSON requests and replies with it over two named pipes.
 * Init disposes earlier state, starts the process and puts it in a job object. SendMsg connects
 * the pipes on first use, writes the request to the write pipe and reads a message-mode reply from
 * the read pipe. All of this runs under _disposeLock, which Dispose also holds. Pipe names come
 * from ServicePrefix plus the current process id, and that id is passed to the helper as its
 * argument; subclasses supply ProcessName and ServicePrefix.
 */
#region using

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Text;
using System.Threading;
using CYSAREX.Foundation.Helper;

#endregion

namespace CYSAREX.Service.NamedPipes
{
    public abstract class NamedPipeBase : IDisposable
    {
        #region Field

        /// <summary>
        /// Connection budget in milliseconds. ConnectPipe spends it in 5000 ms attempts, so 20000
        /// allows up to four tries per pipe.
        /// </summary>
        private int _timeOut = 20000;

        /// <summary>
        /// Protected so subclass cleanup, such as closing the memory regions, serializes with
        /// SendMsg and the base Dispose.
        /// </summary>
        protected readonly object _disposeLock = new object();

        /// <summary>
        /// 1 means initialized. It is a long so it can be read and written with Interlocked.
        /// </summary>
        private long _isInited;

        private ProcessEx _process;

        private JobHelper _jobHelper;

        protected NamedPipeClientStream _writePipe;
        protected NamedPipeClientStream _readPipe;

        #endregion

        #region Prop

        /// <summary>
        /// 进程名称
        /// </summary>
        public virtual string ProcessName { get; private set; }

        public virtual string ServicePrefix { get; private set; }

        /// <summary>
        /// Requests are written to this pipe, for example
        /// "airplay_lib_service_receive_&lt;pid&gt;".
        /// </summary>
        public string WritePipeName
        {
            get { return ServicePrefix + "_receive_" + Win32Helper.CurrentProcessPid; }
        }

        /// <summary>
        /// Replies are read from this pipe, for example "airplay_lib_service_return_&lt;pid&gt;".
        /// </summary>
        public string ReadPipeName
        {
            get { return ServicePrefix + "_return_" + Win32Helper.CurrentProcessPid; }
        }

        /// <summary>
        /// The helper receives the current process id as its command line, so both sides can build
        /// the same names.
        /// </summary>
        public string Arguments
        {
            get { return Win32Helper.CurrentProcessPid; }
        }

        /// <summary>
        /// 共享内存大小
        /// </summary>
        public virtual long ShareMemorySize { get { return 10485760L; } }

        public string ExePath
        {
            get
            {
                return Path.Combine(
                    Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
                    ProcessName + ".exe");
            }
        }

        /// <summary>
        /// 是否初始化完成了
        /// </summary>
        public bool IsInited
        {
            get { return Interlocked.Read(ref _isInited) == 1; }
            protected set { Interlocked.Exchange(ref _isInited, value ? 1 : 0L); }
        }

        /// <summary>
        /// 连接超时时间
        /// name=timeOut
        /// </summary>
        public int TimeOut { get { return _timeOut; } set { _timeOut = value; } }

        /// <summary>
        /// 进程退出之后的返回Code
        /// </summary>
        public long? ExitCode { get; protected set; }

        #endregion

        #region constructor

        protected NamedPipeBase()
        {
        }

        #endregion

        #region member function

        /// <summary>
        /// 初始化管道连接
        /// </summary>
        private bool InitPipe()
        {
            // Reuses the pipes only if both are still connected; otherwise both are replaced. The
            // read pipe is tried only if the write pipe connected, because && short-circuits.
            if (_writePipe != null && _writePipe.IsConnected && _readPipe != null && _readPipe.IsConnected)
            {
                return true;
            }
            _writePipe?.Dispose();
            _readPipe?.Dispose();
            _writePipe = new NamedPipeClientStream(".", WritePipeName, PipeDirection.InOut);
            _readPipe = new NamedPipeClientStream(".", ReadPipeName, PipeDirection.InOut);
            return ConnectPipe(_writePipe, TimeOut) && ConnectPipe(_readPipe, TimeOut);
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        [SecurityCritical]
        [SuppressUnmanagedCodeSecurity]
        [HandleProcessCorruptedStateExceptions]
        protected void SendMsg<T>(string json, out PipeMsg<T> result)
        {
            // The result stays null if the process is gone, the pipes fail to connect or any
            // exception occurs.
            result = null;
            lock (_disposeLock)
            {
                if (!CheckExistProcess()) return;
                try
                {
                    if (!InitPipe()) return;
                    result = SendMsg<T>(json);
                }
                catch (Exception)
                {
                }
            }
        }



        /// <summary>
        /// Writes the UTF-8 JSON, flushes it, and blocks in WaitForPipeDrain until the helper has
        /// read it. The reply is then read in 1024-byte chunks until IsMessageComplete; for
        /// example, a 2500-byte reply arrives as 1024 + 1024 + 452 bytes.
        /// </summary>
        protected PipeMsg<T> SendMsg<T>(string json)
        {
            if (_writePipe == null || _readPipe == null) return null;
            var data = Encoding.UTF8.GetBytes(json);
            _writePipe.Write(data, 0, data.Length);
            _writePipe.Flush();
            _writePipe.WaitForPipeDrain();

            List<byte> messageBytes = new List<byte>();
            byte[] buffer = new byte[1024];
            int readBytes = 0;
            do
            {
                readBytes = _readPipe.Read(buffer, 0, buffer.Length);
                if (readBytes > 0)
                {
                    messageBytes.AddRange(buffer.Take(readBytes));
                }
            } while (readBytes > 0 && !_readPipe.IsMessageComplete);

            // An empty reply gives null instead of failing deserialization.
            string returnJson = messageBytes.Count > 0
                              ? Encoding.UTF8.GetString(messageBytes.ToArray(), 0, messageBytes.Count)
                              : null;

            return returnJson == null ? null : SerializableHelper.JsonDerialize<PipeMsg<T>>(returnJson);
        }

        /// <summary>
        /// 检查进程是否退出
        /// </summary>
        /// <returns>已经存在返回<c>true</c>,不存在返回<c>false</c></returns>
        [SecurityCritical]
        [SuppressUnmanagedCodeSecurity]
        [HandleProcessCorruptedStateExceptions]
        protected bool CheckExistProcess()
        {
            // False before StartProcess has run and after Dispose has cleared the process.
            return _process != null && !_process.HasExited;
        }

        /// <summary>
        /// 启动进程
        /// </summary>
        /// <returns><c>true</c> if this instance start process; otherwise, <c>false</c>.</returns>
        [SecurityCritical]
        [SuppressUnmanagedCodeSecurity]
        [HandleProcessCorruptedStateExceptions]
        protected bool StartProcess()
        {
            try
            {
                // If the executable is missing, StartProcess returns false before any earlier
                // process is killed.
                if (!File.Exists(ExePath)) return false;
                ExitCode = null;
                //先杀掉原有的进程
                try
                {
                    // A previous helper is killed first, and failures are ignored.
                    if (_process != null)
                    {
                        _process.Kill();
                        _process.Dispose();
                    }
                }
                catch
                {
                }
                _process = new ProcessEx();
                var info = new ProcessStartInfo
                {
                    FileName = ExePath,
                    WorkingDirectory = Path.GetDirectoryName(ExePath),
                    CreateNoWindow = true,
                    Arguments = Arguments
                };
                if (_process.Start(info))
                {
                    // The job is attached only when a handle exists and the job was created; if
                    // either fails, the result is still true.
                    if (_process.Handle != null)
                    {
                        _jobHelper = new JobHelper();
                        if (_jobHelper.CreateJob())
                        {
                            _jobHelper.AddProcess(_process.Handle.Value);
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Error(ex);
            }
            return false;
        }

        /// <summary>
        /// 等待进程退出
        /// </summary>
        public void WaitForExit()
        {
            // uint.MaxValue waits with no timeout.
            if (_process == null || _process.HasExited) return;
            _process?.WaitForExit(uint.MaxValue);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns><c>true</c> if this instance init; otherwise, <c>false</c>.</returns>
        public virtual bool Init()
        {
            //清理掉以前的资源
            Dispose();
            // Dispose is virtual, so a subclass's cleanup also runs here before the new process
            // starts.
            IsInited = StartProcess();
            return IsInited;
        }

        protected bool ConnectPipe(NamedPipeClientStream client, int timeOut)
        {
            bool result = false;
            try
            {
                // Each pass tries Connect(5000) and takes 5000 off the budget if it fails. With
                // 20000, the tries start at 20000, 15000, 10000 and 5000; the loop also stops as
                // soon as the helper exits.
                while (timeOut > 0 && CheckExistProcess() && client != null)
                {
                    try
                    {
                        if (client.IsConnected)
                        {
                            result = true;
                            break;
                        }
                        client.Connect(5000);
                        // Message read mode is what lets SendMsg use IsMessageComplete to find the
                        // end of a reply.
                        client.ReadMode = PipeTransmissionMode.Message;
                        result = true;
                        break;
                    }
                    catch (Exception)
                    {
                    }
                    timeOut -= 5000;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// 强杀进程
        /// </summary>
        public void KillProcess()
        {
            _process?.Kill();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        [SecurityCritical]
        [SuppressUnmanagedCodeSecurity]
        [HandleProcessCorruptedStateExceptions]
        public virtual void Dispose()
        {
            // IsInited is cleared before taking the lock, so it reads false while a SendMsg still
            // holds the lock.
            IsInited = false;
            lock (_disposeLock)
            {
                try
                {
                    if (_process != null)
                    {
                        // ExitCode is read after Kill and Dispose; if anything in this block
                        // throws, ExitCode becomes -1.
                        _process.Kill();
                        _process.Dispose();
                        ExitCode = _process.ExitCode;
                        _process = null;
                    }
                }
                catch
                {
                    ExitCode = -1;
                }
                try
                {
                    _writePipe?.Dispose();
                    _readPipe?.Dispose();
                }
                catch
                {
                }
                _jobHelper?.Dispose();

                _writePipe = null;
                _readPipe = null;
                _process = null;
            }
        }
        #endregion
    }
}
