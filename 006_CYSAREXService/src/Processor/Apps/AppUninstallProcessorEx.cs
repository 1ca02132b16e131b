/*
 * Uninstalls one app, given by its identifier, from the active device and reports the outcome as
 * processor events. Process takes the app manager, device service and event aggregator lazily from
 * the application context and checks its preconditions, returning a negative code for the first
 * one that fails. Otherwise it subscribes an uninstall message handler, given this object as its
 * progressor, for the length of the uninstall call. The IProgressor methods turn those callbacks
 * into started, progress, success, failure and completed events. The event-argument classes those
 * events carry are also defined here.
 */
using System;
using CYSAREX.Foundation.Data.App;

using CYSAREX.Foundation;
using CYSAREX.Service.Device;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Foundation.Data.ProfilesTrust;
using CYSAREX.Service.MessageHandler.Apps;

namespace CYSAREX.Service.Processor.Apps
{
    public class AppUninstallProcessorEx : IAppProcessor, IProcessor, IProgressor
    {
        #region Properties

        /// <summary>
        /// Supplies the identifier and the track info; GetTrackId dereferences it without a check,
        /// so it must not be null there.
        /// </summary>
        private AppProcessorInfo objProcessorInfo;
        private ApplicationContext objApplicationContext;
        private IAppManager objAppManager;
        private IDeviceService objDeviceService;
        private IEventAggregator objEventAggregator;

        #endregion

        #region ctor & initor

        public AppUninstallProcessorEx(AppProcessorInfo processorInfo, ApplicationContext applicationContext)
        {
            objProcessorInfo = processorInfo;
            objApplicationContext = applicationContext;

            // Resolved at construction, then again in Process, so services that were missing at
            // first are picked up once they exist.
            Initializer();
        }
  
        #endregion
        #region 事件

        public event ProcessorStartedHandler ProcessorStartedEvent;
        public event ProcessorSuccessedHandler ProcessorSuccessedEvent;
        public event ProcessorFailedHandler ProcessorFailedEvent;
        public event ProcessorProgressHandler ProcessorProgressEvent;
        public event ProcessorCompletedHandler ProcessorCompletedEvent;

        #endregion

        #region Methods

        public int Process(IProgressor progressor)
        {
            int ret = 0;

            Initializer();
            
            // Codes: -2 no identifier, -3 no app manager, -4 no device service, -5 no active
            // device, -6 empty device ID; the first failing check decides the code.
            if (string.IsNullOrWhiteSpace(objProcessorInfo?.Identifier))
                ret = -2;

            else if (objAppManager == null)
                ret = -3;
            else if (objDeviceService == null)
                ret = -4;
            else if (objDeviceService.ActiveDevice == null)
                ret = -5;
            else
            {
                var strDeviceId = objDeviceService.GetDeviceID(objDeviceService.ActiveDevice);

                if (string.IsNullOrEmpty(strDeviceId))
                    ret = -6;
                else
                {
                    // The handler is subscribed only around the uninstall call, so only messages
                    // raised during that call reach this processor's callbacks.
                    AppUninstallMsgHandler objAppUninstallMsgHandler = new AppUninstallMsgHandler(objEventAggregator, this);
                    objAppUninstallMsgHandler.Subscribe();

                    // On this path ret stays 0 and Process raises no event itself; success,
                    // failure and completion arrive through the progressor callbacks.
                    objAppManager.UninstallApp(strDeviceId, objProcessorInfo?.Identifier);

                    objAppUninstallMsgHandler.Unsubscribe();
                }
            }

            // Only precondition failures raise events here: failed, then completed, both carrying
            // the negative code as ResultStatus.
            if (ret != 0)
            {
                ProcessorFailedEvent?.Invoke(new ProcessorEventArgs { TrackId = objProcessorInfo, Processor = this, ResultStatus = ret });

                ProcessorCompletedEvent?.Invoke(new ProcessorEventArgs { TrackId = objProcessorInfo, Processor = this, ResultStatus = ret });
            }

            return ret;
        }



        public void Stop()
        {
           
        }

