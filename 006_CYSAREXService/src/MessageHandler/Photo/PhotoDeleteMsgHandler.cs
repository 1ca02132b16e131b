/*
 * Relays photo-deletion begin and finish messages to a progress reporter as start and completion.
 * It also registers for the deleting, succeeded and failed messages, which make no progressor
 * call. No state is kept, and nothing is reported until Subscribe has registered the instance.
 */
using System;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Photo;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.MessageHandler.Photo
{
    public class PhotoDeleteMsgHandler : IMessageHandler
         , IHandle<PhotoDeleteBeginMessage>
         , IHandle<PhotoDeleteFinishMessage>
         , IHandle<PhotoDeletingMessage>
         , IHandle<PhotoDeleteSucceedMessage>
         , IHandle<PhotoDeleteFailedMessage>
    {
        private IEventAggregator objEventAggregator;
        private IProgressor objProgressor;

        public PhotoDeleteMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
        }

        public void Handle(PhotoDeleteBeginMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressStarted(null);
            }
        }

        public void Handle(PhotoDeleteFinishMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressCompleted(null);
            }
        }

        public void Handle(PhotoDeletingMessage message)
        {
        }

        public void Handle(PhotoDeleteSucceedMessage message)
        {
        }

        public void Handle(PhotoDeleteFailedMessage message)
        {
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
