/*
 * Holds per-device state for a connected device: identity, mode, trust and lock flags, properties,
 * firmware and disk info. All of it is settable properties with no logic beyond the constructor's
 * defaults.
 */
using CYSAREX.Foundation.Data.Device;

namespace CYSAREX.Service.Device
{
    public class DeviceContext : IDeviceContext
    {
        /// <summary>
        /// Flags start false and the two name strings start empty. DeviceID, DeviceName, Property
        /// and DiskInfo stay null, and RemainConnectCount stays 0, until a caller sets them.
        /// </summary>
        public DeviceContext()
        {
            IsTrust = false;
            IsLocked = false;
            ExitRecoveryHandled = false;
            NameWithType = string.Empty;
            FirmwareInfo = null;
            DeviceType = string.Empty;
        }

        public string DeviceID { get; set; }

        /// <summary>Connections the pipe client still counts for this device (NamedPipeTSFoundationManager).</summary>
        public int RemainConnectCount { get; set; }

        public string DeviceName { get; set; }

        /// <summary>
        /// Fixed at true for every instance and has no setter.
        /// </summary>
        public bool IsIOSDevice => true;

        public DeviceMode Mode { get; set; }

        public bool IsTrust { get; set; }

        public bool IsLocked { get; set; }

        public DeviceProperty Property { get; set; }

        public DeviceFirmwareInfo FirmwareInfo { get; set; }

        public bool ExitRecoveryHandled { get; set; }

        public string NameWithType { get; set; }

        public string DeviceType { get; set; }

        /// <summary>
        /// 设备数据分区信息
        /// </summary>
        public DeviceDiskInfo DiskInfo { get; set; }
    }
}
