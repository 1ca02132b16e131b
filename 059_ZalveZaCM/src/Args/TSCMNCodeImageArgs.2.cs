using ZalveZa.PageCommon;

namespace ZalveZa.CM.Args
{
    /// <summary>
    /// 图片更换事件处理程序
    /// </summary>
    public delegate void TSCMNCodeImageEventHandle(object sender, TSCMNCodeImageArgs e);
}
