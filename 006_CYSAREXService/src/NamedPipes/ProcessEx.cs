/*
 * Starts a process directly through CreateProcessW and tracks its handle, exit state and exit
 * code. Start, Kill, WaitForExit and Dispose share one lock around the PROCESS_INFORMATION, while
 * ExitCode and HasExited go through Interlocked so they can be read without it. WaitForExit copies
 * the handle under the lock but waits outside it, so Kill can run during a long wait, and
 * afterwards rechecks the state. Kill and Dispose release the process information, after which
 * Handle returns null.
 */
using System;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Text;
using System.Threading;
using CYSAREX.Foundation.Helper;

namespace CYSAREX.Service.NamedPipes
{
    /// <summary>
    /// 进程状态。
    /// </summary>
    public class ProcessEx : IDisposable
    {
        /// <summary>
        /// 进程锁。
        /// </summary>
        private readonly object _processLock = new object();

        /// <summary>
        /// 进程退出代码。
        /// </summary>
        private long _exitCode;

        /// <summary>
        /// Exited flag stored as 1 or 0 in a long so Interlocked can read and swap it atomically.
        /// </summary>
        private long _hasExited;

        /// <summary>
        /// 进程信息。
        /// </summary>
        private PROCESS_INFORMATION _inforrmation;

        /// <summary>
        /// 获取进程退出的代码。
        /// </summary>
        public long ExitCode
        {
            get { return Interlocked.Read(ref _exitCode); }
            private set { Interlocked.Exchange(ref _exitCode, value); }
        }

        /// <summary>
        /// 获取一个值，该值指示已经终止关联的进程。
        /// </summary>
        public bool HasExited
        {
            get { return Interlocked.Read(ref _hasExited) == 1; }
            private set { Interlocked.Exchange(ref _hasExited, value ? 1 : 0); }
        }

        /// <summary>
        /// 进程句柄。
        /// </summary>
        public IntPtr? Handle
        {
            get
            {
                // Null before Start and after Kill or Dispose.
                if (_inforrmation == null)
                {
                    return null;
                }

                return _inforrmation.hProcess;
            }
        }

