/*
 * Where a title is placed: on the left or at the top.
 */
namespace CYSAREX.ControlLibV2.Enums
{
    public enum TitlePlacementType
    {
        Left,
        Top
    }
}
