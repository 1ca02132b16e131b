using System;
using System.Runtime.InteropServices;
using System.Security;
using CYSAREX.ControlLibV2.Models.Structs;
using CYSAREX.ControlLibV2.Models;
using CYSAREX.ControlLibV2.WinApis.SafeHandles;


namespace CYSAREX.ControlLibV2.WinApis
{
    /// <summary>
    /// The file defined wrapper methods of 'gdi32.dll'
    /// </summary>
    public class Gdi32
    {
        #region Unmanaged Code Methods

        /// <summary>
        /// Deletes a logical pen, brush, font, bitmap, region, or palette, freeing all system resources associated with the object. 
        /// After the object is deleted, the specified handle is no longer valid.
        /// </summary>
        /// <param name="hObject">Handle to a logical pen, brush, font, bitmap, region, or palette.</param>
        /// <returns>
        /// True indicates success.  False indicates failure.
        /// </returns>
        [SecurityCritical]
        public static bool DeleteObject(IntPtr hObject)
        {
            // Fails when the handle is not valid or is still selected into a device context, so
            // deselect it first. After success the handle is dead and must not be deleted again.
            // Because the result comes straight from the import, Marshal.GetLastWin32Error read
            // right after this call reports this failure.
            return IntDeleteObject(hObject);
        }

        /// <summary>
        /// The CreateDIBSection function creates a device-independent bitmap (DIB) that applications can write to directly.
        /// </summary>
        /// <param name="hdc">A handle to the device context.</param>
        /// <param name="bitmapInfo">A pointer to a BITMAPINFO structure that specifies various attributes of the bitmap, including the bitmap dimensions and colors.</param>
        /// <param name="iUsage">The type of palette the bitmap is using. 
        /// This parameter must be DIB_PAL_COLORS (The bitmap contains palette indexes) 
        /// or DIB_RGB_COLORS (the bitmap contains literal RGB values).</param>
        /// <param name="ppvBits">A pointer to a variable that receives a pointer to the location of the DIB bit values.</param>
        /// <param name="hSection">A handle to a file-mapping object; when null, an empty handle is passed.</param>
        /// <param name="dwOffset">The offset into the file-mapping object where the bitmap bit values begin.</param>
        /// <returns>If the function succeeds, the return value is a handle to the DIB. If the function fails, the return value is NULL. </returns>
        [SecurityCritical]
        internal static BitmapHandle CreateDIBSection(HandleRef hdc, ref BITMAPINFO bitmapInfo, int iUsage, ref IntPtr ppvBits, SafeFileMappingHandle hSection, int dwOffset)
        {
            // The interop marshaler rejects a null SafeHandle argument, so a handle wrapping zero
            // is passed instead. With a zero section, CreateDIBSection allocates the bit memory
            // itself and ignores dwOffset.
            if (hSection == null)
                hSection = new SafeFileMappingHandle(IntPtr.Zero);

            // On success ppvBits points at the bitmap's pixel memory, which lives only as long as
            // the returned bitmap. Writes through it after the bitmap is deleted touch freed
            // memory. A failed call yields a handle wrapping zero, so check it before use. With
            // SetLastError set, Marshal.GetLastWin32Error gives the reason.
            return  PrivateCreateDIBSection(hdc, ref bitmapInfo, iUsage, ref ppvBits, hSection, dwOffset);
        }

        /// <summary>
        /// The CreateBitmap function creates a bitmap with the specified width, height, and color format (color planes and bits-per-pixel).
        /// </summary>
        /// <param name="width">The bitmap width, in pixels.</param>
        /// <param name="height">The bitmap height, in pixels.</param>
        /// <param name="planes">The number of color planes.</param>
        /// <param name="bitsPerPixel">The number of bits required to identify the color of a single pixel.</param>
        /// <param name="lpvBits">A pointer to an array of color data used to set the colors in a rectangle of pixels.</param>
        /// <returns>
        /// If the function succeeds, the return value is the handle to a bitmap. If the function fails, the return value is NULL. 
        /// </returns>
        [SecurityCritical]
        internal static BitmapHandle CreateBitmap(int width, int height, int planes, int bitsPerPixel,
           byte[] lpvBits)
        {
            // Each scan line in lpvBits must be padded to an even byte count. For example, width 3
            // at 8 bits per pixel needs 3 bytes, padded to 4, so height 5 needs 20 bytes. Width 10
            // at 1 bit per pixel needs 2 bytes per row. A failed call yields a handle wrapping
            // zero.
            return PrivateCreateBitmap(width, height, planes, bitsPerPixel , lpvBits);
        }


