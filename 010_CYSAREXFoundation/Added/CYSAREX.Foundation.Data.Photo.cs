// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.Photo
{
    public enum EnumSimilarPhotosCmd
    {
        KInitialize,
        KStartCalculate,
    }
    public class PhotoAlbum
    {
        public string AlbumName { get; set; }
        public object AlbumType { get; set; }
        public string AlbumUUID { get; set; }
        public object Photos { get; set; }
    }
    public class PhotoInfo
    {
        public object Adjustments { get; set; }
        public string AdjustPath { get; set; }
        public object Albums { get; set; }
        public object AlbumType { get; set; }
        public global::System.DateTime DateTimeCreated { get; set; }
        public event System.Action<object> ImageSize;
        public string LocalPath { get; set; }
        public string Path { get; set; }
        public string PhotoID { get; set; }
        public object PhotoSite { get; set; }
        public string ThumbPath { get; set; }
        public long ThumbSize { get; set; }
        public string Title { get; set; }
        public object UniformType { get; set; }
    }
    public class SimilarPhotoProgressInfo
    {
    }
    public class SimilarPhotoProgressInfoBase
    {
    }
}
