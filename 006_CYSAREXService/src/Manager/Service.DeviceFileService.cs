/*
 * Relays file-load events from the application's event aggregator to one attached file processor.
 * The constructor subscribes the instance to the aggregator and Dispose unsubscribes it, so each
 * instance should be disposed once it is no longer needed. Each Handle overload copies the
 * message's length, size, name, number and percent fields into a new LoadFileProgressInfo and
 * calls the matching processor callback. A message that arrives while no processor is attached is
 * dropped, not queued.
 */
using System;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Files;
using CYSAREX.Implement;

namespace CYSAREX.Service.Manager
{
    public class DeviceFileService : IDeviceFileService,
                                     IHandle<LoadFileProgressMessage>,
                                     IHandle<LoadFileStartMessage>,
                                     IHandle<LoadFileEndMessage>,
                                     IHandle<LoadFileSuccessMessage>,
                                     IHandle<LoadFileFailedMessage>,
                                     IDisposable
    {
        /// <summary>
        /// Set only by AttachFileProcessor; a later call replaces the earlier processor, and
        /// passing null stops all forwarding.
        /// </summary>
        private IFileProcessor _processor;
        /// <summary>
        /// Resolved from the IoC container when the instance is created, before the constructor
        /// body runs; if it comes back null, the instance never subscribes and Dispose does
        /// nothing.
        /// </summary>
        private ApplicationContext app = IoC.Get<ApplicationContext>();
        public DeviceFileService()
        {
            if (app != null)
            {
                app.GetEventAggregator().Subscribe(this);
            }
        }

        public void AttachFileProcessor(IFileProcessor processor)
        {
            _processor = processor;
        }

        /// <summary>
        /// Unsubscribing stops the aggregator from calling the handlers; the attached processor is
        /// left in place.
        /// </summary>
        public void Dispose()
        {
            if (app != null)
            {
                app.GetEventAggregator().Unsubscribe(this);
            }
        }

        public void Handle(LoadFileProgressMessage message)
        {
            // Until AttachFileProcessor is called, every handler finds _processor null and returns
            // without effect.
            if (_processor != null)
            {
                // Only the progress handler passes message.Process as a second argument; the
                // start, end, success and failure handlers pass just the info object.
                _processor.OnLoadFileProgress(new LoadFileProgressInfo
                {
                    CurLen = message.CurLen,
                    FileName = message.FileName,
                    Number = message.Number,
                    Percent = message.Percent,
                    RemoteName = message.RemoteName,
                    TotalSize = message.TotalSize,
                    UploadSize = message.UploadSize
                }, message.Process);
            }
        }

        public void Handle(LoadFileStartMessage message)
        {
            if (_processor != null)
            {
                _processor.OnLoadFileStart(new LoadFileProgressInfo
                {
                    CurLen = message.CurLen,
                    UploadSize = message.UploadSize,
                    TotalSize = message.TotalSize,
                    RemoteName = message.RemoteName,
                    FileName = message.FileName,
                    Number = message.Number,
                    Percent = message.Percent
                });
            }
        }

        public void Handle(LoadFileEndMessage message)
        {
            if (_processor != null)
            {
                _processor.OnLoadFileEnd(new LoadFileProgressInfo
                {
                    CurLen = message.CurLen,
                    UploadSize = message.UploadSize,
                    TotalSize = message.TotalSize,
                    RemoteName = message.RemoteName,
                    FileName = message.FileName,
                    Number = message.Number,
                    Percent = message.Percent
                });
            }
        }

        public void Handle(LoadFileSuccessMessage message)
        {
            if (_processor != null)
            {
                _processor.OnLoadFileSucceed(new LoadFileProgressInfo
                {
                    CurLen = message.CurLen,
                    UploadSize = message.UploadSize,
                    TotalSize = message.TotalSize,
                    RemoteName = message.RemoteName,
                    FileName = message.FileName,
                    Number = message.Number,
                    Percent = message.Percent
                });
            }
        }

        public void Handle(LoadFileFailedMessage message)
        {
            if (_processor != null)
            {
                   _processor.OnLoadFileFailed(new LoadFileProgressInfo
                {
                    CurLen = message.CurLen,
                    UploadSize = message.UploadSize,
                    TotalSize = message.TotalSize,
                    RemoteName = message.RemoteName,
                    FileName = message.FileName,
                    Number = message.Number,
                    Percent = message.Percent
                });
            }
        }
    }
}
