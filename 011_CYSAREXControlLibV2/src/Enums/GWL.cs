using System.Security.Policy;

namespace CYSAREX.ControlLibV2.Enums
{
    /// <summary>
    /// 获取或是设置窗口属性
    /// </summary>
    internal enum GWL
    {
        /// <summary>
        /// 窗口的样式
        /// </summary>
        STYLE = -16,

        /// <summary>
        /// 窗口的扩展样式
        /// </summary>
        EXSTYLE = -20,
    }
}
