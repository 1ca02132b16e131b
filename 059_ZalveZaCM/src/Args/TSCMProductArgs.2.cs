namespace ZalveZa.CM.Args
{
    /// <summary>
    /// 产品切换事件处理程序
    /// </summary>
    public delegate void TSCMProductEventHandle(object sender, TSCMProductArgs e);
}
