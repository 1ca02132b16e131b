/*
 * Waits for one message of a given type from the application's event aggregator. The constructor
 * subscribes; the first delivered message unsubscribes the waiter, runs the optional callback and
 * then signals the handle that Waiter, Wait and WaitAsync expose.
 */
using System;
using System.Threading;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;

namespace CYSAREX.Service.Message
{
    /// <summary>
    /// 信息等待器。
    /// </summary>
    /// <typeparam name="TMessage">消息类型。</typeparam>
    public class MessageWaiter<TMessage> : IHandle<TMessage>
    {
        private readonly IEventAggregator _eventAggregator;

        protected readonly AutoResetEvent _completeSignal;

        private TMessage _message;

        private readonly Action<TMessage> _messageAction;

        /// <summary>
        /// 等待句柄。
        /// </summary>
        public WaitHandle Waiter => _completeSignal;

        /// <summary>
        /// 初始化一个消息等待器。
        /// </summary>
        /// <param name="msg">消息回调函数。</param>
        public MessageWaiter(Action<TMessage> msg)
        {
            this._messageAction = msg;
            // Auto-reset: a completed wait consumes the signal, so a second Wait afterwards blocks
            // until its timeout.
            this._completeSignal = new AutoResetEvent(false);

            var context = IoC.Get<ApplicationContext>();
            _eventAggregator = context.GetEventAggregator();
            if (_eventAggregator != null)
            {
                // 订阅消息。
                _eventAggregator.Subscribe(this);
            }
        }

        /// <summary>
        /// 消息处理程序。
        /// </summary>
        /// <param name="message">The msg.</param>
        public void Handle(TMessage message)
        {
            this._message = message;
            // Unsubscribing first makes the waiter one-shot, so later messages of this type no
            // longer reach it.
            _eventAggregator.Unsubscribe(this);

            this._messageAction?.Invoke(this._message);
            // Signalled only after the callback returns, so a woken thread sees the callback's
            // effects.
            this._completeSignal.Set();
        }


        /// <summary>
        /// 必要时会阻塞后续的操作，直到当前的消息内容被处理完毕。
        /// </summary>
        /// <param name="timeout">超时值（毫秒），为0时立即返回。</param>
        public void Wait(int timeout = 0)
        {
            // The default of 0 only polls the signal, and the result is discarded, so callers
            // cannot tell a timeout from completion.
            this._completeSignal.WaitOne(timeout);
        }

        /// <summary>
        /// 不会阻塞后续的操作。但是如果有依赖于输入的消息内容，则需要在Handle方法中进行Waiter.WaitOne()。
        /// </summary>
        public WaitHandle WaitAsync()
        {
            return this._completeSignal;
        }
    }
}
