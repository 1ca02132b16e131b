/*
 * Declares the payload types for device backup, decryption, database update, firmware check and
 * download, repair, restart, restore, shutdown and connection events. Most operations are a run of
 * classes for begin, progress and finish or completed, plus a fail or failure class carrying an
 * error code. Many of these classes are empty, so the type alone tells which stage was reached.
 * Firmware, repair, restart and shutdown messages carry a DeviceID string so a handler can tell
 * which device they concern. Only the connection messages derive from a shared base,
 * DeviceStateChangedBaseMessage, which itself extends EventArgs.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Foundation.Enums;
using CYSAREX.Foundation.Message.Photo;

namespace CYSAREX.Foundation.Message.Device
{
    public class DetectAppleDeviceDriveSuccessMessage
    {
        /// <summary>
        /// A list of drive name strings; like every reference-type auto-property here, it stays
        /// null until the sender assigns it.
        /// </summary>
        public List<string> AppleDeviceDrives { get; set; }
    }

    public class DeviceBackupBeginMessage
    {
        public string Folder { get; set; }
    }

    public class DeviceBackupFinishMessage
    {
    }

    public class DeviceBackupStopMessage
    {
    }

    public class DeviceBackupFailMessage
    {
        /// <summary>
        /// The error code is signed 64-bit here, while restart and shutdown failures use int and
        /// restore failure uses UInt64, so a handler shared across these must convert between them.
        /// </summary>
        public Int64 ErrorCode { get; set; }

        /// <summary>
        /// 出错文件名
        /// 文件失败的时候，返回的文件名还是手机端的名称，重试的时候会生成新的文件名字
        /// </summary>
        public string FileName { get; set; }
    }

    public class DeviceBackupReadyMessage
    {
    }

    public class DeviceBackupReadyCompleteMessage
    {
    }

    public class DeviceBackupPasscodeShowedMessage
    {
    }

    /// <summary>
    /// A handler reads ProgressType together with Progress, because the double on its own does not
    /// say which stage it belongs to.
    /// </summary>
    public class DeviceBackingUpProgressMessage
    {
        /// <summary>
        /// 进度
        /// </summary>
        public double Progress { get; set; }

        /// <summary>
        /// 计算进度时的阶段
        /// </summary>
        public EnumBackupProgressType ProgressType { get; set; }
    }

    /// <summary>
    /// Pairs the device-side name with the local backup name, so a listener can map each device
    /// file to the file written locally.
    /// </summary>
    public class DeviceBackupDidBackupFileMessage
    {
        /// <summary>
        /// 设备上文件名
        /// </summary>
        public string DeviceFileName { get; set; }
        /// <summary>
        /// 备份到本地的文件名
        /// </summary>
        public string LocalFileName { get; set; }
    }

    public class DeviceBackupMoveFilesBeginMessage
    {
    }

    public class DeviceBackupMoveFilesProgressMessage
    {
        /// <summary>
        /// Move and remove progress have the same shape: Current and Total counts plus a settable
        /// bool. Nothing in these types keeps Current within Total.
        /// </summary>
        public int Current { get; set; }
        public int Total { get; set; }
        public bool ShouldMove { set; get; }
    }

    public class DeviceBackupMoveFilesFinishMessage
    {
    }

    public class DeviceBackupRemoveFilesBeginMessage
    {
    }

    public class DeviceBackupRemoveFilesProgressMessage
    {
        public int Current { get; set; }
        public int Total { get; set; }
        public bool ShouldRemove { set; get; }
    }

    public class DeviceBackupRemoveFilesFinishMessage
    {
    }

    /// <summary>
    /// Decryption follows the same begin, progress, failed and end pattern; its progress message
    /// also carries an int iDectyptType.
    /// </summary>
    public class DectyptBeginMessage
    {
    }

    /// <summary>
    /// 解密的进度
    /// </summary>
    public class DectyptProgressMessage
    {
        /// <summary>
        /// 文件类型
        /// </summary>
        public int iDectyptType { get; set; }

        public int Current { get; set; }
        public int Total { get; set; }
    }

    public class DectyptFailedMessage
    {
        public Int64 ErrorCode { get; set; }
    }

    public class DectyptEndMessage
    {
    }

    public class UpdateDBBeginMessage
    {
    }

    public class UpdateDBProgressMessage
    {
        public int Current { get; set; }
        public int Total { get; set; }
        /// <summary>
        /// IsStop is a settable flag carried beside the counts; these plain data types take no
        /// action on it themselves.
        /// </summary>
        public bool IsStop { get; set; }
    }

    public class UpdateDBFinishMessage
    {
    }

    /// <summary>
    /// 检测固件版本开始
    /// </summary>
    public class DeviceCheckFirmwareStartedMessage
    {
        public string DeviceID { get; set; }
    }

    /// <summary>
    /// 检测固件版本返回
    /// </summary>
    public class DeviceCheckFirmwareInfoMessage
    {
        /// <summary>
        /// Firmware details arrive as strings, including a URL and a SHA1 value, and each firmware
        /// message carries the DeviceID it concerns.
        /// </summary>
        public string DeviceID { get; set; }
        public string BuildVersion { get; set; }
        public string ProductVersion { get; set; }
        public string FirmwareURL { get; set; }
        public string FirmwareSHA1 { get; set; }
    }

    /// <summary>
    /// 检测固件版本完成
    /// </summary>
    public class DeviceCheckFirmwareCompletedMessage
    {
        /// <summary>
        /// Result is a bare int, as are the results of download completed and repair completed, so
        /// its values must be agreed between sender and handler.
        /// </summary>
        public string DeviceID { get; set; }
        /// <summary>
        /// 检测的结果
        /// </summary>
        public int Result { get; set; }
    }

    /// <summary> 
    /// 已发送取消检测固件命令
    /// </summary>
    public class DeviceCheckFirmwareCanceledMessage
    {
        public string DeviceID { get; set; }
    }

    /// <summary>
    /// 下载固件开始
    /// </summary>
    public class DeviceDownloadFirmwareStartedMessage
    {
        public string DeviceID { get; set; }
        public string SavePath { get; set; }
    }

    /// <summary>
    /// 下载固件进度
    /// </summary>
    public class DeviceDownloadFirmwareProgressMessage
    {
        public string DeviceID { get; set; }
        public string SavePath { get; set; }
        /// <summary>
        /// DownloadSize and FileSize are Int64, so sizes beyond the int range can still be
        /// reported.
        /// </summary>
        public Int64 DownloadSize { get; set; }
        public Int64 FileSize { get; set; }
    }

    /// <summary>
    /// 下载固件完成
    /// </summary>
    public class DeviceDownloadFirmwareCompletedMessage
    {
        public string DeviceID { get; set; }
        public string SavePath { get; set; }
        public int Result { get; set; }
    }

    /// <summary>
    /// 已发送取消下载固件命令
    /// </summary>
    public class DeviceDownloadFirmwareCanceledMessage
    {
        public string DeviceID { get; set; }
    }

    /// <summary>
    /// 修复开始
    /// </summary>
    public class DeviceRepairStartedMessage
    {
        public string DeviceID { get; set; }
    }

    /// <summary>
    /// 修复完成
    /// </summary>
    public class DeviceRepairCompletedMessage
    {
        public string DeviceID { get; set; }
        /// <summary>
        /// 修复的结果
        /// </summary>
        public int Result { get; set; }
    }

    /// <summary>
    /// 修复成功，将重新启动
    /// </summary>
    public class DeviceRepairStartedCountMessage
    {
        /// <summary>
        /// The started and completed count messages carry only a DeviceID and an int Count.
        /// </summary>
        public string DeviceID { get; set; }
        /// <summary>
        /// 修复的结果
        /// </summary>
        public int Count { get; set; }
    }
    /// <summary>
    ///修复成功，将重新启动 
    /// </summary>
    public class DeviceRepairCompletedCountMessage
    {
        public string DeviceID { get; set; }
        /// <summary>
        /// 修复成功，将重新启动
        /// </summary>
        public int Count { get; set; }
    }
    /// <summary>
    /// 修复进度
    /// </summary>
    public class DeviceRepairProgressMessage
    {
        public string DeviceID { get; set; }
        /// <summary>
        /// Operation is a bare int sent beside the current and total progress and a text Message.
        /// </summary>
        public int Operation { get; set; }
        public int CurrentProgress { get; set; }
        public int TotalProgress { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// 检测溢出包开始
    /// </summary>
    public class DeviceRepairCheckStartedMessage
    {
        /// <summary>
        /// The check and extract stages each have started, progress and completed messages keyed by
        /// DeviceID.
        /// </summary>
        public string DeviceID { get; set; }
    }

    /// <summary>
    /// 检测溢出包进度
    /// </summary>
    public class DeviceRepairCheckProgressMessage
    {
        public string DeviceID { get; set; }
        public int CurrentProgress { get; set; }
        public int TotalProgress { get; set; }
    }

    /// <summary>
    /// 检测溢出包完成
    /// </summary>
    public class DeviceRepairCheckCompletedMessage
    {
        public string DeviceID { get; set; }
        /// <summary>
        /// Check completion reports a bool Success rather than the int Result used by firmware and
        /// repair completion.
        /// </summary>
        public bool Success { get; set; }
    }

    /// <summary>
    /// 解压开始
    /// </summary>
    public class DeviceRepairExtractStartedMessage
    {
        public string DeviceID { get; set; }
    }

    /// <summary>
    /// 解压进度
    /// </summary>
    public class DeviceRepairExtractProgressMessage
    {
        public string DeviceID { get; set; }
        public int CurrentProgress { get; set; }
        public int TotalProgress { get; set; }
    }

    /// <summary>
    /// 解压完成
    /// </summary>
    public class DeviceRepairExtractCompletedMessage
    {
        public string DeviceID { get; set; }
        /// <summary>
        /// ExtractDir is a plain string sent with the Success flag, and it stays null unless the
        /// sender sets it.
        /// </summary>
        public string ExtractDir { get; set; }
        public bool Success { get; set; }
    }

    /// <summary>
    /// 重新启动设备成功
    /// </summary>
    public class DeviceRestartSuccessMessage
    {
        public string DeviceID { get; set; }
    }

    /// <summary>
    /// 重新启动设备失败
    /// </summary>
    public class DeviceRestartFailureMessage
    {
        /// <summary>
        /// Restart failure uses an int error code, as shutdown failure does below.
        /// </summary>
        public string DeviceID { get; set; }

        /// <summary>
        /// 失败错误码
        /// </summary>
        public int ErrorCode { get; set; }
    }

    /// <summary>
    /// 设备数据恢复开始
    /// </summary>
    public class DeviceRestoreBeginMessage
    {
    }

    /// <summary>
    /// 设备数据恢复完成
    /// </summary>
    public class DeviceRestoreFinishMessage
    {
    }

    /// <summary>
    /// 设备数据恢复出错
    /// </summary>
    public class DeviceRestoreFailMessage
    {
        /// <summary>
        /// Restore failure uses an unsigned 64-bit code, unlike the signed Int64 used by backup
        /// failure.
        /// </summary>
        public UInt64 ErrorCode { get; set; }
    }

    public class DeviceRestoreReadyMessage
    {
    }

    public class DeviceRestoreReadyCompleteMessage
    {
    }

    /// <summary>
    /// 恢复进度
    /// </summary>
    public class DeviceRestoreProgressMessage
    {
        /// <summary>
        /// Restore progress is a double named ProgressValue, while backup progress uses a property
        /// named Progress.
        /// </summary>
        public double ProgressValue { get; set; }
    }

    public class DeviceShutdownSuccessMessage
    {
        public string DeviceID { get; set; }
    }

    public class DeviceShutdownFailureMessage
    {
        public string DeviceID { get; set; }

        /// <summary>
        /// 失败错误码
        /// </summary>
        public int ErrorCode { get; set; }
    }

    /// <summary>
    /// Subclasses inherit DeviceID from here, so a handler typed to this base can read the device
    /// of any connect or disconnect message.
    /// </summary>
    public class DeviceStateChangedBaseMessage : EventArgs
    {
        public string DeviceID { get; set; }
    }

    public class DeviceTrustConnectStartMessage : DeviceStateChangedBaseMessage
    {
    }

    public class DeviceTrustConnectFinishMessage : DeviceStateChangedBaseMessage
    {
        /// <summary>
        /// IsTrusted and IsLocked are independent flags, and both are false until set.
        /// </summary>
        public bool IsTrusted { get; set; }

        public bool IsLocked { get; set; }
    }

    public class DeviceNormalConnectSuccessMessage : DeviceStateChangedBaseMessage
    {
        /// <summary>
        /// A normal connect success carries only the lock state, not a trust flag.
        /// </summary>
        public bool IsLocked { get; set; }
    }

    public class DeviceNormalConnectFailureMessage : DeviceStateChangedBaseMessage
    {
        /// <summary>
        /// The failure code here is an int named Error, not ErrorCode.
        /// </summary>
        public int Error { get; set; }
    }

    /// <summary>
    /// Disconnect success adds nothing beyond the inherited DeviceID.
    /// </summary>
    public class DeviceNormalDisconnectSuccessMessage : DeviceStateChangedBaseMessage
    {
    }
}
