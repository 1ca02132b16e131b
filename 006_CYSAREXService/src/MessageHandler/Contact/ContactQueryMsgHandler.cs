/*
 * Forwards contact-and-group query progress to an optional progressor as Current over Total, and
 * completes it when the query-completed message arrives. Unlike the other query handlers, it
 * passes no item along. Obj is set to null, so listeners get counts only.
 */
using CYSAREX.Service.Core;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Contact;

namespace CYSAREX.Service.MessageHandler.Contact
{
    public class ContactQueryMsgHandler : IMessageHandler,
                                          IHandle<ContactAndGroupQueryMessage>,
                                          IHandle<ContactAndGroupQueryCompletedMessage>
    {
        IEventAggregator objEventAggregator;
        IProgressor objProgressor;

        public ContactQueryMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
        }

        public void Handle(ContactAndGroupQueryMessage message)
        {
            if (this.objProgressor != null)
            {
                // Counts are copied and also multiplied by 1024 into the space fields. For
                // example, Current 2 of Total 8 yields TotalProcessed 2048, TotalSpace 8192 and a
                // fraction of 0.25.
                ProgressMsgArgs param = new ProgressMsgArgs();

                param.Total = message.Total;
                param.Current = message.Current;
                param.TotalSpace = (uint)message.Total * 1024ul;
                param.TotalProcessed = (uint)message.Current * 1024ul;
                param.Obj = null;

                this.objProgressor.OnProgressUpdated((double)message.Current / (double)message.Total, param);
            }
        }

        /// <summary>
        /// Completion carries null args, so any final counts come from the last progress update.
        /// </summary>
        public void Handle(ContactAndGroupQueryCompletedMessage message)
        {
            if (this.objProgressor != null)
            {
                this.objProgressor.OnProgressCompleted(null);
            }
        }

        #region IMessageHandler member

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

        #endregion
    }
}
