/*
 * Native structure laid out sequentially with Unicode strings, so field order and the fixed inline
 * string sizes define how it marshals.
 */
using System.Runtime.InteropServices;

namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// 时区结构体定义
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct TimeZoneInformation
    {
        public int Bias;

        /// <summary>
        /// Marshalled as an inline buffer of 32 characters; a longer name is cut off to fit the
        /// buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string StandardName;

        public SYSTEMTIME StandardDate;

        public int StandardBias;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string DaylightName;

        public SYSTEMTIME DaylightDate;

        public int DaylightBias;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string TimeZoneKeyName;
    }
}
