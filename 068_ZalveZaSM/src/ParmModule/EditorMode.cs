
namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// 编辑模式
    /// </summary>
    public enum EditorMode
    {
        /// <summary>
        /// 无编辑状态
        /// </summary>
        Common = 0,
        /// <summary>
        /// 编辑状态
        /// </summary>
        Edit = 1
    }
}
