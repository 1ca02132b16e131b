/*
 * Downloads a file chosen by the operating system's bitness through the Downloader library and
 * reports each stage to the processor given at construction. The constructor attaches handlers to
 * the download service's events, and each handler passes the event on to the processor, or does
 * nothing if that processor is null. The destination path saved by DownloadStart is reused by
 * DownloadResume and passed to the completion callbacks. Dispose is implemented explicitly, so it
 * is reached only through an IDisposable reference or a using block.
 */
using System;
using Downloader;

namespace CYSAREX.Service.Service.iTunes
{
    public class iTunesDownload : IDisposable
    {
        protected IDownloadService _downloadService = null;
        protected string _desPath = null;

        protected CYSAREX.Service.iTunes.IiTunesInstallProcessor _itunesDownloadProcessor = null;

        /// <summary>
        /// The service is created and all six handlers are attached here; Dispose detaches the same
        /// six.
        /// </summary>
        public iTunesDownload(CYSAREX.Service.iTunes.IiTunesInstallProcessor processor)
        {
            _downloadService = new DownloadService();
            _itunesDownloadProcessor = processor;
            _downloadService.DownloadStartedEvent += OnDownloadStarted;
            _downloadService.DownloadStopedEvent += OnDownloadStopped;
            _downloadService.DownloadProgressEvent += OnDownloadProgress;
            _downloadService.DownloadCompletedEvent += OnDownloadCompleted;
            _downloadService.DownloadCancelledEvent += OnDownloadCancelled;
            _downloadService.FileSavedCompletedEvent += OnFileSavedCompleted;
        }

        /// <summary>
        /// Saves the path first so DownloadResume and the later completion callbacks can use it,
        /// then starts with the 64-bit address on a 64-bit OS and the 32-bit one otherwise.
        /// </summary>
        public void DownloadStart(string desFileName)
        {
            _desPath = desFileName;

            if (_downloadService != null)
            {
                Uri url = null;
                if (true == Environment.Is64BitOperatingSystem)
                {
                    url = new Uri("https://www.apple.com/itunes/download/win64");
                }
                else
                {
                    url = new Uri("https://www.apple.com/itunes/download/win32");
                }

                _downloadService.Start(desFileName, url);
            }
        }

        public void DownloadStop()
        {
            _downloadService.Stop();
        }

        /// <summary>
        /// Pausing stops the service exactly as DownloadStop does; no separate paused state is kept
        /// here.
        /// </summary>
        public void DownloadPause()
        {
            _downloadService.Stop();
        }

        /// <summary>
        /// Starts again with the saved path and the same bitness choice as DownloadStart; before
        /// any DownloadStart, the saved path is null.
        /// </summary>
        public void DownloadResume()
        {
            if (_downloadService != null)
            {
                Uri url = null;
                if (true == Environment.Is64BitOperatingSystem)
                {
                    url = new Uri("https://www.apple.com/itunes/download/win64");
                }
                else
                {
                    url = new Uri("https://www.apple.com/itunes/download/win32");
                }

                _downloadService.Start(_desPath, url);
            }
        }

        protected void OnDownloadStarted(global::Downloader.Business.Contract.Events.DownloadStartedEventArgs args)
        {
            if (_itunesDownloadProcessor != null)
            {
                _itunesDownloadProcessor.OnDownloadStart();
            }
        }

        /// <summary>
        /// On completion the processor gets the completed callback with the saved path, then the
        /// end callback, in that order.
        /// </summary>
        protected void OnDownloadCompleted(global::Downloader.Business.Contract.Events.DownloadEventArgs args)
        {
            if (_itunesDownloadProcessor != null)
            {
                _itunesDownloadProcessor.OnDownloadComplete(_desPath);
                _itunesDownloadProcessor.OnDownloadEnd();
            }
        }

        /// <summary>
        /// Called when the file has been saved, and reports the same saved path.
        /// </summary>
        protected void OnFileSavedCompleted(global::Downloader.Business.Contract.Events.FileSaveCompleteEventArgs args)
        {
            if (_itunesDownloadProcessor != null)
            {
                _itunesDownloadProcessor.OnFileSaveCompleted(_desPath);
            }
        }

        /// <summary>
        /// A stop and a cancel are both reported as a failure with code 0, so the code does not
        /// tell the processor which one happened.
        /// </summary>
        protected void OnDownloadStopped(global::Downloader.Business.Contract.Events.DownloadEventArgs args)
        {
            if (_itunesDownloadProcessor != null)
            {
                _itunesDownloadProcessor.OnDownloadFailed(0);
            }
        }

        protected void OnDownloadCancelled(global::Downloader.Business.Contract.Events.DownloadCancelledEventArgs args)
        {
            if (_itunesDownloadProcessor != null)
            {
                _itunesDownloadProcessor.OnDownloadFailed(0);
            }
        }

        /// <summary>
        /// Progress is cast to double and sent together with the downloaded size, total size and
        /// speed, in the order the processor's method takes them.
        /// </summary>
        protected void OnDownloadProgress(object sender, DownloadSpeedEventArgs args)
        {
            if (_itunesDownloadProcessor != null)
            {
                _itunesDownloadProcessor.OnDownloadProgess((double)args.Progress,
                                                           args.DownloadSize,
                                                           args.TotalSize,
                                                           args.Speed);
            }
        }

        /// <summary>
        /// Detaches all downloader events and disposes the download service.
        /// </summary>
        void IDisposable.Dispose()
        {
            _downloadService.DownloadStartedEvent -= OnDownloadStarted;
            _downloadService.DownloadStopedEvent -= OnDownloadStopped;
            _downloadService.DownloadProgressEvent -= OnDownloadProgress;
            _downloadService.DownloadCompletedEvent -= OnDownloadCompleted;
            _downloadService.DownloadCancelledEvent -= OnDownloadCancelled;
            _downloadService.FileSavedCompletedEvent -= OnFileSavedCompleted;
            // The service is disposed only if it implements IDisposable; otherwise only the
            // handlers are removed.
            IDisposable disposableService = _downloadService as IDisposable;
            if (disposableService != null)
            {
                disposableService.Dispose();
            }
        }
    }
}
