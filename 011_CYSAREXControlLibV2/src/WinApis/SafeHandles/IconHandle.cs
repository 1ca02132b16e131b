using System;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace CYSAREX.ControlLibV2.WinApis.SafeHandles
{
    /// <summary>
    /// An owned icon (HICON), destroyed when released.
    /// </summary>
    [SecurityCritical]
    internal sealed class IconHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private IconHandle() : base(true)
        {
        }

        [SecurityCritical]
        protected override bool ReleaseHandle()
        {
            return DestroyIcon(handle);
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool DestroyIcon(IntPtr hIcon);
    }
}
