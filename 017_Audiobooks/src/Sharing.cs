using System.Text.RegularExpressions;

namespace Audiobooks
{
    /// <summary>Text helpers the parser shares: regex capture and file-name cleaning.</summary>
    public static class Sharing
    {
        /// <summary>The given group of the first match, or an empty string when nothing matches.</summary>
        public static string RegexGetText(string text, string pattern, int group)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            Match match = Regex.Match(text, pattern);
            return match.Success ? match.Groups[group].Value : string.Empty;
        }

        /// <summary>The text without the characters a Windows file name cannot hold (titles become file names).</summary>
        public static string removeIllegalChar(string text)
        {
            return Regex.Replace(text ?? string.Empty, @"[\\/:*?""<>|\x00-\x1f]", string.Empty).Trim();
        }
    }
}
