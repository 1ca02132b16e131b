namespace CYSAREX.Foundation.Data.Message
{
    public enum MessageType
    {
        /// <summary>
        /// Implicit values 0 to 4 in declared order. Reordering changes the stored meaning.
        /// </summary>
        Recved,
        RecvFailed,
        Sended,
        SendFailed,
        Draft,
        // The names 006's message export reads for the same states.
        Unknow = Recved, Incoming = RecvFailed, Outgoing = Sended, Failed = SendFailed,
    }

    public enum MessageContentType
    {
        /// <summary>
        /// -1 marks no content, so Text starts at 0 and default(MessageContentType) is Text, not
        /// None.
        /// </summary>
        None = -1,
        Text,
        Image,
        Video,
        Audio,
        PDF,
        Word,
        PPT,
        Excel,
        Others,
        Mixed,
    }
}
