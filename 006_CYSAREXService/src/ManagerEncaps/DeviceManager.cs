using System;
using CYSAREX.Foundation.Data.Device;

namespace CYSAREX.Service.ManagerEncaps
{
    /// <summary>
    /// Thin pass-through over the engine's device manager: every call forwards unchanged to the
    /// instance taken from the application context, and engine messages reach the UI through the
    /// Action properties below.
    /// </summary>
    public class DeviceManager : ManagerBase, CYSAREX.Foundation.IEventDeviceManager
    {
        private CYSAREX.Foundation.IDeviceManager _iDeviceManager = null;

        public DeviceManager()
            : base()
        {
            // Resolved once at construction, so every call on this wrapper goes to the same engine
            // object; if the context returns null, each forwarding method throws on first use.
            _iDeviceManager = _AppContext.GetDeviceManager();
        }

        public int SubscribeNotification()
        {
            return _iDeviceManager.SubscribeNotification();
        }

        public int UnsubscribeNotification()
        {
            return _iDeviceManager.UnsubscribeNotification();
        }

        /// <summary>
        /// The timeout goes to the engine unchanged; its unit and how zero or negative values
        /// behave are up to the engine.
        /// </summary>
        public void RegisterDeviceConnectionListener(long trustConnectionTimeout)
        {
            _iDeviceManager.RegisterDeviceConnectionListener(trustConnectionTimeout);
        }

        public int RestartDevice(string deviceID)
        {
            return _iDeviceManager.RestartDevice(deviceID);
        }

        public int ShutdownDevice(string deviceID)
        {
            return _iDeviceManager.ShutdownDevice(deviceID);
        }

        public bool IsDeviceUnlocked(string deviceID)
        {
            return _iDeviceManager.IsDeviceUnlocked(deviceID);
        }
        
        public int SetupDevice(string deviceID)
        {
            return _iDeviceManager.SetupDevice(deviceID);
        }

        public DeviceBatteryProperty GetDeviceBatteryProperties(string deviceID)
        {
            return _iDeviceManager.GetDeviceBatteryProperties(deviceID);
        }

        public CYSAREX.Foundation.Data.Device.DeviceDiskProperty GetDeviceDiskProperties(string deviceID)
        {
            return _iDeviceManager.GetDeviceDiskProperties(deviceID);
        }

        public bool RenameDevice(string deviceID, string newName)
        {
            return _iDeviceManager.RenameDevice(deviceID, newName);
        }

        public string GetDeviceName(string deviceID)
        {
            return _iDeviceManager.GetDeviceName(deviceID);
        }

        public bool IsDeviceHandleValid(string deviceID)
        {
            return _iDeviceManager.IsDeviceHandleValid(deviceID);
        }

        public bool IsDeviceActived(string deviceID)
        {
            return _iDeviceManager.IsDeviceActived(deviceID);
        }

        public bool IsDeviceTrusted(string deviceID)
        {
            return _iDeviceManager.IsDeviceTrusted(deviceID);
        }

        public bool IsDevicePasswordProtected(string deviceID)
        {
            return _iDeviceManager.IsDevicePasswordProtected(deviceID);
        }

        public int IntoDeviceRecovery(string deviceID)
        {
            return _iDeviceManager.IntoDeviceRecovery(deviceID);
        }

        public int OutDeviceRecovery(string deviceID)
        {
            return _iDeviceManager.OutDeviceRecovery(deviceID);
        }

        public CYSAREX.Foundation.Data.Device.DeviceProperty GetDeviceProperties(string deviceID)
        {
            return _iDeviceManager.GetDeviceProperties(deviceID);
        }

        public CYSAREX.Foundation.Data.Device.DeviceDiskInfo GetDiskInfo(string deviceID, bool isNeedDetail)
        {
            return _iDeviceManager.GetDiskInfo(deviceID, isNeedDetail);
        }

        public string GetDevicePropertyString(string deviceID, string propertyName)
        {
            return _iDeviceManager.GetDevicePropertyString(deviceID, propertyName);
        }

