/*
 * Declares the event-argument types for adding and querying media items and playlists, both on the
 * device and in the local library. Each add and query region has started, completed, per-item
 * success or next, and failure messages. The exception is AddDeviceMediaItem, which has only a
 * progress message with a settable IsContinue flag. Device-side messages derive from DeviceMessage
 * to inherit DeviceID, and local-side ones derive directly from EventArgs. Every failure message
 * derives from ErrorMessage to inherit ErrorCode.
 */
using System;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Media;

namespace CYSAREX.Foundation.Message.Media
{
    #region AddDeviceItem
    public class AddDeviceItemStartedMessage : DeviceMessage
    {
        public MediaType MediaType { get; set; }
    }

    public class AddDeviceItemCompletedMessage : DeviceMessage
    {
        public MediaType MediaType { get; set; }
    }

    public class AddDeviceItemSuccessMessage : DeviceMessage
    {
        public MediaType MediaType { get; set; }

        /// <summary>
        /// Success pairs a long MediaID with the MediaFile string, so a listener can match each
        /// added file to its id.
        /// </summary>
        public long MediaID { get; set; }

        public string MediaFile { get; set; }
    }

    public class AddDeviceItemFailureMessage : ErrorMessage
    {
        public MediaType MediaType { get; set; }
        /// <summary>
        /// C# allows only one base class, so failure types extend ErrorMessage for ErrorCode and
        /// declare DeviceID themselves instead of inheriting it from DeviceMessage.
        /// </summary>
        public string DeviceID { get; set; }
        public string MediaFile { get; set; }
    }
    #endregion

    #region AddDeviceMediaItem

    public class AddDeviceMediaItemProgressMessage : EventArgs
    {
        /// <summary>
        /// 视频类型
        /// 1为音乐，2为视频但只能用于进度条显示， 3文件传输进程，5播客类型
        /// 此处根据FileType如下设置：
        /// 0-audio歌曲音频：1
        /// 1-video歌曲视频：2
        /// 5-iTunesU：5
        /// 8-ringtone铃声：6
        /// </summary>
        public MediaType MediaType { get; set; }

        /// <summary>
        /// 表示媒体信息
        /// </summary>
        public ProgressInfo progressInfo { get; set; }

        /// <summary>
        /// 进度值
        /// </summary>
        public double process { get; set; }

        /// <summary>
        /// 媒体文件的总大小
        /// </summary>
        public UInt64 TotalSize { get; set; }

        /// <summary>
        /// True来继续传送，否则返回False取消传送
        /// </summary>
        public bool IsContinue { get; set; }
    }
    #endregion

    #region AddLocalItem
    public class AddLocalItemStartedMessage : EventArgs
    {
    }

    public class AddLocalItemCompletedMessage : EventArgs
    {
    }

    public class AddLocalItemSuccessMessage : EventArgs
    {
        public string MediaFile { get; set; }

        /// <summary>
        /// Local success and failure both carry the file and its LocalMediaItem, so a failure can
        /// still point at the item involved.
        /// </summary>
        public LocalMediaItem LocalMediaItem { get; set; }
    }

    public class AddLocalItemFailureMessage : ErrorMessage
    {
        public string MediaFile { get; set; }

        public LocalMediaItem LocalMediaItem { get; set; }
    }
    #endregion

    #region QueryDeviceItem
    public class QueryDeviceItemStartedMessage : DeviceMessage
    {
        /// <summary>
        /// Only the started message carries TotalCount, so a listener that needs it across later
        /// Next messages must keep it.
        /// </summary>
        public int TotalCount { get; set; }
        public MediaType QueryType { get; set; }
        /// <summary>
        /// QueryType and CurrentMediaType are repeated on the started, completed, next and failure
        /// messages, so each message names both on its own.
        /// </summary>
        public MediaType CurrentMediaType { get; set; }
    }

    public class QueryDeviceItemCompletedMessage : DeviceMessage
    {
        public MediaType QueryType { get; set; }
        public MediaType CurrentMediaType { get; set; }
    }

    public class QueryDeviceItemNextMessage : DeviceMessage
    {
        public DeviceMediaItem Item { get; set; }

        /// <summary>
        /// Next delivers one DeviceMediaItem at a time together with a PlaylistId.
        /// </summary>
        public long PlaylistId { get; set; }
        public MediaType QueryType { get; set; }
        public MediaType CurrentMediaType { get; set; }
    }

    public class QueryDeviceItemFailureMessage : ErrorMessage
    {
        public string DeviceID { get; set; }
        public MediaType QueryType { get; set; }
        public MediaType CurrentMediaType { get; set; }
    }
    #endregion

    #region QueryDevicePlaylist
    public class QueryDevicePlaylistStartedMessage : DeviceMessage
    {
        public int TotalCount { get; set; }
    }

    public class QueryDevicePlaylistCompletedMessage : DeviceMessage
    {
        /// <summary>
        /// The completed message reports Total, while the started message reports TotalCount; they
        /// are separate properties.
        /// </summary>
        public int Total { get; set; }
    }

    public class QueryDevicePlaylistNextMessage : DeviceMessage
    {
        public DeviceMediaPlaylist Item { get; set; }
    }

    public class QueryDevicePlaylistFailureMessage : ErrorMessage
    {
        public string DeviceID { get; set; }
    }
    #endregion

    #region QueryLocalItem
    public class QueryLocalItemStartedMessage : EventArgs
    {
        public int TotalCount { get; set; }

        /// <summary>
        /// The started and failure messages use PlaylistPid, while Next uses PlaylistId; these are
        /// distinct properties.
        /// </summary>
        public long PlaylistPid { get; set; }
    }

    public class QueryLocalItemCompletedMessage : EventArgs
    {
        public int Total { get; set; }
        /// <summary>
        /// Of the local item messages, only the completed one carries a MediaType.
        /// </summary>
        public MediaType MediaType { get; set; }
    }

    public class QueryLocalItemNextMessage : EventArgs
    {
        public long PlaylistId { get; set; }

        public LocalMediaItem Item { get; set; }
    }

    public class QueryLocalItemFailureMessage : ErrorMessage
    {
        public long PlaylistPid { get; set; }
    }

    #endregion

    #region QueryLocalPlaylist
    public class QueryLocalPlaylistStartedMessage : EventArgs
    {
        public int TotalCount { get; set; }
    }

    public class QueryLocalPlaylistCompletedMessage : EventArgs
    {
        public int Total { get; set; }
    }

    public class QueryLocalPlaylistNextMessage : EventArgs
    {
        public LocalMediaPlaylist Item { get; set; }
    }

    public class QueryLocalPlaylistFailureMessage : ErrorMessage
    {
        /// <summary>
        /// This is the only constructor, so the error code must be supplied when the message is
        /// created; there is no parameterless form.
        /// </summary>
        public QueryLocalPlaylistFailureMessage(int iErrorCode)
        {
            ErrorCode = iErrorCode;
        }
    }
    #endregion
}
