/*
 * Enumerates media file kinds, scan kinds, scan callback codes, similar-photo callback codes and
 * photo and data operation codes. Most members take implicit values in declared order, so each
 * value depends on every member above it. Explicit values appear where a run restarts or must
 * continue after alias members. Several enums give one value more than one name, and for such a
 * value the name .NET's ToString returns is not fixed.
 */
namespace CYSAREX.Foundation.Enums
{
    /// <summary>
    /// Internal, so only this assembly can use it; the five kinds are numbered 0 to 4 explicitly,
    /// so reordering the lines leaves the values unchanged.
    /// </summary>
    internal enum EnumMediaFileType
    {
        MEDIA_TYPE_PHOTO = 0,
        MEDIA_TYPE_AUDIO = 1,
        MEDIA_TYPE_VIDEO = 2,
        MEDIA_TYPE_DOCUMENT = 3,
        MEDIA_TYPE_OTHER = 4,
    };

    /// <summary>
    /// Implicit values 0 to 28: SCAN_ALL_TYPE is 0, SCAN_WHATSAPP_BUSINESS_TYPE 24 and
    /// SCAN_KAKAOTALK_TYPE 28; a kind appended at the end keeps all existing values.
    /// </summary>
    public enum EnumScanType
    {
        SCAN_ALL_TYPE,
        SCAN_WECHAT_TYPE,
        SCAN_LINE_TYPE,
        SCAN_WHATSAPP_TYPE,
        SCAN_KIK_TYPE,
        SCAN_VIBER_TYPE,
        SCAN_VOICE_MEMOS_TYPE,
        SCAN_VOICE_MAIL_TYPE,
        SCAN_CALLHISTORY_TYPE,
        SCAN_SAFARI_TYPE,
        SCAN_CONTACT_TYPE,
        SCAN_SMS_TYPE,
        SCAN_NOTE_TYPE,
        SCAN_CALENDAR_TYPE,
        SCAN_REMINDER_TYPE,
        SCAN_SAFARI_HIS_TYPE,
        SCAN_IBOOK_TYPE,
        SCAN_PHOTO_TYPE,
        SCAN_OTHER_NOTE_TYPE,
        SCAN_MESSENGER_TYPE,
        SCAN_APP_PHOTO_TYPE,
        SCAN_APP_VOICE_TYPE,
        SCAN_APP_VIDEO_TYPE,
        SCAN_APP_DOCUMENT_TYPE,
        SCAN_WHATSAPP_BUSINESS_TYPE,  //超强备份扫描事件
        SCAN_TV_VIDEO_TYPE,//ios12备份电视节目扫描事件
        SCAN_MUSIC_AUDIO_TYPE,//ios12备份语音扫描事件
        SCAN_TS_PHOTO_TYPE,//ios12拍照Mebox扫描事件
        SCAN_KAKAOTALK_TYPE,//KAKAO扫描事件
    };


