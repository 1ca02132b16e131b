using ZalveZa.PageCommon;
using System.Windows.Forms;

namespace ZalveZa.CM.Args
{
    /// <summary>
    /// 数据库中参数设置ParmsSet表更新时的处理程序
    /// </summary>
    public delegate void TSCMNParmsSetEventHandle(object sender, TSCMParmsSetArgs e);
}
