/*
 * App mode values counted from 0. None is 0 and is also the default value, Normal is 5, and the
 * final check-failed member is 6.
 */
namespace CYSAREX.Service.Processor.Photo
{
    public enum iCareFoneAppMode
    {
        None,                // iCareFoneApp模式未知
        NeedInstall,     // iCareFoneApp需要安装
        InstallFailed,    // iCareFoneApp安装失败
        NeedOpenPermit,   // iCareFone需要开启权限
        NeedOpen,    // iCareFone需要启动或激活
        Normal,   // iCareFoneApp模式正常
        iCareFoneAppCheckFailed,
    }
}
