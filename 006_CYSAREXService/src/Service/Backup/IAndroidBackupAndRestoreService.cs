/*
 * Defines the contract for backing up and restoring WhatsApp data on an Android device chosen by
 * serial number. The events report prompts on the device (unlock and confirm, password needed or
 * wrong), the user confirming or cancelling, reboot and reconnect waits, and backup completion, so
 * callers can guide the user while an operation runs. Stop ends an operation for a serial, and the
 * Get methods report app size, backup time, backup size and files for each AppType. Setup and
 * teardown come from IInitializer and IDisposer.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.AndroidDevice;
using CYSAREX.Foundation.Message;
using CYSAREX.Foundation.Data.AndroidBackup;

namespace CYSAREX.Service.Service.Backup
{
    public interface IAndroidBackupAndRestoreService : IInitializer, IDisposer
    {

        /// <summary>
        /// Several event names use the Buackup spelling, and subscribers must use them exactly as
        /// declared.
        /// </summary>
        event AndroidDeviceBuackupUnlockAndConfirmEventHandler AndroidDeviceBuackupUnlockAndConfirmEvent;
        event AndroidDeviceBuackupNeedPasswordEventHandler AndroidDeviceBuackupNeedPasswordEvent;
        event AndroidDeviceRestoreUnlockAndConfirmEventHandler AndroidDeviceRestoreUnlockAndConfirmEvent;
        event AndroidDeviceRebootNeedWaitEventHandler AndroidDeviceRebootNeedWaitEvent;
        event AndroidDeviceBuackupInputWrongPasswordEventHandler AndroidDeviceBuackupInputWrongPasswordEvent;
        event AndroidDeviceBuackupConfirmEventHandler AndroidDeviceBuackupConfirmEvent;
        event AndroidDeviceBuackupCancelEventHandler AndroidDeviceBuackupCancelEvent;
        event AndroidDeviceRestoreConfirmEventHandler AndroidDeviceRestoreConfirmEvent;
        event AndroidDeviceRestoreCancelEventHandler AndroidDeviceRestoreCancelEvent;
        event AndroidDeviceProcessingWaitedForReconnectEventHandler AndroidDeviceProcessingWaitedForReconnectEvent;
        /// <summary>
        /// Completion uses a plain EventHandler, so it carries no device-specific data, unlike the
        /// typed events above.
        /// </summary>
        event EventHandler AndroidDeviceBuackupCompleteEvent;

        /// <summary>
        /// 执行Android的Whatsapp备份
        /// </summary>
        /// <param name="serialNum">当前Android设备的Serialnum</param>
        /// <param name="localPath">本地备份路径（备份数据存放的路径）</param>
        /// <param name="tempPath">本地临时备份恢复路径（存放中间数据的路径）</param>
        /// <param name="apkPath">原版Whatsapp的apk安装包所在路径</param>
        /// <param name="apkVersion">原版Whatsapp的apk版本号</param>
        /// <param name="installOrgApk">安装原版Whatsapp的apk</param>
        /// <returns>执行结果：0：执行成功 </returns>
        Int32 BackupWhatsApp(String serialNum, 
                             String localPath, 
                             String tempPath, 
                             String apkPath, 
                             String apkVersion,
                             Boolean installOrgApk);

        /// <summary>
        /// 执行Android的备份数据恢复到Android手机上的Whatsapp
        /// </summary>
        /// <param name="serialNum">当前Android设备的Serialnum</param>
        /// <param name="localPath">本地备份路径（备份数据存放的路径）</param>
        /// <param name="tempPath">本地临时备份恢复路径（存放中间数据的路径）</param>
        /// <param name="apkPath">原版Whatsapp的apk安装包所在路径</param>
        /// <param name="apkVersion">原版Whatsapp的apk版本号</param>
        /// <returns>执行结果：0：执行成功 </returns>
        Int32 RestoreWhatsApp(String serialNum,
                             String localPath,
                             String tempPath,
                             String apkPath,
                             String apkVersion);

        /// <summary>
        /// 备份和恢复的时候输入密码
        /// </summary>
        /// <param name="serialNum">当前处于USB状态的Android设备</param>
        /// <param name="password">需要输入的密码</param>
        Int32 InputBackupPassword(String serialNum, String password);

        /// <summary>
        /// 检查该序列号的Android设备是否还连接
        /// </summary>
        void CheckDeviceHasConnect(String serialNum);

        /// <summary>
        /// 停止Android备份或者恢复操作
        /// </summary>
        void Stop(String serialNum);

        /// <summary>
        /// 检查whatsapp是否处于激活状态(在Android设备恢复操作第二阶段时需要使用)
        /// </summary>
        Boolean CheckWhatsAppActived(String backupFolder, AppType appType = AppType.WhatsApp);

        /// <summary>
        /// appType defaults to WhatsApp, as in CheckWhatsAppActived, so callers aiming at another
        /// AppType must pass it explicitly.
        /// </summary>
        Int32 InstallOriginVersionWhatsapp(String serialNum, AppType appType = AppType.WhatsApp);

        /// <summary>
        /// Returns void, so it gives the caller no result directly.
        /// </summary>
        void ShowBackupAndRestoreConfirmOnDevice(String serialNum);

        /// <summary>
        /// Takes a serial and an OperatorTypeAfterFail value, so the choice made after a failure
        /// applies to one device.
        /// </summary>
        void CheckCurrentOperationContinue(String serialNum, OperatorTypeAfterFail afterFail);
        /// <summary>
        /// Size, time and backup size are Int64 values for each AppType, and the interface fixes no
        /// unit for them.
        /// </summary>
        Int64 GetAppSize(String serialNum, AppType type);
        Int64 GetAppBackupTime(String serialNum, AppType type);
        Int64 GetAppBackupSize(String serialNum, AppType type);
        List<string> GetAppFiles(String serialNum, AppType type);
    }
}