        /// <summary>
        /// This function retrieves device-specific information about the specified device.
        /// </summary>
        /// <param name="hDC">Handle to the DC.</param>
        /// <param name="nIndex">Index of capability to query.</param>
        /// <returns>Value of the capability.</returns>
        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        [SecurityCritical]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int GetDeviceCaps(HandleRef hDC, int nIndex);

        /// <summary>
        /// This function retrieves device-specific information about the specified device.
        /// </summary>
        /// <param name="hDC">Handle to the DC.</param>
        /// <param name="nIndex">Index of capability to query.</param>
        /// <returns>Value of the capability.</returns>
        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int GetDeviceCaps(IntPtr hdc, int nIndex);



        /// <summary>
        /// The CreateDIBSection function creates a device-independent bitmap (DIB) that applications can write to directly.
        /// </summary>
        /// <param name="hdc">A handle to the device context.</param>
        /// <param name="bitmapInfo">A pointer to a BITMAPINFO structure that specifies various attributes of the bitmap, including the bitmap dimensions and colors.</param>
        /// <param name="iUsage">The type of palette the bitmap is using. 
        /// This parameter must be DIB_PAL_COLORS (The bitmap contains palette indexes) 
        /// or DIB_RGB_COLORS (the bitmap contains literal RGB values).</param>
        /// <param name="ppvBits">A pointer to a variable that receives a pointer to the location of the DIB bit values.</param>
        /// <param name="hSection">A handle to a file-mapping object.</param>
        /// <param name="dwOffset">The offset into the file-mapping object where the bitmap bit values begin.</param>
        /// <returns>If the function succeeds, the return value is a handle to the DIB. If the function fails, the return value is NULL. </returns>
        [SecurityCritical]
        [SuppressUnmanagedCodeSecurity]
        [DllImport("gdi32.dll", EntryPoint = "CreateDIBSection", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        private static extern BitmapHandle PrivateCreateDIBSection(HandleRef hdc, ref BITMAPINFO bitmapInfo,
            int iUsage, ref IntPtr ppvBits, SafeFileMappingHandle hSection, int dwOffset);

        /// <summary>
        /// The CreateBitmap function creates a bitmap with the specified width, height, and color format (color planes and bits-per-pixel).
        /// </summary>
        /// <param name="width">The bitmap width, in pixels.</param>
        /// <param name="height">The bitmap height, in pixels.</param>
        /// <param name="planes">The number of color planes.</param>
        /// <param name="bitsPerPixel">The number of bits required to identify the color of a single pixel.</param>
        /// <param name="lpvBits">A pointer to an array of color data used to set the colors in a rectangle of pixels.</param>
        /// <returns>
        /// If the function succeeds, the return value is the handle to a bitmap. If the function fails, the return value is NULL. 
        /// </returns>
        [SecurityCritical]
        [SuppressUnmanagedCodeSecurity]
        [DllImport("gdi32.dll", EntryPoint = "CreateBitmap", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        private static extern BitmapHandle PrivateCreateBitmap(int width, int height, int planes, int bitsPerPixel,
           byte[] lpvBits);

        /// <summary>
        /// The DeleteObject function deletes a logical bitmap, pen, brush, font, palette, region, or device-independent bitmap (DIB) from memory.
        /// </summary>
        /// <param name="hObject">Handle to the bitmap, pen, brush, font, palette, region, or DIB</param>
        /// <returns>
        /// If the function succeeds, the return value is nonzero.
        /// If the specified handle is not valid or is currently selected into a DC, the return value is zero. 
        /// </returns>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject", CharSet = CharSet.Auto, SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        [SecurityCritical]
        private static extern bool IntDeleteObject(IntPtr hObject);

    	#endregion //Unmanaged Code Methods
    }
}
