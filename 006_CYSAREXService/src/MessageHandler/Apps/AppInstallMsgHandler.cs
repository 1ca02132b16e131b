/*
 * Relays the app-install message sequence to an optional progressor. A begin message starts
 * progress, each put-file message forwards its Progress value, and a finish message completes it.
 * The aggregator and the progressor both come from the constructor, and either may be null. Every
 * handler checks the progressor first, so with no progressor the messages arrive and are dropped.
 * Subscribe registers the handler with the aggregator, and Unsubscribe removes it.
 */
using CYSAREX.Service.Core;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.App;

namespace CYSAREX.Service.MessageHandler.Apps
{
    public class AppInstallMsgHandler : IMessageHandler,
                                        IHandle<AppInstallPutFileMessage>,
                                        IHandle<AppInstallBeginMessage>,
                                        IHandle<AppInstallingMessage>,
                                        IHandle<AppInstallFinishMessage>,
                                        IHandle<AppInstallErrorMessage>
    {
        /// <summary>
        /// May be null; Subscribe and Unsubscribe then do nothing.
        /// </summary>
        IEventAggregator objEventAggregator;
        IProgressor objProgressor;

        public AppInstallMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
        }

        public void Handle(AppInstallBeginMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressStarted(null);
            }
        }

        public void Handle(AppInstallFinishMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressCompleted(null);
            }
        }

        public void Handle(AppInstallErrorMessage message)
        {
        }

        public void Handle(AppInstallPutFileMessage message)
        {
            if (objProgressor != null && message != null)
            {
                // The args keep their defaults, so the listener gets only the fraction from
                // message.Progress, with no counts and no object.
                ProgressMsgArgs objargs = new ProgressMsgArgs();

                objProgressor.OnProgressUpdated(message.Progress, objargs);
            }
        }

        public void Handle(AppInstallingMessage message)
        {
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
