namespace CYSAREX.Foundation.Data.Media
{
    /// <summary>
    /// 媒体类型
    /// </summary>
    public enum DeviceMediaType
    {
        /// <summary>
        /// Bit-flag layout: audio kinds use the low bits 0x1 to 0x20 and video kinds use bits 16 to
        /// 21. Members can be OR-ed and tested with a mask, though the enum has no [Flags]
        /// attribute.
        /// </summary>
        kUnknown           = 0x0,     //未知类型
        kAudioMusic        = 0x1,     //音频文件
        kAudioiTunesU      = 0x2,     //音频文件
        kAudioPodcast      = 0x4,     //音频文件
        kAudiobook         = 0x8,     //音频文件
        kAudioRingtone     = 0x10,    //音频文件
        kAudioVoicememos   = 0x20,    //音频文件
        /// <summary>
        /// 0x3F is the OR of the six audio bits: 0x1|0x2|0x4|0x8|0x10|0x20.
        /// </summary>
        kAudioAll          = 0x3F,    //音频文件
        kVideoMovie        = 0x10000, //视频文件
        kVideoMusic        = 0x20000, //视频文件
        kVideoHome         = 0x40000, //视频文件
        kVideoTVShow       = 0x80000, //视频文件
        kVideoiTunesU      = 0x100000,//视频文件
        kVideoPodcast      = 0x200000,//视频文件
        /// <summary>
        /// 0x3F0000 is the OR of the six video bits, 0x10000 through 0x200000.
        /// </summary>
        kVideoAll          = 0x3F0000,//视频文件
        /// <summary>
        /// 0x3F003F = kAudioAll | kVideoAll. Any new bit must be added to the matching *All mask
        /// and here.
        /// </summary>
        kMediaAll          = 0x3F003F,//所有文件
        // The names 006's podcast restore uses for the same kinds.
        Podcast = kAudioPodcast, PodcastVideo = kVideoPodcast,
    };

    /// <summary>
    /// 媒体类型
    /// </summary>
    public enum LocalMediaType
    {
        /// <summary>
        /// Same bit layout as DeviceMediaType, but without a voice-memo bit. Its audio masks are
        /// therefore narrower.
        /// </summary>
        kUnknown = 0x0,     //未知类型
        kAudioMusic = 0x1,     //音频文件
        kAudioiTunesU = 0x2,     //音频文件
        kAudioPodcast = 0x4,     //音频文件
        kAudiobook = 0x8,     //音频文件
        kAudioRingtone = 0x10,    //音频文件
        /// <summary>
        /// 0x1F covers only the five audio bits 0x1 to 0x10. A value carrying 0x20 from
        /// DeviceMediaType falls outside this mask.
        /// </summary>
        kAudioAll = 0x1F,    //音频文件
        kVideoMovie = 0x10000, //视频文件
        kVideoMusic = 0x20000, //视频文件
        kVideoHome = 0x40000, //视频文件
        kVideoTVShow = 0x80000, //视频文件
        kVideoiTunesU = 0x100000,//视频文件
        kVideoPodcast = 0x200000,//视频文件
        kVideoAll = 0x3F0000,//视频文件
        /// <summary>
        /// 0x3F001F = kAudioAll | kVideoAll of this enum. It differs from DeviceMediaType.kMediaAll
        /// by bit 0x20.
        /// </summary>
        kMediaAll = 0x3F001F,//所有文件
    };
    /// <summary>
    /// Numerically identical to DeviceMediaType, so a cast between the two keeps meaning. A cast to
    /// LocalMediaType can carry the unlisted bit 0x20.
    /// </summary>
    public enum MediaType
    {
        kUnknown            = 0x0,      //未知类型
        kAudioMusic         = 0x1,      //音频文件
        kAudioiTunesU       = 0x2,      //音频文件
        kAudioPodcast       = 0x4,      //音频文件
        kAudiobook          = 0x8,      //音频文件
        kAudioRingtone      = 0x10,     //音频文件
        kAudioVoicememos    = 0x20,     //音频文件
        kAudioAll           = 0x3F,     //音频文件
        kVideoMovie         = 0x10000,  //视频文件
        kVideoMusic         = 0x20000,  //视频文件
        kVideoHome          = 0x40000,  //视频文件
        kVideoTVShow        = 0x80000,  //视频文件
        kVideoiTunesU       = 0x100000, //视频文件
        kVideoPodcast       = 0x200000, //视频文件
        kVideoAll           = 0x3F0000, //视频文件
        kMediaAll           = 0x3F003F, //所有文件
        // The names 006's media processors use for the same kinds.
        Music = kAudioMusic, AudioLesson = kAudioiTunesU, Video = kVideoHome, VideoLesson = kVideoiTunesU, MEDIA_TYPE_ALL = kMediaAll,
        // ANY: the plain kind (music, home video); ALL: every kind of the group.
        MUSIC_ANY = kAudioMusic, MUSIC_ALL = kAudioAll, VIDEO_ANY = kVideoHome, VIDEO_ALL = kVideoAll,
    };

