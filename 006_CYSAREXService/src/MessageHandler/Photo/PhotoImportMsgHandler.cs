/*
 * Relays photo-import messages to a progress reporter and counts successful files. The begin and
 * finish messages start and complete the reporter. Importing messages report the index and byte
 * counts. Failed and succeeded messages pass the file name, and each success also increments
 * Succeed. The handler keeps no other state, and it must be subscribed before the import begins.
 */
using System;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Photo;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.MessageHandler.Photo
{
    public class PhotoImportMsgHandler : IMessageHandler
         , IHandle<PhotoImportBeginMessage>
         , IHandle<PhotoImportFinishMessage>
         , IHandle<PhotoImportingMessage>
         , IHandle<PhotoImportFailedMessage>
         , IHandle<PhotoImportSucceedMessage>
    {
        private IEventAggregator objEventAggregator;
        private IProgressor objProgressor;
        /// <summary>
        /// Number of success messages seen, counted even when the message is null.
        /// </summary>
        public int Succeed { get; private set; }
        public PhotoImportMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
            Succeed = 0;
        }

        public void Handle(PhotoImportBeginMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressStarted(null);
            }
        }

        public void Handle(PhotoImportFinishMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressCompleted(null);
            }
        }

        public void Handle(PhotoImportFailedMessage message)
        {
            if(objProgressor != null)
            {
                // The file name goes directly as the second argument rather than inside
                // ProgressMsgArgs, with code 0. A null message sends null.
                objProgressor.OnProgressFailured(0, message == null ? null : message.FileName);
            }
        }

        public void Handle(PhotoImportSucceedMessage message)
        {
            Succeed++;
            if (objProgressor != null)
            {
                // The file name alone is passed to the reporter, or null when the message is null.
                objProgressor.OnProgressSucceed(message == null ? null : message.FileName);
            }
        }

        public void Handle(PhotoImportingMessage message)
        {
            if (objProgressor == null)
            {
                return;
            }
            ProgressMsgArgs objArgs = new ProgressMsgArgs();
            objArgs.Current = message.CurrentIndex;
            objArgs.TotalProcessed = message.CurrentSize;
            objArgs.TotalSpace = message.CurrentTotalSize;
            // The fraction stays 0; the index, the bytes done and the total bytes carry the
            // progress.
            objProgressor.OnProgressUpdated(0, objArgs);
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
