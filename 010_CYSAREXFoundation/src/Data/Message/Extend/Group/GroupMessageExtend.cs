namespace CYSAREX.Foundation.Data.Message.Extend.Group
{
    /// <summary>
    /// Same names and values as the ContentType in Message.Group. Casting between the two is
    /// lossless.
    /// </summary>
    public enum ContentType
    {
        None = -1,
        Text,
        Image,
        Video,
        Audio,//语音
        PDF,//ios 没有这类
        Word,//ios 没有这类
        PPT,//ios 没有这类
        Excel,//ios 没有这类
        OtherAttachment,//adr对应ios分享文件中的其他内容(appid 其他)
        ShareUrl,//安卓分享链接
    }

    public enum MessageState
    {
        /// <summary>
        /// SendFailed is 9 here but 1 in Message.Group.MessageState. Converting between the two by
        /// cast would mislabel states.
        /// </summary>
        Sended = 0,//已发送未读
        SendFailed = 9,//发送失败
    }
}
