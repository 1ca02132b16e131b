// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.Device
{
    public class BackupPasswordOperation
    {
    }
    public class DeviceBatteryProperty
    {
    }
    public class DeviceDiskInfo
    {
        public long TotalDataAvailable { get; set; }
        public long TotalDiskCapacity { get; set; }
    }
    public class DeviceDiskProperty
    {
    }
    public class DeviceProperty
    {
        public string BuildVersion { get; set; }
        public string DeviceName { get; set; }
        public string ProductType { get; set; }
        public string ProductVersion { get; set; }
        public string SerialNumber { get; set; }
        public string UniqueChipID { get; set; }
        public string UniqueDeviceID { get; set; }
    }
}
