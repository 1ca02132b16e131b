/*
 * Declares the iTunes package manager contract, which checks the environment, runs a download that
 * can be paused or resumed, and installs or uninstalls a package.
 */
namespace CYSAREX.Foundation.Service.iTunes
{
    public enum PackageItemType
    {
        kTypeAll = 0,
        kTypeDriver = 1,
        kTypeSupport = 2,
    };
    
    public interface IPackageManager
    {
        int CheckiTunesEnvironment();
        bool DownloadStart(string downloadFile);
        void DownloadPause();
        void DownloadResume();
        void DownloadDestroy();
        void DownloadStop();
        bool Install(string packageFile, string extractFile);
        bool Uninstall();
    }
}
