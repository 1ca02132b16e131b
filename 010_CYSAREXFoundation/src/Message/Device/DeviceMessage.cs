/*
 * Declares handler signatures for firmware checking, firmware download, repair and leaving
 * recovery mode. Each pairs the sender with the message type for one stage, so a subscriber
 * receives a typed payload.
 */
using System;

namespace CYSAREX.Foundation.Message.Device
{
    /// <summary>
    /// Firmware check stages are started, info, completed and canceled. The download group below
    /// follows the same pattern, with progress in place of info.
    /// </summary>
    public delegate void CheckFirmwareStartedEventHandler(Object sender, DeviceCheckFirmwareStartedMessage msg);

    public delegate void CheckFirmwareInfoEventHandler(Object sender, DeviceCheckFirmwareInfoMessage msg);

    public delegate void CheckFirmwareCompletedEventHandler(Object sender, DeviceCheckFirmwareCompletedMessage msg);

    public delegate void CheckFirmwareCanceledEventHandler(Object sender, DeviceCheckFirmwareCanceledMessage msg);

    public delegate void DownloadFirmwareStartedEventHandler(Object sender, DeviceDownloadFirmwareStartedMessage msg);

    public delegate void DownloadFirmwareProgressEventHandler(Object sender, DeviceDownloadFirmwareProgressMessage msg);

    public delegate void DownloadFirmwareCompletedEventHandler(Object sender, DeviceDownloadFirmwareCompletedMessage msg);

    public delegate void DownloadFirmwareCanceledEventHandler(Object sender, DeviceDownloadFirmwareCanceledMessage msg);

    /// <summary>
    /// Repair has a main run with started, progress and completed. It also has counted variants, a
    /// check phase and an extract phase, each with its own message type.
    /// </summary>
    public delegate void RepairStartedEventHandler(Object sender, DeviceRepairStartedMessage msg);

    public delegate void RepairProgressEventHandler(Object sender, DeviceRepairProgressMessage msg);

    public delegate void RepairCompletedEventHandler(Object sender, DeviceRepairCompletedMessage msg);

    public delegate void RepairStartedCountEventHandler(Object sender,DeviceRepairStartedCountMessage msg);

    public delegate void RepairCompletedCountEventHandler(Object sender,DeviceRepairCompletedCountMessage msg);

    public delegate void RepairCheckStartedEventHandler(Object sender,DeviceRepairCheckStartedMessage msg);

    public delegate void RepairCheckProgressEventHandler(Object sender,DeviceRepairCheckProgressMessage msg);

    public delegate void RepairCheckCompletedEventHandler(Object sender,DeviceRepairCheckCompletedMessage msg);

    public delegate void RepairExtractStartedEventHandler(Object sender, DeviceRepairExtractStartedMessage msg);

    public delegate void RepairExtractProgressEventHandler(Object sender, DeviceRepairExtractProgressMessage msg);

    public delegate void RepairExtractCompletedEventHandler(Object sender, DeviceRepairExtractCompletedMessage msg);

    /// <summary>
    /// Unlike the rest, this handler takes plain EventArgs, so it carries no payload. The lowercase
    /// object is the same type as Object.
    /// </summary>
    public delegate void ExitRecoveryModeCompleteEventHandler(object sender, EventArgs args);
}
