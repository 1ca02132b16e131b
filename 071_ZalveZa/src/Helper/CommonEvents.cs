using System.Windows.Forms;

namespace ZalveZa.Helper
{
    /// <summary>
    /// 请求菜单的事件处理者
    /// </summary>
    public delegate void RequestDevMenuEventHandler(object sender, RequestDevMenuEventArgs args);

    /// <summary>
    /// 解析需要预定义的事件句柄类型
    /// </summary>
    public delegate void ParsePredefineDefaultValueEventHandler(ParsePredefineDefaultValueEventArgs e);
}