        /// <summary>
        /// 开始进程。
        /// </summary>
        /// <param name="startInfo">A <see cref="ProcessStartInfo"/> that contains the information
        /// used to start the process, including the file name and any command-line
        /// arguments.</param>
        /// <returns>true if a process resource is started; false if no new
        /// process resource is started (for example, if an existing process is reused).</returns>
        [SecurityCritical, SuppressUnmanagedCodeSecurity]
        [HandleProcessCorruptedStateExceptions]
        public bool Start(ProcessStartInfo startInfo)
        {
            lock (this._processLock)
            {
                STARTUPINFO lpStartupInfo = null;
                // HasExited is cleared, but ExitCode keeps the previous process's value until the
                // new one exits or is killed.
                this.HasExited = false;

                try
                {
                    if (_inforrmation != null)
                    {
                        // Reusing the object for a new start releases the previous process
                        // information first.
                        _inforrmation.Dispose();
                    }

                    _inforrmation = new PROCESS_INFORMATION();
                    lpStartupInfo = new STARTUPINFO();

                    var cmdline = new StringBuilder();
                    // The program path is trimmed and quoted so spaces keep it one token, and
                    // arguments follow unchanged: FileName ' my tool.exe ' with Arguments '-v'
                    // yields "my tool.exe" -v.
                    cmdline.Append("\"" + startInfo.FileName.Trim() + "\"");
                    if (!string.IsNullOrWhiteSpace(startInfo.Arguments))
                    {
                        cmdline.Append(" ");
                        cmdline.Append(startInfo.Arguments);
                    }

                    // Fixed flags of default error mode and normal priority; of the
                    // ProcessStartInfo settings, only FileName, Arguments, CreateNoWindow and
                    // WorkingDirectory are used.
                    var flags = ProcessCreationFlags.CREATE_DEFAULT_ERROR_MODE | ProcessCreationFlags.NORMAL_PRIORITY_CLASS;
                    if (startInfo.CreateNoWindow)
                    {
                        flags |= ProcessCreationFlags.CREATE_NO_WINDOW;
                    }

                    if (string.IsNullOrWhiteSpace(startInfo.WorkingDirectory))
                    {
                        // Writes back into the caller's startInfo, so that object keeps the
                        // current directory afterwards.
                        startInfo.WorkingDirectory = Environment.CurrentDirectory;
                    }

                    // Returns CreateProcessW's result directly; an exception falls through to
                    // false instead.
                    return Win32Helper.CreateProcessW(null, cmdline, null, null, false, flags, IntPtr.Zero,
                        startInfo.WorkingDirectory, lpStartupInfo, this._inforrmation);
                }
                catch
                {
                    // ignored
                }
                finally
                {
                    if (lpStartupInfo != null)
                    {
                        // The startup info is released on every path, while the process
                        // information is kept for Handle, Kill and the waits.
                        lpStartupInfo.Dispose();
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// 强制关联进程在结束。
        /// </summary>
        [SecurityCritical, SuppressUnmanagedCodeSecurity]
        [HandleProcessCorruptedStateExceptions]
        public void Kill()
        {
            lock (this._processLock)
            {
                try
                {
                    // Nothing to terminate if never started, already exited or without a handle.
                    if (this._inforrmation == null || this.HasExited || this._inforrmation.hProcess == IntPtr.Zero)
                    {
                        return;
                    }

                    int code;
                    if (Win32Helper.GetExitCodeProcess(this._inforrmation.hProcess, out code))
                    {
                        // STILL_ACTIVE
                        if (code != 0x00000103)
                        {
                            // 0x103 is STILL_ACTIVE, so any other code means the process has
                            // already ended: its real code is recorded, and this return skips the
                            // -1 assignment below.
                            this.ExitCode = code;
                            this.HasExited = true;

                            return;
                        }
                    }

                    // Still running, or the exit code could not be read: the process is terminated
                    // with code -1.
                    Win32Helper.TerminateProcess(this._inforrmation.hProcess, -1);
                }
                catch
                {
                    // ignored
                }
                finally
                {
                    try
                    {
                        // Runs on every path, including both early returns, so after Kill the
                        // process information is gone and Handle returns null.
                        this._inforrmation?.Dispose();
                        this._inforrmation = null;
                    }
                    catch 
                    {
                        // ignored
                    }
                }

                // Reached after termination was attempted or after an exception; the exit code is
                // then reported as -1 rather than read back.
                this.ExitCode = -1L;
                this.HasExited = true;
            }
        }

        /// <summary>
        /// 等待进程达到关联退出或单个进程指定的时间达到超时时间间隔。
        /// </summary>
        /// <param name="milliseconds">要等待的毫秒数，或 -1 毫秒，表示无限期地等待。</param>
        /// <returns>退出时返回 true，超时返回 false。</returns>
        [SecurityCritical, SuppressUnmanagedCodeSecurity]
        [HandleProcessCorruptedStateExceptions]
        public bool WaitForExit(uint milliseconds)
        {
            try
            {
                IntPtr handle;
                lock (this._processLock)
                {
                    // True when the exit was already recorded; false here means never started,
                    // not a timeout.
                    if (this.HasExited)
                    {
                        return true;
                    }

                    if (this._inforrmation == null)
                    {
                        return false;
                    }

                    // Copies the handle so the wait below runs outside the lock and does not hold
                    // up Kill or Dispose.
                    handle = this._inforrmation.hProcess;
                }

                // WaitForSingleObject returns 0 (WAIT_OBJECT_0) when the process has exited; any
                // other value, such as a timeout, ends in false.
                var retval = Win32Helper.WaitForSingleObject(handle, milliseconds);
                lock (this._processLock)
                {
                    // Kill may have run during the wait and recorded the exit already.
                    if (this.HasExited)
                    {
                        return true;
                    }

                    if (retval == 0 && this._inforrmation != null)
                    {
                        int code;
                        // Reads the real exit code now that the process has ended; whether this
                        // call succeeds is not checked.
                        Win32Helper.GetExitCodeProcess(this._inforrmation.hProcess, out code);
                        ExitCode = code;
                        HasExited = true;

                        return true;
                    }
                }
            }
            catch
            {
                // ignored
            }

            return false;
        }

        /// <summary>
        /// 无限期地等待关联进程退出。
        /// </summary>
        public void WaitForExit()
        {
            // uint.MaxValue is the Win32 INFINITE value, so this waits with no timeout.
            this.WaitForExit(uint.MaxValue);
        }

        /// <summary>
        /// 释放所有占用资源。
        /// </summary>
        public void Dispose()
        {
            lock (this._processLock)
            {
                // Releases the process information but leaves HasExited and ExitCode as they were.
                if (this._inforrmation != null)
                {
                    this._inforrmation.Dispose();
                    this._inforrmation = null;
                }
            }
        }
    }
}
