namespace ZalveZa.PageCommon.Adapter
{
    /// <summary>
    /// 消息状态条更新事件
    /// </summary>
    /// <param name="sender">事件发送者</param>
    /// <param name="e">事件参数</param>
    public delegate void ShowStatusMessageHandler(object sender, StatusMessageArgs e);

    /// <summary>
    /// 消息状态条更新事件参数
    /// </summary>
    public class StatusMessageArgs
    {
        /// <summary>
        /// 展示消息
        /// </summary>
        public string StatusMessage = "";
        /// <summary>
        /// 按钮状态
        /// </summary>
        public bool Cnacel;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strStatusMessage">消息</param>
        /// <param name="bolCnacel">按钮状态</param>
        public StatusMessageArgs(string strStatusMessage, bool bolCnacel)
        {
            // The message is stored as given, so a null passed here replaces the empty-string
            // default.
            StatusMessage = strStatusMessage;
            // The meaning of Cnacel is left to whoever handles the event; this class only carries
            // it.
            Cnacel = bolCnacel;
        }

    }
}
