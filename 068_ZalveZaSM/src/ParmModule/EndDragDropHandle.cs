namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// 结束拖拽操作
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void EndDragDropHandle(object sender, EndDragDropArgs e);
}
