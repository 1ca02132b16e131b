/*
 * Defines the contract for tracking connected Android devices. Each device gets a context with its
 * name, connect mode and properties, and the service raises connect, authorization, disconnect and
 * debug-mode events. It also runs operations on one device, such as file push and pull. Methods
 * that take a serial string pick the device by that key, and GetAndroidDeviceSerialKey turns a
 * context back into it.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Foundation.Message.AndroidDevice;
using CYSAREX.Foundation.Data;
using CYSAREX.Foundation.Data.AndroidDevice;

namespace CYSAREX.Service.Service.AndroidDevice
{
    /// <summary>
    /// Handler signature for debug-mode changes, carrying an AndroidDeviceDebugModeChangedMessage
    /// to subscribers.
    /// </summary>
    public delegate void AndroidDeviceDebugModeChangedEventHandler(object sender, AndroidDeviceDebugModeChangedMessage arg);
    
    public interface IAndroidContext
    {
         String NameWithType { get; set; }
         AndroidDeviceConnectMode ConnectMode { get; }
         AndroidDeviceProperty AndroidDeviceProperty { get; }
    }

    public interface IAndroidDeviceService : IDisposable
    {
        event AndroidDeviceDriverInstallFinishHandler AndroidDeviceDriverInstallFinishEvent;
        event AndroidDeviceConnectHandler AndroidDeviceConnectEvent;
        event AndroidDeviceAuthorizedHandler AndroidDeviceAuthorizedEvent;
        event AndroidDeviceUnauthorizedHandler AndroidDeviceUnauthorizedEvent;
        event AndroidDeviceDisconnectHandler AndroidDeviceDisconnectEvent;
        event AndroidDeviceDebugModeChangedEventHandler AndroidDeviceDebugModeChangedEvent;
        /// <summary>
        /// Contexts can be read from this list, or looked up one at a time by serial key or as the
        /// active device.
        /// </summary>
        List<IAndroidContext> Devices { get; }
        Boolean AndroidSeviceInstallDriverComplete { get; }
        Int32 InstallDriverAndStrartADBSevice();
        void StartListenningAndroidDevice();
        Int32 AdbKillOtherADB();
        Int32 PopupAndroidDaviceAuthenticate(String serialKey);
        Boolean IsMultiDeviceConnected();
        Boolean IsInstallPackageOnAndroidDevice(String serialNum, String appName);
        /// <summary>
        /// The result is unsigned, so free storage can never be reported as negative.
        /// </summary>
        UInt64 GetFreeStorageOnAndroidDevice(String serialNumber);
        void StartListenningDebugModeChanged();
        IAndroidContext GetAndroidContext(String serialKey);
        IAndroidContext GetActiveAndroidContext();
        String GetAndroidDeviceSerialKey(IAndroidContext android);
        Int32 PushFile(String serialNum, String localFile, String remoteFile);
        Int32 PullFile(String serialNum, String remoteFile, String localFile);
    }
}
