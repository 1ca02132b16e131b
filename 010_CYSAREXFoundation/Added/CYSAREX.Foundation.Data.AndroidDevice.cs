// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Airplay;
using CYSAREX.Foundation.Data.AndroidBackup;
using CYSAREX.Foundation.Data.AndroidDevice;
using CYSAREX.Foundation.Data.App;
using CYSAREX.Foundation.Data.AppFile;
using CYSAREX.Foundation.Data.Attachment;
using CYSAREX.Foundation.Data.Backup;
using CYSAREX.Foundation.Data.BaseDataService;
using CYSAREX.Foundation.Data.Book;
using CYSAREX.Foundation.Data.Bookmark;
using CYSAREX.Foundation.Data.Calendar;
using CYSAREX.Foundation.Data.Contact;
using CYSAREX.Foundation.Data.Contract;
using CYSAREX.Foundation.Data.DataTransfer;
using CYSAREX.Foundation.Data.DecreaseSqlite;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Data.File;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Data.Message;
using CYSAREX.Foundation.Data.Message.Apple;
using CYSAREX.Foundation.Data.Note;
using CYSAREX.Foundation.Data.Photo;
using CYSAREX.Foundation.Data.ProfilesTrust;
using CYSAREX.Foundation.Data.RawDB;
using CYSAREX.Foundation.Data.Reminder;
using CYSAREX.Foundation.Data.Restore;
using CYSAREX.Foundation.Data.Voice;
using CYSAREX.Foundation.Diagnostics;
using CYSAREX.Foundation.Enums;
using CYSAREX.Foundation.Helper;
using CYSAREX.Foundation.Message.AndroidDevice;
using CYSAREX.Foundation.Message.App;
using CYSAREX.Foundation.Message.Book;
using CYSAREX.Foundation.Message.Bookmark;
using CYSAREX.Foundation.Message.Contact;
using CYSAREX.Foundation.Message.Device;
using CYSAREX.Foundation.Message.Photo;
using CYSAREX.Foundation.Utility;
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.AndroidDevice
{
    public class AndroidDeviceDebugModeChangedMessage
    {
        public object Manufacturer { get; set; }
        public object ModeBefore { get; set; }
        public object ModeCurrent { get; set; }
        public object Model { get; set; }
        public bool OpenDebugMode { get; set; }
        public object OSVersion { get; set; }
        public object SerialKey { get; set; }
        public object SerialNumber { get; set; }
    }
    public class AndroidDeviceGetSerialKeyMessage
    {
        public object SerialKey { get; set; }
    }
    public static class AndroidDeviceManager
    {
        public static global::CYSAREX.Foundation.Data.AndroidDevice.IAndroidDeviceManager Instance() { throw new System.NotImplementedException(); }
    }
    public class AndroidDeviceManufacture
    {
    }
    public class AndroidDeviceOfflineConnectChangedMessage
    {
        public object SerialKey { get; set; }
    }
    public class AndroidDeviceProperty
    {
        public bool Authorized { get; set; }
        public bool Connected { get; set; }
        public global::CYSAREX.Foundation.Data.AndroidDevice.AndroidDeviceManufacture DeviceManufacture { get; set; }
        public string DeviceName { get; set; }
        public object DeviceOSVersion { get; set; }
        public object DeviceProductModel { get; set; }
        public object SerialNumber { get; set; }
    }
    public interface IAndroidDeviceManager
    {
        int AdbKillOtherADB();
        int AndroidDeviceShowAuthenticate(string serialNumber);
        event System.Action<object> AndroidDeviceStateChangedEvent;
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
