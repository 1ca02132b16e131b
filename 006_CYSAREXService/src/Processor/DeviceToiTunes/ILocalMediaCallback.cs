/*
 * Callback contracts for media work between local storage and a device, grouped into regions:
 * querying local items and playlists, querying device items and playlists, adding local items and
 * playlists to a device, and adding device media items. Some callbacks report per-item results and
 * others whole lists. The add callbacks also include a notice for an iTunes launch failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Message.Files;
using CYSAREX.Foundation.Message.Media;

namespace CYSAREX.Service.Processor.DeviceToiTunes
{
    #region query media item from local

    /* Item */
    public interface ILocalMediaItemQueryCallback
    {
        /// <summary>
        /// Next delivers one item at a time, and Completed hands over the whole list.
        /// </summary>
        void OnLocalMediaItemQueryingNext(LocalMediaItem mediaItem);
        void OnLocalMediaItemQueryCompleted(List<LocalMediaItem> mediaList);
    }

    /* Playlist */
    public interface ILocalMediaQueryPlaylistCallback
    {
        void OnLocalMediaQueryPlaylistNextMessage(QueryLocalPlaylistNextMessage message);
        void OnLocalMediaQueryPlaylistCompleted(List<LocalMediaPlaylist> MediasList);
    }

    #endregion

    #region add media item to device and query from device

    /* Item */
    public interface IDeviceQueryMediaItemCallback
    {
        void OnDeviceQueryMediaItemCompleted(List<DeviceMediaItem> mediaList);
    }

    /* Playlist */
    public interface IDeviceMediaQueryPlaylistCallback
    {
        /// <summary>
        /// Playlist query completion reports only an int count, not the playlists themselves.
        /// </summary>
        void OnDeviceMediaQueryPlaylistCompleted(int count);
    }
    #endregion

    #region add local media to device

    /* Item */
    public interface ILocalAddMediaItemCallback
    {
        void OnLocalAddMediaItemProgress(LoadFileProgressMessage message);
        void OnLocalAddMediaItemSucceeded(String MediaFile);
        void OnLocalAddMediaItemCompleted();
        /// <summary>
        /// The launch failure and overall failure calls take no parameters, so no cause is passed
        /// along.
        /// </summary>
        void OnLocalAddMediaItemiTunesLaunchFailed();
        void OnLocalAddMediaItemGetFilesSucceeded(int succeed);
        void OnLocalAddMediaItemsFailed();
    }

    /* Playlist */
    public interface ILocalAddMediaPlaylistCallback
    {
        void OnLocalMediaPlaylistImportSucceded(int succeed);
        void OnLocalMediaPlaylistImportCompleted();
        void OniTunesLaunchFailed();
    }
    #endregion

    /// <summary>
    /// Sits outside any region. Per-item completion and overall completion both take
    /// AddDeviceItemCompletedMessage.
    /// </summary>
    public interface IAddDeviceMediaItemCallback
    {
        void OnAddDeviceMediaItemProgress(AddDeviceMediaItemProgressMessage message);
        void OnAddDeviceMediaItemComplete(AddDeviceItemCompletedMessage message);

        void OnAddDeviceMediaCompleted(AddDeviceItemCompletedMessage message);
        void OnAddDeviceMediaFailed(AddDeviceItemFailureMessage message);
    }
}
