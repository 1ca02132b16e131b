/*
 * Selectable item kinds; None is zero, so a default value selects nothing.
 */
namespace ZalveZa.IM.Enums
{
    public enum SelectItemType
    {
        None = 0,

        Meterial = 1,

        Glass = 2,

        Fitting = 3
    }
}
