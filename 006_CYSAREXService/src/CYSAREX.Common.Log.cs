// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Common.Log
{
    public class PhotoUtil
    {
        /// <summary>The format flags the one-click photo export tests; burst, HDR and motion photos
        /// are flags of their own above the file formats.</summary>
        public static class UniformTypes
        {
            public const global::CYSAREX.Foundation.Data.Photo.UniformType LivePhoto = global::CYSAREX.Foundation.Data.Photo.UniformType.UNIFORM_TYPE_LIVE;
            public const global::CYSAREX.Foundation.Data.Photo.UniformType Group = (global::CYSAREX.Foundation.Data.Photo.UniformType)0x8000;
            public const global::CYSAREX.Foundation.Data.Photo.UniformType HDR = (global::CYSAREX.Foundation.Data.Photo.UniformType)0x10000;
            public const global::CYSAREX.Foundation.Data.Photo.UniformType Motion = (global::CYSAREX.Foundation.Data.Photo.UniformType)0x20000;
        }
    }
}