    /// <summary>
    /// PACKAGE_NO_ERROR is 0 and the FIND members run 1 to 48 in declared order, ending at
    /// FIND_UNKNOW_CALLBACK.
    /// </summary>
    public enum EnumCallbackType
    {
        PACKAGE_NO_ERROR = 0,
        FIND_PHOTO_CALLBACK,
        FIND_AUDIO_CALLBACK,
        FIND_VIDEO_CALLBACK,
        FIND_DOCUMENT_CALLBACK,
        FIND_VOICE_MEMOS_RECORDING_CALLBACK,
        FIND_VOICE_MEMOS_CLOUD_RECORDING_CALLBACK,
        FIND_VOICE_MAIL_CALLBACK,
        FIND_KIK_CALLBACK,
        FIND_VIBER_CALLBACK,
        FIND_CALLHIS_CALLBACK,
        FIND_SAFARI_CALLBACK,
        FIND_LINE_CALLBACK,
        FIND_TANGO_CALLBACK,
        FIND_CONTACT_CALLBACK,
        FIND_CONTACT_IMAGE_CALLBACK,
        FIND_SMS_CALLBACK,
        FIND_NOTE_CALLBACK,
        FIND_CALENDAR_REMINDER_CALLBACK,
        FIND_SAFARI_HIS_CALLBACK,
        FIND_WHATSAPP_CALLBACK,
        FIND_WHATSAPP_CONTACT_CALLBACK,
        FIND_WECHAT_SESSION_CALLBACK,
        FIND_WECHAT_MESSAGE_CALLBACK,
        FIND_WECHAT_CONTACT_CALLBACK,
        FIND_WECHAT_USER_CALLBACK,
        FIND_WECHAT_DELETED_CALLBACK,
        FIND_IBOOK_CALLBACK,
        FIND_PHOTO_DB_CALLBACK,
        FIND_PHOTO_CONFIG_CALLBACK,
        FIND_OTHER_NOTE_CALLBACK,
        FIND_OTHER_NOTE_MEDIA_CONFIG,
        FIND_MANIFEST_CALLBACK,
        FIND_OLD_MANIFEST_CALLBACK,
        FIND_MESSENGER_CALLBACK,
        FIND_WECHAT_BRAND_CALLBACK,
        FIND_WECHAT_SUBSESSION_CALLBACK,
        FIND_WECHAT_SUBCONTENT_CALLBACK,
        FIND_WHATSAPP_OWNER_CALLBACK,
        FIND_WHATSAPP_BUSINESS_CALLBACK, 
        FIND_WHATSAPP_BUSINESS_CONTACT_CALLBACK, //企业扫描返回企业联系人回调
        FIND_WHATSAPP_BUSINESS_OWNER_CALLBACK, //企业扫描企业数据长度回调
        FIND_TV_VIDEO_CALLBACK,//ios12备份电视节目扫描回调
        FIND_MUSIC_AUDIO_CALLBACK,//ios12备份语音扫描回调
        FIND_KIK_MEDIA_CALLBACK,//Kik备份聊天记录扫描回调
        FIND_OTHER_NOTE_MEDIA_CALLBACK,//uc浏览器备份扫描回调
        FIND_IOS13_REMINDER_CALLBACK,//iOS13 Reminders.sqlite文件回调
        FIND_TS_PHOTO_CALLBACK,//iOS12 扫描拍照Mebox回调
        FIND_UNKNOW_CALLBACK,//包括新版微信、No.35、新版No.35、WhatsApp强力Watsapp（扫描企业微信?）
        /// <summary>
        /// 49 is exactly one past FIND_UNKNOW_CALLBACK, so there is no gap; adding a member above
        /// this line without raising the 49 would give two members the value 49.
        /// </summary>
        RET_KIK_CALLBACK = 49,
        RET_KIK_MEDIA_CALLBACK,
        RET_VIBER_CALLBACK,
        RET_CALLHIS_CALLBACK,
        RET_SAFARI_CALLBACK,
        RET_LINE_CALLBACK,
        RET_TANGO_CALLBACK,
        RET_CONTACT_CALLBACK,
        RET_SMS_CALLBACK,
        RET_NOTE_CALLBACK,
        RET_CALENDAR_CALLBACK,
        RET_REMINDER_CALLBACK,
        RET_SAFARI_HIS_CALLBACK,
        RET_WHATSAPP_CALLBACK,
        RET_WECHAT_CALLBACK,
        RET_VOICE_MAIL_CALLBACK,
        RET_VOICE_MEMO_CALLBACK,
        RET_IBOOK_CALLBACK,
        RET_PHOTO_CALLBACK,
        RET_VIDEO_CALLBACK,
        RET_AUDIO_CALLBACK,
        RET_DOCUMENT_CALLBACK,
        RET_APP_PHOTO_CALLBACK,
        RET_APP_VIDEO_CALLBACK,
        RET_OTHER_NOTE_CALLBACK,
        RET_WHATSAPP_MEDIA_CALLBACK,
        RET_LINE_MEDIA_CALLBACK,
        RET_KIK_OTHER_MEDIA_CALLBACK,
        RET_VIBER_MEDIA_CALLBACK,
        RET_WECHAT_MEDIA_CALLBACK,
        RET_WHATSAPP_BUSINESS_MEDIA_CALLBACK,
        RET_OTHER_NOTE_MEDIA_CALLBACK,
        RET_MESSENGER_CALLBACK,
        RET_WHATSAPP_BUSINESS_CALLBACK,
        RET_TV_VIDEO_CALLBACK,
        RET_MUSIC_AUDIO_CALLBACK,
        RET_TS_PHOTO_CALLBACK,
        /// <summary>
        /// PACKAGE_ERROR is 86, one past RET_TS_PHOTO_CALLBACK (85); the package status members run
        /// to PACKAGE_END at 91 and the progress members take 92 to 94.
        /// </summary>
        PACKAGE_ERROR,
        PACKAGE_FILE_NOT_EXIST,
        PACKAGE_FILE_CHECK_FAIL,
        PACKAGE_DB_OPEN_FAILURE,
        PACKAGE_PARAM_ERROR,
        PACKAGE_END,
        PROGRESS_BEGIN_CALLBACK,
        PROGRESS_PROGRESSING_CALLBACK,
        PROGRESS_END_CALLBACK,
        /// <summary>
        /// Members from here take 95 to 100, so FIND and RET codes are not confined to 1–48 and
        /// 49–85; a range test on those bounds misses FIND_IOS_MUSIC_VIDEO_CALLBACK (95) and
        /// RET_IOS_KAKAOTALK_CALLBACK (100).
        /// </summary>
        FIND_IOS_MUSIC_VIDEO_CALLBACK, //ios musics.sqlite回调
        RET_IOS_MUSIC_VIDEO_CALLBACK,
        RET_KAKAOTALK_MEDIA_CALLBACK, //新版kakao media回调
        FIND_KAKAOTALK_MESSAGE_CALLBACK, // 新版kakao message文件回调
        FIND_KAKAOTALK_TALK_CALLBACK, //kakaotalk_talk 回调
        RET_IOS_KAKAOTALK_CALLBACK, //ios kakaotalk 备份回调

    }

