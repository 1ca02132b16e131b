/*
 * Five hinge locations; None is 4, so default 0 means Left.
 */
namespace ZalveZa.WP.TSEnum
{
    public enum enHingeProduceLocation
    {
        Left,
        Right,
        Top,
        Bottom,
        None
    }
}
