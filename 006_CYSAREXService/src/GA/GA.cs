using System;

namespace GA
{
    /// <summary>
    /// Members have no explicit values, so each one's number is its position: Start is 0, Close is
    /// 1, SysOS is 2, and so on. Inserting, removing or reordering a member renumbers every member
    /// after it. Any stored or sent integer form of an action would then point at a different name,
    /// so new actions belong at the end. Where an action is recorded by its name, a rename changes
    /// the recorded event instead. Names such as BakcupPathchange, BakcupTyple and
    /// ToPC_DevcieButton002 have to keep their exact spelling to stay matched with earlier records.
    /// This file has `using System` and declares `Action` inside namespace GA. Code inside that
    /// namespace gets GA.Action. A file that imports both System and GA and writes a bare `Action`
    /// gets an ambiguity error, so outside code should write GA.Action.
    /// </summary>
    public enum Action
    {
        /// <summary>
        /// 启动软件
        /// </summary>
        Start,
        /// <summary>
        /// 关闭软件
        /// </summary>
        Close,
        /// <summary>
        /// 操作系统
        /// </summary>
        SysOS,
        /// <summary>
        /// iTunes文件路径
        /// </summary>
        iTunesOrigin,
        /// <summary>
        /// iTunes文件版本号
        /// </summary>
        iTunesVersion,
        /// <summary>
        /// 系统语言
        /// </summary>
        SysLanguage,
        /// <summary>
        /// iOS设备固件版本
        /// </summary>
        SystemVersion,
        /// <summary>
        /// 设备状态
        /// </summary>
        State,
        /// <summary>
        /// 设备类型
        /// </summary>
        Type,
        /// <summary>
        /// 设备型号
        /// </summary>
        Model,
               /// <summary>
        /// 安卓设备型号
        /// </summary>
        Android_Model,
               
        
        /// <summary>
        /// 识别设备
        /// </summary>
        ConnecteRecognize,
        /// <summary>
        /// 连接iTunes
        /// </summary>
        ConnectiTunes,
        /// <summary>
        /// 点击iTunes下载
        /// </summary>
        iTunesDownload,
        /// <summary>
        /// iTunes成功下载
        /// </summary>
        iTunesDownloadSuccess,
        /// <summary>
        /// iTunes正在安装
        /// </summary>
        iTunesInstall,
        /// <summary>
        /// iTunes下载时间
        /// </summary>
        iTunesDownloadTime,
        /// <summary>
        /// iTunes成功安装
        /// </summary>
        iTunesInstallSuccess,
        /// <summary>
        /// 连接信任
        /// </summary>
        ConnectTrust,
        /// <summary>
        /// 成功连接
        /// </summary>
        ConnectSuccess,
        /// <summary>
        /// 退出恢复模式启动
        /// </summary>
        ExitRecoveryModeButton,
        /// <summary>
        /// 退出恢复模式成功
        /// </summary>
        ExitRecoveryModeSuccess,
        /// <summary>
        /// 开始配置安卓连接，启动Adb服务
        /// </summary>
        StartAdb,
        /// <summary>
        /// 安卓设备已经连接
        /// </summary>
        Android_Connect,
        /// <summary>
        /// 安卓设备完成连接
        /// </summary>
        Android_Connect_Success,

