using ZalveZa.PageCommon;
using ZalveZa.CM.Controls;
using System.Windows.Forms;

namespace ZalveZa.CM.Args
{
    /// <summary>
    /// 参数切换事件处理程序
    /// </summary>
    public delegate void TSParmDataSourceEventHandle(object sender, TSParmDataSourceArgs e);
}
