/*
 * Which corners or sides get rounded; None is 0, All 1.
 */
namespace ZalveZa.CaptureImageTool
{
    public enum RoundStyle
    {
        None,
        All,
        Left,
        Right,
        Top,
        Bottom
    }
}
