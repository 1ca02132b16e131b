/*
 * Relays photo-traversal messages to a progress reporter. The begin message starts the reporter,
 * each traversing message hands over one photo's info, and the finish message completes it. No
 * count or total is kept, so the handler only forwards what each message carries, and it must be
 * subscribed before traversal begins to see the begin message.
 */
using System;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Photo;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.MessageHandler.Photo
{
    public class PhotoQueryMsgHandler : IMessageHandler
         , IHandle<PhotoTraverseBeginMessage>
         , IHandle<PhotoTraverseFinishMessage>
         , IHandle<PhotoTraversingMessage>
    {
        private IEventAggregator objEventAggregator;
        private IProgressor objProgressor;

        public PhotoQueryMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
        }

        public void Handle(PhotoTraverseBeginMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressStarted(null);
            }
        }

        public void Handle(PhotoTraverseFinishMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressCompleted(null);
            }
        }

        public void Handle(PhotoTraversingMessage message)
        {
            if (objProgressor != null && message != null)
            {
                ProgressMsgArgs objArgs = new ProgressMsgArgs();
                // The photo info is passed in Obj, and the fraction stays 0 because no total is
                // tracked here.
                objArgs.Obj = message.Info;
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
