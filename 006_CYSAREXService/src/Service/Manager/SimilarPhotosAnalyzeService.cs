/*
 * Wraps a similar-photos analyzer in a shared singleton that tracks a lifecycle status and turns
 * the analyzer's callbacks into typed events. Init must run first: it gets the analyzer from a
 * context once and sets the status to Ready. StartAnalyze then passes the paths and a private
 * callback to the analyzer. The status changes to Running, End or Failed only inside that
 * callback, based on what the analyzer reports, and each report goes to the matching event.
 */
using System;
using System.Linq;

using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Photo;
using CYSAREX.Foundation.Enums;

namespace CYSAREX.Service.Service.Manager
{
    /// <summary>
    /// Lifecycle: None until the first Init, Ready after Init, Running once the analyzer reports
    /// its start, End after it finishes or is interrupted, Failed after it reports an error.
    /// </summary>
    public enum AnalyzeServiceStatus
    {
        ASS_None,
        Ass_Ready,
        ASS_Running,
        ASS_End,
        Ass_Failed
    }

    /// <summary>
    /// Each event has its own argument type; only the progress handler also gets the callback type,
    /// because several analyzer stages share that one event.
    /// </summary>
    public delegate void SimilarPhotosAnalyzeStartedHandler(SimilarPhotosAnalyzeParamStart args);
    public delegate void SimilarPhotosAnalyzeFailedHandler(SimilarPhotosAnalyzeParamFail args);
    public delegate void SimilarPhotosAnalyzeProgressHandler(EnumSimilarPhotosCallbackType type, SimilarPhotosAnalyzeParamProgress args);
    public delegate void SimilarPhotosAnalyzeCompletedHandler(SimilarPhotosAnalyzeComplete args);
    public delegate void SimilarPhotosAnalyzeSuccessedHandler(SimilarPhotosAnalyzeSuccess args);
    public delegate void SimilarPhotosAnalyzeCancelHandler(SimilarPhotosAnalyzeCancel args);

    public interface ISimilarPhotosAnalyzeService
    {
         event SimilarPhotosAnalyzeStartedHandler SimilarPhotosAnalyzeStartedEvent;
         event SimilarPhotosAnalyzeSuccessedHandler SimilarPhotosAnalyzeSuccessedEvent;
         event SimilarPhotosAnalyzeFailedHandler SimilarPhotosAnalyzeFailedEvent;
         event SimilarPhotosAnalyzeProgressHandler SimilarPhotosAnalyzeProgressEvent;
         event SimilarPhotosAnalyzeCompletedHandler SimilarPhotosAnalyzeCompletedEvent;
         event SimilarPhotosAnalyzeCancelHandler SimilarPhotosAnalyzeCancelHandlerEvent;

        void Init();
        int StartAnalyze(string[] lstPaths, int nCount);
        void Stop();
        bool IsRunning();

        void UnRegisterEvent();
    }

    public class SimilarPhotosAnalyzeService : ISimilarPhotosAnalyzeService
    {
        /// <summary>
        /// Both are fetched lazily in Init and kept for the life of the singleton.
        /// </summary>
        private CYSAREX.Foundation.ISimilarPhotosContext similarPhotosContext;
        private CYSAREX.Foundation.ISimilarPhotosAnalyzer similarPhotosAnalyzer;

        private static ISimilarPhotosAnalyzeService similarPhotosAnalyzeService;

        private AnalyzeServiceStatus serviceStatus = AnalyzeServiceStatus.ASS_None;

        #region 
        public event SimilarPhotosAnalyzeStartedHandler SimilarPhotosAnalyzeStartedEvent;
        public event SimilarPhotosAnalyzeSuccessedHandler SimilarPhotosAnalyzeSuccessedEvent;
        public event SimilarPhotosAnalyzeFailedHandler SimilarPhotosAnalyzeFailedEvent;
        public event SimilarPhotosAnalyzeProgressHandler SimilarPhotosAnalyzeProgressEvent;
        public event SimilarPhotosAnalyzeCompletedHandler SimilarPhotosAnalyzeCompletedEvent;
        public event SimilarPhotosAnalyzeCancelHandler SimilarPhotosAnalyzeCancelHandlerEvent;
        #endregion

        private object serviceStatusLock = new object();

