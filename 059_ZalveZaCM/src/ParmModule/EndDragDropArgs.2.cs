using System.Windows.Forms;

namespace ZalveZa.CM.ParmModule
{
    /// <summary>
    /// 拖放后的事件处理程序
    /// </summary>
    public delegate void EndDragDropHandle(object sender, EndDragDropArgs e); 
}
