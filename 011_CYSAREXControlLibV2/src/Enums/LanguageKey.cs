/*
 * Internal keys for localized interface strings, such as button labels and input validation
 * messages.
 */
namespace CYSAREX.ControlLibV2.Enums
{
    /// <summary>
    /// 语言样式选择器的key
    /// </summary>
    internal enum LanguageKey
    {
        Cancel,
        Yes,
        ClearInput,
        No,
        Confirm,
        OutMaxLength,
        FormatError,
        NotNull,
    }
}