        /// <summary>
        /// 点击设备转电脑按钮
        /// </summary>
        One_clickToPCButton,
        /// <summary>
        /// 点击购买设备转电脑
        /// </summary>
        One_clickBuy,
        /// <summary>
        /// 设备转电脑中
        /// </summary>
        One_clickToPCing,
        /// <summary>
        /// 设备转电脑成功
        /// </summary>
        One_clickToPCSuccess,
        /// <summary>
        /// 电脑转到设备按钮
        /// </summary>
        iTunesToDeviceButton,
        /// <summary>
        /// 点击转移按钮
        /// </summary>
        iTunesToDeviceTransferButton,
        /// <summary>
        /// 点击购买按钮
        /// </summary>
        iTunesToDeviceBuyButton,
        /// <summary>
        /// 电脑转到设备转移中
        /// </summary>
        iTunesToDeviceing,
        /// <summary>
        /// 电脑转到设备，转移成功
        /// </summary>
        iTunesToDeviceSuccess,
        /// <summary>
        /// 设备转到电脑按钮
        /// </summary>
        DeviceToiTunesButton,
        /// <summary>
        /// 设备转到电脑转移按钮
        /// </summary>
        DeviceToiTunesTransferButton,
        /// <summary>
        /// 设备转到电脑购买按钮
        /// </summary>
        DeviceToiTunesBuyButton,
        /// <summary>
        /// 设备转到电脑转移中
        /// </summary>
        DeviceMediaToiTunesing,
        /// <summary>
        /// 设备转到电脑，转移成功
        /// </summary>
        DeviceMediaToiTunesSuccess,
        /// <summary>
        /// 音乐标签
        /// </summary>
        Music,
        /// <summary>
        /// 照片标签
        /// </summary>
        Photos,
        /// <summary>
        /// 联系人标签
        /// </summary>
        Contacts,
        /// <summary>
        /// 应用标签
        /// </summary>
        Apps,
        /// <summary>
        /// 首页-更多按钮
        /// </summary>
        More,
        /// <summary>
        /// 首页-线上购买按钮
        /// </summary>
        HomeBuyNow,
        /// <summary>
        /// 首页-邮寄购买按钮
        /// </summary>
        Register,
        /// <summary>
        /// 标签-设置按钮
        /// </summary>
        Settings,
        /// <summary>
        /// 照片标签-导入按钮
        /// </summary>
        Photos_Import,
        /// <summary>
        /// 照片标签-导入-选择文件
        /// </summary>
        Photos_ImportSelectFile,
        /// <summary>
        /// 照片标签-导入-选择文件夹
        /// </summary>
        Photos_ImportSelectFolder,
        /// <summary>
        /// 照片标签-导入-视频转换按钮
        /// </summary>
        Photos_ImportInstalliCareFone,
        /// <summary>
        /// 照片标签-导入-视频转换成功
        /// </summary>
        Photos_ImportInstalliCareFoneSuccess,
        /// <summary>
        /// 照片标签-导入-快速导入按钮
        /// </summary>
        Photos_ImportQuickImport,
        /// <summary>
        /// 照片标签-导出按钮
        /// </summary>
        Photos_Export,
        /// <summary>
        /// 照片标签-删除按钮
        /// </summary>
        Photos_Delete,
        /// <summary>
        /// 照片标签-设置按钮
        /// </summary>
        Photos_ExportSettings,
        /// <summary>
        /// 音乐-导入按钮
        /// </summary>
        Music_Import,
        /// <summary>
        /// 音乐-导入-选择文件
        /// </summary>
        Music_ImportSelectFile,
        /// <summary>
        /// 音乐-导入-选择文件夹
        /// </summary>
        Music_ImportSelectFolder,
        /// <summary>
        /// 音乐-导出按钮
        /// </summary>
        Music_Export,
        /// <summary>
        /// 音乐--添加到播放列表
        /// </summary>
        Music_AddToPlaylist,
        /// <summary>
        /// 音乐-删除按钮
        /// </summary>
        Music_Delete,
        /// <summary>
        /// 音乐-新建播放列表
        /// </summary>
        Music_NewPlaylist,
        /// <summary>
        /// 音乐-铃声-导入按钮
        /// </summary>
        Ringtones_Import,
        /// <summary>
        /// 音乐-铃声-导入-选择文件
        /// </summary>
        Ringtones_ImportSelectFile,
        /// <summary>
        /// 音乐-铃声-导入-选择文件夹
        /// </summary>
        Ringtones_ImportSelectFolder,
        /// <summary>
        /// 音乐-铃声-导出按钮
        /// </summary>
        Ringtones_Export,
        /// <summary>
        /// 音乐-铃声-删除按钮
        /// </summary>
        Ringtones_Delete,
        /// <summary>
        /// 音乐-视频-导入按钮
        /// </summary>
        Videos_Import,
        /// <summary>
        /// 音乐-视频-导入-选择文件
        /// </summary>
        Videos_ImportSelectFile,
        /// <summary>
        /// 音乐-视频-导入-选择文件夹
        /// </summary>
        Videos_ImportSelectFolder,
        /// <summary>
        /// 音乐-视频-导出
        /// </summary>
        Videos_Export,
        /// <summary>
        /// 音乐-视频-播放按钮
        /// </summary>
        Videos_Play,
        /// <summary>
        /// 音乐-视频-删除按钮
        /// </summary>
        Videos_Delete,
        /// <summary>
        /// 联系人标签-新建按钮
        /// </summary>
        Contacts_NewContacts,
        /// <summary>
        /// 联系人标签-导入按钮
        /// </summary>
        Contacts_Import,
        /// <summary>
        /// 联系人标签-导入-vcard/vCard/csv/xls 机型
        /// </summary>
        Contacts_ImportFormat,
        /// <summary>
        /// 联系人标签-导出按钮
        /// </summary>
        Contacts_Export,
        /// <summary>
        /// 联系人标签-联系人列表-导出 pdf/html/vcard/URL/UTF-8/csv/xml/xls 按钮
        /// </summary>
        Contacts_ExportToFormat,
        /// <summary>
        /// 联系人标签-删除按钮
        /// </summary>
        Contacts_Delete,
        /// <summary>
        /// 联系人标签-去重按钮
        /// </summary>
        Contacts_De_Duplicate,
        /// <summary>
        /// 联系人标签-编辑按钮
        /// </summary>
        Contacts_Edit,
        /// <summary>
        /// 短信标签-导出按钮
        /// </summary>
        Messages_Export,
        /// <summary>
        /// 短信标签-导出-pdf/html/csv/xls
        /// </summary>
        Messages_ExportFormart,
        /// <summary>
        /// 短信标签-刷新按钮
        /// </summary>
        Messages_Refresh,
        /// <summary>
        /// 应用标签-安装按钮
        /// </summary>
        Apps_Install,
        /// <summary>
        /// 应用标签-卸载按钮
        /// </summary>
        Apps_Uninstall,
        /// <summary>
        /// 图书标签-导入按钮
        /// </summary>
        Books_Import,
        /// <summary>
        /// 图书标签-导入-选择文件
        /// </summary>
        Books_ImportSelectFile,
        /// <summary>
        /// 图书标签-导入-选择文件夹
        /// </summary>
        Books_ImportSelectFolder,
        /// <summary>
        /// 图书标签-导出
        /// </summary>
        Books_Export,
        /// <summary>
        /// 图书标签-删除
        /// </summary>
        Books_Delete,
        /// <summary>
        /// 书签标签-添加按钮
        /// </summary>
        Bookmarks_Add,
        /// <summary>
        /// 书签标签-添加按钮-添加书签
        /// </summary>
        Bookmarks_AddBookmarks,
        /// <summary>
        /// 书签标签-添加按钮-添加文件夹
        /// </summary>
        Bookmarks_AddFolder,
        /// <summary>
        /// 书签标签-导入
        /// </summary>
        Bookmarks_Import,
        /// <summary>
        /// 书签标签-导出
        /// </summary>
        Bookmarks_Export,
        /// <summary>
        /// 书签标签-删除
        /// </summary>
        Bookmarks_Delete,
        /// <summary>
        /// 管理-购买按钮-
        /// </summary>
        ManageBuy,
        /// <summary>
        /// 播客
        /// </summary>
        Podcasts_Import,
        /// <summary>
        /// The podcast members below follow the same Import, ImportSelectFile, ImportSelectFolder,
        /// Export, Delete pattern as Music, Ringtones and Books. The summary above Podcasts_Import
        /// stands for the whole group. When adding a step to one media group, add it at the end of
        /// the enum rather than here, or every later value shifts.
        /// </summary>
        Podcasts_ImportSelectFile,
        Podcasts_ImportSelectFolder,
        Podcasts_Export,
        Podcasts_Delete,
        /// <summary>
        /// 有声读物
        /// </summary>
        Audiobooks_Import,
        /// <summary>
        /// The audiobook group repeats the podcast pattern and has no Play member. Because the
        /// numbering is positional, Audiobooks_Import's value is Podcasts_Delete's value plus one.
        /// Removing any podcast member would move every audiobook value down.
        /// </summary>
        Audiobooks_ImportSelectFile,
        Audiobooks_ImportSelectFolder,
        Audiobooks_Export,
        Audiobooks_Delete,

