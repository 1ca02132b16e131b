/*
 * Downloads a zip named after the active device's major.minor product version into a temp folder,
 * then mounts it on that device as a developer image, forwarding each download and install
 * callback to an observer. The service is itself the IPluginInstallProcessor of its
 * DeveloperPluginDownload, so download results come back through its own On methods. Most failures
 * restart Start after 1.5 seconds, up to three times for the life of the instance;
 * password-protection and disk-space failures go straight to the observer.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation.Helper;
using CYSAREX.Service.Helpers;

namespace CYSAREX.Service.Service.LiveScreen
{
    /// <summary>
    /// 开发者插件的下载。
    /// </summary>
    public class DeveloperPluginService : IDeveloperPluginService, IPluginInstallProcessor
    {
        private ApplicationContext _appContext;
        private DeveloperPluginDownload _developerPluginDownload;
        private IPluginInstallProcessor _observerProcessor;
        private string _fileName = string.Empty;
        /// <summary>
        /// Never reset, so the three retries are shared by every Start call on this instance.
        /// </summary>
        private int _autoTryCount = 3;
        public DeveloperPluginService(IPluginInstallProcessor observerProcessor)
        {
            _appContext = IoC.Get<ApplicationContext>();
            _developerPluginDownload = new DeveloperPluginDownload(this);
            _observerProcessor = observerProcessor;
        }

        public void Start()
        {
            // A missing active device is reported as NetWorkError, which uses up a retry.
            var curDevice = _appContext?.GetDeviceService()?.ActiveDevice;
            if (curDevice == null)
            {
                OnDownloadFailed((int)ErrorCode.NetWorkError);
                return;
            }

            // A null version (no property or no ProductVersion) is rejected like a version with
            // fewer than two parts.
            var speVersion = curDevice.Property?.ProductVersion?.Split('.');
            if (speVersion == null || speVersion.Count() < 2)
            {
                OnDownloadFailed((int)ErrorCode.ProductVersion);
                return;
            }

            try
            {
                var strTempFileDir = Path.Combine(Path.GetTempPath(), "peldabex");
                var space = DiskHelper.GetSpecifyDirectoryFreeSpace(strTempFileDir);
                // Requires at least 104857600 bytes (100 MiB) free in the temp folder; less is
                // reported to the observer without a retry.
                if (space < 104857600)
                {
                    OnDownloadFailed((int)ErrorCode.DiskSpaceError);
                    return;
                }

                if (!Directory.Exists(strTempFileDir))
                {
                    Directory.CreateDirectory(strTempFileDir);
                }

                if (speVersion != null && speVersion.Length >= 2)
                {
                    // E.g. product version "16.4.1" gives "16.4.zip" inside the temp folder.
                    var strZipFileName = $"{speVersion[0]}.{speVersion[1]}.zip";
                    _fileName = Path.Combine(strTempFileDir, strZipFileName);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; the download still goes ahead, possibly with
                // _fileName empty or left from an earlier call.
                LoggerHelper.Error("DeveloperPluginService.Start, Exeception info : ", ex);
            }

            // A failed reachability ping counts as a network failure and triggers a retry.
            if (NetworkHelper.NetworkPing(@"www.apple.com"))
            {
                try
                {
                    _developerPluginDownload?.DownloadStart(_fileName);
                }
                catch (Exception ex)
                {
                    LoggerHelper.Info("DownloadStart param fileName is " + _fileName);
                    LoggerHelper.Error(ex);
                    OnDownloadFailed((int)ErrorCode.NetWorkError);
                }
            }
            else
            {
                OnDownloadFailed((int)ErrorCode.NetWorkError);
            }
        }

        public void DownloadPause()
        {
        }

        public void DownloadResume()
        {
        }

        public void DownloadDestory()
        {
            _developerPluginDownload.DownloadStop();
        }

        public void ReInstall()
        {
            // Runs Start on a pool thread after 1.5 seconds and returns at once.
            Task.Factory.StartNew(() =>
            {
                System.Threading.Thread.Sleep(1500);
                Start();
            });
        }

        public void OnDownloadComplete(string strFileName)
        {
            // The observer hears of the finished download before the install is tried.
            _observerProcessor?.OnDownloadComplete(strFileName);
            var device = _appContext.GetDeviceService().ActiveDevice;
            var strDeviceID = _appContext.GetDeviceService().GetDeviceID(device);
            if (!_appContext.GetDeviceManager().IsDevicePasswordProtected(strDeviceID))
            {
                StartInstall(strFileName);
            }
            else
            {
                // Sent straight to the observer, so a protected device is never retried.
                _observerProcessor?.OnDownloadFailed((int)ErrorCode.PasswordProtected);
            }
        }

        public void OnDownloadEnd()
        {
            _observerProcessor?.OnDownloadEnd();
        }

        public void OnDownloadFailed(int iErrorCode)
        {
            // These two codes bypass retries; every other code is retried while the counter lasts.
            if ((int)ErrorCode.PasswordProtected == iErrorCode || (int)ErrorCode.DiskSpaceError == iErrorCode)
            {
                _observerProcessor?.OnDownloadFailed(iErrorCode);
            }
            else
            {
                // With the counter at 3, the first three failures retry and the fourth reaches the
                // observer.
                if (_autoTryCount > 0)
                {
                    //这里有重试次数限制
                    _autoTryCount--;
                    LoggerHelper.Info("DeveloperPluginService.OnDownloadFailed _autoTryCount = {0}", _autoTryCount);
                    ReInstall();
                }
                else
                {
                    _observerProcessor?.OnDownloadFailed(iErrorCode);
                }
            }
        }

        public void OnDownloadProgess(long iDownloaded, long iTotal)
        {
            _observerProcessor?.OnDownloadProgess(iDownloaded, iTotal);
        }

        public void OnDownloadStart()
        {
            _observerProcessor?.OnDownloadStart();
        }

        public void OnInstallComplete(uint iCurrentPacakge, string strPackageFile)
        {
            _observerProcessor?.OnInstallComplete(iCurrentPacakge, strPackageFile);
        }

        public void OnInstallEnd()
        {
            // Deletes the file recorded by Start before the observer is told the install ended.
            File.Delete(_fileName);
            _observerProcessor?.OnInstallEnd();
        }

        public void OnInstallFailed(int iErrorCode)
        {
            _observerProcessor?.OnInstallFailed(iErrorCode);
        }

        public void OnInstallProgess(uint iCurrentPacakge, string strPackageFile, uint iCurrentProgress, uint iTotalProgress)
        {
            _observerProcessor?.OnInstallProgess(iCurrentPacakge, strPackageFile, iCurrentProgress, iTotalProgress);
        }

        public void OnInstallStart(uint iTotalPackage)
        {
            _observerProcessor?.OnInstallStart(iTotalPackage);
        }

        private void StartInstall(string strFileName)
        {
            try
            {
                // The install always starts with a package count of 0, and each path below ends
                // with exactly one OnInstallEnd.
                OnInstallStart(0);
                // A missing context or device id is reported as FileNotExist.
                if (_appContext == null)
                {
                    OnInstallFailed((int)ErrorCode.FileNotExist);
                    OnInstallEnd();
                    return;
                }

                var activeDevice = _appContext.GetDeviceService().ActiveDevice;
                string deviceId = _appContext.GetDeviceService().GetDeviceID(activeDevice);
                if (string.IsNullOrEmpty(deviceId))
                {
                    OnInstallFailed((int)ErrorCode.FileNotExist);
                    OnInstallEnd();
                    return;
                }
                else
                {
                    //根据设备ID挂载开发者镜像
                    int iRet = _appContext.GetDeviceManager().MountDeveloperImage(deviceId, strFileName);
                    // 0 from MountDeveloperImage means success; any other value is passed on as
                    // the failure code.
                    if (iRet == 0)
                    {
                        OnInstallComplete(0, strFileName);
                    }
                    else
                    {
                        OnInstallFailed(iRet);
                    }
                }
                // Not reached when an exception is thrown; the catch below then reports the
                // failure and ends the install.
                OnInstallEnd();
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged here and reported to the observer as a failed install.
                LoggerHelper.Info("DeveloperPluginService.StartInstall ex {0}", ex.Message.ToString());
                // Every exception is reported with the FileNotExist code, whatever its type.
                OnInstallFailed((int)ErrorCode.FileNotExist);
                OnInstallEnd();
            }
        }
    }
}
