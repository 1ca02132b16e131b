// The lost piece of the partial class AndroidBackupAndRestoreService (006 Service/Backup): the handler its Init
// subscribes to the backup engine's one event and its Dispose unsubscribes. Written from the events the class
// declares: each kind of engine message is raised as the event of that kind, with the engine as sender.
using CYSAREX.Foundation.Message.AndroidDevice;

namespace CYSAREX.Service.Service.Backup
{
    public partial class AndroidBackupAndRestoreService
    {
        private void _AndroidBackupAndRestoreManager_AndroidDeviceBackupAndRestoreBaseEvent(object sender, AndroidDeviceBackupAndRestoreBaseMessage arg)
        {
            switch (arg)
            {
                case AndroidDeviceBuackupUnlockAndConfirmMessage m: AndroidDeviceBuackupUnlockAndConfirmEvent?.Invoke(sender, m); break;
                case AndroidDeviceBuackupNeedPasswordMessage m: AndroidDeviceBuackupNeedPasswordEvent?.Invoke(sender, m); break;
                case AndroidDeviceRestoreUnlockAndConfirmMessage m: AndroidDeviceRestoreUnlockAndConfirmEvent?.Invoke(sender, m); break;
                case AndroidDeviceRebootNeedWaitMessage m: AndroidDeviceRebootNeedWaitEvent?.Invoke(sender, m); break;
                case AndroidDeviceBuackupInputWrongPasswordMessage m: AndroidDeviceBuackupInputWrongPasswordEvent?.Invoke(sender, m); break;
                case AndroidDeviceBuackupConfirmMessage m: AndroidDeviceBuackupConfirmEvent?.Invoke(sender, m); break;
                case AndroidDeviceBuackupCancelMessage m: AndroidDeviceBuackupCancelEvent?.Invoke(sender, m); break;
                case AndroidDeviceBuackupEndMessage m: AndroidDeviceBuackupEndEvent?.Invoke(sender, m); break;
                case AndroidDeviceRestoreConfirmMessage m: AndroidDeviceRestoreConfirmEvent?.Invoke(sender, m); break;
                case AndroidDeviceRestoreCancelMessage m: AndroidDeviceRestoreCancelEvent?.Invoke(sender, m); break;
                case AndroidDeviceRestoreEndMessage m: AndroidDeviceRestoreEndEvent?.Invoke(sender, m); break;
                case AndroidDeviceProcessingWaitedForReconnectMessage m: AndroidDeviceProcessingWaitedForReconnectEvent?.Invoke(sender, m); break;
            }
        }
    }
}
