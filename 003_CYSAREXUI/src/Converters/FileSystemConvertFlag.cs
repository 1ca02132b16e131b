/*
 * Two-member enumeration: Mac is 0 and Window is 1.
 */
namespace CYSAREX.UI.Converters
{
    public enum FileSystemConvertFlag
    {
        Mac,
        Window
    }
}
