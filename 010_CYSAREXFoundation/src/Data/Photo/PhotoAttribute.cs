namespace CYSAREX.Foundation.Data.Photo
{
    /// <summary>
    /// 来源类型(本地或iCloud)
    /// </summary>
    public enum PhotoSite
    {
        /// <summary>
        /// Values are 0, 1, 2 and 4. A combined 0x03 is not a defined member.
        /// </summary>
        kUnKnownPhoto = 0x00, //未知
        kLocalPhoto = 0x01, //本地
        kiCloudPhoto = 0x02, //云端
        // The names 006's photo processors use: ClosedArea a photo outside the readable areas.
        ICLOUDPHOTO = kiCloudPhoto, PhotoSite_Slim = kiCloudPhoto, ClosedArea = 0x04,
    }

    public enum PhotoAlbumType
    {
        /// <summary>
        /// Each album kind is a single bit up to 0x4000000 (bit 26), so a set of album kinds fits
        /// in one int mask. kUnKnown (0) matches no bit.
        /// </summary>
        kUnKnown                      = 0x00,      //未知
        kCameraRollDomain             = 0x01,      //Albums：Camera Roll, MediaType: iPhone, Android
        kPhotoLibrary                 = 0x02,      //Albums：Photo Library, MediaType: iPhone
        kBurstsDomain                 = 0x04,      //Albums：Bursts, MediaType: iPhone
        kRecentlyDeleted              = 0x08,      //Albums：Recently Deleted, MediaType: iPhone
        kCustomizAlbum                = 0x10,      //自定义Albums, MediaType: iPhone, Android
        kVideosDomain                 = 0x20,      //Albums：Videos, MediaType: iPhone
        kSelfiesDomain                = 0x40,      //Albums：Selfies, MediaType: iPhone
        kPanoramasDomain              = 0x80,      //Albums：Panoramas, MediaType: iPhone
        kScreenshotsDomain            = 0x100,     //Albums：Screenshots, MediaType: iPhone
        kLivePhotoDomain              = 0x200,     //Albums：Live Photos, MediaType: iPhone
        kSloMoDomain                  = 0x400,     //Albums：Slo-mo, MediaType: iPhone
        kPeopleDomain                 = 0x800,     //Albums：People, MediaType: iPhone
        kPlacesDomain                 = 0x1000,    //Albums：Places, MediaType: iPhone
        kPortraitDomain               = 0x2000,    //Albums：Portrait, MediaType: iPhone
        kTimeLapse                    = 0x4000,    //Albums：Time Lapse, MediaType: iPhone
        kFavoritesDomain              = 0x8000,    //Albums：Favorites, MediaType: iPhone
        kPhotoCloudSharing            = 0x10000,   //Albums：My streaming photos & Photo Sharing, MediaType: iPhone
        kAnimatedDomain               = 0x20000,   //Albums：Animated, MediaType: iPhone
        kPhotoLibraryDomain           = 0x40000,   //Albums：PhotoLibrary, MediaType: iPhone
        khiddenDomain                 = 0x80000,   //Albums：Hidden, MediaType: iPhone
        kCinematic                    = 0x100000,  //Albums：Cinematic, MediaType: iPhone
        kScreenRecordingsDomain       = 0x200000,  //Albums：Screen Recordings, MediaType: iPhone
        kRAWDomain                    = 0x400000,  //Albums：RAW, MediaType: iPhone
        kProResDomain                 = 0x800000,  //Albums：ProRes, MediaType: iPhone
        kDuplicatesDomain             = 0x1000000, //Albums：Duplicates, MediaType: iPhone
        // The names 006's photo processors use for the same kinds, and two kinds only they name.
        ALBUM_TYPE_NORMAL = kCustomizAlbum, UserAlbum = kCustomizAlbum, ALBUM_TYPE_TIMELINE = kCameraRollDomain, ALBUM_TYPE_SENDTODEVICE = kPhotoLibrary,
        Burst = kBurstsDomain, IMBTGroup = 0x2000000, QUICKIMPORT = 0x4000000,
    };


    public enum PhotoOperationType
    {
        /// <summary>
        /// These are sequential codes from 1 to 13, not bit flags, so they must not be OR-ed. No
        /// member has value 0.
        /// </summary>
        CancelAlbumQuery = 0x01,
        CancelAlbumImport = 0x02,
        CancelAlbumDelete = 0x03,

        CancelPhotoQuery = 0x04,
        CancelPhotoImport = 0x05,
        CancelPhotoExport = 0x06,
        CancelPhotoDelete = 0x07,
        CancelPhotoDeleteByModifyDB = 0x08,
        CancelDecreaseGetSqlite = 0x09,
        // The names 006's processors pass to CancelOperation for the same operations, then those
        // only they name.
        TRAVERSE = CancelPhotoQuery, GET_PHOTO_INFO = CancelPhotoQuery, ImportPhoto = CancelPhotoImport, ExportPhoto = CancelPhotoExport,
        ExportPhotos = CancelPhotoExport, EXPORT_ORIGINAL = CancelPhotoExport, DeletePhotos = CancelPhotoDelete, PullDecreaseSqlite = CancelDecreaseGetSqlite,
        BACKUP = 0x0A, GetPhotoData = 0x0B, AlbumOperator = 0x0C, PhotoOperationTypeCheckApp = 0x0D,
    };

    public enum UniformType
    {
        /// <summary>
        /// Each format is one bit, so a set of formats can be held as a mask, with NULL (0) meaning
        /// none.
        /// </summary>
        UNIFORM_TYPE_NULL = 0x00,
        UNIFORM_TYPE_JPG = 0x01,
        UNIFORM_TYPE_PNG = 0x02,
        UNIFORM_TYPE_GIF = 0x04,
        UNIFORM_TYPE_MP4 = 0x08,
        UNIFORM_TYPE_MOV = 0x10,
        UNIFORM_TYPE_HEIC = 0x20,
        UNIFORM_TYPE_LIVE = 0x40,
        UNIFORM_TYPE_PANO = 0x80,
        UNIFORM_TYPE_M4V = 0x100,
        UNIFORM_TYPE_RAW = 0x200,
        UNIFORM_TYPE_BMP = 0x400,
        UNIFORM_TYPE_TIFF = 0x800,
        UNIFORM_TYPE_WEBP = 0x1000,
        UNIFORM_TYPE_3GP = 0x2000,

        /// <summary>
        /// 0x10000000 is bit 28. This leaves bits 14 to 27 free for new formats below OTHER.
        /// </summary>
        UNIFORM_TYPE_OTHER = 0x10000000
        , // The names 006's photo export uses; a live photo's video is its own bit.
        ImgTypeGif = UNIFORM_TYPE_GIF, ImgTypeLive = UNIFORM_TYPE_LIVE, ImgTypeVideo = UNIFORM_TYPE_MP4 | UNIFORM_TYPE_MOV | UNIFORM_TYPE_M4V | UNIFORM_TYPE_3GP,
        ImgTypeVideo_Live = 0x4000,
    };


    /// <summary>
    /// 图片类型枚举
    /// </summary>
    public enum emPhotoType
    {
        /// <summary>
        /// 0 and 1, with the same numbering as PhotoTypeE, so a cast between the two keeps meaning.
        /// </summary>
        PhotoType_Photo = 0,     //图片
        PhotoType_Video,        //视频
    }

    public enum PhotoTypeE
    {
        PhotoType_Photo = 0,     //图片
        PhotoType_Video,        //视频
    }

    public enum GetDBType
    {
        REFRESH,//刷新
        OTHER,//其他
    }

    public enum IOSVersion
    {
        /// <summary>
        /// Each member's value equals the iOS major version, for example IOS9 = 9. Numeric
        /// comparisons such as &gt;= IOS8 follow version order. There is no value for 1 to 3.
        /// </summary>
        IOSUnknown = 0,
        IOS4 = 4,
        IOS5 = 5,
        IOS6 = 6,
        IOS7 = 7,
        IOS8 = 8,
        IOS9 = 9,
        IOS10 = 10,//ios10暂时没有
        IOS11 = 11,
    }

    public enum IOSType
    {
        /// <summary>
        /// Implicit sequential values starting at 0. Inserting a member shifts every later number,
        /// so append at the end.
        /// </summary>
        TypeUnknow = 0,
        PHONE3,
        PHONE3S,
        PHONE4,
        PHONE4S,
        PHONE5,
        PHONE5C,
        PHONE5S,
        PHONE6,
        IPAD,
        IPOD,
        PHONE6S,
        PHONE7,
    }

    public enum PhotoShowType
    {
        /// <summary>
        /// Starts at 1, so default(PhotoShowType) (0) is not a defined member.
        /// </summary>
        SHOWPHOTO = 1,
        SHOWALBUM = 2,
    }

    /// <summary>
    /// 方向
    /// </summary>
    public enum PhotoDirection
    {
        /// <summary>
        /// Values 0 to 3 go clockwise, so adding 1 modulo 4 turns 90 degrees right.
        /// </summary>
        North,
        East,
        South,
        West,
    };
}
