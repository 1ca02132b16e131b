namespace ZalveZa.CM.Args
{
    /// <summary>
    /// 侧边栏显示隐藏事件处理程序
    /// </summary>
    public delegate void TSCMSidebarShowHideEventHandle(object sender, TSCMSidebarShowHideArgs Direction);
}
