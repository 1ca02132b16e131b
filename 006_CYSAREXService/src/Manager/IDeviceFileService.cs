/*
 * File service that receives LoadFile progress, start, end, success and failed messages through
 * IHandle<>. An IFileProcessor attached with AttachFileProcessor has one matching callback for
 * each of these kinds.
 */
using System;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Files;

namespace CYSAREX.Service.Manager
{
    public interface IDeviceFileService : IDisposable,IHandle<LoadFileProgressMessage>,
                                          IHandle<LoadFileStartMessage>,
                                          IHandle<LoadFileEndMessage>,
                                          IHandle<LoadFileSuccessMessage>,
                                          IHandle<LoadFileFailedMessage>
    {
        void AttachFileProcessor(IFileProcessor processor);
    }
}