        #region 构造函数
        /// <summary>
        /// Protected so outside code goes through GetInstance instead of creating more instances.
        /// </summary>
        protected SimilarPhotosAnalyzeService()
        {
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same one afterwards.
        /// </summary>
        public static ISimilarPhotosAnalyzeService GetInstance()
        {
            if (similarPhotosAnalyzeService == null)
            {
                similarPhotosAnalyzeService = new SimilarPhotosAnalyzeService();
            }
            return similarPhotosAnalyzeService;
        }
        #endregion



        public void Init()
        {
            // Ignored while an analysis runs, so the status cannot be set back to Ready in the
            // middle of a run.
            if (AnalyzeServiceStatus.ASS_Running == serviceStatus)
            {
                return;
            }

            if (null == similarPhotosContext)
            {
               similarPhotosContext = SimilarPhotosApiContext.GetInstance();
            }
            if (null == similarPhotosAnalyzer)
            {
                // Done only when no analyzer exists yet, so Init(500, 3000) runs once even if Init
                // is called again after a finished run.
                similarPhotosAnalyzer = similarPhotosContext.GetSimilarPhotosAnalyzer();
                similarPhotosAnalyzer.Init(500, 3000);
            }


            // Leaving None is what lets StartAnalyze proceed; calling Init after End or Failed
            // also sets Ready again.
            lock (serviceStatusLock)
            {
                serviceStatus = AnalyzeServiceStatus.Ass_Ready;
            }
        }

        /// <summary>
        /// Returns -1 when the input is rejected or no analyzer exists; otherwise returns what the
        /// analyzer's StartAnalyze returns. nCount is only checked to be at least 1 and is passed
        /// on as given, not compared with the array length.
        /// </summary>
        public int StartAnalyze(string[] lstPaths, int nCount)
        {
            int nRet = -1;
            if (null == lstPaths || lstPaths.Count() < 1 || nCount < 1)
            {
                return nRet;
            }
            // Refuses while running or before any Init. End and Failed pass this check, so a new
            // run can start after a finished one without another Init. The status is not set to
            // Running here, only when the start callback arrives.
            if (serviceStatus == AnalyzeServiceStatus.ASS_Running || serviceStatus == AnalyzeServiceStatus.ASS_None)
            {
                return nRet;
            }
            if (null != similarPhotosAnalyzer)
            {
                // The private handler is passed as the callback, so every status change and event
                // for this run comes through it.
                nRet = similarPhotosAnalyzer.StartAnalyze(lstPaths, nCount, SimilarPhotosAnalyzeCallBackHandler);
            }
            return nRet;
        }

        /// <summary>
        /// Only forwards the stop request and leaves serviceStatus unchanged; any status change
        /// comes back through the callback.
        /// </summary>
        public void Stop()
        {
            if (null != similarPhotosAnalyzer)
            {
                similarPhotosAnalyzer.Stop();
            }
        }

        /// <summary>
        /// True only between the analyzer's start callback and its finish, interrupt or error
        /// callback.
        /// </summary>
        public bool IsRunning()
        {
            return (AnalyzeServiceStatus.ASS_Running == serviceStatus);
        }

        /// <summary>
        /// Removes every subscriber from each of the six events. GetInvocationList returns a
        /// separate array, so unsubscribing inside the loop does not disturb the iteration.
        /// </summary>
        public void UnRegisterEvent()
        {
            if (null != SimilarPhotosAnalyzeStartedEvent)
            {
                foreach (var d in SimilarPhotosAnalyzeStartedEvent.GetInvocationList())
                {
                    SimilarPhotosAnalyzeStartedEvent -= (SimilarPhotosAnalyzeStartedHandler)d;
                }
            }

            if (null != SimilarPhotosAnalyzeSuccessedEvent)
            {
                foreach (var d in SimilarPhotosAnalyzeSuccessedEvent.GetInvocationList())
                {
                    SimilarPhotosAnalyzeSuccessedEvent -= (SimilarPhotosAnalyzeSuccessedHandler)d;
                }
            }



            if (null != SimilarPhotosAnalyzeFailedEvent)
            {
                foreach (var d in SimilarPhotosAnalyzeFailedEvent.GetInvocationList())
                {
                    SimilarPhotosAnalyzeFailedEvent -= (SimilarPhotosAnalyzeFailedHandler)d;
                }
            }

            if (null != SimilarPhotosAnalyzeProgressEvent)
            {
                foreach (var d in SimilarPhotosAnalyzeProgressEvent.GetInvocationList())
                {
                    SimilarPhotosAnalyzeProgressEvent -= (SimilarPhotosAnalyzeProgressHandler)d;
                }
            }

            if (null != SimilarPhotosAnalyzeCompletedEvent)
            {
                foreach (var d in SimilarPhotosAnalyzeCompletedEvent.GetInvocationList())
                {
                    SimilarPhotosAnalyzeCompletedEvent -= (SimilarPhotosAnalyzeCompletedHandler)d;
                }
            }

            if (null != SimilarPhotosAnalyzeCancelHandlerEvent)
            {
                foreach (var d in SimilarPhotosAnalyzeCancelHandlerEvent.GetInvocationList())
                {
                    SimilarPhotosAnalyzeCancelHandlerEvent -= (SimilarPhotosAnalyzeCancelHandler)d;
                }
            }
        }

        /// <summary>
        /// Start, finish, interrupt and error set the status under the lock before raising their
        /// event. The five progress stages only forward the type and info through the progress
        /// event. Only progress and finish pass the info on; start, cancel and fail events carry no
        /// payload. Unlisted types are ignored.
        /// </summary>
        private void SimilarPhotosAnalyzeCallBackHandler(EnumSimilarPhotosCallbackType type, SimilarPhotoProgressInfoBase info)
        {
            switch (type)
            {
                case EnumSimilarPhotosCallbackType.AnalysisStrat:
                    lock (serviceStatusLock)
                    {
                        serviceStatus = AnalyzeServiceStatus.ASS_Running;
                    }
                    SimilarPhotosAnalyzeStartedEvent?.Invoke(new SimilarPhotosAnalyzeParamStart());
                    break;
                case EnumSimilarPhotosCallbackType.CalculateFeatureProgress:
                    SimilarPhotosAnalyzeProgressEvent?.Invoke(type, new SimilarPhotosAnalyzeParamProgress() { obj = info });
                    break;
                case EnumSimilarPhotosCallbackType.ScanDirectoryProgress:
                    SimilarPhotosAnalyzeProgressEvent?.Invoke(type, new SimilarPhotosAnalyzeParamProgress() { obj = info });
                    break;
                case EnumSimilarPhotosCallbackType.CompareProgress:
                    SimilarPhotosAnalyzeProgressEvent?.Invoke(type, new SimilarPhotosAnalyzeParamProgress() { obj = info });
                    break;
                case EnumSimilarPhotosCallbackType.CalculateFeatureFileFinish:
                    SimilarPhotosAnalyzeProgressEvent?.Invoke(type, new SimilarPhotosAnalyzeParamProgress() { obj = info });
                    break;
                case EnumSimilarPhotosCallbackType.CompareProcessFinish:
                    SimilarPhotosAnalyzeProgressEvent?.Invoke(type, new SimilarPhotosAnalyzeParamProgress() { obj = info });
                    break;
                case EnumSimilarPhotosCallbackType.AnalysisFinish:
                    lock (serviceStatusLock)
                    {
                        serviceStatus = AnalyzeServiceStatus.ASS_End;
                    }
                    SimilarPhotosAnalyzeCompletedEvent?.Invoke(new SimilarPhotosAnalyzeComplete() { obj = info });
                    break;
                // An interrupt ends with status End, as a normal finish does, but raises the
                // cancel event instead of the completed one.
                case EnumSimilarPhotosCallbackType.AnalyzeInterrupt:
                    lock (serviceStatusLock)
                    {
                        serviceStatus = AnalyzeServiceStatus.ASS_End;
                    }
                    SimilarPhotosAnalyzeCancelHandlerEvent?.Invoke(new SimilarPhotosAnalyzeCancel());
                    break;
                case EnumSimilarPhotosCallbackType.AnalysisError:
                    lock (serviceStatusLock)
                    {
                        serviceStatus = AnalyzeServiceStatus.Ass_Failed;
                    }
                    SimilarPhotosAnalyzeFailedEvent?.Invoke(new SimilarPhotosAnalyzeParamFail());
                    break;
                default:
                    break;
            }
        }


    }
}
