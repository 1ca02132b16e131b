/*
 * Backup service contract: set the device with SetCurrentDevice, run Backup with a progressor,
 * options, local path and disk info, or Stop it.
 */
using System;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.Backup
{
    public interface IBackupService
    {
        String Folder { get; }

        int Backup(IProgressor objProgressor, UInt32 options, String localPath, DeviceDiskInfo ddi);

        void SetCurrentDevice(IDeviceContext obj);

        void Stop();
    }
}
