/*
 * One-click transfer media kinds with implicit values, so Music is 0 and MusicVideo is 8.
 */
namespace CYSAREX.Service.Data
{
    public enum OneClickTransferMediaType
    {
        Music,
        Video,
        PlayList,

        Podcasts,
        Ringtone,
        Audiobooks,

        TVShows,

        HomeVideo,

        MusicVideo,
    }
}
