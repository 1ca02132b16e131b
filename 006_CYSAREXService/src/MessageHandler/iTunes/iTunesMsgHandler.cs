/*
 * Passes install and download events to an IiTunesInstallProcessor, and logs some of them through
 * the application context. For the current install run, it keeps the failure code of each package.
 * InstallStart begins a run by giving the processor the package count and clearing the failure
 * record. Failures are recorded by package file name, and certain failures with code 1603 are
 * recorded but not passed on. The ApplicationContext comes from the IoC container at construction,
 * so the container must be ready before an instance is created.
 */
using System.Collections.Generic;
using CYSAREX.Service.Core;
using CYSAREX.Service.iTunes;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Package;
using CYSAREX.Foundation.Message;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Common.Helper;

namespace CYSAREX.Service.MessageHandler.iTunes
{
    public class iTunesMsgHandler : IMessageHandler,
                                     IHandle<InstallStartMessage>,
                                     IHandle<InstallEndMessage>,
                                     IHandle<InstallProgressMessage>,
                                     IHandle<InstallCompleteMessage>,
                                     IHandle<InstallFailureMessage>,
                                     IHandle<DownloadStartMessage>,
                                     IHandle<DownloadEndMessage>,
                                     IHandle<DownloadProgressMessage>,
                                     IHandle<DownloadFailureMessage>,
                                     IHandle<DownloadCompleteMessage>
    {
        /// <summary>
        /// When null, Subscribe and Unsubscribe do nothing.
        /// </summary>
        private IEventAggregator objEventAggregator;
        private IiTunesInstallProcessor objProcessor;
        private ApplicationContext objAppContext;

        /// <summary>
        /// Maps each failed package file to its failure code for the current run. It is emptied on
        /// every InstallStartMessage and filled only when a processor is present.
        /// </summary>
        public Dictionary<string, uint> ObjInstalliTunesComponentNameAndCode { get; set; }

        public iTunesMsgHandler(IEventAggregator objEventAggregator, IiTunesInstallProcessor objProcessor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProcessor = objProcessor;
            this.objAppContext = IoC.Get<ApplicationContext>();
            ObjInstalliTunesComponentNameAndCode = new Dictionary<string, uint>();
        }

        #region IHandle implement

        public void Handle(InstallStartMessage message)
        {
            if (this.objProcessor != null)
            {
                objAppContext.WriteLog("iTunesMsgHandler : Handle InstallStartMessage.");
                // A missing message is reported as 0 packages.
                this.objProcessor.OnInstallStart(message == null ? 0 : message.TotalPackages);
            }
            // The clear runs even without a processor, so the record never carries over from one
            // run into the next.
            ObjInstalliTunesComponentNameAndCode.Clear();
        }

        public void Handle(InstallEndMessage message)
        {
            if (this.objProcessor != null)
            {
                this.objProcessor.OnInstallEnd();
            }
        }

        public void Handle(InstallProgressMessage message)
        {
            if ((this.objProcessor != null) && (message != null))
            {
                this.objProcessor.OnInstallProgess(message.CurrentPacakge, message.PackageFile, message.CurrentProgress, message.TotalProgress);
            }
        }

        public void Handle(InstallCompleteMessage message)
        {
            if (this.objProcessor != null)
            {
                // A missing message is passed on as package index 0 with a null file.
                this.objProcessor.OnInstallComplete((message == null) ? 0 : message.CurrentPacakge, (message == null) ? null : message.PackageFile);
            }
        }

        public void Handle(InstallFailureMessage message)
        {
            if (this.objProcessor != null)
            {
                objAppContext.WriteLog("iTunesMsgHandler : Start Handle InstallFailureMessage Code is {0}, PackageFile is {1}.", message.Code, message.PackageFile);
                // Dictionary.Add throws ArgumentException for a key already present. A second
                // failure for the same package file within one run would therefore raise here
                // rather than overwrite the stored code.
                ObjInstalliTunesComponentNameAndCode.Add(message.PackageFile, message.Code);
                // Code 1603 for a package whose file name contains one of the three installer
                // names listed is logged and recorded, but returns before OnInstallFailed, so the
                // processor is not told. The name match is ordinal and case-sensitive. Any other
                // code or package falls through to the failure report.
                if (1603u == message.Code)
                {
                    if (message.PackageFile.Contains("AppleSoftwareUpdate.msi") ||
                       message.PackageFile.Contains("iTunes32.msi") || message.PackageFile.Contains("iTunes64.msi"))
                    {
                        return;
                    }
                }
                // Only failures that pass the 1603 filter reach the processor, with the message's
                // code as the argument.
                this.objProcessor.OnInstallFailed(message == null ? 0 : message.Code);
            }
        }

        public void Handle(DownloadStartMessage message)
        {
            if (this.objProcessor != null)
            {
                this.objProcessor.OnDownloadStart();
            }
        }

        public void Handle(DownloadEndMessage message)
        {
            if (this.objProcessor != null)
            {
                this.objProcessor.OnDownloadEnd();
            }
        }

        public void Handle(DownloadProgressMessage message)
        {
            if (this.objProcessor != null)
            {
            }
        }

        public void Handle(DownloadCompleteMessage message)
        {
            if (this.objProcessor != null)
            {
                // The downloaded file is handed on, or null if no message was given.
                this.objProcessor.OnDownloadComplete(message == null ? null : message.DownloadFile);
            }
        }

        public void Handle(DownloadFailureMessage message)
        {
            if (this.objProcessor != null)
            {
                // A missing message is reported as failure code 0.
                this.objProcessor.OnDownloadFailed(message == null ? 0 : message.Code);
            }
        }

        #endregion

        #region IMessageHandler member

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

        #endregion
    }

}
