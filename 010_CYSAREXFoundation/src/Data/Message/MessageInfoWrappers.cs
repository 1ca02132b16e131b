// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.Message
{
    public class MessageContentWrapper
    {
        public string Content { get; set; }
        public MessageContentType ContentTypeFlag { get; set; }
        public DateTime Date { get; set; }
        public string Title { get; set; }
        public MessageType Type { get; set; }
    }
    public class MessageInfoWrapper
    {
        public List<MessageContentWrapper> Contents { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
    }
}
