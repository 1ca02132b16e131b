
namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// 列表门报价变化事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void DoorPriceQtyChangedEventHandle(object sender, DoorPriceEventArgs e);
}
