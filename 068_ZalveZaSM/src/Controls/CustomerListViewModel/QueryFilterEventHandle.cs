using ZalveZa.SM.Controls;
using ZalveZa.SM.Controls.CustomerListViewModel;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    /// <summary>
    /// 过滤事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void QueryFilterEventHandle(object sender, CirterialArgs e);
}
