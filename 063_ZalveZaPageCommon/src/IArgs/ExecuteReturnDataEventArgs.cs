namespace ZalveZa.PageCommon.IArgs
{
    /// <summary>
    /// 执行上传事件
    /// </summary>
    /// <param name="sender">事件发送者</param>
    /// <param name="e">事件参数</param>
    public delegate void ExecuteReturnDataEventHandler(object sender, GetExecuteReturnDataEventArgs e);
}
