/*
 * Unit of a length value: pixels or a percentage.
 */
namespace CYSAREX.ControlLibV2.Enums
{
   public enum UnitType
    {
        Pixel,
        Percent
    }
}
