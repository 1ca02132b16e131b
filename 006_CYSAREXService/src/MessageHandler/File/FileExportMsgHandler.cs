/*
 * Drives an optional progressor from the load-file message sequence. A start message starts
 * progress, and progress messages report a percentage converted to a fraction. A failed message
 * reports its error code, and an end message completes progress. A failure does not end the run
 * here; completion waits for the end message. Both collaborators may be null and are checked
 * before use.
 */
using CYSAREX.Service.Core;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Files;
using CYSAREX.Foundation.Message;

namespace CYSAREX.Service.MessageHandler.File
{
    public class FileExportMsgHandler : IMessageHandler,
                                        IHandle<LoadFileStartMessage>,
                                        IHandle<LoadFileEndMessage>,
                                        IHandle<LoadFileSuccessMessage>,
                                        IHandle<LoadFileFailedMessage>,
                                        IHandle<LoadFileProgressMessage>
    {
        IEventAggregator objEventAggregator;
        IProgressor objProgressor;

        public FileExportMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
        }

        public void Handle(LoadFileStartMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressStarted(null);
            }
        }

        public void Handle(LoadFileEndMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressCompleted(null);
            }
        }

        public void Handle(LoadFileSuccessMessage message)
        {
        }

        public void Handle(LoadFileFailedMessage message)
        {
            if (objProgressor != null && message != null)
            {
                // The whole failure message goes along as the second argument, so a listener can
                // read more than the code from it.
                objProgressor.OnProgressFailured(message.ErrorCode, message);
            }
        }

        public void Handle(LoadFileProgressMessage message)
        {
            if (objProgressor != null && message != null)
            {
                // message.Process is a percentage, so 45 is reported as 0.45. The message itself
                // rides in Obj to give listeners per-file details.
                ProgressMsgArgs objargs = new ProgressMsgArgs();

                objargs.Obj = message;

                objProgressor.OnProgressUpdated((double)message.Process / 100, objargs);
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
