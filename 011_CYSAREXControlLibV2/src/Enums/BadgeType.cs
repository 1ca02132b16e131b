/*
 * Badge kinds: text, a plain dot, or a processing indicator.
 */
namespace CYSAREX.ControlLibV2.Enums
{
    public enum BadgeType
    {
        Text,
        Dot,
        Processing
    }
}
