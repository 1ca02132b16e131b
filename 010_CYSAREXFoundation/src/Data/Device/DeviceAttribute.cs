using CYSAREX.Service.Device;

namespace CYSAREX.Foundation.Data.Device
{
    /// <summary>
    /// 备份还原类型
    /// </summary>
    public enum DeviceRestoreTypeOptions
    {
        // 全部
        DEVICE_RESTORE_DEFAULT,
        /// <summary>
        /// Implicitly 1, following DEVICE_RESTORE_DEFAULT at 0. Append new options after this one
        /// so stored or exchanged values keep their meaning.
        /// </summary>
        DEVICE_RESTORE_SELECTIVE,
        Normal = DEVICE_RESTORE_DEFAULT, // the name 006's app-data restore uses
    }

    /// <summary>
    /// Every member has an explicit value, so these numbers act as fixed codes. Reordering the
    /// members does not change them, but renumbering does.
    /// </summary>
    public enum ForUpdateBackupFileType
    {
        /// <summary>
        /// 0 is also the value of default(ForUpdateBackupFileType), so an unset field reads as a
        /// plain file.
        /// </summary>
        BACKUP_FILE_TYPE_NORMAL = 0,
        BACKUP_FILE_TYPE_NORMAL_DIRECTORY = 1,
        BACKUP_FILE_TYPE_SYS_DIRECTORY = 2,
        BACKUP_FILE_TYPE_SMS_DIRECTORY = 3,
        BACKUP_FILE_TYPE_SMS_DATABASE = 4,
        // The names 006's app-data restore uses: an encrypted file is the messages database.
        Normal = BACKUP_FILE_TYPE_NORMAL, Directory = BACKUP_FILE_TYPE_NORMAL_DIRECTORY, SolidFile = BACKUP_FILE_TYPE_SYS_DIRECTORY,
        EncryptedFile = BACKUP_FILE_TYPE_SMS_DATABASE,
    }

    /// <summary>
    /// 设备资料属性
    /// </summary>
    public interface IDeviceContextBase
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        /// <value>The I d.</value>
        string DeviceID { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        /// <value>The name.</value>
        string DeviceName { get; set; }
        /// <summary>
        /// 设备型号
        /// </summary>
        /// <value>The type of the device.</value>
        string DeviceType { get; set; }
        /// <summary>
        /// 名称和设备型号
        /// </summary>
        /// <value>The name of the name with.</value>
        string NameWithType { get; set; }

        /// <summary>
        /// This is get-only while the other members are settable, so implementers must derive it
        /// rather than have callers assign it.
        /// </summary>
        bool IsIOSDevice { get; }
    }

    /// <summary>
    /// Device context.
    /// </summary>
    public interface IDeviceContext : IDeviceContextBase
    {
        /// <summary>
        /// 设备当前状态
        /// </summary>
        /// <value>The mode.</value>
        DeviceMode Mode { get; }
        /// <summary>
        /// 是否改过信任
        /// </summary>
        /// <value><c>true</c> if this instance is trust; otherwise, <c>false</c>.</value>
        bool IsTrust { get; }
        /// <summary>
        /// 是否被锁
        /// </summary>
        /// <value><c>true</c> if this instance is locked; otherwise, <c>false</c>.</value>
        bool IsLocked { get; }
        /// <summary>
        /// 设备属性
        /// </summary>
        /// <value>The property.</value>
        DeviceProperty Property { get; }
        /// <summary>
        /// 系统信息
        /// </summary>
        /// <value>The firmware.</value>
        DeviceFirmwareInfo FirmwareInfo { get; set; }
        /// <summary>
        /// 磁盘信息
        /// </summary>
        /// <value>The disk info.</value>
        DeviceDiskInfo DiskInfo { get; set; }
    }
}
