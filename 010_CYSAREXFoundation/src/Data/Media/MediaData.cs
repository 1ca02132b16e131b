// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.Media
{
    public class DeviceMediaItem
    {
        public string Album { get; set; }
        public string Artist { get; set; }
        public string FileExtend { get; set; }
        public string FilePath { get; set; }
        public long FileSize { get; set; }
        public string FileType { get; set; }
        public long Id { get; set; }
        public DeviceMediaType MediaType { get; set; }
        public List<DeviceMediaPlaylist> Playlists { get; set; }
        public long TimeLen { get; set; }
        public string Title { get; set; }
    }
    public class DeviceMediaPlaylist
    {
        public long Id { get; set; }
        public global::System.Collections.Generic.List<DeviceMediaItem> Medias { get; set; }
    }
    public class LocalMediaItem
    {
        public string Album { get; set; }
        public string Artist { get; set; }
        public string FilePath { get; set; }
        public long FileSize { get; set; }
        public string FileType { get; set; }
        public long Id { get; set; }
        public int Index { get; set; }
        public global::CYSAREX.Foundation.Data.Media.TunesMediaType MediaType { get; set; }
        public long PalylistId { get; set; }
        public List<LocalMediaPlaylist> Playlists { get; set; }
        public long TimeLen { get; set; }
        public string Title { get; set; }
    }
    public class LocalMediaPlaylist
    {
        public long Id { get; set; }
        public int Index { get; set; }
        public List<LocalMediaItem> Medias { get; set; }
        public string Name { get; set; }
        public object PlaylistType { get; set; }
        public int Total { get; set; }
    }
    public class ProgressInfo
    {
        public int Number { get; set; }
    }
}
