using System.Security.Policy;

namespace CYSAREX.ControlLibV2.Enums
{
    /// <summary>
    /// 获取或是设置窗口属性
    /// </summary>
    internal enum GWLP
    {
        /// <summary>
        /// 窗口过程的地址
        /// </summary>
        WNDPROC = -4,

        /// <summary>
        /// 窗口所属的进程的句柄
        /// </summary>
        HINSTANCE = -6,

        /// <summary>
        /// 句柄的父窗口
        /// </summary>
        HWNDPARENT = -8,

        /// <summary>
        /// 窗口的用户数据，具体内容由创建应用程序决定
        /// </summary>
        USERDATA = -21,

        /// <summary>
        /// 子窗口的身份句柄
        /// </summary>
        ID = -12,
    }
}
