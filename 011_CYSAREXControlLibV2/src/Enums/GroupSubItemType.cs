/*
 * Kind of sub-item within a group: default, or last.
 */
namespace CYSAREX.ControlLibV2.Enums
{
    public enum GroupSubItemType
    {
        Default,
        Last
    }
}
