using System.Windows.Forms;

namespace ZalveZa.CM.Controls
{
    /// <summary>
    /// 在Form中处理产品原件的事件接口
    /// </summary>
    public delegate void ParmConfigEventHandler(object sender, IParmConfigArgs args);
}