        /// <summary>
        /// 录音
        /// </summary>
        VoiceMemos_Import,
        /// <summary>
        /// The voice memo group has the same five steps as audiobooks and no Play entry. Keep the
        /// file and folder selection members directly after Import so each group reads import, then
        /// how the import was picked.
        /// </summary>
        VoiceMemos_ImportSelectFile,
        VoiceMemos_ImportSelectFolder,
        VoiceMemos_Export,
        VoiceMemos_Delete,
        /// <summary>
        /// 音乐视频
        /// </summary>
        MusicVideos_Import,
        /// <summary>
        /// From this group on, the video groups add a Play member between Export and Delete. Each
        /// group is six members long where the audio groups are five. Code that steps through a
        /// group by adding offsets to its Import value has to allow for that difference.
        /// </summary>
        MusicVideos_ImportSelectFile,
        MusicVideos_ImportSelectFolder,
        MusicVideos_Export,
        /// <summary>
        /// Play sits between Export and Delete in every video group. Moving it in one group only
        /// would break that shared ordering as well as the numbers.
        /// </summary>
        MusicVideos_Play,
        MusicVideos_Delete,
        /// <summary>
        /// 家庭视频
        /// </summary>
        HomeVideos_Import,
        /// <summary>
        /// The home video group has the same six steps as MusicVideos: Import, ImportSelectFile,
        /// ImportSelectFolder, Export, Play, Delete.
        /// </summary>
        HomeVideos_ImportSelectFile,
        HomeVideos_ImportSelectFolder,
        HomeVideos_Export,
        HomeVideos_Play,
        HomeVideos_Delete,
        /// <summary>
        /// 电视节目
        /// </summary>
        TVShows_Import,
        /// <summary>
        /// The TV show group has the same six-step layout as the other video groups.
        /// </summary>
        TVShows_ImportSelectFile,
        TVShows_ImportSelectFolder,
        TVShows_Export,
        TVShows_Play,
        TVShows_Delete,
        /// <summary>
        /// 播客视频
        /// </summary>
        PodcastsVideos_Import,
        /// <summary>
        /// PodcastsVideos is separate from the audio-only Podcasts group above and has its own Play
        /// member. The two must not be merged, since their values and recorded names differ.
        /// </summary>
        PodcastsVideos_ImportSelectFile,
        PodcastsVideos_ImportSelectFolder,
        PodcastsVideos_Export,
        PodcastsVideos_Play,
        PodcastsVideos_Delete,

