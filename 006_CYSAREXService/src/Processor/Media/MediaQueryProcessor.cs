/*
 * Reads the playlists and media items of one media type from the active device and links each item
 * to the playlists it belongs to. Process runs two queries in order, first playlists and then
 * items, each with its own message handler subscribed only around the call, and then joins the
 * handlers' results into the Playlists and Medias lists. Progress from the handlers comes back
 * through this class's IProgressor methods, which map it into a 0–0.05 band for the playlist step
 * and a 0.05–0.95 band for the item step before passing it on. The result lists live on the
 * instance and are cleared at the start of every run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Service.Device;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.MessageHandler.Media;
using CYSAREX.Service;

namespace CYSAREX.Service.Processor.Media
{
    /// <summary>
    /// 媒体查询处理器
    /// </summary>
    public class MediaQueryProcessor : IProcessor, IProgressor
    {
        /// <summary>
        /// Share of the overall progress given to each step: 0.05 for playlists and 0.90 for items,
        /// so the scaled updates reach at most 0.95.
        /// </summary>
        private const double PLAYLIST_WEIGHT = 0.05;
        private const double MEDIA_WEIGHT = 0.90;
        private ApplicationContext objApplicationContext = null;            //服务级上下文
        private IDeviceMediaManager objMediaManager = null;                 //设备媒体管理器
        private IDeviceService objDeviceService = null;                     //设备管理器
        private IEventAggregator objEventAggregator = null;                 //事件聚合器
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="objApplicationContext">服务级业务上下文对象</param>
        /// <param name="type">媒体类型</param>
        public MediaQueryProcessor(ApplicationContext objApplicationContext, MediaType type)
        {
            // The managers are read from the context once, here; Process turns a missing manager
            // or device service into an error code.
            this.objApplicationContext = objApplicationContext;
            //媒体管理器
            this.objMediaManager = objApplicationContext.GetDeviceMediaManager();
            //设备管理器
            this.objDeviceService = objApplicationContext.GetDeviceService();
            //事件聚合器
            this.objEventAggregator = objApplicationContext.GetEventAggregator();

            //参数
            this.QueryType = type;
            //处理器类别
            switch (type)
            {
                // Music and AudioLesson map to the music querier and Video and VideoLesson to the
                // video querier; every other type, including combined flags, uses the general
                // querier. Weight depends on this choice.
                case CYSAREX.Foundation.Data.Media.MediaType.Music:
                case CYSAREX.Foundation.Data.Media.MediaType.AudioLesson:
                    this.TypeOfProcessor = ProcessorType.DeviceMusicQuerier;
                    break;
                case CYSAREX.Foundation.Data.Media.MediaType.Video:
                case CYSAREX.Foundation.Data.Media.MediaType.VideoLesson:
                    this.TypeOfProcessor = ProcessorType.DeviceVideoQuerier;
                    break;
                default:
                    this.TypeOfProcessor = ProcessorType.DeviceMediaQuerier;
                    break;
            }
            //数据
            Playlists = new List<DeviceMediaPlaylist>();
            // The two result lists are created once and reused: Initializer clears them instead of
            // replacing them.
            Medias = new List<DeviceMediaItem>();
            //状态
            this.Progressor = null;
            this.Interrupted = false;
            // ValueProcessed holds the progress already finished by earlier steps and is the base
            // that scaled updates are added to.
            this.ValueProcessed = 0.0f;
            this.Step = WorkStep.Playlist;
        }
        //初始化
        private void Initializer()
        {
            // The lists returned by GetPlaylists and GetMedias are these same instances, so their
            // contents are emptied when the next Process call starts.
            this.Playlists.Clear();
            this.Medias.Clear();
            this.Progressor = null;
            this.Interrupted = false;
            this.ValueProcessed = 0.0f;
            this.Step = WorkStep.Playlist;
        }
        #region IProcessor 成员
        /// <summary>
        /// 处理器类别
        /// </summary>
        private ProcessorType TypeOfProcessor { get; set; }
        /// <summary>
        /// 进度控制器
        /// </summary>
        private IProgressor Progressor { get; set; }
        /// <summary>
        /// 中断标识
        /// </summary>
        private bool Interrupted { get; set; }
        /// <summary>
        /// 工作阶段
        /// </summary>
        private WorkStep Step { get; set; }
        /// <summary>
        /// 查询媒体类型
        /// </summary>
        private MediaType QueryType { get; set; }
        /// <summary>
        /// 播放列表
        /// </summary>
        private List<DeviceMediaPlaylist> Playlists { get; set; }
        /// <summary>
        /// 媒体
        /// </summary>
        private List<DeviceMediaItem> Medias { get; set; }
        /// <summary>
        /// 进度值
        /// </summary>
        private double ValueProcessed { get; set; }
        /// <summary>
        /// 获取处理器类型
        /// </summary>
        /// <returns>处理器类型</returns>
        public ProcessorType Type()
        {
            return TypeOfProcessor;
        }
        /// <summary>
        /// 获取处理器权重
        /// </summary>
        /// <returns>权重</returns>
        public ulong Weight()
        {
            // The weight is a fixed estimate rather than a measurement: 3000 MB for music
            // (3,145,728,000), 100 GB for video (107,374,182,400) and their sum, 105,400 MB, for
            // anything else.
            ulong ulWeight = 0;
            switch (TypeOfProcessor)
            {
                case ProcessorType.DeviceMusicQuerier:
                    // The UL suffix keeps the product in 64-bit arithmetic; as int, 3000 * 1024 *
                    // 1024 would exceed int.MaxValue.
                    ulWeight = 3000UL * 1024 * 1024;
                    break;
                case ProcessorType.DeviceVideoQuerier:
                    ulWeight = 100UL * 1024 * 1024 * 1024;
                    break;
                default:
                    ulWeight = (3000UL + 100UL * 1024) * 1024 * 1024;
                    break;
            }
            return ulWeight;
        }
        /// <summary>
        /// 处理接口实现函数
        /// </summary>
        /// <param name="progressor">进度控制器对象</param>
        /// <returns>0:处理成功,非0:处理失败</returns>
        public int Process(IProgressor progressor)
        {
            int iRet = 0;
            Initializer();//初始化
            // Set after Initializer, which clears Progressor, so OnStarted below reports to the
            // new caller.
            this.Progressor = progressor;
            objApplicationContext.WriteLog("MediaQueryProcessor : Query {0} Started.", Enum.GetName(typeof(ProcessorType), this.TypeOfProcessor));
            OnStarted();
            // Checks fail in order with -1 for no media manager, -2 for no device service, -3 for
            // no active device and -4 for an empty device ID.
            if (this.objMediaManager == null)
            {
                iRet = -1;
            }
            else if (this.objDeviceService == null)
            {
                iRet = -2;
            }
            else
            {
                //判断是否存在设备
                IDeviceContext deviceContext = this.objDeviceService.ActiveDevice;
                if (deviceContext == null)
                {
                    iRet = -3;
                }
                else
                {
                    string strDeviceID = this.objDeviceService.GetDeviceID(deviceContext);
                    if (string.IsNullOrEmpty(strDeviceID))
                    {
                        iRet = -4;
                    }
                    else
                    {
                        // Both handlers are passed this processor, so the progress they relay
                        // arrives at OnProgressUpdated below and is scaled according to Step.
                        PlaylistQueryMsgHandler objListHandler = new PlaylistQueryMsgHandler(this.objEventAggregator, this);
                        MediaQueryMsgHandler objMediaHandler = new MediaQueryMsgHandler(this.objEventAggregator, this, this.QueryType);

                        objListHandler.Subscribe();
                        // Any result of the playlist query is ignored; what the playlist handler
                        // collected while subscribed is what the later steps use.
                        objMediaManager.QueryMediaPlaylist(strDeviceID, (int)this.QueryType);
                        objListHandler.Unsubscribe();
                        // Cancellation is checked only between the two queries. If set, iRet stays
                        // 0, so the run logs an interruption, reports no failure or success, still
                        // signals completion and returns 0 with empty result lists.
                        if (OnProgressCancelled())
                        {
                            objApplicationContext.WriteLog("MediaQueryProcessor : Query {0} Interrupted.", Enum.GetName(typeof(ProcessorType), this.TypeOfProcessor));
                        }
                        else
                        {
                            // Both updates happen before the item handler subscribes, so every
                            // item-step update is placed in the 0.05–0.95 band; without them, item
                            // progress would be squeezed into the playlist band.
                            this.ValueProcessed += PLAYLIST_WEIGHT;
                            this.Step = WorkStep.Media;

                            objMediaHandler.Subscribe();
                            objMediaManager.QueryMediaItem(strDeviceID, (int)this.QueryType);
                            objMediaHandler.Unsubscribe();
                            if (objMediaHandler.Medias.Count > 0)
                            {
                                foreach (var media in objMediaHandler.Medias)
                                {
                                    // Null items and items that name no playlist are skipped here,
                                    // so they are not added to Medias either.
                                    if (media == null || media.Playlists.Count <= 0)
                                    {
                                        continue;
                                    }
                                    for (int i = 0; i < media.Playlists.Count; i++)
                                    {
                                        // Each playlist reference on an item whose Id is known to
                                        // the playlist handler is replaced by that handler's
                                        // playlist object, and the item is added to that
                                        // playlist's Medias, linking both directions. References
                                        // with unknown Ids are left as they are.
                                        if (objListHandler.Playlists.ContainsKey(media.Playlists[i].Id))
                                        {
                                            DeviceMediaPlaylist mPlaylist = objListHandler.Playlists[media.Playlists[i].Id];
                                            mPlaylist.Medias.Add(media);
                                            // Assigning by index inside the for loop is allowed,
                                            // since it changes an element and not the list's
                                            // length.
                                            media.Playlists[i] = mPlaylist;
                                        }
                                    }
                                    Medias.Add(media);
                                }
                            }
                            // Every playlist the handler collected is returned, including
                            // playlists that ended up with no items.
                            foreach (var list in objListHandler.Playlists.Values)
                            {
                                Playlists.Add(list);
                            }
                            // Success is reported whenever the two queries finish without
                            // cancellation, even if nothing was found.
                            OnProgressSucceed(this.TypeOfProcessor);
                        }
                    }
                }
            }
            if (0 != iRet)
            {
                objApplicationContext.WriteLog("MediaQueryProcessor : Query {0} Failed. Error Code : {1:D}", Enum.GetName(typeof(ProcessorType), this.TypeOfProcessor), iRet);
                OnProgressFailured(iRet, this.TypeOfProcessor);
            }
            OnCompleted();
            objApplicationContext.WriteLog("MediaQueryProcessor : Query {0} Ended.", Enum.GetName(typeof(ProcessorType), this.TypeOfProcessor));
            return iRet;
        }
        /// <summary>
        /// 中断处理接口实现函数
        /// </summary>
        public void Stop()
        {
            // Only the flag is set; it takes effect at the check between the two queries, reported
            // through OnProgressCancelled.
            Interrupted = true;
        }

        //对外接口
        /// <summary>
        /// 获取播放清单
        /// </summary>
        /// <returns></returns>
        public List<DeviceMediaPlaylist> GetPlaylists()
        {
            // Returns the live list, not a copy; it is filled by Process and cleared by the next
            // call.
            return Playlists;
        }
        /// <summary>
        /// 获取媒体项目
        /// </summary>
        /// <returns></returns>
        public List<DeviceMediaItem> GetMedias()
        {
            return Medias;
        }
        #endregion
        #region IProgressor Process
        private void OnStarted()
        {
            if (Progressor != null)
            {
                Progressor.OnProgressStarted(this.TypeOfProcessor);
            }
        }
        private void OnCompleted()
        {
            if (Progressor != null)
            {
                Progressor.OnProgressCompleted(this.TypeOfProcessor);
            }
        }
        #endregion
        #region IProgressor 成员
        /// <summary>
        /// 开始处理回调函数
        /// </summary>
        /// <param name="obj">调用者对象</param>
        public void OnProgressStarted(object obj)
        {
            //使用OnStarted适配处理器
        }
        /// <summary>
        /// 完成处理回调函数
        /// </summary>
        /// <param name="obj">调用者对象</param>
        public void OnProgressCompleted(object obj)
        {
            //使用OnCompleted适配处理器
        }
        /// <summary>
        /// 更新进度
        /// </summary>
        /// <param name="dblProgress">进度</param>
        /// <param name="args">消息参数</param>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            // The incoming value is treated as the progress of the current step alone, in 0–1, and
            // is scaled and capped to that step's share.
            switch (this.Step)
            {
                case WorkStep.Playlist:
                    dblProgress *= PLAYLIST_WEIGHT;
                    if (dblProgress > PLAYLIST_WEIGHT)
                    {
                        dblProgress = PLAYLIST_WEIGHT;
                    }
                    break;
                case WorkStep.Media:
                    // Example: an update of 0.5 during the item step becomes 0.5 × 0.90 = 0.45 and
                    // is reported as 0.05 + 0.45 = 0.50; an update of 1.2 is capped at 0.90 and
                    // reported as 0.95.
                    dblProgress *= MEDIA_WEIGHT;
                    if (dblProgress > MEDIA_WEIGHT)
                    {
                        dblProgress = MEDIA_WEIGHT;
                    }
                    break;
                default:
                    break;
            }
            if (Progressor != null)
            {
                // The args are forwarded unchanged; only the progress value is rescaled.
                Progressor.OnProgressUpdated(ValueProcessed + dblProgress, args);
            }
        }
        /// <summary>
        /// 处理成功
        /// </summary>
        /// <param name="obj">调用者对象</param>
        public void OnProgressSucceed(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressSucceed(this.TypeOfProcessor);
            }
        }
        /// <summary>
        /// 处理失败
        /// </summary>
        /// <param name="iError">错误码</param>
        /// <param name="obj">调用者对象</param>
        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressFailured(iError, this.TypeOfProcessor);
            }
        }
        /// <summary>
        /// 进度取消检查函数
        /// </summary>
        /// <returns>true:取消,false:未取消</returns>
        public bool OnProgressCancelled()
        {
            // Stop takes priority; the outer progressor's cancellation is consulted only when this
            // processor has not been stopped.
            bool bCanceled = Interrupted;
            if (false == bCanceled && Progressor != null)
            {
                bCanceled = Progressor.OnProgressCancelled();
            }
            return bCanceled;
        }
        #endregion

        /// <summary>
        /// 媒体工作阶段
        /// </summary>
        private enum WorkStep
        {
            /// <summary>
            /// 播放清单
            /// </summary>
            Playlist = 0,
            /// <summary>
            /// 播放项目
            /// </summary>
            Media,
        }

        /// <summary>
        /// 当type携带类型满足member是，返回值为1
        /// </summary>
        /// <param name="member"></param>
        /// <param name="denominator"></param>
        /// <returns></returns>
        private double CheckMediaType(MediaType member, MediaType denominator)
        {
            int a = (int)denominator;
            int b = (int)(member & denominator);
            int m = 0;
            int n = 0;
            for (; a != 0; a = a & (a - 1))
            {
                n++;
            }
            for (; b != 0; b = b & (b - 1))
            {
                m++;
            }
            return (double)m / n;
        }

    }
}
