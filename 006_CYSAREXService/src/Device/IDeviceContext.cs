/*
 * Defines the connection states a device can report and the contract for one device's mode, trust,
 * lock, naming and hardware details.
 */
using System;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Enum;

namespace CYSAREX.Service.Device
{
    public enum DeviceMode
    {
        Normal,
        Dfu,
        Recovery,
        ExitRecovering,
        Disconnect,
    }

    public interface IDeviceContext
    {
        DeviceMode Mode { get; }
        Boolean IsTrust { get; }
        Boolean IsLocked { get; }
        /// <summary>
        /// Naming, type, firmware and disk info can be set, while mode, trust and lock stay
        /// read-only.
        /// </summary>
        String NameWithType { get; set; }
        String DeviceType { get; set; }
        DeviceProperty Property { get; }
        DeviceFirmwareInfo FirmwareInfo { get; set; }
        DeviceDiskInfo DiskInfo { get; set; }
    }
}
