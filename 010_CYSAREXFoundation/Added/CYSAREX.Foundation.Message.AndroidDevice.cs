// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Message.AndroidDevice
{
    public class AndroidDeviceAuthorizedConnectMessage
    {
        public global::CYSAREX.Foundation.Data.AndroidDevice.AndroidDeviceProperty AndroidDeviceProperty { get; set; }
        public object Manufacturer { get; set; }
        public object ModeBefore { get; set; }
        public object ModeCurrent { get; set; }
        public object Model { get; set; }
        public object OSVersion { get; set; }
        public object SerialKey { get; set; }
        public object SerialNumber { get; set; }
    }
    public class AndroidDeviceBackupAndRestoreBaseMessage
    {
    }
    public class AndroidDeviceBuackupCancelMessage
    {
    }
    public class AndroidDeviceBuackupConfirmMessage
    {
    }
    public class AndroidDeviceBuackupEndMessage
    {
    }
    public class AndroidDeviceBuackupInputWrongPasswordMessage
    {
    }
    public class AndroidDeviceBuackupNeedPasswordMessage
    {
    }
    public class AndroidDeviceBuackupUnlockAndConfirmMessage
    {
    }
    public class AndroidDeviceConnectCompleteMessage
    {
        public bool Authorized { get; set; }
        public object Manufacturer { get; set; }
        public object ModeBefore { get; set; }
        public object ModeCurrent { get; set; }
        public object Model { get; set; }
        public object OSVersion { get; set; }
        public object SerialKey { get; set; }
        public object SerialNumber { get; set; }
    }
    public class AndroidDeviceDisconnectMessage
    {
        public object SerialKey { get; set; }
        public object SerialNumber { get; set; }
    }
    public class AndroidDeviceDriverInstallFinishMessage
    {
        public bool Connected { get; set; }
    }
    public class AndroidDeviceOfflineConnectMessage
    {
        public object Manufacturer { get; set; }
        public object ModeBefore { get; set; }
        public object ModeCurrent { get; set; }
        public object Model { get; set; }
        public object OSVersion { get; set; }
        public object SerialKey { get; set; }
        public object SerialNumber { get; set; }
    }
    public class AndroidDeviceProcessingWaitedForReconnectMessage
    {
    }
    public class AndroidDeviceRebootNeedWaitMessage
    {
    }
    public class AndroidDeviceRestoreCancelMessage
    {
    }
    public class AndroidDeviceRestoreConfirmMessage
    {
    }
    public class AndroidDeviceRestoreEndMessage
    {
    }
    public class AndroidDeviceRestoreUnlockAndConfirmMessage
    {
    }
    public class AndroidDeviceStateChangedBaseMessage
    {
        public object Manufacturer { get; set; }
        public object ModeBefore { get; set; }
        public object ModeCurrent { get; set; }
        public object Model { get; set; }
        public object OSVersion { get; set; }
        public object SerialKey { get; set; }
        public object SerialNumber { get; set; }
    }
    public class AndroidDeviceUnauthorizedConnectMessage
    {
        public object Manufacturer { get; set; }
        public object ModeBefore { get; set; }
        public object ModeCurrent { get; set; }
        public object Model { get; set; }
        public object OSVersion { get; set; }
        public object SerialKey { get; set; }
        public object SerialNumber { get; set; }
    }
}
