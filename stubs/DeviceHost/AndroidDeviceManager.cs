// A stand-in for the Android device toolkit's Common_Peldabex.AndroidDeviceManager (ADB driver installer, ADB
// server, device listener) and CYSAREX.Foundation.AndroidBackupRestoreManagerCreater (its WhatsApp backup and
// restore engine). Neither the toolkit nor ADB is part of this project: this host has no Android device attached,
// so no state change is ever raised, every call about a device fails with -1, and there is no backup engine
// (Create gives null, which AndroidBackupAndRestoreService.Init reports).
using CYSAREX.Foundation.Data.AndroidDevice;
using CYSAREX.Foundation.Message.AndroidDevice;

namespace Common_Peldabex
{
    public class AndroidDeviceManager : IAndroidDeviceManager
    {
        private static readonly AndroidDeviceManager instance = new AndroidDeviceManager();

        public static IAndroidDeviceManager Instance() { return instance; }

#pragma warning disable 67 // no device attaches, so the event is never raised
        public event AndroidDeviceStateChangedBaseHandler AndroidDeviceStateChangedEvent;
#pragma warning restore 67

        public void KillAndroidDeviceDriverInstaller() { } // no installer runs here
        public int InstallAndroidDeviceDriver() { return -1; } // no driver installer on this host
        public int StartAndroidDeviceAdbServer(bool arg0) { return -1; } // no ADB on this host
        public int StartListenAndroidDevice() { return -1; }
        public int AdbKillOtherADB() { return 0; } // no other ADB is running
        public int AndroidDeviceShowAuthenticate(string serialNumber) { return -1; }
        public bool CheckPackageExistOnAndroidDevice(string serialNum, string appName) { return false; }
        public ulong GetDeviceFreeStorage(string serialNumber) { return 0; }
        public int PushFile(string serialNum, string localFile, string remoteFile) { return -1; }
        public int PullFile(string serialNum, string remoteFile, string localFile) { return -1; }
    }
}

namespace CYSAREX.Foundation
{
    public static class AndroidBackupRestoreManagerCreater
    {
        public static IAndroidBackupAndRestoreManager Create() { return null; }
    }
}
