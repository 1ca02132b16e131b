/*
 * Declares event-argument types for the stages of single-file and multi-file transfers.
 * LoadFileProgressInfo holds the shared fields, and every single-file message derives from it.
 * LoadFilesProgressInfo extends it with directory and document counts, so multi-file messages
 * carry both sets of fields. Among the stage messages, only failure and single-file progress add
 * fields of their own.
 */
using System;
using CYSAREX.Foundation.Data.File;


namespace CYSAREX.Foundation.Message.Files
{
    public class LoadFileProgressInfo : EventArgs
    {
        public int DeviceNumber { get; set; }
        public int CurLen { get; set; }
        public Int64 TotalSize { get; set; }
        /// <summary>
        /// TotalSize and UploadSize are Int64, while CurLen is an int.
        /// </summary>
        public Int64 UploadSize { get; set; }
        public double Percent { get; set; }
        public int Number { get; set; }
        public int SyncFlag { get; set; }
        public string FileName { get; set; }
        public string RemoteName { get; set; }
    }
    public class LoadFileStartMessage : LoadFileProgressInfo
    {
    }

    public class LoadFileEndMessage : LoadFileProgressInfo
    {

    }

    public class LoadFileSuccessMessage : LoadFileProgressInfo
    {
    }

    /// <summary>
    /// 传送文件失败
    /// </summary>
    public class LoadFileFailedMessage : LoadFileProgressInfo
    {
        public int ErrorCode { get; set; }
    }

    /// <summary>
    /// 进度数据
    /// </summary>
    public class LoadFileProgressMessage : LoadFileProgressInfo
    {
        /// <summary>
        /// Process is a separate double alongside the inherited Percent, so both values travel on
        /// this message.
        /// </summary>
        public double Process { get; set; }
    }

    public class LoadFilesProgressInfo : LoadFileProgressInfo
    {
        public int nCountDirNum { get; set; }
        public int nCountDocNum { get; set; }
        public int nSucDocNum { get; set; }
        public double fSubProgress { get; set; }
    }

    public class LoadFilesStartMessage : LoadFilesProgressInfo
    {
    }

    public class LoadFilesEndMessage : LoadFilesProgressInfo
    {
    }

    public class LoadFilesSuccessMessage : LoadFilesProgressInfo
    {
    }

    public class LoadFilesFailedMessage : LoadFilesProgressInfo
    {
        public int ErrorCode { get; set; }
    }

    /// <summary>
    /// System.IO is not imported, so FileInfo here resolves to the type from
    /// CYSAREX.Foundation.Data.File.
    /// </summary>
    public class ScanFileMessage : FileInfo
    { 
    }
}
