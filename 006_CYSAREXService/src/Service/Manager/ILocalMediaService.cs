/*
 * Declares a service that queries and adds local media playlists and the media items in them.
 * Callers start work with InitService, QueryPlaylist, QueryMediaItem, AddPlaylists and AddMedias.
 * Progress comes back through events in start, next, complete and failure groups for playlist
 * queries and item queries, and in start, success, complete and failure groups for item additions.
 * The same type also handles the matching Foundation messages and file-loading messages, so one
 * implementation works on both the call side and the message side. It is IDisposable, so its owner
 * must dispose of it when finished.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Media;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Message.Files;

namespace CYSAREX.Service.Service.Manager
{
    /// <summary>
    /// The handled message families are these: local playlist queries and local item queries, each
    /// with started, next, completed and failure; local item additions, with started, success,
    /// failure and completed; and file loading, with start, progress, success and failed. The
    /// non-generic IHandle is also listed. File-loading messages have no events of their own here.
    /// AddPlaylists returns a long, the same type that AddMedias and QueryMediaItem take as a
    /// playlist ID, and AddMedias takes its items as DeviceMediaItem values keyed by string.
    /// </summary>
    public interface ILocalMediaService : CYSAREX.Foundation.IHandle<CYSAREX.Foundation.Message.Media.QueryLocalPlaylistCompletedMessage>,
        CYSAREX.Foundation.IHandle,
        CYSAREX.Foundation.IHandle<CYSAREX.Foundation.Message.Media.QueryLocalPlaylistNextMessage>,
        CYSAREX.Foundation.IHandle<CYSAREX.Foundation.Message.Media.QueryLocalPlaylistStartedMessage>,
        CYSAREX.Foundation.IHandle<CYSAREX.Foundation.Message.Media.QueryLocalPlaylistFailureMessage>,

        CYSAREX.Foundation.IHandle<CYSAREX.Foundation.Message.Media.QueryLocalItemCompletedMessage>,
        CYSAREX.Foundation.IHandle<CYSAREX.Foundation.Message.Media.QueryLocalItemStartedMessage>,
        CYSAREX.Foundation.IHandle<CYSAREX.Foundation.Message.Media.QueryLocalItemNextMessage>,
        CYSAREX.Foundation.IHandle<CYSAREX.Foundation.Message.Media.QueryLocalItemFailureMessage>,

        CYSAREX.Foundation.IHandle<CYSAREX.Foundation.Message.Media.AddLocalItemStartedMessage>,
        CYSAREX.Foundation.IHandle<CYSAREX.Foundation.Message.Media.AddLocalItemSuccessMessage>,
        CYSAREX.Foundation.IHandle<CYSAREX.Foundation.Message.Media.AddLocalItemFailureMessage>,
        CYSAREX.Foundation.IHandle<CYSAREX.Foundation.Message.Media.AddLocalItemCompletedMessage>,

        CYSAREX.Foundation.IHandle<CYSAREX.Foundation.Message.Files.LoadFileFailedMessage>,
        CYSAREX.Foundation.IHandle<CYSAREX.Foundation.Message.Files.LoadFileProgressMessage>,
        CYSAREX.Foundation.IHandle<CYSAREX.Foundation.Message.Files.LoadFileStartMessage>,
        CYSAREX.Foundation.IHandle<CYSAREX.Foundation.Message.Files.LoadFileSuccessMessage>,
        IDisposable
    {
        /// 查询本机播放列表  开始事件
        event QueryLocalPlaylistStartEventHandler QueryLocalPlaylistStartEvent;

        /// 查询本机播放列表  下一个事件
        event QueryLocalPlaylistNextEventHandler QueryLocalPlaylistNextEvent;

        /// 查询本机播放列表 完成事件
        event QueryLocalPlaylistCompleteEventHandler QueryLocalPlaylistCompleteEvent;

        /// 查询本机播放列表  出错事件
        event QueryLocalPlaylistFailureEventHandler QueryLocalPlaylistFailedEvent;

        /// 查询本机播放列表下列表项目  完成事件
        event QueryLocalItemCompleteEventHandler QueryLocalItemCompleteEvent;

        /// 查询本机播放列表下列表项目  开始事件
        event QueryLocalItemStartEventHandler QueryLocalItemStartEvent;

        /// 查询本机播放列表下列表项目  下一个事件
        event QueryLocalItemNextEventHandler QueryLocalItemNextEvent;

        /// 查询本机播放列表下列表项目  出错事件
        event QueryLocalItemFailureEventHandler QueryLocalItemFailureEvent;

        /// 增加列表项目下媒体项目的  开始事件
        event AddLocalMediaItemStartEventHandler AddLocalMediaItemStartEvent;

        /// 增加列表项目下媒体项目的  成功事件
        event AddLocalMediaItemSuccessEventHandler AddLocalMediaItemSuccessEvent;

        /// 增加列表项目下媒体项目的  完成事件
        event AddLocalMediaItemCompleteEventHandler AddLocalMediaItemCompleteEvent;

        /// 增加列表项目下媒体项目的  出错事件
        event AddLocalMediaItemFailureEventHandler AddLocalMediaItemFailureEvent;

        /// <summary>
        /// 初始化服务
        /// </summary>
        void InitService();

        /// <summary>
        /// 查询播放列表
        /// </summary>
        void QueryPlaylist(MediaType mediaType);

        /// <summary>
        /// 增加媒体项目
        /// </summary>
        int AddMedias(MediaPlaylistType mediaType, long playlistId, Dictionary<string, DeviceMediaItem> outPathDic);

        /// <summary>
        /// 增加播放列表头
        /// </summary>
        long AddPlaylists(MediaType mediaType, string title);

        /// <summary>
        /// 查询播放列表下的媒体项目
        /// </summary>
        void QueryMediaItem(long PlaylistID);
    }
}
