/*
 * Download service contract built on the Downloader library. Start takes a local path and a Uri,
 * and Stop halts the download. Its events relay the library's started, completed, stopped,
 * cancelled and file-saved delegates, plus this namespace's progress delegate carrying
 * DownloadSpeedEventArgs.
 */
using System;
using Downloader;

namespace CYSAREX.Service
{
    public delegate void DownloadProgressHandler(object sender, DownloadSpeedEventArgs args);

    public interface IDownloadService
    {
        void Start(String path, Uri uri);

        void Stop();

        /// <summary>
        /// global:: makes lookup start at the root namespace, so Downloader cannot bind to any
        /// same-named namespace nested under CYSAREX.
        /// </summary>
        event global::Downloader.Business.Contract.Events.DownloadDelegates.DownloadStartedHandler DownloadStartedEvent;
        event global::Downloader.Business.Contract.Events.DownloadDelegates.DownloadCompletedHandler DownloadCompletedEvent;
        event global::Downloader.Business.Contract.Events.DownloadDelegates.DownloadStoppedHandler DownloadStopedEvent;
        event global::Downloader.Business.Contract.Events.DownloadDelegates.DownloadCancelledHandler DownloadCancelledEvent;
        event DownloadProgressHandler DownloadProgressEvent;
        event global::Downloader.Business.Contract.Events.FileSaveCompleteEventHandler FileSavedCompletedEvent;
    }
}
