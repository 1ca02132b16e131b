/*
 * Wraps the application's package manager, covering a download lifecycle (start, pause, resume,
 * stop, destroy) and install or uninstall. Each call is forwarded unchanged to the IPackageManager
 * fetched in the constructor. Install and download progress comes back through the ManagerBase
 * aggregator subscription and is routed by message type to ten assignable Action fields, five for
 * install and five for download. This class does not track download state, so any rule about the
 * order of these calls is left to the underlying manager.
 */
using System;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Package;

namespace CYSAREX.Service.ManagerEncaps
{
    public class PackageManager : ManagerBase, IPackageManager
    {
        public PackageManager()
        {
            // Fetched once per instance, after ManagerBase has subscribed the callback.
            _iPackageManager = _AppContext.GetPackageManager();
        }

        public int CheckiTunesEnvironment()
        {
            return _iPackageManager.CheckiTunesEnvironment();
        }

        /// <summary>
        /// Returns the underlying bool unchanged. No record is kept of whether a download is
        /// running, so pause, resume and stop are forwarded even without a prior start.
        /// </summary>
        public bool DownloadStart(string downloadFile)
        {
            return _iPackageManager.DownloadStart(downloadFile);
        }

        public void DownloadPause()
        {
            _iPackageManager.DownloadPause();
        }

        public void DownloadResume()
        {
            _iPackageManager.DownloadResume();
        }

        public void DownloadDestroy()
        {
            _iPackageManager.DownloadDestroy();
        }

        public void DownloadStop()
        {
            _iPackageManager.DownloadStop();
        }

        /// <summary>
        /// packageFile and extractFile are forwarded as given, and Install and Uninstall both
        /// return the underlying bool.
        /// </summary>
        public bool Install(string packageFile, string extractFile)
        {
            return _iPackageManager.Install(packageFile, extractFile);
        }

        public bool Uninstall()
        {
            return _iPackageManager.Uninstall();
        }

        /// <summary>
        /// Calls the empty base handler, then tests install message types before download ones in a
        /// single else-if chain, so at most one handler runs per message. A null handler or an
        /// unlisted type means the message is dropped.
        /// </summary>
        protected override void BasementCallBack(object obj)
        {
            base.BasementCallBack(obj);

            if (obj is InstallStartMessage)
            {
                if (null != this.ActionInstallStart)
                {
                    ActionInstallStart(obj as InstallStartMessage);
                }
            }
            else if (obj is InstallEndMessage)
            {
                if (null != this.ActionInstallEnd)
                {
                    ActionInstallEnd(obj as InstallEndMessage);
                }
            }
            else if (obj is InstallProgressMessage)
            {
                if (null != this.ActionInstallProgress)
                {
                    ActionInstallProgress(obj as InstallProgressMessage);
                }
            }
            else if (obj is InstallCompleteMessage)
            {
                if (null != this.ActionInstallComplete)
                {
                    ActionInstallComplete(obj as InstallCompleteMessage);
                }
            }
            else if (obj is InstallFailureMessage)
            {
                if (null != this.ActionInstallFailure)
                {
                    ActionInstallFailure(obj as InstallFailureMessage);
                }
            }
            else if (obj is DownloadStartMessage)
            {
                if (null != this.ActionDownloadStart)
                {
                    ActionDownloadStart(obj as DownloadStartMessage);
                }
            }
            else if (obj is DownloadEndMessage)
            {
                if (null != this.ActionDownloadEnd)
                {
                    ActionDownloadEnd(obj as DownloadEndMessage);
                }
            }
            else if (obj is DownloadProgressMessage)
            {
                if (null != this.ActionDownloadProgress)
                {
                    ActionDownloadProgress(obj as DownloadProgressMessage);
                }
            }
            else if (obj is DownloadFailureMessage)
            {
                if (null != this.ActionDownloadFailure)
                {
                    ActionDownloadFailure(obj as DownloadFailureMessage);
                }
            }
            else if (obj is DownloadCompleteMessage)
            {
                if (null != this.ActionDownloadComplete)
                {
                    ActionDownloadComplete(obj as DownloadCompleteMessage);
                }
            }
        }

        ///Package接口
        private IPackageManager _iPackageManager = null;
        /// <summary>
        /// Install handlers, called synchronously from BasementCallBack; assigning one replaces any
        /// earlier handler.
        /// </summary>
        public Action<InstallStartMessage> ActionInstallStart;
        public Action<InstallEndMessage> ActionInstallEnd;
        public Action<InstallProgressMessage> ActionInstallProgress;
        public Action<InstallCompleteMessage> ActionInstallComplete;
        public Action<InstallFailureMessage> ActionInstallFailure;
        /// <summary>
        /// Download handlers, which follow the same rules as the install ones above.
        /// </summary>
        public Action<DownloadStartMessage> ActionDownloadStart;
        public Action<DownloadEndMessage> ActionDownloadEnd;
        public Action<DownloadProgressMessage> ActionDownloadProgress;
        public Action<DownloadFailureMessage> ActionDownloadFailure;
        public Action<DownloadCompleteMessage> ActionDownloadComplete;
    }
}
