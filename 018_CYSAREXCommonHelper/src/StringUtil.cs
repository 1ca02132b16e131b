namespace CYSAREX.Common.Helper
{
    public static class StringUtil
    {
        /// <summary>The object's text; null gives an empty string (UriUtil escapes the result).</summary>
        public static string ObjectToString(object obj)
        {
            return obj == null ? string.Empty : obj.ToString();
        }
    }
}
