namespace ZalveZa.SM.Args
{
    /// <summary>
    /// 选择某个图片Image
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void TSSelectedRenderImageHandler(object sender, TSRenderImageArgs e);
}
