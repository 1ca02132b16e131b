/*
 * Gathers running helper processes into one shared Win32 job object and ends them together when
 * that job is disposed. AddCurrentApplicationService finds processes by name and keeps only those
 * that started after this process and whose executable is the expected path under the application
 * base directory. For each match it makes sure, under a lock, that the static job exists, then
 * assigns the process handle to it through AddProcess. Dispose terminates every process still in
 * the job and closes the job handle.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Security;
using CYSAREX.Foundation.Helper;

namespace CYSAREX.Service.NamedPipes
{
    public partial class JobHelper : IDisposable
    {
        /// <summary>
        /// Guards the created flag and the shared job together, so concurrent callers create the
        /// job at most once and add processes one at a time.
        /// </summary>
        private static readonly object _applicationServiceJobLock = new object();
        private static readonly JobHelper _applicationServiceJob = new JobHelper();
        /// <summary>
        /// Set from CreateJob's result; if creation fails it stays false and the next matching
        /// process tries again.
        /// </summary>
        private static bool _applicationServiceJobCreated;

        /// <summary>
        /// Job handle; zero means no job exists yet or it was disposed, and AddProcess then returns
        /// false without a native call.
        /// </summary>
        private IntPtr _hProcess = IntPtr.Zero;

        public JobHelper()
        {
        }

        [SecurityCritical]
        [SuppressUnmanagedCodeSecurity]
        [HandleProcessCorruptedStateExceptions]
        public bool AddProcess(IntPtr processHandle)
        {
            // HandleProcessCorruptedStateExceptions lets this catch-all also receive
            // corrupted-state exceptions from the native call, so any failure becomes false.
            try
            {
                if (_hProcess == IntPtr.Zero || processHandle == IntPtr.Zero)
                    return false;
                return Win32Helper.AssignProcessToJobObject(_hProcess, processHandle);
            }
            catch
            {
            }
            return false;
        }

        [SecurityCritical]
        [SuppressUnmanagedCodeSecurity]
        [HandleProcessCorruptedStateExceptions]
        public void Dispose()
        {
            try
            {
                if (_hProcess != IntPtr.Zero)
                {
                    // Terminating before closing ends each process still assigned to the job with
                    // exit code 0; zeroing the handle makes a second Dispose do nothing.
                    Win32Helper.TerminateJobObject(_hProcess, 0);
                    Win32Helper.CloseHandle(_hProcess);
                    _hProcess = IntPtr.Zero;
                }
            }
            catch
            {
            }
        }

        public static void AddCurrentApplicationService(string processName, string relativeExePath)
        {
            try
            {
                // Example: base directory C:\App\ and relativeExePath "bin\svc.exe" give
                // C:\App\bin\svc.exe, which is compared case-insensitively with each candidate's
                // main module path.
                var expectedProcessExePath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                    relativeExePath));
                using (var currentProcess = System.Diagnostics.Process.GetCurrentProcess())
                {
                    var processes = System.Diagnostics.Process.GetProcessesByName(processName);
                    foreach (var process in processes)
                        using (process)
                        {
                            try
                            {
                                // MainModule or StartTime can throw for processes this one may not
                                // inspect; the inner catch logs that and the loop goes on with the
                                // next process.
                                if (process.HasExited || process.StartTime < currentProcess.StartTime ||
                                    !string.Equals(process.MainModule.FileName, expectedProcessExePath,
                                        StringComparison.OrdinalIgnoreCase))
                                    continue;
                                lock (_applicationServiceJobLock)
                                {
                                    if (!_applicationServiceJobCreated)
                                        _applicationServiceJobCreated = _applicationServiceJob.CreateJob();
                                    if (_applicationServiceJobCreated &&
                                        _applicationServiceJob.AddProcess(process.Handle))
                                    {
                                        LoggerHelper.Info("Added application service to Job name={0} pid={1}",
                                            processName, process.Id);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                LoggerHelper.Error("Add application service to Job failed name=" + processName, ex);
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Error("Find application service failed name=" + processName, ex);
            }
        }
    }
}
