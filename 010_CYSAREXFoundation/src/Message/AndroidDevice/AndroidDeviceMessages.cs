// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Message.AndroidDevice
{
    public class AndroidDeviceAuthorizedConnectMessage
    {
        public global::CYSAREX.Foundation.Data.AndroidDevice.AndroidDeviceProperty AndroidDeviceProperty { get; set; }
        public string Manufacturer { get; set; }
        public global::CYSAREX.Foundation.Message.AndroidDevice.AndroidDeviceConnectMode ModeBefore { get; set; }
        public global::CYSAREX.Foundation.Message.AndroidDevice.AndroidDeviceConnectMode ModeCurrent { get; set; }
        public string Model { get; set; }
        public string OSVersion { get; set; }
        public string SerialKey { get; set; }
        public string SerialNumber { get; set; }
    }
    public class AndroidDeviceBackupAndRestoreBaseMessage
    {
    }
    public class AndroidDeviceBuackupCancelMessage : AndroidDeviceBackupAndRestoreBaseMessage
    {
    }
    public class AndroidDeviceBuackupConfirmMessage : AndroidDeviceBackupAndRestoreBaseMessage
    {
    }
    public class AndroidDeviceBuackupEndMessage : AndroidDeviceBackupAndRestoreBaseMessage
    {
    }
    public class AndroidDeviceBuackupInputWrongPasswordMessage : AndroidDeviceBackupAndRestoreBaseMessage
    {
    }
    public class AndroidDeviceBuackupNeedPasswordMessage : AndroidDeviceBackupAndRestoreBaseMessage
    {
    }
    public class AndroidDeviceBuackupUnlockAndConfirmMessage : AndroidDeviceBackupAndRestoreBaseMessage
    {
    }
    public class AndroidDeviceConnectCompleteMessage
    {
        public bool Authorized { get; set; }
        public string Manufacturer { get; set; }
        public global::CYSAREX.Foundation.Message.AndroidDevice.AndroidDeviceConnectMode ModeBefore { get; set; }
        public global::CYSAREX.Foundation.Message.AndroidDevice.AndroidDeviceConnectMode ModeCurrent { get; set; }
        public string Model { get; set; }
        public string OSVersion { get; set; }
        public string SerialKey { get; set; }
        public string SerialNumber { get; set; }
    }
    public class AndroidDeviceDisconnectMessage
    {
        public string SerialKey { get; set; }
        public string SerialNumber { get; set; }
    }
    public class AndroidDeviceDriverInstallFinishMessage
    {
        public bool Connected { get; set; }
    }
    public class AndroidDeviceOfflineConnectMessage
    {
        public string Manufacturer { get; set; }
        public global::CYSAREX.Foundation.Message.AndroidDevice.AndroidDeviceConnectMode ModeBefore { get; set; }
        public global::CYSAREX.Foundation.Message.AndroidDevice.AndroidDeviceConnectMode ModeCurrent { get; set; }
        public string Model { get; set; }
        public string OSVersion { get; set; }
        public string SerialKey { get; set; }
        public string SerialNumber { get; set; }
    }
    public class AndroidDeviceProcessingWaitedForReconnectMessage : AndroidDeviceBackupAndRestoreBaseMessage
    {
    }
    public class AndroidDeviceRebootNeedWaitMessage : AndroidDeviceBackupAndRestoreBaseMessage
    {
    }
    public class AndroidDeviceRestoreCancelMessage : AndroidDeviceBackupAndRestoreBaseMessage
    {
    }
    public class AndroidDeviceRestoreConfirmMessage : AndroidDeviceBackupAndRestoreBaseMessage
    {
    }
    public class AndroidDeviceRestoreEndMessage : AndroidDeviceBackupAndRestoreBaseMessage
    {
    }
    public class AndroidDeviceRestoreUnlockAndConfirmMessage : AndroidDeviceBackupAndRestoreBaseMessage
    {
    }
    public class AndroidDeviceStateChangedBaseMessage
    {
        public string Manufacturer { get; set; }
        public global::CYSAREX.Foundation.Message.AndroidDevice.AndroidDeviceConnectMode ModeBefore { get; set; }
        public global::CYSAREX.Foundation.Message.AndroidDevice.AndroidDeviceConnectMode ModeCurrent { get; set; }
        public string Model { get; set; }
        public string OSVersion { get; set; }
        public string SerialKey { get; set; }
        public string SerialNumber { get; set; }
    }
    public class AndroidDeviceUnauthorizedConnectMessage
    {
        public string Manufacturer { get; set; }
        public global::CYSAREX.Foundation.Message.AndroidDevice.AndroidDeviceConnectMode ModeBefore { get; set; }
        public global::CYSAREX.Foundation.Message.AndroidDevice.AndroidDeviceConnectMode ModeCurrent { get; set; }
        public string Model { get; set; }
        public string OSVersion { get; set; }
        public string SerialKey { get; set; }
        public string SerialNumber { get; set; }
    }
}
