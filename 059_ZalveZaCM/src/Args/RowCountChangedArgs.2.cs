namespace ZalveZa.CM.Args
{
    /// <summary>
    /// 行数变化事件处理程序
    /// </summary>
    public delegate void RowCountChangedHandle(object sender, RowCountChangedArgs args);
}
