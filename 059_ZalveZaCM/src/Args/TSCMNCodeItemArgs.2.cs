using ZalveZa.PageCommon;
using System.Windows.Forms;

namespace ZalveZa.CM.Args
{
    /// <summary>
    /// 新增部件事件处理程序
    /// </summary>
    public delegate void TSCMNCodeItemEventHandle(object sender, TSCMNCodeItemArgs e);
}
