/*
 * Connects callers to the local media manager in both directions: requests go to the manager
 * through the query and add methods, and the manager's results come back as messages on the event
 * aggregator, which are raised again as .NET events. The application context and the manager are
 * taken from the IoC container in the constructor. Messages reach the Handle methods once
 * InitService subscribes the instance to the event aggregator, and Dispose removes that
 * subscription. Load-file messages are received but not passed on.
 */
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Message.Files;
using CYSAREX.Foundation.Message.Media;
using System;
using System.Collections.Generic;
using CYSAREX.Service.Export;

namespace CYSAREX.Service.Service.Manager
{
    public class LocalMediaService : ILocalMediaService,
                                     IHandle<QueryLocalPlaylistCompletedMessage>,
                                     IHandle<QueryLocalPlaylistNextMessage>,
                                     IHandle<QueryLocalPlaylistStartedMessage>,
                                     IHandle<QueryLocalPlaylistFailureMessage>,
                                     IHandle<QueryLocalItemCompletedMessage>,
                                     IHandle<QueryLocalItemStartedMessage>,
                                     IHandle<QueryLocalItemNextMessage>,
                                     IHandle<QueryLocalItemFailureMessage>,
                                     IHandle<AddLocalItemStartedMessage>,
                                     IHandle<AddLocalItemSuccessMessage>,
                                     IHandle<AddLocalItemFailureMessage>,
                                     IHandle<AddLocalItemCompletedMessage>,
                                     IHandle<LoadFileFailedMessage>,
                                     IHandle<LoadFileProgressMessage>,
                                     IHandle<LoadFileStartMessage>,
                                     IHandle<LoadFileSuccessMessage>,
                                     IDisposable
    {
        /// <summary>
        /// Both fields are set in the constructor; the request methods check the manager for null
        /// and skip their call when it is missing.
        /// </summary>
        private ApplicationContext appContext = null;
        private ILocalMediaManager localMediaManager = null;

        /// <summary>
        /// Each event is raised from the Handle method for the matching message, with this service
        /// as the sender and the message itself as the argument.
        /// </summary>
        public event QueryLocalPlaylistStartEventHandler       QueryLocalPlaylistStartEvent;
        public event QueryLocalPlaylistNextEventHandler        QueryLocalPlaylistNextEvent;
        public event QueryLocalPlaylistCompleteEventHandler    QueryLocalPlaylistCompleteEvent;
        public event QueryLocalPlaylistFailureEventHandler     QueryLocalPlaylistFailedEvent;
        public event QueryLocalItemCompleteEventHandler        QueryLocalItemCompleteEvent;
        public event QueryLocalItemStartEventHandler           QueryLocalItemStartEvent;
        public event QueryLocalItemNextEventHandler            QueryLocalItemNextEvent;
        public event QueryLocalItemFailureEventHandler         QueryLocalItemFailureEvent;
        public event AddLocalMediaItemStartEventHandler        AddLocalMediaItemStartEvent;
        public event AddLocalMediaItemSuccessEventHandler      AddLocalMediaItemSuccessEvent;
        public event AddLocalMediaItemCompleteEventHandler     AddLocalMediaItemCompleteEvent;
        public event AddLocalMediaItemFailureEventHandler      AddLocalMediaItemFailureEvent;

        public LocalMediaService()
        {
            // Resolved from the IoC container, so an ApplicationContext must be registered before
            // this service is created.
            this.appContext = Common.Helper.IoC.Get<ApplicationContext>();
            this.localMediaManager = this.appContext.GetLocalMediaManager();
        }

        /// <summary>
        /// Each Handle method raises its event only when the event has subscribers; with none, the
        /// message is dropped.
        /// </summary>
        public void Handle(QueryLocalPlaylistCompletedMessage message)
        {
            if (this.QueryLocalPlaylistCompleteEvent != null)
            {
                QueryLocalPlaylistCompleteEvent(this, message);
            }
        }

        /// <summary>
        /// Logs the item's name, total, ID and index before raising the event, once for each
        /// playlist reported.
        /// </summary>
        public void Handle(QueryLocalPlaylistNextMessage message)
        {
            this.appContext.WriteLog(
                "LocalMediaService.QueryLocalPlaylistNextMessage Name={0}, Total = {1}, ID = {2}, Index = {3}",
                message.Item.Name,
                message.Item.Total,
                message.Item.Id,
                message.Item.Index);
            if (this.QueryLocalPlaylistNextEvent != null)
            {
                QueryLocalPlaylistNextEvent(this, message);
            }
        }

        public void Handle(QueryLocalPlaylistStartedMessage message)
        {
            if (this.QueryLocalPlaylistStartEvent != null)
            {
                QueryLocalPlaylistStartEvent(this, message);
            }
        }

        public void Handle(QueryLocalPlaylistFailureMessage message)
        {
            if (this.QueryLocalPlaylistFailedEvent != null)
            {
                QueryLocalPlaylistFailedEvent(this, message);
            }
        }

        public void Handle(QueryLocalItemCompletedMessage message)
        {
            if (this.QueryLocalItemCompleteEvent != null)
            {
                QueryLocalItemCompleteEvent(this, message);
            }
        }

        public void Handle(QueryLocalItemStartedMessage message)
        {
            if (this.QueryLocalItemStartEvent != null)
            {
                QueryLocalItemStartEvent(this, message);
            }
        }

        public void Handle(QueryLocalItemNextMessage message)
        {
            if (this.QueryLocalItemNextEvent != null)
            {
                QueryLocalItemNextEvent(this, message);
            }
        }

        public void Handle(QueryLocalItemFailureMessage message)
        {
            if (this.QueryLocalItemFailureEvent != null)
            {
                QueryLocalItemFailureEvent(this, message);
            }
        }

        public void Handle(AddLocalItemStartedMessage message)
        {
            if (this.AddLocalMediaItemStartEvent != null)
            {
                AddLocalMediaItemStartEvent(this, message);
            }
        }

        public void Handle(AddLocalItemSuccessMessage message)
        {
            if (this.AddLocalMediaItemSuccessEvent != null)
            {
                AddLocalMediaItemSuccessEvent(this, message);
            }
        }

        public void Handle(AddLocalItemFailureMessage message)
        {
            if (this.AddLocalMediaItemFailureEvent != null)
            {
                AddLocalMediaItemFailureEvent(this, message);
            }
        }

        public void Handle(AddLocalItemCompletedMessage message)
        {
            if (this.AddLocalMediaItemCompleteEvent != null)
            {
                AddLocalMediaItemCompleteEvent(this, message);
            }
        }

        /// <summary>
        /// These four handlers accept load-file messages and do nothing with them.
        /// </summary>
        public void Handle(LoadFileFailedMessage message)
        {
        }

        public void Handle(LoadFileProgressMessage message)
        {
        }

        public void Handle(LoadFileStartMessage message)
        {
        }

        public void Handle(LoadFileSuccessMessage message)
        {
        }

        /// <summary>
        /// Must be called before any message can reach the Handle methods, because this is where
        /// the instance joins the aggregator.
        /// </summary>
        public void InitService()
        {
            this.appContext.GetEventAggregator().Subscribe(this);
        }

        /// <summary>
        /// Results come back later as QueryLocalPlaylist messages; with no manager nothing is sent,
        /// and no event follows.
        /// </summary>
        public void QueryPlaylist(MediaType mediaType)
        {
            if (null != this.localMediaManager)
            {
                this.appContext.WriteLog(
                    "LocalMediaService.QueryPlaylist Call localMediaManager.QueryMediaPlaylist, Media Type = {0}",
                    mediaType);
                // The media type enum is passed to the manager as its integer value.
                this.localMediaManager.QueryMediaPlaylist((int)mediaType);
            }
        }

        /// <summary>
        /// Item results come back as QueryLocalItem messages for the given playlist.
        /// </summary>
        public void QueryMediaItem(long PlaylistID)
        {
            if (null != this.localMediaManager)
            {
                this.appContext.WriteLog(
                    "LocalMediaService.QueryMediaItem Call localMediaManager.QueryMediaItem, Playlist ID = {0}",
                    PlaylistID);
                this.localMediaManager.QueryMediaItem(PlaylistID);
            }
        }

        /// <summary>
        /// Returns -1 when the dictionary is null or empty or when there is no manager; otherwise
        /// it returns the manager's own AddMediaItem result.
        /// </summary>
        public int AddMedias(
            MediaPlaylistType mediaType,
            long playlistId,
            Dictionary<string, DeviceMediaItem> outPathDic)
        {
            int result = -1;
            if (null != outPathDic && outPathDic.Count > 0)
            {
                List<LocalMediaItem> tempItems;
                // Turns every entry, keyed by file path, into a LocalMediaItem whose media type is
                // derived from mediaType.
                this.GetLocalMediaInfos(mediaType, outPathDic, out tempItems);

                if (tempItems.Count > 0 && null != this.localMediaManager)
                {
                    this.appContext.WriteLog(
                        "LocalMediaService.AddMedias Call localMediaManager.AddMediaItem playlistId = {0}, Add Files Count = {1}!",
                        playlistId,
                        tempItems.Count);
                    // The playlist type goes to the manager cast to int, separately from the
                    // TunesMediaType set on each item.
                    result = this.localMediaManager.AddMediaItem((int)mediaType, playlistId, tempItems.ToArray());
                }
            }

            return result;
        }

        /// <summary>
        /// Returns 0 when there is no manager; otherwise it returns whatever AddMediaPlaylist gives
        /// for the new playlist.
        /// </summary>
        public long AddPlaylists(MediaType mediaType, string title)
        {
            long result = 0;

            if (null != this.localMediaManager)
            {
                this.appContext.WriteLog("LocalMediaService.GetLocalMediaInfos Call localMediaManager.AddMediaPlaylist");
                result = this.localMediaManager.AddMediaPlaylist((int)mediaType, title);
            }

            return result;
        }

        /// <summary>
        /// Unsubscribes the instance so the aggregator stops delivering messages to it; the manager
        /// is left as it is.
        /// </summary>
        public void Dispose()
        {
            if (this.appContext != null)
            {
                this.appContext.GetEventAggregator().Unsubscribe(this);
            }
        }

        /// <summary>
        /// Builds one item for each dictionary entry: the key becomes FilePath, and the other
        /// fields are copied from the DeviceMediaItem value.
        /// </summary>
        private void GetLocalMediaInfos(MediaPlaylistType mediaType, Dictionary<string, DeviceMediaItem> files, out List<LocalMediaItem> items)
        {
            items = new List<LocalMediaItem>();
            // Playlist types not listed in the switch keep Default; VideoCast maps to Podcast,
            // AudioCast to Audiocast, and the rest to the value of the same name.
            TunesMediaType tempType = TunesMediaType.Default;
            switch (mediaType)
            {
                case MediaPlaylistType.Video:
                    tempType = TunesMediaType.Video;
                    break;

                case MediaPlaylistType.Music:
                    tempType = TunesMediaType.Music;
                    break;

                case MediaPlaylistType.Movie:
                    tempType = TunesMediaType.Movie;
                    break;

                case MediaPlaylistType.MusicVideo:
                    tempType = TunesMediaType.MusicVideo;
                    break;

                case MediaPlaylistType.TVShow:
                    tempType = TunesMediaType.TVShow;
                    break;

                case MediaPlaylistType.VideoCast:
                    tempType = TunesMediaType.Podcast;
                    break;

                case MediaPlaylistType.AudioCast:
                    tempType = TunesMediaType.Audiocast;
                    break;
            }

            // Items follow the dictionary's enumeration order, and an empty dictionary gives an
            // empty list.
            foreach (var pair in files)
            {
                items.Add(new LocalMediaItem()
                {
                    Album = pair.Value.Album,
                    Artist = pair.Value.Artist,
                    FilePath = pair.Key,
                    FileType = pair.Value.FileType,
                    TimeLen = pair.Value.TimeLen,
                    Title = pair.Value.Title,
                    FileSize = pair.Value.FileSize,
                    MediaType = tempType,
                });
            }
        }
    }
}
