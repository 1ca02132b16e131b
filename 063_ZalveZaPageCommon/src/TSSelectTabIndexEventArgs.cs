using System.Windows.Forms;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 切换Tab
    /// </summary>
    /// <param name="sender">切换节点发送者</param>
    /// <param name="e">参数</param>
    public delegate void TSSelectTabIndexHandler(object sender, TSSelectTabIndexArgs e);
}
