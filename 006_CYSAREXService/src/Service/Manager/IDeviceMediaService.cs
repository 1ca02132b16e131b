/*
 * Device media service contract. AddMedias, QueryMedia, QueryPlaylist and the GetFile calls act on
 * a device named by ID string. It handles four groups of messages through IHandle<>: item query,
 * item add, playlist query and file load. Each group is matched by a group of C# events. The query
 * calls return void, so their outcome can reach callers only outside a return value, while
 * AddMedias and GetFile return an int.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Message.Files;
using CYSAREX.Foundation.Message.Media;

namespace CYSAREX.Service.Service.Manager
{
    public interface IDeviceMediaService : IDisposable,
                                            /* query device medias query */
                                            IHandle<QueryDeviceItemStartedMessage>,
                                            IHandle<QueryDeviceItemNextMessage>,
                                            IHandle<QueryDeviceItemCompletedMessage>,
                                            IHandle<QueryDeviceItemFailureMessage>,

                                            IHandle<AddDeviceItemStartedMessage>,
                                            IHandle<AddDeviceItemSuccessMessage>,
                                            IHandle<AddDeviceItemFailureMessage>,
                                            IHandle<AddDeviceItemCompletedMessage>,
                                            IHandle<AddDeviceMediaItemProgressMessage>,

                                            IHandle<QueryDevicePlaylistStartedMessage>,
                                            IHandle<QueryDevicePlaylistNextMessage>,
                                            IHandle<QueryDevicePlaylistCompletedMessage>,
                                            IHandle<QueryDevicePlaylistFailureMessage>,

                                            /* load media files from device */
                                            IHandle<LoadFileFailedMessage>,
                                            IHandle<LoadFileProgressMessage>,
                                            IHandle<LoadFileStartMessage>,
                                            IHandle<LoadFileSuccessMessage>
    {
        /// <summary>
        /// Item query events cover started, next, completed and failure, paired with the four
        /// QueryDeviceItem messages handled above.
        /// </summary>
        event QueryDeviceItemStartEventHandler QueryDeviceMediaItemStartEvent;
        event QueryDeviceItemNextEventHandler QueryDeviceMediaItemNextEvent;
        event QueryDeviceItemCompleteEventHandler QueryDeviceMediaItemCompleteEvent;
        event QueryDeviceItemFailureEventHandler QueryDeviceMediaItemFailureEvent;

        /// <summary>
        /// The add events mirror the five AddDeviceItem messages handled above, including per-item
        /// progress.
        /// </summary>
        event AddDeviceItemStartEventHandler AddDeviceMediaItemStartEvent;
        event AddDeviceItemSuccessEventHandler AddDeviceMediaItemSuccessEvent;
        event AddDeviceItemFailureEventHandler AddDeviceMediaItemFailureEvent;
        event AddDeviceItemCompleteEventHandler AddDeviceMediaItemCompleteEvent;
        event AddDeviceMediaItemProgressEventHandler AddDeviceMediaItemProgressEvent;

        /// <summary>
        /// Playlist query events follow the same started, next, completed and failure pattern as
        /// item queries.
        /// </summary>
        event QueryDevicePlaylistStartEventHandler QueryDeviceMediaPlaylistStartEvent;
        event QueryDevicePlaylistNextEventHandler QueryDeviceMediaPlaylistNextEvent;
        event QueryDevicePlaylistCompleteEventHandler QueryDeviceMediaPlaylistCompleteEvent;
        event QueryDevicePlaylistFailureEventHandler QueryDeviceMediaPlaylistFailureEvent;

        /// <summary>
        /// File load events for fetching media files from the device, each typed with one of the
        /// LoadFile delegate types.
        /// </summary>
        event LoadFileEndEventHandler LoadDeviceMediaFileEndEvent;
        event LoadFileFailedEventHandler LoadDeviceMediaFileFailedEvent;
        event LoadFileProgressEventHandler LoadDeviceMediaFileProgressEvent;
        event LoadFileStartEventHandler LoadDeviceMediaFileStartEvent;
        event LoadFileSuccessEventHandler LoadDeviceMediaFileSuccessEvent;

        /// <summary>
        /// add mediaItems to device
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="mediaType"></param>
        /// <param name="files"></param>
        /// <returns></returns>
        int AddMedias(String deviceId, MediaType mediaType, DeviceMediaItem[] files);

        /// <summary>
        /// query meida  from device
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="mediaType"></param>
        void QueryMedia(String deviceId, MediaType mediaType);

        /// <summary>
        /// query playlist form device
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="playlistType"></param>
        void QueryPlaylist(String deviceId, MediaType playlistType);

        /// <summary>
        /// load file from device
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="file"></param>
        /// <param name="saveFolder"></param>
        /// <param name="outFilePath"></param>
        /// <returns></returns>
        int GetFile(String deviceId, DeviceMediaItem file, String saveFolder, out String outFilePath);

        /// <summary>
        /// Takes the same parameters as GetFile. outFilePath is an out parameter, so it is assigned
        /// on every normal return.
        /// </summary>
        int GetFileNotModify(String deviceId, DeviceMediaItem file, String saveFolder, out String outFilePath);

        /// <summary>
        /// Batch form: outFileDic is an out Dictionary keyed by string with DeviceMediaItem values,
        /// and isModify is chosen per call. It returns void, so the dictionary is its only direct
        /// result.
        /// </summary>
        void GetFiles(String deviceId, DeviceMediaItem[] files, string saveFolder, Boolean isModify, out Dictionary<string, DeviceMediaItem> outFileDic);
        
        /// <summary>
        /// Takes no arguments, so it cannot target a single device or file.
        /// </summary>
        void StopGetFile();

        /// <summary>
        /// _MediaType has only a getter, so callers can read the MediaType but cannot set it
        /// through this interface.
        /// </summary>
        MediaType _MediaType { get; }
    }
}
