/*
 * Internal keys that name theme brushes: primary, font, warning and Sub2.
 */
namespace CYSAREX.ControlLibV2.Enums
{
    /// <summary>
    /// 文本框样式选择器的key
    /// </summary>
    internal enum ThemeKey
    {
        PrimaryBrush,
        FontBrush,
        WarnBrush,
        Sub2
    }
}
