/*
 * Receiver for file load notices, one method per message kind, each given a LoadFileProgressInfo;
 * progress also passes a double.
 */
using CYSAREX.Foundation.Message.Files;

namespace CYSAREX.Service.Manager
{
    public interface IFileProcessor
    {
        void OnLoadFileProgress(LoadFileProgressInfo loadFileInfo, double process);
        void OnLoadFileStart(LoadFileProgressInfo loadFileInfo);
        void OnLoadFileEnd(LoadFileProgressInfo loadFileInfo);
        void OnLoadFileSucceed(LoadFileProgressInfo loadFileInfo);
        void OnLoadFileFailed(LoadFileProgressInfo loadFileInfo);

    }
}
