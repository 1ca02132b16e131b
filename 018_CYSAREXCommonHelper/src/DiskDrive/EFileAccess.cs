/*
 * Generic access rights as Win32 uses them; flags combine, e.g. read | write = 0xC0000000.
 */
using System;

namespace CYSAREX.Common.Helper.DiskDrive
{
    [Flags]
    public enum EFileAccess : uint
    {
        GenericRead = 0x80000000,
        GenericWrite = 0x40000000,
        GenericExecute = 0x20000000,
        GenericAll = 0x10000000
    }
}
