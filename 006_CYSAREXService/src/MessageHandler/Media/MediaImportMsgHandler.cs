/*
 * Tracks an import of media items to a device. It logs the start, the completion and each per-item
 * outcome through the application context, and it counts successes. It also forwards start,
 * completion, failures and progress to an optional progressor. The ApplicationContext is fetched
 * from the IoC container in the constructor, so the container must be set up before an instance is
 * created. Succeed starts at zero and is only ever incremented, so reusing an instance adds to the
 * earlier count.
 */
using System;
using CYSAREX.Service.Core;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Media;
using CYSAREX.Foundation.Message;
using CYSAREX.Common.Helper;

namespace CYSAREX.Service.MessageHandler.Media
{
    public class MediaImportMsgHandler : IMessageHandler,
                                          IHandle<AddDeviceItemStartedMessage>,
                                          IHandle<AddDeviceItemCompletedMessage>,
                                          IHandle<AddDeviceItemSuccessMessage>,
                                          IHandle<AddDeviceItemFailureMessage>,
                                          IHandle<AddDeviceMediaItemProgressMessage>
    {
        /// <summary>
        /// Counts every success message, including ones whose message or MediaFile is null, because
        /// the increment comes before the null check.
        /// </summary>
        public int Succeed { get; private set; }

        private ApplicationContext objApplicationContext;

        IEventAggregator objEventAggregator;
        IProgressor objProgressor;

        public MediaImportMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            // Every log call uses this context without a null check, so it must be resolvable
            // here.
            objApplicationContext = IoC.Get<ApplicationContext>();

            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;

            this.Succeed = 0;
        }

        public void Handle(AddDeviceItemStartedMessage message)
        {
            objApplicationContext.WriteLog("MediaImportMsgHandler : Import Started.");
            if (this.objProgressor != null)
            {
                this.objProgressor.OnProgressStarted(null);
            }
        }

        public void Handle(AddDeviceItemCompletedMessage message)
        {
            objApplicationContext.WriteLog("MediaImportMsgHandler : Import Completed.");
            if (this.objProgressor != null)
            {
                this.objProgressor.OnProgressCompleted(null);
            }
        }

        public void Handle(AddDeviceItemSuccessMessage message)
        {
            this.Succeed++;

            if ((message != null) && (message.MediaFile != null))
            {
                objApplicationContext.WriteLog("MediaImportMsgHandler : Import {0} Succeed.", message.MediaFile);
            }
        }

        public void Handle(AddDeviceItemFailureMessage message)
        {
            // A failure without a MediaFile is neither logged nor reported, so the progressor
            // hears only about failures it can name.
            if ((message != null) && (message.MediaFile != null))
            {
                objApplicationContext.WriteLog("MediaImportMsgHandler : Import {0} Failed. Error Code : {1:D}", message.MediaFile, message.ErrorCode);

                if (this.objProgressor != null)
                {
                    this.objProgressor.OnProgressFailured(message.ErrorCode, message.MediaFile);
                }
            }
        }

        public void Handle(AddDeviceMediaItemProgressMessage message)
        {
            if (this.objProgressor != null && message != null)
            {
                // message.process goes to the progressor unchanged, while TotalProcessed treats it
                // as a percentage of TotalSize. The multiplication happens before the division:
                // TotalSize 1000 and process 33 give 1000 × 33 / 100 = 330.
                ProgressMsgArgs param = new ProgressMsgArgs();

                // Current is the item number from progressInfo, and progressInfo itself travels in
                // Obj.
                param.Current = message.progressInfo.Number;
                param.TotalSpace = message.TotalSize;
                // v2.3.1 alter uint to ulong to prevent the value from being superworth.
                param.TotalProcessed = Convert.ToUInt64(message.TotalSize * Convert.ToUInt64(message.process) / 100);
                param.Obj = message.progressInfo;

                this.objProgressor.OnProgressUpdated(message.process, param);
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
