using System.Windows.Forms;

namespace ZalveZa.PageCommon.Presentation
{
    /// <summary>
    /// 切换线程
    /// </summary>
    /// <param name="e">return 参数</param>
    public delegate void QueryThreadEventHandler(QueryThreadEventArgs e);

    /// <summary>
    /// 查询类型
    /// </summary>
    public enum QueryType
    {
        /// <summary>
        /// sp
        /// </summary>
        SPType = 0,

        /// <summary>
        /// view
        /// </summary>
        ViewType = 1
    }
}