        /// <summary>
        /// 更改备份路径
        /// </summary>
        BakcupPathchange,
        /// <summary>
        /// 备份-iOS备份按钮
        /// </summary>
        BackupButton002,
        /// <summary>
        /// 备份-设备备份BackupDevicebutton
        /// </summary>
        BakcupTyple,
        /// <summary>
        /// 备份购买提示框
        /// </summary>
        BackupBuy002,
        /// <summary>
        /// 备份正在备份
        /// </summary>
        Backuping002,
        /// <summary>
        /// 备份列表
        /// </summary>
        BackupListTextLink,

        /// <summary>
        /// iOS备份设置密码弹框
        /// </summary>
        DecryptBackupFilePopup,
        /// <summary>
        /// 点击解锁
        /// </summary>
        DecryptBackupFilePopupClickUnlocker,
        /// <summary>
        /// 解锁成功
        /// </summary>
        DecryptBackupFileSuccess,

        /// <summary>
        /// 备份成功
        /// </summary>
        BackupOK002,
        /// <summary>
        /// iTunes备份失败
        /// </summary>
        iTunesBackupFailed,
        /// <summary>
        /// 备份完成，查看备份内容
        /// </summary>
        ViewBackupDataButton,
        /// <summary>
        /// 备份完成，查看备份列表
        /// </summary>
        ViewBackupListButton,
        /// <summary>
        /// 备份列表界面，查看备份内容
        /// </summary>
        BackupListViewBackupButton,
        /// <summary>
        /// 备份数据分析开始
        /// </summary>
        BackupScanStart002,
        /// <summary>
        /// 备份数据分析成功
        /// </summary>
        BackupScanSuccess002,
        /// <summary>
        /// 备份列表添加备份
        /// </summary>
        BackupListAddBackupTextLink,
        /// <summary>
        /// 备份列表删除备份
        /// </summary>
        BackupListDeleteBackupIcon,


