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
        public object Type { get; set; }
    }
    public class NoteInfoWrapper
    {
        public object Contents { get; set; }
        public object DateCreated { get; set; }
        public string Title { get; set; }
    }
}
