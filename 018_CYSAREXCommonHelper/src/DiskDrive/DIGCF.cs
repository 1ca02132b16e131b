/*
 * Flags for listing device information sets; values are powers of two and can be combined, e.g.
 * PRESENT | DEVICEINTERFACE = 0x12.
 */
using System;

namespace CYSAREX.Common.Helper.DiskDrive
{
    /// <summary>
    /// 控制列出设备信息集的方式
    /// </summary>
    [Flags]
    public enum DIGCF : uint
    {
        DIGCF_DEFAULT = 0x00000001,  //仅返回系统的默认设备
        DIGCF_PRESENT = 0x00000002,
        DIGCF_ALLCLASSES = 0x00000004,
        DIGCF_PROFILE = 0x00000008,
        DIGCF_DEVICEINTERFACE = 0x00000010,  //如果想获得正常在线的USB信息这个参数是必须加的，没有这个参数就读不到，也会出现数组越界的现象
    }
}