        /// <summary>
        /// 设备转到电脑按钮或设备转到设备按钮
        /// </summary>
        ToPC_DevcieButton002,
        /// <summary>
        /// 设备转到电脑或设备转到设备购买
        /// </summary>
        ToPC_DevcieBuy002,
        /// <summary>
        /// 备份数据-设备转到电脑转移
        /// </summary>
        ExportingToPCTyple002,
        /// <summary>
        /// 恢复备份到iOS设备转移
        /// </summary>
        RestoringToPCTyple002,
        /// <summary>
        /// 恢复备份到iOS设备
        /// </summary>
        RestoreToDeviceTyple,
        /// <summary>
        /// 导出备份数据
        /// </summary>
        ExportToPCTyple,
        /// <summary>
        /// 设备备份还原
        /// </summary>
        DeviceBackupRestore,
        /// <summary>
        /// WA备份恢复
        /// </summary>
        WA_BackupRestore,
        /// <summary>
        /// WA备份
        /// </summary>
        WA_Backup,
        /// <summary>
        /// WA备份过程中
        /// </summary>
        WA_BackupProcess,
        /// <summary>
        /// WA备份过程中点击停止
        /// </summary>
        WA_BackupClickStop,
        /// <summary>
        /// WA备份完成
        /// </summary>
        WA_BackupComplete,
        /// <summary>
        /// WA恢复
        /// </summary>
        WA_Restore,
        /// <summary>
        /// WA恢复到iOS
        /// </summary>
        WA_RestoreToiOS,
        /// <summary>
        /// 恢复到iOS提示购买
        /// </summary>
        WA_RestoreToiOS_BuyTips,
        /// <summary>
        /// 恢复到iOS点击购买
        /// </summary>
        WA_RestoreToiOS_ClickBuy,
        /// <summary>
        /// 恢复到iOS，正在恢复中
        /// </summary>
        WA_RestoreToiOS_Process,
        /// <summary>
        /// 恢复到iOS, 恢复过程中点击停止恢复
        /// </summary>
        WA_RestoreToiOS_ClickStop,
        /// <summary>
        /// WA恢复到iOS完成
        /// </summary>
        WA_RestoreToiOS_Complete,
        /// <summary>
        /// 恢复到Android
        /// </summary>
        WA_RestoreToAndroid,
        /// <summary>
        /// 恢复到Android提示购买
        /// </summary>
        WA_RestoreToAndroid_BuyTips,
        /// <summary>
        /// 恢复到Android点击购买
        /// </summary>
        WA_RestoreToAndroid_ClickBuy,
        /// <summary>
        /// 恢复到Android，正在恢复中
        /// </summary>
        WA_RestoreToAndroid_Process,
        /// <summary>
        /// 恢复到Android, 恢复过程中点击停止恢复
        /// </summary>
        WA_RestoreToAndroid_ClickStop,
        /// <summary>
        /// WAToA-设备断开
        /// </summary>
        WA_RestoreToAndroid_Disconnect,
        /// <summary>
        /// WAToA-设备未激活
        /// </summary>
        WA_RestoreToAndroid_offline,
        /// <summary>
        /// WAToA-正在重启
        /// </summary>
        WA_RestoreToAndroid_Restart,
        /// <summary>
        /// WAToA-root授权成功
        /// </summary>
        WA_RestoreToAndroid_RectSuccess,
        /// <summary>
        /// WAToA-正在安装whatsapp
        /// </summary>
        WA_RestoreToAndroid_Install,
        /// <summary>
        /// WAToA-正在将源whatsapp 数据备份到电脑
        /// </summary>
        WA_RestoreToAndroid_Backup,
        /// <summary>
        /// WAToA-正在将电脑数据恢复到Android
        /// </summary>
        WA_RestoreToAndroid_RestoreSuccess,
        /// <summary>
        /// WA恢复到Android完成
        /// </summary>
        WA_RestoreToAndroid_Complete,
        /// <summary>
        /// WA备份数据大小
        /// </summary>
        WA_BackupSize,
        /// <summary>
        /// WA备份数据库大小
        /// </summary>
        WA_BackupDbSize,
        /// <summary>
        /// WAToA-在手机上确认备份及还原
        /// </summary>
        WA_RestoreToAndroid_Push,
        /// <summary>
        /// WAToA-手机激活成功
        /// </summary>
        WA_RestoreToAndroid_isActive,
        /// <summary>
        /// WAToA-处理数据
        /// </summary>
        WA_RestoreToAndroid_DealData,

