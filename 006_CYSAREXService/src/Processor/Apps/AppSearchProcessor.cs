/*
 * Runs App Store searches through a supplied iTunes API and turns the JSON reply into a list of
 * store app entries. One shared instance comes from Instance(). SearchAppStore retries the API
 * call, then raises the started event, either the success or the failure event, and finally the
 * completed event. It returns the parsed list, or null on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.Windows;
using CYSAREX.Foundation.Data.App;

using CYSAREX.Foundation;
using CYSAREX.Service.Device;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Foundation.Helper;
using System.Net.Http;
using System.IO.Compression;
using CYSAREX.Service.MessageHandler.Apps;
using CYSAREX.Service.Event;
using Newtonsoft.Json.Linq;

namespace CYSAREX.Service.Processor.Apps
{
    /// <summary>
    /// 用于查询Appstore的APP信息（不是IPA）
    /// </summary>
    public class AppSearchProcessor: IAppProcessor
    {
        #region Properties
        #region 单例模式

        /// <summary>
        /// Holds the single instance; Instance() creates it under the lock on first use.
        /// </summary>
        public static AppSearchProcessor _appSearchProcessor = null;
        private static readonly object _appSearchProcessorSyncLock = new object();

		/// <summary>
		/// 单例获取 
		/// </summary>
        public static AppSearchProcessor Instance()
        {
            // Check and creation sit inside one lock, so concurrent first calls all get the same
            // object.
            lock (_appSearchProcessorSyncLock)
                if (_appSearchProcessor == null)
                {
                    _appSearchProcessor = new AppSearchProcessor();
                }
            return _appSearchProcessor;
        }

        #endregion
        #region 事件

        public event ProcessorStartedHandler ProcessorStartedEvent;
        public event ProcessorSuccessedHandler ProcessorSuccessedEvent;
        public event ProcessorFailedHandler ProcessorFailedEvent;
        public event ProcessorProgressHandler ProcessorProgressEvent;
        public event ProcessorCompletedHandler ProcessorCompletedEvent;

        #endregion

        private readonly AppProcessorInfoBase _processorInfo;
        #endregion

        #region Construction

        protected AppSearchProcessor()
        {}

		#endregion

		#region Methods

        /// <summary>
        /// Does no work and reports 0; searches go through SearchAppStore instead.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            return 0;
        }

        /// <summary>
        /// 搜索应用
        /// </summary>
        public List<AppInfoFromStore> SearchAppStore(
            IiTunesApi iTunesApi, 
            string term, 
            SoftWarePlatform softwarePlatform, 
            bool isLogged = false, 
            string country = "us",
            string language = "en_us", 
            uint limit = 50)
        {
            List<AppInfoFromStore> results = new List<AppInfoFromStore>();

            ProcessorStartedEvent?.Invoke(new ProcessorStartedEventArgs { TrackId = _processorInfo });
            // The body runs once before the condition is tested, and the test is post-decrement:
            // 3>0, 2>0 and 1>0 pass, 0>0 stops, so the call is tried up to four times.
            int iRetryTimes = 3;
            string strAppdetailStore = string.Empty;
            iTunesApiResultStatus status = iTunesApiResultStatus.Failed;
            do
            {
                // With a null API or a blank term no call is made; status stays Failed, the loop
                // runs all four passes, and the failure path follows.
                if (iTunesApi != null && !string.IsNullOrWhiteSpace(term))
                {
                    // The raw JSON reply comes back through the ref argument; it is only parsed if
                    // the call reports Success.
                    status = iTunesApi.SearchAppStore(ref strAppdetailStore, term, softwarePlatform, country, language, limit, -1);
                }

                if (status == iTunesApiResultStatus.Success)
                    break;
            }
            while (iRetryTimes-- > 0);

            //查询搜索应用商店的应用信息结果
            if (status == iTunesApiResultStatus.Success)
            {
                RootAppInfoFromStore objRootAppInfoFromStore = null;
                // A parse error is logged, not rethrown, so the success path goes on with a null
                // root object.
                try
                {

                    objRootAppInfoFromStore = SerializableHelper.JsonDerialize<RootAppInfoFromStore>(strAppdetailStore);

                }
                catch(Exception ex)
                {
                    LoggerHelper.Error("AppSearchProcessor.SearchAppStore, Exception Info:", ex);
                }

                // Yields null, not an empty list, when parsing failed or the reply had no results
                // array, although the success event is still raised.
                results = objRootAppInfoFromStore?.results?.ToList();

                ProcessorSuccessedEvent?.Invoke(new ProcessorEventArgs
                {
                    TrackId = _processorInfo,
                    ResultStatus = (int)status,
                    ResultObj = objRootAppInfoFromStore,
                    Processor = this
                });
            }
            else
            {
                LoggerHelper.Info(string.Format("AppSearchProcessor.SearchAppStore, Call searchAppStore return resultStatus is {0}", status));
                ProcessorFailedEvent?.Invoke(new ProcessorEventArgs
                {
                    TrackId = _processorInfo,
                    ResultStatus = (int)status,
                    Processor = this,
                });
                // Callers must expect null on failure, not the empty list created at the start.
                results = null;

            }

            //完全完成
            ProcessorCompletedEvent?.Invoke(new ProcessorEventArgs { TrackId = _processorInfo, Processor = this, ResultStatus = (int)status });

            return results;
        }

        public ProcessorType Type()
        {
            return ProcessorType.DeviceAppSearch;
        }

        public ulong Weight() { return 0; } // a search is not weighed by size

        public void Stop() { } // a search runs to its end

        /// <summary>
        /// Returns 0 when there is no processor info.
        /// </summary>
        public long GetTrackId()
        {
            long trackId = 0;
            if (_processorInfo != null)
                trackId = _processorInfo.TrackId;
            return trackId;
        }

        public AppProcessorInfoBase GetProcessorInfo()
        {
            return _processorInfo;
        }
        #endregion

        #region Interface Members

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        void IDisposable.Dispose()
        {
        }

        #endregion
    }
}
