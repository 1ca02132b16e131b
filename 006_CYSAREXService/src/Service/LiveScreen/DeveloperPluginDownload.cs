/*
 * Turns the events of a download service into calls on an IPluginInstallProcessor. The constructor
 * creates the service and attaches five handlers. DownloadStart stores the destination path and
 * starts a download whose source URI is built from the destination's file name. The handlers then
 * report start, progress, completion (with the stored path) and failure to the processor: a stop
 * gives code 0 and a cancel gives -10000. Dispose only detaches the handlers.
 */
using System;
using System.IO;
using CYSAREX.Common.Helper;

namespace CYSAREX.Service.Service.LiveScreen
{
    public class DeveloperPluginDownload : IDisposable
    {
        protected IDownloadService _downloadService;
        protected string _destPath;
        protected IPluginInstallProcessor _pluginDownloadProcessor;

        public DeveloperPluginDownload(IPluginInstallProcessor processor)
        {
            _downloadService = new DownloadService();
            _pluginDownloadProcessor = processor;
            _downloadService.DownloadStartedEvent += OnDownloadStarted;
            _downloadService.DownloadStopedEvent += OnDownloadStopped;
            _downloadService.DownloadProgressEvent += OnDownloadProgress;
            _downloadService.DownloadCompletedEvent += OnDownloadCompleted;
            _downloadService.DownloadCancelledEvent += OnDownloadCancelled;
        }

        /// <summary>
        /// Only the file name is put into the fixed base address, so destinations with the same
        /// name in different folders request the same source.
        /// </summary>
        protected Uri ConfigiTunesUrl(string fileName)
        {
            return new Uri(string.Format(@"https://download.vendor.example/downloads/gps/{0}",fileName));
        }

        public void DownloadStart(string desFileName)
        {
            // Stored before the start call so that OnDownloadCompleted can report it. It is also
            // stored when no service exists.
            _destPath = desFileName;

            if (_downloadService != null)
            {
                FileInfo destFi = new FileInfo(desFileName);
                // For "plugins\a.cab" only "a.cab" goes into the URI.
                Uri cabUrl = ConfigiTunesUrl(destFi.Name);
                _downloadService.Start(desFileName, cabUrl);
            }
        }

        public void DownloadStop()
        {
            _downloadService.Stop();
        }

        protected void OnDownloadStarted(global::Downloader.Business.Contract.Events.DownloadStartedEventArgs args)
        {
            _pluginDownloadProcessor?.OnDownloadStart();
        }

        protected void OnDownloadCompleted(global::Downloader.Business.Contract.Events.DownloadEventArgs args)
        {
            if (_pluginDownloadProcessor == null)
            {
                return;
            }
            // Completion is reported before end, so the processor sees the finished path before
            // the session closes.
            _pluginDownloadProcessor?.OnDownloadComplete(_destPath);
            _pluginDownloadProcessor?.OnDownloadEnd();
        }
        protected void OnDownloadStopped(global::Downloader.Business.Contract.Events.DownloadEventArgs args)
        {
            if (_pluginDownloadProcessor == null)
            {
                return;
            }
            // A stop is reported as failure code 0. A cancel uses -10000, so the processor can
            // tell them apart.
            _pluginDownloadProcessor?.OnDownloadFailed(0);
        }
        protected void OnDownloadCancelled(global::Downloader.Business.Contract.Events.DownloadCancelledEventArgs args)
        {
            if (_pluginDownloadProcessor == null)
            {
                return;
            }
            _pluginDownloadProcessor?.OnDownloadFailed(-10000);
        }
        protected void OnDownloadProgress(object sender, DownloadSpeedEventArgs args)
        {
            if (_pluginDownloadProcessor != null)
            {
                // Both sizes are cast to long before being passed on.
                var completed = (long)args.DownloadSize;
                var total = (long)args.TotalSize;
                _pluginDownloadProcessor.OnDownloadProgess(completed, total);
            }
        }

        /// <summary>
        /// This does not stop a download that is running. Progress or completion after this call
        /// just no longer reaches the processor.
        /// </summary>
        public void Dispose()
        {
            _downloadService.DownloadStartedEvent -= OnDownloadStarted;
            _downloadService.DownloadStopedEvent -= OnDownloadStopped;
            _downloadService.DownloadProgressEvent -= OnDownloadProgress;
            _downloadService.DownloadCompletedEvent -= OnDownloadCompleted;
            _downloadService.DownloadCancelledEvent -= OnDownloadCancelled;
        }
    }
}
