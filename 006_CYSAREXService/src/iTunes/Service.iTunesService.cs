/*
 * Drives download and installation of the iTunes package and relays each download and install
 * event to an optional IiTunesInstallProcessor, logging most of them. Start checks the network and
 * begins the download. OnFileSaveCompleted then checks the saved package, strips the .temp suffix
 * and starts installation on a background task. InstallError records the last outcome: download
 * failures set NetworkError, install failures set UnKnownError, and a new download resets it to
 * None. The service also starts and stops the Apple Mobile Device system service by name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;
using CYSAREX.Implement;
using CYSAREX.Service.MessageHandler.iTunes;
using CYSAREX.Service.Service.iTunes;

namespace CYSAREX.Service.iTunes
{
    public class iTunesService : IiTunesService, IiTunesInstallProcessor
    {
        private ApplicationContext objAppContext = null;
        private IPackageManager objiTunesManager = null;
        /// <summary>
        /// Optional; every relay checks it for null, so the service works with no listener.
        /// </summary>
        private IiTunesInstallProcessor objProcessor = null;
        private iTunesMsgHandler objMsgHandler = null;
        private iTunesDownload objiTunesDownload = null;
        public iTunesInstallError InstallError { get; set; }
        public iTunesService(IiTunesInstallProcessor objProcessor)
        {
            // Any exception here is logged when possible and passed on to the caller, so no
            // half-built service is returned.
            try
            {
                objAppContext = IoC.Get<ApplicationContext>();
                objiTunesManager = objAppContext.GetPackageManager();
                this.objProcessor = objProcessor;

                InstallError = iTunesInstallError.None;

                // The handler receives the event aggregator and this service and is subscribed at
                // once; StartInstall later reads the component results it records.
                objMsgHandler = new iTunesMsgHandler(objAppContext.GetEventAggregator(), this);
                objMsgHandler.Subscribe();

                objiTunesDownload = new iTunesDownload(this);
            }
            catch (Exception ex)
            {
                if (objAppContext != null)
                {
                    objAppContext.WriteLog("iTunesService : constructor exception: {0}", ex.ToString());
                }
                throw;
            }
        }

        #region IiTunesInstallProcessor

        public void OnDownloadStart()
        {
            objAppContext.WriteLog("iTunesService : Dwonload Started.");
            // Clears an earlier NetworkError so OnFileSaveCompleted does not treat a fresh
            // download as failed.
            InstallError = iTunesInstallError.None;
            if (objProcessor != null)
            {
                objProcessor.OnDownloadStart();
            }
        }

        public void OnDownloadEnd()
        {
            objAppContext.WriteLog("iTunesService : Dwonload Ended.");
            if (objProcessor != null)
            {
                objProcessor.OnDownloadEnd();
            }
        }

        public void OnDownloadProgess(double progress, double downloadSize, double totalSize, double speed)
        {
            if (objProcessor != null)
            {
                objProcessor.OnDownloadProgess(progress, downloadSize, totalSize, speed);
            }
        }

        /// <summary>
        /// Logs Unknown in place of a null or empty name, but passes the original value on.
        /// </summary>
        public void OnDownloadComplete(string strFileName)
        {
            objAppContext.WriteLog("iTunesService : Dwonload Completed. Package = {0}", 
                                    (string.IsNullOrEmpty(strFileName) ? "Unknown":strFileName));
            if (objProcessor != null)
            {
                objProcessor.OnDownloadComplete(strFileName);
            }
        }

        /// <summary>
        /// Set by Start and used by OnFileSaveCompleted and ReInstall; it is the name checked for
        /// existence and validity, while the install uses the name passed to OnFileSaveCompleted.
        /// </summary>
        private string iTunesFileName = string.Empty;
        public void OnFileSaveCompleted(string strFileName)
        {
            objAppContext.WriteLog("iTunesService : OnFileSaveCompleted enter");

            //network error transfer from package download.
            if (InstallError == iTunesInstallError.NetworkError)
            {
                this.OnDownloadFailed(-1);  //netword eror
                return;
            }
            // A missing file or one that fails iTunesPackageHelper.Check is reported as download
            // failure -1; a failing file is deleted first, and a delete error is only logged.
            if (File.Exists(iTunesFileName))
            {
                bool checked_value = iTunesPackageHelper.Check(iTunesFileName);

                if (!checked_value)
                {
                    try
                    {
                        File.Delete(iTunesFileName);
                    }
                    catch(Exception e)
                    {
                        objAppContext.WriteLog("iTunesService : OnFileSaveCompleted, delete exception: {0}", e.ToString());
                    }
                }

                if (checked_value)
                {
                    //remove the .temp
                    string regularFileName = strFileName.Replace(".temp", "");

                    // If the target already exists the move is skipped and the existing file is
                    // installed; example: setup.exe.temp becomes setup.exe. Replace removes every
                    // .temp in the path.
                    if(!File.Exists(regularFileName))
                    {
                        File.Move(strFileName, regularFileName);
                    }
                    
                    objAppContext.WriteLog("iTunesService : OnFileSaveCompleted, start install task");
                    // Installation runs on a thread-pool task, so this method returns before it
                    // finishes.
                    this.TaskInstallBegin(regularFileName);
                }
                else
                {
                    this.OnDownloadFailed(-1);  //netword eror
                }
            }
            else
            {
                this.OnDownloadFailed(-1);  //netword eror
            }
        }

        public void TaskInstallBegin(string strExe)
        {
            Task.Factory.StartNew(() =>
            {
                // Extracts into an iTunes folder beside the package; example: pkg\setup.exe
                // extracts to pkg\iTunes.
                this.StartInstall(strExe, Path.Combine(Path.GetDirectoryName(strExe),"iTunes"));
            });
        }


        public void OnDownloadFailed(int iErrorCode)
        {
            objAppContext.WriteLog("iTunesService : Download Failed. ErrorCode = {0}", iErrorCode);
            // Marks the error so a later OnFileSaveCompleted reports failure again instead of
            // installing.
            InstallError = iTunesInstallError.NetworkError;
            if (objProcessor != null)
            {
                objProcessor.OnDownloadFailed(iErrorCode);
            }
        }

        public void OnInstallStart(uint iTotalPackage)
        {
            objAppContext.WriteLog("iTunesService : Install Started.");
            if (objProcessor != null)
            {
                objProcessor.OnInstallStart(iTotalPackage);
            }
        }

        public void OnInstallEnd()
        {
            objAppContext.WriteLog("iTunesService : Install Ended.");
            if (objProcessor != null)
            {
                objProcessor.OnInstallEnd();
            }
        }

        public void OnInstallProgess(uint iCurrentPacakge, string strPackageFile, uint iCurrentProgress, uint iTotalProgress)
        {
            if (objProcessor != null)
            {
                objProcessor.OnInstallProgess(iCurrentPacakge, strPackageFile, iCurrentProgress, iTotalProgress);
            }
        }

        public void OnInstallComplete(uint iCurrentPacakge, string strPackageFile)
        {
            objAppContext.WriteLog("iTunesService : Install Completed. Index = {0:D}, Package = {1}", 
                                   iCurrentPacakge, (string.IsNullOrEmpty(strPackageFile) ? "Unknown" : strPackageFile));
            if (objProcessor != null)
            {
                objProcessor.OnInstallComplete(iCurrentPacakge, strPackageFile);
            }
        }

        public void OnInstallFailed(uint iErrorCode)
        {
            objAppContext.WriteLog("iTunesService : Install Failed. ErrorCode = {0}", iErrorCode);
            // Any install failure is recorded as UnKnownError whatever its code.
            InstallError = iTunesInstallError.UnKnownError;
            if (objProcessor != null)
            {
                objProcessor.OnInstallFailed(iErrorCode);
            }
        }

        #endregion 

        public int GetiTunesState()
        {
            int ret = objiTunesManager.CheckiTunesEnvironment();
            
            // Only state 5 changes InstallError, setting WindowsStore; other states leave it as it
            // was.
            if (ret == 5)
            {
                InstallError = iTunesInstallError.WindowsStore;
            }

            objAppContext.WriteLog(@"iTunes Environment : State = {0}", ret.ToString());
            return ret;
        }

        public void Start(string strFilename)
        {
            this.iTunesFileName = strFilename;
            // A failed ping reports download failure -1024, which also sets NetworkError; the
            // download is not started.
            if(Extentions.NetworkPing("www.apple.com"))
            {
                objiTunesDownload.DownloadStart(strFilename);
            }
            else
            {
                OnDownloadFailed(-1024);
            }
        }

        /// <summary>
        /// Runs on the task started by TaskInstallBegin.
        /// </summary>
        private void StartInstall(string strPackageFile, string strExtractFile)
        {
            objAppContext.WriteLog("iTunesService : Start Call Install in StartInstall.");
            // A true result from Install ends here with no further report from this method.
            if (false == objiTunesManager.Install(strPackageFile, strExtractFile))
            {
                objAppContext.WriteLog("iTunesService : End Call Install in StartInstall.");

                 // Failure is suppressed only when the handler recorded exactly one component, its
                 // code is 1603 and its name contains one of the three listed .msi names; any
                 // other failure calls OnInstallFailed.
                 if ((objMsgHandler != null)&&
                     (objMsgHandler.ObjInstalliTunesComponentNameAndCode != null)&&
                     (objMsgHandler.ObjInstalliTunesComponentNameAndCode.Count == 1))
                 {
                     foreach (KeyValuePair<string, uint> keyValue in objMsgHandler.ObjInstalliTunesComponentNameAndCode)
                     {
                         objAppContext.WriteLog("iTunesService : ComponetnName is {0}, errorCode is {1}.", keyValue.Key, keyValue.Value);
                         if (1603 == keyValue.Value)
                         {
                             if ((keyValue.Key.Contains("AppleSoftwareUpdate.msi")) ||
                                 (keyValue.Key.Contains("iTunes32.msi")) ||
                                 (keyValue.Key.Contains("iTunes64.msi")))
                             {
                                return;
                             }
                         }
                     }
                 }
                OnInstallFailed(0xC0000001);
            }
        }

        public void ReInstall()
        {
            objAppContext.WriteLog("iTunesService : Call Reinstall");
            // Restarts from the network check with the name stored by the last Start call, on a
            // background task.
            Task.Factory.StartNew(() =>
            {
                Start(iTunesFileName);
            });
        }

        public void DownloadDestory()
        {
            objAppContext.WriteLog("iTunesService : Call Download Destroy");
            // Stop, pause and resume are forwarded to the download object, each after a log entry.
            objiTunesDownload.DownloadStop();
        }

        public void DownloadPause()
        {
            objAppContext.WriteLog("iTunesService : Call Download Pause");
            objiTunesDownload.DownloadPause();
        }

        public void DownloadResume()
        {
            objAppContext.WriteLog("iTunesService : Call Download Resume");
            objiTunesDownload.DownloadResume();
        }


        public bool StartAppleMobileDeivceService()
        {
            // The service name depends on whether the operating system is 64-bit; the result of
            // LocalServiceImpl.Start is returned as is.
            var serviceName = Environment.Is64BitOperatingSystem ? "Apple Mobile Device Service" : "Apple Mobile Device";
            return LocalServiceImpl.Start(serviceName);
        }

        public bool StopAppleMobileDeviceService()
        {
            var serviceName = Environment.Is64BitOperatingSystem ? "Apple Mobile Device Service" : "Apple Mobile Device";
            return LocalServiceImpl.Stop(serviceName);
        }
    }
}
