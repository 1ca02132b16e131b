using System;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace CYSAREX.ControlLibV2.WinApis.SafeHandles
{
    /// <summary>
    /// An owned GDI bitmap (HBITMAP), deleted when released.
    /// </summary>
    [SecurityCritical]
    internal sealed class BitmapHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private BitmapHandle() : base(true)
        {
        }

        [SecurityCritical]
        protected override bool ReleaseHandle()
        {
            return Gdi32.DeleteObject(handle);
        }
    }
}