        public ulong Weight() { return 0; } // an uninstall is not weighed by size

       
        public ProcessorType Type()
        {
            return ProcessorType.DeviceAppUninstall;
        }

        public long GetTrackId()
        {
            return objProcessorInfo.TrackId;
        }

        public AppProcessorInfoBase GetProcessorInfo()
        {
            return objProcessorInfo;
        }

        #endregion

        #region Interface Members
        void IDisposable.Dispose()
        {
            
        }



        #endregion

        // IProgressor Members
        public void OnProgressStarted(object obj)
        {
            ProcessorStartedEvent?.Invoke(new ProcessorStartedEventArgs { TrackId = objProcessorInfo });
        }
        public void OnProgressCompleted(object obj)
        {
            ProcessorCompletedEvent?.Invoke(new ProcessorEventArgs { TrackId = objProcessorInfo, Processor = this, ResultStatus = 0 });
        }

        /// <summary>
        /// Only the percentage is forwarded; args is ignored and the size, speed and IPA fields
        /// stay at their defaults.
        /// </summary>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            var pa = new ProcessorProgressEventArgs { TrackId = objProcessorInfo, Progress = dblProgress };
            ProcessorProgressEvent?.Invoke(pa);
        }

        /// <summary>
        /// Ignores the callback and leaves obj unchanged; failure is reported through
        /// OnProgressFailured.
        /// </summary>
        public void OnProgressFailuring(int iError, ref object obj)
        {
          
        }

        public void OnProgressSucceed(object obj)
        {
            ProcessorSuccessedEvent?.Invoke(new ProcessorEventArgs { TrackId = objProcessorInfo, Processor = this, ResultStatus = 0 });
        }

        public void OnProgressFailured(int iError, object obj)
        {
            // Failure reported through the handler carries the error code given in iError.
            ProcessorFailedEvent?.Invoke(new ProcessorEventArgs { TrackId = objProcessorInfo, Processor = this, ResultStatus = iError });
        }

        /// <summary>
        /// Returning false tells the caller that no cancellation was requested.
        /// </summary>
        public bool OnProgressCancelled()
        {
            return false;
        }
        /// <summary>
        /// Each service is fetched only while it is still null; a null context leaves it null,
        /// which Process reports as -3 or -4.
        /// </summary>
        private void Initializer()
        {
            if (objAppManager == null)
                objAppManager = objApplicationContext?.GetAppManager();
            if (objDeviceService == null)
                objDeviceService = objApplicationContext?.GetDeviceService();
            if (objEventAggregator == null)
                objEventAggregator = objApplicationContext?.GetEventAggregator();
        }
    }

    /// <summary>
    /// TrackId holds the whole processor info object, not a number; GetTrackId reads the numeric
    /// value from it.
    /// </summary>
    public class ProcessorStartedEventArgs : EventArgs
    {
        public AppProcessorInfoBase TrackId { get; set; }
    }

    /// <summary>
    /// ResultStatus 0 means success; here a failure carries a negative precondition code or the
    /// code passed to OnProgressFailured.
    /// </summary>
    public class ProcessorEventArgs : ProcessorStartedEventArgs
    {
        public DownloadErrorCodeType ResultStatusType { get; set; }

        /// <summary>
        /// 0: 成功
        /// else is failed
        /// </summary>
        public int ResultStatus { get; set; }

        /// <summary>
        /// 错误消息
        /// </summary>
        public string ResultMsg { get; set; }

        /// <summary>
        /// 返回对象
        /// </summary>
        public object ResultObj { get; set; }

        public IProcessor Processor { get; set; }
    }

    /// <summary>
    /// Progress is the only field set in this document; the other fields stay at their defaults
    /// unless other code fills them.
    /// </summary>
    public class ProcessorProgressEventArgs : ProcessorStartedEventArgs
    {
        public double Progress { get; set; }

        /// <summary>
        /// 已下载数据大小
        /// </summary>
        public double DownloadSize { get; set; }

        /// <summary>
        /// 总数据大小
        /// </summary>
        public double TotalSize { get; set; }

        /// <summary>
        /// 下载速度
        /// </summary>
        public double Speed { get; set; }

        public bool StartPutIpa { get; set; }


    }

}
