namespace ZalveZa.SM.Args
{
    /// <summary>
    /// 复制事件参数
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void CopyItemEventHandle(object sender, CopyItemArgs e);
}
