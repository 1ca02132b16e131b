/*
 * Downloads one HTTP resource into a local file. When the server honours byte ranges, the file is
 * split into fixed-size chunks fetched in parallel, and per-chunk progress is kept in a JSON state
 * file so a later call can resume. DownloadFileAsync probes the size and range support, pre-sizes
 * the target, queues the unfinished chunks and runs worker loops that each hold their own write
 * stream and pull chunks until the queue is empty. Alongside them a progress loop raises
 * ProgressChanged, saves state every couple of seconds and fires a watchdog cancel on stalls or
 * low speed, which makes the outer loop start a fresh attempt. Counters and flags shared between
 * these tasks are instance fields accessed through Interlocked or Volatile, and one instance runs
 * one download at a time.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace CYSAREX.Downloader
{
    /// <summary>
    /// 多线程下载调用类
    /// </summary>
    public class MultiThreadDownloadClient
    {
        /// <summary>
        /// Lazily created shared instance. The constructor is still public, and each instance keeps
        /// its own session fields, flags and events.
        /// </summary>
        private static readonly Lazy<MultiThreadDownloadClient> LazyInstance = new Lazy<MultiThreadDownloadClient>(() => new MultiThreadDownloadClient());
        public static MultiThreadDownloadClient Instance => LazyInstance.Value;

        #region 方法

        /// <summary>
        /// 使用下载器开始下载文件
        /// </summary>
        /// <param name="url">下载的地址</param>
        /// <param name="folder">下载文件保存目录</param>
        /// <param name="fileName">保存文件名</param>
        /// <returns></returns>
        public async Task DownloadFileAsync(string url, string folder, string fileName = null)
        {
            // If a run is already active, the call returns at once. The running flag is cleared
            // only inside RaiseCompletedChanged.
            if (!TryEnterDownloadState()) return;
            // Both flags are reset here, so a Cancel made before this call has no effect on the
            // new run.
            Interlocked.Exchange(ref _manualCancelRequested, 0);
            Interlocked.Exchange(ref _watchdogCancelled, 0);
            // Bad arguments are reported through Completed rather than thrown. That call also
            // clears the running flag taken above.
            if (string.IsNullOrWhiteSpace(url)) { RaiseCompletedChanged(new ArgumentException("url is required.", nameof(url)), false); return; }
            if (string.IsNullOrWhiteSpace(folder)) { RaiseCompletedChanged(new ArgumentException("folder is required.", nameof(folder)), false); return; }
            // Counts watchdog restarts. With MaxStallRetries at 3, the body runs at most three
            // times: after the third watchdog cancel, stallRetries reaches 3, the loop breaks and
            // the stalled error below is raised.
            int stallRetries = 0;
            while (stallRetries < MaxStallRetries)
            {
            // These are declared inside the loop so the finally block only stops and disposes what
            // this attempt created.
            List<ChunkState> chunks = null;
            Task progressTask = null;
            CancellationTokenSource progressCts = null;
            int sessionVersion = 0;
            try
            {
                // A Cancel that arrives during the 1.5 second pause between watchdog attempts ends
                // the run here as canceled.
                if (IsManualCancelRequested()) { RaiseCompletedChanged(null, true); return; }
                // PrepareSession tears down the previous token source and resources and starts a
                // new session version. The captured version lets the finally block skip cleanup if
                // a newer session has begun in the meantime.
                PrepareSession(url, folder, fileName);
                sessionVersion = Volatile.Read(ref _sessionVersion);
                var token = _cts.Token;
                var statePath = FilePath + StateFileSuffix;
                // If the target file is gone, any state file and leftover temp file are deleted,
                // so saved chunk progress is never applied to a new empty file.
                CleanupStateWhenTargetMissing(statePath);
                // Checked again because Cancel may have run before PrepareSession replaced _cts,
                // which would have cancelled only the old source.
                if (IsManualCancelRequested())
                {
                    _cts.Cancel();
                    RaiseCompletedChanged(null, true);
                    return;
                }

                Directory.CreateDirectory(Folder);
                using (var client = CreateHttpClient())
                {
                    // Registered so a watchdog cancel or CleanupCts can dispose the client and cut
                    // off its pending requests.
                    RegisterActiveNetworkResource(client);
                    try
                    {
                        var probe = await ProbeAsync(client, Url, token).ConfigureAwait(false);
                        // An unknown size ends the run, reported in one of three ways: as canceled
                        // if a stop was requested, as a network error if no network is up, or
                        // otherwise as a size error.
                        if (probe.TotalSize <= 0)
                        {
                            if (IsStopRequested(token)) { RaiseCompletedChanged(null, true); return; }
                            if (!IsNetworkAvailable())
                            {
                                RaiseCompletedChanged(new IOException("Network is unavailable."), false);
                                return;
                            }

                            RaiseCompletedChanged(new InvalidOperationException("Cannot determine file size."), false);
                            return;
                        }

                        Interlocked.Exchange(ref _totalBytes, probe.TotalSize);
                        _usingRanges = probe.AcceptRanges;
                        // Without range support, the whole file is a single chunk fetched by one
                        // request. Example: 20 MiB with the default 8 MiB ChunkSize gives 3
                        // chunks: 0–8388607, 8388608–16777215 and 16777216–20971519.
                        var chunkCount = _usingRanges ? GetChunkCount(probe.TotalSize) : 1;
                        chunks = CreateChunks(probe.TotalSize, chunkCount);

                        // Saved progress is only used for range downloads, because a plain GET
                        // cannot restart in the middle of a chunk. TryLoadState writes the saved
                        // counts into the freshly created chunks.
                        var resumed = _usingRanges && TryLoadState(statePath, Url, FilePath, probe.TotalSize, chunks);
                        // With no state file at all, an existing file of exactly the expected size is
                        // taken as already complete. Its content is not verified.
                        if (!resumed && !File.Exists(statePath) && File.Exists(FilePath) && new FileInfo(FilePath).Length == probe.TotalSize)
                        {
                            FireProgress(probe.TotalSize, probe.TotalSize, 0);
                            CleanupState(statePath);
                            RaiseCompletedChanged(null, false);
                            return;
                        }

                        // A non-range download always starts from byte zero, so any old state file
                        // is removed.
                        if (!_usingRanges)
                        {
                            CleanupState(statePath);
                        }

                        // The storage check runs before EnsureTargetFile sizes the file to the
                        // full length. That sizing is what lets each worker seek to its chunk's
                        // offset and write there.
                        ValidateTargetStorage(FilePath, probe.TotalSize);
                        EnsureTargetFile(FilePath, probe.TotalSize);
                        // The global counter starts at the bytes already held by resumed chunks,
                        // so progress and speed begin from the resumed total.
                        Interlocked.Exchange(ref _downloadedBytes, SumDownloadedBytes(chunks));

                        // Only unfinished chunks are queued, in file order. Workers take them from
                        // this one shared queue, so each chunk is dequeued by only one worker per
                        // attempt.
                        var queue = new ConcurrentQueue<ChunkState>(chunks.Where(c => !c.IsCompleted).OrderBy(c => c.Start).ToList());
                        // Every chunk was already complete according to the state file, so the run
                        // finishes without any requests.
                        if (queue.Count == 0)
                        {
                            FireProgress(_totalBytes, _totalBytes, 0);
                            CleanupState(statePath);
                            RaiseCompletedChanged(null, false);
                            return;
                        }

                        // There are never more workers than queued chunks, and always at least
                        // one. Example: MaxConcurrency 4 with 2 pending chunks gives 2 workers;
                        // MaxConcurrency 0 still gives 1.
                        var workerCount = _usingRanges ? Math.Max(1, Math.Min(MaxConcurrency, queue.Count)) : 1;

                        // The linked source stops the progress loop whenever the session token is
                        // cancelled. It also lets the loop be stopped on its own (see below)
                        // without cancelling the workers.
                        progressCts = CancellationTokenSource.CreateLinkedTokenSource(token);
                        progressTask = StartProgressTimerAsync(chunks, statePath, Url, FilePath, progressCts.Token);

                        // All workers share the client, queue and session token. Each opens its
                        // own FileStream, so their seeks do not interfere.
                        await Task.WhenAll(Enumerable.Range(0, workerCount).Select(_ => Task.Run(() => WorkerLoopAsync(client, queue, chunks, statePath, token)))).ConfigureAwait(false);

                        // Manual cancel is checked first. A watchdog cancel also cancels the
                        // session token, so the watchdog check must come before the generic token
                        // check, or a stall would be reported as a user cancel.
                        if (IsManualCancelRequested())
                        {
                            SaveState(statePath, Url, FilePath, _totalBytes, chunks);
                            RaiseCompletedChanged(null, true);
                            return;
                        }

                        if (IsWatchdogCancelRequested())
                        {
                            // State is saved so the next attempt resumes through TryLoadState. The
                            // delay ignores tokens, and `continue` runs both finally blocks before
                            // PrepareSession builds a new session.
                            SaveState(statePath, Url, FilePath, _totalBytes, chunks);
                            Interlocked.Exchange(ref _watchdogCancelled, 0);
                            if (++stallRetries < MaxStallRetries)
                            {
                                await Task.Delay(1500, CancellationToken.None).ConfigureAwait(false);
                                continue;
                            }
                            break;
                        }

                        // The session token was cancelled without the manual or watchdog flag set.
                        // Progress is saved and the run is reported as canceled.
                        if (token.IsCancellationRequested)
                        {
                            SaveState(statePath, Url, FilePath, _totalBytes, chunks);
                            RaiseCompletedChanged(null, true);
                            return;
                        }

                        // The progress loop is stopped before the final check, so it raises no
                        // more events after the result is decided.
                        progressCts.Cancel();

                        // Success deletes the state file, so a later call with the same target
                        // sees no saved progress.
                        if (chunks.All(c => c.IsCompleted))
                        {
                            FireProgress(_totalBytes, _totalBytes, 0);
                            CleanupState(statePath);
                            RaiseCompletedChanged(null, false);
                            return;
                        }

                        // The workers ended without a stop request or an exception, yet some chunk
                        // is not marked complete. Progress is saved so a later call can resume
                        // from it.
                        SaveState(statePath, Url, FilePath, _totalBytes, chunks);
                        RaiseCompletedChanged(new IOException("Some chunks are incomplete after all retries."), false);
                        return;
                    }
                    finally
                    {
                        UnregisterActiveNetworkResource(client);
                    }
                }
            }
            catch (OperationCanceledException ex)
            {
                // State is saved only once chunks exist, because an earlier failure has nothing to
                // record.
                if (chunks != null && !string.IsNullOrWhiteSpace(FilePath))
                {
                    var statePath = FilePath + StateFileSuffix;
                    SaveState(statePath, Url, FilePath, _totalBytes, chunks);
                }
                if (IsManualCancelRequested()) { RaiseCompletedChanged(null, true); return; }
                // Same watchdog retry rule as the normal path: increment, then break once
                // MaxStallRetries is reached.
                if (IsWatchdogCancelRequested())
                {
                    Interlocked.Exchange(ref _watchdogCancelled, 0);
                    if (++stallRetries >= MaxStallRetries) { break; }
                    await Task.Delay(1500, CancellationToken.None).ConfigureAwait(false);
                    continue;
                }
                // Reached when the cancellation came from neither Cancel nor the watchdog, such as
                // an HttpClient timeout, which surfaces as an OperationCanceledException.
                RaiseCompletedChanged(new IOException("Download timed out.", ex), false);
                return;
            }
            catch (IOException) when (IsManualCancelRequested())
            {
                // An IOException thrown while a manual cancel is in progress is reported as a
                // cancel, not as an error.
                if (chunks != null && !string.IsNullOrWhiteSpace(FilePath))
                {
                    var statePath = FilePath + StateFileSuffix;
                    SaveState(statePath, Url, FilePath, _totalBytes, chunks);
                }
                RaiseCompletedChanged(null, true);
                return;
            }
            catch (Exception ex)
            {
                // Task.WhenAll rethrows a worker's exception here. Failures from probing, storage
                // checks or file sizing also arrive here.
                if (chunks != null && !string.IsNullOrWhiteSpace(FilePath))
                {
                    var statePath = FilePath + StateFileSuffix;
                    SaveState(statePath, Url, FilePath, _totalBytes, chunks);
                }
                if (IsManualCancelRequested()) { RaiseCompletedChanged(null, true); return; }
                if (IsWatchdogCancelRequested())
                {
                    Interlocked.Exchange(ref _watchdogCancelled, 0);
                    if (++stallRetries >= MaxStallRetries) { break; }
                    await Task.Delay(1500, CancellationToken.None).ConfigureAwait(false);
                    continue;
                }
                RaiseCompletedChanged(ex, false);
                return;
            }
            finally
            {
                // The progress loop is stopped and awaited before the next attempt or the return,
                // so it stops reading and writing the shared counters of this session. Errors from
                // it are ignored.
                if (progressCts != null) { try { progressCts.Cancel(); } catch { } }
                if (progressTask != null) { try { await progressTask.ConfigureAwait(false); } catch { } }
                if (progressCts != null) progressCts.Dispose();
                // RaiseCompletedChanged clears the running flag before this finally runs, so a
                // Completed handler may already have started a new session. The version check
                // keeps this cleanup from tearing that session down.
                CleanupCts(sessionVersion);
            }
            }
            // Reached only through a break, after the last watchdog restart.
            RaiseCompletedChanged(new IOException("Download stalled after multiple retries."), false);
        }

        /// <summary>
        /// 取消异步下载任务
        /// </summary>
        public void Cancel()
        {
            try
            {
                // The flag is set before the token is cancelled, so any code that sees the
                // cancellation also sees the manual flag and reports a cancel rather than a
                // timeout or a stall. The empty catch absorbs an ObjectDisposedException if
                // CleanupCts disposes the source between the null check and Cancel.
                Interlocked.Exchange(ref _manualCancelRequested, 1);
                _cts?.Cancel();
            }
            catch
            {
            }
        }

        #endregion

        #region 字段&属性

        /// <summary>
        /// 请求头
        /// </summary>
        public Dictionary<string, string> Headers { get; set; }

        /// <summary>
        /// 异步用户状态
        /// </summary>
        public object UserState { get; set; }

        /// <summary>
        /// 下载地址
        /// </summary>
        public string Url { get; protected set; }
        /// <summary>
        /// 保存地址
        /// </summary>
        public string Folder { get; protected set; }
        /// <summary>
        /// 下载文件名
        /// </summary>
        public string FileName { get; protected set; }
        /// <summary>
        /// 下载文件保存全路径
        /// </summary>
        public string FilePath { get; protected set; }

        /// <summary>
        /// 文件下载进度发生变化事件
        /// </summary>
        public event DownloadProgressChangedEventHandler ProgressChanged;
        /// <summary>
        /// 文件下载状态完成事件
        /// </summary>
        public event AsyncCompletedEventHandler Completed;

        /// <summary>
        /// 异常自动重连次数 -1为无限
        /// </summary>
        public int AutoReconnectTimes { get; set; } = 3;

        /// <summary>
        /// 分块大小（字节）
        /// </summary>
        public long ChunkSize { get; set; } = 8 * 1024 * 1024;

        /// <summary>
        /// 写入缓冲区大小
        /// </summary>
        public int BufferSize { get; set; } = 4096 * 20;

        /// <summary>
        /// 最大并发线程数
        /// </summary>
        public int MaxConcurrency { get; set; } = Math.Max(1, Environment.ProcessorCount / 2);

        /// <summary>
        /// HTTP 客户端超时
        /// </summary>
        public TimeSpan HttpClientTimeout { get; set; } = TimeSpan.FromSeconds(30);

        /// <summary>
        /// 指数退避最大等待时间
        /// </summary>
        public int MaxRetryDelaySeconds { get; set; } = 60;

        /// <summary>
        /// 单块读取超时时间（秒，0 表示不限制）
        /// </summary>
        public int ReadTimeoutSeconds { get; set; } = 30;

        /// <summary>
        /// 低速判定阈值（字节/秒）
        /// </summary>
        public double MinSpeedBytesPerSecond { get; set; } = 1024;

        /// <summary>
        /// 低速判定检测窗口（秒）
        /// </summary>
        public int SlowSpeedWindowSeconds { get; set; } = 30;

        /// <summary>
        /// 剩余未下载字节数低于该值时启用尾段低速重试，0 表示关闭
        /// </summary>
        public long TailSlowRetryBytes { get; set; } = 128 * 1024 * 1024;

        /// <summary>
        /// 尾段低速重试的最低速度阈值（字节/秒）
        /// </summary>
        public double TailMinSpeedBytesPerSecond { get; set; } = 32 * 1024;

        /// <summary>
        /// 尾段低速重试的检测窗口（秒）
        /// </summary>
        public int TailSlowWindowSeconds { get; set; } = 10;

        /// <summary>
        /// 尾段低速重试的基准速度比例
        /// </summary>
        public double TailSlowRetryMaxSpeedRatio { get; set; } = 4d;

        /// <summary>
        /// 进度状态文件后缀
        /// </summary>
        public string StateFileSuffix { get; set; } = ".odlstate";

        /// <summary>
        /// Replaced for each session in PrepareSession and disposed and cleared in CleanupCts.
        /// </summary>
        private CancellationTokenSource _cts;
        /// <summary>
        /// Write streams opened by workers. They are disposed by a watchdog cancel or CleanupCts to
        /// unblock pending writes.
        /// </summary>
        private ConcurrentBag<FileStream> _activeStreams;
        /// <summary>
        /// Used as a concurrent set; the byte value is ignored. It holds the client, responses and
        /// response streams currently in use.
        /// </summary>
        private ConcurrentDictionary<IDisposable, byte> _activeNetworkResources;
        /// <summary>
        /// Bytes written across all chunks. It can go down when a non-range retry resets its chunk
        /// count.
        /// </summary>
        private long _downloadedBytes;
        private long _totalBytes;
        /// <summary>
        /// Number of chunk attempts currently inside DownloadChunkOnceAsync. The stall check only
        /// fires while this is above zero, so time spent in a retry backoff is not treated as a
        /// stall.
        /// </summary>
        private int _activeChunks;
        private bool _usingRanges;
        /// <summary>
        /// Speed sampling state owned by the progress loop. It holds the instantaneous speed
        /// between ticks.
        /// </summary>
        private Stopwatch _speedStopwatch;
        private long _lastBytes;
        private double _lastTime;
        /// <summary>
        /// Highest instantaneous speed seen in this session. It serves as the baseline for the tail
        /// slow-retry rule.
        /// </summary>
        private long _maxSpeedBytesPerSecond;
        private int _state; // 0 idle, 1 running
        /// <summary>
        /// Incremented by PrepareSession. CleanupCts compares it to decide whether a finishing
        /// attempt still owns the current session.
        /// </summary>
        private int _sessionVersion;
        /// <summary>
        /// Set to 1 only by TriggerWatchdogCancel, through a compare-exchange, and cleared by
        /// DownloadFileAsync before retrying.
        /// </summary>
        private int _watchdogCancelled;
        private int _manualCancelRequested;

        #endregion

        #region private

        /// <summary>
        /// The progress loop ticks every 500 ms. Stall, speed and state-save checks are all
        /// evaluated on these ticks.
        /// </summary>
        private const int ProgressIntervalMs = 500;
        /// <summary>
        /// No byte progress for 12 seconds while a chunk attempt is active triggers the watchdog.
        /// </summary>
        private const int StallTimeoutSeconds = 12;
        private const int MaxStallRetries = 3;
        private const int StateSaveIntervalSeconds = 2;
        private const SecurityProtocolType Tls13 = (SecurityProtocolType)12288;
        /// <summary>
        /// Serializes SaveState calls from workers, the progress loop and the main path, which all
        /// write the same temp file before swapping it in.
        /// </summary>
        private readonly object _stateFileLock = new object();

        /// <summary>
        /// TotalSize of -1 means the size could not be determined.
        /// </summary>
        private struct ProbeResult
        {
            public long TotalSize { get; set; }
            public bool AcceptRanges { get; set; }
        }

        /// <summary>
        /// Covers the inclusive byte range Start..End, so Length is End - Start + 1; for example
        /// 0..8388607 gives 8388608. Counters use Interlocked and Volatile because a worker writes
        /// them while the progress loop and SaveState read them.
        /// </summary>
        private sealed class ChunkState
        {
            private long _downloadedBytes;
            private int _isCompleted;

            public int Index { get; set; }
            public long Start { get; set; }
            public long End { get; set; }
            public long Length => End - Start + 1;

            public long DownloadedBytes => Interlocked.Read(ref _downloadedBytes);
            public bool IsCompleted => Volatile.Read(ref _isCompleted) == 1;

            /// <summary>
            /// Returns the old count so the caller can subtract it from the global total.
            /// </summary>
            public long ResetDownloadedBytes()
            {
                return Interlocked.Exchange(ref _downloadedBytes, 0);
            }

            public void SetDownloadedBytes(long value)
            {
                Interlocked.Exchange(ref _downloadedBytes, value);
            }

            public void AddDownloadedBytes(int delta)
            {
                Interlocked.Add(ref _downloadedBytes, delta);
            }

            /// <summary>
            /// The byte count is set to the full length before the completed flag is published, so
            /// a reader that sees IsCompleted also sees the full count.
            /// </summary>
            public void MarkCompleted()
            {
                Interlocked.Exchange(ref _downloadedBytes, Length);
                Volatile.Write(ref _isCompleted, 1);
            }

            /// <summary>
            /// Only clears the flag; the saved byte count stays as it is.
            /// </summary>
            public void MarkIncomplete()
            {
                Volatile.Write(ref _isCompleted, 0);
            }
        }

        /// <summary>
        /// JSON layout of the state file. TryLoadState accepts it only if url, path, total size and
        /// every chunk boundary match the current run.
        /// </summary>
        [DataContract]
        private sealed class PersistedState
        {
            [DataMember] public string Url { get; set; }
            [DataMember] public string SavePath { get; set; }
            [DataMember] public long TotalSize { get; set; }
            [DataMember] public PersistedChunk[] Chunks { get; set; }
        }

        [DataContract]
        private sealed class PersistedChunk
        {
            [DataMember] public int Index { get; set; }
            [DataMember] public long Start { get; set; }
            [DataMember] public long End { get; set; }
            [DataMember] public long DownloadedBytes { get; set; }
            [DataMember] public bool IsCompleted { get; set; }
        }

        #endregion

        #region static

        /// <summary>
        /// Sets static ServicePointManager options for the process: no Expect: 100-continue, a
        /// connection limit of at least 256 so parallel range requests to one host are not
        /// throttled, the listed TLS versions, and TCP keep-alive after 30 s idle with 1 s probes.
        /// Failures are ignored.
        /// </summary>
        static MultiThreadDownloadClient()
        {
            try
            {
                ServicePointManager.Expect100Continue = false;
                ServicePointManager.DefaultConnectionLimit = Math.Max(256, ServicePointManager.DefaultConnectionLimit);
                ServicePointManager.SecurityProtocol = Tls13 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls;
                ServicePointManager.SetTcpKeepAlive(true, 30000, 1000);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 构造
        /// </summary>
        public MultiThreadDownloadClient()
        {
        }

        /// <summary>
        /// Claims the running state with a compare-exchange. The flag is cleared only when a run
        /// completes. While a run is in progress, a second call returns without raising any
        /// event.
        /// </summary>
        private bool TryEnterDownloadState()
        {
            return Interlocked.CompareExchange(ref _state, 1, 0) == 0;
        }

        private void CleanupStateWhenTargetMissing(string statePath)
        {
            // Deleting both the state file and its temp file keeps old progress from being loaded
            // against a file that will be recreated from scratch.
            if (File.Exists(FilePath)) return;
            CleanupState(statePath);
            CleanupState(statePath + ".tmp");
        }

        private bool IsManualCancelRequested()
        {
            // A compare-exchange of 0 with 0 serves as an atomic read of the flag.
            return Interlocked.CompareExchange(ref _manualCancelRequested, 0, 0) != 0;
        }

        private bool IsStopRequested(CancellationToken token)
        {
            return token.IsCancellationRequested || IsManualCancelRequested();
        }

        private bool IsWatchdogCancelRequested()
        {
            return Interlocked.CompareExchange(ref _watchdogCancelled, 0, 0) != 0;
        }

        /// <summary>
        /// CleanupCts with no version cleans up unconditionally, ending anything left from an
        /// earlier session. New resource collections are created so later cleanup only touches this
        /// session's streams and responses.
        /// </summary>
        private void PrepareSession(string url, string folder, string fileName)
        {
            CleanupCts();
            _activeStreams = new ConcurrentBag<FileStream>();
            _activeNetworkResources = new ConcurrentDictionary<IDisposable, byte>();
            _cts = new CancellationTokenSource();
            Interlocked.Increment(ref _sessionVersion);
            Interlocked.Exchange(ref _watchdogCancelled, 0);
            Interlocked.Exchange(ref _activeChunks, 0);
            Interlocked.Exchange(ref _downloadedBytes, 0);
            Interlocked.Exchange(ref _totalBytes, 0);
            Interlocked.Exchange(ref _maxSpeedBytesPerSecond, 0);
            _speedStopwatch = null;
            _lastBytes = 0;
            _lastTime = 0;
            Url = url;
            Folder = folder;
            FileName = ResolveFileName(url, fileName);
            FilePath = Path.Combine(Folder, FileName);
        }

        /// <summary>
        /// An explicit name wins. Otherwise the last segment of the URL path is used; for a path of
        /// /files/a.zip that is a.zip. If the URL is invalid or the path ends with a slash, the
        /// name falls back to download.bin.
        /// </summary>
        private string ResolveFileName(string url, string fileName)
        {
            if (!string.IsNullOrWhiteSpace(fileName)) return fileName;
            try
            {
                var inferred = System.IO.Path.GetFileName(new Uri(url).LocalPath);
                if (!string.IsNullOrWhiteSpace(inferred)) return inferred;
            }
            catch
            {
            }
            return "download.bin";
        }

        private HttpClient CreateHttpClient()
        {
            // Decompression is off so received byte counts and ranges refer to the bytes as sent,
            // matching Content-Length and Content-Range.
            var handler = new HttpClientHandler
            {
                AutomaticDecompression = DecompressionMethods.None
            };
            var client = new HttpClient(handler);
            client.Timeout = HttpClientTimeout;
            return client;
        }

        private async Task WorkerLoopAsync(HttpClient client, ConcurrentQueue<ChunkState> queue, List<ChunkState> allChunks, string statePath, CancellationToken token)
        {
            // Each worker opens its own write handle, with ReadWrite sharing so several handles
            // can write different regions at once. The handle is registered so a watchdog cancel
            // can close it.
            using (var fs = new FileStream(FilePath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, BufferSize, FileOptions.Asynchronous))
            {
                _activeStreams.Add(fs);

                // The stop check comes before each dequeue, so after a cancel the remaining chunks
                // stay queued.
                while (!IsStopRequested(token) && queue.TryDequeue(out var chunk))
                {
                    // A chunk already marked complete is skipped.
                    if (chunk.IsCompleted) continue;
                    try
                    {
                        await DownloadChunkWithRetryAsync(client, fs, chunk, token).ConfigureAwait(false);
                    }
                    catch (OperationCanceledException) when (IsStopRequested(token))
                    {
                        return;
                    }
                    catch (ObjectDisposedException) when (IsStopRequested(token))
                    {
                        return;
                    }
                    // State is saved after each chunk finishes or gives up, in addition to the
                    // progress loop's timed saves.
                    SaveState(statePath, Url, FilePath, _totalBytes, allChunks);
                }
            }
        }

        private async Task DownloadChunkWithRetryAsync(HttpClient client, FileStream fs, ChunkState chunk, CancellationToken token)
        {
            // AutoReconnectTimes 3 gives 4 attempts. A value of -1 allows int.MaxValue attempts.
            var maxAttempts = AutoReconnectTimes == -1 ? int.MaxValue : AutoReconnectTimes + 1;
            Exception lastError = null;

            for (var attempt = 0; attempt < maxAttempts; attempt++)
            {
                if (IsStopRequested(token)) return;
                if (chunk.IsCompleted) return;
                // Without ranges, each new request restarts the body at byte zero. The chunk count
                // is reset and removed from the global total; otherwise the write offset and the
                // progress would both include bytes that are being fetched again.
                if (!_usingRanges && attempt > 0)
                {
                    var resetBytes = chunk.ResetDownloadedBytes();
                    if (resetBytes > 0) Interlocked.Add(ref _downloadedBytes, -resetBytes);
                }
                try
                {
                    // Incremented for every attempt and decremented in finally, so the stall check
                    // counts only attempts in flight.
                    Interlocked.Increment(ref _activeChunks);
                    await DownloadChunkOnceAsync(client, fs, chunk, token).ConfigureAwait(false);
                    return;
                }
                catch (OperationCanceledException) when (IsStopRequested(token))
                {
                    return;
                }
                catch (ObjectDisposedException) when (IsStopRequested(token))
                {
                    return;
                }
                catch (OperationCanceledException timeoutEx)
                {
                    if (attempt >= maxAttempts - 1) throw new IOException($"Chunk {chunk.Index} timed out after all retries.", timeoutEx);
                    lastError = timeoutEx;
                }
                catch (Exception ex)
                {
                    if (IsStopRequested(token)) return;
                    // With no network, retrying is pointless, so the chunk fails at once and the
                    // whole run fails with it.
                    if (!IsNetworkAvailable()) throw new IOException("Network is unavailable.", ex);
                    if (attempt >= maxAttempts - 1) throw new IOException($"Chunk {chunk.Index} failed after all retries.", ex);
                    lastError = ex;
                }
                finally
                {
                    Interlocked.Decrement(ref _activeChunks);
                }

                if (IsStopRequested(token)) return;
                if (!IsNetworkAvailable()) throw new IOException("Network is unavailable.", lastError);
                // Exponential backoff: attempt 0 waits 1 s, then 2 s, 4 s and so on. The exponent
                // is capped at 6 (64 s) and the delay at MaxRetryDelaySeconds, so with the default
                // 60 the seventh and later retries wait 60 s. A limit of zero or less gives 1 s.
                var delaySeconds = Math.Min(Math.Pow(2, Math.Min(attempt, 6)), Math.Max(1, MaxRetryDelaySeconds));
                await DelayOrStopAsync(TimeSpan.FromSeconds(delaySeconds), token).ConfigureAwait(false);
                if (IsStopRequested(token)) return;
            }

            // Reached only when maxAttempts is zero or less, so the loop body never runs.
            // Otherwise the final attempt returns or throws inside the loop.
            throw new IOException($"Chunk {chunk.Index} failed after all retries.");
        }

        private async Task DownloadChunkOnceAsync(HttpClient client, FileStream fs, ChunkState chunk, CancellationToken token)
        {
            // The download resumes after bytes already counted. Example: a chunk of
            // 8388608–16777215 with 1000000 bytes done requests bytes=9388608-16777215 and seeks
            // to 9388608.
            var chunkDownloadedBytes = chunk.DownloadedBytes;
            var chunkLength = chunk.Length;
            var rangeStart = chunk.Start + chunkDownloadedBytes;

            if (chunkDownloadedBytes >= chunkLength)
            {
                chunk.MarkCompleted();
                return;
            }

            using (var request = new HttpRequestMessage(HttpMethod.Get, Url))
            {
                if (_usingRanges)
                {
                    request.Headers.TryAddWithoutValidation("Range", $"bytes={rangeStart}-{chunk.End}");
                }
                ApplyRequestHeaders(request);

                using (var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token).ConfigureAwait(false))
                {
                    RegisterActiveNetworkResource(response);
                    try
                    {
                        if (!response.IsSuccessStatusCode) throw new IOException($"HTTP {(int)response.StatusCode}");
                        // A range request must get 206. A 200 would carry the body from byte zero,
                        // and writing it at rangeStart would put the wrong bytes there.
                        if (_usingRanges && response.StatusCode != HttpStatusCode.PartialContent) throw new IOException("Server did not return partial content for range request.");

                        using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            RegisterActiveNetworkResource(stream);
                            try
                            {
                                // The seek only moves this worker's own stream position.
                                fs.Seek(rangeStart, SeekOrigin.Begin);
                                var remaining = chunk.End - rangeStart + 1;
                                // The buffer is at least 4096 bytes, whatever BufferSize is set
                                // to.
                                var buffer = new byte[Math.Max(4096, BufferSize)];
                                long tailWindowBytes = 0;
                                var tailWindowStart = Stopwatch.StartNew();

                                while (remaining > 0)
                                {
                                    if (IsStopRequested(token)) return;
                                    var toRead = (int)Math.Min(remaining, buffer.Length);
                                    var bytesRead = await ReadWithTimeoutAsync(stream, buffer, toRead, token).ConfigureAwait(false);
                                    // -1 means a stop was requested while waiting. The chunk is
                                    // left unfinished for the saved state, without throwing.
                                    if (bytesRead < 0) return;
                                    // Zero bytes means the server closed the body early. The
                                    // remaining check below turns that into a retryable
                                    // IOException.
                                    if (bytesRead <= 0) break;

                                    // The write is not cancellable, so a started write completes.
                                    // The counters grow only after the write call returns.
                                    await fs.WriteAsync(buffer, 0, bytesRead, CancellationToken.None).ConfigureAwait(false);
                                    chunk.AddDownloadedBytes(bytesRead);
                                    Interlocked.Add(ref _downloadedBytes, bytesRead);
                                    remaining -= bytesRead;
                                    tailWindowBytes += bytesRead;
                                    // Throws an IOException when the tail is too slow.
                                    // DownloadChunkWithRetryAsync then retries the chunk with a
                                    // new request, resuming after the bytes already written.
                                    ThrowIfTailTransferTooSlow(tailWindowStart, ref tailWindowBytes);
                                }

                                if (remaining != 0) throw new IOException("Remote stream ended before chunk was fully received.");
                            }
                            finally
                            {
                                UnregisterActiveNetworkResource(stream);
                            }
                        }
                    }
                    finally
                    {
                        UnregisterActiveNetworkResource(response);
                    }
                }
            }

            // Reached only after every byte of the chunk arrived; each early return leaves the
            // chunk incomplete.
            chunk.MarkCompleted();
        }

        /// <summary>
        /// Active only when at most TailSlowRetryBytes remain in the whole download (default 128
        /// MiB). After each TailSlowWindowSeconds window (default 10 s) the average speed is
        /// measured. Example: 200000 bytes in 10 s is 20000 B/s, below the 32768 B/s default. If
        /// the session's peak reached at least 4 × 32768 = 131072 B/s, the chunk request is
        /// abandoned and retried. Otherwise the window restarts.
        /// </summary>
        private void ThrowIfTailTransferTooSlow(Stopwatch window, ref long windowBytes)
        {
            if (TailSlowRetryBytes <= 0 || TailSlowWindowSeconds <= 0 || TailMinSpeedBytesPerSecond <= 0) return;

            var total = Interlocked.Read(ref _totalBytes);
            var downloaded = Interlocked.Read(ref _downloadedBytes);
            if (total <= 0 || total - downloaded > TailSlowRetryBytes) return;

            var elapsed = window.Elapsed.TotalSeconds;
            if (elapsed < TailSlowWindowSeconds) return;

            var speed = windowBytes / elapsed;
            if (speed <= 0) throw new IOException("Tail chunk transfer is too slow.");
            if (speed < TailMinSpeedBytesPerSecond && ShouldRetryTailSlowTransfer())
            {
                throw new IOException("Tail chunk transfer is too slow.");
            }

            window.Restart();
            windowBytes = 0;
        }

        /// <summary>
        /// Invalid ratios and ratios below 1 are treated as 1. A connection whose peak never
        /// reached TailMinSpeedBytesPerSecond times the ratio is not retried just for being slow at
        /// the tail.
        /// </summary>
        private bool ShouldRetryTailSlowTransfer()
        {
            var ratio = TailSlowRetryMaxSpeedRatio;
            if (double.IsNaN(ratio) || double.IsInfinity(ratio) || ratio < 1) ratio = 1;
            var maxSpeed = Interlocked.Read(ref _maxSpeedBytesPerSecond);
            var retryMaxSpeed = TailMinSpeedBytesPerSecond * ratio;
            return maxSpeed >= retryMaxSpeed;
        }

        /// <summary>
        /// Compare-exchange loop that only ever raises the stored peak. It reads again if another
        /// thread changed the value between the read and the exchange.
        /// </summary>
        private void UpdateMaxSpeed(double speed)
        {
            if (double.IsNaN(speed) || double.IsInfinity(speed) || speed <= 0) return;
            var value = (long)Math.Min(speed, long.MaxValue);
            while (true)
            {
                var current = Interlocked.Read(ref _maxSpeedBytesPerSecond);
                if (value <= current) return;
                if (Interlocked.CompareExchange(ref _maxSpeedBytesPerSecond, value, current) == current) return;
            }
        }

        /// <summary>
        /// The read is started with no token; stopping is handled by racing the read against the
        /// token and a timer. Returns -1 when a stop request ends the wait. The timeout is at least
        /// 1 second; the default 30 gives 30000 ms.
        /// </summary>
        private async Task<int> ReadWithTimeoutAsync(Stream stream, byte[] buffer, int count, CancellationToken token)
        {
            if (ReadTimeoutSeconds <= 0)
            {
                var infiniteReadTask = await WhenReadCompletesOrStopsAsync(stream.ReadAsync(buffer, 0, count, CancellationToken.None), Timeout.InfiniteTimeSpan, stream, token).ConfigureAwait(false);
                if (infiniteReadTask == null) return -1;
                return await infiniteReadTask.ConfigureAwait(false);
            }

            var timeout = TimeSpan.FromMilliseconds(Math.Max(1000, ReadTimeoutSeconds * 1000));
            var readTask = await WhenReadCompletesOrStopsAsync(stream.ReadAsync(buffer, 0, count, CancellationToken.None), timeout, stream, token).ConfigureAwait(false);
            if (readTask == null) return -1;
            try
            {
                return await readTask.ConfigureAwait(false);
            }
            catch (ObjectDisposedException) when (!token.IsCancellationRequested && !IsManualCancelRequested())
            {
                throw new IOException("Stream read timed out.");
            }
        }

        /// <summary>
        /// Returns the read task if it finished first, so the caller can await its count or
        /// exception. Returns null if the token fired. On timeout the stream is disposed to unblock
        /// the pending read, and an IOException is thrown. The token registration is removed on
        /// every path.
        /// </summary>
        private static async Task<Task<int>> WhenReadCompletesOrStopsAsync(Task<int> readTask, TimeSpan timeout, Stream stream, CancellationToken token)
        {
            var tasks = new List<Task> { readTask };
            var cancelTaskSource = new TaskCompletionSource<object>();
            using (var tokenRegistration = token.Register(() => cancelTaskSource.TrySetResult(null)))
            {
                tasks.Add(cancelTaskSource.Task);
                Task timeoutTask = null;
                if (timeout != Timeout.InfiniteTimeSpan)
                {
                    timeoutTask = Task.Delay(timeout);
                    tasks.Add(timeoutTask);
                }

                var completed = await Task.WhenAny(tasks).ConfigureAwait(false);
                if (ReferenceEquals(completed, readTask)) return readTask;
                if (ReferenceEquals(completed, cancelTaskSource.Task)) return null;

                SafeDispose(stream);
                throw new IOException("Stream read timed out.");
            }
        }

        /// <summary>
        /// Unlike Task.Delay with a token, this never throws on cancel; it just returns early.
        /// Callers check for a stop themselves afterwards.
        /// </summary>
        private static async Task DelayOrStopAsync(TimeSpan delay, CancellationToken token)
        {
            if (delay <= TimeSpan.Zero || token.IsCancellationRequested) return;
            var delayTask = Task.Delay(delay);
            var cancelTaskSource = new TaskCompletionSource<object>();
            using (var tokenRegistration = token.Register(() => cancelTaskSource.TrySetResult(null)))
            {
                await Task.WhenAny(delayTask, cancelTaskSource.Task).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Runs every ProgressIntervalMs until stopped. It detects stalls (no new bytes for
        /// StallTimeoutSeconds while a chunk attempt is active), detects low average speed over
        /// SlowSpeedWindowSeconds, saves state every StateSaveIntervalSeconds, and reports
        /// instantaneous speed.
        /// </summary>
        private async Task StartProgressTimerAsync(List<ChunkState> chunks, string statePath, string url, string savePath, CancellationToken token)
        {
            _speedStopwatch = Stopwatch.StartNew();
            _lastBytes = Interlocked.Read(ref _downloadedBytes);
            _lastTime = 0;
            var lastProgressBytes = _lastBytes;
            double lastProgressTime = 0;
            var slowWindowStartBytes = _lastBytes;
            double slowWindowStartTime = 0;
            double lastStateSaveTime = 0;

            while (!IsStopRequested(token))
            {
                await DelayOrStopAsync(TimeSpan.FromMilliseconds(ProgressIntervalMs), token).ConfigureAwait(false);
                if (IsStopRequested(token)) break;

                var currentBytes = Interlocked.Read(ref _downloadedBytes);
                var timeSeconds = _speedStopwatch.Elapsed.TotalSeconds;

                if (currentBytes < _totalBytes)
                {
                    var hasActiveChunks = Interlocked.CompareExchange(ref _activeChunks, 0, 0) > 0;
                    if (currentBytes == lastProgressBytes)
                    {
                        if (hasActiveChunks && timeSeconds - lastProgressTime >= StallTimeoutSeconds)
                        {
                            TriggerWatchdogCancel();
                            break;
                        }
                    }
                    else
                    {
                        lastProgressBytes = currentBytes;
                        lastProgressTime = timeSeconds;
                    }

                    // The slow-speed window opens at the first tick that shows progress. After
                    // SlowSpeedWindowSeconds it compares the average. Example: 20000 bytes over 30
                    // s is about 667 B/s, below the 1024 B/s default, so the watchdog fires. A
                    // window with no new bytes at all is left to the stall check.
                    if (currentBytes > slowWindowStartBytes)
                    {
                        if (slowWindowStartTime == 0)
                        {
                            slowWindowStartBytes = currentBytes;
                            slowWindowStartTime = timeSeconds;
                        }
                        else
                        {
                            var elapsed = timeSeconds - slowWindowStartTime;
                            if (elapsed >= SlowSpeedWindowSeconds)
                            {
                                var windowSpeed = (currentBytes - slowWindowStartBytes) / elapsed;
                                if (hasActiveChunks && windowSpeed > 0 && windowSpeed < MinSpeedBytesPerSecond)
                                {
                                    TriggerWatchdogCancel();
                                    break;
                                }
                                slowWindowStartBytes = currentBytes;
                                slowWindowStartTime = timeSeconds;
                            }
                        }
                    }
                }

                if (timeSeconds - lastStateSaveTime >= StateSaveIntervalSeconds)
                {
                    SaveState(statePath, url, savePath, _totalBytes, chunks);
                    lastStateSaveTime = timeSeconds;
                }

                var deltaTime = timeSeconds - _lastTime;
                // Speed over the last tick. Example: 1000000 bytes in 0.5 s is 2000000 B/s. It is
                // clamped at zero because a non-range retry can lower the byte total.
                var speed = deltaTime > 0 ? (currentBytes - _lastBytes) / deltaTime : 0;
                var instantSpeed = Math.Max(0, speed);

                _lastBytes = currentBytes;
                _lastTime = timeSeconds;

                UpdateMaxSpeed(instantSpeed);

                FireProgress(currentBytes, _totalBytes, instantSpeed);

                // The loop ends once all bytes are counted, so a finished download gets no further
                // ticks.
                if (currentBytes >= _totalBytes) break;
            }
        }

        private void TriggerWatchdogCancel()
        {
            // The compare-exchange ensures only the first trigger acts. The flag is set before the
            // token is cancelled so DownloadFileAsync reports a stall restart rather than a cancel
            // or timeout. Network resources and write streams are disposed to unblock reads and
            // writes that ignore the token.
            if (Interlocked.CompareExchange(ref _watchdogCancelled, 1, 0) != 0) return;
            try
            {
                _cts?.Cancel();
                CloseActiveNetworkResources();
                CloseActiveStreams();
            }
            catch
            {
            }
        }

        /// <summary>
        /// First tries a one-byte range request, then HEAD, then GET. No network, a cancel or all
        /// attempts failing yield a size of -1. An exception on the last attempt is not caught and
        /// propagates to DownloadFileAsync. Earlier failures are retried with the same backoff as
        /// chunk retries.
        /// </summary>
        private async Task<ProbeResult> ProbeAsync(HttpClient client, string url, CancellationToken token)
        {
            var maxAttempts = AutoReconnectTimes == -1 ? int.MaxValue : AutoReconnectTimes + 1;
            for (var attempt = 0; attempt < maxAttempts; attempt++)
            {
                token.ThrowIfCancellationRequested();
                try
                {
                    if (!IsNetworkAvailable()) return new ProbeResult { TotalSize = -1, AcceptRanges = false };
                    var rangeProbe = await ProbeByRangeAsync(client, url, token).ConfigureAwait(false);
                    if (rangeProbe.TotalSize > 0) return rangeProbe;
                    var headProbe = await ProbeByHeadOrGetAsync(client, url, token).ConfigureAwait(false);
                    if (headProbe.TotalSize > 0) return headProbe;
                    return new ProbeResult { TotalSize = -1, AcceptRanges = false };
                }
                catch (OperationCanceledException) when (token.IsCancellationRequested)
                {
                    break;
                }
                catch (Exception) when (attempt < maxAttempts - 1)
                {
                    if (!IsNetworkAvailable()) return new ProbeResult { TotalSize = -1, AcceptRanges = false };
                    var delaySeconds = Math.Min(Math.Pow(2, Math.Min(attempt, 6)), Math.Max(1, MaxRetryDelaySeconds));
                    await DelayOrStopAsync(TimeSpan.FromSeconds(delaySeconds), token).ConfigureAwait(false);
                    if (token.IsCancellationRequested) return new ProbeResult { TotalSize = -1, AcceptRanges = false };
                }
            }
            return new ProbeResult { TotalSize = -1, AcceptRanges = false };
        }

        private async Task<ProbeResult> ProbeByRangeAsync(HttpClient client, string url, CancellationToken token)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                // Asks for byte 0 only. A 206 with a total, such as Content-Range bytes 0-0/5000,
                // gives size 5000 with ranges supported. A 206 without a usable total counts as
                // unknown. A plain success uses Content-Length and the Accept-Ranges header.
                request.Headers.TryAddWithoutValidation("Range", "bytes=0-0");
                ApplyRequestHeaders(request);
                using (var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token).ConfigureAwait(false))
                {
                    if (response.StatusCode == HttpStatusCode.PartialContent && TryGetTotalSizeFromContentRange(response, out var total))
                    {
                        return new ProbeResult { TotalSize = total, AcceptRanges = true };
                    }
                    if (!response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.PartialContent)
                    {
                        return new ProbeResult { TotalSize = -1, AcceptRanges = false };
                    }
                    return new ProbeResult
                    {
                        TotalSize = response.Content.Headers.ContentLength ?? -1,
                        AcceptRanges = HasAcceptRangesHeader(response)
                    };
                }
            }
        }

        /// <summary>
        /// A HEAD result is used only when it gives a positive length. Otherwise a GET is sent but
        /// only its headers are awaited, and its size may still be -1.
        /// </summary>
        private async Task<ProbeResult> ProbeByHeadOrGetAsync(HttpClient client, string url, CancellationToken token)
        {
            using (var headRequest = new HttpRequestMessage(HttpMethod.Head, url))
            {
                ApplyRequestHeaders(headRequest);
                using (var headResponse = await client.SendAsync(headRequest, token).ConfigureAwait(false))
                {
                    if (headResponse.IsSuccessStatusCode)
                    {
                        var size = headResponse.Content.Headers.ContentLength ?? -1;
                        var acceptRanges = HasAcceptRangesHeader(headResponse);
                        if (size > 0)
                        {
                            return new ProbeResult { TotalSize = size, AcceptRanges = acceptRanges };
                        }
                    }
                }
            }

            using (var getRequest = new HttpRequestMessage(HttpMethod.Get, url))
            {
                ApplyRequestHeaders(getRequest);
                using (var getResponse = await client.SendAsync(getRequest, HttpCompletionOption.ResponseHeadersRead, token).ConfigureAwait(false))
                {
                    if (!getResponse.IsSuccessStatusCode)
                    {
                        return new ProbeResult { TotalSize = -1, AcceptRanges = false };
                    }
                    var size = getResponse.Content.Headers.ContentLength ?? -1;
                    var acceptRanges = HasAcceptRangesHeader(getResponse);
                    return new ProbeResult { TotalSize = size, AcceptRanges = acceptRanges };
                }
            }
        }

        private void ApplyRequestHeaders(HttpRequestMessage request)
        {
            // Custom headers follow the User-Agent. TryAddWithoutValidation returns false, and the
            // header is dropped, for names that belong to content headers rather than request
            // headers.
            request.Headers.TryAddWithoutValidation("User-Agent", GetHttpUserAgent());
            if (Headers == null) return;
            foreach (var header in Headers)
            {
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
        }

        private static bool HasAcceptRangesHeader(HttpResponseMessage response)
        {
            // Ranges count as supported only if Accept-Ranges lists bytes, in any letter case.
            return response.Headers.AcceptRanges != null && response.Headers.AcceptRanges.Any(v => string.Equals(v, "bytes", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Parses the total after the last slash. "bytes 0-0/5000" gives 5000. A missing slash,
        /// nothing after it, a non-number such as * or a value of zero or less all return false.
        /// </summary>
        private static bool TryGetTotalSizeFromContentRange(HttpResponseMessage response, out long totalSize)
        {
            totalSize = -1;
            if (!response.Content.Headers.TryGetValues("Content-Range", out var values)) return false;
            var first = values.FirstOrDefault();
            if (string.IsNullOrWhiteSpace(first)) return false;
            var slash = first.LastIndexOf('/');
            if (slash < 0 || slash >= first.Length - 1) return false;
            return long.TryParse(first.Substring(slash + 1), out totalSize) && totalSize > 0;
        }

        private int GetChunkCount(long totalSize)
        {
            // Ceiling division. Example: (20971520 + 8388607) / 8388608 = 3. The result is kept
            // between 1 and int.MaxValue.
            var count = (totalSize + ChunkSize - 1) / ChunkSize;
            if (count <= 0) return 1;
            return count > int.MaxValue ? int.MaxValue : (int)count;
        }

        private List<ChunkState> CreateChunks(long totalSize, int chunkCount)
        {
            var chunks = new List<ChunkState>(chunkCount);
            for (var i = 0; i < chunkCount; i++)
            {
                // Chunks are ChunkSize apart, and the last one is cut to end at totalSize - 1. The
                // start > end check stops once the file is covered, so no empty chunk is created.
                var start = i * ChunkSize;
                var end = Math.Min(start + ChunkSize - 1, totalSize - 1);
                if (start > end) break;
                chunks.Add(new ChunkState { Index = i, Start = start, End = end });
            }
            return chunks;
        }

        private static long SumDownloadedBytes(IEnumerable<ChunkState> chunks)
        {
            long sum = 0;
            foreach (var chunk in chunks)
            {
                // Each chunk contributes a value clamped to 0..Length, so out-of-range counts
                // cannot inflate the total.
                sum += Math.Min(chunk.Length, Math.Max(0, chunk.DownloadedBytes));
            }
            return sum;
        }

        /// <summary>
        /// Free space is required only for bytes beyond the current file length. Example: a 100 MB
        /// total with 40 MB already on disk needs 60 MB. The space check is skipped if the drive
        /// reports not ready. A one-byte probe file with a unique name is written and deleted to
        /// test the folder. I/O, not-supported and security errors are raised as
        /// UnauthorizedAccessException, both for the folder and for an existing target file that
        /// cannot be opened for writing.
        /// </summary>
        private static void ValidateTargetStorage(string filePath, long totalSize)
        {
            var directory = Path.GetDirectoryName(filePath);
            if (string.IsNullOrWhiteSpace(directory)) throw new IOException("Target folder is invalid.");
            Directory.CreateDirectory(directory);

            var root = Path.GetPathRoot(Path.GetFullPath(filePath));
            if (string.IsNullOrWhiteSpace(root)) throw new IOException("Target drive is invalid.");

            long currentLength = 0;
            if (File.Exists(filePath))
            {
                currentLength = Math.Max(0L, new FileInfo(filePath).Length);
            }

            var initializableBytes = Math.Max(0L, totalSize - currentLength);
            var drive = new DriveInfo(root);
            if (drive.IsReady && drive.AvailableFreeSpace < initializableBytes)
            {
                throw new IOException("Insufficient disk space.");
            }

            var probeFile = Path.Combine(directory, $".write_test_{Guid.NewGuid():N}.tmp");
            try
            {
                using (var probe = new FileStream(probeFile, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                {
                    probe.WriteByte(0);
                }
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (Exception ex) when (ex is IOException || ex is NotSupportedException || ex is System.Security.SecurityException)
            {
                throw new UnauthorizedAccessException("Target folder is not writable.", ex);
            }
            finally
            {
                try
                {
                    if (File.Exists(probeFile)) File.Delete(probeFile);
                }
                catch
                {
                }
            }

            if (!File.Exists(filePath)) return;
            try
            {
                using (var target = new FileStream(filePath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                {
                }
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (Exception ex) when (ex is IOException || ex is NotSupportedException || ex is System.Security.SecurityException)
            {
                throw new UnauthorizedAccessException("Target file is not writable.", ex);
            }
        }

        /// <summary>
        /// Creates the file if needed and sets its length to exactly totalSize, truncating a longer
        /// existing file.
        /// </summary>
        private static void EnsureTargetFile(string filePath, long totalSize)
        {
            using (var fs = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
            {
                if (fs.Length != totalSize)
                {
                    fs.SetLength(totalSize);
                }
            }
        }

        /// <summary>
        /// Fails on any mismatch of url, path, total size, chunk count or chunk boundaries, or on
        /// any read or parse error. Duplicate chunk indexes make ToDictionary throw, which also
        /// returns false. Saved counts are clamped to 0..Length, and a chunk is marked complete if
        /// saved as complete or if its count reaches Length.
        /// </summary>
        private bool TryLoadState(string statePath, string url, string savePath, long totalSize, List<ChunkState> chunks)
        {
            if (!File.Exists(statePath) || !File.Exists(savePath)) return false;
            try
            {
                var serializer = new DataContractJsonSerializer(typeof(PersistedState));
                using (var reader = File.OpenRead(statePath))
                {
                    if (!(serializer.ReadObject(reader) is PersistedState state)) return false;
                    if (state.Url != url || state.SavePath != savePath || state.TotalSize != totalSize) return false;
                    if (state.Chunks == null || state.Chunks.Length != chunks.Count) return false;

                    var map = state.Chunks.ToDictionary(c => c.Index);
                    foreach (var chunk in chunks)
                    {
                        if (!map.TryGetValue(chunk.Index, out var persisted)) return false;
                        if (persisted.Start != chunk.Start || persisted.End != chunk.End) return false;
                        var savedBytes = persisted.DownloadedBytes;
                        if (savedBytes < 0) savedBytes = 0;
                        else if (savedBytes > chunk.Length) savedBytes = chunk.Length;
                        chunk.SetDownloadedBytes(savedBytes);
                        if (persisted.IsCompleted || savedBytes >= chunk.Length) chunk.MarkCompleted();
                        else chunk.MarkIncomplete();
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The JSON goes to a temp file first and is swapped in with Replace or Move. The state
        /// file is therefore replaced only after the new content is fully written. Chunk counters
        /// are snapshotted while workers keep running. Errors are swallowed and the temp file
        /// removed.
        /// </summary>
        private void SaveState(string statePath, string url, string savePath, long totalSize, List<ChunkState> chunks)
        {
            lock (_stateFileLock)
            {
                try
                {
                    var state = new PersistedState
                    {
                        Url = url,
                        SavePath = savePath,
                        TotalSize = totalSize,
                        Chunks = chunks.Select(c => new PersistedChunk
                        {
                            Index = c.Index,
                            Start = c.Start,
                            End = c.End,
                            DownloadedBytes = c.DownloadedBytes,
                            IsCompleted = c.IsCompleted
                        }).ToArray()
                    };

                    var tempPath = statePath + ".tmp";
                    var serializer = new DataContractJsonSerializer(typeof(PersistedState));
                    using (var writer = File.Create(tempPath))
                    {
                        serializer.WriteObject(writer, state);
                    }
                    if (File.Exists(statePath))
                    {
                        File.Replace(tempPath, statePath, null);
                    }
                    else
                    {
                        File.Move(tempPath, statePath);
                    }
                }
                catch
                {
                    try
                    {
                        if (File.Exists(statePath + ".tmp")) File.Delete(statePath + ".tmp");
                    }
                    catch
                    {
                    }
                }
            }
        }

        private static void CleanupState(string statePath)
        {
            try
            {
                if (File.Exists(statePath)) File.Delete(statePath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Version 0 means unconditional cleanup.
        /// </summary>
        private void CleanupCts()
        {
            CleanupCts(0);
        }

        /// <summary>
        /// With a nonzero version, cleanup is skipped if a newer session has started. The token is
        /// cancelled before resources are disposed, so loops hit by ObjectDisposedException already
        /// see a stop request and exit quietly.
        /// </summary>
        private void CleanupCts(int sessionVersion)
        {
            if (sessionVersion != 0 && Volatile.Read(ref _sessionVersion) != sessionVersion) return;
            if (_cts != null)
            {
                try
                {
                    _cts.Cancel();
                }
                catch
                {
                }
            }
            CloseActiveNetworkResources();
            CloseActiveStreams();
            if (_cts != null)
            {
                _cts.Dispose();
                _cts = null;
            }
        }

        private void CloseActiveStreams()
        {
            if (_activeStreams == null) return;
            // TryTake drains the bag, so each stream is disposed once even if cleanup runs more
            // than once.
            while (_activeStreams.TryTake(out var stream))
            {
                SafeDispose(stream);
            }
        }

        private void RegisterActiveNetworkResource(IDisposable resource)
        {
            if (resource == null) return;
            // The null check covers calls made before the first PrepareSession.
            _activeNetworkResources?.TryAdd(resource, 0);
        }

        private void UnregisterActiveNetworkResource(IDisposable resource)
        {
            if (resource == null || _activeNetworkResources == null) return;
            _activeNetworkResources.TryRemove(resource, out _);
        }

        private void CloseActiveNetworkResources()
        {
            var resources = _activeNetworkResources;
            if (resources == null) return;
            // Iterates a snapshot, and only the caller whose TryRemove succeeds disposes each
            // resource, so concurrent cleanups do not dispose the same item twice.
            foreach (var resource in resources.ToArray())
            {
                if (resources.TryRemove(resource.Key, out _)) SafeDispose(resource.Key);
            }
        }

        private static void SafeDispose(IDisposable disposable)
        {
            try
            {
                if (disposable != null) disposable.Dispose();
            }
            catch
            {
            }
        }

        private static bool IsNetworkAvailable()
        {
            try
            {
                return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
            }
            catch
            {
                // If the network query itself fails, the network is treated as available, so the
                // error alone does not abort probing or retries.
                return true;
            }
        }

        private void FireProgress(long downloaded, long total, double speed)
        {
            // Raised on the calling thread: worker or progress-loop threads during a download, and
            // the calling thread for final reports.
            ProgressChanged?.Invoke(this, new DownloadProgressChangedEventArgs(total, downloaded, speed));
        }

        private void RaiseCompletedChanged(Exception ex, bool canceled)
        {
            // Cleanup happens and the running flag is cleared before Completed is invoked, so a
            // handler can start a new download. The finally in DownloadFileAsync tolerates that
            // through its version check.
            CleanupCts();
            Interlocked.Exchange(ref _state, 0);
            Completed?.Invoke(this, new AsyncCompletedEventArgs(ex, canceled, UserState));
        }

        private string GetHttpUserAgent()
        {
            // Builds a browser-style agent string around the Windows version. Example: version 6.3
            // on a 64-bit OS gives "Windows NT 6.3; Win64; x64". An empty version becomes 10.0.
            string version = GetOSVersion();
            version = string.IsNullOrWhiteSpace(version) ? "10.0" : version;
            var osBits = Environment.Is64BitOperatingSystem ? "; Win64; x64" : string.Empty;
            return "Mozilla/5.0 (Windows NT " + version + osBits + ") AppleWebKit/537.36 (KHTML, like Gecko) Chrome/86.0.4240.75 Safari/537.36";
        }

        private string GetOSVersion()
        {
            try
            {
                // Reads CurrentVersion from the registry and keeps major.minor. A missing key
                // falls back to Environment.OSVersion. A missing or unparsable value lands in the
                // catch and falls back the same way. Empty is returned only if both fail.
                using (RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", false))
                {
                    if (rk == null)
                    {
                        return Environment.OSVersion.Version.ToString(2);
                    }
                    return Version.Parse(rk.GetValue("CurrentVersion").ToString()).ToString(2);
                }

            }
            catch
            {
            }

            try
            {
                return Environment.OSVersion.Version.ToString(2);
            }
            catch
            {
            }
            return string.Empty;
        }
        #endregion
    }
}
