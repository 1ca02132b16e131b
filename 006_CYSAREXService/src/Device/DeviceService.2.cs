/*
 * Device service contract that lists devices, tracks an active one and answers per-device checks
 * by ID string: connection, lock, trust, activation, encryption and disk info. It also covers
 * recovery-mode entry and exit and backup-password operations. RefreshDataEvent and
 * ExitRecoveryModeCompleteEvent notify subscribers.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Foundation.Data;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Message.Device;

namespace CYSAREX.Service.Device
{
    public delegate void RefreshDataEventHandler(object sender, RefreshDataEventArgs args);

    /// <summary>
    /// Extends IDisposable, so whoever holds an instance disposes it when done.
    /// </summary>
    public interface IDeviceService:IDisposable
    {
        event RefreshDataEventHandler RefreshDataEvent;
        event ExitRecoveryModeCompleteEventHandler ExitRecoveryModeCompleteEvent;

        List<IDeviceContext> Devices { get; }

        IDeviceContext ActiveDevice { get; set; }

        IDeviceContext GetDevice(string deviceId);

        String GetDeviceID(IDeviceContext objContext);

        String GetDeviceType(IDeviceContext objContext);
        
        void StartListeningDevice();

        void ChangeDevice(IDeviceContext objContext);

        /// <summary>
        /// Exit takes a timeout and reports a Boolean through a callback; Enter returns an int and
        /// calls back with a Boolean and an Exception.
        /// </summary>
        void ExitRecoveryMode(IDeviceContext objContext, int iTimeOut, Action<Boolean> objSucceedAction);

        int EnterRecoveryMode(IDeviceContext objContext, Action<Boolean, Exception> callback);

        Boolean IsDeviceConnected(string deviceId);

        /// <summary>
        /// Unlike the other Is checks this returns void, so its answer cannot come back as a return
        /// value.
        /// </summary>
        void IsDeviceUnlocked(IDeviceContext objContext);

        Boolean IsDeviceRestartUnlock(String deviceID);

        Boolean IsDeviceEncrypted(String deviceID);

        Boolean ChangedDevicePassword(String deviceID, String originalPassword, String newPassword);

        Int32 DevicePasswordOperation(String deviceID, String originalPassword, String newPassword, BackupPasswordOperation operation);

        /// <summary>
        /// isNeedDetail defaults to false, so GetDiskInfo(id) is the same as GetDiskInfo(id,
        /// false).
        /// </summary>
        DeviceDiskInfo GetDiskInfo(String deviceID, Boolean isNeedDetail = false);

        String ProductTypeToModel(String strProductType);

        Boolean IsDeviceHandleValid(String deviceID);
        
        Boolean IsDeviceActived(String deviceID);

        Boolean IsDeviceTrusted(String deviceID);

        void SetCurrentDevice(IDeviceContext obj);
    }
}
