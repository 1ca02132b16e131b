/*
 * Four rectangle corners numbered 0 to 3 in declaration order.
 */
namespace ZalveZa.WP.Controls.WPMachining
{
    public enum enCornerType
    {
        LeftTop,
        RightTop,
        LeftBottom,
        RightBottom
    }
}
