/*
 * Set through SetDownloadFirmwareCallback; progress comes as downloaded and total Int64 counts.
 */
using System;

namespace CYSAREX.Service.Device
{
    public interface IFirmwareDownloader
    {
        void OnStart();
        void OnDownloading(Int64 lDownloaded, Int64 lTotal);
        void OnCompleted(Int32 iError);
    }
}
