/*
 * Share modes with the Win32 file share values; None means no sharing and the others combine
 * bitwise.
 */
using System;

namespace CYSAREX.Common.Helper.DiskDrive
{
    /// <summary>
    /// 共享方式
    /// </summary>
    [Flags]
    public enum EFileShare : uint
    {
        None = 0x00000000,
        Read = 0x00000001,
        Write = 0x00000002,
        Delete = 0x00000004
    }
}
