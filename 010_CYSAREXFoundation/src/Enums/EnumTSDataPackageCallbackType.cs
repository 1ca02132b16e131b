namespace CYSAREX.Foundation.Enums
{
    public enum EnumTSDataPackageCallbackType
    {
        /// <summary>
        /// Every member carries an explicit value, so these act as fixed codes and must not be
        /// renumbered. 0 means no error, not a data type.
        /// </summary>
        DATA_PACKAGE_RESULT_NO_ERROR = 0,   //no error

        /// <summary>
        /// Types 1 to 19 and 23 to 27 are iOS data, and 20 to 22 are Android. The platform cannot
        /// be told from a range check alone.
        /// </summary>
        DATA_PACKAGE_RESULT_TYPE_IOS_CONTACT = 1,   //备份 ios contacts database
        DATA_PACKAGE_RESULT_TYPE_IOS_SMS = 2,       //备份 ios sms database
        DATA_PACKAGE_RESULT_TYPE_IOS_CALL = 3,      //备份 ios call database
        DATA_PACKAGE_RESULT_TYPE_IOS_SAFARI = 4,    //备份 ios safari history database
        DATA_PACKAGE_RESULT_TYPE_IOS_SAFARI_HIS = 5,//备份 ios safari bookmark database
        DATA_PACKAGE_RESULT_TYPE_IOS_CALENDAR = 6,  //备份 ios calendars database
        DATA_PACKAGE_RESULT_TYPE_IOS_REMINDER = 7,  //备份 ios reminders database
        DATA_PACKAGE_RESULT_TYPE_IOS_NOTE = 8,      //备份 ios notes database
        DATA_PACKAGE_RESULT_TYPE_IOS_KIK = 9,       //备份 ios kik discussion
        DATA_PACKAGE_RESULT_TYPE_IOS_LINE = 10,     //备份 ios line message database
        DATA_PACKAGE_RESULT_TYPE_IOS_PHOTO = 11,    //备份 ios photos database
        DATA_PACKAGE_RESULT_TYPE_IOS_WHATSAPP = 12, //备份 ios whatsapp message database
        DATA_PACKAGE_RESULT_TYPE_IOS_VIBER = 13,    //备份 ios viber message database
        DATA_PACKAGE_RESULT_TYPE_IOS_WECHAT = 14,   //备份 ios wechat message database
        DATA_PACKAGE_RESULT_TYPE_IOS_VOICE_MAIL = 15,//备份 ios voicemail database
        DATA_PACKAGE_RESULT_TYPE_IOS_VOICE_MEMOS = 16,//备份 ios voicememos database
        DATA_PACKAGE_RESULT_TYPE_IOS_IBOOK = 17,    //备份 ios book
        DATA_PACKAGE_RESULT_TYPE_IOS_MESSENGER = 18,//备份 ios messenger message database
        DATA_PACKAGE_RESULT_TYPE_IOS_WHATSAPP_BUSINESS = 19,//备份 ios whatsapp busniess message database
        /// <summary>
        /// Android entries sit between the iOS entries 19 and 23, so new codes must take the next
        /// unused number rather than reuse any value.
        /// </summary>
        DATA_PACKAGE_RESULT_TYPE_ANDROID_WHATSAPP = 20, //备份 android whatsapp message database
        DATA_PACKAGE_RESULT_TYPE_ANDROID_WHATSAPP_BUSINESS = 21,//备份 android whatsapp business message database
        DATA_PACKAGE_RESULT_TYPE_ANDROID_LINE = 22, //备份 android line message database
        DATA_PACKAGE_RESULT_TYPE_IOS_MUSIC = 23,//备份 ios 新版iTunes 音频文件(Documents\iTunes_Library\iTunes Media\Music\)

        DATA_PACKAGE_RESULT_TYPE_IOS_VIDEO = 24,//备份 ios 新版iTunes 视频文件(Documents\iTunes_Library\iTunes Media\TV Shows、Documents\iTunes_Library\iTunes Media\Music Videos)
        /// <summary>
        /// 25 has no description. Its scan counterparts in the other enums are SCAN_TS_PHOTO_TYPE
        /// and RET_TS_PHOTO_CALLBACK.
        /// </summary>
        DATA_PACKAGE_RESULT_TYPE_IOS_TS_PHOTO = 25,
        /// <summary>
        /// The listed files are a database together with its -shm and -wal companions. With
        /// write-ahead logging, the main file alone can miss recent changes, so each trio is listed
        /// together.
        /// </summary>
        DATA_PACKAGE_RESULT_TYPE_IOS_MUSIC_VIDEO = 26,//备份ios 新版iTunes music.sqlite文件(Documents\iTunes_Library\iTunes Media\Library\Library.musicdb;
                                                      //Documents\iTunes_Library\iTunes Media\Library\Library.musicdb-shm;
                                                      //Documents\iTunes_Library\iTunes Media\Library\Library.musicdb-wal;
                                                      //MediaLibrary.sqlitedb;
                                                      //MediaLibrary.sqlitedb-shm;
                                                      //MediaLibrary.sqlitedb-wal;
                                                      //Documents\Recordings\CloudRecordings.db;
                                                      //Documents\Recordings\CloudRecordings.db-shm;
                                                      //Documents\Recordings\CloudRecordings.db-wal;
                                                      //Library\Caches\com.apple.Music\fsCachedData\browse-library-cache.db;
                                                      //Library\Caches\com.apple.Music\fsCachedData\browse-library-cache.db-shm;
                                                      //Library\Caches\com.apple.Music\fsCachedData\browse-library-cache.db-wal;
                                                      //Library\Caches\com.apple.Music\fsCachedData\library-cache.db;
                                                      //Library\Caches\com.apple.Music\fsCachedData\library-cache.db-shm;
                                                      //Library\Caches\com.apple.Music\fsCachedData\library-cache.db-wal;
                                                      //Library\Caches\com.apple.Music\fsCachedData\store-cache.db;
                                                      //Library\Caches\com.apple.Music\fsCachedData\store-cache.db-shm;
                                                      //Library\Caches\com.apple.Music\fsCachedData\store-cache.db-wal;
                                                      //Library\Caches\com.apple.Music\fsCachedData\store-cache.db.data;
                                                      //Documents\Recordings\Library.musicdb;
                                                      //Documents\Recordings\Library.musicdb-shm;
                                                      //Documents\Recordings\Library.musicdb-wal;
                                                      //Documents\Recordings\MediaLibrary.sqlitedb;
                                                      //Documents\Recordings\MediaLibrary.sqlitedb-shm;
                                                      //Documents\Recordings\MediaLibrary.sqlitedb-wal)
        DATA_PACKAGE_RESULT_TYPE_IOS_KAKAOTALK = 27,//ios 新版kakaotalk global_talk database
    };

}
