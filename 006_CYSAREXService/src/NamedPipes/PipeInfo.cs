/*
 * Holds one named-pipe pair identified by PipeKey, with a public lock that callers share for reads
 * and writes and an optional manual-reset event for signalling. InitEvent creates the event except
 * for the IDeviceManager key and the stop pipe name; without it, WaitEvent, ResetEvent and
 * SetEvent do nothing. Dispose signals the event before releasing it, so a thread blocked in
 * WaitEvent is let go, then disposes both pipes and clears the references.
 */
using System;
using System.IO.Pipes;
using System.Threading;
using CYSAREX.Foundation.Helper;

namespace CYSAREX.Service.NamedPipes
{
    /// <summary>
    ///  管道信息。
    /// </summary>
    public class PipeInfo : IDisposable
    {
        /// <summary>
        /// 获取或设置命名管道关键词。
        /// </summary>
        public string PipeKey { get; set; }

        /// <summary>
        /// 获取或设置命名管道写。
        /// </summary>
        public string WritePipeName { get; set; }

        /// <summary>
        /// 获取或设置命名管道读。
        /// </summary>
        public string ReadPipeName { get; set; }

        /// <summary>
        /// 命名管道同步事件。
        /// </summary>
        private ManualResetEvent _waitEvent = null;

        /// <summary>
        /// 命名管道写。
        /// </summary>
        public NamedPipeClientStream WritePipe { get; set; }

        /// <summary>
        /// 命名管道读。
        /// </summary>
        public NamedPipeClientStream ReadPipe { get; set; }

        /// <summary>
        /// 管道锁。
        /// 读写操作都使用此锁式对象同步
        /// 避免其它类型锁，影响效率。
        /// </summary>
        public readonly object PipeLock = new object();

        /// <summary>
        /// 创建等待事件。
        /// </summary>
        public void InitEvent()
        {
            // These two keys get no event, so WaitEvent returns at once for them instead of
            // blocking.
            if (PipeKey == "IDeviceManager" || PipeKey == NamedPipeTSFoundationBase.StopPipeName)
            {
                return;
            }

            // Manual-reset and initially unsignalled: once SetEvent runs, every WaitEvent passes
            // until ResetEvent.
            this._waitEvent = new ManualResetEvent(false);
        }

        /// <summary>
        /// 设置非终止状态直到收到 Set 信号。
        /// </summary>
        public void WaitEvent()
        {
            try
            {
                if (null == this._waitEvent)
                {
                    return;
                }

                // Blocks with no timeout; since the event is private, only SetEvent or Dispose
                // releases it.
                this._waitEvent.WaitOne();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// 设置为非终止状态。
        /// </summary>
        public void ResetEvent()
        {
            try
            {
                if (null == this._waitEvent)
                {
                    return;
                }

                this._waitEvent.Reset();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// 设置信号。
        /// </summary>
        public void SetEvent()
        {
            try
            {
                if (null == this._waitEvent)
                {
                    return;
                }

                this._waitEvent.Set();
            }
            catch 
            {
                // ignored
            }
        }

        /// <summary>
        /// 释放资源。
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Set before Dispose so threads in WaitEvent wake instead of waiting on a disposed
                // handle.
                this._waitEvent?.Set(); 
                this._waitEvent?.Dispose();
            }
            catch 
            {
                // ignored
            }

            try
            {
                this.WritePipe?.Dispose();
                this.ReadPipe?.Dispose();
            }
            catch
            {
                // ignored
            }

            // With the references cleared, the null checks in the event methods turn later calls
            // into no-ops.
            this.WritePipe = null;
            this.ReadPipe = null;
            this._waitEvent = null;
        }
    }
}
