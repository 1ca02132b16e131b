/*
 * Declares one call that writes backup info for a device property set to a local path, along with
 * a date and a UInt32 options value.
 */
using System;
using CYSAREX.Foundation.Data.Device;

namespace CYSAREX.Service.Backup
{
    public interface IBackupConstructService
    {
        void WriteBackupInfo(DeviceProperty objDeviceProperty, String localPath, DateTime date, UInt32 ulOptions);
    }
}
