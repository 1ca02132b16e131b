namespace ZalveZa.SM.Args
{
    /// <summary>
    /// 调整工艺单价事件参数
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void AdjustPriceItemEventHandle(object sender, AdjustPriceItemArgs e);
}
