// A stand-in for Downloader.Business.Contract.Events: the download event delegates and their argument types
// that CYSAREX.Service's DownloadService raises (it raises them with no arguments) and its listeners take.
using System;

namespace Downloader.Business.Contract.Events
{
    public class DownloadEventArgs : EventArgs
    {
    }

    public class DownloadStartedEventArgs : DownloadEventArgs
    {
    }

    public class DownloadCancelledEventArgs : DownloadEventArgs
    {
    }

    public class FileSaveCompleteEventArgs : EventArgs
    {
    }

    public delegate void FileSaveCompleteEventHandler(FileSaveCompleteEventArgs args);

    public static class DownloadDelegates
    {
        public delegate void DownloadStartedHandler(DownloadStartedEventArgs args);
        public delegate void DownloadCompletedHandler(DownloadEventArgs args);
        public delegate void DownloadStoppedHandler(DownloadEventArgs args);
        public delegate void DownloadCancelledHandler(DownloadCancelledEventArgs args);
    }
}
