/*
 * Declares the handler signatures for Android device events. Each takes the sender as Object plus
 * one message type, so a subscriber's method must accept that type, or a base class of it through
 * delegate variance.
 */
using System;

namespace CYSAREX.Foundation.Message.AndroidDevice
{
    /// <summary>
    /// Connection-state handlers, one per outcome: connect complete, disconnect, unauthorized,
    /// authorized and offline.
    /// </summary>
    public delegate void AndroidDeviceConnectHandler(Object sender, AndroidDeviceConnectCompleteMessage arg);
    public delegate void AndroidDeviceDisconnectHandler(Object sender, AndroidDeviceDisconnectMessage arg);
    public delegate void AndroidDeviceUnauthorizedHandler(Object sender, AndroidDeviceUnauthorizedConnectMessage arg);
    public delegate void AndroidDeviceAuthorizedHandler(Object sender, AndroidDeviceAuthorizedConnectMessage arg);
    public delegate void AndroidDeviceOfflineConnectHandler(Object sender, AndroidDeviceOfflineConnectMessage arg);

    /// <summary>
    /// Backup and restore handlers. They cover waiting for a reboot or reconnect, password requests
    /// and wrong passwords, on-device unlock and confirm steps, and cancel and end for both
    /// directions.
    /// </summary>
    public delegate void AndroidDeviceBackupAndRestoreBaseEventHandler(Object sender, AndroidDeviceBackupAndRestoreBaseMessage arg);
    public delegate void AndroidDeviceRebootNeedWaitEventHandler(Object sender, AndroidDeviceRebootNeedWaitMessage arg);
    public delegate void AndroidDeviceProcessingWaitedForReconnectEventHandler(Object sender, AndroidDeviceProcessingWaitedForReconnectMessage arg);
    public delegate void AndroidDeviceStateChangedBaseHandler(Object sender, AndroidDeviceStateChangedBaseMessage arg);
    public delegate void AndroidDeviceBuackupNeedPasswordEventHandler(Object sender, AndroidDeviceBuackupNeedPasswordMessage arg);
    public delegate void AndroidDeviceBuackupInputWrongPasswordEventHandler(Object sender, AndroidDeviceBuackupInputWrongPasswordMessage arg);
    public delegate void AndroidDeviceBuackupUnlockAndConfirmEventHandler(Object sender, AndroidDeviceBuackupUnlockAndConfirmMessage arg);
    public delegate void AndroidDeviceBuackupConfirmEventHandler(Object sender, AndroidDeviceBuackupConfirmMessage arg);
    public delegate void AndroidDeviceBuackupCancelEventHandler(Object sender, AndroidDeviceBuackupCancelMessage arg);
    public delegate void AndroidDeviceRestoreConfirmEventHandler(Object sender, AndroidDeviceRestoreConfirmMessage arg);
    public delegate void AndroidDeviceRestoreUnlockAndConfirmEventHandler(Object sender, AndroidDeviceRestoreUnlockAndConfirmMessage arg);
    public delegate void AndroidDeviceBuackupEndEventHandler(Object sender, AndroidDeviceBuackupEndMessage arg);
    public delegate void AndroidDeviceRestoreEndEventHandler(Object sender, AndroidDeviceRestoreEndMessage arg);
    public delegate void AndroidDeviceRestoreCancelEventHandler(Object sender, AndroidDeviceRestoreCancelMessage arg);

    /// <summary>
    /// Raised when driver installation finishes. Like the others it is a multicast delegate, so an
    /// event of this type calls every subscribed method in the order the methods were added.
    /// </summary>
    public delegate void AndroidDeviceDriverInstallFinishHandler(Object sender, AndroidDeviceDriverInstallFinishMessage arg);
}
