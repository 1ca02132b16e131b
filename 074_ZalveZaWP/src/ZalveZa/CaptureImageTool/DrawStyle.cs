/*
 * Drawing tools numbered 0 to 5; None, the default, draws nothing.
 */
namespace ZalveZa.CaptureImageTool
{
    public enum DrawStyle
    {
        None,
        Rectangle,
        Ellipse,
        Arrow,
        Text,
        Line
    }
}
