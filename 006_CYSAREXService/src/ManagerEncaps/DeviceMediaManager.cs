using System;
using System.Collections.Generic;
using CYSAREX.Foundation.Message.Media;

namespace CYSAREX.Service.ManagerEncaps
{
    /// <summary>
    /// 设备中的媒体文件管理
    /// </summary>
    public class DeviceMediaManager : ManagerBase, CYSAREX.Foundation.IDeviceMediaManager
    {
        /// <summary>
        /// Resolved once in the constructor; every media call forwards to this single engine
        /// instance.
        /// </summary>
        private CYSAREX.Foundation.IDeviceMediaManager _iDeviceMediaManager = null;
        #region 回调
        /// <summary>
        /// 查询播放列表正在查询
        /// </summary>
        public Action<QueryDevicePlaylistStartedMessage> ActionQueryDevicePlaylistStarted;
        /// <summary>
        /// 查询播放列表查询成功
        /// </summary>
        public Action<QueryDevicePlaylistCompletedMessage> ActionQueryDevicePlaylistCompleted;
        /// <summary>
        /// 查询播放列表返回单个
        /// </summary>
        public Action<QueryDevicePlaylistNextMessage> ActionQueryDevicePlaylistNext;
        /// <summary>
        /// 查询播放列表查询失败
        /// </summary>
        public Action<QueryDevicePlaylistFailureMessage> ActionQueryDevicePlaylistFailure;
        /// <summary>
        /// 查询文件文件正在查询
        /// </summary>
        public Action<QueryDeviceItemStartedMessage> ActionQueryDeviceItemStarted;
        /// <summary>
        /// 查询文件文件查询成功
        /// </summary>
        public Action<QueryDeviceItemCompletedMessage> ActionQueryDeviceItemCompleted;
        /// <summary>
        /// 查询文件文件返回单个
        /// </summary>
        public Action<QueryDeviceItemNextMessage> ActionQueryDeviceItemNext;
        /// <summary>
        /// 查询文件文件查询失败
        /// </summary>
        public Action<QueryDeviceItemFailureMessage> ActionQueryDeviceItemFailure;
        /// <summary>
        /// 添加文件正在添加
        /// </summary>
        public Action<AddDeviceItemStartedMessage> ActionAddDeviceItemStarted;
        /// <summary>
        /// 添加文件文件添加成功
        /// </summary>
        public Action<AddDeviceItemSuccessMessage> ActionAddDeviceItemSuccess;
        /// <summary>
        /// 添加文件文件添加失败
        /// </summary>
        public Action<AddDeviceItemFailureMessage> ActionAddDeviceItemFailure;
        /// <summary>
        /// 添加文件添加已全部添加完成，要重新刷新列表
        /// </summary>
        public Action<AddDeviceItemCompletedMessage> ActionAddDeviceItemCompleted;
        /// <summary>
        /// 添加媒体文件时的进度通知
        /// </summary>
        public Action<AddDeviceMediaItemProgressMessage> ActionAddDeviceMediaItemProgress;
        #endregion
        #region 构造函数
        /// <summary>
        /// If the context returns null here, the first forwarded call throws rather than
        /// construction failing.
        /// </summary>
        public DeviceMediaManager()
            : base()
        {
            _iDeviceMediaManager = _AppContext.GetDeviceMediaManager();
        }
        #endregion
        #region 接口
        /// <summary>
        /// 获取媒体文件的信息
        /// </summary>
        /// <param name="mediaType">媒体类型</param>
        /// <param name="localPath">媒体文件本地路径</param>
        /// <param name="item">输出媒体文件的相关信息</param>
        /// <returns>返回是否成功读取媒体文件相关信息</returns>
        public bool GetMediaInfo(int mediaType, string localPath, ref CYSAREX.Foundation.Data.Media.DeviceMediaItem item)
        {
            return _iDeviceMediaManager.GetMediaInfo(mediaType, localPath, ref item);
        }
        /// <summary>
        /// 查询设备中的媒体项
        /// </summary>
        /// <param name="deviceId">设备ID</param>
        /// <param name="mediaType">媒体类型</param>
        public void QueryMediaItem(string deviceId, int mediaType)
        {
            _iDeviceMediaManager.QueryMediaItem(deviceId, mediaType);
        }

