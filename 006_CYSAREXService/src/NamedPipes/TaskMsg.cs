/*
 * Delivers published objects one at a time, in queue order, to the application's event aggregator
 * on a dedicated background STA thread. Publish enqueues and signals an auto-reset event, and the
 * worker loop sleeps on that event while the queue is empty. Dispose cancels the loop, wakes the
 * worker and clears the queue; the worker disposes its own token and event once it leaves the
 * loop.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using CYSAREX.Foundation.Helper;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;

namespace CYSAREX.Service.NamedPipes
{
    public class TaskMsg:IDisposable
    {
        private ConcurrentQueue<Object> _msgQueue;
        private CancellationTokenSource _cancelToken;
        private AutoResetEvent _autoResetEvent;
        private IEventAggregator _eventAggregator;
        private Thread _thread;
        public TaskMsg()
        {
            _eventAggregator = IoC.Get<ApplicationContext>().GetEventAggregator();
            _msgQueue = new System.Collections.Concurrent.ConcurrentQueue<Object>();
            _cancelToken = new CancellationTokenSource();
            _autoResetEvent = new System.Threading.AutoResetEvent(false);
            // Handlers the aggregator invokes therefore run on this STA thread, not on the
            // publisher's; IsBackground keeps the thread from holding the process open.
            _thread = new Thread(() => this.OnMsgQueue());
            _thread.IsBackground = true;
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
        }

        public void Publish(object message)
        {
            if (_msgQueue!=null)
            {
                _msgQueue.Enqueue(message);
            }

            // Copied to a local because the worker nulls the field after disposing it; Set on an
            // already disposed event throws, which is caught below.
            var resetEvent = _autoResetEvent;
            if (resetEvent!=null)
            {
                try
                {
                    resetEvent.Set();
                }
                catch (ObjectDisposedException)
                {
                    // Delivery has already ended; the message is dropped like any other still queued.
                }
            }
        }

        private void OnMsgQueue()
        {
            while (!_cancelToken.IsCancellationRequested)
            {
                try
                {
                    // No message is lost between the IsEmpty check and WaitOne, because an
                    // auto-reset event stays signaled from an earlier Set until one wait consumes
                    // it.
                    if (_msgQueue.IsEmpty)
                    {
                        _autoResetEvent.WaitOne();
                        continue;
                    }
                    else
                    {
                        object obj;
                        if (_msgQueue.TryDequeue(out obj))
                        {
                            if (_eventAggregator!=null)
                            {
                                _eventAggregator.Publish(obj);
                            }
                            
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failing handler is logged and the loop goes on to the next message.
                    LoggerHelper.Error(ex);
                }
            }
            try
            {
                if (_cancelToken != null)
                {
                    _cancelToken.Dispose();
                }

                if (_autoResetEvent != null)
                {
                    _autoResetEvent.Dispose();
                }
                _cancelToken = null;
                _autoResetEvent = null;
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            try
            {
                if (_cancelToken != null)
                {
                    // Cancel must come before Set, or the woken worker could see no cancellation
                    // and wait again.
                    _cancelToken.Cancel();
                }
                if (_autoResetEvent!=null)
                {
                    _autoResetEvent.Set();
                }
            }
            catch (Exception)
            {
                
            }
            // Messages still queued are discarded, not delivered.
            while (!_msgQueue.IsEmpty)
            {
                object obj;
                _msgQueue.TryDequeue(out obj);
            }
        }
    }
}
