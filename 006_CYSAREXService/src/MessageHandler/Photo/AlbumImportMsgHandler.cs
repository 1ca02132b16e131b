/*
 * Relays album-import messages to a progress reporter. The begin message starts the reporter, each
 * importing message passes on the message's own progress fraction and count, and the finish
 * message completes it. No state is kept between messages, and with a null aggregator Subscribe
 * registers nothing, so no messages arrive.
 */
using System;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Photo;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.MessageHandler.Photo
{
    public class AlbumImportMsgHandler : IMessageHandler
         , IHandle<AlbumImportBeginMessage>
         , IHandle<AlbumImportFinishMessage>
         , IHandle<AlbumImportingMessage>
    {
        private IEventAggregator objEventAggregator;
        private IProgressor objProgressor;

        public AlbumImportMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
        }

        public void Handle(AlbumImportBeginMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressStarted(null);
            }
        }

        public void Handle(AlbumImportFinishMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressCompleted(null);
            }
        }

        public void Handle(AlbumImportingMessage message)
        {
            if (objProgressor != null && message != null)
            {
                ProgressMsgArgs objArgs = new ProgressMsgArgs();
                objArgs.Current = (int)message.Count;
                // The fraction is taken from message.Progress as given, and the count is cast to
                // int into Current.
                objProgressor.OnProgressUpdated(message.Progress, objArgs);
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
