
namespace ZalveZa.SM.SLDraw
{
    /// <summary>
    /// 宽/高度值变化
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void TSParmHWValueChangeEventHandler(object sender, TSParmHWValueChangeEventArgs e);
}
