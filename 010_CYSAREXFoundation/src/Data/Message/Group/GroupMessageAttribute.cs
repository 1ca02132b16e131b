namespace CYSAREX.Foundation.Data.Message.Group
{
    /// <summary>
    /// Values run from -1 to 9. default(ContentType) is Text (0), not None.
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
        /// Values 0 to 3 are contiguous. Unread and Read come only from Android data.
        /// </summary>
        Sended = 0,//已发送未读
        SendFailed = 1,//发送失败
        Unread = 2,//安卓特有 已收到未读
        Read = 3,//安卓特有 已读
    }
}
