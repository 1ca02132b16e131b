/*
 * Eight frame kinds numbered 0 to 7 in declaration order.
 */
namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    public enum enFrameType
    {
        Frame,
        Stick,
        Filter,
        Connect,
        Wall,
        Fan,
        enNormal,
        enMoldBath
    }
}
