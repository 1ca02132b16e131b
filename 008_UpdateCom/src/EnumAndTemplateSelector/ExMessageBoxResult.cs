/*
 * Which dialog button closed it; None when neither was clicked.
 */
namespace UpdateCom.EnumAndTemplateSelector
{
    public enum ExMessageBoxResult : int
    {
        None = 0,
        Left = 1,
        Right = 2
    }
}
