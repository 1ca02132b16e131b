/*
 * Four sides numbered 0 to 3; ProTop is the default value.
 */
namespace ZalveZa.WP.Controls.WPMachining
{
    public enum enProLocation
    {
        ProTop,
        ProBottom,
        ProLeft,
        ProRight
    }
}
