/*
 * Four directions or sides: top, bottom, left and right.
 */
namespace CYSAREX.ControlLibV2.Enums
{
    public enum Direction
    {
        Top,
        Bottom,
        Left,
        Right
    }
}
