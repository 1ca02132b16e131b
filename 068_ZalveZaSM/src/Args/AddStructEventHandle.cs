namespace ZalveZa.SM.Args
{
    /// <summary>
    /// 加结构操作
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void AddStructEventHandle(object sender, AddStructArgs e);
}
