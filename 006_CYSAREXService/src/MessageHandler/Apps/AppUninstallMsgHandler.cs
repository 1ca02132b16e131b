/*
 * Maps the app-uninstall message sequence onto an optional progressor. A begin message starts
 * progress and a finish message completes it. No intermediate fraction is ever reported, so a
 * listener sees only the start and the completion. The aggregator and the progressor come from the
 * constructor and may each be null, and every use checks for null. Subscribe registers the handler
 * with the aggregator, and Unsubscribe removes it.
 */
using CYSAREX.Service.Core;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.App;

namespace CYSAREX.Service.MessageHandler.Apps
{
    public class AppUninstallMsgHandler : IMessageHandler,
                                          IHandle<AppUninstallBeginMessage>,
                                          IHandle<AppUninstallingMessage>,
                                          IHandle<AppUninstallFinishMessage>,
                                          IHandle<AppUninstallErrorMessage>
    {
        IEventAggregator objEventAggregator;
        IProgressor objProgressor;

        public AppUninstallMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
        }

        public void Handle(AppUninstallBeginMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressStarted(null);
            }
        }

        /// <summary>
        /// Completion is reported with null args, the same as the start.
        /// </summary>
        public void Handle(AppUninstallFinishMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressCompleted(null);
            }
        }

        public void Handle(AppUninstallErrorMessage message)
        {
        }

        public void Handle(AppUninstallingMessage message)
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
