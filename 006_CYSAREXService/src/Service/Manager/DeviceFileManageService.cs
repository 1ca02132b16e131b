/*
 * Exposes device file operations (browse, create folder, import, export, rename, execute, delete)
 * through a shared instance, forwarding each call to the file manager that the application context
 * supplies. Each operation follows the same path: validate arguments, fetch the file manager,
 * often confirm the remote path exists, call the file manager, log the result, then raise events
 * from the result code. Negative codes are produced here (-1 bad argument, -2 no file manager, -3
 * missing remote path, -4 exception in Back), while zero or positive codes come from the file
 * manager. The constructor subscribes the instance to the event aggregator so its Handle methods
 * can relay load and scan messages as events, and Dispose removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.File;
using CYSAREX.Foundation.Helper;
using CYSAREX.Foundation.Message.Files;
using CYSAREX.Service.Comm;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.Service.Manager
{
    /// <summary>
    /// 文件管理服务
    /// </summary>
    public class DeviceFileManageService : IDeviceFileManageService, IDisposable, IProgressor,
        IHandle<LoadFilesStartMessage>, IHandle, IHandle<LoadFilesEndMessage>, IHandle<LoadFilesSuccessMessage>,
        IHandle<LoadFilesFailedMessage>, IHandle<LoadFilesProgressInfo>, IHandle<ScanFileMessage>,
        IHandle<LoadFileStartMessage>, IHandle<LoadFileEndMessage>, IHandle<LoadFileSuccessMessage>,
        IHandle<LoadFileFailedMessage>, IHandle<LoadFileProgressMessage>
    {
        #region event
        /// <summary>
        /// The LoadFiles and LoadFile events below are raised only from the matching Handle
        /// methods, which relay messages published on the event aggregator.
        /// </summary>
        public event LoadFilesEndEventHandler LoadFilesEndEvent;
        public event LoadFilesFailedEventHandler LoadFilesFailedEvent;
        public event LoadFilesProgressEventHandler LoadFilesProgressEvent;
        public event LoadFilesStartEventHandler LoadFilesStartEvent;
        public event LoadFilesSuccessEventHandler LoadFilesSuccessEvent;
        /// <summary>
        /// Raised when a ScanFileMessage arrives, not by RemotePathIsExist.
        /// </summary>
        public event CheckRemotePathEventHandler CheckRemotePathEvent;
        /// <summary>
        /// Raised with the file manager's code whenever an operation returns a positive result.
        /// </summary>
        public event FileManagerOperatorFailedEventHandler FileManagerOperatorFailedEvent;
        /// <summary>
        /// Raised only by Open, and so also by Back, Refresh and Navigation, when the listing call
        /// returns exactly 0.
        /// </summary>
        public event FileManagerOperatorSuccessEventHandler FileManagerOperatorSuccessEvent;
        public event LoadFileEndEventHandler LoadFileEndEvent;
        public event LoadFileFailedEventHandler LoadFileFailedEvent;
        public event LoadFileProgressEventHandler LoadFileProgressEvent;
        public event LoadFileStartEventHandler LoadFileStartEvent;
        public event LoadFileSuccessEventHandler LoadFileSuccessEvent;
        #endregion

        #region private members
        /// <summary>
        /// Also filled by AppFileManageService.GetInstance when that runs first, so this GetInstance
        /// then returns the App instance; AppFileManageService keeps an App instance of its own.
        /// </summary>
        protected static IDeviceFileManageService deviceFMServInstance;
        /// <summary>
        /// Resolved from the IoC container when the instance is built, so it is already set when
        /// the constructor body runs and subscribes.
        /// </summary>
        protected ApplicationContext _appContext = Common.Helper.IoC.Get<ApplicationContext>();
        /// <summary>
        /// Protected so that instances come from GetInstance or a subclass such as
        /// AppFileManageService; each construction subscribes that instance once.
        /// </summary>
        protected DeviceFileManageService() 
        {
            if (_appContext != null)
            {
                // After subscribing, the aggregator delivers each message type listed in the
                // IHandle interfaces to the matching Handle method below.
                _appContext.GetEventAggregator()?.Subscribe(this);
            }
        }
        /// <summary>
        /// Only unsubscribes from the aggregator; the shared static instance field keeps pointing
        /// at this object afterwards.
        /// </summary>
        public void Dispose() 
        {
            if (_appContext != null)
            {
                _appContext.GetEventAggregator()?.Unsubscribe(this);
            }
        }
        #endregion

        #region public functions
        /// <summary>
        /// Creates the object on the first call and returns that same object on later calls; if
        /// AppFileManageService.GetInstance ran first, the field already holds the App instance.
        /// </summary>
        public static IDeviceFileManageService GetInstance()
        {
            if (deviceFMServInstance == null)
            {
                deviceFMServInstance = new DeviceFileManageService();
            }
            return deviceFMServInstance;
        }
        #endregion

        #region IDeviceFileManageService implements
        /// <summary>
        /// Moves remotePath one directory up, lists it, and writes the parent path back through the
        /// ref parameter. The root "/" is refused with -2 because it has no parent.
        /// </summary>
        public int Back(string deviceId, ref string remotePath)
        {
            if (string.IsNullOrEmpty(deviceId) || string.IsNullOrEmpty(remotePath)) return -1;
            if (remotePath.Equals("/")) return -2;
            var irealRes = 0;
            try
            {
                // The parent path is rebuilt from "/" and always ends with a slash.
                var strBackPath = "/";
                // Splitting "/a/b/c/" gives "", "a", "b", "c", "", so empty pieces from leading,
                // trailing or doubled slashes are dropped before the parent is built.
                string[] strSourcePaths = remotePath.Split('/');
                List<string> lstFiles = new List<string>();
                for (int i = 0; i < strSourcePaths.Count(); i++)
                {
                    if (!string.IsNullOrEmpty(strSourcePaths[i]))
                    {
                        lstFiles.Add(strSourcePaths[i]);
                    }
                }
                // Every segment but the last is joined: [a, b, c] becomes "/a/b/", and a single
                // segment such as "/a" leaves the loop empty and yields "/".
                for (int i = 0; i < lstFiles.Count() - 1; i++)
                {
                    strBackPath = strBackPath + lstFiles[i] + "/";
                }
                // The result code from Open is returned as it is, whether it is 0, negative or
                // positive.
                irealRes = this.Open(deviceId, strBackPath, false);
                // remotePath is updated only after Open returns without throwing, whatever code it
                // gives; if an exception occurs the caller's path stays unchanged.
                remotePath = strBackPath;
            }
            catch (Exception)
            {
                irealRes = -4;
            }
            LoggerHelper.Info($"IDeviceFileManageService.Back return {irealRes}");
            return irealRes;
        }

        /// <summary>
        /// Creates folderName inside an existing remotePath; the parent must exist, or the method
        /// returns -3 before MkDir is called.
        /// </summary>
        public int NewFolder(string deviceId, string remotePath, string folderName, string appIdentifier = null)
        {
            if (string.IsNullOrEmpty(deviceId) || string.IsNullOrEmpty(remotePath) || string.IsNullOrEmpty(folderName)) return -1;
            var fileManager = _appContext.GetFileManager();
            if (fileManager == null) return -2;
            if (! fileManager.PathIsExist(deviceId, remotePath, appIdentifier)) return -3;
            // The child path is joined with a single slash, for example "/docs" and "new" give
            // "/docs/new".
            var strNewDir = remotePath + "/" + folderName;
            var irealRes = fileManager.MkDir(deviceId, strNewDir, appIdentifier);
            LoggerHelper.Info($"IDeviceFileManageService.NewFolder fileManager.MkDir return {irealRes}");
            if (irealRes > 0)
            {
                FileManagerOperatorFailedEvent?.Invoke(this, irealRes);
            }
            return irealRes;
        }

        /// <summary>
        /// Uploads from one local path into an existing remote directory; the remote side is
        /// checked first so a missing target returns -3 without starting a transfer.
        /// </summary>
        public int Import(string deviceId, string localPath, string remotePath, string appIdentifier = null)
        {
            if (string.IsNullOrEmpty(deviceId) || string.IsNullOrEmpty(remotePath) || string.IsNullOrEmpty(localPath)) return -1;
            var fileManager = _appContext.GetFileManager();
            if (fileManager == null) return -2;
            if (!fileManager.PathIsExist(deviceId, remotePath, appIdentifier)) return -3;
            var irealRes = fileManager.PutFileList(deviceId, remotePath, localPath, false, appIdentifier);
            LoggerHelper.Info($"IDeviceFileManageService.Import fileManager.PutFileList return {irealRes}");
            if (irealRes > 0)
            {
                FileManagerOperatorFailedEvent?.Invoke(this, irealRes);
            }
            return irealRes;
        }

        /// <summary>
        /// Uploads a list of local paths into one existing remote directory; the list itself is not
        /// validated here and is passed straight to PutFileList.
        /// </summary>
        public int Import(string deviceId, List<IOFilePath> lstLocalPath, string remotePath, string appIdentifier = null)
        {
            if (string.IsNullOrEmpty(deviceId) || string.IsNullOrEmpty(remotePath)) return -1;
            var fileManager = _appContext.GetFileManager();
            if (fileManager == null) return -2;
            if (!fileManager.PathIsExist(deviceId, remotePath, appIdentifier)) return -3;
            var irealRes = fileManager.PutFileList(deviceId, lstLocalPath, remotePath, appIdentifier);
            LoggerHelper.Info($"IDeviceFileManageService.Import fileManager.PutFileList return {irealRes}");
            if (irealRes > 0)
            {
                FileManagerOperatorFailedEvent?.Invoke(this, irealRes);
            }
            return irealRes;
        }

        /// <summary>
        /// Downloads an existing remote path to localPath; the remote path is checked for existence
        /// before GetFileList is called.
        /// </summary>
        public int Export(string deviceId, string remotePath, string localPath, string appIdentifier = null)
        {
            if (string.IsNullOrEmpty(deviceId) || string.IsNullOrEmpty(remotePath) || string.IsNullOrEmpty(localPath)) return -1;
            var fileManager = _appContext.GetFileManager();
            if (fileManager == null) return -2;
            if (!fileManager.PathIsExist(deviceId, remotePath, appIdentifier)) return -3;
            var irealRes = fileManager.GetFileList(deviceId, remotePath, localPath, false, appIdentifier: appIdentifier);
            LoggerHelper.Info($"IDeviceFileManageService.Export fileManager.GetFileList return {irealRes}");
            if (irealRes > 0)
            {
                FileManagerOperatorFailedEvent?.Invoke(this, irealRes);
            }
            return irealRes;
        }

        /// <summary>
        /// Downloads several remote paths to one local path; this overload calls GetFileList
        /// without a remote existence check.
        /// </summary>
        public int Export(string deviceId, List<IOFilePath> lstRemotePath, string localPath, string appIdentifier = null)
        {
            if (string.IsNullOrEmpty(deviceId) || string.IsNullOrEmpty(localPath)) return -1;
            var fileManager = _appContext.GetFileManager();
            if (fileManager == null) return -2;
            var irealRes = fileManager.GetFileList(deviceId, lstRemotePath, localPath, appIdentifier);
            LoggerHelper.Info("IDeviceFileManageService.Export fileManager.GetFileList return {0}", irealRes);
            if (irealRes > 0)
            {
                FileManagerOperatorFailedEvent?.Invoke(this, irealRes);
            }
            return irealRes;
        }

        /// <summary>
        /// Lists remotePath again, one level only, through Open; it gives the same results and
        /// raises the same events as Navigation.
        /// </summary>
        public int Refresh(string deviceId, string remotePath, string appIdentifier = null)
        {
            var irealRes = this.Open(deviceId, remotePath, false, appIdentifier);
            LoggerHelper.Info($"IDeviceFileManageService.Refresh Open return {irealRes}");
            return irealRes;
        }

        /// <summary>
        /// Lists the target directory one level deep through Open; it differs from Refresh only in
        /// the log text.
        /// </summary>
        public int Navigation(string deviceId, string remotePath, string appIdentifier = null)
        {
            var irealRes = this.Open(deviceId, remotePath, false, appIdentifier);
            LoggerHelper.Info($"IDeviceFileManageService.Navigation Open return {irealRes}");
            return irealRes;
        }

        /// <summary>
        /// Lists remotePath, recursively when deep is true, after confirming the path exists. A
        /// result of 0 raises the success event, a positive result raises the failure event, and
        /// negative codes from this method's own checks raise neither.
        /// </summary>
        public int Open(string deviceId, string remotePath, bool deep = false, string appIdentifier = null)
        {
            if (string.IsNullOrEmpty(deviceId) || string.IsNullOrEmpty(remotePath)) return -1;
            var fileManager = _appContext.GetFileManager();
            if (fileManager == null) return -2;
            if (!fileManager.PathIsExist(deviceId, remotePath, appIdentifier)) return -3;
            var lstFileInfos = new List<FileInfo>();//存放当前远程路径下的文件集合
            var irealRes = fileManager.GetDirInfoExA(deviceId, remotePath, ref lstFileInfos, deep, appIdentifier);
            LoggerHelper.Info($"IDeviceFileManageService.Open fileManager.GetDirInfoExA return {irealRes}");
            if (irealRes > 0)
            {
                FileManagerOperatorFailedEvent?.Invoke(this, irealRes);
            }
            if (irealRes == 0)
            {
                FileManagerOperatorSuccessEvent?.Invoke(this);
            }
            return irealRes;
        }

        /// <summary>
        /// Renames oldPath to newPath on the device; only deviceId and oldPath are checked for
        /// emptiness, and there is no appIdentifier parameter.
        /// </summary>
        public int Rename(string deviceId, string oldPath, string newPath)
        {
            if (string.IsNullOrEmpty(deviceId) || string.IsNullOrEmpty(oldPath)) return -1;
            var fileManager = _appContext.GetFileManager();
            if (fileManager == null) return -2;
            var irealRes = fileManager.RenameFile(deviceId, oldPath, newPath);
            LoggerHelper.Info($"IDeviceFileManageService.Rename fileManager.RenameFile return {irealRes}");
            if (irealRes > 0)
            {
                FileManagerOperatorFailedEvent?.Invoke(this, irealRes);
            }
            return irealRes;
        }
        /// <summary>
        /// Asks the device to run the file at remotePath; positive results are reported through the
        /// failure event.
        /// </summary>
        public int ExecuteFile(string deviceId, string remotePath, string appIdentifier = null)
        {
            if (string.IsNullOrEmpty(deviceId) || string.IsNullOrEmpty(remotePath)) return -1;
            var fileManager = _appContext.GetFileManager();
            if (fileManager == null) return -2;
            var irealRes = fileManager.ExecuteFile(deviceId, remotePath, appIdentifier);
            LoggerHelper.Info($"IDeviceFileManageService.ExecuteFile fileManager.ExecuteFile return {irealRes}");
            if (irealRes > 0)
            {
                FileManagerOperatorFailedEvent?.Invoke(this, irealRes);
            }
            return irealRes;
        }
        
        /// <summary>
        /// isDir selects the call: true (the default) uses DeleteFileOrDictionary, false uses
        /// DeleteFile.
        /// </summary>
        public int Delete(string deviceId, string remotePath, bool isDir = true, string appIdentifier = null)
        {
            if (string.IsNullOrEmpty(deviceId) || string.IsNullOrEmpty(remotePath)) return -1;
            var fileManager = _appContext.GetFileManager();
            if (fileManager == null) return -2;
            var irealRes = isDir ? fileManager.DeleteFileOrDictionary(deviceId, remotePath, appIdentifier) :
                                fileManager.DeleteFile(deviceId, remotePath, appIdentifier);
            LoggerHelper.Info($"IDeviceFileManageService.Delete {(isDir? "fileManager.DeleteFileOrDictionary" : "fileManager.DeleteFile")} return {irealRes}");
            if (irealRes > 0)
            {
                FileManagerOperatorFailedEvent?.Invoke(this, irealRes);
            }
            return irealRes;
        }

        /// <summary>
        /// Forwards a stop request for the device's file transfers; it returns nothing, so empty
        /// input or a missing file manager is ignored silently.
        /// </summary>
        public void StopIOFile(string deviceId)
        {
            if (string.IsNullOrEmpty(deviceId)) return;
            var fileManager = _appContext.GetFileManager();
            if (fileManager == null) return;
            fileManager.StopIOFileList(deviceId);
        }
        /// <summary>
        /// Checks whether a remote path exists, returning 0 or -3; no event is raised.
        /// </summary>
        public int RemotePathIsExist(string deviceId, string remotePath, string appIdentifier = null)
        {
            if (string.IsNullOrEmpty(deviceId) || string.IsNullOrEmpty(remotePath)) return -1;
            var fileManager = _appContext.GetFileManager();
            if (fileManager == null) return -2;
            var bExisted = fileManager.PathIsExist(deviceId, remotePath, appIdentifier);
            // After the first check fails, the loop retries while nTryCnt++ < 3 (counter values 0,
            // 1 and 2), so PathIsExist is called at most four times with no delay between calls.
            var nTryCnt = 0;
            while (!bExisted && nTryCnt++ < 3)
            {
                bExisted = fileManager.PathIsExist(deviceId, remotePath, appIdentifier);
            }
            LoggerHelper.Info($"IDeviceFileManageService.RemotePathIsExist fileManager.PathIsExist return {bExisted}");
            if (!bExisted)
            {
                return -3;
            }
            return 0;
        }

        /// <summary>
        /// Passes the request straight to the file manager and does nothing if none is available.
        /// </summary>
        public void CleanAppIdentifierHanderCache()
        {
            var fileManager = _appContext.GetFileManager();
            if (fileManager == null) return;
            fileManager.CleanAppIdentifierHanderCache();
        }
        #endregion

        #region IHandle
        /// <summary>
        /// Each Handle method passes the aggregator's message unchanged to the event of the same
        /// kind, with this service as sender; when no handler is attached, the message is dropped.
        /// </summary>
        public void Handle(LoadFilesProgressInfo message)
        {
            this.LoadFilesProgressEvent?.Invoke(this, message);
        }

        public void Handle(LoadFilesStartMessage message)
        {
            this.LoadFilesStartEvent?.Invoke(this, message);
        }

        public void Handle(LoadFilesEndMessage message)
        {
            this.LoadFilesEndEvent?.Invoke(this, message);
        }
        public void Handle(LoadFilesSuccessMessage message)
        {
            this.LoadFilesSuccessEvent?.Invoke(this, message);
        }

        public void Handle(LoadFilesFailedMessage message)
        {
            this.LoadFilesFailedEvent?.Invoke(this, message);
        }

        public void Handle(LoadFileProgressMessage message)
        {
            this.LoadFileProgressEvent?.Invoke(this, message);
        }

        public void Handle(LoadFileStartMessage message)
        {
            this.LoadFileStartEvent?.Invoke(this, message);
        }

        public void Handle(LoadFileEndMessage message)
        {
            this.LoadFileEndEvent?.Invoke(this, message);
        }

        public void Handle(LoadFileSuccessMessage message)
        {
            this.LoadFileSuccessEvent?.Invoke(this, message);
        }

        public void Handle(LoadFileFailedMessage message)
        {
            this.LoadFileFailedEvent?.Invoke(this, message);
        }

        /// <summary>
        /// Scan messages are the one case where the event name differs from the message name: they
        /// surface as CheckRemotePathEvent.
        /// </summary>
        public void Handle(ScanFileMessage message)
        {
            this.CheckRemotePathEvent?.Invoke(this, message);
        }

        /// <summary>
        /// The IProgressor callbacks do nothing; progress reaches listeners only through the
        /// relayed messages above.
        /// </summary>
        public void OnProgressStarted(object obj) { }
        public void OnProgressCompleted(object obj) { }
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args) { }
        public void OnProgressFailuring(int iError, ref object obj) { }
        public void OnProgressFailured(int iError, object obj) { }
        public void OnProgressSucceed(object obj) { }
        /// <summary>
        /// Always reports true when asked about cancellation.
        /// </summary>
        public bool OnProgressCancelled() { return true;}
        #endregion
    }
}
