using CYSAREX.Foundation.Helper;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.MessageHandler.Apps;

namespace CYSAREX.Service.Processor.Apps
{
    /// <summary>
    /// Class AppInstallProcessorEx.
    /// </summary>
    public class AppInstallProcessorEx : IAppProcessor, IProgressor
    {
        #region Private Fields
        /// <summary>
        /// The task process information
        /// </summary>
        private Foundation.Data.App.AppProcessorInfo objProcessorInfo;

        private ApplicationContext objApplicationContext;
        /// <summary>
        /// The application manager
        /// </summary>
        private Foundation.IAppManager objAppManager;
        /// <summary>
        /// The device service
        /// </summary>
        private Device.IDeviceService objDeviceService;

        /// <summary>
        /// The event aggregator
        /// </summary>
        private Foundation.IEventAggregator objEventAggregator;

        /// <summary>
        /// The interrupted flag
        /// </summary>
        private bool bInterrupted;
        #endregion

        #region IProgress Events
        /// <summary>
        /// Occurs when [processor started event].
        /// </summary>
        public event ProcessorStartedHandler ProcessorStartedEvent;

        /// <summary>
        /// Occurs when [processor successed event].
        /// </summary>
        public event ProcessorSuccessedHandler ProcessorSuccessedEvent;

        /// <summary>
        /// Occurs when [processor failed event].
        /// </summary>
        public event ProcessorFailedHandler ProcessorFailedEvent;

        /// <summary>
        /// Occurs when [processor progress event].
        /// </summary>
        public event ProcessorProgressHandler ProcessorProgressEvent;

        /// <summary>
        /// Occurs when [processor completed event].
        /// </summary>
        public event ProcessorCompletedHandler ProcessorCompletedEvent;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="AppInstallProcessorEx" /> class.
        /// </summary>
        /// <param name="processorInfo">The processor information.</param>
        /// <param name="applicationContext">iDeviceAssistant application context.</param>
        public AppInstallProcessorEx(Foundation.Data.App.AppProcessorInfo processorInfo, ApplicationContext applicationContext)
        {
            // The services are resolved lazily in Initializer. A null context leaves them null,
            // and Process then reports -2 or -3.
            this.objProcessorInfo = processorInfo;
            this.objApplicationContext = applicationContext;
            Initializer();
        }

