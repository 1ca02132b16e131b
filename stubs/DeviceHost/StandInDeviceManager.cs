// The device manager of DeviceHost (a stand-in for the device toolkit). It reports the stand-in device (a folder,
// see StandInDevice) as connected, trusted and in normal mode once the host subscribes to notifications, and
// answers property, disk, lock and rename questions from the folder. What needs a real phone and Apple's
// services (backup, restore, firmware, repair, recovery, erase, passwords, developer image) the stand-in device
// cannot do: those calls answer -1 (or false) and change nothing.
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Message.Device;

namespace CYSAREX.Implement
{
    public class StandInDeviceManager : IDeviceManager
    {
        private const int Unsupported = -1;
        private readonly StandInDevice _device;
        private readonly IEventAggregator _aggregator;
        private bool _subscribed;

        public StandInDeviceManager(StandInDevice device, IEventAggregator aggregator)
        {
            _device = device;
            _aggregator = aggregator;
        }

        public string ActiveDeviceId { get; private set; }

        private bool IsDevice(string deviceID) => _subscribed && deviceID == _device.DeviceID;

        public void RegisterDeviceConnectionListener(long trustConnectionTimeout)
        {
        }

        /// <summary>From here on the device counts as plugged in: its connection is announced at once.</summary>
        public int SubscribeNotification()
        {
            _subscribed = true;
            _aggregator.Publish(new DeviceNormalConnectSuccessMessage { DeviceID = _device.DeviceID, IsLocked = _device.Locked });
            return 0;
        }

        public int UnsubscribeNotification()
        {
            if (!_subscribed) return 0;
            _subscribed = false;
            _aggregator.Publish(new DeviceNormalDisconnectSuccessMessage { DeviceID = _device.DeviceID });
            return 0;
        }

        public void SetActiveDevice(string deviceId) => ActiveDeviceId = deviceId;
        public DeviceProperty GetDeviceProperties(string deviceID) => IsDevice(deviceID) ? _device.Properties : null;
        public string GetDeviceName(string deviceID) => IsDevice(deviceID) ? _device.Properties.DeviceName : null;

        public string GetDevicePropertyString(string deviceID, string propertyName)
        {
            if (!IsDevice(deviceID)) return null;
            return typeof(DeviceProperty).GetProperty(propertyName)?.GetValue(_device.Properties) as string;
        }

        /// <summary>Capacity from device.json; what is free is the capacity less what the device's files take.</summary>
        public DeviceDiskInfo GetDiskInfo(string deviceID, bool isNeedDetail)
        {
            if (!IsDevice(deviceID)) return null;
            long capacity = _device.TotalDiskCapacity;
            return new DeviceDiskInfo { TotalDiskCapacity = capacity, TotalDataAvailable = capacity - _device.UsedSpace };
        }

        public bool RenameDevice(string deviceID, string newName)
        {
            if (!IsDevice(deviceID) || string.IsNullOrEmpty(newName)) return false;
            _device.SetProperty("DeviceName", newName);
            return true;
        }

        public bool IsDeviceHandleValid(string deviceID) => IsDevice(deviceID);
        public bool IsDeviceActived(string deviceID) => IsDevice(deviceID);
        public bool IsDeviceTrusted(string deviceID) => IsDevice(deviceID);
        public bool IsDeviceUnlocked(string deviceID) => IsDevice(deviceID) && !_device.Locked;
        public bool IsDeviceEncrypted(string deviceID) => IsDevice(deviceID) && _device.Encrypted;
        public bool IsDevicePasswordProtected(string strDeviceID) => IsDevice(strDeviceID) && _device.Locked;
        public bool IsDeviceOpeniCloud(string deviceID, CYSAREX.Foundation.Data.iCloud.iCloudType icloudType) => false;
        public DeviceBatteryProperty GetDeviceBatteryProperties(string deviceID) => null;
        public DeviceDiskProperty GetDeviceDiskProperties(string deviceID) => null;
        public void UpdateJsonDevInfo()
        {
        }

        public void CancelCheckFirmware()
        {
        }
        public void CancelDownloadFirmware()
        {
        }
        public void EnterBackupLimitedSection(string deviceId)
        {
        }
        public void LeaveBackupLimitedSection(string deviceId)
        {
        }
        public void KakaotalkDBDectyptStop()
        {
        }
        public void StopBackup(string deviceID)
        {
        }
        public void StopBackupAll(string deviceID)
        {
        }
        public void StopRepair()
        {
        }
        public bool ChangedDevicePassword(string deviceID, string oldPassword, string newPassword) => false;
        public int CheckFirmwareHash(string deviceId, string firmwareFile, string firmwareSHA1) => Unsupported;
        public int CheckFirmwareInfo(string deviceId) => Unsupported;
        public int DeactivateDevice(string deviceID) => Unsupported;
        public int DeviceAppdataBackup(string deviceID, string localPath, RestoreAppType appType) => Unsupported;
        public int DeviceAppdataRestore(string deviceID, string localPath, RestoreAppType appType) => Unsupported;
        public int DeviceBackup(string deviceID, string localPath, int filterFlag, int increment) => Unsupported;
        public int DeviceBackupAll(string deviceID, string localPath, int filterFlag) => Unsupported;
        public int DeviceBackupiTunesOnly(string strDeviceID, string folder, bool isIncrement) => Unsupported;
        public int DeviceErase(string deviceID) => Unsupported;
        public int DeviceiOS13PasswordRemove(string deviceID, string originalPassword, string newPassword) => Unsupported;
        public int DevicePasswordOperation(string deviceID, string oldPassword, string newPassword, BackupPasswordOperation operation) => Unsupported;
        public int DeviceReset(string deviceID) => Unsupported;
        public int DeviceResetTime(string deviceID) => Unsupported;
        public int DeviceRestoerApp(string deviceID, RestoreAppType appType, string localPath) => Unsupported;
        public int DeviceRestore(string deviceID, string localPath, string passWord, DeviceRestoreTypeOptions restoreOption) => Unsupported;
        public int DownloadFirmware(string deviceId, string firmwareURL, string savePath) => Unsupported;
        public int ExtractFirmware(string deviceId, string firmwareFile, string extractDir) => Unsupported;
        public int IntoDeviceRecovery(string deviceID) => Unsupported;
        public int KakaotalkDBMessageDectypt(string backupPath, int iDectyptType) => Unsupported;
        public int MountDeveloperImage(string deviceId, string strFileName) => Unsupported;
        public int OutDeviceRecovery(string deviceID) => Unsupported;
        public int ReadRestoreLogCode(string ecid) => Unsupported;
        public int RepairAdvanced(string deviceId, string extractDir) => Unsupported;
        public int RepairNormal(string deviceId, string extractDir) => Unsupported;
        public int RestartDevice(string deviceID) => Unsupported;
        public int SetupDevice(string deviceID) => Unsupported;
        public int ShutdownDevice(string deviceID) => Unsupported;
    }
}
