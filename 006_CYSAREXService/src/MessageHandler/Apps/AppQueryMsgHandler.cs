/*
 * Turns each per-app query message into a progress update for an optional progressor, carrying the
 * app found in the args. It completes progress when a BookmarkQueryCompletedMessage arrives. Both
 * collaborators may be null and are checked before use.
 */
using CYSAREX.Service.Core;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.App;

namespace CYSAREX.Service.MessageHandler.Apps
{
    public class AppQueryMsgHandler : IMessageHandler,
                                      IHandle<AppQueryMessage>,
                                      IHandle<BookmarkQueryCompletedMessage>
    {
        IEventAggregator objEventAggregator;
        IProgressor objProgressor;

        public AppQueryMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
        }

        public void Handle(AppQueryMessage message)
        {
            if (this.objProgressor != null && message != null)
            {
                // Counts are scaled by 1024 into the space fields, and the fraction is Current
                // over Total. For example, Total 40 and Current 10 give TotalSpace 40960,
                // TotalProcessed 10240 and a reported fraction of 0.25.
                ProgressMsgArgs param = new ProgressMsgArgs();

                param.Total = message.Total;
                param.Current = message.Current;
                param.TotalSpace = (uint)message.Total * 1024ul;
                param.TotalProcessed = (uint)message.Current * 1024ul;
                // Obj carries the app from this message, so a listener can collect results while
                // progress advances.
                param.Obj = message.App;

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
