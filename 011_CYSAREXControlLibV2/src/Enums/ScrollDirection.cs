/*
 * Scroll axis: vertical or horizontal.
 */
namespace CYSAREX.ControlLibV2.Enums
{
    public enum ScrollDirection
    {
        Vertical, Horizontal
    }
}
