/*
 * Connects the package manager's iTunes download and install events to an
 * IInstalliTunesServiceProcessor. The constructor resolves ApplicationContext through IoC, takes
 * its package manager and subscribes to the event aggregator. Start checks network reach and then
 * downloads the installer into the temp folder. When the download-end message arrives,
 * installation runs on a background task and extracts into an "iTunes" folder beside the file.
 * Failure handlers and GetiTunesState record a category in InstallError, and the message handlers
 * pass most event data straight through to the processor.
 */
using System;
using System.Threading.Tasks;

using HtmlAgilityPack;
using System.IO;

using CYSAREX.Foundation;
using CYSAREX.Foundation.Core;
using CYSAREX.Foundation.Data;
using CYSAREX.Foundation.Message;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Service;
using CYSAREX.Foundation.Service.iTunes;

using CYSAREX.Framework.Core;

using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.MessageHandler;
using CYSAREX.Service.MessageHandler.iOSDevice;

using CYSAREX.Foundation.Message.Package;

namespace CYSAREX.Service.Service.Tools
{
    public class iTunesService : IITunesService
        , IHandle<InstallStartMessage>
        , IHandle<InstallProgressMessage>
        , IHandle<InstallCompleteMessage>
        , IHandle<InstallEndMessage>
        , IHandle<InstallFailureMessage>
        , IHandle<DownloadStartMessage>
        , IHandle<DownloadProgressMessage>
        , IHandle<DownloadFailureMessage>
        , IHandle<DownloadEndMessage>
        , IHandle<DownloadCompleteMessage>
    {
        private ApplicationContext appContext = null;
        private IPackageManager iTunesManager = null;
        private IInstalliTunesServiceProcessor _processor = null;

        /// <summary>
        /// For example "&lt;temp&gt;\iTunes.exe", with "&lt;temp&gt;\iTunes" used as the extract
        /// folder.
        /// </summary>
        private string iTunesFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "iTunes.exe");
        public iTunesInstallError InstallError { get; set; }

        /* for Local Service Command Line */
        private static string serviceName = string.Empty;

        public iTunesService(IInstalliTunesServiceProcessor processor)
        {
            _processor = processor;
            // InstallError starts as None and is overwritten by the handlers below. Nothing in
            // this class resets it.
            InstallError = iTunesInstallError.None;
            appContext = IoC.Get<ApplicationContext>();
            iTunesManager = appContext.GetPackageManager();

            // The instance receives every message type listed in its IHandle declarations from
            // this point on.
            appContext.GetEventAggregator().Subscribe(this);
        }

        public int GetiTunesState()
        { 
            int _status = iTunesManager.CheckiTunesEnvironment();

            // Only status 5 changes InstallError, to WindowsStore. Every status is returned
            // unchanged to the caller.
            if (_status == 5)
            {
                InstallError = iTunesInstallError.WindowsStore;
            }

            return _status;
        }

        public void Handle(InstallStartMessage message)
        {
            _processor.OnInstallStart(message.TotalPackages);
        }

        public void Handle(InstallProgressMessage message)
        {
            _processor.OnInstallProgess(message.CurrentPacakge, message.PackageFile, message.CurrentProgress, message.TotalProgress);
        }

        public void Handle(InstallEndMessage message) 
        {
            _processor.OnInstallEnd();

            try
            {
                string installPath = System.IO.Path.GetDirectoryName(this.iTunesFileName);
                System.IO.Path.GetTempPath().Equals(installPath);
            }
            catch (Exception ex)
            {
                appContext.WriteLog(ex);
            }
        }

        public void Handle(InstallCompleteMessage message) 
        {
            _processor.OnInstallComplete(message.CurrentPacakge, message.PackageFile);
        }

        public void Handle(InstallFailureMessage message) 
        {
            appContext.WriteLog("iTunesService.InstallFailureMessage.CurrentPacakge = {0}, PackageFile = {1}, ErrorCode = {2}", message.CurrentPacakge, message.PackageFile, message.Code);
            // Any install failure is recorded as UnKnownError, whatever the code.
            InstallError = iTunesInstallError.UnKnownError;
            _processor.OnInstallFailed(message.Code);
        }

        public void Handle(DownloadStartMessage message) 
        {
            _processor.OnDownloadStart();
        }

        public void Handle(DownloadProgressMessage message) 
        {
            _processor.OnDownloadProgess(message.DownloadSize, message.TotalSize);
        }

        public void Handle(DownloadFailureMessage message) 
        {
            appContext.WriteLog("iTunesService.DownloadFailureMessage.ErrorCode = {0}", message.Code);

            // Any download failure is recorded as NetworkError before the processor is told.
            InstallError = iTunesInstallError.NetworkError;
            _processor.OnDownloadFailed(message.Code);
        }

        public void Handle(DownloadEndMessage message)
        {
            appContext.WriteLog("iTunesService.DownloadEndMessage");

            _processor.OnDownloadEnd();
            // The install runs on a task so this handler returns without waiting for it.
            Task.Factory.StartNew(() => StartInstall(this.iTunesFileName, Path.Combine(System.IO.Path.GetDirectoryName(this.iTunesFileName), "iTunes")));
        }

        public void Handle(DownloadCompleteMessage message) 
        {
            appContext.WriteLog("iTunesService.DownloadCompleteMessage.DownloadFile = {0}", message.DownloadFile);

            _processor.OnDownloadComplete(message.DownloadFile);
        }

        public void Start()
        {
            // If the ping fails, no download starts and the processor gets failure code -1024
            // directly. InstallError is not changed on this path.
            bool bIsIntlWeb = NetworkStatus.NetworkPing("www.apple.com");
            if (bIsIntlWeb)
            {
                iTunesManager.DownloadStart(iTunesFileName);
            }
            else
            {
                _processor.OnDownloadFailed(-1024);
            }
        }

        /// <summary>
        /// performs 'Apple Mobile Device Service' start
        /// </summary>
        public bool StartAppleMobileDeivceService()
        {
            // The service name depends on OS bitness, and the chosen name is kept in the static
            // field.
            serviceName = Environment.Is64BitOperatingSystem ? "Apple Mobile Device Service" : "Apple Mobile Device";
            return LocalServiceImpl.Start(serviceName);
        }

        private void StartInstall(string packageFile, string extractFile)
        {
            int iRet = iTunesManager.Install(packageFile, extractFile);
            if (iRet == 0)
            {
                _processor.OnInstallFailed(0xC0000001);
            }
        }

        public void DownloadDestory()
        {
            appContext.WriteLog("iTunesService Call iTunesManager.DownloadDestroy");

            // The download is stopped before it is destroyed.
            iTunesManager.DownloadStop();
            iTunesManager.DownloadDestroy();
        }

        public void DownloadPause()
        {
            iTunesManager.DownloadPause();
        }

        public void DownloadResume()
        {
            iTunesManager.DownloadResume();
        }

        public void ReInstall()
        {
            // Runs on a task. It reuses the downloaded installer when the file is still in the
            // temp folder and otherwise downloads again through Start.
            Task.Factory.StartNew(() =>
            {
                if (File.Exists(this.iTunesFileName))
                {
                    StartInstall(this.iTunesFileName, Path.Combine(System.IO.Path.GetDirectoryName(this.iTunesFileName), "iTunes"));
                }
                else
                {
                    // retry
                    this.Start();
                }
            });
        }
    }
}
