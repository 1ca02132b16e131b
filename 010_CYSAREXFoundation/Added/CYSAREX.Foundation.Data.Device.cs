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
        public object TotalDataAvailable { get; set; }
        public object TotalDiskCapacity { get; set; }
    }
    public class DeviceDiskProperty
    {
    }
    public class DeviceProperty
    {
        public object BuildVersion { get; set; }
        public object DeviceName { get; set; }
        public object ProductType { get; set; }
        public object ProductVersion { get; set; }
        public object SerialNumber { get; set; }
        public object UniqueChipID { get; set; }
        public string UniqueDeviceID { get; set; }
    }
}
