// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.DataTransfer
{
    public enum ECode
    {
        SUCCEED,
    }
    /// <summary>The format flags the local photo export tests on a photo's UniformType.</summary>
    public static class RestorePhotoType
    {
        public const global::CYSAREX.Foundation.Data.Photo.UniformType HEIC = global::CYSAREX.Foundation.Data.Photo.UniformType.UNIFORM_TYPE_HEIC;
        public const global::CYSAREX.Foundation.Data.Photo.UniformType Video = global::CYSAREX.Foundation.Data.Photo.UniformType.ImgTypeVideo;
    }
}
