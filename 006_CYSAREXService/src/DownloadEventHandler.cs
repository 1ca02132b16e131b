/*
 * Three EventArgs subclasses for download events; the first two carry no data, and the
 * cancellation one holds an Exception in Error.
 */
using System;

namespace CYSAREX.Service
{
    public class DownloadStartedEventArgs : EventArgs
    {
        public DownloadStartedEventArgs()
        {

        }
    }


    public class DownloadEventArgs : EventArgs
    {
        public DownloadEventArgs()
        {

        }
    }

    public class DownloadCancelledEventArgs : EventArgs
    {
        public Exception Error { get; set; }
    }

}
