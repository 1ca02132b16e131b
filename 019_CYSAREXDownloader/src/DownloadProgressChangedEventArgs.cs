/*
 * Carries a download's byte counts and speed to progress event handlers, with the percentage
 * computed once from those counts.
 */
using System;
namespace CYSAREX.Downloader
{
    public class DownloadProgressChangedEventArgs : EventArgs
    {
        public Int64 TotalBytes { get; private set; }
        public Int64 BytesReceived { get; private set; }
        public double ProgressPercentage { get; private set; }
        public double Speed { get; private set; }

        public DownloadProgressChangedEventArgs(Int64 totalBytes, Int64 bytesReceived, double speed)
        {
            this.TotalBytes = totalBytes;
            this.BytesReceived = bytesReceived;
            this.Speed = speed;
            // A zero or negative total gives 0 instead of dividing by zero; 250 of 1000 bytes
            // gives 25.
            this.ProgressPercentage = totalBytes > 0 ? (double)bytesReceived / totalBytes * 100 : 0;
        }
    }
}
