using ZalveZa.SM.SNForm;

namespace ZalveZa.SM.SNForm
{
    /// <summary>
    /// 单个出库记录数量变化
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void TSOutStockSNQtyEventHandle(object sender, TSOutStockSNQtyEventArgs e);
}