    public enum EnumSimilarPhotosCallbackType
	{
		/// <summary>
		/// Values 0 to 14, in declared order.
		/// </summary>
		kProgressStart = 0,            //扫描开始
		kProgressSimilarRuning,        //正在扫描相似图片
		kProgressSimilarAdding,        //添加相似图片到相似组
		kProgressEnd,                  //扫描结束
		kProgressStop,                 //扫描停止
		/// <summary>
		/// The best-photo run follows the similar-photo run: kProgressBestStart is 5 and
		/// kProgressFailed 9.
		/// </summary>
		kProgressBestStart,            //特优图片扫描开始     
		kProgressBestProgress,         //进度回调
		kProgressBestAdding,           //特优图片添加回调
		kProgressBestEnd,              //特优图片扫描结束
		kProgressFailed                //失败回调
		, // The names 006's similar-photo service reads for the same callbacks, then those only it names.
		/// <summary>
		/// Alias names take the value of the member they name and add no new value, so
		/// AnalysisStrat and kProgressStart are both 0.
		/// </summary>
		AnalysisStrat = kProgressStart, AnalysisFinish = kProgressEnd, AnalyzeInterrupt = kProgressStop, AnalysisError = kProgressFailed,
		CompareProgress = kProgressSimilarRuning, KPhotoGroup = kProgressSimilarAdding,
		/// <summary>
		/// The explicit 10 is needed: without it CalculateFeatureProgress would follow KPhotoGroup
		/// (2) as 3 and share kProgressEnd's value; the four after it count on to 14.
		/// </summary>
		CalculateFeatureProgress = 10, ScanDirectoryProgress, CalculateFeatureFileFinish, CompareProcessFinish, KPhotoInfo,
	};

    /// <summary>
    /// Eight base operations take 0 to 7; the later lines add alias names for them and two new
    /// codes.
    /// </summary>
    public enum EnumOperatePhotoType
    {
        /// <summary>
        /// Values 0 to 9.
        /// </summary>
        PHOTOSALBUMOPERATE = 0,
        PHOTOSTOFORH,
        ADDPHOTOLIBRARYALBUM,
        RENAMECUSTOMIZALBUM,
        DELETECUSTOMIZALBUM,
        DELETECAMERAROLLPHOTOTORECENTLYDELETED,
        DELETEPHOTOFROMRECENTLYDELETED,
        RESTOREPHOTOSDB
        , // The names 006's album operations use for the same operations, then those only they name.
        AddToAlbum = PHOTOSALBUMOPERATE, EnumOperateAlbumPhoto = PHOTOSALBUMOPERATE, AddToAlbumByFavroteORHidden = PHOTOSTOFORH,
        EnumOperateAlbumSysPhoto = PHOTOSTOFORH, CreateAlbum = ADDPHOTOLIBRARYALBUM, ReNameCustomizAlbum = RENAMECUSTOMIZALBUM,
        ClearAlbums = DELETECUSTOMIZALBUM, DeleteFromApp = DELETECAMERAROLLPHOTOTORECENTLYDELETED, DeleteFromAppRD = DELETEPHOTOFROMRECENTLYDELETED,
        /// <summary>
        /// The explicit 8 is one past RestoreFromExAlbum (7), and EnumOpertePersonalAlbumAllPhotos
        /// follows as 9; since AddToAlbum and EnumOperateAlbumPhoto both equal PHOTOSALBUMOPERATE
        /// (0), converting such a value to text can yield any of its names.
        /// </summary>
        RestoreFromExAlbum = RESTOREPHOTOSDB, EnumOperateCloseSharedAlbum = 8, EnumOpertePersonalAlbumAllPhotos,
    }

