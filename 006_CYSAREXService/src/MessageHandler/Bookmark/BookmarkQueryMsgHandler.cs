/*
 * Reports each bookmark found by a query to an optional progressor. The bookmark travels in the
 * args, and the fraction is Current over Total. Progress completes when the query-completed
 * message arrives. Both collaborators may be null: the progressor is checked before every report,
 * and the aggregator before subscribing or unsubscribing.
 */
using CYSAREX.Service.Core;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Bookmark;

namespace CYSAREX.Service.MessageHandler.Bookmark
{
    public class BookmarkQueryMsgHandler : IMessageHandler,
                                           IHandle<BookmarkQueryMessage>,
                                           IHandle<BookmarkQueryCompletedMessage>
    {
        IEventAggregator objEventAggregator;
        IProgressor objProgressor;

        public BookmarkQueryMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
        }

        public void Handle(BookmarkQueryMessage message)
        {
            if (this.objProgressor != null)
            {
                ProgressMsgArgs param = new ProgressMsgArgs();

                // Current and Total pass through as counts and are also scaled by 1024 into
                // TotalSpace and TotalProcessed. For example, Current 5 of Total 20 gives 5120 of
                // 20480 and a fraction of 0.25.
                param.Total = message.Total;
                param.Current = message.Current;
                param.TotalSpace = (uint)message.Total * 1024ul;
                param.TotalProcessed = (uint)message.Current * 1024ul;
                param.Obj = message.Bookmark;

                // The same Current over Total ratio drives the bar, so the last bookmark of a full
                // result reports 1.0 just before completion.
                this.objProgressor.OnProgressUpdated((double)message.Current / (double)message.Total, param);
            }
        }

        public void Handle(BookmarkQueryCompletedMessage message)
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
