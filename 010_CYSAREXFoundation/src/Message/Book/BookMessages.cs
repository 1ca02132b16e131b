// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Message.Book
{
    public class BookProgressFinishMessage
    {
        public int ErrorCode { get; set; }
    }
    public class BookProgressMessage
    {
        public int Current { get; set; }
        public int Total { get; set; }
    }
    public class BookProgressStartMessage
    {
    }
    public class BookQueryMessage
    {
        public object BookInfo { get; set; }
    }
}