        public bool IsDeviceOpeniCloud(string deviceID, CYSAREX.Foundation.Data.iCloud.iCloudType icloudType)
        {
            return _iDeviceManager.IsDeviceOpeniCloud(deviceID, icloudType);
        }

        public int DevicePasswordOperation(string deviceID, string oldPassword, string newPassword, BackupPasswordOperation operation)
        {
            return _iDeviceManager.DevicePasswordOperation(deviceID, oldPassword, newPassword, operation);
        }

        public bool ChangedDevicePassword(string deviceID, string oldPassword, string newPassword)
        {
            return _iDeviceManager.ChangedDevicePassword(deviceID, oldPassword, newPassword);
        }

        /// <summary>
        /// filterFlag and increment pass through as raw integers; their meaning and valid range are
        /// defined by the engine.
        /// </summary>
        public int DeviceBackup(string deviceID, string localPath, int filterFlag, int increment)
        {
            return _iDeviceManager.DeviceBackup(deviceID, localPath, filterFlag, increment);
        }
        public int DeviceRestore(string deviceID, string localPath, string passWord, DeviceRestoreTypeOptions restoreOption)
        {
            return _iDeviceManager.DeviceRestore(deviceID, localPath, passWord, restoreOption);
        }

        /// <summary>
        /// Enter and Leave are separate calls, so a caller that enters should leave on every path,
        /// including exceptions, or the section stays held as far as this wrapper is concerned.
        /// </summary>
        public void EnterBackupLimitedSection(string deviceId)
        {
            _iDeviceManager.EnterBackupLimitedSection(deviceId);
        }
        public void LeaveBackupLimitedSection(string deviceId)
        {
            _iDeviceManager.LeaveBackupLimitedSection(deviceId);
        }

        public void StopBackup(string deviceID)
        {
            _iDeviceManager.StopBackup(deviceID);
        }

        public int CheckFirmwareInfo(string deviceId)
        {
            return _iDeviceManager.CheckFirmwareInfo(deviceId);
        }

        /// <summary>
        /// Download, hash check, extract and repair take file paths from each other's outputs, so
        /// the caller must run them in that order with matching paths.
        /// </summary>
        public int DownloadFirmware(string deviceId, string firmwareURL, string savePath)
        {
            return _iDeviceManager.DownloadFirmware(deviceId, firmwareURL, savePath);
        }

        public int CheckFirmwareHash(string deviceId, string firmwareFile, string firmwareSHA1)
        {
            return _iDeviceManager.CheckFirmwareHash(deviceId, firmwareFile, firmwareSHA1);
        }

        public int ExtractFirmware(string deviceId, string firmwareFile, string extractDir)
        {
            return _iDeviceManager.ExtractFirmware(deviceId, firmwareFile, extractDir);
        }

        public int RepairNormal(string deviceId, string extractDir)
        {
            return _iDeviceManager.RepairNormal(deviceId, extractDir);
        }

        public int RepairAdvanced(string deviceId, string extractDir)
        {
            return _iDeviceManager.RepairAdvanced(deviceId, extractDir);
        }

        /// <summary>
        /// StopRepair and the two Cancel calls take no device id and so act on the engine as a
        /// whole, not one device.
        /// </summary>
        public void StopRepair()
        {
            _iDeviceManager.StopRepair();
        }

        public void CancelCheckFirmware()
        {
            _iDeviceManager.CancelCheckFirmware();
        }

        public void CancelDownloadFirmware()
        {
            _iDeviceManager.CancelDownloadFirmware();
        }

        public bool IsDeviceEncrypted(string deviceID)
        {
            return _iDeviceManager.IsDeviceEncrypted(deviceID);
        }
         
        /// <summary>
        /// Has a private setter and nothing here assigns it, so callers see null unless a derived
        /// or partial part sets it.
        /// </summary>
        public string BackupFolder { get; private set; }

