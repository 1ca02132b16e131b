using System;

namespace CYSAREX.ControlLibV2.Enums
{
    /// <summary>
    /// 释放内存的方式
    /// </summary>
    [Flags]
    internal enum FreeType
    {
        /// <summary>
        /// 取消提交内存页
        /// </summary>
        Decommit = 0x4000,

        /// <summary>
        /// 释放内存区域
        /// </summary>
        Release = 0x8000,
    }
}
