/*
 * Adds event-aggregator registration to the completion signal of AsyncMessage: Subscribe and
 * Unsubscribe add this object to, or remove it from, the aggregator given at construction.
 */
using System;

namespace CYSAREX.Service.Message
{
    public class AsyncEventMessage : AsyncMessage, IAsyncEvent
    {
        protected Foundation.IEventAggregator eventAggregator;

        public AsyncEventMessage( Foundation.IEventAggregator eventAggregator )
            : base()
        {
            this.eventAggregator                    =   eventAggregator;
        }

        public void Subscribe()
        {
            this.eventAggregator.Subscribe(this);
        }

        public void Unsubscribe()
        {
            this.eventAggregator.Unsubscribe(this);
        }
    }
}
