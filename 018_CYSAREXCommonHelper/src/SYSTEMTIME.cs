using System.Runtime.InteropServices;

namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// The kernel32 SYSTEMTIME structure, passed to GetSystemTime/GetLocalTime and held twice in
    /// TimeZoneInformation.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }
}
