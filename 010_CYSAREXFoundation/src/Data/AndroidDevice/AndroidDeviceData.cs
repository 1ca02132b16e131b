// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.AndroidDevice
{
    public class AndroidDeviceDebugModeChangedMessage
    {
        public string Manufacturer { get; set; }
        public global::CYSAREX.Foundation.Message.AndroidDevice.AndroidDeviceConnectMode ModeBefore { get; set; }
        public global::CYSAREX.Foundation.Message.AndroidDevice.AndroidDeviceConnectMode ModeCurrent { get; set; }
        public string Model { get; set; }
        public bool OpenDebugMode { get; set; }
        public string OSVersion { get; set; }
        public string SerialKey { get; set; }
        public string SerialNumber { get; set; }
    }
    public class AndroidDeviceGetSerialKeyMessage
    {
        public string SerialKey { get; set; }
    }
    public enum AndroidDeviceManufacture
    {
    }
    public class AndroidDeviceOfflineConnectChangedMessage
    {
        public string SerialKey { get; set; }
    }
    public class AndroidDeviceProperty
    {
        public bool Authorized { get; set; }
        public bool Connected { get; set; }
        public global::CYSAREX.Foundation.Data.AndroidDevice.AndroidDeviceManufacture DeviceManufacture { get; set; }
        public string DeviceName { get; set; }
        public string DeviceOSVersion { get; set; }
        public string DeviceProductModel { get; set; }
        public string SerialNumber { get; set; }
    }
    public interface IAndroidDeviceManager
    {
        int AdbKillOtherADB();
        int AndroidDeviceShowAuthenticate(string serialNumber);
        event global::CYSAREX.Foundation.Message.AndroidDevice.AndroidDeviceStateChangedBaseHandler AndroidDeviceStateChangedEvent;
        bool CheckPackageExistOnAndroidDevice(string serialNum, string appName);
        ulong GetDeviceFreeStorage(string serialNumber);
        int InstallAndroidDeviceDriver();
        void KillAndroidDeviceDriverInstaller();
        int PullFile(string serialNum, string remoteFile, string localFile);
        int PushFile(string serialNum, string localFile, string remoteFile);
        int StartAndroidDeviceAdbServer(bool arg0);
        int StartListenAndroidDevice();
    }
}
