/*
 * Runs local media queries and device imports on background tasks and passes processor callbacks
 * on to optional Action properties. Query runs the playlist query and then the item query in
 * sequence. Transfer runs an import processor with this service's cancellation token, and Stop
 * asks the device media manager to cancel. Dispose cancels an unfinished transfer, drops the data
 * sources and clears every action.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Diagnostics;
using CYSAREX.Foundation.Message.Media;
using CYSAREX.Foundation.Data.Media;

namespace CYSAREX.Service.Service.Transfer
{
    public class ITunesTransferService 
        : Processor.DeviceToiTunes.ILocalMediaQueryPlaylistCallback,
        Processor.DeviceToiTunes.ILocalMediaItemQueryCallback,
        Processor.DeviceToiTunes.IAddDeviceMediaItemCallback,
        IDisposable
    {
        private readonly ApplicationContext appContext;
        private readonly ILocalMediaManager localMediaManager;
        private readonly IDeviceMediaManager deviceMediaManager;
        private readonly Processor.DeviceToiTunes.LocalMediaPlaylistQueryProcessor _queryProcessor;
        /// <summary>
        /// Passed only to Transfer's task and cancelled only by Dispose.
        /// </summary>
        private CancellationTokenSource cts = new CancellationTokenSource();
        private Processor.DeviceToiTunes.LocalPlaylistDataSource mediaPlaylistDataSource;
        private Processor.DeviceToiTunes.LocalMediaDataSource mediaItemDataSource;

        /// <summary>
        /// Replaced by the playlist query's result, which is then filtered.
        /// </summary>
        private List<LocalMediaPlaylist> playLists;

        // 推送消息
        public Action<AddDeviceMediaItemProgressMessage> AddingDeviceMediaItemAction { get; set; }

        public Action<AddDeviceItemCompletedMessage> AddedDeviceMediaItemAction { get; set; }

        public Action<QueryLocalPlaylistNextMessage> QueryingLocalMediaPlaylistAction { get; set; }

        public Action<LocalMediaItem> QueryingLocalMediaItemAction { get; set; }

        public Action<List<LocalMediaItem>> QueryedLocalMediaItemAction { get; set; }
        private Task transferTask;

        public ITunesTransferService(ApplicationContext context)
        {
            appContext = context;
            localMediaManager = appContext.GetLocalMediaManager();

            _queryProcessor = new Processor.DeviceToiTunes.LocalMediaPlaylistQueryProcessor(appContext);
            mediaPlaylistDataSource = new Processor.DeviceToiTunes.LocalPlaylistDataSource();
            mediaItemDataSource = new Processor.DeviceToiTunes.LocalMediaDataSource();
            playLists = new List<LocalMediaPlaylist>();
            deviceMediaManager = appContext.GetDeviceMediaManager();
        }

        /// <summary>
        /// The cancel call runs on its own task, so Stop returns at once without waiting for it.
        /// </summary>
        public void Stop()
        {
            Task.Factory.StartNew(() =>
            {
                deviceMediaManager.CancelOperation();
            });
        }

        // 查询本地媒体数据，将其推送，刷新界面
        #region query local media data

        /// <summary>
        /// 依次查询本地播放列表和媒体项数据
        /// </summary>
        /// <returns>始终返回0</returns>
        public int Query()
        {
            string deviceId = appContext.GetDeviceService().GetDeviceID(appContext.GetDeviceService().ActiveDevice);

            // The item query starts once the playlist task ends, whether that task completed or
            // faulted. Query itself returns before either query finishes.
            var task = Task.Factory.StartNew(() =>
            {
                new Processor.DeviceToiTunes.LocalMediaPlaylistQueryProcessor((appContext))
                    .SetCallback(this)
                    .Process(mediaPlaylistDataSource);
            }).ContinueWith((p) =>
            {
                new Processor.DeviceToiTunes.LocalMediaItemQueryProcessor((appContext))
                    .SetCallback(this)
                    .Process(mediaItemDataSource);
            });

            return 0;
        }
        #endregion

        #region transfer local media item

        public int Transfer(Data.IDataSource dataSource)
        {
            // The task is kept so Dispose can tell whether the import is still running. Results
            // arrive through the actions, not through the return value.
            transferTask = Task.Factory.StartNew(() =>
            {
                new Processor.DeviceToiTunes.DeviceMediaImportProcessor((appContext))
                    .SetCallback(this)
                    .Process(dataSource);

            }, cts.Token);

            return 0;
        }
        #endregion

        #region
        // 查询本地播放列表回调
        public void OnLocalMediaQueryPlaylistCompleted(List<LocalMediaPlaylist> MediasList)
        {
            // The received list is kept by reference and filtered in place, so the sender's list
            // also changes. Only playlists of type tUnknow remain.
            playLists = MediasList;
            playLists.RemoveAll(p => p.PlaylistType != LocalPlaylistType.tUnknow);
        }
        // 查询本地媒体回调
        public void OnLocalMediaItemQueryCompleted(List<LocalMediaItem> mediaList)
        {
            if (QueryedLocalMediaItemAction != null)
            {
                QueryedLocalMediaItemAction(mediaList);
            }
        }

        #endregion

        #region 导入回调
        // 回调
        public void OnAddDeviceMediaItemProgress(AddDeviceMediaItemProgressMessage message)
        {
            if (AddingDeviceMediaItemAction != null)
            {
                AddingDeviceMediaItemAction(message);
            }
        }
        // 回调
        public void OnLocalMediaQueryPlaylistNextMessage(QueryLocalPlaylistNextMessage message)
        {
            if (QueryingLocalMediaPlaylistAction != null)
            {
                QueryingLocalMediaPlaylistAction(message);
            }
        }

        public void OnAddDeviceMediaItemComplete(AddDeviceItemCompletedMessage message)
        {
        }

        public void OnAddDeviceMediaCompleted(AddDeviceItemCompletedMessage message)
        {
            // Hands the completion message to AddedDeviceMediaItemAction, if one is set.
            if (AddedDeviceMediaItemAction != null)
            {
                AddedDeviceMediaItemAction(message);
            }
        }


        public void OnAddDeviceMediaFailed(AddDeviceItemFailureMessage message)
        {
        }

        public void OnLocalMediaItemQueryingNext(LocalMediaItem mediaItem)
        {
            // Each queried item is logged before it is forwarded.
            appContext.WriteLog("Querying media item FilePath = {0}, PlayList= {1}, Id = {2}, Index = {3}",
                mediaItem.FilePath,
                mediaItem.PalylistId,
                mediaItem.Id,
                mediaItem.Index);

            if (QueryingLocalMediaItemAction != null)
            {
                QueryingLocalMediaItemAction(mediaItem);
            }
        }


        #endregion

        public void Dispose()
        {
            mediaPlaylistDataSource = null;
            mediaItemDataSource = null;

            if (playLists != null)
            {
                playLists.Clear();
                playLists = null;
            }

            // Cancelling the token stops the task only if it has not started. A running processor
            // continues, because the delegate does not read the token.
            if (transferTask != null)
            {
                if (!transferTask.IsCompleted)
                {
                    cts.Cancel();
                }
            }
            transferTask = null;

            AddingDeviceMediaItemAction = null;
            AddedDeviceMediaItemAction = null;
            QueryingLocalMediaPlaylistAction = null;
            QueryingLocalMediaItemAction = null;
            QueryedLocalMediaItemAction = null;
        }
    }
}
