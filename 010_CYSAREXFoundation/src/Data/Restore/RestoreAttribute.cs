namespace CYSAREX.Foundation.Data.Restore
{
    /// <summary>
    /// 还原类型
    /// </summary>
    public enum AppDataRestoreType
    {
        /// <summary>
        /// Implicit values 0 to 4. Append new directions after ICLOUD_TO_IOS.
        /// </summary>
        IOS_TO_IOS,         //ios到ios
        IOS_TO_ANDROID,     //ios到android
        ANDROID_TO_IOS,     //android到ios
        ANDROID_TO_ANDROID, //android到android
        ICLOUD_TO_IOS       //icloud到ios
        , // The names 006's app-data restores use.
        WhatsApp = IOS_TO_IOS, RESTORE_ANDROID = IOS_TO_ANDROID,
    };

    /// <summary>
    /// These are bit flags over uint, one category per bit up to Tango at 0x800000 (bit 23). For
    /// example, Contacts|Messages|MessageAttachments = 0x7.
    /// </summary>
    public enum RestoreOptionType : uint
    {
        /// <summary>
        /// 0 selects nothing, and default(RestoreOptionType) is None.
        /// </summary>
        None = 0x00,
        Contacts = 0x01,
        Messages = 0x02,
        MessageAttachments = 0x04,
        CallHistory = 0x08,
        Notes = 0x10,
        NoteAttachments = 0x20,
        Calendars = 0x40,
        Reminders = 0x80,
        Voicemails = 0x100,
        Bookmarks = 0x200,
        Photos = 0x400,
        Music = 0x800,
        Videos = 0x1000,
        VoiceMemos = 0x2000,
        AppPhotos = 0x4000,
        AppVideos = 0x8000,
        AppDocuments = 0x10000,
        WhatsApp = 0x20000,
        WhatsAppAttachments = 0x40000,
        Kik = 0x80000,
        KikAttachments = 0x100000,
        Viber = 0x200000,
        ViberAttachments = 0x400000,
        Tango = 0x800000,
        // The names 006's option export uses for the same options.
        Musics = Music, Voicememos = VoiceMemos,
    }

    /// <summary>
    /// 恢复返回结果
    /// </summary>
    public enum RestoreReturnValue
    {
        /// <summary>
        /// 恢复无错误
        /// </summary>
        RESTORE_NO_ERROR = 0,
        /// <summary>
        /// 恢复失败：打开数据库失败
        /// </summary>
        RESTORE_FAIL_OPEN_DB = 1300,
        /// <summary>
        /// 恢复失败：建表失败
        /// </summary>
        RESTORE_FAIL_CREATE_TABLE = 1301,
        /// <summary>
        /// 恢复失败：解析JSON串失败
        /// </summary>
        RESTORE_FAIL_PARSE_JSON = 1302,
        /// <summary>
        /// 恢复失败：传入参数有误
        /// </summary>
        RESTORE_FAIL_ERROR_ARG = 1303,
        /// <summary>
        /// 恢复失败：准备语句失败
        /// </summary>
        RESTORE_FAIL_PREPARE_STMT = 1304,
        /// <summary>
        /// 恢复失败：SQL参数绑定失败
        /// </summary>
        RESTORE_FAIL_BIND_ARGS = 1305,
        /// <summary>
        /// 恢复失败：插入记录失败
        /// </summary>
        RESTORE_FAIL_INSERT_ROW = 1306,
        /// <summary>
        /// 恢复失败：查询记录失败
        /// </summary>
        RESTORE_FAIL_QUERY_ROW = 1307,
        /// <summary>
        /// 恢复失败：数据库中没有相应的多媒体文件
        /// </summary>
        RESTORE_FAIL_NO_SUCH_FILE = 1308,
        /// <summary>
        /// 恢复失败：更新记录失败
        /// </summary>
        RESTORE_FAIL_UPDATE_ROW = 1309,
        /// <summary>
        /// 恢复失败：关闭数据库失败
        /// </summary>
        RESTORE_FAIL_CLOSE_DB = 1310,
        /// <summary>
        /// 恢复失败：生成文件失败
        /// </summary>
        RESTORE_FAIL_GENERATE_FILE = 1311,
        /// <summary>
        /// 恢复失败：生成文件夹失败
        /// </summary>
        RESTORE_FAIL_GENERATE_FOLDER = 1312,
        /// <summary>
        /// 恢复失败：初始化目标数据库失败
        /// </summary>
        RESTORE_FAIL_INIT_DEST_DB = 1313,
        /// <summary>
        /// 恢复前出Crash错误
        /// </summary>
        RESTORE_CRASHED = 1314,
        /// <summary>
        /// 恢复停止
        /// </summary>
        RESTORE_STOP = 1315,
        /// <summary>
        /// 恢复失败：没有初始化
        /// </summary>
        RESTORE_FAIL_NOT_INIT = 1316,
        /// <summary>
        /// 恢复失败：打开文件失败
        /// </summary>
        RESTORE_FAIL_OPEN_FILE = 1317,
        /// <summary>
        /// Json中不存在期望key
        /// </summary>
        RESTORE_FAIL_JSON_NO_SUCH_KEY,
        /// <summary>
        /// Json中的格式不符合期望
        /// </summary>
        RESTORE_FAIL_JSON_FORMAT_NOT_SUPPORT,
        /// <summary>
        /// iTunes恢复的账号和备份数据的账户信息不一致
        /// </summary>
        RESTORE_ACCOUNT_NOT_MATCH
    };

    /// <summary>
    /// 恢复的文件类型
    /// </summary>
    public enum RestoredFileType
    {
        /// <summary>
        /// 0 is also default(RestoredFileType), so an unset value reads as a folder.
        /// </summary>
        RESTORE_FOLDER = 0,
        RESTORE_FILE = 1,
        // The kinds of restored file 006's app-data restore writes back.
        DataBase = 2, Attachment = 3,
    };
}
