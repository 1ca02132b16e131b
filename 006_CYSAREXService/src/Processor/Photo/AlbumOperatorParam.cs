/*
 * Carries the inputs for one album or photo operation: photo and video ids, album UUIDs, album
 * name and type, an add-or-remove flag, a deal type and a map of shared-photo info. Each
 * constructor fills only the properties its operation needs. Most constructors fix
 * OperatePhotoType themselves, and two take it from the caller. Anything not set keeps its
 * default: null arrays, 0, false or the first enum value. All properties stay settable after
 * construction.
 */
using System.Collections.Generic;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
namespace CYSAREX.Service.Processor.Photo
{
    public class AlbumOperatorParam
    {
        /// <summary>
        /// Marks the operation as EnumOperateAlbumPhoto; AlbumName stays null and AlbumType stays
        /// 0.
        /// </summary>
        public AlbumOperatorParam(string[] photosId, string[] videosId, string[] albumsUUId, bool isAddToAlbum, Foundation.Enums.ImageDealType dealType)
        {
            PhotosId = photosId;
            VideosId = videosId;
            AlbumsUUId = albumsUUId;
            IsAddToAlbum = isAddToAlbum;
            OperatePhotoType = Foundation.Enums.EnumOperatePhotoType.EnumOperateAlbumPhoto;
            DealType = dealType;
        }

        /// <summary>
        /// Matches the constructor above but also stores AlbumType and marks the operation as
        /// EnumOperateAlbumSysPhoto, so consumers can tell the two cases apart only through
        /// OperatePhotoType.
        /// </summary>
        public AlbumOperatorParam(string[] photosId, string[] videosId, string[] albumsUUId, bool isAddToAlbum, uint albumType, Foundation.Enums.ImageDealType dealType)
        {
            PhotosId = photosId;
            VideosId = videosId;
            AlbumsUUId = albumsUUId;
            IsAddToAlbum = isAddToAlbum;
            AlbumType = albumType;
            OperatePhotoType = Foundation.Enums.EnumOperatePhotoType.EnumOperateAlbumSysPhoto;
            DealType = dealType;
        }

        /// <summary>
        /// The caller chooses the operation type; PhotosId and VideosId stay null, so consumers of
        /// this form must cope with null id arrays.
        /// </summary>
        public AlbumOperatorParam(string albumName, string[] albumsUUId, Foundation.Enums.EnumOperatePhotoType operatePhotoType, Foundation.Enums.ImageDealType dealType)
        {
            AlbumName = albumName;
            AlbumsUUId = albumsUUId;
            OperatePhotoType = operatePhotoType;
            DealType = dealType;
        }

        /// <summary>
        /// Always marks the operation as EnumOperateCloseSharedAlbum, whatever the arguments;
        /// albumId lands in AlbumsUUId, and shareDic may stay null.
        /// </summary>
        public AlbumOperatorParam(string albumName, string[] albumId, string[] photosId, string[] videosId, Foundation.Enums.ImageDealType dealType, Dictionary<string, System.Tuple<string[], string[]>> shareDic = null)
        {
            AlbumName = albumName;
            AlbumsUUId = albumId;
            PhotosId = photosId;
            VideosId = videosId;
            DealType = dealType;
            OperatePhotoType = Foundation.Enums.EnumOperatePhotoType.EnumOperateCloseSharedAlbum;
            this.SharedPhotoInfoDic = shareDic;
        }
        /// <summary>
        /// copy photos to device camera 
        /// </summary>
        public AlbumOperatorParam(string[] photosId, string[] videosId, Foundation.Enums.EnumOperatePhotoType operatePhotoType, Foundation.Enums.ImageDealType dealType,int fastPhotoCount = 0)
        {
            PhotosId = photosId;
            VideosId = videosId;
            DealType = dealType;
            OperatePhotoType = operatePhotoType;
            FastPhotosCount = fastPhotoCount;
        }

        /// <summary>
        /// 清除全部共享相册对应得个人数据
        /// </summary>
        public AlbumOperatorParam(Foundation.Enums.EnumOperatePhotoType type)
        {
            OperatePhotoType = type;
        }
        /// <summary>
        /// 清除个人相册全部数据
        /// </summary>
        public AlbumOperatorParam(Foundation.Enums.ImageDealType dealType)
        {
            DealType = dealType;
            OperatePhotoType = Foundation.Enums.EnumOperatePhotoType.EnumOpertePersonalAlbumAllPhotos;
        }
        public string[] PhotosId { get; set; }
        public string[] VideosId { get; set; }
        public string[] AlbumsUUId { get; set; }
        public string AlbumName { get; set; }
        public uint AlbumType { get; set; }
        public bool IsAddToAlbum { get; set; }
        public Foundation.Enums.EnumOperatePhotoType OperatePhotoType { get; set; }
        public Foundation.Enums.ImageDealType DealType { get; set; }
        /// <summary>
        /// Set only by the copy-to-camera constructor; every other constructor leaves it at 0.
        /// </summary>
        public int FastPhotosCount { get; set; }
        /// <summary>
        /// 共享相册photoid信息 string dkid key  左边是图片，右边是视频
        /// </summary>
        public Dictionary<string, System.Tuple<string[], string[]>> SharedPhotoInfoDic { get; set; }
    }
}