        /// <summary>
        /// 向设备添加媒体文件
        /// </summary>
        /// <param name="deviceId">设备ID</param>
        /// <param name="mediaType">媒体类型</param>
        /// <param name="playlistId">媒体中的播放列表Id</param>
        /// <param name="mediaFiles">客户端的文件列表</param>
        public int AddMediaItem(string deviceId, int mediaType, long playlistId, string[] mediaFiles)
        {
           return _iDeviceMediaManager.AddMediaItem(deviceId, mediaType, playlistId, mediaFiles);
        }
        /// <summary>
        /// 向设备添加媒体文件
        /// </summary>
        /// <param name="deviceId">设备ID</param>
        /// <param name="mediaType">媒体类型</param>
        /// <param name="playlistId">媒体中的播放列表Id</param>
        /// <param name="mediaIds">客户端的文件ID列表</param>
        /// <param name="title">播放列表名</param>
        public int AddMediaItemToPlaylist(string deviceId, int mediaType, long playlistId, List<long> mediaIds, string title)
        {
            return _iDeviceMediaManager.AddMediaItemToPlaylist(deviceId, mediaType, playlistId, mediaIds, title);
        }

        /// <summary>
        /// 删除媒体文件
        /// </summary>
        /// <param name="deviceId">设备Id</param>
        /// <param name="mediaType">媒体类型</param>
        /// <param name="ids">待删除的媒体文件id</param>
        public int RemoveMediaItem(string deviceId, int mediaType, List<long> ids)
        {
            return _iDeviceMediaManager.RemoveMediaItem(deviceId, mediaType, ids);
        }

        /// <summary>
        /// 获取缩略图
        /// </summary>
        /// <param name="thumbData">返回缩略图数据</param>
        /// <param name="thumbRotation">缩略图的旋转角度</param>
        public int GetMediaThumbnail(string deviceId, int mediaType, string mediaFile, ref byte[] thumbData, ref int thumbRotation)
        {
            return _iDeviceMediaManager.GetMediaThumbnail(deviceId, mediaType, mediaFile, ref thumbData, ref thumbRotation);
        }

        /// <summary>
        /// 查询播放列表
        /// </summary>
        public void QueryMediaPlaylist(string deviceId, int mediaType)
        {
            _iDeviceMediaManager.QueryMediaPlaylist(deviceId, mediaType);
        }

        /// <summary>
        /// 添加到媒体库的播放列表
        /// </summary>
        /// <param name="title">名称</param>
        /// <param name="playListId">返回列表Id</param>
        public int AddMediaPlaylist(string deviceId, int mediaType, string title, ref long playListId)
        {
            return _iDeviceMediaManager.AddMediaPlaylist(deviceId, mediaType, title, ref playListId);
        }

        /// <summary>
        /// 移除媒体库的播放列表
        /// </summary>
        /// <param name="playlistId">播放列表Id</param>
        public int RemoveMediaPlaylist(string deviceId, int mediaType, long playlistId)
        {
            return _iDeviceMediaManager.RemoveMediaPlaylist(deviceId, mediaType, playlistId);
        }

        /// <summary>
        /// 获取文件总大小
        /// </summary>
        /// <param name="deviceId">设备号</param>
        /// <param name="ulAudioSize">输出音频文件所占大小</param>
        /// <param name="ulVideoSize">输出视频文件所占大小</param>
        public int GetMediaFileSize(string deviceId, ref ulong ulAudioSize, ref ulong ulVideoSize)
        {
            return _iDeviceMediaManager.GetMediaFileSize(deviceId, ref ulAudioSize, ref ulVideoSize);
        }

        /// <summary>
        /// 将设备的媒体文件添加到目的播放列表
        /// </summary>
        public int UpdateMediaItemToPlaylist(string deviceId, int mediaType, List<long> mediaIds, long playlistId)
        {
            return _iDeviceMediaManager.UpdateMediaItemToPlaylist(deviceId, mediaType, mediaIds, playlistId);
        }

        /// <summary>
        /// 重命名播放列表
        /// </summary>
        public int RenameMediaPlaylist(string deviceId, int mediaType, long playlistId, string title)
        {
            return _iDeviceMediaManager.RenameMediaPlaylist(deviceId, mediaType, playlistId, title);
        }

        /// <summary>
        /// The sync endpoint is fixed here, so every call sends the engine the same address
        /// whatever the device.
        /// </summary>
        public int iTunesSyncing(string deviceId)
        {
            return _iDeviceMediaManager.iTunesSyncing(deviceId,"https://media-sync.example/sync");
        }

        public int iTunesSyncing(string deviceId, string url) { return _iDeviceMediaManager.iTunesSyncing(deviceId, url); }

