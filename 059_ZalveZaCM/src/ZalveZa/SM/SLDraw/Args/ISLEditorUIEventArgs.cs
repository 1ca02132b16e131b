namespace ZalveZa.SM.SLDraw.Args
{
    /// <summary>
    /// TSSLDraw中改变事件处理程序
    /// </summary>
    public delegate void TSDrawChangeEventHandler(object sender, TSDrawChangeEventArgs e);

    /// <summary>
    /// 参数HW值改变事件处理程序
    /// </summary>
    public delegate void TSParmHWValueChangeEventHandler(object sender, TSParmHWValueChangeEventArgs e);
}
