namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// 行数变化
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public delegate void RowCountChangedHandle(object sender, RowCountChangedArgs args);
}
