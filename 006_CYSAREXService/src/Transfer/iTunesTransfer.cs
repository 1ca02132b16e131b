/*
 * Declares an iTunes transfer with query and transfer steps that each take an IProgressor, plus
 * getters for device playlists and device media.
 */
using System.Collections.Generic;
using CYSAREX.Service.Core;
using CYSAREX.Foundation.Data.Media;

namespace CYSAREX.Service.Transfer
{
    public interface iTunesTransfer
    {
        int Query(IProgressor objProgressor);
        int Transfer(IProgressor objProgressor);
        List<DeviceMediaPlaylist> GetDevicePlaylists();
        List<DeviceMediaItem> GetDeviceMedias();
    }
}
