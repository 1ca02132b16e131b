using System;

namespace CYSAREX.Common.Helper.DiskDrive
{
    /// <summary>
    /// 磁盘设备配置状态
    /// </summary>
    public enum DICS
    {
        /// <summary>
        /// 启用设备
        /// </summary>
        DICS_ENABLE = 1,
        /// <summary>
        /// 禁用设备
        /// </summary>
        DICS_DISABLE = 2,
        /// <summary>
        /// 设备类属性发生更改
        /// </summary>
        DICS_PROPCHANGE = 3,
        /// <summary>
        /// 编写一个类安装程序并调用该特定函数，以便在 GUI 设置注册设备后即启动设备。如果用户指示将设备移到另一台计算机，则该设备会被移动，但不会进行启动。设备会在计算机重新启动后启动。
        /// </summary>
        DICS_START = 4,
        /// <summary>
        /// 编写一个类安装程序并调用该特定函数，以便在安装设备上创建快速 PnP 计算机硬件配置文件时停止设备。如果用户指示将设备移到另一台计算机，则该设备会被移动并停止。设备不会被重新启动，直到计算机重新启动。
        /// </summary>
        DICS_STOP = 5,
    }

    /// <summary>
    /// 磁盘设备信息存储选项标识
    /// </summary>
    [Flags]
    public enum DICS_FLAG
    {
        /// <summary>
        /// 设计为以通用方式主机模式的但为全局模式执行
        /// </summary>
        DICS_FLAG_GLOBAL = 0x00000001,
        /// <summary>
        /// 设计为以特定配置模式主机模式的但为全局模式执行
        /// </summary>
        DICS_FLAG_CONFIGSPECIFIC = 0x00000002,
        /// <summary>
        /// 设计为以通用方式主机模式的和为特定配置模式执行
        /// </summary>
        DICS_FLAG_CONFIGGENERAL = 0x00000004,
    }
}
