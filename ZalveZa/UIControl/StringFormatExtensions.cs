// String.Format as an extension, in the short name the grid calls it by ("...{0}...".Gf(value)).
namespace ZalveZa.UIControl
{
    internal static class StringFormatExtensions
    {
        public static string Gf(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