        /// <summary>
        /// 内容转移按钮
        /// </summary>
        ClickTransfer,
        /// <summary>
        /// 内容转移提示购买
        /// </summary>
        Transfer_Tips,
        /// <summary>
        /// 购买内容转移
        /// </summary>
        Transfer_ClickBuy,
        /// <summary>
        /// 内容转移选择转移类型
        /// </summary>
        Transfer_Type,
        /// <summary>
        /// 内容转移选择转移设备
        /// </summary>
        Transfer_Device,
        /// <summary>
        /// 内容转移过程中点击停止
        /// </summary>
        Transfer_ClickStop,
        /// <summary>
        /// iOSToiOS转移过程中点击停止
        /// </summary>
        iOSToiOS_ClickStop,
        /// <summary>
        /// iOSToiOS完成
        /// </summary>
        iOSToiOS_Complete,
        /// <summary>
        /// iOSToA-设备断开
        /// </summary>
        iOSToAndroid_Disconnect,
        /// <summary>
        /// iOSToA-手机未激活
        /// </summary>
        iOSToAndroid_offline,
        /// <summary>
        /// iOSToA-正在重启
        /// </summary>
        iOSToAndroid_Restart,
        /// <summary>
        /// iOSToA-root授权成功
        /// </summary>
        iOSToAndroid_RectSuccess,
        /// <summary>
        /// iOSToA-正在安装
        /// </summary>
        iOSToAndroid_Install,
        /// <summary>
        /// iOSToA-正在备份whatsapp
        /// </summary>
        iOSToAndroid_Backup,
        /// <summary>
        /// iOSToA-恢复成功
        /// </summary>
        iOSToAndroid_RestoreSuccess,
        /// <summary>
        /// iOSToA过程中点击停止
        /// </summary>
        iOSToAndroid_ClickStop,
        /// <summary>
        /// iOSToA完成
        /// </summary>
        iOSToAndroid_Complete,
        /// <summary>
        /// iOSToA-激活成功
        /// </summary>
        iOSToAndroid_isActive,
        /// <summary>
        /// iOSToA-处理数据
        /// </summary>
        iOSToAndroid_DealData,
        /// <summary>
        /// iOSToA-iOS备份
        /// </summary>
        iOSToAndroid_iOSBackup,
        /// <summary>
        /// iOSToA-备份数据大小
        /// </summary>
        iOSToAndroid_iOSBackupSize,
        /// <summary>
        /// iOSToA-备份数据库大小
        /// </summary>
        iOSToAndroid_iOSDbSize,
        /// <summary>
        /// iOSToA-在Android手机上确认还原
        /// </summary>
        iOSToAndroid_Push,
        /// <summary>
        /// AToiOS-设备断开链接
        /// </summary>
        AndroidToiOS_Disconnect,
        /// <summary>
        /// AToiOS-手机未激活
        /// </summary>
        AndroidToiOS_Offline,
        /// <summary>
        /// AToiOS转移过程中点击停止
        /// </summary>
        AndroidToiOS_ClickStop,
        /// <summary>
        /// AToiOS-正在重启
        /// </summary>
        AndroidToiOS_Restart,
        /// <summary>
        /// AToiOS-root授权成功
        /// </summary>
        AndroidToiOS_RectSuccess,
        /// <summary>
        /// AToiOS-正在安装
        /// </summary>
        AndroidToiOS_Install,
        /// <summary>
        /// AToiOS-正在备份
        /// </summary>
        AndroidToiOS_Backup,
        /// <summary>
        /// AToiOS-备份数据大小
        /// </summary>
        AndroidToiOS_BackupSize,
        /// <summary>
        /// AToiOS-媒体数据大小
        /// </summary>
        AndroidToiOS_MediaSize,
        /// <summary>
        /// AToiOS-从android导出数据
        /// </summary>
        AndroidToiOS_Pull,
        /// <summary>
        /// AToiOS-完成iOS备份
        /// </summary>
        AndroidToiOS_iOSBackup,
        /// <summary>
        /// AToiOS-处理数据
        /// </summary>
        AndroidToiOS_DealData,
        /// <summary>
        /// AToiOS-恢复到iOS
        /// </summary>
        AndroidToiOS_iOSRestore,
        /// <summary>
        /// AToiOS转移完成
        /// </summary>
        AndroidToiOS_Complete,
        /// <summary>
        /// AToA-设备断开链接
        /// </summary>
        AndroidToAndroid_Disconnect,
        /// <summary>
        /// AToA转移过程中点击停止
        /// </summary>
        AndroidToAndroid_ClickStop,
        /// <summary>
        /// AToA-备份whatsapp
        /// </summary>
        AndroidToAndroid_Backup,
        /// <summary>
        /// AToA-Pull
        /// </summary>
        AndroidToAndroid_Pull,
        /// <summary>
        /// AToA-Push
        /// </summary>
        AndroidToAndroid_Push,
        /// <summary>
        /// AToA-完成
        /// </summary>
        AndroidToAndroid_Complete,

