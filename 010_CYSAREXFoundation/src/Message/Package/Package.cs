/*
 * Declares progress payloads for installing, uninstalling and downloading packages. Install and
 * uninstall share one shape: Start gives TotalPackages, Progress gives the current package, its
 * file and uint current and total progress, and Complete or Failure close out one package, with
 * Failure adding a uint Code. End is an empty marker. Download messages report long sizes, the
 * finished file path and an int failure code.
 */
namespace CYSAREX.Foundation.Message.Package
{
    #region Install
    public class InstallStartMessage
    {
        public uint TotalPackages { get; set; }
    }

    public class InstallEndMessage
    {
    }

    public class InstallProgressMessage
    {
        /// <summary>
        /// The package index and progress values are uint, so none of them can go negative.
        /// </summary>
        public uint CurrentPacakge { get; set; }
        public string PackageFile { get; set; }
        public uint CurrentProgress { get; set; }
        public uint TotalProgress { get; set; }
    }

    public class InstallCompleteMessage
    {
        public uint CurrentPacakge { get; set; }
        public string PackageFile { get; set; }
    }

    public class InstallFailureMessage
    {
        public uint CurrentPacakge { get; set; }
        public string PackageFile { get; set; }
        public uint Code { get; set; }
    }
    #endregion

    #region Uninstall
    public class UninstallStartMessage
    {
        public uint TotalPackages { get; set; }
    }

    public class UninstallEndMessage
    {
    }

    public class UninstallProgressMessage
    {
        public uint CurrentPacakge { get; set; }
        public string PackageFile { get; set; }
        public uint CurrentProgress { get; set; }
        public uint TotalProgress { get; set; }
    }

    public class UninstallCompleteMessage
    {
        public uint CurrentPacakge { get; set; }
        public string PackageFile { get; set; }
    }

    public class UninstallFailureMessage
    {
        public uint CurrentPacakge { get; set; }
        public string PackageFile { get; set; } 
        public uint Code { get; set; }
    }
    #endregion

    #region Download
    public class DownloadStartMessage
    {
    }

    public class DownloadEndMessage
    {
    }

    public class DownloadProgressMessage
    {
        /// <summary>
        /// DownloadSize and TotalSize are long, so large downloads fit without overflow.
        /// </summary>
        public long DownloadSize { get; set; }
        public long TotalSize { get; set; }
    }

    public class DownloadCompleteMessage
    {
        public string DownloadFile { get; set; }
    }

    public class DownloadFailureMessage
    {
        public int Code { get; set; }
    }
    #endregion
}