        /// <summary>
        /// 处理。
        /// </summary>
        /// <param name="progressor">作为进度监听对象的引用。</param>
        /// <returns><para>int : 返回值大于等于0时表示正常；否则为错误。</para></returns>
        public int Process(IProgressor progressor)
        {
            // Returns 0 on success or when the install was skipped, and -1 to -5 for failed
            // pre-checks. The outcome of the install itself is reported only through the message
            // handler events, not through this return value.
            LoggerHelper.Info("AppInstallProcessorEx.Process, Enter.");
            int resultStatus = 0;

            Initializer();

            // Covers a null processorInfo, a null path and a whitespace-only path; all of these
            // give -1.
            if (this.objProcessorInfo?.TargetPath == null
                || string.IsNullOrWhiteSpace(this.objProcessorInfo?.TargetPath))
            {
                resultStatus = -1;
                LoggerHelper.Info("AppInstallProcessorEx.Process install error: error " + this.objProcessorInfo?.TargetPath + ".");
            }
            else if (this.objAppManager == null)
            {
                resultStatus = -2;
                LoggerHelper.Info("AppInstallProcessorEx.Process install error: error appmanager.");
            }
            else if (this.objDeviceService == null)
            {
                resultStatus = -3;
                LoggerHelper.Info("AppInstallProcessorEx.Process install error: error deviceservice.");
            }
            else
            {
                Foundation.Data.Device.IDeviceContext objDeviceContext = this.objDeviceService.ActiveDevice;
                if (objDeviceContext == null)
                {
                    resultStatus = -4;
                    LoggerHelper.Info("AppInstallProcessorEx.Process install error: error device.");
                }
                else
                {
                    string strDeviceID = this.objDeviceService.GetDeviceID(objDeviceContext);
                    if (string.IsNullOrEmpty(strDeviceID))
                    {
                        resultStatus = -5;
                        LoggerHelper.Info("AppInstallProcessorEx.Process install error: error device id.");
                    }
                    else if (!this.IsInterrupted())
                    {
                        LoggerHelper.Info("AppInstallProcessorEx.Process, start Call InstallApp");
                        AppInstallMsgHandler objappInstallMsgHandler = new AppInstallMsgHandler(this.objEventAggregator, this);
                        // A missing package file is treated as a bad target path. resultStatus is
                        // set to -1, so the failed and completed events are raised below.
                        if (!System.IO.File.Exists(this.objProcessorInfo?.TargetPath))
                        {
                            resultStatus = -1;
                            LoggerHelper.Info("AppInstallProcessorEx.Process install error: " + this.objProcessorInfo?.TargetPath + " not exist.");
                        }
                        else
                        {
                            // Subscribed only around the blocking InstallApp call, so install
                            // messages are routed here and then stop.
                            objappInstallMsgHandler.Subscribe();

                            this.objAppManager.InstallApp(strDeviceID, this.objProcessorInfo?.TargetPath);

                            objappInstallMsgHandler.Unsubscribe();

                            LoggerHelper.Info("AppInstallProcessorEx.Process, end Call InstallApp");
                        }
                    }
                }
            }

            // Only pre-check failures raise Failed and Completed here. After a real install, the
            // handler triggers those events through the IProgressor methods.
            if (resultStatus != 0)
            {
                ProcessorFailedEvent?.Invoke(new ProcessorEventArgs()
                {
                    TrackId = this.objProcessorInfo,
                    Processor = this,
                    ResultStatus = resultStatus
                });
                ProcessorCompletedEvent?.Invoke(new ProcessorEventArgs()
                {
                    TrackId = this.objProcessorInfo,
                    Processor = this,
                    ResultStatus = resultStatus
                });
            }

            LoggerHelper.Info("AppInstallProcessorEx.Process, Leave.");
            return resultStatus;
        }

        public ulong Weight() { return 0; } // an install is not weighed by size

        /// <summary>
        /// 停止。
        /// </summary>
        public void Stop()
        {
            // interruptedSyncLock is static, so the lock is shared by every instance of this
            // class; it does not belong to this processor alone.
            lock (interruptedSyncLock)
            {
                this.bInterrupted = true;
            }

            // The cancel runs on a thread pool task, so Stop returns without waiting for the
            // manager. CancelInstallApp takes no device or track, so it is not tied to this
            // processor's install.
            var taskStop = System.Threading.Tasks.Task.Run(() =>
            {
                this.objAppManager?.CancelInstallApp();
            });
        }

        /// <summary>
        /// 返回操作类型。
        /// </summary>
        /// <returns>处理器类型。。</returns>
        public ProcessorType Type()
        {
            return ProcessorType.DeviceAppInstall;
        }

        /// <summary>
        /// Gets the track Id.
        /// </summary>
        /// <returns>long : track id</returns>
        public long GetTrackId()
        {
            long lTrackId = 0;
            if (this.objProcessorInfo != null)
            {
                lTrackId = this.objProcessorInfo.TrackId;
            }
            return lTrackId;
        }

        /// <summary>
        /// Gets process infomation.
        /// </summary>
        /// <returns><see cref="Foundation.Data.App.AppProcessorInfoBase"/>iTunesProcessorInfo : process info object</returns>
        public Foundation.Data.App.AppProcessorInfoBase GetProcessorInfo()
        {
            return this.objProcessorInfo;
        }

        #region IDisposable Members
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        void System.IDisposable.Dispose()
        {
        }
        #endregion

        #region IProgressor Members
        /// <summary>
        /// Invoked when [progress started].
        /// </summary>
        /// <param name="obj">Start object.</param>
        public void OnProgressStarted(object obj)
        {
            ProcessorStartedEvent?.Invoke(new ProcessorStartedEventArgs()
            {
                TrackId = this.objProcessorInfo,
            });
        }

