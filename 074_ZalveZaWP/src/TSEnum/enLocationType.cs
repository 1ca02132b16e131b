/*
 * Two directions and three cross types, numbered 0 to 4.
 */
namespace ZalveZa.WP.TSEnum
{
    public enum enLocationType
    {
        Horizontal,
        Vertical,
        MidCross,
        LTCross,
        RBCross
    }
}
