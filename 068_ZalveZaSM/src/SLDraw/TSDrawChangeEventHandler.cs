
namespace ZalveZa.SM.SLDraw
{
    /// <summary>
    /// 尺寸变化
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void TSDrawChangeEventHandler(object sender, TSDrawChangeEventArgs e);
}
