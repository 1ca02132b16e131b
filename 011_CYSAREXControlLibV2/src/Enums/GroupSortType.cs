/*
 * Group sort order: none, ascending or descending.
 */
namespace CYSAREX.ControlLibV2.Enums
{
    public enum GroupSortType
    {
        None,
        Asc,
        Desc
    }
}
