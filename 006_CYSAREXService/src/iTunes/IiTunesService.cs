/*
 * Declares callbacks for downloading and installing iTunes, an install error enum, and a service
 * that drives downloading, installing and the Apple mobile device service.
 */
using System;

namespace CYSAREX.Service.iTunes
{
    public interface IiTunesInstallProcessor
    {
        void OnDownloadStart();
        void OnDownloadProgess(double progress, double downloadSize, double totalSize, double speed);
        void OnDownloadComplete(string strFileName);
        void OnDownloadEnd();
        void OnDownloadFailed(int iErrorCode);

        /// <summary>
        /// OnInstallStart passes the package count, and the later install callbacks name each
        /// package by index and file.
        /// </summary>
        void OnInstallStart(UInt32 iTotalPackage);
        void OnInstallProgess(UInt32 iCurrentPacakge, string strPackageFile, UInt32 iCurrentProgress, UInt32 iTotalProgress);
        void OnInstallComplete(UInt32 iCurrentPacakge, string strPackageFile);
        void OnInstallEnd();
        void OnInstallFailed(UInt32 iErrorCode);

        void OnFileSaveCompleted(string strFileName);
    }

    /// <summary>
    /// The error codes have explicit values, so they keep the same numbers when handled as
    /// integers.
    /// </summary>
    public enum iTunesInstallError
    {
        None = 0x00,
        NetworkError = 0x01,
        WindowsStore = 0x02,
        UnKnownError = 0x03,
    }

    public interface IiTunesService
    {
        iTunesInstallError InstallError { get; set; }
        Int32 GetiTunesState();
        void Start(string strFilename);
        void TaskInstallBegin(string strExe);
        void ReInstall();
        void DownloadPause();
        void DownloadResume();
        void DownloadDestory();
        /// <summary>
        /// Both service calls return a bool that tells the caller whether the start or stop request
        /// succeeded.
        /// </summary>
        bool StartAppleMobileDeivceService();
        bool StopAppleMobileDeviceService();
    }
}
