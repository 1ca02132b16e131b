using System;
using System.Runtime.InteropServices;
using System.Security;
using CYSAREX.ControlLibV2.Models.Entitys;
using CYSAREX.ControlLibV2.WinApis.SafeHandles;

namespace CYSAREX.ControlLibV2.WinApis
{
    /// <summary>
    /// Both imports use CharSet.Auto without ExactSpelling, so on Windows NT they bind to the
    /// wide-character exports and strings are passed as UTF-16.
    /// </summary>
    internal class Shell32
    {
        #region Unmanaged Code Methods

        /// <summary>
        /// Returns nonzero on success and zero on failure. This declaration has neither
        /// SuppressUnmanagedCodeSecurity nor SetLastError, so each call triggers a security stack
        /// walk, and GetLastWin32Error does not reflect its failure.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "Shell_NotifyIcon", CharSet = CharSet.Auto)]
        internal static extern int Shell_NotifyIcon(int message, NOTIFYICONDATA pnid);

        /// <summary>
        /// This function returns a handle to an icon extracted from the specified file.
        /// </summary>
        /// <param name="szExeFileName">Name of the file from which the icons are to be extracted.</param>
        /// <param name="nIconIndex">Zero-based index of the first icon to extract.</param>
        /// <param name="phiconLarge">Array that receives handles to the large icons extracted from the file</param>
        /// <param name="phiconSmall">Array that receives handles to the small icons extracted from the file.</param>
        /// <param name="nIcons">Number of icons to extract from the file.</param>
        /// <returns>If nIconIndex is -1, ExtractIconEx returns the total number of icons in the specified file. 
        /// If the function fails, the return value is 0xFFFFFFFF. To get extended error information, call GetLastError.
        /// 
        /// If nIconIndex is any other value and the function succeeds, the return value is the handle of an icon.
        /// If the function does not extract an icon, the return value is NULL.
        /// If the function fails, the return value is 0xFFFFFFFF. To get extended error information, call GetLastError.
        /// </returns>
        [DllImport("shell32.dll", EntryPoint = "ExtractIconEx", CharSet = CharSet.Auto, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        [SecurityCritical]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int ExtractIconEx(string szExeFileName, int nIconIndex,
        out IconHandle phiconLarge, out IconHandle phiconSmall, int nIcons);

        #endregion //Unmanaged Code Methods
    }
}
