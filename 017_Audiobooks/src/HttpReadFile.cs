/*
 * Downloads one URL into a file on a background thread and reports progress through a
 * scheduleCallback. startDownload stores the target and starts Download. Download sends the
 * request, with a Range header when resuming, appends 1024-byte blocks to the file, and reports
 * the state and percent after each block. Pause, Resume and Stop run on other threads and reach
 * the loop only through the shared DownloadState and stop fields and the AutoResetEvent. When a
 * run ends as failed, the finally block calls startRetry, which restarts from the file's current
 * length until the retry budget is used up.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
namespace Audiobooks
{
    /// <summary>
    /// Raised with the sending HttpReadFile, a DownloadState code, the file ID and a number: 0 for
    /// state changes, the rounded percent during transfer, or 100 with the final or retry state.
    /// </summary>
    public delegate void scheduleCallback(object sender, sbyte DownloadState, int Id, double i);
    /// <summary>
    /// 下载类简易封装
    /// </summary>
    public class HttpReadFile
    {
        private scheduleCallback scheduleHandler = null;//委托,用于外部方法接收线程传出信息
        private int id;//文件ID
        private bool stop = false;//是否终止下载
        private string Url;//下载地址
        private string Path;//保存地址
        /// <summary>
        /// Blocks the worker while paused; Resume sets it, and the loop resets it when it sees
        /// state 5.
        /// </summary>
        AutoResetEvent autoEvent = new AutoResetEvent(false); // Initialize Auto event that has flag set to false

        /// <summary>
        /// Sent as the Range start so the server continues after the bytes already in the file.
        /// </summary>
        private int numBytesRead = 0;//表示上次中断时已下载的字节数
        readHtml.RequestHeaders_class RequestHeaders = new readHtml.RequestHeaders_class();//请求头示例

        private Thread thread;//线程
        /// <summary>
        /// startRetry also sets 6 just before it restarts. Both the worker thread and the caller's
        /// thread write this field.
        /// </summary>
        private sbyte DownloadState;//下载状态 -1:下载失败 0:停止下载 1:暂停下载 2:正在下载 3:下载完成 4:准备下载 5:继续下载
        /// <summary>
        /// With retry 2, failures raise alreadyRetry to 1, 2 and 3. The fourth failed run finds 3
        /// &gt; 2 and reports -1, so there are up to four runs in all.
        /// </summary>
        private int retry = 2;
        private int alreadyRetry = 0;

        /// <summary>
        /// Subscribing is lock-free. Each pass builds a combined delegate from a snapshot, and
        /// CompareExchange installs it only if the field still holds that snapshot; otherwise the
        /// loop repeats with the newer value.
        /// </summary>
        public event scheduleCallback schedule
        {
            add
            {
                scheduleCallback initValue = this.scheduleHandler;
                scheduleCallback newValue;
                do
                {
                    newValue = initValue;
                    scheduleCallback value2 = (scheduleCallback)Delegate.Combine(newValue, value);
                    initValue = System.Threading.Interlocked.CompareExchange<scheduleCallback>(ref this.scheduleHandler, value2, newValue);
                }
                while ((object)initValue != (object)newValue);
            }
            remove
            {
                scheduleCallback initValue = this.scheduleHandler;
                scheduleCallback newValue;
                do
                {
                    newValue = initValue;
                    scheduleCallback value2 = (scheduleCallback)Delegate.Remove(newValue, value);
                    initValue = System.Threading.Interlocked.CompareExchange<scheduleCallback>(ref this.scheduleHandler, value2, newValue);
                }
                while ((object)initValue != (object)newValue);
            }
        }

        public int _Id { get { return id; } }
        public string _Path { get { return Path; } }
        /// <summary>
        /// 下载状态 -1:下载失败 0:停止下载 1:暂停下载 2:正在下载 3:下载完成 4:准备下载 5:继续下载
        /// </summary>
        public sbyte _DownloadState { get { return DownloadState; } }
        public int _Retry { get { return retry; } set { retry = value; } }
        /// <summary>
        /// prog becomes the first handler. Download invokes the field directly, so it must be
        /// non-null before a download starts.
        /// </summary>
        public HttpReadFile(scheduleCallback prog)
        {
            this.scheduleHandler = prog;
        }
        /// <summary>
        /// Starts a fresh download from byte 0 on a new background thread. It returns false only if
        /// creating or starting the thread throws; a failed transfer is reported as state -1
        /// through the callback.
        /// </summary>
        public bool startDownload(int Id, string URL, string filename, readHtml.RequestHeaders_class requestHeaders)
        {
            try
            {
                this.id = Id;
                this.Url = URL;
                this.Path = filename;
                this.RequestHeaders = requestHeaders;
                numBytesRead = 0;
                stop = false;
                thread = new Thread(Download);
                thread.IsBackground = true;
                thread.Start();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Resumes instead of starting over: numBytes becomes the Range start, and because the file
        /// is opened for append, the new bytes land after the existing ones.
        /// </summary>
        public bool startDownload(int Id, string URL, string filename, int numBytes, readHtml.RequestHeaders_class requestHeaders)
        {
            try
            {
                this.id = Id;
                this.Url = URL;
                this.Path = filename;
                numBytesRead = numBytes;
                this.RequestHeaders = requestHeaders;
                stop = false;
                thread = new Thread(Download);
                thread.IsBackground = true;
                thread.Start();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        private void Download()
        {
            double iper = 0d;
            HttpWebRequest httpRequest = null;
            HttpWebResponse rp = null;
            Stream ns = null;
            Stream myfile = null;
            long totalBytes = 0;//需要下载的文件总大小
            long nowBytes = 0;//本次下载的大小
            try
            {
                DownloadState = 4;
                scheduleHandler(this, DownloadState, id, 0);
                httpRequest = (HttpWebRequest)HttpWebRequest.Create(Url);
                // A null Proxy sends the request directly, bypassing the system proxy.
                httpRequest.Proxy = null;
                if (RequestHeaders != null)
                {
                    httpRequest.Referer = RequestHeaders._Referer;
                    httpRequest.UserAgent = RequestHeaders._UserAgent;
                    httpRequest.Host = RequestHeaders._Host;
                    httpRequest.Accept = RequestHeaders._Accept;
                }
                // For example, numBytesRead 5000 asks for bytes 5000 to the end; at 0 no Range is
                // sent and the whole file is requested.
                if (numBytesRead > 0)
                {
                    httpRequest.AddRange(numBytesRead);
                }
                rp = (HttpWebResponse)httpRequest.GetResponse();
                // For a ranged request this is the length of the remaining part only. If the
                // server sends no length it is -1: no percent is reported and the run ends as
                // complete.
                totalBytes = rp.ContentLength;
                ns = rp.GetResponseStream();
                myfile = new FileStream(Path, FileMode.Append);
                Byte[] btArry = new Byte[1024];
                int readBytes = ns.Read(btArry, 0, btArry.Length);
                DownloadState = 2;
                scheduleHandler(this, DownloadState, id, 0);
                while (readBytes > 0)
                {
                    // Pause sets 1 from another thread. The loop reports it and blocks until
                    // Resume signals the event; the state reported next is Resume's 5, after which
                    // the loop returns to 2.
                    if (DownloadState == 1)
                    {
                        DownloadState = 1;
                        scheduleHandler(this, DownloadState, id, 0);
                        autoEvent.WaitOne();
                        scheduleHandler(this, DownloadState, id, 0);
                        DownloadState = 2;
                    }
                    else if (DownloadState == 5)
                    {
                        autoEvent.Reset();
                        DownloadState = 2;
                    }
                    // Checked before the write, so the block already read is dropped when
                    // stopping.
                    if (stop)
                        break;
                    nowBytes = (readBytes + nowBytes);
                    myfile.Write(btArry, 0, readBytes);
                    readBytes = ns.Read(btArry, 0, btArry.Length);
                    // For example, 512000 of 1024000 bytes gives 50.0.
                    iper = (double)nowBytes / (double)totalBytes * 100;
                    if (iper > 0)
                    {
                        scheduleHandler(this, DownloadState, id, Math.Round(iper, 1));
                    }
                }
                // A stream that ends before ContentLength bytes counts as failed, which leads to a
                // retry in finally.
                if ((nowBytes) < (totalBytes))
                    DownloadState = -1;
                else
                    DownloadState = 3;
            }
            catch (ThreadAbortException) 
            {
                // Thread.Abort from Stop lands here; the finally block still runs before the
                // thread ends.
                DownloadState = 0;
            }
            catch (Exception)
            {
                DownloadState = -1;
            }
            finally
            {
                if (myfile != null)
                {
                    myfile.Close();
                    myfile.Dispose();
                }
                if (ns != null)
                {
                    ns.Close();
                    ns.Dispose();
                }
                // 释放资源
                if (httpRequest != null)
                {
                    httpRequest.Abort();
                }
                if (rp != null)
                {
                    rp.Close();
                }

                // A run ended by Stop is treated as stopped; otherwise a run that wrote no bytes
                // is treated as failed.
                DownloadState = (stop || DownloadState == 0) ? (sbyte)0 : (nowBytes > 0 ? DownloadState : (sbyte)-1);
                // Success, stop and exhausted retries report the final state with 100 and reset
                // the counter for the next download. A failure with retries left goes to
                // startRetry instead.
                if (DownloadState > -1 || alreadyRetry > retry)
                {
                    alreadyRetry = 0;
                    scheduleHandler(this, DownloadState, id, 100);
                }
                else
                    startRetry();
            }
        }
        /// <summary>
        /// Runs on the failing worker thread. It takes the file length as the resume point, reports
        /// state 6, counts the attempt and starts a new thread, and the current thread then
        /// finishes. The length is a valid offset because every run appends to the same Path.
        /// </summary>
        void startRetry()
        {
            if (alreadyRetry > retry)
            {
                alreadyRetry = 0;
                scheduleHandler(this, DownloadState, id, 100); return;
            } 
            int numBytes = 0;
            if (System.IO.File.Exists(Path))
            {
                FileInfo dataFile = new FileInfo(Path);//文件长度
                numBytes = (int)dataFile.Length;//已下载的总大小
            }
            DownloadState = 6;
            scheduleHandler(this, DownloadState, id, 100);
            alreadyRetry++;
            startDownload(id, Url, Path, numBytes, RequestHeaders);
        }
        /// <summary>
        /// Only a running download can be paused; the loop notices at its next block.
        /// </summary>
        public void Pause()
        {
            if (DownloadState == 2)
            {
                DownloadState = 1;
            }
        }
        /// <summary>
        /// Only a paused download resumes. Setting 5 before signalling lets the loop tell a resume
        /// apart from a plain running state.
        /// </summary>
        public void Resume()
        {
            if (DownloadState == 1)
            {
                DownloadState = 5;
                autoEvent.Set();
            }
        }
        /// <summary>
        /// After the abort, Download's finally block sees stop and reports state 0 with 100 instead
        /// of retrying.
        /// </summary>
        public void Stop()
        {
            // Abort only when a download is in some active state; the stop flag also ends the loop
            // at the next block. It is set first, so the aborted run sees it and does not retry.
            this.stop = true;//标记下载停止
            if (DownloadState > 0)
            { thread.Abort();  }//结束线程,停止下载
        }
    }
}