        /// <summary>
        /// Invoked when [progress completed].
        /// </summary>
        /// <param name="obj">Completed object.</param>
        public void OnProgressCompleted(object obj)
        {
            ProcessorCompletedEvent?.Invoke(new ProcessorEventArgs()
            {
                TrackId = this.objProcessorInfo,
                Processor = this,
                ResultStatus = 0,
            });
        }

        /// <summary>
        /// Invoked on progress updated.
        /// </summary>
        /// <param name="dblProgress">Progress value.</param>
        /// <param name="args">Process information.<see cref="Core.ProgressMsgArgs"/></param>
        public void OnProgressUpdated(double dblProgress, Core.ProgressMsgArgs args)
        {
            // Progress events carry the progress value and the track. StartPutIpa is set once,
            // when upload progress is at or below zero.
            ProcessorProgressEventArgs progressEventArgs = new ProcessorProgressEventArgs()
            {
                TrackId = this.objProcessorInfo,
                Progress = dblProgress,
            };
            if (args?.Obj is Foundation.Message.App.AppInstallPutFileMessage)
            {
                if (dblProgress <= 0)
                {
                    progressEventArgs.StartPutIpa = true;
                }
            }

            ProcessorProgressEvent?.Invoke(progressEventArgs);
        }

        /// <summary>
        /// Invoked on pregress failuring.
        /// </summary>
        /// <param name="iError">Error code.</param>
        /// <param name="obj">Error object.</param>
        public void OnProgressFailuring(int iError, ref object obj)
        {
        }

        /// <summary>
        /// Invoked when [progress succeed].
        /// </summary>
        /// <param name="obj">Process object.</param>
        public void OnProgressSucceed(object obj)
        {
            // A success can still carry a message when the handler passes an
            // AppInstallErrorMessage. Any other object gives a null ResultMsg.
            string errmsg = (obj as Foundation.Message.App.AppInstallErrorMessage)?.MsgValue;

            ProcessorSuccessedEvent?.Invoke(new ProcessorEventArgs()
            {
                TrackId = this.objProcessorInfo,
                Processor = this,
                ResultStatus = 0,
                ResultMsg = errmsg
            });
        }

        /// <summary>
        /// Invoked when [progress failured].
        /// </summary>
        /// <param name="iError">Error code.</param>
        /// <param name="obj">Error infomation.<see cref="Foundation.Message.App.AppInstallErrorMessage"/></param>
        public void OnProgressFailured(int iError, object obj)
        {
            string errmsg = (obj as Foundation.Message.App.AppInstallErrorMessage)?.MsgValue;
            ProcessorFailedEvent?.Invoke(new ProcessorEventArgs()
            {
                TrackId = this.objProcessorInfo,
                Processor = this,
                ResultStatus = iError,
                ResultMsg = errmsg
            });
        }

        /// <summary>
        /// Invoked on progress cancelled.
        /// </summary>
        /// <returns>bool.</returns>
        public bool OnProgressCancelled()
        {
            // Always false, so the handler never cancels an install through this path; only Stop
            // affects it.
            return false;
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Initializes the <see cref="AppInstallProcessorEx" />.
        /// </summary>
        private void Initializer()
        {
            // Each service is fetched only while it is still null, so calling this again from
            // Process only fills in services that are missing.
            if (this.objAppManager == null)
            {
                this.objAppManager = this.objApplicationContext?.GetAppManager();
            }
            if (this.objDeviceService == null)
            {
                this.objDeviceService = this.objApplicationContext?.GetDeviceService();
            }
            if (this.objEventAggregator == null)
            {
                this.objEventAggregator = this.objApplicationContext?.GetEventAggregator();
            }
        }

        /// <summary>
        /// Determines whether this instance is interrupted.
        /// </summary>
        /// <returns>bool.</returns>
        private bool IsInterrupted()
        {
            bool isInterrupted = false;
            lock (interruptedSyncLock)
            {
                isInterrupted = this.bInterrupted;
            }

            return isInterrupted;
        }


        #endregion
        static object interruptedSyncLock = new object();
    }
}
