using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using CYSAREX.ControlLibV2.WinApis.SafeHandles;

namespace CYSAREX.ControlLibV2.WinApis
{
  /// <summary>
  /// The file defined following utility methods commonly used by Win32 API (user32, gdi32 etc).
  /// </summary>
  public class CommonApi
  {
    #region Common Win32 API Wrapper

	  /// <summary>
    /// Marshals data from an unmanaged block of memory to a newly allocated managed object 'cls'.
    /// </summary>
    /// <param name="lparam">The address of an unmanaged memory block.</param>
    /// <param name="cls">The type of the object to which to copy the unmanaged memory block.</param>
	[ReflectionPermission(SecurityAction.Assert, Unrestricted = true)]
	[SecurityPermission(SecurityAction.Assert, Flags = SecurityPermissionFlag.UnmanagedCode)] 
	public static object PtrToStructure(IntPtr lparam, Type cls)
    {
      // Marshal.PtrToStructure allocates a new instance of cls and fills it from lparam according
      // to cls's layout. lparam must point to at least Marshal.SizeOf(cls) readable bytes.
      return Marshal.PtrToStructure(lparam, cls);
    }

	#endregion //Common Win32 API Wrapper
  }
}
