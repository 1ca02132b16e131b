/*
 * Downloads one URL into a file in fixed-size byte ranges, several at a time, and appends the
 * finished ranges to the file in order. DownloadFileAsync sets the paths and calls StartDownload,
 * which builds the HttpClient and the FileStream and runs OnDownloadFile on its own thread.
 * OnDownloadFile queues one BlockInfo per range, and a writer task drains finished blocks from the
 * head of the queue through WriteStream. Two AutoResetEvents link the producer loop, the writer
 * loop and the block tasks. A block failure restarts the whole attempt, and that attempt resumes
 * from the current file length.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CYSAREX.Downloader
{
    /// <summary>
    /// 分块多线程多协程下载
    /// </summary>
    public class BlockDownloadClient : DownloadBase, IDisposable
    {
        /// <summary>
        /// 下载进度通知
        /// </summary>
        public event DownloadProgressChangedEventHandler DownloadProgressChanged;
        /// <summary>
        /// 下载完成通知
        /// </summary>
        public event AsyncCompletedEventHandler DownloadFileCompleted;

        #region 属性

        /// <summary>
        /// 下载超时时间（单位毫秒） 
        /// </summary>
        public int Timeout { get; set; } = 30000;

        /// <summary>
        /// 协程数量
        /// </summary>
        public int MaxThreadNumber { get; set; } = 4;

        /// <summary>
        /// 块缓冲大小（单位兆）
        /// </summary>
        public byte BlockBufferSize { get; set; } = 5;

        /// <summary>
        /// 发送http请求时，Http Header信息
        /// </summary>
        public Dictionary<string, string> Headers
        {
            // When non-empty, the client is built without the handler's cookie container, and the
            // entries go to the size request and to every range request.
            get;
            set;
        }

        /// <summary>
        /// 请求的Url
        /// </summary>
        public string Url
        {
            // Set only by DownloadFileAsync, which also derives FileName from it when none is
            // given.
            get;
            private set;
        }

        /// <summary>
        /// 保存文件的文件夹
        /// </summary>
        public string Folder
        {
            get;
            private set;
        }

        /// <summary>
        /// 保存的文件名
        /// </summary>
        public string FileName
        {
            get;
            private set;
        }

        /// <summary>
        /// 保存的文件路径（包括文件名）
        /// </summary>
        public string FilePath
        {
            get;
            private set;
        }

        /// <summary>
        /// 传递给接收者的用户自定义数据
        /// </summary>
        public object UserState
        {
            get;
            set;
        }


        /// <summary>
        /// 自动重连次数（-1为不限次数）
        /// </summary>
        public int AutoReconnectTimes { get; set; } = 10;

        /// <summary>
        /// 下载已经取消
        /// </summary>
        public bool IsCanceled
        {
            // Backed by a long and accessed through Interlocked because the producer, the writer,
            // the block tasks and callers all read it; 1 means cancelled. Dispose sets it and
            // StartDownload clears it.
            get => Interlocked.Read(ref _isCanceled) == 1;
            private set => Interlocked.Exchange(ref _isCanceled, value ? 1 : 0);
        }

        /// <summary>
        /// 是否正在下载
        /// </summary>
        public bool IsDownloading
        {
            // Also acts as a one-shot guard: the first failing block task flips it to false, so
            // only that task starts a reconnect.
            get => Interlocked.Read(ref _isDownloading) == 1;
            private set => Interlocked.Exchange(ref _isDownloading, value ? 1 : 0);
        }

        #endregion

        #region 私有字段

        /// <summary>
        /// The file length and UTC time at the last progress report, used as the baseline for
        /// speed; both are reset at the start of each OnDownloadFile.
        /// </summary>
        long _lastRecordSize;//上一个记录点
        DateTime _lastRecordTime = DateTime.UtcNow;  //上一个记录点

        /// <summary>
        /// 下载是否已取消
        /// </summary>
        long _isCanceled;

        /// <summary>
        /// 是否正在下载 0为否 1为下载
        /// </summary>
        private long _isDownloading;

        /// <summary>
        /// Set by the writer each time it dequeues a block and by Dispose; it wakes the producer so
        /// it can check whether it may queue another block.
        /// </summary>
        readonly AutoResetEvent _readResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Set when any block task ends, by the producer after each wake, and by Dispose; it wakes
        /// the writer loop.
        /// </summary>
        readonly AutoResetEvent _writeResetEvent = new AutoResetEvent(false);

        /// <summary>
        /// Holds blocks in file order with the next block to write at the head, so a slow early
        /// block holds back later ones that have already finished.
        /// </summary>
        readonly ConcurrentQueue<BlockInfo> _blockQueue = new ConcurrentQueue<BlockInfo>();
        /// <summary>
        /// Guards every use of _fileStream, because Dispose can null it from another thread.
        /// </summary>
        private readonly object _streamLock = new object();
        /// <summary>
        /// Serializes StartDownload between a caller's download and reconnect tasks.
        /// </summary>
        private readonly object _startLock = new object();
        private FileStream _fileStream;
        private HttpClient _httpClient;
        /// <summary>
        /// Reset to 0 by DownloadFileAsync and raised once per reconnect in OnDownloadException.
        /// </summary>
        private int _reconnectTimes;

        /// <summary>
        /// The block tasks and the writer are attached to this task, so it counts as completed only
        /// after they have ended.
        /// </summary>
        private Task _downloadTask;

        #endregion


        #region 单例

        private static readonly object _objLock = new object();

        private static BlockDownloadClient _instance;

        /// <summary>
        /// 获取单例对象
        /// </summary>
        public static BlockDownloadClient Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        // Checked again inside the lock because another thread may have created
                        // the instance after the first check.
                        if (_instance == null)
                        {
                            _instance = new BlockDownloadClient();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Only Instance constructs this class, so all callers share one instance; a new download
        /// stops any running one.
        /// </summary>
        private BlockDownloadClient()
        {
        }

        #endregion


        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="url">文件URL地址</param>
        /// <param name="folder">文件夹</param>
        /// <param name="fileName">文件名</param>
        public void DownloadFileAsync(string url, string folder, string fileName = null)
        {
            try
            {
                _reconnectTimes = 0;
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                Url = url;
                Folder = folder;
                // Path.GetFileName keeps only the text after the last '/', so a URL ending in
                // "/files/b.zip" saves as "b.zip".
                FileName = string.IsNullOrWhiteSpace(fileName) ? Path.GetFileName(url) : fileName;
                FilePath = Path.Combine(Folder, FileName);
                StartDownload();
            }
            catch (Exception ex)
            {
                // Failures here are reported through DownloadFileCompleted instead of being thrown
                // to the caller.
                RaiseCompletedChanged(ex);
            }
        }

        private void StartDownload()
        {
            lock (_startLock)
            {
                try
                {
                    // Disposing cancels the previous run and signals its events. This repeats
                    // every 50 ms because each AutoResetEvent Set releases only one waiter, and
                    // the previous task has to finish before its state is replaced.
                    while (_downloadTask != null && !_downloadTask.IsCompleted)
                    {
                        Dispose();
                        Thread.Sleep(50);
                    }

                    IsCanceled = false;
                    IsDownloading = true;
                    // Turns off the handler's cookie container when custom headers are used,
                    // leaving cookies to Headers.
                    _httpClient = Headers != null && Headers.Count > 0 ? new HttpClient(new HttpClientHandler() { UseCookies = false }) : new HttpClient();
                    // Timeout bounds each whole request here; DownloadData also uses it as the
                    // limit for each single read.
                    _httpClient.Timeout = TimeSpan.FromMilliseconds(Timeout);
                    _httpClient.DefaultRequestHeaders.UserAgent.Clear();
                    _httpClient.DefaultRequestHeaders.UserAgent.ParseAdd(GetHttpUserAgent());
                    _httpClient.DefaultRequestHeaders.Connection.Add("keep-alive");
                    // Append mode opens at the end of any existing file, so its length is the
                    // resume point; a reconnect keeps the bytes already written.
                    _fileStream = new FileStream(FilePath, FileMode.Append, FileAccess.Write);

                    // LongRunning gives OnDownloadFile its own thread, since it blocks on events
                    // for the whole download.
                    _downloadTask = Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            OnDownloadFile();
                        }
                        catch (Exception ex)
                        {
                            RaiseCompletedChanged(ex);
                        }
                    }, TaskCreationOptions.LongRunning);
                }
                catch (Exception ex)
                {
                    RaiseCompletedChanged(ex);
                }
            }
        }



        private void OnDownloadFile()
        {
            long fileSize = GetDownloadFileSize(_httpClient, Url, Timeout, Headers, CancellationToken.None, RaiseCompletedChanged);
            // A size of zero or less ends this attempt without raising any event from this method.
            if (fileSize <= 0)
            {
                return;
            }

            long downloadFileSize = 0;
            lock (_streamLock)
            {
                if (_fileStream == null)
                {
                    return;
                }

                //缓存文件已完整则不必再重新下载
                if (_fileStream.Length >= fileSize)
                {
                    // An existing file of 12,000,000 bytes with fileSize 12,000,000 completes at
                    // once with no error.
                    RaiseCompletedChanged(null);
                    return;
                }

                downloadFileSize = _fileStream.Length;
            }

            #region 等待块下载完成

            // The writer: each wake writes every finished block at the head of the queue. Because
            // it is attached, _downloadTask stays open until the writer exits on cancellation.
            Task.Factory.StartNew(() =>
            {
                while (!IsCanceled)
                {
                    _writeResetEvent.WaitOne();
                    OnBlockDownloadCompleted(fileSize);
                }
            }, TaskCreationOptions.AttachedToParent);

            #endregion


            #region 下载文件

            // The byte-times-int product is computed as int: 5 gives 5,242,880, and the maximum of
            // 255 gives 267,386,880, which still fits.
            long bufferSize = BlockBufferSize * 1024 * 1024;

            _lastRecordSize = downloadFileSize;
            _lastRecordTime = DateTime.UtcNow;

            while (!IsCanceled && downloadFileSize < fileSize)
            {
                // With fileSize 12,000,000, starting from 0, the ranges are [0, 5,242,880),
                // [5,242,880, 10,485,760) and [10,485,760, 12,000,000), the last one cut to
                // fileSize.
                long endPosition = downloadFileSize + bufferSize;

                if (endPosition > fileSize) endPosition = fileSize;

                BlockInfo blockInfo = new BlockInfo(downloadFileSize, endPosition);

                blockInfo.DownloadTask = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        CreateBlockRequest(Url, Headers, blockInfo);
                        CreateBlockResponse(_httpClient, blockInfo, Timeout);

                        DownloadData(blockInfo, Timeout);
                    }
                    catch (Exception ex)
                    {
                        // Only the first failure while downloading starts a reconnect; later
                        // failures in the same attempt end quietly.
                        if (IsDownloading)
                        {
                            IsDownloading = false;
                            OnDownloadException(ex);
                        }
                    }
                }, TaskCreationOptions.AttachedToParent);
                //块下载完成后通知
                blockInfo.DownloadTask.ContinueWith(t => { _writeResetEvent.Set(); });

                _blockQueue.Enqueue(blockInfo);
                downloadFileSize = endPosition;

                // Waits while MaxThreadNumber blocks are queued; with 4, a fifth block is created
                // only after the writer dequeues one. After the last block it keeps waiting until
                // Dispose cancels on completion or failure. Setting _writeResetEvent after each
                // wake makes the writer recheck the head.
                while (!IsCanceled && (_blockQueue.Count >= MaxThreadNumber || endPosition == fileSize))
                {
                    _readResetEvent.WaitOne();
                    _writeResetEvent.Set();
                }

            }
            #endregion
        }

        /// <summary>
        /// 块下载完成后写入下载准备文件
        /// </summary>
        private void OnBlockDownloadCompleted(long fileSize)
        {
            // Stops at the first head block that is unfinished or short, which keeps the writes in
            // file order.
            while (true)
            {
                if (IsCanceled)
                {
                    return;
                }

                if (_blockQueue.TryPeek(out var info) == false)
                {
                    return;
                }
                if (info.DownloadTask.IsCompleted == false)
                {
                    return;
                }
                // A finished but short block stays at the head; its task's failure path starts the
                // reconnect, and Dispose clears the queue.
                if (!info.IsCompleted)
                {
                    return;
                }

                try
                {
                    if (_blockQueue.TryDequeue(out var result) == false)
                    {
                        return;
                    }

                    // Signalled before the write so the producer can start the next range while
                    // this one is being written.
                    _readResetEvent.Set();

                    // Frees the HTTP request and response now; the buffer is kept for the write.
                    result.Close();

                    var ex = WriteStream(result);
                    if (ex != null)
                    {
                        // The error reported is null when cancellation caused the write failure.
                        RaiseCompletedChanged(IsCanceled ? null : ex);
                        return;
                    }

                    long streamLength = GetStreamLength();

                    bool isCompleted = streamLength >= fileSize;
                    // Reports at most about once a second, and always on completion.
                    if ((DateTime.UtcNow - _lastRecordTime).TotalSeconds > 1 || isCompleted)
                    {
                        double intervalMilliseconds = (DateTime.UtcNow - _lastRecordTime).TotalMilliseconds;
                        // Bytes per second: 10,485,760 bytes over 2,000 ms gives 5,242,880.
                        double speed = (streamLength - _lastRecordSize) / intervalMilliseconds * 1000;

                        _lastRecordTime = DateTime.UtcNow;
                        _lastRecordSize = streamLength;

                        OnDownloadProgress(fileSize, streamLength, speed);
                    }

                    //下载完成
                    if (isCompleted)
                    {
                        // The flush error, if any, becomes the completion error;
                        // RaiseCompletedChanged disposes, which ends both the producer and writer
                        // loops.
                        RaiseCompletedChanged(FlushStream());
                        return;
                    }
                }
                catch (Exception) { }

            }
        }

        /// <summary>
        /// 下载发生异常通知
        /// </summary>
        /// <param name="ex"></param>
        private void OnDownloadException(Exception ex)
        {
            if (!IsCanceled)//用户取消后就不再重联
            {
                // With the limit at 10, a reconnect is allowed while the count is 0 through 10,
                // which makes 11 reconnects; -1 removes the limit. The restart runs on a new task
                // because StartDownload waits for this attempt's task, and the current block task
                // belongs to that attempt.
                if (AutoReconnectTimes == -1 || _reconnectTimes <= AutoReconnectTimes)
                {
                    _reconnectTimes++;
                    Task.Factory.StartNew(() => { StartDownload(); }, TaskCreationOptions.LongRunning);
                    return;
                }
            }
            RaiseCompletedChanged(IsCanceled ? null : ex);
        }

        /// <summary>
        /// 下载进度通知
        /// </summary>
        /// <param name="fileSize"></param>
        /// <param name="currentFileSize"></param>
        /// <param name="speed"></param>
        private void OnDownloadProgress(long fileSize, long currentFileSize, double speed)
        {
            // Exceptions from handlers are swallowed so they cannot stop the writer.
            try
            {
                var eventArgs = new DownloadProgressChangedEventArgs(fileSize, currentFileSize, speed);
                DownloadProgressChanged?.Invoke(this, eventArgs);
            }
            catch (Exception) { }
        }


        /// <summary>
        /// 缓存文件
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private Exception WriteStream(BlockInfo info)
        {
            // Returns the exception rather than throwing it, so the caller decides how to report
            // it. A closed stream counts as success.
            lock (_streamLock)
            {
                if (_fileStream == null)
                {
                    return null;
                }

                try
                {
                    // Copies the List<byte> into an array for FileStream.Write.
                    var buffer = info.Buffer.ToArray();
                    _fileStream.Write(buffer, 0, buffer.Length);
                    return null;
                }
                catch (Exception ex)
                {
                    return ex;
                }
            }
        }

        private Exception FlushStream()
        {
            lock (_streamLock)
            {
                if (_fileStream == null)
                {
                    return null;
                }

                try
                {
                    _fileStream.Flush();
                    return null;
                }
                catch (Exception ex)
                {
                    return ex;
                }
            }
        }

        /// <summary>
        /// Returns 0 once the stream is closed.
        /// </summary>
        private long GetStreamLength()
        {
            lock (_streamLock)
            {
                if (_fileStream == null)
                {
                    return 0;
                }

                return _fileStream.Length;
            }
        }

        private void CloseStream()
        {
            // Flush and dispose errors are ignored; setting the field to null marks the stream as
            // closed for the other stream methods.
            lock (_streamLock)
            {
                if (_fileStream == null)
                {
                    return;
                }

                try { _fileStream.Flush(); } catch { }
                try { _fileStream.Dispose(); } catch { }

                _fileStream = null;
            }
        }

        /// <summary>
        /// 通知下载完成
        /// </summary>
        /// <param name="exception"></param>
        private void RaiseCompletedChanged(Exception exception)
        {
            IsDownloading = false;
            // Read before Dispose, which sets IsCanceled to true; reading it afterwards would
            // report every completion as cancelled.
            bool isCancelled = IsCanceled;
            Dispose();
            DownloadFileCompleted?.Invoke(this, new AsyncCompletedEventArgs(exception, isCancelled, UserState));
        }

        /// <summary>
        /// Range request for the block's bytes [Start, End).
        /// </summary>
        private static void CreateBlockRequest(string url, Dictionary<string, string> headers, BlockInfo info)
        {
            info.Request = CreateHttpRequest(url, headers, new SplitFileInfo { Start = info.Start, End = info.End });
        }

        private static void CreateBlockResponse(HttpClient client, BlockInfo info, int timeOut)
        {
            // Stored on the block so DownloadData can read it and Close can dispose it later.
            info.Response = CreateHttpResponse(client, info.Request, CancellationToken.None, timeOut);
        }

        /// <summary>
        /// Reads the block's body into its buffer; a read that outlasts timeOut or a body that ends
        /// short throws, which leads to a reconnect.
        /// </summary>
        private void DownloadData(BlockInfo info, int timeOut)
        {
            // Blocks on Result, since each block already runs on its own task.
            using (var stream = info.Response.Content.ReadAsStreamAsync().Result)
            {
                var buffer = new byte[81920];
                while (!IsCanceled && info.Buffer.Count < info.DownloadSize)
                {
                    var readTask = stream.ReadAsync(buffer, 0, buffer.Length);
                    // Wait bounds each read to timeOut milliseconds; a read that takes longer
                    // throws, which leads to a reconnect.
                    if (!readTask.Wait(timeOut))
                    {
                        throw new Exception("DownloadData : wait http read timeout");
                    }
                    if (readTask.Result <= 0)
                    {
                        break;
                    }
                    // Appends only the bytes this read returned.
                    for (int i = 0; i < readTask.Result; i++)
                    {
                        info.Buffer.Add(buffer[i]);
                    }
                }
            }
            // Cancelled blocks skip this check and end quietly.
            if (!IsCanceled && !info.IsCompleted)
            {
                throw new Exception("DownloadData : block ended at " + info.Buffer.Count + " of " + info.DownloadSize + " bytes");
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Cancellation is set first, so running loops see it before their resources are
            // released. This runs on completion, before every restart, and when callers invoke it;
            // StartDownload rebuilds the client and the stream afterwards.
            IsCanceled = true;
            try
            {
                CloseStream();
                while (!_blockQueue.IsEmpty)
                {
                    _blockQueue.TryDequeue(out var item);
                    item?.Dispose();
                }
                _httpClient?.Dispose();
                _httpClient = null;
            }
            finally
            {
                // Both events are set in finally, so a waiting producer or writer wakes and exits
                // even if cleanup throws.
                _readResetEvent.Set();
                _writeResetEvent.Set();
            }
        }

    }
}
