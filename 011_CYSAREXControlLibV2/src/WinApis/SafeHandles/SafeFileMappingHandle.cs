using System;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace CYSAREX.ControlLibV2.WinApis.SafeHandles
{
    /// <summary>
    /// A file-mapping section handle, closed when released; a zero handle stands for "no section".
    /// </summary>
    [SecurityCritical]
    internal sealed class SafeFileMappingHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private SafeFileMappingHandle() : base(true)
        {
        }

        internal SafeFileMappingHandle(IntPtr handle) : base(true)
        {
            SetHandle(handle);
        }

        [SecurityCritical]
        protected override bool ReleaseHandle()
        {
            return CloseHandle(handle);
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);
    }
}