        /// <summary>
        /// iOS系统修复-多功能工具箱首页按钮
        /// </summary>
        iOSSystemRepair,
        /// <summary>
        /// 把设备上的媒体文件转移到 iTunes- 多功能工具箱首页按钮
        /// </summary>
        TransferDeviceMediaToiTunes,
        /// <summary>
        /// 把iTunes 媒体文件转移到 设备- 多功能工具箱首页按钮
        /// </summary>
        TransferiTunesMediaToDevice,
        /// <summary>
        /// 一键把设备的照片导出到电脑- 多功能工具箱首页按钮
        /// </summary>
        One_ClickExportPhotoToPC,
        /// <summary>
        /// iPhone 数据恢复- 多功能工具箱首页按钮
        /// </summary>
        iPhoneDataRecovery,
        /// <summary>
        /// iPhone 强制重启- 多功能工具箱首页按钮
        /// </summary>
        ReiBoot,
        /// <summary>
        /// 一键转移主入口按钮
        /// </summary>
        PhoneToPhoneTransfer,


        /// <summary>
        /// 一键修复首页-[开始修复]按钮
        /// </summary>
        StartRepairButton003,
        /// <summary>
        /// 一键修复首页-设备状态
        /// </summary>
        RepairDeviceState,
        /// <summary>
        /// 下载固件页
        /// </summary>
        DownloadFirmwarePage003,
        /// <summary>
        /// 获取最新固件版本号成功
        /// </summary>
        GetFirmwareVersionSuccess003,
        /// <summary>
        /// 获取最新固件版本号失败
        /// </summary>
        GetFirmwareVersionFailure,
        /// <summary>
        /// 修改下载路径
        /// </summary>
        ChangeDownloadPath,
        /// <summary>
        /// 复制固件
        /// </summary>
        CopyTheFirmwareButton,
        /// <summary>
        /// 选择固件-按钮
        /// </summary>
        SelectTheFirmwareButton,
        /// <summary>
        /// 下载固件-按钮
        /// </summary>
        DownloadTheFirmwareButton003,
        /// <summary>
        /// 下载完成
        /// </summary>
        DownloadComplete003,
        /// <summary>
        /// 立即修复
        /// </summary>
        RepairNowButton003,
        /// <summary>
        /// 修复-购买
        /// </summary>
        RepairBuy003,
        /// <summary>
        /// 设备固件检测中
        /// </summary>
        FirmwareCheck003,
        /// <summary>
        /// 设备固件检测成功
        /// </summary>
        FirmwareCheckSuccess,
        /// <summary>
        /// 开始修复
        /// </summary>
        StartRepairing003,
        /// <summary>
        /// 一键修复修复成功
        /// </summary>
        RepairSuccess003,
        /// <summary>
        /// 一键修复修复失败
        /// </summary>
        RepairFailure,
        /// <summary>
        /// 修复失败后点击[高级修复]按钮
        /// </summary>
        RepairFailedAdvanceRepairButton,
        /// <summary>
        /// 修复失败后点击[联系我们]按钮
        /// </summary>
        RepairFailedContactUsButton,
        /// <summary>
        /// 点击[反馈问题]
        /// </summary>
        Feedback,
        /// <summary>
        /// 点击[反馈-提交]
        /// </summary>
        FeedbackSubmitButton,
        /// <summary>
        /// 点击[反馈-提交]，提交成功后点击[确定].
        /// </summary>
        FeedbackSubmitOK,
        /// <summary>
        /// 点击[技术支持]
        /// </summary>
        Support,
        /// <summary>
        /// 点击[操作指南]
        /// </summary>
        Guide,
        /// <summary>
        /// 点击[检查更新]
        /// </summary>
        CheckforUpdates,
        /// <summary>
        /// 点击[关于我们]
        /// </summary>
        About,
        /// <summary>
        /// 点击[注册]，注册窗口
        /// </summary>
        RegisterButton,
        /// <summary>
        /// 注册成功
        /// </summary>
        RegisterSuccess,
        /// <summary>
        /// 购买来源
        /// </summary>
        BuyNowFrom,
    }