        public Action<object> ActionBackupBegin { get; set; }
        public Action<object> ActionBackupProgressChanged { get; set; }
        public Action<object> ActionRestoreBegin { get; set; }
        public Action<object> ActionRestoreProgressChanged { get; set; }
        public Action<object> ActionDeviceDisconnect { get; set; }
        public Action<object> ActionBackupFinishOneFile { get; set; } 
        public Action<object> ActionBackupMoveFilesProgress { get; set; }  
        public Action<object> ActionBackupRemoveFilesProgress { get; set; }
        public Action<object> ActionNormalConnectSuccess { get; set; }
        public Action<object> ActionDFUConnectSuccess { get; set; }
        public Action<object> ActionRecoveryConnectSuccess { get; set; }
        public Action<object> ActionNormalDisconnectSuccess { get; set; }
        public Action<object> ActionTrustConnectFinish { get; set; }
        public Action<object> ActionTrustConnectBegin { get; set; }
        public Action<object> ActionRecoveryDisconnectSuccess { get; set; }
        public Action<object> ActionDFUDisconnectSuccess { get; set; }
        public Action<object> ActionBackupPasscodeShowed { get; set; }
        public Action<object> ActionDetectAppleDeviceDriveSuccess { get; set; }
        public Action<object> ActionDectyptBeginMessage { get; set; }
        public Action<object> ActionDectyptProgressMessage { get; set; }
        public Action<object> ActionDectyptFailedMessage { get; set; }
        public Action<object> ActionDectyptEndMessage { get; set; }
        /// <summary>
        /// The three UpdateDB actions are never invoked by BasementCallBack, so assigning them has
        /// no effect through this dispatcher.
        /// </summary>
        public Action<object> ActionUpdateDBBeginMessage { get; set; }
        public Action<object> ActionUpdateDBProgressMessage { get; set; }
        public Action<object> ActionUpdateDBFinishMessage { get; set; }
        /// <summary>
        /// Routes each engine message to the matching Action by exact runtime type; messages with
        /// no matching branch, and messages whose Action is unset, are dropped silently.
        /// </summary>
        protected override void BasementCallBack(object obj)
        {
            // The chain is else-if, so at most one Action fires per message; if one message type
            // ever derives from another, the earlier test wins and the later handler never sees
            // it.
            if (obj is CYSAREX.Foundation.Message.Device.DeviceBackupBeginMessage)
            {
                if (ActionBackupBegin != null)
                {
                    ActionBackupBegin(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DeviceBackingUpProgressMessage)
            {
                if (ActionBackupProgressChanged != null)
                {
                    ActionBackupProgressChanged(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DeviceRestoreBeginMessage)
            {
                if (ActionRestoreBegin != null)
                {
                    ActionRestoreBegin(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DeviceRestoreProgressMessage)
            {
                if (ActionRestoreProgressChanged != null)
                {
                    ActionRestoreProgressChanged(obj);
                }
            }
            else if (obj is CYSAREX.Service.Device.Message.DeviceDisconnectedMessage)
            {
                if (ActionDeviceDisconnect != null)
                {
                    ActionDeviceDisconnect(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DeviceBackupDidBackupFileMessage )
            {
                if (ActionBackupFinishOneFile != null)
                {
                    ActionBackupFinishOneFile(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DeviceBackupMoveFilesProgressMessage )
            {
                if (ActionBackupMoveFilesProgress != null)
                {
                    ActionBackupMoveFilesProgress(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DeviceBackupRemoveFilesProgressMessage)
            {
                if (ActionBackupRemoveFilesProgress != null)
                {
                    ActionBackupRemoveFilesProgress(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DeviceNormalConnectSuccessMessage)
            {
                if (ActionNormalConnectSuccess != null)
                {
                    ActionNormalConnectSuccess(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DeviceNormalDisconnectSuccessMessage)
            {
                if (ActionNormalDisconnectSuccess != null)
                {
                    ActionNormalDisconnectSuccess(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DeviceDfuConnectSuccessMessage)
            {
                if (ActionDFUConnectSuccess != null)
                {
                    ActionDFUConnectSuccess(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DeviceRecoveryConnectSuccessMessage)
            {
                if (ActionRecoveryConnectSuccess != null)
                {
                    ActionRecoveryConnectSuccess(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DeviceTrustConnectFinishMessage)
            {
                if (ActionTrustConnectFinish != null)
                {
                    ActionTrustConnectFinish(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DeviceTrustConnectStartMessage)
            {
                if (ActionTrustConnectBegin != null)
                {
                    ActionTrustConnectBegin(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DeviceRecoveryDisconnectSuccessMessage)
            {
                if (ActionRecoveryDisconnectSuccess != null)
                {
                    ActionRecoveryDisconnectSuccess(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DeviceDfuDisconnectSuccessMessage)
            {
                if (ActionDFUDisconnectSuccess != null)
                {
                    ActionDFUDisconnectSuccess(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DeviceBackupPasscodeShowedMessage)
            {
                if (ActionBackupPasscodeShowed != null)
                {
                    ActionBackupPasscodeShowed(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DetectAppleDeviceDriveSuccessMessage)
            {
                if (ActionDetectAppleDeviceDriveSuccess != null)
                {
                    ActionDetectAppleDeviceDriveSuccess(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DectyptBeginMessage)
            {
                if (ActionDectyptBeginMessage != null)
                {
                    ActionDectyptBeginMessage(obj);
                }
            }
            else if(obj is CYSAREX.Foundation.Message.Device.DectyptProgressMessage)
            {
                if (ActionDectyptProgressMessage != null)
                {
                    ActionDectyptProgressMessage(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DectyptFailedMessage)
            {
                if (ActionDectyptFailedMessage != null)
                {
                    ActionDectyptFailedMessage(obj);
                }
            }
            else if (obj is CYSAREX.Foundation.Message.Device.DectyptEndMessage)
            {
                if (ActionDectyptEndMessage != null)
                {
                    ActionDectyptEndMessage(obj);
                }
            }
        }

        #region --> 新加的接口
        public int DeviceBackupAll(string deviceID, string localPath, int filterFlag)
        {
             return _iDeviceManager.DeviceBackupAll(deviceID, localPath, filterFlag);
        }

        public void StopBackupAll(string deviceID)
        {
            _iDeviceManager.StopBackupAll(deviceID);
        }

        public void UpdateJsonDevInfo()
        {
            _iDeviceManager.UpdateJsonDevInfo();
        }

        /// <summary>
        /// Keyed by ecid rather than the deviceID string the other calls use.
        /// </summary>
        public int ReadRestoreLogCode(string ecid)
        {
            return _iDeviceManager.ReadRestoreLogCode(ecid);
        }

        public int KakaotalkDBMessageDectypt(string backupPath, int iDectyptType)
        {
            return _iDeviceManager.KakaotalkDBMessageDectypt(backupPath, iDectyptType);
        }

        public void KakaotalkDBDectyptStop()
        {
            _iDeviceManager.KakaotalkDBDectyptStop();
        }
        #endregion

        #region IDeviceManager Members

        public void SetActiveDevice(string deviceId)
        {
            _iDeviceManager.SetActiveDevice(deviceId);
        }

        public int DeviceiOS13PasswordRemove(string deviceID, string originalPassword,string newPassword)
        {
            return _iDeviceManager.DeviceiOS13PasswordRemove(deviceID, originalPassword, newPassword);
        }

        public int DeviceAppdataBackup(string deviceID, string localPath, CYSAREX.Foundation.RestoreAppType appType)
        {
            return _iDeviceManager.DeviceAppdataBackup(deviceID, localPath, appType);
        }

        public int DeviceAppdataRestore(string deviceID, string localPath, CYSAREX.Foundation.RestoreAppType appType)
        {
            return _iDeviceManager.DeviceAppdataRestore(deviceID, localPath, appType);
        }

        public int DeviceRestoerApp(string deviceID, CYSAREX.Foundation.RestoreAppType appType, string localPath)
        {
            return _iDeviceManager.DeviceRestoerApp(deviceID, appType, localPath);
        }

        public int DeviceReset(string deviceID)
        {
            return _iDeviceManager.DeviceReset(deviceID);
        }

        public int DeviceResetTime(string deviceID)
        {
            return _iDeviceManager.DeviceResetTime(deviceID);
        }

        public int DeviceErase(string deviceID)
        {
            return _iDeviceManager.DeviceErase(deviceID);
        }

        public int DeactivateDevice(string deviceID)
        {
            return _iDeviceManager.DeactivateDevice(deviceID);
        }

        #endregion
    }
}
