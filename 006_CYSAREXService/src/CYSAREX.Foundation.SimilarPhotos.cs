// Written from its caller, 006 Service/Manager/SimilarPhotosAnalyzeService.cs (GetInstance, then the context's
// analyzer: Init, StartAnalyze with the callback, Stop); the file that held it is missing. The analyzer is the
// SimilarPhotosService helper, which 006 already drives through NamedPipeSimilarPhoto.
namespace CYSAREX.Foundation
{
    public class SimilarPhotosApiContext : ISimilarPhotosContext, ISimilarPhotosAnalyzer
    {
        private static readonly SimilarPhotosApiContext instance = new SimilarPhotosApiContext();
        private bool ready;

        public static ISimilarPhotosContext GetInstance() { return instance; }

        public ISimilarPhotosAnalyzer GetSimilarPhotosAnalyzer() { return this; }

        /// <summary>Starts the helper; the helper takes no group size or photo limit, so both are not passed on.</summary>
        public void Init(int arg0, int arg1)
        {
            ready = global::CYSAREX.Service.NamedPipes.NamedPipeSimilarPhoto.Instance.Init();
        }

        /// <summary>0 once the helper has taken the folders, -1 when it is not running or refused them.</summary>
        public int StartAnalyze(string[] lstPaths, int nCount, global::CYSAREX.Foundation.Data.Photo.SimilarPhotosAnalyzeCallBack callBack)
        {
            return ready && global::CYSAREX.Service.NamedPipes.NamedPipeSimilarPhoto.Instance.StartAnalysis(lstPaths, callBack) ? 0 : -1;
        }

        public void Stop()
        {
            ready = false;
            global::CYSAREX.Service.NamedPipes.NamedPipeSimilarPhoto.Instance.Dispose();
        }
    }
}
