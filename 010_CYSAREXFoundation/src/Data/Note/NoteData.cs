// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.Note
{
    public class NoteContentInfo
    {
        public string Content { get; set; }
        public string Title { get; set; }
        public NoteContentType Type { get; set; }
    }
    public class NoteInfoWrapper
    {
        public List<NoteContentInfo> Contents { get; set; }
        public DateTime DateCreated { get; set; }
        public string Title { get; set; }
    }
}
