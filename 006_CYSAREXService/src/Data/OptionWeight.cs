/*
 * Default weights and counts per data kind, used as estimates when exact sizes are unknown. The
 * ulong weights are binary multiples, so each trailing size remark means a power of 1024.
 */
namespace CYSAREX.Service.Data
{
    public class OptionWeight
    {
        /// <summary>
        /// 加上这个大小作为备份文件的预估大小
        /// </summary>
        public const ulong ITUNES_BACKUP_WEIGHT = 53687091200UL; //50G
        /// <summary>
        /// The backup weight above is 50 × 1024 × 1024 × 1024 = 53687091200. Here 1K is 1024, and
        /// each IMPORT weight is 10 × 1024 × 1024 = 10485760.
        /// </summary>
        public const ulong CONTACT_DEFAULT_WEIGHT = 1024UL; //  1K
        public const ulong CONTACT_IMPORT_WEIGHT = 10485760UL; //  10M
        public const uint CONTACT_DEFAULT_COUNT = 1000U;
        public const ulong BOOKMARK_DEFAULT_WEIGHT = 1024UL; //  1K
        public const ulong BOOKMARK_IMPORT_WEIGHT = 10485760UL; //  10M
        public const uint BOOKMARK_DEFAULT_COUNT = 1000U;
        /// <summary>
        /// 50 × 1024 × 1024 = 52428800. Album and playlist weights are 1024 × 1024, and the video
        /// weight is 1024 × 1024 × 1024 = 1073741824.
        /// </summary>
        public const ulong PHOTO_DEFAULT_WEIGHT = 52428800UL; //  50M
        public const uint PHOTO_DEFAULT_COUNT = 5000U;
        public const ulong ALBUM_DEFAULT_WEIGHT = 1048576UL; //  1M
        public const uint ALBUM_DEFAULT_COUNT = 100U;
        public const ulong AUDIO_DEFAULT_WEIGHT = 10485760UL; //  10M
        public const uint AUDIO_DEFAULT_COUNT = 300U;
        public const ulong VIDEO_DEFAULT_WEIGHT = 1073741824UL; //  1G
        public const uint VIDEO_DEFAULT_COUNT = 100U;
        public const ulong PLAYLIST_DEFAULT_WEIGHT = 1048576UL; //  1M
        public const uint PLAYLIST_DEFAULT_COUNT = 100U;
        /// <summary>
        /// Message, call history, note, calendar, reminder and voicemail have a weight but no
        /// default count constant. Voicemail is 100 × 1024 = 102400.
        /// </summary>
        public const ulong MESSAGE_DEFAULT_WEIGHT =1024UL; //  1K
        public const ulong CALLHISTORY_DEFAULT_WEIGHT = 1024UL; //  1K
        public const ulong NOTE_DEFAULT_WEIGHT = 1024UL; //  1K
        public const ulong CALENDAR_DEFAULT_WEIGHT = 1024UL; //  1K
        public const ulong REMINDER_DEFAULT_WEIGHT = 1024UL; //  1K
        public const ulong VOICEMAIL_DEFAULT_WEIGHT = 102400UL; //  100K
    }
}
