namespace ZalveZa.CM.Args
{
    /// <summary>
    /// 门价格数量变化事件处理程序
    /// </summary>
    public delegate void DoorPriceQtyChangedEventHandle(object sender, DoorPriceEventArgs e);
}
