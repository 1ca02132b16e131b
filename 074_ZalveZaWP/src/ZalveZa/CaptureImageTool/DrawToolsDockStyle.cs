/*
 * Four dock positions for the drawing tools; None is 0.
 */
namespace ZalveZa.CaptureImageTool
{
    public enum DrawToolsDockStyle
    {
        None,
        Top,
        BottomUp,
        Bottom
    }
}
