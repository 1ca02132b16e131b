/*
 * Downloads a file through the shared BlockDownloadClient into the system temp directory and
 * reports on it through events. The client's progress callback only stores the latest totals in
 * four properties. A one-second System.Timers.Timer started by Start reads those properties and
 * raises DownloadProgressEvent, so listeners get updates at a fixed rate rather than on every
 * client callback. The completion callback closes the timer, raises the completed or cancelled
 * events, and disposes and drops the client so that the next Start fetches the instance again.
 * Stop disposes the client, closes the timer and raises only DownloadStopedEvent.
 */
using System;
using System.IO;
using CYSAREX.Downloader;
using CYSAREX.Service;
using System.Timers;
using CYSAREX.Common.Helper;
using Downloader.Business.Contract;
using Downloader.Business.Contract.Events;
using Timer = System.Timers.Timer;

namespace CYSAREX.Service
{
    /// <summary>
    /// Snapshot handed to DownloadProgressEvent listeners each second: Progress carries the
    /// client's ProgressPercentage, DownloadSize the bytes received and TotalSize the total bytes.
    /// </summary>
    public class DownloadSpeedEventArgs : EventArgs
    {
        public double Progress { get; set; }
        public double DownloadSize { get; set; }
        public double TotalSize { get; set; }
        public double Speed { get; set; }

        public DownloadSpeedEventArgs() : base()
        {

        }
    }
    public class DownloadService : IDownloadService
    {
        /// <summary>
        /// Resolved from the IoC container when each DownloadService is constructed, since field
        /// initializers run before the constructor body; it is used only for logging.
        /// </summary>
        private ApplicationContext objAppContext = IoC.Get<ApplicationContext>();
        private BlockDownloadClient _client;
        private Timer downloadTimer;

        public event DownloadDelegates.DownloadStartedHandler DownloadStartedEvent;
        public event DownloadDelegates.DownloadCompletedHandler DownloadCompletedEvent;
        public event DownloadDelegates.DownloadStoppedHandler DownloadStopedEvent;
        public event DownloadDelegates.DownloadCancelledHandler DownloadCancelledEvent;
        public event DownloadProgressHandler DownloadProgressEvent;
        //下载文件保存完毕
        public event FileSaveCompleteEventHandler FileSavedCompletedEvent;

        /// <summary>
        /// Each of these properties holds the most recent value from OnDownloadProgressChanged; the
        /// equality test in a setter only skips the assignment and raises nothing.
        /// </summary>
        public double TotalBytes
        {
            get => _totalBytes;
            set
            {
                if (_totalBytes != value)
                {
                    _totalBytes = value;
                }
            }
        }

        public double BytesReceived
        {
            get => _bytesReceived;
            set
            {
                if (_bytesReceived != value)
                {
                    _bytesReceived = value;
                }
            }
        }

        public double Percentage
        {
            get => _percentage;
            set
            {
                if (_percentage != value)
                {
                    _percentage = value;
                }
            }
        }

        public double Speed
        {
            get => _speed;
            set
            {
                if (_speed != value)
                {
                    _speed = value;
                }
            }
        }

        private double _totalBytes;
        private double _bytesReceived;
        private double _percentage;
        private double _speed;

        public void Start(string path, Uri uri)
        {
            if (_client == null)
                _client = BlockDownloadClient.Instance;
            // Handlers are removed before being added, so repeated Start calls on the same client
            // attach each handler only once; the client's Dispose is called between the two steps,
            // before the new download is requested.
            _client.DownloadProgressChanged -= OnDownloadProgressChanged;
            _client.DownloadFileCompleted -= OnDownloadFileCompleted;
            _client.Dispose();
            _client.DownloadProgressChanged += OnDownloadProgressChanged;
            _client.DownloadFileCompleted += OnDownloadFileCompleted;
            string uriPath = uri.OriginalString.Trim();
            // Only the file name of path is used; it is passed as the target name, with
            // Path.GetTempPath() as the folder argument. For a path ending in "setup.exe", the
            // name sent is "setup.exe".
            string fileName = Path.GetFileName(path);
            _client.DownloadFileAsync(uriPath, Path.GetTempPath(), fileName);
            objAppContext.WriteLog("DownloadService 开始下载.");
            // Closes any timer left from an earlier Start before the field is replaced, so an old
            // timer cannot keep raising progress events.
            CloseTimer();
            downloadTimer = new Timer(1000);
            downloadTimer.Elapsed += new ElapsedEventHandler(DownloadTimer_Elapsed);
            downloadTimer.Enabled = true;
            downloadTimer.Start();
            // The started, completed, stopped, cancelled and saved events are all raised with a
            // null argument and carry no data.
            DownloadStartedEvent?.Invoke(null);
        }

        /// <summary>
        /// 下载进度报告事件
        /// </summary>
        /// <param name="sender">发送对象</param>
        /// <param name="e">下载文件大小改变的参数</param>
        private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            TotalBytes = e.TotalBytes;
            BytesReceived = e.BytesReceived;
            Percentage = e.ProgressPercentage;
            Speed = e.Speed;
        }

        private void OnDownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // A cancelled download and a failed one take the same path and both raise
            // DownloadCancelledEvent; only a run with no error raises DownloadCompletedEvent and
            // then FileSavedCompletedEvent.
            if (e.Cancelled)
            {
                objAppContext.WriteLog($"DownloadService 下载异常 {e.Error}");
                CloseTimer();
                DownloadCancelledEvent?.Invoke(null);
            }
            else if (e.Error == null)
            {
                objAppContext.WriteLog("DownloadService 下载完成.");
                objAppContext.WriteLog("DownloadService 写文件完成.");
                CloseTimer();
                DownloadCompletedEvent?.Invoke(null);
                FileSavedCompletedEvent?.Invoke(null);
            }
            else
            {
                objAppContext.WriteLog($"DownloadService 下载异常 {e.Error}");
                CloseTimer();
                DownloadCancelledEvent?.Invoke(null);
            }
            // The client reference is cleared so that the next Start takes
            // BlockDownloadClient.Instance afresh.
            _client.Dispose();
            _client = null;
        }

        /// <summary>
        /// Runs on a thread-pool thread, as System.Timers.Timer does without a synchronizing
        /// object, so DownloadProgressEvent handlers are not called on the thread that called
        /// Start.
        /// </summary>
        private void DownloadTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            DownloadSpeedEventArgs eventArgs = new DownloadSpeedEventArgs();
            eventArgs.DownloadSize = BytesReceived;
            eventArgs.TotalSize = TotalBytes;
            eventArgs.Progress = Percentage;
            eventArgs.Speed = Speed;
            DownloadProgressEvent?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Leaves the field pointing at the closed timer; Start replaces it with a new one.
        /// </summary>
        private void CloseTimer()
        {
            if (downloadTimer != null)
            {
                downloadTimer.Enabled = false;
                downloadTimer.Close();
            }
        }

        public void Stop()
        {
            // Unlike completion, Stop keeps the disposed client in the field, so a later Start
            // reuses that object instead of fetching Instance.
            _client?.Dispose();
            objAppContext.WriteLog("DownloadService 停止下载.");
            CloseTimer();
            DownloadStopedEvent?.Invoke(null);
        }
    }
}
