/*
 * Declares payload types for photo traversal, import, export and delete, and for album traversal,
 * import and delete. It also covers single and batch album operations. Most runs have a begin
 * message, an in-progress or per-item message and a finish message, with per-file success and
 * failure messages where needed. Single album operations pass an EnumOperatePhotoType through
 * AlbumOperatorBaseMessage on their begin and finish messages, while every batch message derives
 * from the empty AlbumBatchOperatorBaseMessage. PhotoOperatorDBBase holds a remote name and sizes;
 * one subclass adds a GetDBType and the other a list of remote files.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Foundation.Data.Photo;
using CYSAREX.Foundation.Enums;

namespace CYSAREX.Foundation.Message.Photo
{
    public class PhotoTraverseBeginMessage
    {
    }

    public class PhotoTraverseFinishMessage
    {
    }

    public class PhotoTraversingMessage
    {
        /// <summary>
        /// Each traversal message carries one PhotoInfo.
        /// </summary>
        public PhotoInfo Info { get; set; }
    }

    public class PhotoImportBeginMessage
    {
    }

    public class PhotoImportFinishMessage
    {
        /// <summary>
        /// Import and delete finish messages report long success and fail counts, while export
        /// finish carries none.
        /// </summary>
        public long ImportedSuccess { get; set; }

        public long ImportedFail { get; set; }
    }

    public class PhotoImportingMessage
    {
        public int CurrentIndex { get; set; }

        public ulong CurrentSize { get; set; }

        /// <summary>
        /// CurrentSize and CurrentTotalSize are ulong, so neither can be negative; export progress
        /// uses the same pair.
        /// </summary>
        public ulong CurrentTotalSize { get; set; }

        /// <summary>
        /// Only import progress carries a settable IsStop flag; export progress has none.
        /// </summary>
        public bool IsStop { get; set; }
    }

    public class PhotoImportSucceedMessage
    {
        public string FileName { get; set; }
    }

    public class PhotoImportFailedMessage
    {
        public string FileName { get; set; }
    }

    public class PhotoExportBeginMessage
    {
    }

    public class PhotoExportFinishMessage 
    {
    }

    public class PhotoExportingMessage
    {
        public int CurrentIndex { get; set; }

        public ulong CurrentSize { get; set; }

        public ulong CurrentTotalSize { get; set; }
    }

    public class PhotoExportSuccessMessage
    {
        /// <summary>
        /// Export success and failure both carry CurrentIndex, so a listener can tie them to the
        /// matching export progress entry.
        /// </summary>
        public int CurrentIndex { get; set; }

        public string FileName { get; set; }
    }

    public class PhotoExportFailedMessage
    {
        public int CurrentIndex { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Only export failure has an ErrorCode; import failure carries just the file name.
        /// </summary>
        public int ErrorCode { get; set; }
    }

    public class PhotoDeleteBeginMessage
    {
    }

    public class PhotoDeleteFinishMessage
    {
        public long DeletedSuccess { get; set; }

        public long DeletedFail { get; set; }
    }

    public class PhotoDeletingMessage
    {
        public long Count { get; set; }
    }

    public class PhotoDeleteSucceedMessage
    {
    }

    public class PhotoDeleteFailedMessage
    {
        /// <summary>
        /// Delete failure identifies the photo by a UInt64 ID rather than by a file name.
        /// </summary>
        public UInt64 ID { get; set; }
    }


    /// <summary>
    /// Begin and finish both name the PhotoAlbumType being traversed and carry two bool flags each:
    /// Started flags here, Completed flags on finish.
    /// </summary>
    public class AlbumTraverseBeginMessage
    {
        /// <summary>
        /// 要遍历相册的类型
        /// </summary>
        public PhotoAlbumType AlbumType { get; set; }

        /// <summary>
        /// 相册总数是否已经传完
        /// </summary>
        public bool AlbumTotalStarted { get; set; }

        /// <summary>
        /// 相册分项是否已经传完
        /// </summary>
        public bool AlbumItemStarted { get; set; }
    }

    public class AlbumTraverseFinishMessage
    {
        /// <summary>
        /// 要遍历相册的类型
        /// </summary>
        public PhotoAlbumType AlbumType { get; set; }

        /// <summary>
        /// 相册总数是否已经传完
        /// </summary>
        public bool AlbumTotalCompleted { get; set; }

        /// <summary>
        /// 相册分项是否已经传完
        /// </summary>
        public bool AlbumItemCompleted { get; set; }
    }

    public class AlbumTraversingMessage
    {
        /// <summary>
        /// Each album traversal message carries one PhotoAlbum.
        /// </summary>
        public PhotoAlbum Info { get; set; }
    }



    public class AlbumImportBeginMessage
    {

    }

    public class AlbumImportFinishMessage
    {

    }

    public class AlbumImportingMessage
    {
        /// <summary>
        /// Album import progress pairs a double Progress with an Int64 Count.
        /// </summary>
        public Double Progress { get; set; }

        public Int64 Count { get; set; }
    }

    public class AlbumDeleteBeginMessage
    {

    }

    public class AlbumDeleteFinishMessage
    {

    }

    public class AlbumDeletingMessage
    {
        public Int64 Count { get; set; }
    }


    #region 单个用户对相册的操作消息
    /// <summary>
    /// 单个用户相册操作消息基类
    /// </summary>
    public class AlbumOperatorBaseMessage
    {
        /// <summary>
        /// The only constructor requires the operation type, so each derived message must forward
        /// it through base(...).
        /// </summary>
        public AlbumOperatorBaseMessage(EnumOperatePhotoType operatorPhotoType)
        {
            OperatorPhotoType = operatorPhotoType;
        }
        /// <summary>
        /// The protected setter means that, after construction, only this class or a subclass can
        /// change the type.
        /// </summary>
        public EnumOperatePhotoType OperatorPhotoType { get; protected set; }
    }

    /// <summary>
    /// 单个用户相册操作开始
    /// </summary>
    public class AlbumOperatorBeginMessage : AlbumOperatorBaseMessage
    {
        /// <summary>
        /// Among the single-operation messages, only begin and finish derive from the base and
        /// carry the operation type; the pull, database, push, success and failure messages carry
        /// none.
        /// </summary>
        public AlbumOperatorBeginMessage(EnumOperatePhotoType operatorPhotoType)
            : base(operatorPhotoType)
        {
        }
    }

    /// <summary>
    /// 单个用户相册操作从设备拽数据库的开始
    /// </summary>
    public class AlbumOperatorPullDBMessage
    {
    }

    /// <summary>
    /// 单个用户相册操作对数据库处理
    /// </summary>
    public class AlbumOperatorSqlingMessage
    {
    }

    /// <summary>
    /// 单个用户相册操作往设备推数据库的开始
    /// </summary>
    public class AlbumOperatorPushDBMessage
    {
    }

    /// <summary>
    /// 单个用户相册操作结束
    /// </summary>
    public class AlbumOperatorFinishMessage : AlbumOperatorBaseMessage
    {
        public AlbumOperatorFinishMessage(EnumOperatePhotoType operatorPhotoType)
            : base(operatorPhotoType)
        {
        }
    }


    /// <summary>
    /// 单个用户相册操作成功
    /// </summary>
    public class AlbumOperatorSuccessedMessage
    {
    }

    /// <summary>
    /// 单个用户相册操作失败
    /// </summary>
    public class AlbumOperatorFailedMessage
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public int ErrorCode
        {
            get;
            set;
        }
    }
    #endregion

    #region 批量用户相册操作消息

    /// <summary>
    /// 批量用户相册操作消息基类
    /// </summary>
    public class AlbumBatchOperatorBaseMessage
    {
    }

    /// <summary>
    /// 批量用户相册操作开始
    /// </summary>
    public class AlbumBatchOperatorBeginMessage : AlbumBatchOperatorBaseMessage
    {
    }

    /// <summary>
    /// 批量用户相册操作从设备拽数据库的开始
    /// </summary>
    public class AlbumBatchOperatorGetDBMessage : AlbumBatchOperatorBaseMessage
    {
    }

    /// <summary>
    /// 批量用户相册操作对数据库处理
    /// </summary>
    public class AlbumBatchOperatorSqlingMessage : AlbumBatchOperatorBaseMessage
    {
    }

    /// <summary>
    /// 批量用户相册操作往设备推数据库的开始
    /// </summary>
    public class AlbumBatchOperatorPutDBMessage : AlbumBatchOperatorBaseMessage
    {
    }

    /// <summary>
    /// 批量用户相册操作结束
    /// </summary>
    public class AlbumBatchOperatorFinishMessage : AlbumBatchOperatorBaseMessage
    {
    }


    /// <summary>
    /// 批量用户相册操作成功
    /// </summary>
    public class AlbumBatchOperatorSuccessedMessage : AlbumBatchOperatorBaseMessage
    {
    }

    /// <summary>
    /// 批量用户相册操作失败
    /// </summary>
    public class AlbumBatchOperatorFailedMessage : AlbumBatchOperatorBaseMessage
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public int ErrorCode
        {
            // ErrorCode is the only data in the batch set; every other batch message is empty.
            get;
            set;
        }
    }
    #endregion

    /// <summary>
    /// Shared by the pull and push payloads: a remote path plus current and total sizes as UInt64.
    /// </summary>
    public class PhotoOperatorDBBase
    {
        /// <summary>
        /// 路径名
        /// </summary>
        public string RemoteName
        {
            get;
            set;
        }

        /// <summary>
        /// 完成大小
        /// </summary>
        public UInt64 CurrentSize
        {
            get;
            set;
        }

        /// <summary>
        /// 总大小
        /// sqlite:null或者空文件夹传为0
        /// </summary>
        public UInt64 CurrentTotalSize
        {
            get;
            set;
        }
    }

    public class PhotoOperatorPullDB : PhotoOperatorDBBase
    {
        /// <summary>
        /// 文件类型
        /// sqlite：相关的sqldb都是15，不可能为17
        /// </summary>
        public GetDBType DBType
        {
            // The pull variant adds only the GetDBType of the file.
            get;
            set;
        }
    }

    public class PhotoOperatorPushDB : PhotoOperatorDBBase
    {
        /// <summary>
        /// 相册中所有文件列表
        /// </summary>
        public List<string> RemoteTotalFiles
        {
            // The list stays null until assigned, so a handler must check it before iterating.
            get;
            set;
        }
    }
}
