/*
 * Relays album-deletion messages from the event aggregator to a progress reporter. The begin
 * message starts the reporter, each deleting message reports a count, and the finish message
 * completes it. No state is kept between messages. The handler must be subscribed before deletion
 * begins, or it misses the begin message.
 */
using System;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Photo;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.MessageHandler.Photo
{
    public class AlbumDeleteMsgHandler : IMessageHandler
        , IHandle<AlbumDeleteBeginMessage>
        , IHandle<AlbumDeleteFinishMessage>
        , IHandle<AlbumDeletingMessage>
    {
        private IEventAggregator objEventAggregator;
        private IProgressor objProgressor;

        public AlbumDeleteMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
        }

        public void Handle(AlbumDeleteBeginMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressStarted(null);
            }
        }

        public void Handle(AlbumDeleteFinishMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressCompleted(null);
            }
        }

        public void Handle(AlbumDeletingMessage message)
        {
            // A null message is dropped. The fraction sent is always 0, so the reporter receives
            // only the count, cast to int, in Current.
            if (objProgressor != null && message != null)
            {
                ProgressMsgArgs objArgs = new ProgressMsgArgs();
                objArgs.Current = (int)message.Count;
                objProgressor.OnProgressUpdated(0, objArgs);
            }
        }

        public void Subscribe()
        {
            if (objEventAggregator != null)
            {
                objEventAggregator.Subscribe(this);
            }
        }

        public void Unsubscribe()
        {
            if (objEventAggregator != null)
            {
                objEventAggregator.Unsubscribe(this);
            }
        }
    }
}