        /// <summary>
        /// 取消某些操作
        /// </summary>
        public void CancelOperation()
        {
            _iDeviceMediaManager.CancelOperation();
        }
        #endregion
        /// <summary>
        /// Runs the base dispatch first, then the media-specific routing, so base handling sees
        /// every message before these Actions do.
        /// </summary>
        protected override void BasementCallBack(object obj)
        {
            base.BasementCallBack(obj);

            // Each branch casts with as after an is check on the same object, so the delegate
            // always gets a non-null, correctly typed message.
            if (obj is QueryDevicePlaylistStartedMessage)
            {
                if (ActionQueryDevicePlaylistStarted != null)
                {
                    ActionQueryDevicePlaylistStarted(obj as QueryDevicePlaylistStartedMessage);
                }
            }
            else if (obj is QueryDevicePlaylistCompletedMessage)
            {
                if (ActionQueryDevicePlaylistCompleted != null)
                {
                    ActionQueryDevicePlaylistCompleted(obj as QueryDevicePlaylistCompletedMessage);
                }
            }
            else if (obj is QueryDevicePlaylistNextMessage)
            {
                if (ActionQueryDevicePlaylistNext != null)
                {
                    ActionQueryDevicePlaylistNext(obj as QueryDevicePlaylistNextMessage);
                }
            }
            else if (obj is QueryDevicePlaylistFailureMessage)
            {
                if (ActionQueryDevicePlaylistFailure != null)
                {
                    ActionQueryDevicePlaylistFailure(obj as QueryDevicePlaylistFailureMessage);
                }
            }
            else if (obj is QueryDeviceItemStartedMessage)
            {
                if (ActionQueryDeviceItemStarted != null)
                {
                    ActionQueryDeviceItemStarted(obj as QueryDeviceItemStartedMessage);
                }
            }
            else if (obj is QueryDeviceItemCompletedMessage)
            {
                if (ActionQueryDeviceItemCompleted != null)
                {
                    ActionQueryDeviceItemCompleted(obj as QueryDeviceItemCompletedMessage);
                }
            }
            else if (obj is QueryDeviceItemNextMessage)
            {
                if (ActionQueryDeviceItemNext != null)
                {
                    ActionQueryDeviceItemNext(obj as QueryDeviceItemNextMessage);
                }
            }
            else if (obj is QueryDeviceItemFailureMessage)
            {
                if (ActionQueryDeviceItemFailure != null)
                {
                    ActionQueryDeviceItemFailure(obj as QueryDeviceItemFailureMessage);
                }
            }
            else if (obj is AddDeviceItemStartedMessage)
            {
                if (ActionAddDeviceItemStarted != null)
                {
                    ActionAddDeviceItemStarted(obj as AddDeviceItemStartedMessage);
                }
            }
            else if (obj is AddDeviceItemSuccessMessage)
            {
                if (ActionAddDeviceItemSuccess != null)
                {
                    ActionAddDeviceItemSuccess(obj as AddDeviceItemSuccessMessage);
                }
            }
            else if (obj is AddDeviceItemFailureMessage)
            {
                if (ActionAddDeviceItemFailure != null)
                {
                    ActionAddDeviceItemFailure(obj as AddDeviceItemFailureMessage);
                }
            }
            else if (obj is AddDeviceItemCompletedMessage)
            {
                if (ActionAddDeviceItemCompleted != null)
                {
                    ActionAddDeviceItemCompleted(obj as AddDeviceItemCompletedMessage);
                }
            }
            else if (obj is AddDeviceMediaItemProgressMessage)
            {
                if (ActionAddDeviceMediaItemProgress != null)
                {
                    ActionAddDeviceMediaItemProgress(obj as AddDeviceMediaItemProgressMessage);
                }
            }
        }

        /// <summary>
        /// 将媒体文件添加到多个播放列表
        /// </summary>
        public int AddMediaItemToMultiplePlaylist(string deviceId, int mediaType, List<long> lstPlaylistId, List<List<long>> lstMediaIds)
        {
            return _iDeviceMediaManager.AddMediaItemToMultiplePlaylist(deviceId, mediaType, lstPlaylistId, lstMediaIds);
        }

        /// <summary>
        /// 添加媒体播放列表
        /// </summary>
        public int AddMultipleMediaPlaylist(string deviceId, int mediaType, List<string> lstTitle, ref List<long> lstPlayListId)
        {
            return _iDeviceMediaManager.AddMultipleMediaPlaylist(deviceId, mediaType, lstTitle, ref lstPlayListId);
        }

        /// <summary>
        /// 获取视频预览图接口
        /// </summary>
        /// <param name="nFrame">需要获取的图片为视频第几帧</param>
        /// <param name="iWidth">图片宽度</param>
        /// <param name="iHeight">图片高度</param>
        /// <param name="ucImage">输出的图片数据</param>
        /// <returns>1 成功 0：打开失败 -1：截取图片失败 其他：未知错误</returns>
        public int GetVideoImage(string videoPath, long nFrame, int iWidth, int iHeight, ref byte[] ucImage)
        {
            return _iDeviceMediaManager.GetVideoImage(videoPath, nFrame, iWidth, iHeight, ref ucImage);
        }

        /// <summary>
        /// 释放视频预览图数据
        /// </summary>
        /// <param name="ucImage">待释放的图片数据</param>
        public void FreeVideoImage(ref byte[] ucImage)
        {
            _iDeviceMediaManager.FreeVideoImage(ref ucImage);
        }
    }
}
