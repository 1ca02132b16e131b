/*
 * Relays photo-export events from the event aggregator to an export callback for the length of one
 * export. It subscribes when constructed and forwards begin, progress and per-file success events
 * to the callback. On the finish event it calls NotifyCompleteMessage and unsubscribes.
 * PhotoExportProcessor creates it just before starting an export and then calls
 * WaitForMessageCompleted on it.
 */
using System;
using CYSAREX.Service.Message;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Photo;

namespace CYSAREX.Service.Process
{
    class PhotoExportMessage : AsyncEventMessage, 
        IHandle<PhotoExportBeginMessage>, 
        IHandle<PhotoExportingMessage>, 
        IHandle<PhotoExportFinishMessage>, 
        IHandle<PhotoExportSuccessMessage>
    {
        private IPhotoExportProcessCallback callback = null;

        public PhotoExportMessage(IEventAggregator eventAggregator, IPhotoExportProcessCallback callback) : base(eventAggregator)
        {
            this.callback = callback;
            this.Subscribe();
        }

        public void Handle(PhotoExportBeginMessage message)
        {
            this.callback.OnPhotoExportStarted();
        }

        public void Handle(PhotoExportingMessage message)
        {
            this.callback.OnPhotoExportProgressUpdated(message.CurrentIndex, message.CurrentSize, message.CurrentTotalSize);
        }

        public void Handle(PhotoExportFinishMessage message)
        {
            NotifyCompleteMessage();
            this.Unsubscribe();
        }

        public void Handle(PhotoExportSuccessMessage message)
        {
            this.callback.OnPhotoExportCompleted(message.FileName);
        }
    }
}
