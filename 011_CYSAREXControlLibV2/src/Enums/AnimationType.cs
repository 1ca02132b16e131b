/*
 * Animation choice: no animation, or a move animation.
 */
namespace CYSAREX.ControlLibV2.Enums
{
    /// <summary>
    /// 动画类型
    /// </summary>
    public enum AnimationType
    {
        None = 0,
        Move = 1
    }
}
