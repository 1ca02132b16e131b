// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Message.Photo
{
    public class AppAlbumDeleteFinishMessage
    {
        public bool IsSuccessed { get; set; }
    }
    public class AppAlbumImportBeginMessage
    {
    }
    public class AppAlbumImportEndMessage
    {
        public int ImportSucceed { get; set; }
    }
    public class AppAlbumImportingMessage
    {
    }
    public class AppAlbumRemoveBeginMessage
    {
    }
    public class AppAlbumRemoveEndMessage
    {
        public int RemoveSucceed { get; set; }
    }
    public class AppAlbumRemoveingMessage
    {
    }
}
