/*
 * Lock direction; None is 0, so an unset value means none.
 */
namespace ZalveZa.WP.Helper
{
    public enum enFittingLockDirection
    {
        None,
        LeftDirection,
        RightDirection
    }
}
