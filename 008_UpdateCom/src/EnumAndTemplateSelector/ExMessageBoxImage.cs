/*
 * Icon kind for a message dialog, chosen as a template by key.
 */
namespace UpdateCom.EnumAndTemplateSelector
{
    public enum ExMessageBoxImage : int
    {
        None = 0,

        Hook = 1,
        Question = 2,
        Warning = 3
    }
}
