/*
 * Declares shared contracts in three namespaces: an interface for one iTunes backup's details, the
 * iCloud data categories, and the kinds of message content. No logic lives here, so behaviour
 * comes entirely from implementers.
 */
using System;

namespace CYSAREX.Foundation.Data.BackupAnalysis
{
    public interface IiTunesBackupInfo
    {
        void Reset();                           //清空数据

        bool Parse(string path);                //解析信息

        string GetPath();                       //备份信息来源
        bool IsLocked();                        //是否加密
        string GetVersion();                    //备份信息版本
        string GetName();                       //信息主机名称
        string GetDisplay();                    //用户设置手机名称(当前即为备份信息来源，故备份信息来源不单独存储)
        DateTime GetDate();                     //备份日期
        string GetPhone();                      //手机号码
        string GetProductType();                //手机型号,部分备份无数据
        string GetProductVersion();             //手机版本
        string GetSerial();                     //设备序列号
        string GetTarget();                     //唯一识别号
        bool UpdateBackupSize();                //更新备份大小
        UInt64 GetSize();                       //获张备份大小
        bool IsCustomized();                    //是否定制
        UInt32 GetOptions();                    //原始设置数据
    }
}


namespace CYSAREX.Foundation.Data.Device
{
    /// <summary>
    /// The values are explicit, so reordering these members keeps each stored number unchanged.
    /// </summary>
    public enum iCloudType
    {
        Contacts = 0,
        Note = 1,
        Bookmark = 2,
        Calendars = 3,
        FindMyIphone = 4
    }
}

namespace CYSAREX.Foundation.Data.Message
{
    /// <summary>
    /// None is pinned to -1, so the members after it take implicit values from zero: Text is 0 and
    /// Image is 1, through OtherAttachment at 8.
    /// </summary>
    public enum ContentType
    {
        None = -1,
        Text,
        Image,
        Video,
        Audio,
        PDF,
        Word,
        PPT,
        Excel,
        OtherAttachment
    }
}
