/*
 * Which dialog buttons to show; Both's value 3 equals Left plus Right.
 */
namespace UpdateCom.EnumAndTemplateSelector
{
    public enum ExMessageBoxButton : int
    {
        None = 0,

        Left = 1,
        Right = 2,
        Both = 3
    }
}
