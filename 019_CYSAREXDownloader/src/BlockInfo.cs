/*
 * Holds one byte range of a download: its request, response, task and received bytes. Start is
 * inclusive and End is exclusive, so DownloadSize is End minus Start. Close frees only the HTTP
 * messages, while Dispose also clears the buffer.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace CYSAREX.Downloader
{
    /// <summary>
    /// 下载信息
    /// </summary>
    class BlockInfo : IDisposable
    {
        public BlockInfo(long start, long end)
        {
            Start = start;
            End = end;
            _buffer = new List<byte>();
        }

        public HttpRequestMessage Request { get; set; }

        public HttpResponseMessage Response { get; set; }

        public Task DownloadTask { get; set; }


        private volatile List<byte> _buffer;

        public long Start { get; private set; }

        public long End { get; private set; }

        public long DownloadSize { get => End - Start; }


        public List<byte> Buffer { get => _buffer; private set => _buffer = value; }

        /// <summary>
        /// Complete only when the buffer holds exactly DownloadSize bytes; both fewer and more
        /// bytes count as incomplete.
        /// </summary>
        public bool IsCompleted { get => _buffer.Count == DownloadSize; }

        /// <summary>
        /// 关闭网络连接
        /// </summary>
        public void Close()
        {
            try
            {
                Request?.Dispose();
                Response?.Dispose();
            }
            catch { }

            Request = null;
            Response = null;
        }


        public void Dispose()
        {
            Close();
            try { Buffer?.Clear(); } catch { }
        }
    }
}