    /// <summary>
    /// Category is numbered by position the same way: CrashRate is 0, PC is 1, Device is 2, up to
    /// Register at 11. Settings and Register are names in both Category and Action but are
    /// different types with different values. Passing one where the other is expected is a compile
    /// error, and comparing their integer forms has no meaning. Add new categories at the end to
    /// keep existing numbers.
    /// </summary>
    public enum Category
    {
        /// <summary>
        /// 日志显示 CrashRate 
        /// </summary>
        CrashRate,
        /// <summary>
        /// 电脑
        /// </summary>
        PC,
        /// <summary>
        /// 设备状态
        /// </summary>
        Device,
        /// <summary>
        /// 连接
        /// </summary>
        Connect,
        /// <summary>
        /// 标签-首页标签
        /// </summary>
        Home,
        /// <summary>
        /// 标签-管理标签
        /// </summary>
        Manage,
        /// <summary>
        /// 标签-备份标签
        /// </summary>
        Bakcup,
        /// <summary>
        /// 标签-转移标签
        /// </summary>
        Transfer,
        /// <summary>
        /// 标签-多功能工具箱标签
        /// </summary>
        MoreTools,
        /// <summary>
        /// 标签-一键修复标签
        /// </summary>
        Repair,
        /// <summary>
        /// 标签-设置标签
        /// </summary>
        Settings,
        /// <summary>
        /// 标签-注册标签
        /// </summary>
        Register,
    }
}
