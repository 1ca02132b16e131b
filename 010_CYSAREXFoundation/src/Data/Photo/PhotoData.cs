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
        public PhotoAlbumType AlbumType { get; set; }
        public string AlbumUUID { get; set; }
        public List<PhotoInfo> Photos { get; set; }
    }
    public class PhotoInfo
    {
        public int Adjustments { get; set; }
        public string AdjustPath { get; set; }
        public List<PhotoAlbum> Albums { get; set; }
        public PhotoAlbumType AlbumType { get; set; }
        public global::System.DateTime DateTimeCreated { get; set; }
        public ulong ImageSize { get; set; }
        public string LocalPath { get; set; }
        public string Path { get; set; }
        public ulong PhotoID { get; set; }
        public PhotoSite PhotoSite { get; set; }
        public string ThumbPath { get; set; }
        public long ThumbSize { get; set; }
        public string Title { get; set; }
        public UniformType UniformType { get; set; }
    }
    public class SimilarPhotoProgressInfo : SimilarPhotoProgressInfoBase
    {
    }
    public class SimilarPhotoProgressInfoBase
    {
    }
    /// <summary>How the similar-photos analyzer reports: the kind of callback and what it carries.</summary>
    public delegate void SimilarPhotosAnalyzeCallBack(global::CYSAREX.Foundation.Enums.EnumSimilarPhotosCallbackType type, SimilarPhotoProgressInfoBase info);
}
