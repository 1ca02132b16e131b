// Written from its callers in 006 (NamedPipes: ProcessEx, JobHelper and the pipe clients' shared-memory events);
// the project's file that held it is missing. It keeps the Win32 call shapes the callers use, on portable .NET:
// a handle is a number this class hands out for a process, an event or a job. Events are named EventWaitHandles
// (kernel events shared between processes on Windows; on Mono the names are known inside one process only), a
// job is the list of processes put in it, and processes are System.Diagnostics.Process.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace CYSAREX.Foundation.Helper
{
    public static class Win32Helper
    {
        private const uint WAIT_OBJECT_0 = 0, WAIT_TIMEOUT = 0x102, WAIT_FAILED = 0xFFFFFFFF, STILL_ACTIVE = 0x103;
        private static readonly ConcurrentDictionary<long, object> _handles = new ConcurrentDictionary<long, object>();
        private static long _lastHandle;

        /// <summary>This process's id, as text (pipe, memory and event names carry it; the helpers get it as their argument).</summary>
        public static string CurrentProcessPid => Process.GetCurrentProcess().Id.ToString();

        private static IntPtr NewHandle(object target)
        {
            long h = Interlocked.Increment(ref _lastHandle);
            _handles[h] = target;
            return new IntPtr(h);
        }

        private static T Get<T>(IntPtr handle) where T : class
        {
            return _handles.TryGetValue(handle.ToInt64(), out var target) ? target as T : null;
        }

        public static bool CloseHandle(IntPtr handle)
        {
            if (!_handles.TryRemove(handle.ToInt64(), out var target)) return false;
            (target as IDisposable)?.Dispose();
            return true;
        }

        /// <summary>A named (or unnamed, for a null name) event; an existing name gives the same event.</summary>
        public static IntPtr CreateEvent(object eventAttributes, bool manualReset, bool initialState, StringBuilder name)
        {
            var mode = manualReset ? EventResetMode.ManualReset : EventResetMode.AutoReset;
            return NewHandle(name == null ? new EventWaitHandle(initialState, mode) : new EventWaitHandle(initialState, mode, name.ToString()));
        }

        /// <summary>The event made under that name, or IntPtr.Zero when there is none.</summary>
        public static IntPtr OpenEvent(uint desiredAccess, int inheritHandle, StringBuilder name)
        {
            return EventWaitHandle.TryOpenExisting(name.ToString(), out var e) ? NewHandle(e) : IntPtr.Zero;
        }

        public static bool SetEvent(IntPtr handle) => Get<EventWaitHandle>(handle)?.Set() ?? false;

        public static bool ResetEvent(IntPtr handle) => Get<EventWaitHandle>(handle)?.Reset() ?? false;

        /// <summary>0 once the event is set or the process has ended, 0x102 when the time ran out first,
        /// 0xFFFFFFFF for a handle that is not (or no longer) open; uint.MaxValue milliseconds waits without end.</summary>
        public static uint WaitForSingleObject(IntPtr handle, uint milliseconds)
        {
            int timeout = milliseconds == uint.MaxValue ? Timeout.Infinite : (int)Math.Min(milliseconds, int.MaxValue);
            try
            {
                switch (Get<object>(handle))
                {
                    case WaitHandle wait: return wait.WaitOne(timeout) ? WAIT_OBJECT_0 : WAIT_TIMEOUT;
                    case Process process: return process.WaitForExit(timeout) ? WAIT_OBJECT_0 : WAIT_TIMEOUT;
                    default: return WAIT_FAILED;
                }
            }
            catch (ObjectDisposedException)
            {
                return WAIT_FAILED;
            }
        }

        /// <summary>Starts the program of the command line ("\"file\" arguments") in the working folder;
        /// the process's handle and id go into processInformation.</summary>
        public static bool CreateProcessW(string applicationName, StringBuilder commandLine, object processAttributes, object threadAttributes,
            bool inheritHandles, ProcessCreationFlags creationFlags, IntPtr environment, string currentDirectory,
            STARTUPINFO startupInfo, PROCESS_INFORMATION processInformation)
        {
            string line = commandLine.ToString().Trim(), file, args = "";
            if (line.StartsWith("\""))
            {
                int end = line.IndexOf('"', 1);
                file = line.Substring(1, end - 1);
                args = line.Substring(end + 1).Trim();
            }
            else
            {
                int space = line.IndexOf(' ');
                file = space < 0 ? line : line.Substring(0, space);
                args = space < 0 ? "" : line.Substring(space + 1).Trim();
            }
            var process = Process.Start(new ProcessStartInfo(applicationName ?? file, args)
            {
                UseShellExecute = false,
                CreateNoWindow = (creationFlags & ProcessCreationFlags.CREATE_NO_WINDOW) != 0,
                WorkingDirectory = currentDirectory ?? Environment.CurrentDirectory,
            });
            if (process == null) return false;
            processInformation.hProcess = NewHandle(process);
            processInformation.dwProcessId = process.Id;
            return true;
        }

        /// <summary>The exit code of an ended process, 0x103 (STILL_ACTIVE) while it runs.</summary>
        public static bool GetExitCodeProcess(IntPtr handle, out int exitCode)
        {
            exitCode = 0;
            var process = Get<Process>(handle);
            if (process == null) return false;
            exitCode = process.HasExited ? process.ExitCode : (int)STILL_ACTIVE;
            return true;
        }

        public static bool TerminateProcess(IntPtr handle, int exitCode)
        {
            var process = Get<Process>(handle);
            if (process == null) return false;
            if (!process.HasExited) process.Kill();
            return true;
        }

        /// <summary>A job: the processes put in it end together when it is terminated.</summary>
        public static IntPtr CreateJobObject()
        {
            return NewHandle(new List<IntPtr>());
        }

        public static bool AssignProcessToJobObject(IntPtr job, IntPtr process)
        {
            var members = Get<List<IntPtr>>(job);
            if (members == null || Get<Process>(process) == null) return false;
            lock (members) members.Add(process);
            return true;
        }

        public static bool TerminateJobObject(IntPtr job, uint exitCode)
        {
            var members = Get<List<IntPtr>>(job);
            if (members == null) return false;
            lock (members)
            {
                foreach (var process in members) TerminateProcess(process, (int)exitCode);
            }
            return true;
        }
    }

    /// <summary>What CreateProcessW tells of the process it started; Dispose closes its handle.</summary>
    public class PROCESS_INFORMATION : IDisposable
    {
        public IntPtr hProcess;
        public int dwProcessId;

        public void Dispose()
        {
            if (hProcess != IntPtr.Zero) Win32Helper.CloseHandle(hProcess);
            hProcess = IntPtr.Zero;
        }
    }

    /// <summary>How CreateProcessW should show the new process's window: the defaults, nothing to release.</summary>
    public class STARTUPINFO : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
