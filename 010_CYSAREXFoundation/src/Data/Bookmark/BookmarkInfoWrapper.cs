// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.Bookmark
{
    public class BookmarkInfoWrapper
    {
        public bool IsFolder { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string Parent { get; set; }
        public int Position { get; set; }
        public string Url { get; set; }
    }
}
