using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.Controls;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 快速查询窗口类
    /// </summary>
    public partial class TSSpeedQuery : Form
    {
        /// <summary>
        /// 是否关闭
        /// </summary>
        public  bool bolIsClose;

        /// <summary>
        /// 查询动作处理事件
        /// </summary>
        public delegate void TSSearchActionEventHandler(object sender, SearchInfoArgs e);

      
    }

}