    /// <summary>
    /// 设备媒体播放列表类型
    /// </summary>
    public enum MediaPlaylistType : uint
    {
        /// <summary>
        /// These are sequential kind codes, not bit flags, so they cannot be combined.
        /// </summary>
        TS_IPT_Unknown = 0,
        TS_IPT_Library = 1,
        TS_IPT_Movies = 2,
        TS_IPT_TVShows = 3,
        TS_IPT_Music = 4,
        TS_IPT_Audiobooks = 5,
        TS_IPT_Rentals = 6,
        TS_IPT_Podcasts = 7,
        TS_IPT_Genius = 8,
        TS_IPT_MusicVideos = 9,
        TS_IPT_HomeVideos = 10,
        TS_IPT_TV_Movies = 11,
        TS_IPT_DownloadedMusic = 12,
        TS_IPT_Downloaded_S = 13,
        TS_IPT_Downloaded_T = 14,
        /// <summary>
        /// 0xffffffff is uint.MaxValue, which is why the enum is based on uint. In an int context
        /// it reads as -1.
        /// </summary>
        TS_IPT_User = 0xffffffff,
        // The names 006's library service uses for the same playlists.
        Video = TS_IPT_HomeVideos, Music = TS_IPT_Music, Movie = TS_IPT_Movies, MusicVideo = TS_IPT_MusicVideos, TVShow = TS_IPT_TVShows,
        VideoCast = TS_IPT_Podcasts, AudioCast = 15,
    };

    /// <summary>
    /// 媒体类型
    /// </summary>
    public enum TunesMediaType
    {
        /// <summary>
        /// The numbering differs from MediaPlaylistType, for example Podcasts is 4 here but 7
        /// there. Map between the two by name, not by cast.
        /// </summary>
        TS_IMT_Unknown         = 0,   //未知类型
        TS_IMT_Music           = 1,   //音乐
        TS_IMT_Movies          = 2,   //电影
        TS_IMT_TVShows         = 3,   //电视节目
        TS_IMT_Podcasts        = 4,   //播客
        TS_IMT_Audiobooks      = 5,   //有声书
        TS_IMT_Rentals         = 6,   //租售
        TS_IMT_Genius          = 7,   //天才
        TS_IMT_TV_Movies       = 8,   //非自制电视剧
        TS_IMT_HomeVideo       = 9,   //家庭视频
        TS_IMT_MusicVideo      = 10,  //音乐视频
        TS_IMT_PodcastShow     = 11,  //播客节目
        // The names 006's library service uses for the same kinds.
        Default = TS_IMT_Unknown, Video = TS_IMT_HomeVideo, Music = TS_IMT_Music, Movie = TS_IMT_Movies, MusicVideo = TS_IMT_MusicVideo,
        TVShow = TS_IMT_TVShows, Podcast = TS_IMT_Podcasts, Audiocast = 12,
    };
}
