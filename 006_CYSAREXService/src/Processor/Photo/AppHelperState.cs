/*
 * Helper app states. None is -1, so NeedInstallApp is 0 and AllNormal is 4.
 */
namespace CYSAREX.Service.Processor.Photo
{
    public enum AppHelperState
    {
        None = -1,
        NeedInstallApp = 0,
        InstallAppFailed,
        NeedOpenPermit,
        NeedOpenApp,
        AllNormal,
    }
}