    /// <summary>
    /// Values are implicit from PrePare at 0 up to UpdateMediaToPlayList at 86, so inserting or
    /// removing a member anywhere shifts every later code.
    /// </summary>
    public enum EnumOperateType
    {
        //Native层接口，从内存中提取数据需要，此处注释请勿删除
        PrePare = 0,
        CheckEnvironment = 1,
        Download,
        Install,
        UnInstall,

        /// <summary>
        /// The backup run starts at BackupStart (5) and ends at CopyDB (18).
        /// </summary>
        BackupStart,
        Backup,
        BackupSourceDevice,
        BackupAndroidDevice,
        BackupIOSDevice,
        BackupSourceDeviceSucceed,
        BackupTargetDevice,
        Combine,
        GetVerificationCode,
        GetAndroidBackupKey,
        GetAndroidRestoreKey,
        Encrypt,
        Decrypt,
        CopyDB,

        /// <summary>
        /// The restore run is RestoreStart (19) to CheckAppLogon (30); Completed and Refresh follow
        /// as 31 and 32.
        /// </summary>
        RestoreStart,
        Restore,
        RestoreAndroidDevice,
        RestoreIOSDevice,
        PushAttachment,
        PullAttachment,
        UpdateFiles,
        InstallOriginVersion,
        DeleteTempDir,
        RestoreSourceDevice,
        RestoreTargetDevice,
        CheckAppLogon,

        Completed,
        Refresh,

        //数据管理 部分
        ImportPhotos,
        /// <summary>
        /// Photo operations run from ImportPhotos (33) to GetAlbumPhotos (38).
        /// </summary>
        ExportPhotos,
        DeletePhotos,
        DeleteFastPhotos,//快速删除
        DeleteAppPhotos,//删除手机中照片
        GetAlbumPhotos, // 获取某个相簿中的照片

        /// <summary>
        /// From here most data kinds get the same six operations in the same order, Import, Export,
        /// Delete, Query, Edit, Move; bookmarks take 39 to 44 and books 45 to 50.
        /// </summary>
        ImportBookmarks,
        ExportBookmarks,
        DeleteBookmarks,
        QueryBookmarks,
        EditBookmarks,
        MoveBookmarks,

        ImportBooks,
        ExportBooks,
        DeleteBooks,
        QueryBooks,
        EditBooks,
        MoveBooks,

        ImportContacts,
        ExportContacts,
        DeleteContacts,
        QueryContacts,
        EditContacts,
        MoveContacts,

        /// <summary>
        /// The app group has five members, 57 to 61, and no Import or Export member.
        /// </summary>
        QueryAppsIcon,
        QueryAppsSize,
        QueryAppsList,
        InstallApps,
        UnInstallApps,

        ImportFiles,
        ExportFiles,
        DeleteFiles,
        QueryFiles,
        EditFiles,
        MoveFiles,

        /// <summary>
        /// iTunes files take 68 to 73, and media files 74 to 79.
        /// </summary>
        ImportITunesFiles,
        ExportITunesFiles,
        DeleteITunesFiles,
        QueryITunesFiles,
        EditITunesFiles,
        MoveITunesFiles,

        ImportMediaFiles,
        ExportMediaFiles,
        DeleteMediaFiles,
        QueryMediaFiles,
        EditMediaFiles,
        MoveMediaFiles,
        /// <summary>
        /// ImportDedupMediaFiles (80) extends the media group to seven members.
        /// </summary>
        ImportDedupMediaFiles,

        /// <summary>
        /// Playlist operations take 81 to 86.
        /// </summary>
        QueryMediaPlayList,
        AddPlayList,
        DeleteMediaPlayList,
        RenameMediaPlaylist,
        AddMediaToPlayList,
        UpdateMediaToPlayList,
    }
}
